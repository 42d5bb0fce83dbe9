/*
 * Builds a window with a top flow panel holding an address box, a text box, a Send button and
 * controls bound two-way to MySettings.Default, while a list fills the rest. The listener is
 * created and started on Load and shut down on FormClosed. Its GotData callbacks are passed to the
 * form's thread before the list changes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using TSkeys.My;

namespace TSkeys
{
    /// <summary>
    /// The main window: lists the datagrams that UDPListen receives, sends text with UDPSender and
    /// edits the user settings that MySettings saves when the program shuts down.
    /// </summary>
    public class MainForm : Form
    {
        // Fields
        private UDPListen Listener;
        private UDPSender Sender;
        private FlowLayoutPanel Panel;
        private ListBox ReceivedList;
        private TextBox AddressBox;
        private TextBox TextToSend;

        // Methods
        public MainForm()
        {
            this.Sender = new UDPSender();
            this.Text = "TSkeys";
            this.ClientSize = new System.Drawing.Size(700, 400);
            // Turning IntegralHeight off lets the docked list fill the exact height that is left,
            // rather than snapping to whole rows.
            this.ReceivedList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            this.Panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // The Fill list is added before the top panel, so the panel is docked first and the
            // list takes only the space that remains.
            this.Controls.Add(this.ReceivedList);
            this.Controls.Add(this.Panel);
            this.AddressBox = new TextBox { Text = this.Sender.IPstring, Width = 120 };
            this.AddLabelled("Address", this.AddressBox);
            this.TextToSend = new TextBox { Width = 200 };
            this.AddLabelled("Text", this.TextToSend);
            Button SendButton = new Button { Text = "Send" };
            SendButton.Click += new EventHandler(this.SendButton_Click);
            this.Panel.Controls.Add(SendButton);
            // Breaking the flow after Send puts the settings controls on a new row.
            this.Panel.SetFlowBreak(SendButton, true);
            this.AddLabelled("Mouse speed", this.Bind(new NumericUpDown { Width = 60 }, "Value", "MouseSpeed"));
            this.AddLabelled("MCE path", this.Bind(new TextBox { Width = 200 }, "Text", "MCEpath"));
            foreach (string name in new string[] { "Port1", "Port2", "Port3", "Port4" })
            {
                // Each check box binds to the setting of the same name, so these strings must
                // match the MySettings property names.
                this.Panel.Controls.Add(this.Bind(new CheckBox { Text = name, AutoSize = true }, "Checked", name));
            }
            this.Load += new EventHandler(this.MainForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
        }

        private void AddLabelled(string label, Control control)
        {
            this.Panel.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            this.Panel.Controls.Add(control);
        }

        private Control Bind(Control control, string propertyName, string settingName)
        {
            // With formatting on, values are converted between the control and setting types.
            // OnPropertyChanged writes the setting on every edit, not only when focus leaves the
            // control.
            control.DataBindings.Add(new Binding(propertyName, MySettings.Default, settingName, true, DataSourceUpdateMode.OnPropertyChanged));
            return control;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Listener = new UDPListen();
            this.Listener.GotData += new UDPListen.GotDataEventHandler(this.Listener_GotData);
            // A false return is reported as a line in the list, so the form still opens.
            if (!this.Listener.Start())
            {
                this.ReceivedList.Items.Add("Port " + this.Listener.PortNum + " could not be opened.");
            }
        }

        private void Listener_GotData()
        {
            // Runs on the listener's thread; the list is changed on the form's thread.
            string text = Encoding.ASCII.GetString(this.Listener.DataBytes);
            // The text is decoded before the call is queued, so the deferred call holds its own
            // string. BeginInvoke returns without waiting for the form's thread.
            this.BeginInvoke(new MethodInvoker(() => this.ReceivedList.Items.Add(text)));
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The address is read at send time, so an edit takes effect on the next click.
                this.Sender.IPstring = this.AddressBox.Text;
                this.Sender.SendString(this.TextToSend.Text);
            }
            catch (Exception exception)
            {
                // Records and then clears the error in the Visual Basic runtime around a message
                // box owned by this form.
                ProjectData.SetProjectError(exception);
                MessageBox.Show(this, exception.Message, this.Text);
                ProjectData.ClearProjectError();
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Listener.ShutDown();
        }
    }

}

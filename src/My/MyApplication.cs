using System;
using Microsoft.VisualBasic.ApplicationServices;

namespace TSkeys.My
{
    /// <summary>
    /// The Visual Basic application framework's start: shows MainForm, ends when it closes, and
    /// saves the user settings on shutdown.
    /// </summary>
    internal class MyApplication : WindowsFormsApplicationBase
    {
        // Methods
        public MyApplication()
        {
            this.SaveMySettingsOnExit = true;
            this.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        [STAThread]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        protected override void OnCreateMainForm()
        {
            this.MainForm = new global::TSkeys.MainForm();
        }
    }

}

using System;
using System.Net.Sockets;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TSkeys
{
    public class UDPSender
    {
        // Fields
        private UdpClient Client;
        private string Message;
        private byte[] MyBytes;
        private string MyIPstring;
        private int MyPort;

        // Methods
        public UDPSender()
        {
            this.Client = new UdpClient();
            this.Message = "";
            this.MyBytes = new byte[0];
            this.MyIPstring = "255.255.255.255";
            this.MyPort = 30239;
        }

        // Properties
        public string IPstring
        {
            get
            {
                return this.MyIPstring;
            }
            set
            {
                this.MyIPstring = value;
            }
        }

        public int PortNum
        {
            get
            {
                return this.MyPort;
            }
            set
            {
                this.MyPort = value;
            }
        }

        // Methods
        public void SendBytes(byte[] Dbytes)
        {
            try
            {
                // Every failure is swallowed, including a bad address or a null array, so the
                // caller gets no sign that nothing was sent.
                this.Client.Connect(this.MyIPstring, this.MyPort);
                this.Client.Send(Dbytes, Dbytes.Length);
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Unlike in SendBytes, failures here reach the caller. Encoding.ASCII turns characters
        /// outside ASCII into '?'.
        /// </summary>
        public void SendString(string message)
        {
            this.Client.Connect(this.MyIPstring, this.MyPort);
            this.MyBytes = Encoding.ASCII.GetBytes(message);
            this.Client.Send(this.MyBytes, this.MyBytes.Length);
        }
    }

}

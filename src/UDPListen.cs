/*
 * Receives UDP datagrams on a local port, one at a time, on a background thread, and signals each
 * arrival. Start binds a UdpClient and starts a thread that blocks in a single Receive, keeps the
 * payload for DataBytes, raises GotData and then hands over to a new thread for the next datagram.
 * ShutDown closes the socket, which ends the blocked receive and the chain.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TSkeys
{
    public class UDPListen
    {
        // Fields
        private int MyPort;
        private IPEndPoint RemoteIpEndPoint;
        private UdpClient Client;
        private Thread ListThread;
        private bool Shuttingdown;
        private int MyOpenPort;
        private string Message;
        private byte[] MyBytes;
        /// <summary>
        /// GotData handlers get no arguments. A handler reads the payload from DataBytes, which the
        /// next datagram overwrites.
        /// </summary>
        private GotDataEventHandler GotDataEvent;

        public event GotDataEventHandler GotData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.GotDataEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.GotDataEvent -= value;
            }
        }

        // Methods
        public UDPListen()
        {
            // The default port is 62108. A PortNum change takes effect only at the next Start,
            // because an already bound client is not rebound.
            this.MyPort = 62108;
            this.RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, this.MyPort);
            this.Shuttingdown = false;
            this.MyOpenPort = 0;
            this.Message = "";
            this.MyBytes = new byte[0];
        }

        private void Listening()
        {
            if (!this.Shuttingdown)
            {
                try
                {
                    if (!this.Shuttingdown)
                    {
                        // Receive blocks until a datagram arrives and overwrites RemoteIpEndPoint
                        // with the sender's address.
                        this.MyBytes = this.Client.Receive(ref this.RemoteIpEndPoint);
                        // The handler is copied to a local so that a removal on another thread
                        // cannot null it between the check and the call. Handlers run on this
                        // listener thread, and the next Receive waits until they return.
                        GotDataEventHandler gotDataEvent = this.GotDataEvent;
                        if (gotDataEvent != null)
                        {
                            gotDataEvent.Invoke();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Setting and then clearing the project error swallows the exception. A
                    // receive ended by Close lands here, as does a handler that throws.
                    ProjectData.SetProjectError(exception);
                    ProjectData.ClearProjectError();
                }
                // Starts a fresh thread for the next datagram, also after a handler or receive that
                // failed; a ShutDown, which clears ListThread, or a later Start ends this chain.
                if (this.ListThread == Thread.CurrentThread)
                {
                    this.NewInitialize();
                }
            }
        }

        private void NewInitialize()
        {
            try
            {
                // Cleared before the thread starts, so that it does not see the flag that an
                // earlier ShutDown left and end without receiving.
                this.Shuttingdown = false;
                this.ListThread = new Thread(new ThreadStart(Listening));
                this.ListThread.Start();
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
        }

        public void ShutDown()
        {
            // With the endpoint null, a Start after ShutDown returns false unless PortNum is first
            // set to build a new endpoint.
            this.RemoteIpEndPoint = null;
            this.MyOpenPort = 0;
            this.Shuttingdown = true;
            try
            {
                // ListThread is cleared before Close, so the thread whose Receive then fails does
                // not start a successor.
                this.ListThread = null;
                this.Client.Close();
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
        }

        public bool Start()
        {
            bool flag;
            try
            {
                // If binding fails, for example because the port is in use, Start returns false
                // and starts no thread.
                this.Client = new UdpClient(this.RemoteIpEndPoint);
                this.MyOpenPort = 1;
                this.NewInitialize();
                flag = true;
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                flag = false;
                ProjectData.ClearProjectError();
            }
            return flag;
        }

        // Properties
        public byte[] DataBytes
        {
            get
            {
                return this.MyBytes;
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
                this.RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, this.MyPort);
            }
        }

        // Nested Types
        public delegate void GotDataEventHandler();
    }

}

/*
 * Exercises a real UDPListen and UDPSender over loopback on a port picked just before use. Each
 * GotData pushes the listener's DataBytes into a blocking collection. Next waits up to five
 * seconds for one, so tests read datagrams in arrival order on the test thread.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace TSkeys.Tests
{
    public class UdpTests
    {
        // Fields
        private readonly BlockingCollection<byte[]> Received = new BlockingCollection<byte[]>();
        private readonly UDPListen Listener = new UDPListen();
        private readonly UDPSender Sender = new UDPSender();

        // Methods
        public UdpTests()
        {
            this.Listener.GotData += () => this.Received.Add(this.Listener.DataBytes);
            this.Sender.IPstring = "127.0.0.1";
            // Both ends share one port. xUnit builds a new instance for each test, so each test
            // gets its own listener and port.
            this.Sender.PortNum = this.Listener.PortNum = FreePort();
        }

        private static int FreePort()
        {
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // Binding to port 0 lets the system choose a port, and disposing the probe
                // releases it for the listener.
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
        }

        private byte[] Next()
        {
            byte[] data;
            Assert.True(this.Received.TryTake(out data, 5000), "no datagram arrived");
            return data;
        }

        [Fact]
        public void SentStringAndBytesArriveOneGotDataEach()
        {
            Assert.True(this.Listener.Start());
            this.Sender.SendString("key \u00e9");
            this.Sender.SendBytes(new byte[] { 1, 2, 255 });
            Assert.Equal("key ?", Encoding.ASCII.GetString(this.Next()));
            Assert.Equal(new byte[] { 1, 2, 255 }, this.Next());
            // Waiting briefly and getting nothing confirms that each send raised exactly one
            // GotData.
            Assert.False(this.Received.TryTake(out _, 300));
            this.Listener.ShutDown();
        }

        [Fact]
        public void StartFailsAfterShutDownUntilPortNumIsSetAgain()
        {
            Assert.True(this.Listener.Start());
            this.Listener.ShutDown();
            // A second Start must fail until PortNum is assigned again.
            Assert.False(this.Listener.Start());
            this.Listener.PortNum = this.Sender.PortNum;
            Assert.True(this.Listener.Start());
            this.Sender.SendString("again");
            Assert.Equal("again", Encoding.ASCII.GetString(this.Next()));
            this.Listener.ShutDown();
        }

        [Fact]
        public void ListeningGoesOnAfterAHandlerThrows()
        {
            // This handler is added after the collecting one and throws on every datagram, yet
            // both datagrams must still arrive.
            this.Listener.GotData += () => { throw new System.InvalidOperationException(); };
            Assert.True(this.Listener.Start());
            this.Sender.SendString("one");
            this.Sender.SendString("two");
            Assert.Equal("one", Encoding.ASCII.GetString(this.Next()));
            Assert.Equal("two", Encoding.ASCII.GetString(this.Next()));
            this.Listener.ShutDown();
        }

        [Fact]
        public void SendStringThrowsWhereSendBytesIsQuiet()
        {
            // SendBytes must return quietly on null and on the unresolvable host, while SendString
            // to that host throws.
            this.Sender.SendBytes(null);
            this.Sender.IPstring = "no.such.host.invalid";
            Assert.ThrowsAny<SocketException>(() => this.Sender.SendString("lost"));
            this.Sender.SendBytes(new byte[] { 1 });
        }
    }

}

/*
 * Runs TelnetCommunicator against a loopback TcpListener that plays the device, so the raw bytes
 * in both directions can be checked. One test wraps a prompt in option requests and expects the
 * terminal to get only the prompt text, with every request refused. It also checks WriteLine
 * formatting. The other test expects Connect to a closed port to throw SocketException.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Seldarel;
using Telnet;
using Xunit;

namespace GDMC.Tests
{
    public class TelnetCommunicatorTests
    {
        const byte IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251, ECHO = 1, SGA = 3;

        [Fact]
        public void PromptWrappedInNegotiationReachesTerminal()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                using (var telnet = new TelnetCommunicator { Port = ((IPEndPoint)listener.LocalEndpoint).Port })
                {
                    var terminal = new Terminal();
                    // The handler is attached before Connect, since the reader thread may deliver
                    // data as soon as it starts.
                    telnet.OnDataReceived += terminal.NewDataReceived;
                    telnet.Connect("127.0.0.1");
                    using (TcpClient device = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = device.GetStream();
                        // With a read timeout, Receive fails after five seconds instead of hanging
                        // when no reply comes.
                        stream.ReadTimeout = 5000;
                        // The prompt sits between DO ECHO and WILL SGA, so the data must be taken
                        // from the middle of one chunk.
                        var sent = new List<byte> { IAC, DO, ECHO };
                        sent.AddRange(Encoding.ASCII.GetBytes("RedBoot> "));
                        sent.AddRange(new byte[] { IAC, WILL, SGA });
                        stream.Write(sent.ToArray(), 0, sent.Count);

                        Assert.Equal(StringIdx.RedbootStart, terminal.WaitFor(new List<StringIdx> { StringIdx.RedbootStart }, 3000));
                        Assert.Equal("RedBoot> ", terminal.CurrentLine);
                        // The refusals come back in request order: IAC WONT ECHO, then IAC DONT
                        // SGA, six bytes in all.
                        Assert.Equal(new byte[] { IAC, WONT, ECHO, IAC, DONT, SGA }, Receive(stream, 6));

                        telnet.WriteLine("fis {0}", "list");
                        // "fis {0}" with "list" plus the CR LF terminator gives ten bytes.
                        Assert.Equal("fis list\r\n", Encoding.ASCII.GetString(Receive(stream, 10)));
                    }
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ConnectWhereNothingListensThrows()
        {
            // Starting and stopping a listener yields a port that nothing listens on.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (var telnet = new TelnetCommunicator { Port = port })
            {
                Assert.ThrowsAny<SocketException>(() => telnet.Connect("127.0.0.1"));
            }
        }

        /// <summary>
        /// Read may return fewer bytes than asked for, so it loops until count bytes arrive; a zero
        /// read means the peer closed.
        /// </summary>
        static byte[] Receive(NetworkStream stream, int count)
        {
            var bytes = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(bytes, read, count - read);
                Assert.True(n > 0, "connection closed");
                read += n;
            }
            return bytes;
        }
    }
}

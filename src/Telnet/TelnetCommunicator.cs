using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Net.Sockets;

namespace Telnet {
    /// <summary>
    /// Telnet connection to a device over TCP. Every option the device asks for is refused, so the
    /// connection stays a plain text stream; the negotiation is taken out of the data handed on.
    /// </summary>
    public class TelnetCommunicator : IScriptableCommunicator {
        const byte IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251, SB = 250, SE = 240;

        private TcpClient Client;
        private NetworkStream Stream;
        private Thread Reader;
        private volatile bool Connected;
        private readonly object WriteLock = new object();

        // Parser state, kept across reads because a sequence may be split over two chunks.
        private byte Command;
        private bool AfterIAC, InSubnegotiation;

        public int Port { get; set; } = 23;
        public TimeSpan ResponseTimeout { get; set; } = TimeSpan.FromSeconds(10);
        public Encoding Encoding { get; set; } = Encoding.ASCII;
        public string LineTerminator { get; set; } = "\r\n";
        public event DataReceived OnDataReceived;
        public event ExceptionCaught OnExceptionCaught;

        public void Connect(string Host) {
            Client = new TcpClient();
            IAsyncResult result = Client.BeginConnect(Host, Port, null, null);
            if (!result.AsyncWaitHandle.WaitOne(ResponseTimeout)) {
                Client.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }
            Client.EndConnect(result);
            Client.SendTimeout = (int)ResponseTimeout.TotalMilliseconds;
            Stream = Client.GetStream();
            Command = 0;
            AfterIAC = InSubnegotiation = false;
            Connected = true;
            Reader = new Thread(Read) { IsBackground = true };
            Reader.Start();
        }

        public void Write(string Data, params object[] Parameters) {
            string text = (Parameters == null || Parameters.Length == 0) ? Data : string.Format(Data, Parameters);
            Send(Encoding.GetBytes(text));
        }

        public void WriteLine(string Data, params object[] Parameters) {
            Write(Data + LineTerminator, Parameters);
        }

        public void Close() {
            Connected = false;
            if (Client != null)
                Client.Close();
            if (Reader != null && Reader != Thread.CurrentThread)
                Reader.Join();
        }

        public void Dispose() {
            Close();
        }

        private void Send(byte[] bytes) {
            lock (WriteLock) {
                Stream.Write(bytes, 0, bytes.Length);
            }
        }

        private void Read() {
            byte[] buffer = new byte[4096];
            try {
                int count;
                while ((count = Stream.Read(buffer, 0, buffer.Length)) > 0) {
                    byte[] data = TakeOutNegotiation(buffer, count);
                    if (data.Length > 0 && OnDataReceived != null)
                        OnDataReceived(this, data);
                }
            }
            catch (Exception e) {
                if (Connected && OnExceptionCaught != null)
                    OnExceptionCaught(e);
            }
        }

        /// <summary>
        /// Returns the data bytes of a chunk and answers each DO with WONT and each WILL with DONT.
        /// IAC IAC stands for the data byte 255; subnegotiation runs up to IAC SE and is dropped.
        /// </summary>
        private byte[] TakeOutNegotiation(byte[] buffer, int count) {
            var data = new MemoryStream(count);
            for (int i = 0; i < count; i++) {
                byte b = buffer[i];
                if (Command != 0) {
                    if (Command == DO) Send(new byte[] { IAC, WONT, b });
                    else if (Command == WILL) Send(new byte[] { IAC, DONT, b });
                    Command = 0;
                }
                else if (AfterIAC) {
                    AfterIAC = false;
                    if (b == IAC && !InSubnegotiation) data.WriteByte(b);
                    else if (b == SB) InSubnegotiation = true;
                    else if (b == SE) InSubnegotiation = false;
                    else if (b >= WILL && b <= DONT && !InSubnegotiation) Command = b;
                }
                else if (b == IAC) AfterIAC = true;
                else if (!InSubnegotiation) data.WriteByte(b);
            }
            return data.ToArray();
        }
    }
}

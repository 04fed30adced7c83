/*
 * Contract for a scriptable connection: Connect to a host, send text with optional parameters
 * through Write or WriteLine, receive bytes and errors through events, then Close or Dispose.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace Telnet {
    public interface IScriptableCommunicator : IDisposable {
        void Connect(string Host);
        void WriteLine(string Data, params object[] Parameters);
        void Write(string Data, params object[] Parameters);
        void Close();
        TimeSpan ResponseTimeout { get; set; }
        Encoding Encoding { get; set; }
        string LineTerminator { get; set; }
        event DataReceived OnDataReceived;
        event ExceptionCaught OnExceptionCaught;
    }
}

// Stand-in for an embedded device's RedBoot console reached over telnet, since no device is here.
// It listens on 127.0.0.1:PORT, greets each connection with the prompt "RedBoot> " (no line break,
// as the console does) and answers each line it receives with that line echoed and a new prompt.
// It runs no command.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class Program
{
    const string Prompt = "RedBoot> ";

    static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("Device listening on " + listener.LocalEndpoint);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            Send(stream, Prompt);
            var line = new StringBuilder();
            var buffer = new byte[1024];
            int count;
            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                foreach (char c in Encoding.ASCII.GetString(buffer, 0, count))
                {
                    if (c == '\n')
                    {
                        Send(stream, line + "\r\n" + Prompt);
                        line.Clear();
                    }
                    else if (c != '\r')
                        line.Append(c);
                }
            }
        }
    }

    static void Send(NetworkStream stream, string text)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }
}

/*
 * Accepts one SMTP client on a loopback port and answers it from a background thread started by
 * the constructor, so a test can read Port right after construction and send one mail. Each RCPT
 * TO address is kept in Recipients unless Refusal is set. The text between DATA and the lone dot
 * line becomes Message. Dispose stops the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LantaLix.Tests
{
    /// <summary>
    /// Takes one mail on a loopback port, speaking just enough SMTP, and keeps its recipients and
    /// message text.
    /// </summary>
    public class SmtpReceiver : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, and Port reads back which one it chose.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Recipients = new List<string>();
        public string Message;
        /// <summary>A reply that refuses every recipient, when set.</summary>
        public string Refusal;

        public SmtpReceiver()
        {
            _listener.Start();
            new Thread(Receive) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        private void Receive()
        {
            using (var client = _listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                writer.WriteLine("220 test");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // The line is upper-cased only for matching, and the original line is kept so
                    // the address keeps its case.
                    var command = line.ToUpperInvariant();
                    if (command.StartsWith("RCPT TO:") && Refusal != null)
                    {
                        // This reply takes the place of the 250 reply, and the address is not
                        // recorded.
                        writer.WriteLine(Refusal);
                        continue;
                    }
                    if (command.StartsWith("RCPT TO:"))
                        Recipients.Add(line.Substring(8).Trim('<', '>', ' '));
                    if (command == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        var text = new StringBuilder();
                        // Reads until the lone dot that ends the message, and that dot is left out
                        // of Message.
                        while ((line = reader.ReadLine()) != ".")
                            text.AppendLine(line);
                        Message = text.ToString();
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    // Reached after DATA too, so this reply acknowledges the finished message.
                    // EHLO, MAIL FROM and any other command get it as well.
                    writer.WriteLine("250 ok");
                }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}

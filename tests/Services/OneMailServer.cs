/*
 * Plays the server side of a single SMTP conversation on the loopback address, so that a test can
 * read the mail that the code under test sends. The constructor starts listening and runs the
 * whole conversation on a background task straight away, so the server has to exist before the
 * mail is sent. Mail waits for that task to finish, and Dispose stops the listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Tests.Services
{
    /// <summary>Takes one mail on 127.0.0.1 as an SMTP server does and keeps its text (headers and body).</summary>
    public sealed class OneMailServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly Task<string> mail;

        public OneMailServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // This task accepts one client only, so any later connection to the port gets no
            // answer from it.
            mail = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    StringBuilder text = new StringBuilder();
                    writer.WriteLine("220 localhost");
                    // Every command up to QUIT, or until the client closes the stream, is answered
                    // with 250. HELO, MAIL FROM and RCPT TO therefore succeed without being
                    // checked.
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase); line = reader.ReadLine())
                    {
                        if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                        {
                            writer.WriteLine("354 end with .");
                            // Message lines are kept until the lone dot that ends the data, and
                            // that dot itself is not kept.
                            for (string data = reader.ReadLine(); data != null && data != "."; data = reader.ReadLine())
                                text.AppendLine(data);
                        }
                        // After DATA, this same reply acknowledges the whole message.
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                    return text.ToString();
                }
            });
        }

        /// <summary>
        /// Waits at most 15 seconds for the conversation to end. Null means no client finished by
        /// then; it does not mean the mail was empty.
        /// </summary>
        public string Mail => mail.Wait(TimeSpan.FromSeconds(15)) ? mail.Result : null;

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

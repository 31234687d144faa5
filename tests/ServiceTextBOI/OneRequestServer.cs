/*
 * Serves exactly one HTTP request in the background so a test can point a client at a local URL.
 * The test reads back the body the client posted. The listener starts in the constructor, and a
 * single task waits for one request, answers it and ends.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Tests.ServiceTextBOI
{
    /// <summary>Answers one HTTP request on 127.0.0.1 with the given body and keeps what was sent.</summary>
    public sealed class OneRequestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Finishes with the posted body once the single request has been answered.
        /// </summary>
        private readonly Task<string> request;

        public OneRequestServer(string prefix, string contentType, string responseBody)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            // GetContext blocks, so it runs on a pool thread and the constructor returns at once.
            request = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] bytes = Encoding.UTF8.GetBytes(responseBody);
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it to the client; the body is returned only after
                // that.
                context.Response.Close();
                return body;
            });
        }

        /// <summary>
        /// Waits up to ten seconds for the request, and gives null if none arrived in that time.
        /// </summary>
        public string RequestBody => request.Wait(TimeSpan.FromSeconds(10)) ? request.Result : null;

        public void Dispose()
        {
            // Closing the listener also ends a GetContext that is still waiting.
            listener.Close();
        }
    }
}

/*
 * Sends one SMS through the IDM token-attribute service, here a local server that answers a single
 * request, and checks both how the reply maps to results and what JSON was posted.
 */
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using pribeVik.Common.Core;
using pribeVik.Notification;
using Tests.ServiceTextBOI;
using Xunit;

namespace Tests.Notification
{
    public class SMSTests
    {
        [Fact]
        public void TheMessageGoesAsPlainTextToEveryNumberAndEachReceiverGetsItsStatus()
        {
            // Binding to port 0 lets the system pick a free port; the listener is then stopped so
            // the test server can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ApplicationParameters.Instance.AppConfigs.IdmTokenAttributeService = "http://127.0.0.1:" + port + "/idm";
            using (var server = new OneRequestServer("http://127.0.0.1:" + port + "/idm/", "application/json",
                "{\"messageStatus\":[{\"receiverNumber\":\"5551\",\"message\":\"\"},{\"receiverNumber\":\"5552\",\"message\":\"Invalid number\"}]}"))
            {
                // The call separates numbers with ';'.
                string[] result = new SMS().PrepareAndSendSMS("<p>Tech \"Al\" is on the way</p>\r\n<p>ETA&nbsp;10</p>", "5551;5552");
                // An empty message in the reply becomes "Success"; any other text is returned as
                // that number's status.
                Assert.Equal(new[] { "5551:Success", "5552:Invalid number" }, result);
                JObject sent = JObject.Parse(server.RequestBody);
                // Each paragraph becomes a newline, while tags, CR/LF and &nbsp; are dropped and
                // quotes pass through; the numbers go out comma-separated.
                Assert.Equal("\nTech \"Al\" is on the way\nETA10", (string)sent["smsbody"]);
                Assert.Equal("5551,5552", (string)sent["numbers"]);
            }
        }
    }
}

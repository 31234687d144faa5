/*
 * Tests ServiceTextManagerDAL against a OneRequestServer that stands in for the SOAP text service
 * on the port configured for it. Response wraps a body in the service's retrieveText SOAP
 * envelope. Each read test starts its server before calling the DAL and checks the posted request
 * afterwards. The static constructor must run before any test so the configuration repair is done
 * once, before the first client is made.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.ServiceTextBOI;
using pribeVik.ServiceTextBOI.SegmentText;
using Xunit;

namespace Tests.ServiceTextBOI
{
    /// <summary>Segment texts to and from the ERP's text service (SegmentTextDetailsService in App.config points at 127.0.0.1:47311).</summary>
    public class ServiceTextManagerDALTests
    {
        private const string Prefix = "http://127.0.0.1:47311/GetSetServiceText/";

        /// <summary>
        /// Under Mono, the first SOAP client of the AppDomain starts System.Web's configuration,
        /// which replaces the test assembly's configuration outside a web application (the services
        /// host is one). The test assembly's configuration is put back after that first start.
        /// </summary>
        static ServiceTextManagerDALTests()
        {
            // Reads the ConfigurationManager's private configuration holder by reflection.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            // If the field does not exist, nothing is saved, and the restore below is skipped.
            object appConfig = configSystem?.GetValue(null);
            // Creating one client performs the first SOAP client start of the AppDomain.
            new GetSetServiceTextService();
            if (configSystem != null) configSystem.SetValue(null, appConfig);
        }

        public ServiceTextManagerDALTests()
        {
            LoggingConstants.EnableLog = false;
            // Sets the timeout for the service call from the application parameters.
            ApplicationParameters.Instance.AppConfigs.BDETimeout = "10000";
        }

        /// <summary>
        /// Builds the envelope the DAL parses. The body is placed inside retrieveTextResponse.
        /// </summary>
        private static string Response(string body) =>
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
            "<ns:retrieveTextResponse xmlns:ns=\"http://www.infor.com/businessinterface/GetSetServiceText\"><retrieveTextResponse>" + body +
            "</retrieveTextResponse></ns:retrieveTextResponse></soap:Body></soap:Envelope>";

        [Fact]
        public void ATextIsSentInPiecesOfAt999Characters()
        {
            var dal = new ServiceTextManagerDAL();
            // 2500 characters split as 999 + 999 + 502. Exactly 1998 gives two full pieces and no
            // empty third. An empty text still gives one piece of length zero.
            Assert.Equal(new[] { 999, 999, 502 }, dal.getTextArray(new string('x', 2500), null).Select(p => p.text.Length));
            Assert.Equal(new[] { 999, 999 }, dal.getTextArray(new string('x', 1998), null).Select(p => p.text.Length));
            Assert.Equal(new[] { 0 }, dal.getTextArray("", null).Select(p => p.text.Length));
        }

        [Fact]
        public void TheRequestedTextIsReadFromTheServiceAndItsPiecesJoinedWithoutTrailingBlanks()
        {
            // The two pieces are "Engine fails  " and " at idle".
            using (var server = new OneRequestServer(Prefix, "text/xml; charset=utf-8", Response(
                "<DataArea><GetSetServiceText><textDataStr><text>Engine fails  </text></textDataStr>" +
                "<textDataStr><text> at idle</text></textDataStr></GetSetServiceText></DataArea>")))
            {
                // Trailing blanks are cut from each piece and leading ones are kept, so the pieces
                // join to "Engine fails at idle".
                var text = new ServiceTextManagerDAL().GetMiscellaneousDetailsFromBDE("100", "SO1", "10", "en_US", 2, "E1");
                Assert.Equal("Engine fails at idle", text.ComplaintText);
                // Only the complaint text was asked for, so the cause text stays null.
                Assert.Null(text.CauseText);
                // Waits for the server task, so the request has been posted by now.
                string request = server.RequestBody;
                Assert.Contains("<ordNo>SO1</ordNo>", request);
                Assert.Contains("<servText>2</servText>", request);
                // The company value is matched by its closing tag, whatever the element's prefix.
                Assert.Contains(">100</company>", request);
            }
        }

        [Fact]
        public void AnInfoMessageFromTheServiceFailsTheReadWithTheGenericError()
        {
            using (var server = new OneRequestServer(Prefix, "text/xml; charset=utf-8", Response(
                "<DataArea><GetSetServiceText><textDataStr><text>x</text></textDataStr></GetSetServiceText></DataArea>" +
                "<InformationArea><InformationMessage><messageText>Order not found</messageText><messageType>INFO</messageType></InformationMessage></InformationArea>")))
            {
                // A data area is present too, but the INFO message alone makes the read throw.
                Exception ex = Assert.Throws<Exception>(() => new ServiceTextManagerDAL().GetMiscellaneousDetailsFromBDE("100", "SO1", "10", "en_US", 1, "E1"));
                Assert.Equal("GenericBDEError", ex.Message);
            }
        }
    }
}

/*
 * Exercises how TECH01's mobile work sends notifications: upload acknowledgements and eForms
 * reports pushed to a registered device, and service quote requests sent by mail and SMS. Outgoing
 * push and SMS calls are redirected by changing the shared AppConfigs to local OneRequestServer
 * listeners, whose RequestBody the test inspects. The eForms and mail cases instead read log files
 * under .run that other processes append to. Each test registers its device or inserts its rows
 * itself, and in finally it restores the changed setting, deregisters the device and deletes its
 * rows. The setting must go back because configs is one object shared by every test of the
 * "Services" collection.
 */
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.Threading;
using DataContracts.ServiceManager.DataContracts;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using ServiceOrder.DocumentService;
using ServiceOrder.SettingsService;
using Tests.ServiceTextBOI;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The mobile app's push and service quote jobs of TECH01, with the push service and the SMS
    /// gateway of the seed's settings replaced by the tests' own on 127.0.0.1.
    /// </summary>
    [Collection("Services")]
    public class MobileNotificationTests
    {
        /// <summary>
        /// The same object as ApplicationParameters.Instance.AppConfigs, so assigning a property
        /// redirects the services running in this process until the test restores it.
        /// </summary>
        private readonly pribeVik.Settings.DataContracts.Settings configs = ApplicationParameters.Instance.AppConfigs;

        /// <summary>
        /// Takes the ServicesHost fixture only so the collection sets the host up; the body is
        /// empty.
        /// </summary>
        public MobileNotificationTests(ServicesHost host)
        {
        }

        /// <summary>
        /// Opens a fresh connection per call and runs the batch. Returns the first column of the
        /// first row of the first result set, which for an INSERT followed by SELECT
        /// LAST_INSERT_ID() is the new id.
        /// </summary>
        private static object Sql(string sql)
        {
            using (var connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        [Fact]
        public void AnUploadAcknowledgedIsWrittenAndPushedToTheRegisteredDevice()
        {
            // The old push URL is kept so finally can put it back.
            string token = ServicesHost.SignInTechnician(), pushUrl = configs.AndroidNotifyURL;
            // The uploaded file's row is inserted directly, and its id becomes the documentID the
            // acknowledgement refers to.
            int file = Convert.ToInt32(Sql("INSERT INTO FileDetail (Company, EmployeeNo, ServiceOrder, SegmentNo, FileName, FileType, DateUploaded) "
                + "VALUES ('100', 'TECH01', 'SO100002', '1', 'pump.jpg', 'Image', UTC_TIMESTAMP()); SELECT LAST_INSERT_ID()"));
            var authentication = new AuthenticationService();
            // An iPhone: its device token for pushes, its VoIP token for calls; the seed sends iOS through the push service.
            authentication.SaveDeviceDetails(token, "device-7", "TECH01", new[] { "100" }, "iOS", 1, "voip-7", "iPhone", "17", "");
            try
            {
                // The listener must exist before the push is sent; the pushed body is read from
                // its RequestBody after the call.
                using (var push = new OneRequestServer("http://127.0.0.1:47341/send/", "application/json", ""))
                {
                    // The URL is switched inside the using, after the listener exists, so the push
                    // made by GetAcknowledgement reaches it.
                    configs.AndroidNotifyURL = "http://127.0.0.1:47341/send/";
                    // The acknowledgement names the inserted row by documentID and carries the
                    // pId, which both the push and the row must show afterwards.
                    Assert.Equal("true", new DocumentService().GetAcknowledgement(new DocumentDetails
                    {
                        documentID = file, fileName = "pump.jpg", isUploaded = true, pId = "PID-7", transactionNo = "SO100002-1", userId = "TECH01"
                    }));
                    // The push is JSON, and its "to" field must be the device token registered
                    // above, device-7, not the VoIP token.
                    JObject sent = JObject.Parse(push.RequestBody);
                    Assert.Equal("device-7", (string)sent["to"]);
                    Assert.Equal("PID-7", (string)sent["data"]["idmPID"]);
                }
                // CONCAT joins the two columns, so "1|PID-7" means IDMUploaded is 1 and IDM_PID
                // was stored.
                Assert.Equal("1|PID-7", Sql("SELECT CONCAT(IDMUploaded, '|', IDM_PID) FROM FileDetail WHERE FileId = " + file));
            }
            finally
            {
                // The URL is restored first in finally, before any other cleanup can throw.
                configs.AndroidNotifyURL = pushUrl;
                // The same registration is repeated with the flag argument 0 instead of 1.
                authentication.SaveDeviceDetails(token, "device-7", "TECH01", new[] { "100" }, "iOS", 0, "voip-7", "iPhone", "17", "");
                Sql("DELETE FROM FileDetail WHERE FileId = " + file);
            }
        }

        [Fact]
        public void AnEFormsReportSentToTheServicesHostIsPushedWithItsDownloadUrl()
        {
            string token = ServicesHost.SignInTechnician();
            // The push log lies three directories above the test binaries, in .run.
            string pushLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.run/push.log");
            // The log's length before the call; reading later starts here, so earlier pushes in
            // the log cannot satisfy the check. The file must already exist, or FileInfo.Length
            // throws.
            long logged = new FileInfo(pushLog).Length;
            // The site's clients, to the services host that test.sh starts; it pushes through the push service of start.sh.
            string address = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["ServicesHostAddress"].Value;
            // MaxReceivedMessageSize is raised from BasicHttpBinding's 65,536-byte default so
            // large replies are not rejected.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            // GetSettings is called first and its result discarded, as WithHostDocuments also does
            // before using the document service.
            new SettingsClient(binding, new EndpointAddress(address + "SettingsService.svc")).GetSettings();
            var client = new DocumentServiceClient(binding, new EndpointAddress(address + "DocumentService.svc"));
            var authentication = new AuthenticationService();
            // A device must be registered for TECH01, or the host has no device to push the report
            // to.
            authentication.SaveDeviceDetails(token, "device-8", "TECH01", new[] { "100" }, "iOS", 1, "voip-8", "iPhone", "17", "");
            try
            {
                var report = new DownloadUrl { filename = "inspection.pdf", fileurl = "http://127.0.0.1/reports/inspection.pdf", reportName = "Inspection", reportPid = "PID-8", transactionId = "EF-8" };
                // The WCF call returns the string "true" when the host accepts the report.
                Assert.Equal("true", client.GetEFromsReportData("TECH01", "100", "SO100002", "1", "EF-8", "Inspection", "Close", new[] { report }));
                string text = "";
                // Polls at most 30 times, sleeping 500 ms after each read (about 15 seconds), and
                // stops once the transaction id EF-8 appears in the new part of the log.
                for (int wait = 0; wait < 30 && !text.Contains("EF-8"); wait++, Thread.Sleep(500))
                {
                    // FileShare.ReadWrite lets the log open while the writing process still holds
                    // it open for writing.
                    using (var log = new FileStream(pushLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        log.Seek(logged, SeekOrigin.Begin);
                        text = new StreamReader(log).ReadToEnd();
                    }
                }
                // The report URLs are joined with a trailing '|', so one report gives its URL
                // followed by a single '|'.
                Assert.Contains("\"fileUrls\": \"http://127.0.0.1/reports/inspection.pdf|\"", text);
            }
            finally
            {
                // Close runs in finally, so the client is closed even when an assertion fails.
                client.Close();
                authentication.SaveDeviceDetails(token, "device-8", "TECH01", new[] { "100" }, "iOS", 0, "voip-8", "iPhone", "17", "");
            }
        }

        [Fact]
        public void AServiceQuoteRequestGoesOutByMailAndSms()
        {
            Employee technician = new AuthenticationService().Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
            // The SMS gateway address is the value held in IdmTokenAttributeService; it is saved
            // so finally can restore it.
            string smsUrl = configs.IdmTokenAttributeService;
            string mailLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.run/smtp.log");
            // Mail log length before the call, so only mail sent by this test is searched.
            long logged = new FileInfo(mailLog).Length;
            try
            {
                // The mail goes to the mail server that start.sh starts (seed's SMTPPort 8025), which logs it.
                using (var sms = new OneRequestServer("http://127.0.0.1:47343/", "application/json", "{\"messageStatus\":[{\"receiverNumber\":\"5551234\",\"message\":\"\"}]}"))
                {
                    // Set without the trailing slash that the listener's prefix has.
                    configs.IdmTokenAttributeService = "http://127.0.0.1:47343";
                    var unit = new UnitDetails { UnitNo = "U-1002", SerialNo = "AF75-21-0007", ModelCode = "AF-75", Manufacturer = "Atlas", ManufacturerCode = "AT" };
                    var customer = new CustomerDetails { CustomerID = "C1001", CustomerName = "Acme Manufacturing" };
                    // Three items: the mail's item tables then stand on one line of over 1,000 characters.
                    var items = new[]
                    {
                        new ItemDetails { ItemCode = "P-BELT-75", ItemDescription = "Belt", ItemType = "parts", Quantity = 2 },
                        new ItemDetails { ItemCode = "P-FILT-10", ItemDescription = "Filter", ItemType = "parts", Quantity = 1 },
                        new ItemDetails { ItemCode = "REP", ItemDescription = "Repair", ItemType = "labors", Quantity = 3 }
                    };

                    // The notes "Quote test" mark the saved rows for the cleanup in finally. The
                    // phone number matches the receiverNumber in the listener's canned reply.
                    new ServiceOrderService().SaveServiceQuoteRequest(technician.AccessToken, unit, customer, "5551234", "buyer@example.com", "Quote test", technician, true, items, null);
                    // The SMS text is checked while the listener is still open, within the using.
                    Assert.Contains("Quote request from Tom Technician for Acme Manufacturing", sms.RequestBody);
                }
                string text = "";
                // Waits for the second item's code, because the mail is only searched once its
                // item list has reached the log.
                for (int wait = 0; wait < 30 && !text.Contains("P-FILT-10"); wait++, Thread.Sleep(500))
                {
                    using (var log = new FileStream(mailLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        log.Seek(logged, SeekOrigin.Begin);
                        text = new StreamReader(log).ReadToEnd();
                    }
                }
                // Each item appears as code-description, for example P-BELT-75-Belt.
                Assert.Contains("To: buyer@example.com", text);
                Assert.Contains("Subject: Service quote request: Acme Manufacturing, unit U-1002", text);
                Assert.Contains("P-BELT-75-Belt", text);
                Assert.Contains("P-FILT-10-Filter", text);
                Assert.Contains("REP-Repair", text);
            }
            finally
            {
                configs.IdmTokenAttributeService = smsUrl;
                // Items are deleted through a join on SQRID before their quotes, children before
                // the parent rows, both found by the notes.
                Sql("DELETE i FROM ServiceQuoteItem i JOIN ServiceQuote q ON q.SQRID = i.SQRID WHERE q.Notes = 'Quote test'; DELETE FROM ServiceQuote WHERE Notes = 'Quote test'");
            }
        }

        [Fact]
        public void AServiceQuoteRequestTakesAddressesWrittenWithCommaAndSpace()
        {
            // A separate sign-in per test gives this quote its own technician and token.
            Employee technician = new AuthenticationService().Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
            // The SMS setting is saved here too, for finally to restore.
            string smsUrl = configs.IdmTokenAttributeService;
            try
            {
                // The canned reply again answers for receiver 5551234.
                using (var sms = new OneRequestServer("http://127.0.0.1:47343/", "application/json", "{\"messageStatus\":[{\"receiverNumber\":\"5551234\",\"message\":\"\"}]}"))
                {
                    configs.IdmTokenAttributeService = "http://127.0.0.1:47343";
                    var unit = new UnitDetails { UnitNo = "U-1002", SerialNo = "AF75-21-0007", ModelCode = "AF-75", Manufacturer = "Atlas", ManufacturerCode = "AT" };
                    var customer = new CustomerDetails { CustomerID = "C1001", CustomerName = "Acme Manufacturing" };
                    var items = new[] { new ItemDetails { ItemCode = "P-BELT-75", ItemDescription = "Belt", ItemType = "parts", Quantity = 2 } };
                    // Two recipients written with a comma and a space; the test passes if the SMS
                    // still goes out.
                    new ServiceOrderService().SaveServiceQuoteRequest(technician.AccessToken, unit, customer, "5551234", "buyer@example.com, sales@example.com", "Quote test", technician, true, items, null);
                    // Reaching the SMS shows that the address list did not stop the request
                    // earlier.
                    Assert.Contains("Quote request from Tom Technician for Acme Manufacturing", sms.RequestBody);
                }
            }
            finally
            {
                // Restored in finally, as in the previous test.
                configs.IdmTokenAttributeService = smsUrl;
                // Same cleanup by notes: items through the join first, then the quotes.
                Sql("DELETE i FROM ServiceQuoteItem i JOIN ServiceQuote q ON q.SQRID = i.SQRID WHERE q.Notes = 'Quote test'; DELETE FROM ServiceQuote WHERE Notes = 'Quote test'");
            }
        }
    }
}

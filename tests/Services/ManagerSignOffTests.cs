using System;
using System.Configuration;
using System.ServiceModel;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using ServiceOrder.ReportService;
using ServiceOrder.SettingsService;
using Tests.ReportManager;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The sign-off report as the site's PDFFile page asks for it: the site's report-service client
    /// calls the services host that test.sh starts (App.config's ServicesHostAddress), which reads
    /// its own Web.config; signed in as the seeded manager MGR01.
    /// </summary>
    [Collection("Services")]
    public class ManagerSignOffTests
    {
        // Read from the file: under Mono the services' SOAP clients put System.Web's configuration in place of the tests'.
        private static readonly string ServicesHostAddress = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["ServicesHostAddress"].Value;

        public ManagerSignOffTests(ServicesHost host)
        {
        }

        [Fact]
        public void TheManagersSignOffListsTheTechniciansLabour()
        {
            AuthenticationService authentication = new AuthenticationService();
            Employee manager = authentication.Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            ReportServiceClient client = new ReportServiceClient(binding, new EndpointAddress(ServicesHostAddress + "ReportService.svc"));
            try
            {
                // The login page's first call: the host loads its settings.
                new SettingsClient(binding, new EndpointAddress(ServicesHostAddress + "SettingsService.svc")).GetSettings();
                byte[] pdf = client.getSignOffReportWithFilter(manager.AccessToken, manager, "100", "SO100002", "1");

                // TECH01's 1.5 hours of diagnosis on the segment.
                string text = ReportFiles.Text(pdf, 1);
                Assert.Contains("SO100002 - 1", text);
                Assert.Contains("|1.50|", text);
            }
            finally
            {
                client.Close();
                authentication.Logout("MGR01", "100", "SC01", "Web");
            }
        }
    }
}

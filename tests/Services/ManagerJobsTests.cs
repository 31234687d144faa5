/*
 * Drives the manager's pages through the services and report managers against the seeded data. The
 * seeded labour is TECH01's, dated yesterday in UTC. Each test signs in when it needs a token and
 * signs out again before it ends. The report tests render PDFs into a scratch folder and read back
 * page counts and text. The date ranges are built from today's UTC date, so they follow the seed's
 * relative dates.
 */
using System;
using System.Linq;
using global::ReportManager.ReportManager;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using pribeVik.ReportManager;
using pribeVik.ReportManager.ServiceContract;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using pribeVik.Settings;
using Tests.ReportManager;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The manager's jobs through the services as the manager's pages call them, signed in as the
    /// seeded manager MGR01 of company 100, service centre SC01, over the seeded labour of TECH01
    /// (yesterday, UTC).
    /// </summary>
    [Collection("Services")]
    public class ManagerJobsTests
    {
        /// <summary>
        /// The seeded company and service centre of every sign-in here.
        /// </summary>
        private const string Company = "100", Center = "SC01";
        private readonly AuthenticationService authentication = new AuthenticationService();

        public ManagerJobsTests(ServicesHost host)
        {
        }

        /// <summary>
        /// Signs in for company 100 at SC01 on the Web channel at the current UTC time.
        /// </summary>
        private Employee SignIn(string employeeNo, string password)
        {
            return authentication.Authenticate(employeeNo, password, Company, Center, "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
        }

        [Fact]
        public void TheLabourToApproveIsListedForAllTechniciansOrOneOfTheServiceCentresTheApprovalPageSends()
        {
            string token = SignIn("MGR01", "Manager#2024").AccessToken;
            LaborTimeRecordsService service = new LaborTimeRecordsService();
            // The last seven days up to today, first page of 20 rows. A null result becomes an
            // empty array.
            Func<string, string, string, ApproveLaborDetails[]> list = (technician, centres, status) => service.GetALLLaborTimeRecordsForApproveLabor(
                token, technician, DateTime.UtcNow.Date.AddDays(-7), DateTime.UtcNow.Date, Company, centres, status, "", 1, 20, "en_US", "MGR01") ?? new ApproveLaborDetails[0];

            // ApproveLabors sends "All" for every technician and the ticked service centres as "'SC01'".
            ApproveLaborDetails[] all = list("All", "'" + Center + "'", "");
            // The DIAG record on SO100002 lasts 1.5 hours and is not approved.
            Assert.Contains(all, r => r.SONum == "SO100002" && r.TaskCode == "DIAG" && r.Duration == 1.5 && !r.Approved);
            // One technician across two centres with status "0" lists as many rows as all
            // technicians at SC01.
            Assert.Equal(all.Length, list("TECH01", "'SC02','" + Center + "'", "0").Length);
            // The labour is SC01's, so SC02 alone lists nothing.
            Assert.Empty(list("TECH01", "'SC02'", ""));
            // The manager has no labour of his own.
            Assert.Empty(list("MGR01", "'" + Center + "'", ""));
            // The To date's own day is listed (the seeded labour is yesterday's).
            DateTime yesterday = DateTime.UtcNow.Date.AddDays(-1);
            // A From and To both set to yesterday still find the DIAG record.
            Assert.Contains(service.GetALLLaborTimeRecordsForApproveLabor(token, "All", yesterday, yesterday, Company, "'" + Center + "'", "", "", 1, 20, "en_US", "MGR01"), r => r.TaskCode == "DIAG");
            authentication.Logout("MGR01", Company, Center, "Web");
        }

        [Fact]
        public void TheManagerSeesTheTechnicianClockedInAndClocksHimOutAsTheTechnicianStatusPageDoes()
        {
            Employee manager = SignIn("MGR01", "Manager#2024");
            Employee technician = SignIn("TECH01", "Tech#2024");
            DateTime start = DateTime.UtcNow.AddHours(-2);
            // Clocks in two hours back at whole seconds, with milliseconds dropped.
            authentication.ClockIn(technician.AccessToken, technician, Company, Center, new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second));
            EmployeeService employees = new EmployeeService();
            // Lists the SC01 technicians in the UTC zone and picks TECH01's row.
            Func<TechnicianStatus> status = () => employees.GetTechnicianFilterStatus(manager.AccessToken, Company, "'" + Center + "'", "UTC", "MGR01", "en_US", "", "", "", "", 0, 10, "EMP.t_emno ASC")
                .Single(s => s.EmployeeNo == "TECH01");
            Assert.Equal("Clocked In", status().Status);

            // The page acts for the technician with the token "accesstoken": nothing runs but the clock, so it clocks him out.
            Assert.Null(new ServiceOrderService().GetStartedSegmentTask("accesstoken", technician, Company, Center, false, false));
            // The manager's name is passed as the one clocking the technician out.
            authentication.ClockOut("accesstoken", "TechnicianStatus", technician, Company, Center, "Web", Center, manager.EmployeeName, DateTime.UtcNow);
            Assert.Equal("Not Clocked In", status().Status);
            authentication.Logout("MGR01", Company, Center, "Web");
            authentication.Logout("TECH01", Company, Center, "Web");
        }

        [Fact]
        public void TheTimeCardOfADayShowsTheTechniciansLabourOfThatDay()
        {
            // With the technician in UTC, yesterday's seeded labour falls on the requested day.
            CurrentContext.SetEmployeeTimeZone("TECH01", Company, Center, "UTC");
            // The time card of TECH01 for yesterday, shift "1", built from the host's PDF
            // templates and header image.
            byte[] pdf = new TimeCardReportManager().getTimeCardReport(Company, "TECH01", DateTime.UtcNow.Date.AddDays(-1), "1", "en_US",
                ReportFiles.HostFile("XMLFiles", "PdfTag.xml"), ReportFiles.HostFile("XMLFiles", "PdfConfig.xml"), ReportFiles.HostFile("Images", "TimeCardReportHeader.png"),
                ReportFiles.ScratchFolder() + "/TimeCard.pdf", "en_US");

            // The meal break and the diagnosis, one page each (the clock line is not on the card); N/T 2.00 in the header.
            Assert.Equal(2, ReportFiles.Pages(pdf));
            // 0.5 for the meal break plus 1.5 for the diagnosis gives 2.00.
            Assert.Contains("|2.00|", ReportFiles.Text(pdf, 1));
            Assert.Contains("Meal break", ReportFiles.Text(pdf, 1));
            string second = ReportFiles.Text(pdf, 2);
            Assert.Contains("Diagnose fault", second);
            Assert.Contains("|1.50|", second);
        }

        [Fact]
        public void TheLabourReportsSumTheTechniciansHoursAndListTheRecordsOfARecordType()
        {
            Employee manager = SignIn("MGR01", "Manager#2024");
            LaborTimeRecordsService service = new LaborTimeRecordsService();
            // The seeded day alone: the technician's day tests book labour of their own some days back.
            DateTime from = DateTime.UtcNow.Date.AddDays(-1), to = from;

            // LaborReportParameterForm sends the chosen technicians quoted; LaborDetailReport one of them and a record type.
            var summary = service.GetLaborSummaryRecords(manager.AccessToken, manager, from, to, "'TECH01','MGR01'").Single();
            Assert.Equal("TECH01", summary.EmployeeNo);
            // 1.5 normal and 0.5 meal hours inside an 8.5-hour clock-in.
            Assert.Equal(1.5m, summary.Normal);
            Assert.Equal(0.5m, summary.Meal);
            Assert.Equal(8.5m, summary.ClockIn);
            // All three of the day's records are unapproved.
            Assert.Equal(3, service.GetLaborDetailRecords(manager.AccessToken, manager, from, to, "'TECH01'", "NotApproved").Length);
            // With no approved records, a null result becomes an empty array.
            Assert.Empty(service.GetLaborDetailRecords(manager.AccessToken, manager, from, to, "'TECH01'", "Approved") ?? new global::DataContracts.ServiceManager.DataContracts.LaborDetail[0]);
            authentication.Logout("MGR01", Company, Center, "Web");
        }

        [Fact]
        public void TheSignOffReportOfTheChosenSegmentsShowsTheTechniciansHours()
        {
            Employee manager = SignIn("MGR01", "Manager#2024");
            // ReportFilter offers the order's segments; the report takes the chosen ones joined by '_'.
            Assert.Equal(new[] { "1", "2" }, new ReportService().getSignOffReportFilter(manager.AccessToken, "SO100001", "2", Company, "MGR01").Select(f => f.ServiceOrderSegmentNo));
            // Signs out before the report, which needs no token.
            authentication.Logout("MGR01", Company, Center, "Web");

            // The sign-off report of segment 1 of SO100002 for TECH01.
            byte[] pdf = new SignOffReportManager().getSignOffReportWithFilter(Company, "SO100002", "1", "TECH01", "Tom Technician", "1", "en_US",
                ReportFiles.HostFile("XMLFiles", "PdfTag.xml"), ReportFiles.HostFile("XMLFiles", "PdfConfig.xml"), ReportFiles.ScratchFolder() + "/SignOff.pdf",
                ReportFiles.HostFile("Images", "ReportHeader.png"), "en_US");
            string text = ReportFiles.Text(pdf, 1);
            Assert.Contains("SO100002 - 1", text);
            Assert.Contains("Find the cause of the start failure", text);
            // The 1.5 hours of the diagnosis show as 1.50.
            Assert.Contains("1.50", text);
        }

        [Fact]
        public void TheLogViewerPagesTheEntriesOfATechnicianNewestFirst()
        {
            // The log rows go to the NLog database, not the application database.
            using (MySqlConnection connection = new MySqlConnection(ApplicationParameters.Instance.NLogConnectionString))
            {
                connection.Open();
                // Three entries one, two and three minutes ago under the technician QALOG.
                new MySqlCommand("INSERT INTO NLog (LogDate, Technician, LogOrigin, LogType, TraceData) VALUES " +
                    "(UTC_TIMESTAMP() - INTERVAL 3 MINUTE, 'QALOG', 'first', 'begin', ''), (UTC_TIMESTAMP() - INTERVAL 2 MINUTE, 'QALOG', 'second', 'begin', ''), " +
                    "(UTC_TIMESTAMP() - INTERVAL 1 MINUTE, 'QALOG', 'third', 'end', '')", connection).ExecuteNonQuery();
            }
            // viewMngNlogDataTable.ashx asks for the page first row / page size + 1 and sort column 1 (the date).
            Func<int, string[]> page = index => new EmployeeService().LoadNlogData("all", DateTime.UtcNow.Date, DateTime.UtcNow.Date, "QALOG", 2, index, "", 1, "desc", "UTC", "", "", "")
                .Select(n => n.LogOrigin).ToArray();
            // Newest first: the entries from one and two minutes ago.
            Assert.Equal(new[] { "third", "second" }, page(1));
            // The second page holds only the oldest entry.
            Assert.Equal(new[] { "first" }, page(2));
        }
    }
}

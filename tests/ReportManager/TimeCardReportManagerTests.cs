/*
 * Builds time card PDFs from stored procedures that each test swaps in for the length of a using
 * block, then reads the pages back to check the layout. The constructor runs before every test and
 * sets the shared static state the report reads: logging off, both connection strings on the test
 * database, the HLT codes of company RPT and a UTC time zone for employee RE1. Each test replaces
 * the time card procedure, whose first result set holds the detail rows and whose second holds
 * hours per HLT. It then checks the page text, a thrown exception or a null result.
 */
using System;
using System.Collections.Generic;
using global::ReportManager.ReportManager;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.Settings;
using pribeVik.Settings.DataContracts;
using Tests.OrganisationManager;
using Xunit;

namespace Tests.ReportManager
{
    public class TimeCardReportManagerTests
    {
        /// <summary>
        /// Detail row template for the replaced time card procedure. {0} tells the rows apart
        /// through the customer name and order number, and {1} goes in raw as the Duration
        /// expression, so it must be a valid SQL number such as 4.25.
        /// </summary>
        private const string Detail =
            "SELECT 'Emp One' AS EmployeeName, 'Cust {0}' AS CustomerName, 'Site' AS CustomerSite, '2024-03-01 08:00:00' AS StartTime, '2024-03-01 12:00:00' AS EndTime, " +
            "'SO{0}' AS SONo, '10' AS SOSNo, 'PO' AS CustomerPO, 'F' AS Field, 'M' AS Model, 'U' AS UnitNo, 'S' AS SerialNo, 'CU' AS CustomerUnitNo, 'LH' AS LeadHand, " +
            "'CH' AS ChargeHand, 0 AS DistanceTravelled, 'N' AS FieldWithCustTransport, 'T1' AS TaskCode, 'Task' AS TaskDescription, 'NT' AS HLT, 'Day' AS Shift, " +
            "'N' AS Travel, 'Boss' AS ForemanName, {1} AS Duration, 'Y' AS InjuryFree, 0 AS InjuryComments, 'Y' AS IncidentFree, 0 AS IncidentComments, 'N' AS PerDiem, " +
            "'N' AS LivingOutAllowance, 'N' AS FirstAid, 'N' AS ConfinedSpace, 0 AS BankedTime, 'N' AS Painter, 'N' AS ToolCrib, 'N' AS Warehouse, 'Emp One' AS SubmittedBy, " +
            "'2024-03-01' AS SubmittedDate, '' AS ReviewedBy, '1970-01-01' AS ReviewedDate, '' AS ApprovedBy, '1970-01-01' AS ApprovedDate, 'Seg' AS SegmentDescription, 'N' AS Warranty, 'SC1' AS ServiceCenterCode";

        public TimeCardReportManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
            // CompanySettings is static and may already hold other companies, so it is created
            // only when missing and just the RPT entry is overwritten.
            if (ServiceSettings.CompanySettings == null) ServiceSettings.CompanySettings = new Dictionary<string, CompanyParameters>();
            // The totals rows below use these three codes in varying letter case, plus an unknown
            // XX, so the expected sums depend on exactly these values.
            ServiceSettings.CompanySettings["RPT"] = new CompanyParameters { NormalHLT = "NT", OverTimeHLT = "OT", PremiumHLT = "PT" };
            // Etc/GMT is UTC, so the times in the detail rows need no shift for employee RE1.
            CurrentContext.SetEmployeeTimeZone("RE1", "RPT", "SC1", "Etc/GMT");
        }

        [Fact]
        public void TheTimeCardHasAPagePerDetailAndTheShiftTotalsOnItsFirstPage()
        {
            // The first replacement gives the page-number resource that the footer text is built
            // from; the second returns an empty set for every single-key lookup. All three
            // replacements are disposed when the block ends, last one first.
            using (TestProcedures.Replace(LocalDBProperties.GET_CULTURE_INFO_WITH_ALLDATA, "(IN CultureID INT) SELECT '_PageNOfM_' AS ResourceKey, 'Page {0} of {1}' AS ResourceValue"))
            using (TestProcedures.Replace(LocalDBProperties.GET_CULTURE_INFO, "(IN CultureID INT, IN ResourceKey VARCHAR(100)) SELECT '' AS ResourceValue FROM DUAL WHERE FALSE"))
            using (TestProcedures.Replace(LocalDBProperties.GET_TIME_CARD_REPORT,
                "(IN CompanyName VARCHAR(50), IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN DLCode VARCHAR(10)) BEGIN " +
                string.Format(Detail, 1, "4.25") + " UNION ALL " + string.Format(Detail, 2, "6.25") + "; " +
                "SELECT 'nt' AS HLT, 8.00 AS Duration UNION ALL SELECT 'OT', 2.00 UNION ALL SELECT 'PT', 0.50 UNION ALL SELECT 'XX', 9.00; END"))
            {
                string folder = ReportFiles.ScratchFolder();
                // The header argument is a real PNG here, unlike in the next test; the output path
                // lies under the scratch folder, and the report comes back as PDF bytes for the
                // asserts to read.
                byte[] pdf = new TimeCardReportManager().getTimeCardReport("RPT", "RE1", new DateTime(2024, 3, 1), "91", "2",
                    ReportFiles.HostFile("XMLFiles", "PdfTag.xml"), ReportFiles.HostFile("XMLFiles", "PdfConfig.xml"), ReportFiles.HostFile("Images", "ReportHeader.png"), folder + "/TimeCard/01-Mar-2024.pdf", "en_US");

                // Two detail rows give two pages, one detail row on each.
                Assert.Equal(2, ReportFiles.Pages(pdf));
                string first = ReportFiles.Text(pdf, 1), second = ReportFiles.Text(pdf, 2);
                // N/T 8.00 (the HLT matched without case), O/T 2.00, P/T 0.50, total 10.50; an unknown HLT counts nowhere.
                Assert.Contains("|8.00|", first);
                Assert.Contains("|10.50|", first);
                Assert.DoesNotContain("9.00", first);
                Assert.Contains("Cust 1", first);
                Assert.Contains("Page 1 of 2", first);
                Assert.Contains("Cust 2", second);
                Assert.Contains("Page 2 of 2", second);
                // The shift totals appear on the first page only, so the second page must not show
                // the total.
                Assert.DoesNotContain("10.50", second);
            }
        }

        [Fact]
        public void AHeaderThatCannotBeDrawnFailsTheTimeCard()
        {
            using (TestProcedures.Replace(LocalDBProperties.GET_CULTURE_INFO_WITH_ALLDATA, "(IN CultureID INT) SELECT '_PageNOfM_' AS ResourceKey, 'Page {0} of {1}' AS ResourceValue"))
            using (TestProcedures.Replace(LocalDBProperties.GET_CULTURE_INFO, "(IN CultureID INT, IN ResourceKey VARCHAR(100)) SELECT '' AS ResourceValue FROM DUAL WHERE FALSE"))
            using (TestProcedures.Replace(LocalDBProperties.GET_TIME_CARD_REPORT,
                "(IN CompanyName VARCHAR(50), IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN DLCode VARCHAR(10)) BEGIN " +
                string.Format(Detail, 1, "4.25") + "; SELECT 'NT' AS HLT, 4.25 AS Duration; END"))
            {
                // The header image file is there but holds no image.
                string folder = ReportFiles.ScratchFolder();
                // The header argument points at the XML tag file instead of an image; any
                // exception type passes, because only the failure itself is checked.
                Assert.ThrowsAny<Exception>(() => new TimeCardReportManager().getTimeCardReport("RPT", "RE1", new DateTime(2024, 3, 1), "91", "2",
                    ReportFiles.HostFile("XMLFiles", "PdfTag.xml"), ReportFiles.HostFile("XMLFiles", "PdfConfig.xml"), ReportFiles.HostFile("XMLFiles", "PdfTag.xml"), folder + "/TimeCard/01-Mar-2024.pdf", "en_US"));
            }
        }

        [Fact]
        public void NoTimeCardRowsGiveNoReport()
        {
            // The detail select ends in FROM DUAL WHERE FALSE, so the first result set is empty
            // while the totals set still has a row. GET_CULTURE_INFO is not replaced in this test.
            using (TestProcedures.Replace(LocalDBProperties.GET_CULTURE_INFO_WITH_ALLDATA, "(IN CultureID INT) SELECT '_PageNOfM_' AS ResourceKey, 'Page {0} of {1}' AS ResourceValue"))
            using (TestProcedures.Replace(LocalDBProperties.GET_TIME_CARD_REPORT,
                "(IN CompanyName VARCHAR(50), IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN DLCode VARCHAR(10)) BEGIN " +
                string.Format(Detail, 1, "4.25") + " FROM DUAL WHERE FALSE; SELECT 'NT' AS HLT, 8.00 AS Duration; END"))
            {
                string folder = ReportFiles.ScratchFolder();
                // No detail rows give null rather than an empty document, even though a totals row
                // is present.
                Assert.Null(new TimeCardReportManager().getTimeCardReport("RPT", "RE1", new DateTime(2024, 3, 1), "91", "2",
                    ReportFiles.HostFile("XMLFiles", "PdfTag.xml"), ReportFiles.HostFile("XMLFiles", "PdfConfig.xml"), ReportFiles.HostFile("Images", "ReportHeader.png"), folder + "/TimeCard/01-Mar-2024.pdf", "en_US"));
            }
        }
    }
}

/*
 * Builds sign-off PDFs with SignOffReportManager against stored procedures swapped into the test
 * database, then reads the pages back as text. Procedures replaces the four procedures a report
 * reads (labels, a single-label lookup, configuration rows and the segment's details) and restores
 * them all when disposed. The tests cover how hours, parts and other lines are totalled, where the
 * signatures go, one page per segment, the filter lookup and PDF merging.
 */
using System;
using System.Drawing;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.ReportManager;
using pribeVik.ReportManager.DataContracts;
using Tests.OrganisationManager;
using Xunit;

namespace Tests.ReportManager
{
    public class SignOffReportManagerTests
    {
        /// <summary>
        /// Culture id passed to each report call and to the signature lookup; the replaced label
        /// procedures ignore its value.
        /// </summary>
        private const string Culture = "92";

        // The segment's header row (the segment number is the one asked for), its task, part and other lines.
        private const string SignOffDetails =
            "(IN CompanyName VARCHAR(50), IN ServiceOrder VARCHAR(50), IN SOSegment VARCHAR(10), IN employeeNo VARCHAR(50), IN Language VARCHAR(10), IN DLCode VARCHAR(10)) BEGIN " +
            "SELECT 'Dealer Ltd' AS DEALER_1, '' AS DEALER_2, '' AS DEALER_3, '555' AS DEALER_TEL, 'Bill Co' AS INVOICE_TO_1, '' AS INVOICE_TO_2, '' AS INVOICE_TO_3, '' AS INVOICE_TO_4, '' AS INVOICE_TO_5, " +
            "ServiceOrder AS SERVICE_ORDER, SOSegment AS SEG_NO, 'U1' AS UNIT_NO, 'M1' AS MODEL_NUM, 'S1' AS SERIAL_NUM, 'Site 1' AS WORKSITE_ADDR_1, '' AS WORKSITE_ADDR_2, '' AS WORKSITE_ADDR_3, " +
            "'' AS WORKSITE_ADDR_4, '' AS WORKSITE_ADDR_5, '' AS WORKSITE_ADDR_6, 'C1' AS CUSTOMER_CODE, 'Cust' AS CUSTOMER_NAME, 'Repair' AS SERVICE_TYPE, '' AS COMP_CLASS, 'J1' AS JOB_CODE, " +
            "'Engine knocks' AS COMPLAINT, 'Worn bearing' AS CAUSE, '' AS COVERAGE, '' AS CORRECTION, 1200 AS METER_1, 'Overhaul' AS JOB_DESCRIPTION, 'Ann' AS CONTACT_NAME, 'PO9' AS CUSTOMER_PO, " +
            "'R1' AS REFERENCE_NUM, '' AS JOB_CODE_DESCRIPTION, '' AS CUSTOMER_MACHINE_NUMBER, '' AS COMPONENT_CODE, '' AS COMPONENT_DESC, '' AS BRANCH_ADDRESS, '' AS BRANCH_CITY, '' AS BRANCH_STATE, " +
            "'' AS BRANCH_ZIPCODE, '' AS BRANCH_COUNTRY, '' AS BRANCH_TELEPHONE_1, '' AS BRANCH_TELEPHONE_2, '' AS BRANCH_EMAIL, '' AS BRANCH_INTERNET; " +
            "SELECT 'T1' AS TASK_CODE, 'Fit bearing' AS TASK_DESC, '1.5' AS HRS_SPENT, '04/03/2024 08:00' AS WORK_DATE UNION ALL SELECT 'T1', 'Fit bearing', '2', '04/03/2024 13:00' " +
            "UNION ALL SELECT 'T2', 'Test run', '0.25', '05/03/2024 09:00'; " +
            "SELECT 'P1' AS PARTS_ITEM, 'Bearing' AS PARTS_DESC, 5 AS PARTS_QTY, 0 AS PARTS_PRICE, 0 AS PARTS_CORE_CHARGE, 0 AS PARTS_DIS_AMT, 0 AS PARTS_AMOUNT, 'From Warehouse' AS PARTS_WAREHOUSETYPE, 0 AS PARTS_TOBEDELQTY " +
            "UNION ALL SELECT 'P1', 'Bearing', 1, 0, 0, 0, 0, 'To Warehouse', 2 UNION ALL SELECT 'P2', 'Gasket', 1, 0, 0, 0, 0, 'From Warehouse', 0 UNION ALL SELECT 'P2', 'Gasket', 1, 0, 0, 0, 0, 'To Warehouse', 0; " +
            "SELECT 'CC1' AS COST_COMP, 'Travel' AS OTHERS_DESC, 3 AS OTHERS_QTY; END";

        /// <summary>
        /// Both connection strings go to the test database, so whichever one a procedure is read
        /// through, it reaches the replaced version.
        /// </summary>
        public SignOffReportManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
        }

        /// <summary>
        /// The default configuration rows set the date format to dd-MM-yyyy and SegmentTextSetup to
        /// "c1"; a test can pass other rows, which then replace both. The four replacements come
        /// back as one disposable, so a single using restores them all.
        /// </summary>
        private static IDisposable Procedures(string configuration = "SELECT 'DateFormat' AS MasterKey, 'dd-MM-yyyy' AS Attrib1 UNION ALL SELECT 'SegmentTextSetup', 'c1'")
        {
            // Provides the labels the header and footer look up, such as "Signature", "Technician"
            // and "Customer"; the single-key lookup returns no row.
            IDisposable[] replaced =
            {
                TestProcedures.Replace(LocalDBProperties.GET_CULTURE_INFO_WITH_ALLDATA, "(IN CultureID INT) " +
                    "SELECT 'lblHSign' AS ResourceKey, 'Signature' AS ResourceValue UNION ALL SELECT 'lblHTech', 'Technician' UNION ALL SELECT '_CCustomer_', 'Customer' " +
                    "UNION ALL SELECT 'lblHCustCont', 'Customer' UNION ALL SELECT 'lblHComp', 'Complaint' UNION ALL SELECT 'lblHCause', 'Cause'"),
                TestProcedures.Replace(LocalDBProperties.GET_CULTURE_INFO, "(IN CultureID INT, IN ResourceKey VARCHAR(100)) SELECT '' AS ResourceValue FROM DUAL WHERE FALSE"),
                TestProcedures.Replace(LocalDBProperties.GETCONFIGURATIONSETUP, "() " + configuration),
                TestProcedures.Replace(LocalDBProperties.GET_TASKS_SIGNOFF_DETAILS, SignOffDetails),
            };
            return new Disposables(replaced);
        }

        /// <summary>
        /// Disposes each held replacement in array order.
        /// </summary>
        private sealed class Disposables : IDisposable
        {
            private readonly IDisposable[] items;
            public Disposables(IDisposable[] items) { this.items = items; }
            public void Dispose() { foreach (IDisposable item in items) item.Dispose(); }
        }

        /// <summary>
        /// Template, config and header image come from the services host folder; the segment string
        /// is passed as is, and withFilter chooses getSignOffReportWithFilter over
        /// getSignOffReport.
        /// </summary>
        private static byte[] Report(SignOffReportManager manager, string segments, string file, bool withFilter)
        {
            string tags = ReportFiles.HostFile("XMLFiles", "PdfTag.xml"), config = ReportFiles.HostFile("XMLFiles", "PdfConfig.xml"), logo = ReportFiles.HostFile("Images", "ReportHeader.png");
            return withFilter
                ? manager.getSignOffReportWithFilter("RPT", "SO100", segments, "RE1", "Tech One", Culture, "2", tags, config, file, logo, "en_US")
                : manager.getSignOffReport("RPT", "SO100", segments, "RE1", "Tech One", Culture, "2", tags, config, file, logo, "en_US");
        }

        [Fact]
        public void TheReportSumsHoursPerDayAndTaskNetsPartsByWarehouseAndShowsTheSegmentTextsSetUp()
        {
            using (Procedures())
            {
                // "10" asks for one segment, written to a fresh scratch folder.
                byte[] pdf = Report(new SignOffReportManager(), "10", ReportFiles.ScratchFolder() + "/SO100_10.pdf", false);

                Assert.Equal(1, ReportFiles.Pages(pdf));
                string text = ReportFiles.Text(pdf, 1);
                // The header shows the order and the segment number, which the replaced procedure
                // echoes back from its argument.
                Assert.Contains("SO100 - 10", text);
                // 1.5 + 2 hours of one task on 04/03, shown in the configured date format.
                Assert.Contains("|04-03-2024|Fit bearing|3.50|", text);
                // 0.25 hours on the next day stays its own row, shown to two decimals.
                Assert.Contains("|05-03-2024|Test run|0.25|", text);
                // Bearing: 5 taken from the warehouse, 1 returned and 2 still to deliver: 2 used. The gasket went back: not shown.
                Assert.Contains("|P1|Bearing|2.00|", text);
                // The gasket goes out once and comes back once with none to deliver, so it nets to
                // zero.
                Assert.DoesNotContain("Gasket", text);
                // The other line's quantity of 3 shows as 3.00.
                Assert.Contains("|CC1|Travel|3.00|", text);
                // SegmentTextSetup "c1": the complaint only.
                Assert.Contains("Engine knocks", text);
                // The cause is left out because "c1" does not include it.
                Assert.DoesNotContain("Worn bearing", text);
            }
        }

        [Fact]
        public void TheSignaturePlacesAreFoundBesideTheFooterLabelsOfTheLastPage()
        {
            using (Procedures())
            {
                // The report has to be on disk because GetSignatureLocation reads it from this
                // path.
                string file = ReportFiles.ScratchFolder() + "/SO100_10.pdf";
                SignOffReportManager manager = new SignOffReportManager();
                Report(manager, "10", file, false);

                // Each result holds the signature place first and the name place second.
                Point[] technician = manager.GetSignatureLocation(file, "technician", Culture);
                Point[] customer = manager.GetSignatureLocation(file, "customer", Culture);
                // The customer's "Signature" label is the last one; the technician's column is 250 points left of it.
                Assert.NotEqual(new Point(1, 1), customer[0]);
                Assert.Equal(new Point(customer[0].X - 250, customer[0].Y), technician[0]);
                // The names go beside the "Technician" and "Customer" titles, on their line, left of the signature line.
                Assert.True(technician[1].X < customer[1].X);
                Assert.Equal(technician[1].Y, customer[1].Y);
                Assert.True(technician[1].Y > technician[0].Y);
            }
        }

        [Fact]
        public void AReportOfSeveralSegmentsStartsEachOnItsOwnPageAndIsSignedOnceAtTheEnd()
        {
            using (Procedures())
            {
                // "10_20" names two segments; the replaced details procedure answers each one with
                // its own segment number.
                byte[] pdf = Report(new SignOffReportManager(), "10_20", ReportFiles.ScratchFolder() + "/SO100_10_20.pdf", true);

                Assert.Equal(2, ReportFiles.Pages(pdf));
                string first = ReportFiles.Text(pdf, 1), second = ReportFiles.Text(pdf, 2);
                Assert.Contains("SO100 - 10", first);
                Assert.DoesNotContain("SO100 - 20", first);
                // "Signature" appears only on the last page, so the report is signed once.
                Assert.DoesNotContain("Signature", first);
                Assert.Contains("SO100 - 20", second);
                Assert.Contains("Signature", second);
            }
        }

        [Fact]
        public void TheFilterListsTheOrdersWithTheirStatusAndTheMailOfTheSecondTable()
        {
            // The configuration rows shrink to HideCompletedOrders alone, and the filter procedure
            // drops segment 20 when it receives 'True'.
            using (Procedures("SELECT 'HideCompletedOrders' AS MasterKey, 'True' AS Attrib1"))
            using (TestProcedures.Replace(LocalDBProperties.GET_SIGNOFF_REPORT_FILTER,
                "(IN ServiceOrder VARCHAR(50), IN SOSegment VARCHAR(10), IN CompanyName VARCHAR(50), IN employeeNo VARCHAR(50), IN HideCompletedOrder VARCHAR(10)) BEGIN " +
                "SELECT ServiceOrder AS ServiceOrderNo, '10' AS SegmentNo, 'Open ' AS Status, 1 AS IsAssigned UNION ALL " +
                "SELECT ServiceOrder, '20', 'Completed', 0 FROM DUAL WHERE HideCompletedOrder <> 'True'; SELECT 'cust@example.org' AS Email; END"))
            {
                // The email is read from the procedure's second result set.
                ReportFilter[] filters = SignOffReportManager.GetSignOffReportFilter("SO100", "10", "RPT", "RE1");

                // HideCompletedOrders reaches the procedure, which leaves the completed segment out.
                ReportFilter only = Assert.Single(filters);
                Assert.Equal("10", only.ServiceOrderSegmentNo);
                // The status "Open " still maps to Open despite its trailing space.
                Assert.Equal(ReportFilter.OrderStatus.Open, only.Status);
                // IsAssigned 1 maps to true.
                Assert.True(only.IsAssignedOrder);
                Assert.Equal("cust@example.org", only.EmailId);
            }
        }

        [Fact]
        public void MergingAppendsThePagesOfEachFileInTurn()
        {
            string folder = ReportFiles.ScratchFolder();
            string[] files = { folder + "/a.pdf", folder + "/b.pdf" };
            // File f gets f + 1 pages: a.pdf has one page and b.pdf has two.
            for (int f = 0; f < files.Length; f++)
            {
                Document document = new Document();
                using (FileStream stream = new FileStream(files[f], FileMode.Create))
                {
                    PdfWriter.GetInstance(document, stream);
                    document.Open();
                    for (int page = 0; page <= f; page++)
                    {
                        // A new page is started before every paragraph after the first.
                        if (page > 0) document.NewPage();
                        document.Add(new Paragraph("file" + f + "page" + page));
                    }
                    // Closing the document finishes the PDF before the stream is closed.
                    document.Close();
                }
            }

            // The merged file holds a.pdf's page, then b.pdf's two.
            SignOffReportManager.MergePDFs(folder + "/merged.pdf", files);

            byte[] merged = File.ReadAllBytes(folder + "/merged.pdf");
            Assert.Equal(3, ReportFiles.Pages(merged));
            Assert.Contains("file0page0", ReportFiles.Text(merged, 1));
            // Page 3 is b.pdf's second page, so the files keep their order.
            Assert.Contains("file1page1", ReportFiles.Text(merged, 3));
        }
    }
}

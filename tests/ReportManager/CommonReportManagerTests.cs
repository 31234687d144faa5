using System;
using System.Text;
using global::ReportManager.ReportManager;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using Tests.OrganisationManager;
using Xunit;

namespace Tests.ReportManager
{
    public class CommonReportManagerTests
    {
        private const string Parameters = "(IN CompanyName VARCHAR(50), IN employeeNo VARCHAR(50), IN ServiceOrder VARCHAR(50), IN FromSegment VARCHAR(10), IN ToSegment VARCHAR(10), " +
            "IN PartsBillableOrEstimates VARCHAR(20), IN LaborBillableOrEstimates VARCHAR(20), IN OthersBillableOrEstimates VARCHAR(20)) ";

        public CommonReportManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
        }

        [Fact]
        public void TheProformaInvoiceIsTheDocumentTheErpRendersForTheSegmentRange()
        {
            using (TestProcedures.Replace(LocalDBProperties.GET_PROFORMA_INVOICE, Parameters +
                "SELECT ServiceOrder AS ServiceOrderNumber, 'Success' AS Status, TO_BASE64(CONCAT(ServiceOrder, ':', FromSegment, '-', ToSegment, ':', PartsBillableOrEstimates)) AS PDFBytes, '' AS ErrorMessage"))
            {
                byte[] invoice = new CommonReportManager().getProformaInvoice("RPT", "RE1", "SO100", "10", "30", "Billable", "Estimates", "Billable");
                Assert.Equal("SO100:10-30:Billable", Encoding.ASCII.GetString(invoice));
            }
        }

        [Fact]
        public void AnInvoiceTheErpRefusesFailsWithItsMessage()
        {
            using (TestProcedures.Replace(LocalDBProperties.GET_PROFORMA_INVOICE, Parameters +
                "SELECT ServiceOrder AS ServiceOrderNumber, 'Failure' AS Status, '' AS PDFBytes, 'Segment 30 not found' AS ErrorMessage"))
            {
                Exception refusal = Assert.ThrowsAny<Exception>(() => new CommonReportManager().getProformaInvoice("RPT", "RE1", "SO100", "10", "30", "Billable", "Estimates", "Billable"));
                Assert.Equal("Segment 30 not found", refusal.Message);
            }
        }
    }
}

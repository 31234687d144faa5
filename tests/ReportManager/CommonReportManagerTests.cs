/*
 * Checks getProformaInvoice against a local server that answers one request in place of the ERP
 * integrator; its XML reply carries a status, PDF bytes in base64 and an error message.
 */
using System;
using System.Text;
using global::ReportManager.ReportManager;
using pribeVik.Common.Core;
using pribeVik.Logging;
using Tests.ServiceTextBOI;
using Xunit;

namespace Tests.ReportManager
{
    public class CommonReportManagerTests
    {
        /// <summary>
        /// A fixed local address, which the constructor stores as the ERP integrator service so
        /// that the manager posts there.
        /// </summary>
        private const string ErpPrefix = "http://127.0.0.1:47313/ERPIntegrator/";

        public CommonReportManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.AppConfigs.ERPIntegratorService = ErpPrefix;
            ApplicationParameters.Instance.AppConfigs.XAPPSInterfaceID = "XAPPS";
        }

        /// <summary>
        /// Builds the integrator's reply; pdfBytes goes into the element as given, so callers pass
        /// base64 text.
        /// </summary>
        private static string ErpAnswer(string status, string pdfBytes, string errorMessage) =>
            "<GenerateProformaInvoiceResponse><ServiceOrderNumber>SO100</ServiceOrderNumber><Status>" + status + "</Status>"
            + "<PDFBytes>" + pdfBytes + "</PDFBytes><ErrorMessage>" + errorMessage + "</ErrorMessage></GenerateProformaInvoiceResponse>";

        [Fact]
        public void TheProformaInvoiceIsTheDocumentTheErpRendersForTheSegmentRange()
        {
            // The reply carries the base64 of an ASCII string, so the decoded bytes can be
            // compared as text.
            using (var erp = new OneRequestServer(ErpPrefix, "text/xml", ErpAnswer("Success", Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF invoice")), "")))
            {
                byte[] invoice = new CommonReportManager().getProformaInvoice("RPT", "RE1", "SO100", "10", "30", "Billable", "Estimates", "Billable");
                Assert.Equal("%PDF invoice", Encoding.ASCII.GetString(invoice));
                // The request names the order and the segment range taken from the third, fourth
                // and fifth arguments.
                Assert.Contains("<serviceOrderNumber>SO100</serviceOrderNumber><fromSegment>10</fromSegment><toSegment>30</toSegment>", erp.RequestBody);
                // "Estimates" comes from the seventh argument.
                Assert.Contains("<laborBillableOrEstimates>Estimates</laborBillableOrEstimates>", erp.RequestBody);
            }
        }

        [Fact]
        public void AnInvoiceTheErpRefusesFailsWithItsMessage()
        {
            using (new OneRequestServer(ErpPrefix, "text/xml", ErpAnswer("Failure", "", "Segment 30 not found")))
            {
                Exception refusal = Assert.ThrowsAny<Exception>(() => new CommonReportManager().getProformaInvoice("RPT", "RE1", "SO100", "10", "30", "Billable", "Estimates", "Billable"));
                // With status Failure, the reply's ErrorMessage becomes the exception message.
                Assert.Equal("Segment 30 not found", refusal.Message);
            }
        }
    }
}

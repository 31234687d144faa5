/*
 * WCF contract that returns each report as a raw byte array for the caller to store or show. The
 * sign-off report has three forms: a plain one, one with a filter, and one with signatures and
 * checklist file URLs passed in. getSignOffReportFilter returns ReportFilter entries for the same
 * service order and segment values.
 */
using System;
using System.ServiceModel;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ReportManager.DataContracts;

namespace pribeVik.ReportManager.ServiceContract
{
    /// <summary>
    /// PDF reports (sign-off, time card, pro-forma invoice), implemented by ReportService.
    /// </summary>
    [ServiceContract]
    public interface IReportService
    {
        [OperationContract]
        byte[] getSignOffReport(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo);

        /// <summary>
        /// Both signatures come in as byte arrays with the request. isCustomerSigned is a separate
        /// flag beside custSign, and checklistFileURLs is an array of URL strings.
        /// </summary>
        [OperationContract]
        byte[] getSignOffReportWithSign(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo, string techName, string custName, byte[] techSign, byte[] custSign, string UnitNo, bool isCustomerSigned, string fileName, string[] checklistFileURLs);

        [OperationContract]
        ReportFilter[] getSignOffReportFilter(string accesstoken, string SO, string SOS, string Company, string Emp);

        [OperationContract]
        byte[] getSignOffReportWithFilter(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo);

        [OperationContract]
        byte[] getTimeCardReport(string accesstoken, string companyName, Employee currentEmployee, DateTime date, string loggedInEmployeeNo);

        /// <summary>
        /// The companyName argument is named companyNo in the message. The segment range and the
        /// three billable-or-estimates strings (parts, labor, others) are all passed as text.
        /// </summary>
        [OperationContract]
        byte[] getProformaInvoice(string accesstoken, string employeeNo, [MessageParameter(Name = "companyNo")] string companyName, string serviceOrder, string fromSegment, string toSegment, string partsBillableOrEstimates, string laborBillableOrEstimates, string othersBillableOrEstimates);
    }
}

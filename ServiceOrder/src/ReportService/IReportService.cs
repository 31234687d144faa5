namespace ServiceOrder.ReportService {
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using pribeVik.OrganisationManager.DataContracts;
    using pribeVik.ReportManager.DataContracts;

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "ReportService.IReportService")]
    public interface IReportService {

        [OperationContract(Action = "http://tempuri.org/IReportService/getSignOffReport", ReplyAction = "http://tempuri.org/IReportService/getSignOffReportResponse")]
        byte[] getSignOffReport(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo);

        [OperationContract(Action = "http://tempuri.org/IReportService/getSignOffReport", ReplyAction = "http://tempuri.org/IReportService/getSignOffReportResponse")]
        Task<byte[]> getSignOffReportAsync(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo);

        [OperationContract(Action = "http://tempuri.org/IReportService/getSignOffReportWithSign", ReplyAction = "http://tempuri.org/IReportService/getSignOffReportWithSignResponse")]
        byte[] getSignOffReportWithSign(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo, string techName, string custName, byte[] techSign, byte[] custSign, string UnitNo, bool isCustomerSigned, string fileName, string[] checklistFileURLs);

        [OperationContract(Action = "http://tempuri.org/IReportService/getSignOffReportWithSign", ReplyAction = "http://tempuri.org/IReportService/getSignOffReportWithSignResponse")]
        Task<byte[]> getSignOffReportWithSignAsync(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo, string techName, string custName, byte[] techSign, byte[] custSign, string UnitNo, bool isCustomerSigned, string fileName, string[] checklistFileURLs);

        [OperationContract(Action = "http://tempuri.org/IReportService/getSignOffReportFilter", ReplyAction = "http://tempuri.org/IReportService/getSignOffReportFilterResponse")]
        ReportFilter[] getSignOffReportFilter(string accesstoken, string SO, string SOS, string Company, string Emp);

        [OperationContract(Action = "http://tempuri.org/IReportService/getSignOffReportFilter", ReplyAction = "http://tempuri.org/IReportService/getSignOffReportFilterResponse")]
        Task<ReportFilter[]> getSignOffReportFilterAsync(string accesstoken, string SO, string SOS, string Company, string Emp);

        [OperationContract(Action = "http://tempuri.org/IReportService/getSignOffReportWithFilter", ReplyAction = "http://tempuri.org/IReportService/getSignOffReportWithFilterResponse")]
        byte[] getSignOffReportWithFilter(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo);

        [OperationContract(Action = "http://tempuri.org/IReportService/getSignOffReportWithFilter", ReplyAction = "http://tempuri.org/IReportService/getSignOffReportWithFilterResponse")]
        Task<byte[]> getSignOffReportWithFilterAsync(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo);

        [OperationContract(Action = "http://tempuri.org/IReportService/getTimeCardReport", ReplyAction = "http://tempuri.org/IReportService/getTimeCardReportResponse")]
        byte[] getTimeCardReport(string accesstoken, string companyName, Employee currentEmployee, DateTime date, string loggedInEmployeeNo);

        [OperationContract(Action = "http://tempuri.org/IReportService/getTimeCardReport", ReplyAction = "http://tempuri.org/IReportService/getTimeCardReportResponse")]
        Task<byte[]> getTimeCardReportAsync(string accesstoken, string companyName, Employee currentEmployee, DateTime date, string loggedInEmployeeNo);

        [OperationContract(Action = "http://tempuri.org/IReportService/getProformaInvoice", ReplyAction = "http://tempuri.org/IReportService/getProformaInvoiceResponse")]
        byte[] getProformaInvoice(string accesstoken, string employeeNo, string companyNo, string serviceOrder, string fromSegment, string toSegment, string partsBillableOrEstimates, string laborBillableOrEstimates, string othersBillableOrEstimates);

        [OperationContract(Action = "http://tempuri.org/IReportService/getProformaInvoice", ReplyAction = "http://tempuri.org/IReportService/getProformaInvoiceResponse")]
        Task<byte[]> getProformaInvoiceAsync(string accesstoken, string employeeNo, string companyNo, string serviceOrder, string fromSegment, string toSegment, string partsBillableOrEstimates, string laborBillableOrEstimates, string othersBillableOrEstimates);
    }
}

namespace ServiceOrder.ReportService {
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using pribeVik.OrganisationManager.DataContracts;
    using pribeVik.ReportManager.DataContracts;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReportServiceClient : System.ServiceModel.ClientBase<global::ServiceOrder.ReportService.IReportService>, global::ServiceOrder.ReportService.IReportService {
        
        public ReportServiceClient() {
        }
        
        public ReportServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public byte[] getSignOffReport(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo) {
            return base.Channel.getSignOffReport(accesstoken, currentEmployee, companyName, serviceOrder, segNo);
        }
        
        public Task<byte[]> getSignOffReportAsync(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo) {
            return base.Channel.getSignOffReportAsync(accesstoken, currentEmployee, companyName, serviceOrder, segNo);
        }
        
        public byte[] getSignOffReportWithSign(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo, string techName, string custName, byte[] techSign, byte[] custSign, string UnitNo, bool isCustomerSigned, string fileName, string[] checklistFileURLs) {
            return base.Channel.getSignOffReportWithSign(accesstoken, currentEmployee, companyName, serviceOrder, segNo, techName, custName, techSign, custSign, UnitNo, isCustomerSigned, fileName, checklistFileURLs);
        }
        
        public Task<byte[]> getSignOffReportWithSignAsync(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo, string techName, string custName, byte[] techSign, byte[] custSign, string UnitNo, bool isCustomerSigned, string fileName, string[] checklistFileURLs) {
            return base.Channel.getSignOffReportWithSignAsync(accesstoken, currentEmployee, companyName, serviceOrder, segNo, techName, custName, techSign, custSign, UnitNo, isCustomerSigned, fileName, checklistFileURLs);
        }
        
        public ReportFilter[] getSignOffReportFilter(string accesstoken, string SO, string SOS, string Company, string Emp) {
            return base.Channel.getSignOffReportFilter(accesstoken, SO, SOS, Company, Emp);
        }
        
        public Task<ReportFilter[]> getSignOffReportFilterAsync(string accesstoken, string SO, string SOS, string Company, string Emp) {
            return base.Channel.getSignOffReportFilterAsync(accesstoken, SO, SOS, Company, Emp);
        }
        
        public byte[] getSignOffReportWithFilter(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo) {
            return base.Channel.getSignOffReportWithFilter(accesstoken, currentEmployee, companyName, serviceOrder, segNo);
        }
        
        public Task<byte[]> getSignOffReportWithFilterAsync(string accesstoken, Employee currentEmployee, string companyName, string serviceOrder, string segNo) {
            return base.Channel.getSignOffReportWithFilterAsync(accesstoken, currentEmployee, companyName, serviceOrder, segNo);
        }
        
        public byte[] getTimeCardReport(string accesstoken, string companyName, Employee currentEmployee, DateTime date, string loggedInEmployeeNo) {
            return base.Channel.getTimeCardReport(accesstoken, companyName, currentEmployee, date, loggedInEmployeeNo);
        }
        
        public Task<byte[]> getTimeCardReportAsync(string accesstoken, string companyName, Employee currentEmployee, DateTime date, string loggedInEmployeeNo) {
            return base.Channel.getTimeCardReportAsync(accesstoken, companyName, currentEmployee, date, loggedInEmployeeNo);
        }
        
        public byte[] getProformaInvoice(string accesstoken, string employeeNo, string companyNo, string serviceOrder, string fromSegment, string toSegment, string partsBillableOrEstimates, string laborBillableOrEstimates, string othersBillableOrEstimates) {
            return base.Channel.getProformaInvoice(accesstoken, employeeNo, companyNo, serviceOrder, fromSegment, toSegment, partsBillableOrEstimates, laborBillableOrEstimates, othersBillableOrEstimates);
        }
        
        public Task<byte[]> getProformaInvoiceAsync(string accesstoken, string employeeNo, string companyNo, string serviceOrder, string fromSegment, string toSegment, string partsBillableOrEstimates, string laborBillableOrEstimates, string othersBillableOrEstimates) {
            return base.Channel.getProformaInvoiceAsync(accesstoken, employeeNo, companyNo, serviceOrder, fromSegment, toSegment, partsBillableOrEstimates, laborBillableOrEstimates, othersBillableOrEstimates);
        }
    }
}

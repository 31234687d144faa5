namespace ServiceOrder.CustomerService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CustomerService.ICustomerService")]
    public interface ICustomerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomerDetails", ReplyAction="http://tempuri.org/ICustomerService/GetCustomerDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.CustomerDetails[] GetCustomerDetails(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomerDetails", ReplyAction="http://tempuri.org/ICustomerService/GetCustomerDetailsResponse")]
        System.Threading.Tasks.Task<pribeVik.ServiceTechManager.DataContracts.CustomerDetails[]> GetCustomerDetailsAsync(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/QuickAddCustomer", ReplyAction="http://tempuri.org/ICustomerService/QuickAddCustomerResponse")]
        pribeVik.ServiceTechManager.DataContracts.CustomerDetails QuickAddCustomer(string accesstoken, string employeeNo, pribeVik.ServiceTechManager.DataContracts.CustomerDetails customerDetails);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/QuickAddCustomer", ReplyAction="http://tempuri.org/ICustomerService/QuickAddCustomerResponse")]
        System.Threading.Tasks.Task<pribeVik.ServiceTechManager.DataContracts.CustomerDetails> QuickAddCustomerAsync(string accesstoken, string employeeNo, pribeVik.ServiceTechManager.DataContracts.CustomerDetails customerDetails);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomers", ReplyAction="http://tempuri.org/ICustomerService/GetCustomersResponse")]
        pribeVik.ServiceTechManager.DataContracts.CustomerDetails[] GetCustomers(string accesstoken, string employeeNo, string company, string searchText, int isLookup, int pageSize, int index, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomers", ReplyAction="http://tempuri.org/ICustomerService/GetCustomersResponse")]
        System.Threading.Tasks.Task<pribeVik.ServiceTechManager.DataContracts.CustomerDetails[]> GetCustomersAsync(string accesstoken, string employeeNo, string company, string searchText, int isLookup, int pageSize, int index, string DataLanguage);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CustomerServiceClient : System.ServiceModel.ClientBase<ICustomerService>, ICustomerService {
        
        public CustomerServiceClient() {
        }
        
        public CustomerServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CustomerServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.ServiceTechManager.DataContracts.CustomerDetails[] GetCustomerDetails(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage) {
            return base.Channel.GetCustomerDetails(accesstoken, company, searchText, NoofRecords, employeeNo, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.ServiceTechManager.DataContracts.CustomerDetails[]> GetCustomerDetailsAsync(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage) {
            return base.Channel.GetCustomerDetailsAsync(accesstoken, company, searchText, NoofRecords, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.CustomerDetails QuickAddCustomer(string accesstoken, string employeeNo, pribeVik.ServiceTechManager.DataContracts.CustomerDetails customerDetails) {
            return base.Channel.QuickAddCustomer(accesstoken, employeeNo, customerDetails);
        }
        
        public System.Threading.Tasks.Task<pribeVik.ServiceTechManager.DataContracts.CustomerDetails> QuickAddCustomerAsync(string accesstoken, string employeeNo, pribeVik.ServiceTechManager.DataContracts.CustomerDetails customerDetails) {
            return base.Channel.QuickAddCustomerAsync(accesstoken, employeeNo, customerDetails);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.CustomerDetails[] GetCustomers(string accesstoken, string employeeNo, string company, string searchText, int isLookup, int pageSize, int index, string DataLanguage) {
            return base.Channel.GetCustomers(accesstoken, employeeNo, company, searchText, isLookup, pageSize, index, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.ServiceTechManager.DataContracts.CustomerDetails[]> GetCustomersAsync(string accesstoken, string employeeNo, string company, string searchText, int isLookup, int pageSize, int index, string DataLanguage) {
            return base.Channel.GetCustomersAsync(accesstoken, employeeNo, company, searchText, isLookup, pageSize, index, DataLanguage);
        }
    }
}

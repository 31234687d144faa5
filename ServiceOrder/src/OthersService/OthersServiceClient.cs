namespace ServiceOrder.OthersService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OthersServiceClient : System.ServiceModel.ClientBase<global::ServiceOrder.OthersService.IOthersService>, global::ServiceOrder.OthersService.IOthersService {
        
        public OthersServiceClient() {
        }
        
        public OthersServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OthersServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OthersServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OthersServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Others[] GetOthers(string accesstoken, string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage) {
            return base.Channel.GetOthers(accesstoken, companyName, serviceOrder, segment, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Others[] GetCostComponentForAutoSuggest(string accesstoken, string searchText, int noOfRecords, string companyName, string serviceCenter, string employeeNo, string DataLanguage) {
            return base.Channel.GetCostComponentForAutoSuggest(accesstoken, searchText, noOfRecords, companyName, serviceCenter, employeeNo, DataLanguage);
        }
        
        public int SaveOtherlines(string accesstoken, string companyName, string serviceOrder, string segment, string costcomp, decimal estimatedQuantity, decimal actualQuantity, string EmployeeID) {
            return base.Channel.SaveOtherlines(accesstoken, companyName, serviceOrder, segment, costcomp, estimatedQuantity, actualQuantity, EmployeeID);
        }
        
        public string DeleteOtherlines(string accesstoken, string companyName, string serviceOrder, string segment, string otherLineNo, string employeeNo) {
            return base.Channel.DeleteOtherlines(accesstoken, companyName, serviceOrder, segment, otherLineNo, employeeNo);
        }
        
        public string UpdateOtherLines(string accesstoken, string companyName, string serviceOrder, string segment, decimal quantity, int otherLineNo, string employeeNo) {
            return base.Channel.UpdateOtherLines(accesstoken, companyName, serviceOrder, segment, quantity, otherLineNo, employeeNo);
        }
    }
}

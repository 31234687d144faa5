namespace ServiceOrder.CommonComponentService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CommonComponentsClient : System.ServiceModel.ClientBase<ICommonComponents>, ICommonComponents {
        
        public CommonComponentsClient() {
        }
        
        public CommonComponentsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CommonComponentsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommonComponentsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommonComponentsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void LogException(pribeVik.CommonComponents.DataContracts.CustomError ex, string ApplicationName, string companyName, string serviceCenter, string employeeNo) {
            base.Channel.LogException(ex, ApplicationName, companyName, serviceCenter, employeeNo);
        }
        
        public void TraceInformation(string text) {
            base.Channel.TraceInformation(text);
        }
    }
}

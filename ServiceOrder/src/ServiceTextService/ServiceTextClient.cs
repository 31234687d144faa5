namespace ServiceOrder.ServiceTextService {
    using System;
    using System.ServiceModel;
    using pribeVik.ServiceText.DataContracts;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceTextClient : System.ServiceModel.ClientBase<global::ServiceOrder.ServiceTextService.IServiceText>, global::ServiceOrder.ServiceTextService.IServiceText {
        
        public ServiceTextClient() {
        }
        
        public ServiceTextClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceTextClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceTextClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceTextClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.ServiceText.DataContracts.ServiceTextEntity GetText(string accesstoken, pribeVik.ServiceText.DataContracts.ServiceOrderEntity order, string companyNo, string employeeNo, int serviceTextType) {
            return base.Channel.GetText(accesstoken, order, companyNo, employeeNo, serviceTextType);
        }
        
        public bool SetText(string accesstoken, pribeVik.ServiceText.DataContracts.ServiceTextEntity text, string companyNo, string employeeNo) {
            return base.Channel.SetText(accesstoken, text, companyNo, employeeNo);
        }
        
        public void SaveConfigForText() {
            base.Channel.SaveConfigForText();
        }
        
        public string[] GetTextByNumber(string accesstoken, string companyName, int[] pointerNumber, string language, string employeeNo) {
            return base.Channel.GetTextByNumber(accesstoken, companyName, pointerNumber, language, employeeNo);
        }
        
        public pribeVik.ServiceText.DataContracts.ServiceTextEntity GetAllSegmentText(string accesstoken, pribeVik.ServiceText.DataContracts.ServiceOrderEntity order, string companyNo, string employeeNo, string segmentTextTypeList) {
            return base.Channel.GetAllSegmentText(accesstoken, order, companyNo, employeeNo, segmentTextTypeList);
        }
    }
}

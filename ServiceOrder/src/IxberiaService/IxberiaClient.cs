namespace ServiceOrder.IxberiaService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class IxberiaClient : System.ServiceModel.ClientBase<global::ServiceOrder.IxberiaService.IIxberia>, global::ServiceOrder.IxberiaService.IIxberia {
        
        public IxberiaClient() {
        }
        
        public IxberiaClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public IxberiaClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public IxberiaClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public IxberiaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string SaveIxberiaDetails(string accesstoken, string employeeNo, string IxberiadistributerId, string Ixberiadistributer, string DistributerPassword, string DistributercallbackUrl, string Distributerid, string IxberiaCSSUrl, string Username) {
            return base.Channel.SaveIxberiaDetails(accesstoken, employeeNo, IxberiadistributerId, Ixberiadistributer, DistributerPassword, DistributercallbackUrl, Distributerid, IxberiaCSSUrl, Username);
        }
        
        public int DeleteIxberiaDetails(string accesstoken, string employeeNo, string Distributerid) {
            return base.Channel.DeleteIxberiaDetails(accesstoken, employeeNo, Distributerid);
        }
        
        public pribeVik.IxberiaSetup.DataContracts.IxberiaDetails[] GetAllIxberiaDetails(string accesstoken, string employeeNo) {
            return base.Channel.GetAllIxberiaDetails(accesstoken, employeeNo);
        }
        
        public pribeVik.IxberiaSetup.DataContracts.IxberiaDetails GetIxberiaDetails(string accesstoken, string employeeNo, string Distributerid) {
            return base.Channel.GetIxberiaDetails(accesstoken, employeeNo, Distributerid);
        }
        
        public int SaveUserSessionID(string accesstoken, string employeeNo, int employeeId, string userSessionId) {
            return base.Channel.SaveUserSessionID(accesstoken, employeeNo, employeeId, userSessionId);
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetUser(string userSessionId) {
            return base.Channel.GetUser(userSessionId);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrderParts[] ValidatePartsFromIxberia(string accesstoken, string employeeNo, string companyName, string businessPartnerId, string businessPartnerCurrency, string partList, DataContracts.IxberiaSetup.Items[] itemDetails, string ixberiaSession, string userSession, string userId, int segmentLength, string DataLanguage) {
            return base.Channel.ValidatePartsFromIxberia(accesstoken, employeeNo, companyName, businessPartnerId, businessPartnerCurrency, partList, itemDetails, ixberiaSession, userSession, userId, segmentLength, DataLanguage);
        }
    }
}

namespace ServiceOrder.BreakService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BreakService.IBreak")]
    public interface IBreak {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBreak/GetAllBreaks", ReplyAction="http://tempuri.org/IBreak/GetAllBreaksResponse")]
        pribeVik.OrganisationManager.DataContracts.Break[] GetAllBreaks(string accesstoken, int shiftid, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBreak/GetAllBreaksbyShift", ReplyAction="http://tempuri.org/IBreak/GetAllBreaksbyShiftResponse")]
        pribeVik.OrganisationManager.DataContracts.Break[] GetAllBreaksbyShift(string accesstoken, string shiftname, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBreak/DeleteBreak", ReplyAction="http://tempuri.org/IBreak/DeleteBreakResponse")]
        bool DeleteBreak(string accesstoken, string employeeNo, int shiftid, int breakid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBreak/DeleteBreakFromeXtend", ReplyAction="http://tempuri.org/IBreak/DeleteBreakFromeXtendResponse")]
        bool DeleteBreakFromeXtend(string accesstoken, int breakid, string companyname, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBreak/SaveBreak", ReplyAction="http://tempuri.org/IBreak/SaveBreakResponse")]
        int SaveBreak(string accesstoken, pribeVik.OrganisationManager.DataContracts.Break newbreak, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBreak/SaveBreakIneXtend", ReplyAction="http://tempuri.org/IBreak/SaveBreakIneXtendResponse")]
        int SaveBreakIneXtend(string accesstoken, pribeVik.OrganisationManager.DataContracts.Break newbreak, pribeVik.OrganisationManager.DataContracts.Employee employee, string servicecenter, string companyname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBreak/GetAllBreaksFromeXtend", ReplyAction="http://tempuri.org/IBreak/GetAllBreaksFromeXtendResponse")]
        pribeVik.OrganisationManager.DataContracts.Break[] GetAllBreaksFromeXtend(string accesstoken, int shiftid, pribeVik.OrganisationManager.DataContracts.Employee employee, string servicecenter, string companyname);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BreakClient : System.ServiceModel.ClientBase<IBreak>, IBreak {
        
        public BreakClient() {
        }
        
        public BreakClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BreakClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BreakClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BreakClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.OrganisationManager.DataContracts.Break[] GetAllBreaks(string accesstoken, int shiftid, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.GetAllBreaks(accesstoken, shiftid, employee);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Break[] GetAllBreaksbyShift(string accesstoken, string shiftname, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.GetAllBreaksbyShift(accesstoken, shiftname, employee);
        }
        
        public bool DeleteBreak(string accesstoken, string employeeNo, int shiftid, int breakid) {
            return base.Channel.DeleteBreak(accesstoken, employeeNo, shiftid, breakid);
        }
        
        public bool DeleteBreakFromeXtend(string accesstoken, int breakid, string companyname, string employeeNo) {
            return base.Channel.DeleteBreakFromeXtend(accesstoken, breakid, companyname, employeeNo);
        }
        
        public int SaveBreak(string accesstoken, pribeVik.OrganisationManager.DataContracts.Break newbreak, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.SaveBreak(accesstoken, newbreak, employee);
        }
        
        public int SaveBreakIneXtend(string accesstoken, pribeVik.OrganisationManager.DataContracts.Break newbreak, pribeVik.OrganisationManager.DataContracts.Employee employee, string servicecenter, string companyname) {
            return base.Channel.SaveBreakIneXtend(accesstoken, newbreak, employee, servicecenter, companyname);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Break[] GetAllBreaksFromeXtend(string accesstoken, int shiftid, pribeVik.OrganisationManager.DataContracts.Employee employee, string servicecenter, string companyname) {
            return base.Channel.GetAllBreaksFromeXtend(accesstoken, shiftid, employee, servicecenter, companyname);
        }
    }
}

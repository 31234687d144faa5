namespace ServiceOrder.ShiftService {
    using System;
    using System.ServiceModel;
    using pribeVik.OrganisationManager.DataContracts;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ShiftClient : System.ServiceModel.ClientBase<global::ServiceOrder.ShiftService.IShift>, global::ServiceOrder.ShiftService.IShift {
        
        public ShiftClient() {
        }
        
        public ShiftClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ShiftClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShiftClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShiftClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.OrganisationManager.DataContracts.Shift[] GetShiftsFromExtend(string accesstoken, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee, string company) {
            return base.Channel.GetShiftsFromExtend(accesstoken, servicecenter, employee, company);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Shift[] GetShifts(string accesstoken, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.GetShifts(accesstoken, servicecenter, employee);
        }
        
        public bool DeleteShift(string accesstoken, string employeeNo, int shiftid) {
            return base.Channel.DeleteShift(accesstoken, employeeNo, shiftid);
        }
        
        public bool DeleteShiftFromeXtend(string accesstoken, string employeeNo, string servicecenter, string shiftname, string companyname) {
            return base.Channel.DeleteShiftFromeXtend(accesstoken, employeeNo, servicecenter, shiftname, companyname);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Shift GetShiftByID(string accesstoken, int ShiftID, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.GetShiftByID(accesstoken, ShiftID, servicecenter, employee);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Shift GetShiftByName(string accesstoken, string shftname, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.GetShiftByName(accesstoken, shftname, servicecenter, employee);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Shift GetShiftByNameFromeXtend(string accesstoken, string shftname, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee, string company) {
            return base.Channel.GetShiftByNameFromeXtend(accesstoken, shftname, servicecenter, employee, company);
        }
        
        public string[] GetMasterShifts(string accesstoken, string employeeNo) {
            return base.Channel.GetMasterShifts(accesstoken, employeeNo);
        }
        
        public int SaveShift(string accesstoken, pribeVik.OrganisationManager.DataContracts.Shift shift, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.SaveShift(accesstoken, shift, employee);
        }
        
        public int SaveShiftInExtend(string accesstoken, pribeVik.OrganisationManager.DataContracts.Shift shift, pribeVik.OrganisationManager.DataContracts.Employee employee, string servicecenter, string company) {
            return base.Channel.SaveShiftInExtend(accesstoken, shift, employee, servicecenter, company);
        }
    }
}

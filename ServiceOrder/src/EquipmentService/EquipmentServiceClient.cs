#pragma warning disable 1591

namespace ServiceOrder.EquipmentService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EquipmentServiceClient : System.ServiceModel.ClientBase<IEquipmentService>, IEquipmentService {
        
        public EquipmentServiceClient() {
        }
        
        public EquipmentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EquipmentServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EquipmentServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EquipmentServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.ServiceTechManager.DataContracts.EquipmentInfo GetEquipmentDetails(string accesstoken, string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage) {
            return base.Channel.GetEquipmentDetails(accesstoken, unitnumber, company, so, sos, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.UnitDetails[] GetUnitDetails(string accesstoken, string company, string searchText, string NoofRecords, string DataLanguage, string EmployeeNo) {
            return base.Channel.GetUnitDetails(accesstoken, company, searchText, NoofRecords, DataLanguage, EmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.EquipmentLocation GetEquipmentLocation(string accesstoken, string unitnumber, string company, string employeeNo, string DataLanguage) {
            return base.Channel.GetEquipmentLocation(accesstoken, unitnumber, company, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.WarrantyInfo[] GetWarrantyInfo(string accesstoken, string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage) {
            return base.Channel.GetWarrantyInfo(accesstoken, unitnumber, company, so, sos, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.MeterReading GetMeterReading(string accesstoken, string company, string so, int sos, string employeeNo) {
            return base.Channel.GetMeterReading(accesstoken, company, so, sos, employeeNo);
        }
        
        public string UpdateMeterReading(string accesstoken, pribeVik.ServiceTechManager.DataContracts.MeterReading meterReading, string company, string applicationID, string user) {
            return base.Channel.UpdateMeterReading(accesstoken, meterReading, company, applicationID, user);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrderHeader[] GetEquipmentLinkedServiceOrders(string accesstoken, string unitnumber, long pagestart, long rowcount, string sortby, string sortdirection, string customercode, string ordernumber, string orderdate, string status, string[] companylist, string employeeNo, pribeVik.OrganisationManager.DataContracts.Employee currentEmployee) {
            return base.Channel.GetEquipmentLinkedServiceOrders(accesstoken, unitnumber, pagestart, rowcount, sortby, sortdirection, customercode, ordernumber, orderdate, status, companylist, employeeNo, currentEmployee);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrderHistorySegment GetServiceOrderHistoryLines(string accesstoken, string salesorderno, int segmentNumber, long pagestart, long rowcount, string[] companylist, string employeeNo, pribeVik.OrganisationManager.DataContracts.Employee currentEmployee) {
            return base.Channel.GetServiceOrderHistoryLines(accesstoken, salesorderno, segmentNumber, pagestart, rowcount, companylist, employeeNo, currentEmployee);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrderHeader[] SearchEquipmentLinkedServiceOrders(string accesstoken, string unitnumber, long pagestart, long rowcount, string ordernumber, System.Nullable<System.DateTime> FromDate, System.Nullable<System.DateTime> ToDate, string company, string employeeNo, pribeVik.OrganisationManager.DataContracts.Employee currentEmployee) {
            return base.Channel.SearchEquipmentLinkedServiceOrders(accesstoken, unitnumber, pagestart, rowcount, ordernumber, FromDate, ToDate, company, employeeNo, currentEmployee);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.EquipmentInfo[] GetCustomerEquipmentDetails(string accesstoken, string company, string searchText, string customer, string user, int isLookup, int pageSize, int index, int isAddEquipment, string DataLanguage) {
            return base.Channel.GetCustomerEquipmentDetails(accesstoken, company, searchText, customer, user, isLookup, pageSize, index, isAddEquipment, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.EquipmentInfo QuickAddEquipment(string accesstoken, string EmployeeNo, pribeVik.ServiceTechManager.DataContracts.EquipmentInfo equipmentInfo, string DataLanguage, string CultureID) {
            return base.Channel.QuickAddEquipment(accesstoken, EmployeeNo, equipmentInfo, DataLanguage, CultureID);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Models[] GetModelsForAutoSuggest(string accesstoken, string EmployeeNo, string company, string searchText, int noOfRecords, string DataLanguage) {
            return base.Channel.GetModelsForAutoSuggest(accesstoken, EmployeeNo, company, searchText, noOfRecords, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.EquipmentInfo[] GetEquipments(string accesstoken, string company, string searchText, string customer, string user, int noOfRecords, string unitNo, string serialNo, string custMachineCode, int pageIndex, int pageSize, string ConfigurationCode, string DataLanguage) {
            return base.Channel.GetEquipments(accesstoken, company, searchText, customer, user, noOfRecords, unitNo, serialNo, custMachineCode, pageIndex, pageSize, ConfigurationCode, DataLanguage);
        }
    }
}
#pragma warning restore 1591

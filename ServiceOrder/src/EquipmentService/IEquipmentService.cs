namespace ServiceOrder.EquipmentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EquipmentService.IEquipmentService")]
    public interface IEquipmentService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetEquipmentDetails", ReplyAction="http://tempuri.org/IEquipmentService/GetEquipmentDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.EquipmentInfo GetEquipmentDetails(string accesstoken, string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetUnitDetails", ReplyAction="http://tempuri.org/IEquipmentService/GetUnitDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.UnitDetails[] GetUnitDetails(string accesstoken, string company, string searchText, string NoofRecords, string DataLanguage, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetEquipmentLocation", ReplyAction="http://tempuri.org/IEquipmentService/GetEquipmentLocationResponse")]
        pribeVik.ServiceTechManager.DataContracts.EquipmentLocation GetEquipmentLocation(string accesstoken, string unitnumber, string company, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetWarrantyInfo", ReplyAction="http://tempuri.org/IEquipmentService/GetWarrantyInfoResponse")]
        pribeVik.ServiceTechManager.DataContracts.WarrantyInfo[] GetWarrantyInfo(string accesstoken, string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetMeterReading", ReplyAction="http://tempuri.org/IEquipmentService/GetMeterReadingResponse")]
        pribeVik.ServiceTechManager.DataContracts.MeterReading GetMeterReading(string accesstoken, string company, string so, int sos, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/UpdateMeterReading", ReplyAction="http://tempuri.org/IEquipmentService/UpdateMeterReadingResponse")]
        string UpdateMeterReading(string accesstoken, pribeVik.ServiceTechManager.DataContracts.MeterReading meterReading, string company, string applicationID, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetEquipmentLinkedServiceOrders", ReplyAction="http://tempuri.org/IEquipmentService/GetEquipmentLinkedServiceOrdersResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrderHeader[] GetEquipmentLinkedServiceOrders(string accesstoken, string unitnumber, long pagestart, long rowcount, string sortby, string sortdirection, string customercode, string ordernumber, string orderdate, string status, string[] companylist, string employeeNo, pribeVik.OrganisationManager.DataContracts.Employee currentEmployee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetServiceOrderHistoryLines", ReplyAction="http://tempuri.org/IEquipmentService/GetServiceOrderHistoryLinesResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrderHistorySegment GetServiceOrderHistoryLines(string accesstoken, string salesorderno, int segmentNumber, long pagestart, long rowcount, string[] companylist, string employeeNo, pribeVik.OrganisationManager.DataContracts.Employee currentEmployee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/SearchEquipmentLinkedServiceOrders", ReplyAction="http://tempuri.org/IEquipmentService/SearchEquipmentLinkedServiceOrdersResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrderHeader[] SearchEquipmentLinkedServiceOrders(string accesstoken, string unitnumber, long pagestart, long rowcount, string ordernumber, System.Nullable<System.DateTime> FromDate, System.Nullable<System.DateTime> ToDate, string company, string employeeNo, pribeVik.OrganisationManager.DataContracts.Employee currentEmployee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetCustomerEquipmentDetails", ReplyAction="http://tempuri.org/IEquipmentService/GetCustomerEquipmentDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.EquipmentInfo[] GetCustomerEquipmentDetails(string accesstoken, string company, string searchText, string customer, string user, int isLookup, int pageSize, int index, int isAddEquipment, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/QuickAddEquipment", ReplyAction="http://tempuri.org/IEquipmentService/QuickAddEquipmentResponse")]
        pribeVik.ServiceTechManager.DataContracts.EquipmentInfo QuickAddEquipment(string accesstoken, string EmployeeNo, pribeVik.ServiceTechManager.DataContracts.EquipmentInfo equipmentInfo, string DataLanguage, string CultureID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetModelsForAutoSuggest", ReplyAction="http://tempuri.org/IEquipmentService/GetModelsForAutoSuggestResponse")]
        pribeVik.ServiceTechManager.DataContracts.Models[] GetModelsForAutoSuggest(string accesstoken, string EmployeeNo, string company, string searchText, int noOfRecords, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEquipmentService/GetEquipments", ReplyAction="http://tempuri.org/IEquipmentService/GetEquipmentsResponse")]
        pribeVik.ServiceTechManager.DataContracts.EquipmentInfo[] GetEquipments(string accesstoken, string company, string searchText, string customer, string user, int noOfRecords, string unitNo, string serialNo, string custMachineCode, int pageIndex, int pageSize, string ConfigurationCode, string DataLanguage);
    }
}

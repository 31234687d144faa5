namespace ServiceOrder.PartService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PartService.IPartService")]
    public interface IPartService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetPartsForAutoSuggest", ReplyAction="http://tempuri.org/IPartService/GetPartsForAutoSuggestResponse")]
        pribeVik.ServiceTechManager.DataContracts.Part[] GetPartsForAutoSuggest(string accesstoken, string searchText, int noOfRecords, string companyName, string serviceCenter, string searchDesc, string searchSeparate, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetReplacementParts", ReplyAction="http://tempuri.org/IPartService/GetReplacementPartsResponse")]
        pribeVik.ServiceTechManager.DataContracts.Part[] GetReplacementParts(string accesstoken, string searchText, string companyName, string serviceCenter, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetAllWarehouse", ReplyAction="http://tempuri.org/IPartService/GetAllWarehouseResponse")]
        pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] GetAllWarehouse(string accesstoken, string companyName, string EmployeeNum, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetInventoryByWarehouse", ReplyAction="http://tempuri.org/IPartService/GetInventoryByWarehouseResponse")]
        pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] GetInventoryByWarehouse(string accesstoken, string companyName, string partCode, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetInventoryByWarehouseLocation", ReplyAction="http://tempuri.org/IPartService/GetInventoryByWarehouseLocationResponse")]
        pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] GetInventoryByWarehouseLocation(string accesstoken, string companyName, string partCode, string warehouseCode, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetPriceOfPart", ReplyAction="http://tempuri.org/IPartService/GetPriceOfPartResponse")]
        pribeVik.ServiceTechManager.DataContracts.Part GetPriceOfPart(string accesstoken, string companyName, string businessPartnerId, string businessPartnerCurrency, string partCode, decimal partQuantity, string unit, string so, string sos, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/AddPart", ReplyAction="http://tempuri.org/IPartService/AddPartResponse")]
        string AddPart(string accesstoken, string companyName, string serviceOrder, string segment, string partCode, decimal partQuantity, string serviceWarehouse, string employeeno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetServiceOrderParts", ReplyAction="http://tempuri.org/IPartService/GetServiceOrderPartsResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrderParts[] GetServiceOrderParts(string accesstoken, string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/PickNConfirm", ReplyAction="http://tempuri.org/IPartService/PickNConfirmResponse")]
        string PickNConfirm(string accesstoken, string companyName, string serviceOrder, string segment, string EmployeeNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/DeletePart", ReplyAction="http://tempuri.org/IPartService/DeletePartResponse")]
        string DeletePart(string accesstoken, string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/UpdatePartQuantity", ReplyAction="http://tempuri.org/IPartService/UpdatePartQuantityResponse")]
        string UpdatePartQuantity(string accesstoken, string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetVanWareHouseDetails", ReplyAction="http://tempuri.org/IPartService/GetVanWareHouseDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.VanWareHouseDetails[] GetVanWareHouseDetails(string accesstoken, string company, string EmployeeNum, string DataLanguage, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/SetVanWareHouseDetails", ReplyAction="http://tempuri.org/IPartService/SetVanWareHouseDetailsResponse")]
        string SetVanWareHouseDetails(string accesstoken, pribeVik.ServiceTechManager.DataContracts.VanWareHouseDetails[] VanWareHouseDetails, string company, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/ReturnParts", ReplyAction="http://tempuri.org/IPartService/ReturnPartsResponse")]
        pribeVik.CommonComponents.DataContracts.KeyValuePair[] ReturnParts(string accesstoken, string companyName, string serviceOrder, string segment, decimal partQuantity, string serviceWarehouse, string employeeno, string lineNo, bool IsCreateReturnReceipt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetVanWareHouseDetailsFilter", ReplyAction="http://tempuri.org/IPartService/GetVanWareHouseDetailsFilterResponse")]
        pribeVik.ServiceTechManager.DataContracts.VanWareHouseDetails[] GetVanWareHouseDetailsFilter(string accesstoken, string company, string EmployeeNum, string WarehouseCode, string DataLanguage, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetWarehouseForAutoSuggest", ReplyAction="http://tempuri.org/IPartService/GetWarehouseForAutoSuggestResponse")]
        pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] GetWarehouseForAutoSuggest(string accesstoken, string companyName, string employeeNo, string SearchText, int noOfRecords, string DataLanguage, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPartService/GetVanTechnicianDetailsFilter", ReplyAction="http://tempuri.org/IPartService/GetVanTechnicianDetailsFilterResponse")]
        pribeVik.ServiceTechManager.DataContracts.VanTechnicianDetails[] GetVanTechnicianDetailsFilter(string accesstoken, string company, string EmployeeNum, string WarehouseCode, string DataLanguage, string loggedInEmployeeNo);
    }
}

namespace ServiceOrder.PartService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PartServiceClient : System.ServiceModel.ClientBase<global::ServiceOrder.PartService.IPartService>, global::ServiceOrder.PartService.IPartService {
        
        public PartServiceClient() {
        }
        
        public PartServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PartServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PartServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PartServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Part[] GetPartsForAutoSuggest(string accesstoken, string searchText, int noOfRecords, string companyName, string serviceCenter, string searchDesc, string searchSeparate, string employeeNo, string DataLanguage) {
            return base.Channel.GetPartsForAutoSuggest(accesstoken, searchText, noOfRecords, companyName, serviceCenter, searchDesc, searchSeparate, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Part[] GetReplacementParts(string accesstoken, string searchText, string companyName, string serviceCenter, string employeeNo, string DataLanguage) {
            return base.Channel.GetReplacementParts(accesstoken, searchText, companyName, serviceCenter, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] GetAllWarehouse(string accesstoken, string companyName, string EmployeeNum, string DataLanguage) {
            return base.Channel.GetAllWarehouse(accesstoken, companyName, EmployeeNum, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] GetInventoryByWarehouse(string accesstoken, string companyName, string partCode, string employeeNo, string DataLanguage) {
            return base.Channel.GetInventoryByWarehouse(accesstoken, companyName, partCode, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] GetInventoryByWarehouseLocation(string accesstoken, string companyName, string partCode, string warehouseCode, string employeeNo, string DataLanguage) {
            return base.Channel.GetInventoryByWarehouseLocation(accesstoken, companyName, partCode, warehouseCode, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Part GetPriceOfPart(string accesstoken, string companyName, string businessPartnerId, string businessPartnerCurrency, string partCode, decimal partQuantity, string unit, string so, string sos, string employeeNo) {
            return base.Channel.GetPriceOfPart(accesstoken, companyName, businessPartnerId, businessPartnerCurrency, partCode, partQuantity, unit, so, sos, employeeNo);
        }
        
        public string AddPart(string accesstoken, string companyName, string serviceOrder, string segment, string partCode, decimal partQuantity, string serviceWarehouse, string employeeno) {
            return base.Channel.AddPart(accesstoken, companyName, serviceOrder, segment, partCode, partQuantity, serviceWarehouse, employeeno);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrderParts[] GetServiceOrderParts(string accesstoken, string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage) {
            return base.Channel.GetServiceOrderParts(accesstoken, companyName, serviceOrder, segment, employeeNo, DataLanguage);
        }
        
        public string PickNConfirm(string accesstoken, string companyName, string serviceOrder, string segment, string EmployeeNum) {
            return base.Channel.PickNConfirm(accesstoken, companyName, serviceOrder, segment, EmployeeNum);
        }
        
        public string DeletePart(string accesstoken, string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo) {
            return base.Channel.DeletePart(accesstoken, company, serviceOrder, segment, part, quantity, lineNo, employeeNo);
        }
        
        public string UpdatePartQuantity(string accesstoken, string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo) {
            return base.Channel.UpdatePartQuantity(accesstoken, company, serviceOrder, segment, part, quantity, lineNo, employeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.VanWareHouseDetails[] GetVanWareHouseDetails(string accesstoken, string company, string EmployeeNum, string DataLanguage, string loggedInEmployeeNo) {
            return base.Channel.GetVanWareHouseDetails(accesstoken, company, EmployeeNum, DataLanguage, loggedInEmployeeNo);
        }
        
        public string SetVanWareHouseDetails(string accesstoken, pribeVik.ServiceTechManager.DataContracts.VanWareHouseDetails[] VanWareHouseDetails, string company, string employeeNo) {
            return base.Channel.SetVanWareHouseDetails(accesstoken, VanWareHouseDetails, company, employeeNo);
        }
        
        public pribeVik.CommonComponents.DataContracts.KeyValuePair[] ReturnParts(string accesstoken, string companyName, string serviceOrder, string segment, decimal partQuantity, string serviceWarehouse, string employeeno, string lineNo, bool IsCreateReturnReceipt) {
            return base.Channel.ReturnParts(accesstoken, companyName, serviceOrder, segment, partQuantity, serviceWarehouse, employeeno, lineNo, IsCreateReturnReceipt);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.VanWareHouseDetails[] GetVanWareHouseDetailsFilter(string accesstoken, string company, string EmployeeNum, string WarehouseCode, string DataLanguage, string loggedInEmployeeNo) {
            return base.Channel.GetVanWareHouseDetailsFilter(accesstoken, company, EmployeeNum, WarehouseCode, DataLanguage, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] GetWarehouseForAutoSuggest(string accesstoken, string companyName, string employeeNo, string SearchText, int noOfRecords, string DataLanguage, string loggedInEmployeeNo) {
            return base.Channel.GetWarehouseForAutoSuggest(accesstoken, companyName, employeeNo, SearchText, noOfRecords, DataLanguage, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.VanTechnicianDetails[] GetVanTechnicianDetailsFilter(string accesstoken, string company, string EmployeeNum, string WarehouseCode, string DataLanguage, string loggedInEmployeeNo) {
            return base.Channel.GetVanTechnicianDetailsFilter(accesstoken, company, EmployeeNum, WarehouseCode, DataLanguage, loggedInEmployeeNo);
        }
    }
}

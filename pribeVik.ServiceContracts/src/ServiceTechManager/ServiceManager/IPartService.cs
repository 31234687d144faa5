using System.Collections.Generic;
using System.ServiceModel;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.ServiceTechManager.ServiceManager
{
    /// <summary>
    /// Parts, warehouses and van stock of service orders, implemented by PartService.
    /// </summary>
    [ServiceContract]
    public interface IPartService
    {
        /// <summary>
        /// Gets the Parts For Auto Suggest
        /// </summary>
        [OperationContract]
        pribeVik.ServiceTechManager.DataContracts.Part[] GetPartsForAutoSuggest(string accesstoken, string searchText, int noOfRecords, string companyName, string serviceCenter, string searchDesc, string searchSeparate, string employeeNo, string DataLanguage);

        /// <summary>
        /// Gets the Replacement Parts
        /// </summary>
        [OperationContract]
        pribeVik.ServiceTechManager.DataContracts.Part[] GetReplacementParts(string accesstoken, string searchText, string companyName, string serviceCenter, string employeeNo, string DataLanguage);

        /// <summary>
        /// This service method will fetch the Warehouse information for the
        /// logged in technician warehouse and that particular part code
        /// </summary>
        [OperationContract]
        InventoryByWarehouse[] GetAllWarehouse(string accesstoken, string companyName, string EmployeeNum, string DataLanguage);

        /// <summary>
        /// This service method will fetch the Warehouse information for the
        /// logged in technician warehouse and that particular part code
        /// </summary>
        [OperationContract]
        InventoryByWarehouse[] GetInventoryByWarehouse(string accesstoken, string companyName, string partCode, string employeeNo, string DataLanguage);

        /// <summary>
        /// This service method will fetch the Location information for the
        /// the selected warehouse and that particular part code
        /// </summary>
        [OperationContract]
        InventoryByWarehouse[] GetInventoryByWarehouseLocation(string accesstoken, string companyName, string partCode, string warehouseCode, string employeeNo, string DataLanguage);

        /// <summary>
        /// This service method will fetch the price, cost and currency information
        /// for the selected part
        /// </summary>
        [OperationContract]
        Part GetPriceOfPart(string accesstoken, string companyName, string businessPartnerId, string businessPartnerCurrency, string partCode, decimal partQuantity, string unit, string so, string sos, string employeeNo);

        /// <summary>
        /// Add Part service method
        /// </summary>
        [OperationContract]
        string AddPart(string accesstoken, string companyName, string serviceOrder, string segment, string partCode, decimal partQuantity, string serviceWarehouse, string employeeno);

        /// <summary>
        /// This service method will fetch the parts information of
        /// the customer order
        /// </summary>
        [OperationContract]
        ServiceOrderParts[] GetServiceOrderParts(string accesstoken, string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage);

        [OperationContract]
        string PickNConfirm(string accesstoken, string companyName, string serviceOrder, string segment, string EmployeeNum);

        /// <summary>
        /// DeletePart
        /// </summary>
        [OperationContract]
        string DeletePart(string accesstoken, string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo);

        /// <summary>
        /// UpdatePartQuantity
        /// </summary>
        [OperationContract]
        string UpdatePartQuantity(string accesstoken, string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo);

        /// <summary>
        /// GetVanWareHouseDetails
        /// </summary>
        [OperationContract]
        List<VanWareHouseDetails> GetVanWareHouseDetails(string accesstoken, string company, string EmployeeNum, string DataLanguage, string loggedInEmployeeNo);

        /// <summary>
        /// SetVanWareHouseDetails
        /// </summary>
        [OperationContract]
        string SetVanWareHouseDetails(string accesstoken, List<VanWareHouseDetails> VanWareHouseDetails, string company, string employeeNo);

        /// <summary>
        /// ReturnParts
        /// </summary>
        [OperationContract]
        pribeVik.CommonComponents.DataContracts.KeyValuePair[] ReturnParts(string accesstoken, string companyName, string serviceOrder, string segment, decimal partQuantity, string serviceWarehouse, string employeeno, string lineNo, bool IsCreateReturnReceipt);

        /// <summary>
        /// GetVanWareHouseDetailsFilter
        /// </summary>
        [OperationContract]
        List<VanWareHouseDetails> GetVanWareHouseDetailsFilter(string accesstoken, string company, string EmployeeNum, string WarehouseCode, string DataLanguage, string loggedInEmployeeNo);

        /// <summary>
        /// Gets the Warehouse For Auto Suggest
        /// </summary>
        [OperationContract]
        InventoryByWarehouse[] GetWarehouseForAutoSuggest(string accesstoken, string companyName, string employeeNo, string SearchText, int noOfRecords, string DataLanguage, string loggedInEmployeeNo);

        /// <summary>
        /// Get Van Technician Details for auto suggestion
        /// </summary>
        [OperationContract]
        List<VanTechnicianDetails> GetVanTechnicianDetailsFilter(string accesstoken, string company, string EmployeeNum, string WarehouseCode, string DataLanguage, string loggedInEmployeeNo);
    }
}

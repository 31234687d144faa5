using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using System.ServiceModel;


namespace pribeVik.ServiceTechManager.ServiceContract
{
    /// <summary>
    /// Every operation here is exposed through WCF, so renaming a method or reordering or retyping
    /// its parameters breaks the wire contract for existing clients. Unit number and company arrive
    /// as plain strings, and NoofRecords is a string rather than an int, so callers must send it as
    /// text.
    /// </summary>
    [ServiceContract]
    public interface IEquipmentService
    {
        /// <summary>
        /// This method gets the equipment details
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        [OperationContract]
        EquipmentInfo GetEquipmentDetails(string accesstoken, string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage);

        /// <summary>
        /// This method gets the list fo equipments.
        /// </summary>
        /// <param name="company"></param>
        /// <param name="searchText"></param>
        /// <param name="NoofRecords"></param>
        /// <returns></returns>
        [OperationContract]
        UnitDetails[] GetUnitDetails(string accesstoken, string company, string searchText, string NoofRecords, string DataLanguage, string EmployeeNo);

        /// <summary>
        /// This method gets the equipment location.
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        [OperationContract]
        EquipmentLocation GetEquipmentLocation(string accesstoken, string unitnumber, string company, string employeeNo, string DataLanguage);

        /// <summary>
        /// This method gets the warranty information.
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="company"></param>
        /// <param name="so"></param>
        /// <param name="sos"></param>
        /// <returns></returns>
        [OperationContract]
        WarrantyInfo[] GetWarrantyInfo(string accesstoken, string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage);

        /// <summary>
        /// This method gets the equipment of last meter reading.
        /// </summary>
        /// <param name="company"></param>
        /// <param name="so"></param>
        /// <param name="sos"></param>
        [OperationContract]
        MeterReading GetMeterReading(string accesstoken, string company, string so, int sos, string employeeNo);

        /// <summary>
        /// This method updates/insert the equipmet of last meter reading into database
        /// </summary>
        /// <param name="meterReading"></param>
        /// <param name="company"></param>
        /// <returns>Warning </returns>        
        [OperationContract]
        string UpdateMeterReading(string accesstoken, MeterReading meterReading, string company, string applicationID, string user);

        /// <summary>
        /// This method gets the service orders linked to the equipment
        /// </summary>
        /// <param name="unitnumber"></param>        
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="customercode"></param>
        /// <param name="ordernumber"></param>
        /// <param name="orderdate"></param>
        /// <param name="status"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        ServiceOrderHeader[] GetEquipmentLinkedServiceOrders(string accesstoken, string unitnumber, long pagestart, long rowcount, string sortby, string sortdirection, string customercode, string ordernumber, string orderdate, string status, string[] companylist, string employeeNo, Employee currentEmployee);

        /// <summary>
        /// This method gets the paginated details of segment for servicehistory UI
        /// </summary>
        /// <param name="salesorderno"></param>
        /// <param name="segmentNumber"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <returns></returns>
        [OperationContract]
        ServiceOrderHistorySegment GetServiceOrderHistoryLines(string accesstoken, string salesorderno, int segmentNumber, long pagestart, long rowcount, string[] companylist, string employeeNo, Employee currentEmployee);

        /// <summary>
        /// This method gets the searched service orders for servicehistory UI
        /// </summary>
        /// <param name="unitnumber"></param>        
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <param name="ordernumber"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        [OperationContract]
        ServiceOrderHeader[] SearchEquipmentLinkedServiceOrders(string accesstoken, string unitnumber, long pagestart, long rowcount, string ordernumber, DateTime? FromDate, DateTime? ToDate, string company, string employeeNo, Employee currentEmployee);

        [OperationContract]
        EquipmentInfo[] GetCustomerEquipmentDetails(string accesstoken, string company, string searchText, string customer, string user, int isLookup, int pageSize, int index, int isAddEquipment, string DataLanguage);

        [OperationContract]
        EquipmentInfo QuickAddEquipment(string accesstoken, string EmployeeNo, EquipmentInfo equipmentInfo, string DataLanguage, string CultureID);

        [OperationContract]
        Models[] GetModelsForAutoSuggest(string accesstoken, string EmployeeNo, string company, string searchText, int noOfRecords, string DataLanguage);

        [OperationContract]
        EquipmentInfo[] GetEquipments(string accesstoken, string company, string searchText, string customer, string user, int noOfRecords, string unitNo, string serialNo, string custMachineCode, int pageIndex, int pageSize, string ConfigurationCode, string DataLanguage);
    }
}

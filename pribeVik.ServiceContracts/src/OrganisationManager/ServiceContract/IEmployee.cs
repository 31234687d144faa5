using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.OrganisationManager.ServiceContract
{
    /// <summary>
    /// Employee, role, licence and log-viewer operations, implemented by EmployeeService.
    /// </summary>
    [ServiceContract]
    public interface IEmployee
    {
        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        Employee GetEmployee(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo);

        [OperationContract]
        Employee GetTechician(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo);

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        Employee[] GetAllEmployees(string accesstoken, string company, string appServicecenter, string employeeNo, string activeEmpFilterType, string DataLanguage);

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        Employee[] GetAllTechician(string accesstoken, string company, string serviceCenter, string employeeNo, string Role, string searchText, string DataLanguage);

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        Employee[] GetNonImportedEmployees(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage);

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        Employee[] GetImportedEmployees(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage);

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        Employee[] GetActiveImportedEmployees(string accesstoken, string company, string appServicecenter, string employeeNo, string DataLanguage);

        /// <summary>
        /// Method to import the Employee
        /// </summary>
        [OperationContract]
        int ImportEmployee(string accesstoken, Employee importemployee, string pwd, string company, string appServicecenter, string licenseType, Dictionary<string, string> lmsParameters, string EmployeeNo);

        /// <summary>
        /// Method to Save the Employee details objects
        /// </summary>
        [OperationContract]
        bool Save(string accesstoken, Employee employee, string company, string licenseType, Dictionary<string, string> lmsParameters, string serviceCenter, string EmployeeNo);

        /// <summary>
        /// Method to Get the TechnicianStatus details objects
        /// </summary>
        [OperationContract]
        TechnicianStatus[] GetTechnicianStatus(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage);

        /// <summary>
        /// Method to Get the employee details objects
        /// </summary>
        [OperationContract]
        Employee GetEmployeeDetailsFromExtend(string accesstoken, Employee employee, string company, string serviceCenter);

        /// <summary>
        /// Method used to get the employees list based on their Roles in the Login Employee
        /// </summary>
        [OperationContract]
        Employee[] GetTechniciansBasedOnRole(string accesstoken, Employee employee);

        /// <summary>
        /// Method to Get the AccessRights details objects
        /// </summary>
        [OperationContract]
        List<AccessRights> GetAccessRightsByRole(string accesstoken, string role, string employeeNo);

        /// <summary>
        /// Method to Save the AccessRights details objects
        /// </summary>
        [OperationContract]
        int SaveAccessRights(string accesstoken, AccessRights[] accessRights, string role, string roledesc, Employee employee);

        /// <summary>
        /// Method to Save the Employee details objects
        /// </summary>
        [OperationContract]
        bool SaveEmployeeInExtend(string accesstoken, Employee employee, string shift, string company, string servicecenter, Dictionary<string, string> lmsParameters, string EmployeeNo);

        /// <summary>
        /// Get Employee with Role technician and AutoMealBreak enabled
        /// </summary>
        [OperationContract]
        Employee[] GetEmployeesForAutoMealBreak(string accesstoken, string company, string employeeNo, string DataLanguage);

        /// <summary>
        /// Get default Service Center For Employee From Extend
        /// </summary>
        [OperationContract]
        string GetDefaultServiceCenterForEmployeeFromExtend(string accesstoken, string company, string EmployeeNo, string ADCheck, string DataLanguage);

        /// <summary>
        /// Method to save employee geo location
        /// </summary>
        [OperationContract]
        void SaveEmployeeLocation(string accesstoken, string EmployeeCode, string Company, string Latitude, string Longitude);

        /// <summary>
        /// Method to  Get the Employees details for Employee AutoComplete
        /// </summary>
        [OperationContract]
        Employee[] GetEmployeesForAutoComplete(string accesstoken, string Company, string SearchText, string employeeNo);

        /// <summary>
        /// Method to  Get the Employees details for Employee AutoComplete
        /// </summary>
        [OperationContract]
        Employee[] GetEmployeesForAutoSuggest(string accesstoken, string Company, string employeeNo, string SearchText, int noOfRecords, string dataLanguage);

        /// <summary>
        /// Method to Get the Employees details for Employee AutoComplete
        /// </summary>
        [OperationContract]
        Employee[] GetAllEmployeesFromServiceTech(string accesstoken, string Company, string SearchText, string employeeNo);

        [OperationContract]
        bool UpdateAccessMode(string accesstoken, string EmployeeNo, string Company, bool Technicianaccrosscmpny, bool MobileView, string licenseType);

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetRightsForEmployee(string accesstoken, int EmployeeId);

        [OperationContract]
        string GetEmployeeForADUser(string accesstoken, string company, string serviceCenter, string ADUserName, string employeeNo, string ADCheck);

        /// <summary>
        /// Method to check the role of the employee
        /// </summary>
        [OperationContract]
        int CheckRoleofEmployee(string accesstoken, string role, string employeeNo);

        /// <summary>
        /// Method to get the Employee details For Api metods
        /// </summary>
        [OperationContract]
        EmployeeDetails[] GetEmployeeDetails(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage);

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        Employee GetEmployeeByEmployeeCode(string accesstoken, string empNo, string company, string apServicecenter, string loggedInEmployeeNo);

        /// <summary>
        /// Remove acceess token and tech status java script clock out
        /// </summary>
        [OperationContract]
        int DeleteAccessTokenTechStatusClockOut(string accesstoken, string empNo, string loggedInEmployeeNo);

        /// <summary>
        /// Method to check the license is available when importing a technician
        /// </summary>
        [OperationContract]
        bool CheckLicenseAvailability(string accesstoken, int licenseType, bool isImport, string employeeNo);

        /// <summary>
        /// Method to Get List Of Employees for Login
        /// </summary>
        [OperationContract]
        LoginEmployee[] GetEmployeesForLogin(string company, string serviceCenter, string ADCheck, string DataLanguage);

        /// <summary>
        /// Method to Get All Tech Time Zone
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetAllTechicianTimeZone(string company);

        /// <summary>
        /// Get Nlog data UI
        /// </summary>
        [OperationContract]
        List<ManageViewNlog> LoadNlogData(string logType, DateTime fromDate, DateTime toDate, string technician, int pageSize, int pageIndex, string searchText, int sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType);

        [OperationContract]
        ManageViewNlog LoadNlogDataByID(string logID);

        [OperationContract]
        int CheckSecretKey(string inputKey);

        [OperationContract]
        List<AutoClockOutEmployee> GetAutoClockOutEmpList();

        [OperationContract]
        Dictionary<string,string> GetLMSDetails(Dictionary<string, string> inputParameters);

        [OperationContract]
        DataSet GetLicenseTypes(string licenseType);

        [OperationContract]
        DataSet GetLicenseTypeForEmp(string accesstoken, string empNo, string loggedInEmployeeNo);

        [OperationContract]
        CompanyConfig[] GetCompanyDetails();

        [OperationContract]
        int SaveCompanyConfig(string tranType, string OldCompany, string NewCompany, string OTCalType, string OTCalHrs);

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        [OperationContract]
        TechnicianStatus[] GetTechnicianFilterStatus(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage, string employeeId, string employeeForemen, string serviceorder, string empStatusfilter, int pageIndex, int pageSize, string orderBy);

        [OperationContract]
        Employee[] GetAllForeman(string company, string employeeNo, string DataLanguage);
    }
}

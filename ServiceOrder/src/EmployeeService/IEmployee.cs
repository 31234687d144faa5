namespace ServiceOrder.EmployeeService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EmployeeService.IEmployee")]
    public interface IEmployee {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployee", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee GetEmployee(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployee", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee> GetEmployeeAsync(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetTechician", ReplyAction="http://tempuri.org/IEmployee/GetTechicianResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee GetTechician(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetTechician", ReplyAction="http://tempuri.org/IEmployee/GetTechicianResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee> GetTechicianAsync(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllEmployees", ReplyAction="http://tempuri.org/IEmployee/GetAllEmployeesResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetAllEmployees(string accesstoken, string company, string appServicecenter, string employeeNo, string activeEmpFilterType, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllEmployees", ReplyAction="http://tempuri.org/IEmployee/GetAllEmployeesResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetAllEmployeesAsync(string accesstoken, string company, string appServicecenter, string employeeNo, string activeEmpFilterType, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllTechician", ReplyAction="http://tempuri.org/IEmployee/GetAllTechicianResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetAllTechician(string accesstoken, string company, string serviceCenter, string employeeNo, string Role, string searchText, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllTechician", ReplyAction="http://tempuri.org/IEmployee/GetAllTechicianResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetAllTechicianAsync(string accesstoken, string company, string serviceCenter, string employeeNo, string Role, string searchText, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetNonImportedEmployees", ReplyAction="http://tempuri.org/IEmployee/GetNonImportedEmployeesResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetNonImportedEmployees(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetNonImportedEmployees", ReplyAction="http://tempuri.org/IEmployee/GetNonImportedEmployeesResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetNonImportedEmployeesAsync(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetImportedEmployees", ReplyAction="http://tempuri.org/IEmployee/GetImportedEmployeesResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetImportedEmployees(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetImportedEmployees", ReplyAction="http://tempuri.org/IEmployee/GetImportedEmployeesResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetImportedEmployeesAsync(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetActiveImportedEmployees", ReplyAction="http://tempuri.org/IEmployee/GetActiveImportedEmployeesResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetActiveImportedEmployees(string accesstoken, string company, string appServicecenter, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetActiveImportedEmployees", ReplyAction="http://tempuri.org/IEmployee/GetActiveImportedEmployeesResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetActiveImportedEmployeesAsync(string accesstoken, string company, string appServicecenter, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/ImportEmployee", ReplyAction="http://tempuri.org/IEmployee/ImportEmployeeResponse")]
        int ImportEmployee(string accesstoken, [System.ServiceModel.MessageParameterAttribute(Name="importemployee")] pribeVik.OrganisationManager.DataContracts.Employee importemployee1, string pwd, string company, string appServicecenter, string licenseType, System.Collections.Generic.Dictionary<string, string> lmsParameters, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/ImportEmployee", ReplyAction="http://tempuri.org/IEmployee/ImportEmployeeResponse")]
        System.Threading.Tasks.Task<int> ImportEmployeeAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee importemployee, string pwd, string company, string appServicecenter, string licenseType, System.Collections.Generic.Dictionary<string, string> lmsParameters, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/Save", ReplyAction="http://tempuri.org/IEmployee/SaveResponse")]
        bool Save(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string licenseType, System.Collections.Generic.Dictionary<string, string> lmsParameters, string serviceCenter, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/Save", ReplyAction="http://tempuri.org/IEmployee/SaveResponse")]
        System.Threading.Tasks.Task<bool> SaveAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string licenseType, System.Collections.Generic.Dictionary<string, string> lmsParameters, string serviceCenter, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetTechnicianStatus", ReplyAction="http://tempuri.org/IEmployee/GetTechnicianStatusResponse")]
        pribeVik.OrganisationManager.DataContracts.TechnicianStatus[] GetTechnicianStatus(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetTechnicianStatus", ReplyAction="http://tempuri.org/IEmployee/GetTechnicianStatusResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.TechnicianStatus[]> GetTechnicianStatusAsync(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeeDetailsFromExtend", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeDetailsFromExtendResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee GetEmployeeDetailsFromExtend(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string serviceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeeDetailsFromExtend", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeDetailsFromExtendResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee> GetEmployeeDetailsFromExtendAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string serviceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetTechniciansBasedOnRole", ReplyAction="http://tempuri.org/IEmployee/GetTechniciansBasedOnRoleResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetTechniciansBasedOnRole(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetTechniciansBasedOnRole", ReplyAction="http://tempuri.org/IEmployee/GetTechniciansBasedOnRoleResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetTechniciansBasedOnRoleAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAccessRightsByRole", ReplyAction="http://tempuri.org/IEmployee/GetAccessRightsByRoleResponse")]
        pribeVik.OrganisationManager.DataContracts.AccessRights[] GetAccessRightsByRole(string accesstoken, string role, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAccessRightsByRole", ReplyAction="http://tempuri.org/IEmployee/GetAccessRightsByRoleResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.AccessRights[]> GetAccessRightsByRoleAsync(string accesstoken, string role, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/SaveAccessRights", ReplyAction="http://tempuri.org/IEmployee/SaveAccessRightsResponse")]
        int SaveAccessRights(string accesstoken, pribeVik.OrganisationManager.DataContracts.AccessRights[] accessRights, string role, string roledesc, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/SaveAccessRights", ReplyAction="http://tempuri.org/IEmployee/SaveAccessRightsResponse")]
        System.Threading.Tasks.Task<int> SaveAccessRightsAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.AccessRights[] accessRights, string role, string roledesc, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/SaveEmployeeInExtend", ReplyAction="http://tempuri.org/IEmployee/SaveEmployeeInExtendResponse")]
        bool SaveEmployeeInExtend(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string shift, string company, string servicecenter, System.Collections.Generic.Dictionary<string, string> lmsParameters, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/SaveEmployeeInExtend", ReplyAction="http://tempuri.org/IEmployee/SaveEmployeeInExtendResponse")]
        System.Threading.Tasks.Task<bool> SaveEmployeeInExtendAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string shift, string company, string servicecenter, System.Collections.Generic.Dictionary<string, string> lmsParameters, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeesForAutoMealBreak", ReplyAction="http://tempuri.org/IEmployee/GetEmployeesForAutoMealBreakResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetEmployeesForAutoMealBreak(string accesstoken, string company, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeesForAutoMealBreak", ReplyAction="http://tempuri.org/IEmployee/GetEmployeesForAutoMealBreakResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetEmployeesForAutoMealBreakAsync(string accesstoken, string company, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetDefaultServiceCenterForEmployeeFromExtend", ReplyAction="http://tempuri.org/IEmployee/GetDefaultServiceCenterForEmployeeFromExtendResponse")]
        string GetDefaultServiceCenterForEmployeeFromExtend(string accesstoken, string company, string EmployeeNo, string ADCheck, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetDefaultServiceCenterForEmployeeFromExtend", ReplyAction="http://tempuri.org/IEmployee/GetDefaultServiceCenterForEmployeeFromExtendResponse")]
        System.Threading.Tasks.Task<string> GetDefaultServiceCenterForEmployeeFromExtendAsync(string accesstoken, string company, string EmployeeNo, string ADCheck, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/SaveEmployeeLocation", ReplyAction="http://tempuri.org/IEmployee/SaveEmployeeLocationResponse")]
        void SaveEmployeeLocation(string accesstoken, string EmployeeCode, string Company, string Latitude, string Longitude);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/SaveEmployeeLocation", ReplyAction="http://tempuri.org/IEmployee/SaveEmployeeLocationResponse")]
        System.Threading.Tasks.Task SaveEmployeeLocationAsync(string accesstoken, string EmployeeCode, string Company, string Latitude, string Longitude);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeesForAutoComplete", ReplyAction="http://tempuri.org/IEmployee/GetEmployeesForAutoCompleteResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetEmployeesForAutoComplete(string accesstoken, string Company, string SearchText, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeesForAutoComplete", ReplyAction="http://tempuri.org/IEmployee/GetEmployeesForAutoCompleteResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetEmployeesForAutoCompleteAsync(string accesstoken, string Company, string SearchText, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeesForAutoSuggest", ReplyAction="http://tempuri.org/IEmployee/GetEmployeesForAutoSuggestResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetEmployeesForAutoSuggest(string accesstoken, string Company, string employeeNo, string SearchText, int noOfRecords, string dataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeesForAutoSuggest", ReplyAction="http://tempuri.org/IEmployee/GetEmployeesForAutoSuggestResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetEmployeesForAutoSuggestAsync(string accesstoken, string Company, string employeeNo, string SearchText, int noOfRecords, string dataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllEmployeesFromServiceTech", ReplyAction="http://tempuri.org/IEmployee/GetAllEmployeesFromServiceTechResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetAllEmployeesFromServiceTech(string accesstoken, string Company, string SearchText, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllEmployeesFromServiceTech", ReplyAction="http://tempuri.org/IEmployee/GetAllEmployeesFromServiceTechResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetAllEmployeesFromServiceTechAsync(string accesstoken, string Company, string SearchText, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/UpdateAccessMode", ReplyAction="http://tempuri.org/IEmployee/UpdateAccessModeResponse")]
        bool UpdateAccessMode(string accesstoken, string EmployeeNo, string Company, bool Technicianaccrosscmpny, bool MobileView, string licenseType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/UpdateAccessMode", ReplyAction="http://tempuri.org/IEmployee/UpdateAccessModeResponse")]
        System.Threading.Tasks.Task<bool> UpdateAccessModeAsync(string accesstoken, string EmployeeNo, string Company, bool Technicianaccrosscmpny, bool MobileView, string licenseType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetRightsForEmployee", ReplyAction="http://tempuri.org/IEmployee/GetRightsForEmployeeResponse")]
        System.Collections.Generic.Dictionary<string, string> GetRightsForEmployee(string accesstoken, int EmployeeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetRightsForEmployee", ReplyAction="http://tempuri.org/IEmployee/GetRightsForEmployeeResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetRightsForEmployeeAsync(string accesstoken, int EmployeeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeeForADUser", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeForADUserResponse")]
        string GetEmployeeForADUser(string accesstoken, string company, string serviceCenter, string ADUserName, string employeeNo, string ADCheck);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeeForADUser", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeForADUserResponse")]
        System.Threading.Tasks.Task<string> GetEmployeeForADUserAsync(string accesstoken, string company, string serviceCenter, string ADUserName, string employeeNo, string ADCheck);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/CheckRoleofEmployee", ReplyAction="http://tempuri.org/IEmployee/CheckRoleofEmployeeResponse")]
        int CheckRoleofEmployee(string accesstoken, string role, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/CheckRoleofEmployee", ReplyAction="http://tempuri.org/IEmployee/CheckRoleofEmployeeResponse")]
        System.Threading.Tasks.Task<int> CheckRoleofEmployeeAsync(string accesstoken, string role, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeeDetails", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.EmployeeDetails[] GetEmployeeDetails(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeeDetails", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeDetailsResponse")]
        System.Threading.Tasks.Task<pribeVik.ServiceTechManager.DataContracts.EmployeeDetails[]> GetEmployeeDetailsAsync(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeeByEmployeeCode", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeByEmployeeCodeResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee GetEmployeeByEmployeeCode(string accesstoken, string empNo, string company, string apServicecenter, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeeByEmployeeCode", ReplyAction="http://tempuri.org/IEmployee/GetEmployeeByEmployeeCodeResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee> GetEmployeeByEmployeeCodeAsync(string accesstoken, string empNo, string company, string apServicecenter, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/DeleteAccessTokenTechStatusClockOut", ReplyAction="http://tempuri.org/IEmployee/DeleteAccessTokenTechStatusClockOutResponse")]
        int DeleteAccessTokenTechStatusClockOut(string accesstoken, string empNo, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/DeleteAccessTokenTechStatusClockOut", ReplyAction="http://tempuri.org/IEmployee/DeleteAccessTokenTechStatusClockOutResponse")]
        System.Threading.Tasks.Task<int> DeleteAccessTokenTechStatusClockOutAsync(string accesstoken, string empNo, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/CheckLicenseAvailability", ReplyAction="http://tempuri.org/IEmployee/CheckLicenseAvailabilityResponse")]
        bool CheckLicenseAvailability(string accesstoken, int licenseType, bool isImport, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/CheckLicenseAvailability", ReplyAction="http://tempuri.org/IEmployee/CheckLicenseAvailabilityResponse")]
        System.Threading.Tasks.Task<bool> CheckLicenseAvailabilityAsync(string accesstoken, int licenseType, bool isImport, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeesForLogin", ReplyAction="http://tempuri.org/IEmployee/GetEmployeesForLoginResponse")]
        pribeVik.OrganisationManager.DataContracts.LoginEmployee[] GetEmployeesForLogin(string company, string serviceCenter, string ADCheck, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetEmployeesForLogin", ReplyAction="http://tempuri.org/IEmployee/GetEmployeesForLoginResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.LoginEmployee[]> GetEmployeesForLoginAsync(string company, string serviceCenter, string ADCheck, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllTechicianTimeZone", ReplyAction="http://tempuri.org/IEmployee/GetAllTechicianTimeZoneResponse")]
        System.Collections.Generic.Dictionary<string, string> GetAllTechicianTimeZone(string company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllTechicianTimeZone", ReplyAction="http://tempuri.org/IEmployee/GetAllTechicianTimeZoneResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetAllTechicianTimeZoneAsync(string company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/LoadNlogData", ReplyAction="http://tempuri.org/IEmployee/LoadNlogDataResponse")]
        pribeVik.OrganisationManager.DataContracts.ManageViewNlog[] LoadNlogData(string logType, System.DateTime fromDate, System.DateTime toDate, string technician, int pageSize, int pageIndex, string searchText, int sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/LoadNlogData", ReplyAction="http://tempuri.org/IEmployee/LoadNlogDataResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.ManageViewNlog[]> LoadNlogDataAsync(string logType, System.DateTime fromDate, System.DateTime toDate, string technician, int pageSize, int pageIndex, string searchText, int sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/LoadNlogDataByID", ReplyAction="http://tempuri.org/IEmployee/LoadNlogDataByIDResponse")]
        pribeVik.OrganisationManager.DataContracts.ManageViewNlog LoadNlogDataByID(string logID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/LoadNlogDataByID", ReplyAction="http://tempuri.org/IEmployee/LoadNlogDataByIDResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.ManageViewNlog> LoadNlogDataByIDAsync(string logID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/CheckSecretKey", ReplyAction="http://tempuri.org/IEmployee/CheckSecretKeyResponse")]
        int CheckSecretKey(string inputKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/CheckSecretKey", ReplyAction="http://tempuri.org/IEmployee/CheckSecretKeyResponse")]
        System.Threading.Tasks.Task<int> CheckSecretKeyAsync(string inputKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAutoClockOutEmpList", ReplyAction="http://tempuri.org/IEmployee/GetAutoClockOutEmpListResponse")]
        pribeVik.OrganisationManager.DataContracts.AutoClockOutEmployee[] GetAutoClockOutEmpList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAutoClockOutEmpList", ReplyAction="http://tempuri.org/IEmployee/GetAutoClockOutEmpListResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.AutoClockOutEmployee[]> GetAutoClockOutEmpListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetLMSDetails", ReplyAction="http://tempuri.org/IEmployee/GetLMSDetailsResponse")]
        System.Collections.Generic.Dictionary<string, string> GetLMSDetails(System.Collections.Generic.Dictionary<string, string> inputParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetLMSDetails", ReplyAction="http://tempuri.org/IEmployee/GetLMSDetailsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetLMSDetailsAsync(System.Collections.Generic.Dictionary<string, string> inputParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetLicenseTypes", ReplyAction="http://tempuri.org/IEmployee/GetLicenseTypesResponse")]
        System.Data.DataSet GetLicenseTypes(string licenseType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetLicenseTypes", ReplyAction="http://tempuri.org/IEmployee/GetLicenseTypesResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetLicenseTypesAsync(string licenseType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetLicenseTypeForEmp", ReplyAction="http://tempuri.org/IEmployee/GetLicenseTypeForEmpResponse")]
        System.Data.DataSet GetLicenseTypeForEmp(string accesstoken, string empNo, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetLicenseTypeForEmp", ReplyAction="http://tempuri.org/IEmployee/GetLicenseTypeForEmpResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetLicenseTypeForEmpAsync(string accesstoken, string empNo, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetCompanyDetails", ReplyAction="http://tempuri.org/IEmployee/GetCompanyDetailsResponse")]
        pribeVik.OrganisationManager.DataContracts.CompanyConfig[] GetCompanyDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetCompanyDetails", ReplyAction="http://tempuri.org/IEmployee/GetCompanyDetailsResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.CompanyConfig[]> GetCompanyDetailsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/SaveCompanyConfig", ReplyAction="http://tempuri.org/IEmployee/SaveCompanyConfigResponse")]
        int SaveCompanyConfig(string tranType, string OldCompany, string NewCompany, string OTCalType, string OTCalHrs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/SaveCompanyConfig", ReplyAction="http://tempuri.org/IEmployee/SaveCompanyConfigResponse")]
        System.Threading.Tasks.Task<int> SaveCompanyConfigAsync(string tranType, string OldCompany, string NewCompany, string OTCalType, string OTCalHrs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetTechnicianFilterStatus", ReplyAction="http://tempuri.org/IEmployee/GetTechnicianFilterStatusResponse")]
        pribeVik.OrganisationManager.DataContracts.TechnicianStatus[] GetTechnicianFilterStatus(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage, string employeeId, string employeeForemen, string serviceorder, string empStatusfilter, int pageIndex, int pageSize, string orderBy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetTechnicianFilterStatus", ReplyAction="http://tempuri.org/IEmployee/GetTechnicianFilterStatusResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.TechnicianStatus[]> GetTechnicianFilterStatusAsync(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage, string employeeId, string employeeForemen, string serviceorder, string empStatusfilter, int pageIndex, int pageSize, string orderBy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllForeman", ReplyAction="http://tempuri.org/IEmployee/GetAllForemanResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee[] GetAllForeman(string company, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEmployee/GetAllForeman", ReplyAction="http://tempuri.org/IEmployee/GetAllForemanResponse")]
        System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetAllForemanAsync(string company, string employeeNo, string DataLanguage);
    }
}

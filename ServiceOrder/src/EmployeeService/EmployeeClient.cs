namespace ServiceOrder.EmployeeService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EmployeeClient : System.ServiceModel.ClientBase<ServiceOrder.EmployeeService.IEmployee>, ServiceOrder.EmployeeService.IEmployee {
        
        public EmployeeClient() {
        }
        
        public EmployeeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EmployeeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EmployeeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EmployeeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee GetEmployee(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo) {
            return base.Channel.GetEmployee(accesstoken, employeeid, company, apServicecenter, EmployeeNo);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee> GetEmployeeAsync(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo) {
            return base.Channel.GetEmployeeAsync(accesstoken, employeeid, company, apServicecenter, EmployeeNo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee GetTechician(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo) {
            return base.Channel.GetTechician(accesstoken, employeeid, company, apServicecenter, EmployeeNo);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee> GetTechicianAsync(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo) {
            return base.Channel.GetTechicianAsync(accesstoken, employeeid, company, apServicecenter, EmployeeNo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetAllEmployees(string accesstoken, string company, string appServicecenter, string employeeNo, string activeEmpFilterType, string DataLanguage) {
            return base.Channel.GetAllEmployees(accesstoken, company, appServicecenter, employeeNo, activeEmpFilterType, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetAllEmployeesAsync(string accesstoken, string company, string appServicecenter, string employeeNo, string activeEmpFilterType, string DataLanguage) {
            return base.Channel.GetAllEmployeesAsync(accesstoken, company, appServicecenter, employeeNo, activeEmpFilterType, DataLanguage);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetAllTechician(string accesstoken, string company, string serviceCenter, string employeeNo, string Role, string searchText, string DataLanguage) {
            return base.Channel.GetAllTechician(accesstoken, company, serviceCenter, employeeNo, Role, searchText, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetAllTechicianAsync(string accesstoken, string company, string serviceCenter, string employeeNo, string Role, string searchText, string DataLanguage) {
            return base.Channel.GetAllTechicianAsync(accesstoken, company, serviceCenter, employeeNo, Role, searchText, DataLanguage);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetNonImportedEmployees(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage) {
            return base.Channel.GetNonImportedEmployees(accesstoken, company, appServicecenter, searchText, employeeNo, activeEmpFilterType, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetNonImportedEmployeesAsync(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage) {
            return base.Channel.GetNonImportedEmployeesAsync(accesstoken, company, appServicecenter, searchText, employeeNo, activeEmpFilterType, DataLanguage);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetImportedEmployees(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage) {
            return base.Channel.GetImportedEmployees(accesstoken, company, appServicecenter, searchText, employeeNo, activeEmpFilterType, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetImportedEmployeesAsync(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage) {
            return base.Channel.GetImportedEmployeesAsync(accesstoken, company, appServicecenter, searchText, employeeNo, activeEmpFilterType, DataLanguage);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetActiveImportedEmployees(string accesstoken, string company, string appServicecenter, string employeeNo, string DataLanguage) {
            return base.Channel.GetActiveImportedEmployees(accesstoken, company, appServicecenter, employeeNo, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetActiveImportedEmployeesAsync(string accesstoken, string company, string appServicecenter, string employeeNo, string DataLanguage) {
            return base.Channel.GetActiveImportedEmployeesAsync(accesstoken, company, appServicecenter, employeeNo, DataLanguage);
        }
        
        public int ImportEmployee(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee importemployee1, string pwd, string company, string appServicecenter, string licenseType, System.Collections.Generic.Dictionary<string, string> lmsParameters, string EmployeeNo) {
            return base.Channel.ImportEmployee(accesstoken, importemployee1, pwd, company, appServicecenter, licenseType, lmsParameters, EmployeeNo);
        }
        
        public System.Threading.Tasks.Task<int> ImportEmployeeAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee importemployee, string pwd, string company, string appServicecenter, string licenseType, System.Collections.Generic.Dictionary<string, string> lmsParameters, string EmployeeNo) {
            return base.Channel.ImportEmployeeAsync(accesstoken, importemployee, pwd, company, appServicecenter, licenseType, lmsParameters, EmployeeNo);
        }
        
        public bool Save(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string licenseType, System.Collections.Generic.Dictionary<string, string> lmsParameters, string serviceCenter, string EmployeeNo) {
            return base.Channel.Save(accesstoken, employee, company, licenseType, lmsParameters, serviceCenter, EmployeeNo);
        }
        
        public System.Threading.Tasks.Task<bool> SaveAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string licenseType, System.Collections.Generic.Dictionary<string, string> lmsParameters, string serviceCenter, string EmployeeNo) {
            return base.Channel.SaveAsync(accesstoken, employee, company, licenseType, lmsParameters, serviceCenter, EmployeeNo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.TechnicianStatus[] GetTechnicianStatus(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage) {
            return base.Channel.GetTechnicianStatus(accesstoken, company, servicecenter, TimeZone, employeeNo, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.TechnicianStatus[]> GetTechnicianStatusAsync(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage) {
            return base.Channel.GetTechnicianStatusAsync(accesstoken, company, servicecenter, TimeZone, employeeNo, DataLanguage);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee GetEmployeeDetailsFromExtend(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string serviceCenter) {
            return base.Channel.GetEmployeeDetailsFromExtend(accesstoken, employee, company, serviceCenter);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee> GetEmployeeDetailsFromExtendAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string serviceCenter) {
            return base.Channel.GetEmployeeDetailsFromExtendAsync(accesstoken, employee, company, serviceCenter);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetTechniciansBasedOnRole(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.GetTechniciansBasedOnRole(accesstoken, employee);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetTechniciansBasedOnRoleAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.GetTechniciansBasedOnRoleAsync(accesstoken, employee);
        }
        
        public pribeVik.OrganisationManager.DataContracts.AccessRights[] GetAccessRightsByRole(string accesstoken, string role, string employeeNo) {
            return base.Channel.GetAccessRightsByRole(accesstoken, role, employeeNo);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.AccessRights[]> GetAccessRightsByRoleAsync(string accesstoken, string role, string employeeNo) {
            return base.Channel.GetAccessRightsByRoleAsync(accesstoken, role, employeeNo);
        }
        
        public int SaveAccessRights(string accesstoken, pribeVik.OrganisationManager.DataContracts.AccessRights[] accessRights, string role, string roledesc, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.SaveAccessRights(accesstoken, accessRights, role, roledesc, employee);
        }
        
        public System.Threading.Tasks.Task<int> SaveAccessRightsAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.AccessRights[] accessRights, string role, string roledesc, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.SaveAccessRightsAsync(accesstoken, accessRights, role, roledesc, employee);
        }
        
        public bool SaveEmployeeInExtend(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string shift, string company, string servicecenter, System.Collections.Generic.Dictionary<string, string> lmsParameters, string EmployeeNo) {
            return base.Channel.SaveEmployeeInExtend(accesstoken, employee, shift, company, servicecenter, lmsParameters, EmployeeNo);
        }
        
        public System.Threading.Tasks.Task<bool> SaveEmployeeInExtendAsync(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string shift, string company, string servicecenter, System.Collections.Generic.Dictionary<string, string> lmsParameters, string EmployeeNo) {
            return base.Channel.SaveEmployeeInExtendAsync(accesstoken, employee, shift, company, servicecenter, lmsParameters, EmployeeNo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetEmployeesForAutoMealBreak(string accesstoken, string company, string employeeNo, string DataLanguage) {
            return base.Channel.GetEmployeesForAutoMealBreak(accesstoken, company, employeeNo, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetEmployeesForAutoMealBreakAsync(string accesstoken, string company, string employeeNo, string DataLanguage) {
            return base.Channel.GetEmployeesForAutoMealBreakAsync(accesstoken, company, employeeNo, DataLanguage);
        }
        
        public string GetDefaultServiceCenterForEmployeeFromExtend(string accesstoken, string company, string EmployeeNo, string ADCheck, string DataLanguage) {
            return base.Channel.GetDefaultServiceCenterForEmployeeFromExtend(accesstoken, company, EmployeeNo, ADCheck, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<string> GetDefaultServiceCenterForEmployeeFromExtendAsync(string accesstoken, string company, string EmployeeNo, string ADCheck, string DataLanguage) {
            return base.Channel.GetDefaultServiceCenterForEmployeeFromExtendAsync(accesstoken, company, EmployeeNo, ADCheck, DataLanguage);
        }
        
        public void SaveEmployeeLocation(string accesstoken, string EmployeeCode, string Company, string Latitude, string Longitude) {
            base.Channel.SaveEmployeeLocation(accesstoken, EmployeeCode, Company, Latitude, Longitude);
        }
        
        public System.Threading.Tasks.Task SaveEmployeeLocationAsync(string accesstoken, string EmployeeCode, string Company, string Latitude, string Longitude) {
            return base.Channel.SaveEmployeeLocationAsync(accesstoken, EmployeeCode, Company, Latitude, Longitude);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetEmployeesForAutoComplete(string accesstoken, string Company, string SearchText, string employeeNo) {
            return base.Channel.GetEmployeesForAutoComplete(accesstoken, Company, SearchText, employeeNo);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetEmployeesForAutoCompleteAsync(string accesstoken, string Company, string SearchText, string employeeNo) {
            return base.Channel.GetEmployeesForAutoCompleteAsync(accesstoken, Company, SearchText, employeeNo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetEmployeesForAutoSuggest(string accesstoken, string Company, string employeeNo, string SearchText, int noOfRecords, string dataLanguage) {
            return base.Channel.GetEmployeesForAutoSuggest(accesstoken, Company, employeeNo, SearchText, noOfRecords, dataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetEmployeesForAutoSuggestAsync(string accesstoken, string Company, string employeeNo, string SearchText, int noOfRecords, string dataLanguage) {
            return base.Channel.GetEmployeesForAutoSuggestAsync(accesstoken, Company, employeeNo, SearchText, noOfRecords, dataLanguage);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetAllEmployeesFromServiceTech(string accesstoken, string Company, string SearchText, string employeeNo) {
            return base.Channel.GetAllEmployeesFromServiceTech(accesstoken, Company, SearchText, employeeNo);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetAllEmployeesFromServiceTechAsync(string accesstoken, string Company, string SearchText, string employeeNo) {
            return base.Channel.GetAllEmployeesFromServiceTechAsync(accesstoken, Company, SearchText, employeeNo);
        }
        
        public bool UpdateAccessMode(string accesstoken, string EmployeeNo, string Company, bool Technicianaccrosscmpny, bool MobileView, string licenseType) {
            return base.Channel.UpdateAccessMode(accesstoken, EmployeeNo, Company, Technicianaccrosscmpny, MobileView, licenseType);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateAccessModeAsync(string accesstoken, string EmployeeNo, string Company, bool Technicianaccrosscmpny, bool MobileView, string licenseType) {
            return base.Channel.UpdateAccessModeAsync(accesstoken, EmployeeNo, Company, Technicianaccrosscmpny, MobileView, licenseType);
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetRightsForEmployee(string accesstoken, int EmployeeId) {
            return base.Channel.GetRightsForEmployee(accesstoken, EmployeeId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetRightsForEmployeeAsync(string accesstoken, int EmployeeId) {
            return base.Channel.GetRightsForEmployeeAsync(accesstoken, EmployeeId);
        }
        
        public string GetEmployeeForADUser(string accesstoken, string company, string serviceCenter, string ADUserName, string employeeNo, string ADCheck) {
            return base.Channel.GetEmployeeForADUser(accesstoken, company, serviceCenter, ADUserName, employeeNo, ADCheck);
        }
        
        public System.Threading.Tasks.Task<string> GetEmployeeForADUserAsync(string accesstoken, string company, string serviceCenter, string ADUserName, string employeeNo, string ADCheck) {
            return base.Channel.GetEmployeeForADUserAsync(accesstoken, company, serviceCenter, ADUserName, employeeNo, ADCheck);
        }
        
        public int CheckRoleofEmployee(string accesstoken, string role, string employeeNo) {
            return base.Channel.CheckRoleofEmployee(accesstoken, role, employeeNo);
        }
        
        public System.Threading.Tasks.Task<int> CheckRoleofEmployeeAsync(string accesstoken, string role, string employeeNo) {
            return base.Channel.CheckRoleofEmployeeAsync(accesstoken, role, employeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.EmployeeDetails[] GetEmployeeDetails(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage) {
            return base.Channel.GetEmployeeDetails(accesstoken, company, searchText, NoofRecords, employeeNo, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.ServiceTechManager.DataContracts.EmployeeDetails[]> GetEmployeeDetailsAsync(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage) {
            return base.Channel.GetEmployeeDetailsAsync(accesstoken, company, searchText, NoofRecords, employeeNo, DataLanguage);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee GetEmployeeByEmployeeCode(string accesstoken, string empNo, string company, string apServicecenter, string loggedInEmployeeNo) {
            return base.Channel.GetEmployeeByEmployeeCode(accesstoken, empNo, company, apServicecenter, loggedInEmployeeNo);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee> GetEmployeeByEmployeeCodeAsync(string accesstoken, string empNo, string company, string apServicecenter, string loggedInEmployeeNo) {
            return base.Channel.GetEmployeeByEmployeeCodeAsync(accesstoken, empNo, company, apServicecenter, loggedInEmployeeNo);
        }
        
        public int DeleteAccessTokenTechStatusClockOut(string accesstoken, string empNo, string loggedInEmployeeNo) {
            return base.Channel.DeleteAccessTokenTechStatusClockOut(accesstoken, empNo, loggedInEmployeeNo);
        }
        
        public System.Threading.Tasks.Task<int> DeleteAccessTokenTechStatusClockOutAsync(string accesstoken, string empNo, string loggedInEmployeeNo) {
            return base.Channel.DeleteAccessTokenTechStatusClockOutAsync(accesstoken, empNo, loggedInEmployeeNo);
        }
        
        public bool CheckLicenseAvailability(string accesstoken, int licenseType, bool isImport, string employeeNo) {
            return base.Channel.CheckLicenseAvailability(accesstoken, licenseType, isImport, employeeNo);
        }
        
        public System.Threading.Tasks.Task<bool> CheckLicenseAvailabilityAsync(string accesstoken, int licenseType, bool isImport, string employeeNo) {
            return base.Channel.CheckLicenseAvailabilityAsync(accesstoken, licenseType, isImport, employeeNo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.LoginEmployee[] GetEmployeesForLogin(string company, string serviceCenter, string ADCheck, string DataLanguage) {
            return base.Channel.GetEmployeesForLogin(company, serviceCenter, ADCheck, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.LoginEmployee[]> GetEmployeesForLoginAsync(string company, string serviceCenter, string ADCheck, string DataLanguage) {
            return base.Channel.GetEmployeesForLoginAsync(company, serviceCenter, ADCheck, DataLanguage);
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetAllTechicianTimeZone(string company) {
            return base.Channel.GetAllTechicianTimeZone(company);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetAllTechicianTimeZoneAsync(string company) {
            return base.Channel.GetAllTechicianTimeZoneAsync(company);
        }
        
        public pribeVik.OrganisationManager.DataContracts.ManageViewNlog[] LoadNlogData(string logType, System.DateTime fromDate, System.DateTime toDate, string technician, int pageSize, int pageIndex, string searchText, int sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType) {
            return base.Channel.LoadNlogData(logType, fromDate, toDate, technician, pageSize, pageIndex, searchText, sortCol, sortOrder, timeZone, colFilterTrace, colFilterException, tranType);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.ManageViewNlog[]> LoadNlogDataAsync(string logType, System.DateTime fromDate, System.DateTime toDate, string technician, int pageSize, int pageIndex, string searchText, int sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType) {
            return base.Channel.LoadNlogDataAsync(logType, fromDate, toDate, technician, pageSize, pageIndex, searchText, sortCol, sortOrder, timeZone, colFilterTrace, colFilterException, tranType);
        }
        
        public pribeVik.OrganisationManager.DataContracts.ManageViewNlog LoadNlogDataByID(string logID) {
            return base.Channel.LoadNlogDataByID(logID);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.ManageViewNlog> LoadNlogDataByIDAsync(string logID) {
            return base.Channel.LoadNlogDataByIDAsync(logID);
        }
        
        public int CheckSecretKey(string inputKey) {
            return base.Channel.CheckSecretKey(inputKey);
        }
        
        public System.Threading.Tasks.Task<int> CheckSecretKeyAsync(string inputKey) {
            return base.Channel.CheckSecretKeyAsync(inputKey);
        }
        
        public pribeVik.OrganisationManager.DataContracts.AutoClockOutEmployee[] GetAutoClockOutEmpList() {
            return base.Channel.GetAutoClockOutEmpList();
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.AutoClockOutEmployee[]> GetAutoClockOutEmpListAsync() {
            return base.Channel.GetAutoClockOutEmpListAsync();
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetLMSDetails(System.Collections.Generic.Dictionary<string, string> inputParameters) {
            return base.Channel.GetLMSDetails(inputParameters);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetLMSDetailsAsync(System.Collections.Generic.Dictionary<string, string> inputParameters) {
            return base.Channel.GetLMSDetailsAsync(inputParameters);
        }
        
        public System.Data.DataSet GetLicenseTypes(string licenseType) {
            return base.Channel.GetLicenseTypes(licenseType);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetLicenseTypesAsync(string licenseType) {
            return base.Channel.GetLicenseTypesAsync(licenseType);
        }
        
        public System.Data.DataSet GetLicenseTypeForEmp(string accesstoken, string empNo, string loggedInEmployeeNo) {
            return base.Channel.GetLicenseTypeForEmp(accesstoken, empNo, loggedInEmployeeNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetLicenseTypeForEmpAsync(string accesstoken, string empNo, string loggedInEmployeeNo) {
            return base.Channel.GetLicenseTypeForEmpAsync(accesstoken, empNo, loggedInEmployeeNo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.CompanyConfig[] GetCompanyDetails() {
            return base.Channel.GetCompanyDetails();
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.CompanyConfig[]> GetCompanyDetailsAsync() {
            return base.Channel.GetCompanyDetailsAsync();
        }
        
        public int SaveCompanyConfig(string tranType, string OldCompany, string NewCompany, string OTCalType, string OTCalHrs) {
            return base.Channel.SaveCompanyConfig(tranType, OldCompany, NewCompany, OTCalType, OTCalHrs);
        }
        
        public System.Threading.Tasks.Task<int> SaveCompanyConfigAsync(string tranType, string OldCompany, string NewCompany, string OTCalType, string OTCalHrs) {
            return base.Channel.SaveCompanyConfigAsync(tranType, OldCompany, NewCompany, OTCalType, OTCalHrs);
        }
        
        public pribeVik.OrganisationManager.DataContracts.TechnicianStatus[] GetTechnicianFilterStatus(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage, string employeeId, string employeeForemen, string serviceorder, string empStatusfilter, int pageIndex, int pageSize, string orderBy) {
            return base.Channel.GetTechnicianFilterStatus(accesstoken, company, servicecenter, TimeZone, employeeNo, DataLanguage, employeeId, employeeForemen, serviceorder, empStatusfilter, pageIndex, pageSize, orderBy);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.TechnicianStatus[]> GetTechnicianFilterStatusAsync(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage, string employeeId, string employeeForemen, string serviceorder, string empStatusfilter, int pageIndex, int pageSize, string orderBy) {
            return base.Channel.GetTechnicianFilterStatusAsync(accesstoken, company, servicecenter, TimeZone, employeeNo, DataLanguage, employeeId, employeeForemen, serviceorder, empStatusfilter, pageIndex, pageSize, orderBy);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee[] GetAllForeman(string company, string employeeNo, string DataLanguage) {
            return base.Channel.GetAllForeman(company, employeeNo, DataLanguage);
        }
        
        public System.Threading.Tasks.Task<pribeVik.OrganisationManager.DataContracts.Employee[]> GetAllForemanAsync(string company, string employeeNo, string DataLanguage) {
            return base.Channel.GetAllForemanAsync(company, employeeNo, DataLanguage);
        }
    }
}

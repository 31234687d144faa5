namespace ServiceOrder.SettingsService {
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    using pribeVik.Settings.DataContracts;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.OrganisationManager.DataContracts;
    using System.Data;
    using DataContracts.Settings;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SettingsClient : System.ServiceModel.ClientBase<global::ServiceOrder.SettingsService.ISettings>, global::ServiceOrder.SettingsService.ISettings {
        
        public SettingsClient() {
        }
        
        public SettingsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SettingsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SettingsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SettingsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.DateTime GetCurrentTimeEmployeeTimeZone(string timeZone, string employeeNo, string company, string serviceCenter) {
            return base.Channel.GetCurrentTimeEmployeeTimeZone(timeZone, employeeNo, company, serviceCenter);
        }
        
        public string GetEmployeeCurrentTime(string timeZone, string employeeNo, string company, string serviceCenter) {
            return base.Channel.GetEmployeeCurrentTime(timeZone, employeeNo, company, serviceCenter);
        }
        
        public pribeVik.Settings.DataContracts.Settings GetSettings() {
            return base.Channel.GetSettings();
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetServiceCenters(string companyName) {
            return base.Channel.GetServiceCenters(companyName);
        }
        
        public ERPCultureInfo[] GetERPCultureID() {
            return base.Channel.GetERPCultureID();
        }
        
        public string GetContMappByKey(string DictKey) {
            return base.Channel.GetContMappByKey(DictKey);
        }
        
        public System.Collections.Generic.Dictionary<string, pribeVik.Settings.DataContracts.CompanyParameters> GetCompaniesSettings() {
            return base.Channel.GetCompaniesSettings();
        }
        
        public pribeVik.Settings.DataContracts.CompanyParameters GetCompanySettings(string DictKey) {
            return base.Channel.GetCompanySettings(DictKey);
        }
        
        public System.Collections.Generic.Dictionary<string, pribeVik.Settings.DataContracts.ServiceCenterParameters> GetServiceCentersSettings() {
            return base.Channel.GetServiceCentersSettings();
        }
        
        public pribeVik.Settings.DataContracts.ServiceCenterParameters GetServiceCenterSettings(string accesstoken, string DictKey, string EmployeeNo) {
            return base.Channel.GetServiceCenterSettings(accesstoken, DictKey, EmployeeNo);
        }
        
        public System.Collections.Generic.Dictionary<string, pribeVik.Settings.DataContracts.CompanyParameters> GetAppsSettings() {
            return base.Channel.GetAppsSettings();
        }
        
        public pribeVik.Settings.DataContracts.CompanyParameters GetAppSettings(string DictKey) {
            return base.Channel.GetAppSettings(DictKey);
        }
        
        public string[] GetConfiguredCompanies() {
            return base.Channel.GetConfiguredCompanies();
        }
        
        public System.Collections.Generic.Dictionary<int, string> GetCultures() {
            return base.Channel.GetCultures();
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetERPDataCultures() {
            return base.Channel.GetERPDataCultures();
        }
        
        public string GetCultureInfo(int cultureID, string key) {
            return base.Channel.GetCultureInfo(cultureID, key);
        }
        
        public pribeVik.Settings.DataContracts.CustomeCultureInfo[] GetAllCultureInfo(int cultureID) {
            return base.Channel.GetAllCultureInfo(cultureID);
        }
        
        public string GetMasterConfiguration(string Company, string ServiceCentre, string EmployeeNumber, string password, string EmployeeName, string E_Employeenumber) {
            return base.Channel.GetMasterConfiguration(Company, ServiceCentre, EmployeeNumber, password, EmployeeName, E_Employeenumber);
        }
        
        public string Getbreakcode(string accesstoken, string EmployeeNo) {
            return base.Channel.Getbreakcode(accesstoken, EmployeeNo);
        }
        
        public string CheckMasterData() {
            return base.Channel.CheckMasterData();
        }
        
        public System.Data.DataSet GetEmployeeNo(string Company, string EmployeeNo, string DataLanguage) {
            return base.Channel.GetEmployeeNo(Company, EmployeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceCenter[] GetActiveServiceCenter(string company, bool aciveFlag, string DataLanguage) {
            return base.Channel.GetActiveServiceCenter(company, aciveFlag, DataLanguage);
        }
        
        public void SetInactiveServiceCenter(pribeVik.ServiceTechManager.DataContracts.ServiceCenter[] InactiveServiceCenter) {
            base.Channel.SetInactiveServiceCenter(InactiveServiceCenter);
        }
        
        public pribeVik.OrganisationManager.DataContracts.RoleDetails[] GetRoleDetails(pribeVik.OrganisationManager.DataContracts.Employee employee, string RoleName) {
            return base.Channel.GetRoleDetails(employee, RoleName);
        }
        
        public System.Collections.Generic.Dictionary<string, bool> GetFeaturesDetails(string RoleName) {
            return base.Channel.GetFeaturesDetails(RoleName);
        }
        
        public void SaveFeaturesWithRole(string RoleName, string RoleDesc, System.DateTime CreatedDate, System.DateTime ModifiedDate, string FeatureNames, bool isEdit) {
            base.Channel.SaveFeaturesWithRole(RoleName, RoleDesc, CreatedDate, ModifiedDate, FeatureNames, isEdit);
        }
        
        public void DeleteRole(string[] RoleName) {
            base.Channel.DeleteRole(RoleName);
        }
        
        public void UpdateExistingRole() {
            base.Channel.UpdateExistingRole();
        }
        
        public bool SaveADUser(string ADCheck, string LDAPPath, string ADUser, string ADpwd, string LDAPValidateBy) {
            return base.Channel.SaveADUser(ADCheck, LDAPPath, ADUser, ADpwd, LDAPValidateBy);
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetADData() {
            return base.Channel.GetADData();
        }
        
        public void SaveADGroups(string ADGroupsName) {
            base.Channel.SaveADGroups(ADGroupsName);
        }
        
        public System.Data.DataSet GetADGroups() {
            return base.Channel.GetADGroups();
        }
        
        public void SetAllServiceCenterSettings(string Company) {
            base.Channel.SetAllServiceCenterSettings(Company);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.TravelDetails GetTravelDetails(string accesstoken, string company, string DataLanguage, string EmployeeNo) {
            return base.Channel.GetTravelDetails(accesstoken, company, DataLanguage, EmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.TravelDetails GetTravelSetting(string company, string ServiceCenter) {
            return base.Channel.GetTravelSetting(company, ServiceCenter);
        }
        
        public bool SaveTravelDetails(string Company, string ServiceCenter, bool IsMOWHours, bool IsMOWMiles, pribeVik.ServiceTechManager.DataContracts.TravelDetails travelDetails) {
            return base.Channel.SaveTravelDetails(Company, ServiceCenter, IsMOWHours, IsMOWMiles, travelDetails);
        }
        
        public bool CheckTaskRunningStatus() {
            return base.Channel.CheckTaskRunningStatus();
        }
        
        public bool SaveBreakCode(string Breakcode) {
            return base.Channel.SaveBreakCode(Breakcode);
        }
        
        public bool ValidateToken(System.DateTime TokenTime) {
            return base.Channel.ValidateToken(TokenTime);
        }
        
        public bool SaveConfigurationSetup(System.Collections.Generic.Dictionary<string, string> configurations) {
            return base.Channel.SaveConfigurationSetup(configurations);
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetDateFormat() {
            return base.Channel.GetDateFormat();
        }
        
        public DataContracts.Settings.TomTomMasterData[] GetAllTomTomMasterData(string accesstoken, string EmployeeNo, string CultureID) {
            return base.Channel.GetAllTomTomMasterData(accesstoken, EmployeeNo, CultureID);
        }
        
        public DataContracts.Settings.AppVersionData[] GetAppVersions(string AppPlatform, bool IsActive) {
            return base.Channel.GetAppVersions(AppPlatform, IsActive);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.MasterConfig[] GetApplicationConfiguration(string searchText) {
            return base.Channel.GetApplicationConfiguration(searchText);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.AppVersion[] GetApplicationVersions(string searchText) {
            return base.Channel.GetApplicationVersions(searchText);
        }
        
        public int AddApplicationConfiguration(int ConfigurationId, string masterKey, string masterValue, string CreatedBy, string EntityType) {
            return base.Channel.AddApplicationConfiguration(ConfigurationId, masterKey, masterValue, CreatedBy, EntityType);
        }
        
        public int ApplicationVersionCRUD(string appVersionID, string appPlatForm, string VersionId, string BuildNo, string IsActive, string UpdateWarn, string UpdateManDate, string VersionMismatch, string DownLoadURL, string CreatedBy, string EntityType) {
            return base.Channel.ApplicationVersionCRUD(appVersionID, appPlatForm, VersionId, BuildNo, IsActive, UpdateWarn, UpdateManDate, VersionMismatch, DownLoadURL, CreatedBy, EntityType);
        }
        
        public int SaveMasterConfig(System.Collections.Generic.Dictionary<string, string> masterconfigs, string employeeNo) {
            return base.Channel.SaveMasterConfig(masterconfigs, employeeNo);
        }
        
        public DataContracts.Settings.KeyVaultInfo GetAzureKVSetup(string accesstoken, string employeeNo) {
            return base.Channel.GetAzureKVSetup(accesstoken, employeeNo);
        }
        
        public bool SaveAzureKVSetup(string accesstoken, string employeeNo, bool enableKeyVault, string keyValueUrl, string clientId, string clientSecret, string tenantId, string createdBy) {
            return base.Channel.SaveAzureKVSetup(accesstoken, employeeNo, enableKeyVault, keyValueUrl, clientId, clientSecret, tenantId, createdBy);
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetWebConfigs() {
            return base.Channel.GetWebConfigs();
        }
        
        public void RefreshAllConfigs() {
            base.Channel.RefreshAllConfigs();
        }
    }
}

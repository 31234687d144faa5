namespace ServiceOrder.SettingsService {
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    using pribeVik.Settings.DataContracts;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.OrganisationManager.DataContracts;
    using System.Data;
    using DataContracts.Settings;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SettingsService.ISettings")]
    public interface ISettings {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetCurrentTimeEmployeeTimeZone", ReplyAction="http://tempuri.org/ISettings/GetCurrentTimeEmployeeTimeZoneResponse")]
        System.DateTime GetCurrentTimeEmployeeTimeZone(string timeZone, string employeeNo, string company, string serviceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetEmployeeCurrentTime", ReplyAction="http://tempuri.org/ISettings/GetEmployeeCurrentTimeResponse")]
        string GetEmployeeCurrentTime(string timeZone, string employeeNo, string company, string serviceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetSettings", ReplyAction="http://tempuri.org/ISettings/GetSettingsResponse")]
        pribeVik.Settings.DataContracts.Settings GetSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetServiceCenters", ReplyAction="http://tempuri.org/ISettings/GetServiceCentersResponse")]
        System.Collections.Generic.Dictionary<string, string> GetServiceCenters(string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetERPCultureID", ReplyAction="http://tempuri.org/ISettings/GetERPCultureIDResponse")]
        ERPCultureInfo[] GetERPCultureID();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetContMappByKey", ReplyAction="http://tempuri.org/ISettings/GetContMappByKeyResponse")]
        string GetContMappByKey(string DictKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetCompaniesSettings", ReplyAction="http://tempuri.org/ISettings/GetCompaniesSettingsResponse")]
        System.Collections.Generic.Dictionary<string, pribeVik.Settings.DataContracts.CompanyParameters> GetCompaniesSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetCompanySettings", ReplyAction="http://tempuri.org/ISettings/GetCompanySettingsResponse")]
        pribeVik.Settings.DataContracts.CompanyParameters GetCompanySettings(string DictKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetServiceCentersSettings", ReplyAction="http://tempuri.org/ISettings/GetServiceCentersSettingsResponse")]
        System.Collections.Generic.Dictionary<string, pribeVik.Settings.DataContracts.ServiceCenterParameters> GetServiceCentersSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetServiceCenterSettings", ReplyAction="http://tempuri.org/ISettings/GetServiceCenterSettingsResponse")]
        pribeVik.Settings.DataContracts.ServiceCenterParameters GetServiceCenterSettings(string accesstoken, string DictKey, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetAppsSettings", ReplyAction="http://tempuri.org/ISettings/GetAppsSettingsResponse")]
        System.Collections.Generic.Dictionary<string, pribeVik.Settings.DataContracts.CompanyParameters> GetAppsSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetAppSettings", ReplyAction="http://tempuri.org/ISettings/GetAppSettingsResponse")]
        pribeVik.Settings.DataContracts.CompanyParameters GetAppSettings(string DictKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetConfiguredCompanies", ReplyAction="http://tempuri.org/ISettings/GetConfiguredCompaniesResponse")]
        string[] GetConfiguredCompanies();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetCultures", ReplyAction="http://tempuri.org/ISettings/GetCulturesResponse")]
        System.Collections.Generic.Dictionary<int, string> GetCultures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetERPDataCultures", ReplyAction="http://tempuri.org/ISettings/GetERPDataCulturesResponse")]
        System.Collections.Generic.Dictionary<string, string> GetERPDataCultures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetCultureInfo", ReplyAction="http://tempuri.org/ISettings/GetCultureInfoResponse")]
        string GetCultureInfo(int cultureID, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetAllCultureInfo", ReplyAction="http://tempuri.org/ISettings/GetAllCultureInfoResponse")]
        pribeVik.Settings.DataContracts.CustomeCultureInfo[] GetAllCultureInfo(int cultureID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetMasterConfiguration", ReplyAction="http://tempuri.org/ISettings/GetMasterConfigurationResponse")]
        string GetMasterConfiguration(string Company, string ServiceCentre, string EmployeeNumber, string password, string EmployeeName, string E_Employeenumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/Getbreakcode", ReplyAction="http://tempuri.org/ISettings/GetbreakcodeResponse")]
        string Getbreakcode(string accesstoken, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/CheckMasterData", ReplyAction="http://tempuri.org/ISettings/CheckMasterDataResponse")]
        string CheckMasterData();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetEmployeeNo", ReplyAction="http://tempuri.org/ISettings/GetEmployeeNoResponse")]
        System.Data.DataSet GetEmployeeNo(string Company, string EmployeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetActiveServiceCenter", ReplyAction="http://tempuri.org/ISettings/GetActiveServiceCenterResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceCenter[] GetActiveServiceCenter(string company, bool aciveFlag, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SetInactiveServiceCenter", ReplyAction="http://tempuri.org/ISettings/SetInactiveServiceCenterResponse")]
        void SetInactiveServiceCenter(pribeVik.ServiceTechManager.DataContracts.ServiceCenter[] InactiveServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetRoleDetails", ReplyAction="http://tempuri.org/ISettings/GetRoleDetailsResponse")]
        pribeVik.OrganisationManager.DataContracts.RoleDetails[] GetRoleDetails(pribeVik.OrganisationManager.DataContracts.Employee employee, string RoleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetFeaturesDetails", ReplyAction="http://tempuri.org/ISettings/GetFeaturesDetailsResponse")]
        System.Collections.Generic.Dictionary<string, bool> GetFeaturesDetails(string RoleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SaveFeaturesWithRole", ReplyAction="http://tempuri.org/ISettings/SaveFeaturesWithRoleResponse")]
        void SaveFeaturesWithRole(string RoleName, string RoleDesc, System.DateTime CreatedDate, System.DateTime ModifiedDate, string FeatureNames, bool isEdit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/DeleteRole", ReplyAction="http://tempuri.org/ISettings/DeleteRoleResponse")]
        void DeleteRole(string[] RoleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/UpdateExistingRole", ReplyAction="http://tempuri.org/ISettings/UpdateExistingRoleResponse")]
        void UpdateExistingRole();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SaveADUser", ReplyAction="http://tempuri.org/ISettings/SaveADUserResponse")]
        bool SaveADUser(string ADCheck, string LDAPPath, string ADUser, string ADpwd, string LDAPValidateBy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetADData", ReplyAction="http://tempuri.org/ISettings/GetADDataResponse")]
        System.Collections.Generic.Dictionary<string, string> GetADData();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SaveADGroups", ReplyAction="http://tempuri.org/ISettings/SaveADGroupsResponse")]
        void SaveADGroups(string ADGroupsName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetADGroups", ReplyAction="http://tempuri.org/ISettings/GetADGroupsResponse")]
        System.Data.DataSet GetADGroups();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SetAllServiceCenterSettings", ReplyAction="http://tempuri.org/ISettings/SetAllServiceCenterSettingsResponse")]
        void SetAllServiceCenterSettings(string Company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetTravelDetails", ReplyAction="http://tempuri.org/ISettings/GetTravelDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.TravelDetails GetTravelDetails(string accesstoken, string company, string DataLanguage, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetTravelSetting", ReplyAction="http://tempuri.org/ISettings/GetTravelSettingResponse")]
        pribeVik.ServiceTechManager.DataContracts.TravelDetails GetTravelSetting(string company, string ServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SaveTravelDetails", ReplyAction="http://tempuri.org/ISettings/SaveTravelDetailsResponse")]
        bool SaveTravelDetails(string Company, string ServiceCenter, bool IsMOWHours, bool IsMOWMiles, pribeVik.ServiceTechManager.DataContracts.TravelDetails travelDetails);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/CheckTaskRunningStatus", ReplyAction="http://tempuri.org/ISettings/CheckTaskRunningStatusResponse")]
        bool CheckTaskRunningStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SaveBreakCode", ReplyAction="http://tempuri.org/ISettings/SaveBreakCodeResponse")]
        bool SaveBreakCode(string Breakcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/ValidateToken", ReplyAction="http://tempuri.org/ISettings/ValidateTokenResponse")]
        bool ValidateToken(System.DateTime TokenTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SaveConfigurationSetup", ReplyAction="http://tempuri.org/ISettings/SaveConfigurationSetupResponse")]
        bool SaveConfigurationSetup(System.Collections.Generic.Dictionary<string, string> configurations);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetDateFormat", ReplyAction="http://tempuri.org/ISettings/GetDateFormatResponse")]
        System.Collections.Generic.Dictionary<string, string> GetDateFormat();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetAllTomTomMasterData", ReplyAction="http://tempuri.org/ISettings/GetAllTomTomMasterDataResponse")]
        DataContracts.Settings.TomTomMasterData[] GetAllTomTomMasterData(string accesstoken, string EmployeeNo, string CultureID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetAppVersions", ReplyAction="http://tempuri.org/ISettings/GetAppVersionsResponse")]
        DataContracts.Settings.AppVersionData[] GetAppVersions(string AppPlatform, bool IsActive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetApplicationConfiguration", ReplyAction="http://tempuri.org/ISettings/GetApplicationConfigurationResponse")]
        pribeVik.ServiceTechManager.DataContracts.MasterConfig[] GetApplicationConfiguration(string searchText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetApplicationVersions", ReplyAction="http://tempuri.org/ISettings/GetApplicationVersionsResponse")]
        pribeVik.ServiceTechManager.DataContracts.AppVersion[] GetApplicationVersions(string searchText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/AddApplicationConfiguration", ReplyAction="http://tempuri.org/ISettings/AddApplicationConfigurationResponse")]
        int AddApplicationConfiguration(int ConfigurationId, string masterKey, string masterValue, string CreatedBy, string EntityType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/ApplicationVersionCRUD", ReplyAction="http://tempuri.org/ISettings/ApplicationVersionCRUDResponse")]
        int ApplicationVersionCRUD(string appVersionID, string appPlatForm, string VersionId, string BuildNo, string IsActive, string UpdateWarn, string UpdateManDate, string VersionMismatch, string DownLoadURL, string CreatedBy, string EntityType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SaveMasterConfig", ReplyAction="http://tempuri.org/ISettings/SaveMasterConfigResponse")]
        int SaveMasterConfig(System.Collections.Generic.Dictionary<string, string> masterconfigs, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetAzureKVSetup", ReplyAction="http://tempuri.org/ISettings/GetAzureKVSetupResponse")]
        DataContracts.Settings.KeyVaultInfo GetAzureKVSetup(string accesstoken, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/SaveAzureKVSetup", ReplyAction="http://tempuri.org/ISettings/SaveAzureKVSetupResponse")]
        bool SaveAzureKVSetup(string accesstoken, string employeeNo, bool enableKeyVault, string keyValueUrl, string clientId, string clientSecret, string tenantId, string createdBy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/GetWebConfigs", ReplyAction="http://tempuri.org/ISettings/GetWebConfigsResponse")]
        System.Collections.Generic.Dictionary<string, string> GetWebConfigs();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISettings/RefreshAllConfigs", ReplyAction="http://tempuri.org/ISettings/RefreshAllConfigsResponse")]
        void RefreshAllConfigs();
    }
}

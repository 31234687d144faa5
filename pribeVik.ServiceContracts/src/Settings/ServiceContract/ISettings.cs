using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DataContracts.Settings;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings.DataContracts;

namespace pribeVik.Settings.ServiceContract
{
    /// <summary>
    /// Settings, master data and configuration, implemented by SettingsService.
    /// </summary>
    [ServiceContract]
    public interface ISettings
    {
        /// <summary>
        /// Gets the current time employee time zone.
        /// </summary>
        [OperationContract]
        DateTime GetCurrentTimeEmployeeTimeZone(string timeZone, string employeeNo, string company, string serviceCenter);

        /// <summary>
        /// Gets the employee current time.
        /// </summary>
        [OperationContract]
        string GetEmployeeCurrentTime(string timeZone, string employeeNo, string company, string serviceCenter);

        /// <summary>
        /// Gets the settings.
        /// </summary>
        [OperationContract]
        pribeVik.Settings.DataContracts.Settings GetSettings();

        /// <summary>
        /// Gets the service centers.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetServiceCenters(string companyName);

        /// <summary>
        /// Gets the erp culture identifier.
        /// </summary>
        [OperationContract]
        ERPCultureInfo[] GetERPCultureID();

        /// <summary>
        /// Gets the cont mapp by key.
        /// </summary>
        [OperationContract]
        string GetContMappByKey(string DictKey);

        /// <summary>
        /// Gets the companies settings.
        /// </summary>
        [OperationContract]
        Dictionary<string, CompanyParameters> GetCompaniesSettings();

        /// <summary>
        /// Gets the company settings.
        /// </summary>
        [OperationContract]
        CompanyParameters GetCompanySettings(string DictKey);

        /// <summary>
        /// Gets the service centers settings.
        /// </summary>
        [OperationContract]
        Dictionary<string, ServiceCenterParameters> GetServiceCentersSettings();

        /// <summary>
        /// Gets the service center settings.
        /// </summary>
        [OperationContract]
        ServiceCenterParameters GetServiceCenterSettings(string accesstoken, string DictKey, string EmployeeNo);

        /// <summary>
        /// Gets the apps settings.
        /// </summary>
        [OperationContract]
        Dictionary<string, CompanyParameters> GetAppsSettings();

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        [OperationContract]
        CompanyParameters GetAppSettings(string DictKey);

        /// <summary>
        /// Gets the configured companies.
        /// </summary>
        [OperationContract]
        string[] GetConfiguredCompanies();

        /// <summary>
        /// Gets the cultures.
        /// </summary>
        [OperationContract]
        Dictionary<int, string> GetCultures();

        /// <summary>
        /// Gets the ir data cultures.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetERPDataCultures();

        /// <summary>
        /// Gets the culture information.
        /// </summary>
        [OperationContract]
        string GetCultureInfo(int cultureID, string key);

        /// <summary>
        /// Gets all culture information.
        /// </summary>
        [OperationContract]
        CustomeCultureInfo[] GetAllCultureInfo(int cultureID);

        /// <summary>
        /// Gets the master configuration.
        /// </summary>
        [OperationContract]
        string GetMasterConfiguration(string Company, string ServiceCentre, string EmployeeNumber, string password, string EmployeeName, string E_Employeenumber);

        /// <summary>
        /// Getbreakcodes the specified accesstoken.
        /// </summary>
        [OperationContract]
        string Getbreakcode(string accesstoken, string EmployeeNo);

        /// <summary>
        /// Checks the master data.
        /// </summary>
        [OperationContract]
        string CheckMasterData();

        /// <summary>
        /// Gets the employee no.
        /// </summary>
        [OperationContract]
        DataSet GetEmployeeNo(string Company, [MessageParameter(Name = "EmployeeNo")] string EmployeNo, string DataLanguage);

        /// <summary>
        /// Gets the active service center.
        /// </summary>
        [OperationContract]
        List<ServiceCenter> GetActiveServiceCenter(string company, bool aciveFlag, [MessageParameter(Name = "DataLanguage")] string dataLanguage);

        /// <summary>
        /// Sets the inactive service center.
        /// </summary>
        [OperationContract]
        void SetInactiveServiceCenter(List<ServiceCenter> InactiveServiceCenter);

        /// <summary>
        /// Gets the role details.
        /// </summary>
        [OperationContract]
        List<RoleDetails> GetRoleDetails(Employee employee, string RoleName);

        /// <summary>
        /// Gets the features details.
        /// </summary>
        [OperationContract]
        Dictionary<string, bool> GetFeaturesDetails(string RoleName);

        /// <summary>
        /// Saves the features with role.
        /// </summary>
        [OperationContract]
        void SaveFeaturesWithRole(string RoleName, string RoleDesc, DateTime CreatedDate, DateTime ModifiedDate, string FeatureNames, bool isEdit);

        /// <summary>
        /// Deletes the role.
        /// </summary>
        [OperationContract]
        void DeleteRole(string[] RoleName);

        /// <summary>
        /// Updates the existing role.
        /// </summary>
        [OperationContract]
        void UpdateExistingRole();

        /// <summary>
        /// Saves the AD user.
        /// </summary>
        [OperationContract]
        bool SaveADUser(string ADCheck, string LDAPPath, string ADUser, string ADpwd, string LDAPValidateBy);

        /// <summary>
        /// Gets all ad data.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetADData();

        /// <summary>
        /// Saves the AD groups.
        /// </summary>
        [OperationContract]
        void SaveADGroups(string ADGroupsName);

        /// <summary>
        /// Gets the ad groups.
        /// </summary>
        [OperationContract]
        DataSet GetADGroups();

        /// <summary>
        /// Sets all service center settings.
        /// </summary>
        [OperationContract]
        void SetAllServiceCenterSettings(string Company);

        /// <summary>
        /// Gets the travel details.
        /// </summary>
        [OperationContract]
        TravelDetails GetTravelDetails(string accesstoken, string company, string DataLanguage, string EmployeeNo);

        /// <summary>
        /// Gets the travel setting.
        /// </summary>
        [OperationContract]
        TravelDetails GetTravelSetting(string company, string ServiceCenter);

        /// <summary>
        /// Saves the travel details.
        /// </summary>
        [OperationContract]
        bool SaveTravelDetails(string Company, string ServiceCenter, bool IsMOWHours, bool IsMOWMiles, TravelDetails travelDetails);

        /// <summary>
        /// Checks the status of the task running.
        /// </summary>
        [OperationContract]
        bool CheckTaskRunningStatus();

        /// <summary>
        /// Saves the code of the break.
        /// </summary>
        [OperationContract]
        bool SaveBreakCode(string Breakcode);

        /// <summary>
        /// Validates the token.
        /// </summary>
        [OperationContract]
        bool ValidateToken(DateTime TokenTime);

        /// <summary>
        /// Saves the configuration setup.
        /// </summary>
        [OperationContract]
        bool SaveConfigurationSetup(Dictionary<string, string> configurations);

        /// <summary>
        /// Gets the date format.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetDateFormat();

        /// <summary>
        /// Gets all tom tom master data.
        /// </summary>
        [OperationContract]
        TomTomMasterData[] GetAllTomTomMasterData(string accesstoken, string EmployeeNo, string CultureID);

        /// <summary>
        /// Gets the application versions.
        /// </summary>
        [OperationContract]
        AppVersionData[] GetAppVersions(string AppPlatform, bool IsActive);

        /// <summary>
        /// Gets the application configuration.
        /// </summary>
        [OperationContract]
        MasterConfig[] GetApplicationConfiguration(string searchText);

        /// <summary>
        /// Gets the application versions.
        /// </summary>
        [OperationContract]
        AppVersion[] GetApplicationVersions(string searchText);

        /// <summary>
        /// Adds the application configuration.
        /// </summary>
        [OperationContract]
        int AddApplicationConfiguration(int ConfigurationId, string masterKey, string masterValue, string CreatedBy, string EntityType);

        /// <summary>
        /// Applications the version crud.
        /// </summary>
        [OperationContract]
        int ApplicationVersionCRUD(string appVersionID, string appPlatForm, string VersionId, string BuildNo, string IsActive, string UpdateWarn, string UpdateManDate, string VersionMismatch, string DownLoadURL, string CreatedBy, string EntityType);

        /// <summary>
        /// Saves the master configuration.
        /// </summary>
        [OperationContract]
        int SaveMasterConfig(Dictionary<string, string> masterconfigs, string employeeNo);

        /// <summary>
        /// Gets the azure kv setup.
        /// </summary>
        [OperationContract]
        KeyVaultInfo GetAzureKVSetup(string accesstoken, string employeeNo);

        /// <summary>
        /// Saves the azure kv setup.
        /// </summary>
        [OperationContract]
        bool SaveAzureKVSetup(string accesstoken, string employeeNo, bool enableKeyVault, string keyValueUrl, string clientId, string clientSecret, string tenantId, string createdBy);

        /// <summary>
        /// Gets the web configs.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetWebConfigs();

        /// <summary>
        /// Refreshes all configs.
        /// </summary>
        [OperationContract]
        void RefreshAllConfigs();
    }
}

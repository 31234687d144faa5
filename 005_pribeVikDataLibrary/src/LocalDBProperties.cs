using System;
using System.Data.SqlClient;
using System.Configuration;

namespace pribeVik.DataLibrary
{
    #region Class: LocalDBProperties
    /// <summary>
    /// This class holds the database object properties which is used to call Database Objects
    /// </summary>
    public static class LocalDBProperties
    {
        private static string DBOwner = string.Empty;
        private static string SPSuffix = string.Empty;
        private static string dbProvider = string.Empty;
        private static string eScheduler_SPSuffix = string.Empty;
        private static string ePriroRia_SPSuffix = string.Empty;
        /// <summary>
        /// Runs once, before the first member of the class is read. All values below are fixed for
        /// the life of the process, so a change to the config file is only seen after a restart.
        /// </summary>
        static LocalDBProperties()
        {
            // The reads run in this order, and the first failure stops the rest. For example, if
            // "SPSuffix" is missing, then DBOwner and both other suffixes also stay empty, even if
            // they are set in config.
            try
            {
                // If the "ConnectionString" entry is missing, reading ProviderName throws and
                // dbProvider stays empty. Every getter then takes its final else branch, which
                // gives the SQL Server form.
                dbProvider = ConfigurationManager.ConnectionStrings["ConnectionString"].ProviderName;
                // ToString on a missing key throws here, and the catch below hides it. A missing
                // suffix then builds names that end in a bare underscore, such as
                // "[dbo].[pribeVik_Shift_Get_]".
                SPSuffix = ConfigurationManager.AppSettings["SPSuffix"].ToString();
                DBOwner = ConfigurationManager.AppSettings["DBOwner"].ToString();
                // This suffix is used only by the eScheduler_ and usp_eInfra_ procedure names.
                eScheduler_SPSuffix = ConfigurationManager.AppSettings["eScheduler_SPSuffix"].ToString();
                // This suffix is used only by the ePriroRia_ procedure names.
                ePriroRia_SPSuffix = ConfigurationManager.AppSettings["ePriroRia_SPSuffix"].ToString();
            }
            catch
            {
                // do nothing
            }
        }

        #region Stored Procedures
        /// <summary>
        /// Every procedure property below follows one rule. With SqlClient, or with any
        /// unrecognised provider, the result is "[owner].[name_suffix]". For example, with owner
        /// "dbo" and suffix "v2" this gives "[dbo].[pribeVik_SaveDeviceTokenDetails_v2]". With
        /// DB2, owner, name and suffix are joined with nothing between them and upper-cased.
        /// </summary>
        public static string SaveDeviceTokenDetails
        {
            get
            {
                // String.Equals here is ordinal and case-sensitive. A provider name that differs
                // only in case, such as "system.data.sqlclient", is not matched and falls through
                // to the else branch.
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveDeviceTokenDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveDeviceTokenDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveDeviceTokenDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_USERFORVC
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetUsersForVC_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetUsersForVC_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetUsersForVC_" + SPSuffix + "]";
            }
        }

        public static string GET_HISTORYFORVC
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetHistoryForVC_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetHistoryForVC_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetHistoryForVC_" + SPSuffix + "]";
            }
        }

        public static string GET_FOREMENFORVC
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetForemenForVC_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetForemenForVC_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetForemenForVC_" + SPSuffix + "]";
            }
        }
        /// <summary>
        /// This name uses the eScheduler prefix and eScheduler_SPSuffix, not SPSuffix. It changes
        /// only when "eScheduler_SPSuffix" is changed in config.
        /// </summary>
        public static string GET_DISPATCHERFORVC
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_GetUsersForVC_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_GetUsersForVC_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_GetUsersForVC_" + eScheduler_SPSuffix + "]";
            }
        }
        public static string GET_ISDISPATCHER_EXIST_FORVC
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_CheckDispatcherExist_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_CheckDispatcherExist_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_CheckDispatcherExist_" + SPSuffix + "]";
            }
        }

        public static string SAVE_CALLHISTORY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveCallHistory_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveCallHistory_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveCallHistory_" + SPSuffix + "]";
            }
        }

        /// <summary>
        /// Every Param_ property follows one rule. SqlClient and unknown providers get the name
        /// with a leading "@". DB2 gets the bare name. Callers must take parameter names from here
        /// so that they match the provider in use.
        /// </summary>
        public static string Param_ResourceId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ResourceId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ResourceId";
                else
                    return "@ResourceId";
            }
        }

        public static string GET_DEVICEID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetDevice_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetDevice_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetDevice_" + SPSuffix + "]";
            }
        }

        public static string pribeVik_MasterConfigurations
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_MasterConfigurations_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_MasterConfigurations_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_MasterConfigurations_" + SPSuffix + "]";
            }
        }

        public static string pribeVik_CheckMasterConfiguration
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_CheckMasterConfiguration_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_CheckMasterConfiguration_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_CheckMasterConfiguration_" + SPSuffix + "]";
            }
        }

        public static string GET_EMP_ERPDATA_LANG
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_Get_ERPDataLang_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_Get_ERPDataLang_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_Get_ERPDataLang_" + SPSuffix + "]";
            }
        }



        /// <summary>
        /// This name is built with ePriroRia_SPSuffix, so it follows the "ePriroRia_SPSuffix"
        /// config key.
        /// </summary>
        public static string GET_NOTIF_TEMPLATE_SETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[ePriroRia_GetNotificationTemplateSetup_" + ePriroRia_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "ePriroRia_GetNotificationTemplateSetup_" + ePriroRia_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[ePriroRia_GetNotificationTemplateSetup_" + ePriroRia_SPSuffix + "]";
            }
        }

        public static string GetIxberiaDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetIxberiaDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetIxberiaDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetIxberiaDetails_" + SPSuffix + "]";
            }
        }

        public static string GetAllIxberiaDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllIxberiaDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllIxberiaDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllIxberiaDetails_" + SPSuffix + "]";
            }
        }

        public static string GetIxberiaUserSessionDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Ixberia_UserSessionDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Ixberia_UserSessionDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Ixberia_UserSessionDetails_" + SPSuffix + "]";
            }
        }

        public static string GetIxberiaManufacturerList
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Ixberia_GetManufacturerList_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Ixberia_GetManufacturerList_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Ixberia_GetManufacturerList_" + SPSuffix + "]";
            }
        }
        public static string SaveIxberiaUserSession
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Ixberia_SaveUserSession_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Ixberia_SaveUserSession_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Ixberia_SaveUserSession_" + SPSuffix + "]";
            }
        }

        public static string SaveUpdateIxberiaSetupDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveUpdateIxberiaSetupDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveUpdateIxberiaSetupDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveUpdateIxberiaSetupDetails_" + SPSuffix + "]";
            }
        }

        public static string DeleteIxberiaSetupDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_DeleteIxberiaDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_DeleteIxberiaDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_DeleteIxberiaDetails_" + SPSuffix + "]";
            }
        }
        public static string GetCompanieswithEmployeeNumber
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCompanieswithEmployeeNumber_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCompanieswithEmployeeNumber_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCompanieswithEmployeeNumber_" + SPSuffix + "]";
            }
        }

        public static string GetServiceCenterwithEmployeeNoandCompany
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceCenterwithEmployeeNoandCompany_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceCenterwithEmployeeNoandCompany_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceCenterwithEmployeeNoandCompany_" + SPSuffix + "]";
            }
        }

        /// <summary>
        /// This name is built with eScheduler_SPSuffix.
        /// </summary>
        public static string SaveEmployeeLocation
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_SaveEmployeeLocation_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_SaveEmployeeLocation_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_SaveEmployeeLocation_" + eScheduler_SPSuffix + "]";
            }
        }
        public static string GET_MATCHING_LABOR_TIMERECORD
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetMatchingLaborTimeRecord_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetMatchingLaborTimeRecord_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetMatchingLaborTimeRecord_" + SPSuffix + "]";
            }
        }
        //valodate employee
        public static string EMPLOYEE_VALIDATE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_Validate_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_Validate_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_Validate_" + SPSuffix + "]";
            }
        }
        public static string UPDATE_PASSWORD
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_UpdatePassword_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_UpdatePassword_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_UpdatePassword_" + SPSuffix + "]";
            }
        }
        public static string CHANGE_THEME
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ChangeTheme_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ChangeTheme_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ChangeTheme_" + SPSuffix + "]";
            }
        }
        public static string SAVELOGIN_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveLoginDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveLoginDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveLoginDetails_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_LOGOUT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_Logout_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_Logout_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_Logout_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GETALL
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_GetAll_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_GetAll_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_GetAll_" + SPSuffix + "]";
            }
        }

        public static string EMPLOYEE_GETALLTECHSTATUS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_TechStatusFilter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_TechStatusFilter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_TechStatusFilter_" + SPSuffix + "]";
            }
        }
        /// <summary>
        /// This returns the same procedure as EMPLOYEE_GETALL. Both names resolve to
        /// pribeVik_Employee_GetAll.
        /// </summary>
        public static string EMPLOYEE_GETALL_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_GetAll_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_GetAll_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_GetAll_" + SPSuffix + "]";
            }
        }

        public static string GETACTIVE_EMPLOYEES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetActiveEmployees_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetActiveEmployees_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetActiveEmployees_" + SPSuffix + "]";
            }
        }

        public static string GETACTIVE_SEARCH_EMPLOYEES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SearchedEmployees_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SearchedEmployees_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SearchedEmployees_" + SPSuffix + "]";
            }
        }

        public static string GETEmployee_AlltimeZone
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_AllTimezone_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_AllTimezone_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_AllTimezone_" + SPSuffix + "]";
            }
        }

        /// <summary>
        /// This procedure name has no suffix in any branch, so SPSuffix does not affect it.
        /// </summary>
        public static string ManageViewNLog
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ManageViewNLog]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ManageViewNLog").ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ManageViewNLog]";
            }
        }

        /// <summary>
        /// This procedure name has no suffix in any branch, so SPSuffix does not affect it.
        /// </summary>
        public static string ManageViewNLogByID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetNlogByID]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetNlogByID").ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetNlogByID]";
            }
        }

        public static string GetTechnicianID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTechnicainID_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTechnicainID_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTechnicainID_" + SPSuffix + "]";
            }
        }
        public static string DeleteAccessToken
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_DeleteAccessToken_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_DeleteAccessToken_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_DeleteAccessToken_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_Get_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_Get_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_Get_" + SPSuffix + "]";
            }
        }
        public static string AutoClockOutEmployee_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAutoClockoutEmployees_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAutoClockoutEmployees_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAutoClockoutEmployees_" + SPSuffix + "]";
            }
        }

        public static string EMPLOYEE_GET_SHIFT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_GetShift_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_GetShift_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_GetShift_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_IMPORT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_Import_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_Import_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_Import_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_UPDATE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_Update_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_Update_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_Update_" + SPSuffix + "]";
            }
        }
        public static string GET_ACCESS_RIGHTS_BY_ROLE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAccessRightsByRole_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAccessRightsByRole_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAccessRightsByRole_" + SPSuffix + "]";
            }
        }

        public static string SAVE_ACCESS_RIGHTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveAccessRights_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveAccessRights_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveAccessRights_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEES_FOR_AUTO_MEAL_BREAK
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForAutoMealBreak_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeesForAutoMealBreak_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForAutoMealBreak_" + SPSuffix + "]";
            }
        }
        public static string SHIFT_GETALL
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Shift_GetAll_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Shift_GetAll_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Shift_GetAll_" + SPSuffix + "]";
            }
        }
        public static string SHIFT_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Shift_Get_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Shift_Get_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Shift_Get_" + SPSuffix + "]";
            }
        }
        public static string SHIFT_SAVE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Shift_Save_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Shift_Save_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Shift_Save_" + SPSuffix + "]";
            }
        }
        /// <summary>
        /// This resolves to the same Shift_Save procedure as SHIFT_SAVE. Insert and update go
        /// through one procedure.
        /// </summary>
        public static string SHIFT_UPDATE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Shift_Save_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Shift_Save_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Shift_Save_" + SPSuffix + "]";
            }
        }
        public static string SHIFT_DELETE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Shift_Delete_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Shift_Delete_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Shift_Delete_" + SPSuffix + "]";
            }
        }
        public static string BREAK_GET_ALL
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Break_GetAll_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Break_GetAll_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Break_GetAll_" + SPSuffix + "]";
            }
        }
        public static string BREAKBYSHIFT_GET_ALL
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_BreakByShift_GetAll_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_BreakByShift_GetAll_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_BreakByShift_GetAll_" + SPSuffix + "]";
            }
        }
        public static string BREAK_SAVE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Break_Save_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Break_Save_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Break_Save_" + SPSuffix + "]";
            }
        }
        public static string BREAK_DELETE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Break_Delete_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Break_Delete_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Break_Delete_" + SPSuffix + "]";
            }
        }

        public static string BREAK_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Break_Get_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Break_Get_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Break_Get_" + SPSuffix + "]";
            }
        }

        public static string SHIFTMASTER_GETALL
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ShiftMaster_GetAll_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ShiftMaster_GetAll_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ShiftMaster_GetAll_" + SPSuffix + "]";
            }
        }

        public static string VALIDATE_LABOR_ENTRY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ValidateTimeLogEntry_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ValidateTimeLogEntry_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ValidateTimeLogEntry_" + SPSuffix + "]";
            }
        }
        public static string TASK_MANAGE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Task_Manage_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Task_Manage_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Task_Manage_" + SPSuffix + "]";
            }
        }

        public static string SEGMENTGRID_COLUMNORDER_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SegmentGridColumnOrder_Get_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SegmentGridColumnOrder_Get_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SegmentGridColumnOrder_Get_" + SPSuffix + "]";
            }
        }

        public static string SAVE_ORDER_AND_VISIBILITY_OF_GRIDCOLUMN
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveOrderAndVisibilityOfGridColumn_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveOrderAndVisibilityOfGridColumn_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveOrderAndVisibilityOfGridColumn_" + SPSuffix + "]";
            }
        }
        public static string CHECKCLOCKINSERVICETECH
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_CheckClockinpribeVik_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_CheckClockinpribeVik_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_CheckClockinpribeVik_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_InsertAnnotationdetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_InsertAnnotationdetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_InsertAnnotationdetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_InsertAnnotationdetails_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_SaveFilesdetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveFilesdetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveFilesdetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveFilesdetails_" + SPSuffix + "]";
            }
        }

        public static string pribeVik_SaveTraveldetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveTraveldetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveTraveldetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveTraveldetails_" + SPSuffix + "]";
            }
        }


        public static string pribeVik_GetAnnotationdetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAnnotationdetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAnnotationdetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAnnotationdetails_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_GetFilesDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetFilesdetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetFilesdetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetFilesdetails_" + SPSuffix + "]";
            }
        }

        public static string pribeVik_CheckRoleofEmployee
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_CheckRoleofEmployee_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_CheckRoleofEmployee_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_CheckRoleofEmployee_" + SPSuffix + "]";
            }
        }

        public static string pribeVik_GetFilesDetailsbyFileId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetFilesdetailsbyFileId_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetFilesdetailsbyFileId_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetFilesdetailsbyFileId_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_GetSOSAction
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSOSAction_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSOSAction_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSOSAction_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_LockSOS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_LockSOS_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_LockSOS_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_LockSOS_" + SPSuffix + "]";
            }
        }
        /// <summary>
        /// The property name and the procedure name differ. This calls
        /// pribeVik_GetSegmentLevelPercentage.
        /// </summary>
        public static string pribeVik_GetSOSPercentage
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSegmentLevelPercentage_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSegmentLevelPercentage_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSegmentLevelPercentage_" + SPSuffix + "]";
            }
        }
        public static string GET_STATUS_FOR_SERVICEORDER_SEGMENT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetStatusForServiceOrderSegment_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetStatusForServiceOrderSegment_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetStatusForServiceOrderSegment_" + SPSuffix + "]";
            }
        }
        public static string TASK_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Task_Get_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Task_Get_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Task_Get_" + SPSuffix + "]";
            }
        }

        public static string TASK_GET_GENERIC
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Task_GetGeneric_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Task_GetGeneric_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Task_GetGeneric_" + SPSuffix + "]";
            }
        }

        public static string TASK_GET_ACTIVE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Task_GetActive_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Task_GetActive_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Task_GetActive_" + SPSuffix + "]";
            }
        }

        public static string TASK_GET_LAST_ACTIVE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Task_GetLastActive_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Task_GetLastActive_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Task_GetLastActive_" + SPSuffix + "]";
            }
        }

        public static string TASK_SAVE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Task_Save_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Task_Save_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Task_Save_" + SPSuffix + "]";
            }
        }

        public static string TASK_DELETE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Task_Delete_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Task_Delete_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Task_Delete_" + SPSuffix + "]";
            }
        }
        public static string SETTINGS_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Settings_Get_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Settings_Get_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Settings_Get_" + SPSuffix + "]";
            }
        }

        public static string SETTINGS_SAVE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Settings_Save_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Settings_Save_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Settings_Save_" + SPSuffix + "]";
            }
        }

        public static string COMPANY_GETPARAMETERS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Company_GetParameters_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Company_GetParameters_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Company_GetParameters_" + SPSuffix + "]";
            }
        }

        public static string THEMES_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Themes_Get_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Themes_Get_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Themes_Get_" + SPSuffix + "]";
            }
        }
        public static string GET_CONTENT_MAPPINGS_BY_CULTURE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetContentMappingsByCulture_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetContentMappingsByCulture_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetContentMappingsByCulture_" + SPSuffix + "]";
            }
        }
        public static string SAVE_MACHINE_DEFAULT_SERVICECENTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveMachineDefaultServiceCenter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveMachineDefaultServiceCenter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveMachineDefaultServiceCenter_" + SPSuffix + "]";
            }
        }
        public static string Param_ResourceKey
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ResourceKey";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ResourceKey";
                else
                    return "@ResourceKey";
            }
        }

        public static string Param_ResourceValue
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ResourceValue";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ResourceValue";
                else
                    return "@ResourceValue";
            }
        }
        public static string GET_DEFAULT_COMPANY_SERVICECENTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetDefaultCompanyServiceCenter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetDefaultCompanyServiceCenter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetDefaultCompanyServiceCenter_" + SPSuffix + "]";
            }
        }
        public static string GET_CULTURES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCultures_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCultures_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCultures_" + SPSuffix + "]";
            }
        }

        public static string GET_CULTURE_INFO
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCultureInfo_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCultureInfo_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCultureInfo_" + SPSuffix + "]";
            }
        }
        public static string GET_CULTURE_INFO_WITH_ALLDATA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCultureInfoWithAllData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCultureInfoWithAllData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCultureInfoWithAllData_" + SPSuffix + "]";
            }
        }


        public static string GET_MONTHLYORDER_FROM_SERVICECENTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetMappedMonthlyOrderfromSC_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetMappedMonthlyOrderfromSC_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetMappedMonthlyOrderfromSC_" + SPSuffix + "]";
            }
        }

        public static string SAVE_SEGMENT_TEXTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveSegmentTexts_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveSegmentTexts_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveSegmentTexts_" + SPSuffix + "]";
            }
        }
        public static string GET_CONFIG_FOR_SEGMENT_TEXT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetConfigForSegmentText_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetConfigForSegmentText_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetConfigForSegmentText_" + SPSuffix + "]";
            }
        }

        public static string SAVE_CONFIG_FOR_TEXT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveConfigForText_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveConfigForText_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveConfigForText_" + SPSuffix + "]";
            }
        }

        public static string GET_SEGMENT_TEXTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSegmentTexts_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSegmentTexts_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSegmentTexts_" + SPSuffix + "]";
            }
        }

        public static string GET_EMPLOYEE_ACTIONS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeActions_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeeActions_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeActions_" + SPSuffix + "]";
            }
        }

        public static string GET_ACCESS_MODE_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAccessModeDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAccessModeDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAccessModeDetails_" + SPSuffix + "]";
            }
        }

        public static string EMPLOYEE_GETALL_AUTOCOMPLETE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_GetAll_AutoComplete_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_GetAll_AutoComplete_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_GetAll_AutoComplete_" + SPSuffix + "]";
            }
        }

        public static string GET_EMPLOYEE_RIGHTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeRights_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeeRights_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeRights_" + SPSuffix + "]";
            }
        }

        public static string EMPLOYEE_GETALL_SERVICETECH
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_GetAll_ServiceTech_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_GetAll_ServiceTech_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_GetAll_ServiceTech_" + SPSuffix + "]";
            }
        }
        public static string UPDATE_ACCESSMODE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_UpdateAccessMode_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_UpdateAccessMode_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_UpdateAccessMode_" + SPSuffix + "]";
            }
        }
        public static string SAVE_INACTIVE_SERVICECENTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveInactiveServiceCenter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveInactiveServiceCenter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveInactiveServiceCenter_" + SPSuffix + "]";
            }
        }

        public static string GET_INACTIVE_SERVICECENTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetInactiveServiceCenter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetInactiveServiceCenter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetInactiveServiceCenter_" + SPSuffix + "]";
            }
        }
        public static string GET_ROLE_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetRoleDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetRoleDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetRoleDetails_" + SPSuffix + "]";
            }
        }
        public static string DELETE_ROLE_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_DeleteRoleDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_DeleteRoleDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_DeleteRoleDetails_" + SPSuffix + "]";
            }
        }
        public static string Update_Existing_Role
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_UpdateRoleofExistingEmployee_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_UpdateRoleofExistingEmployee_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_UpdateRoleofExistingEmployee_" + SPSuffix + "]";
            }
        }
        /// <summary>
        /// The property name and the procedure name differ. This calls pribeVik_GetRolesRights.
        /// </summary>
        public static string GET_FEATURES_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetRolesRights_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetRolesRights_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetRolesRights_" + SPSuffix + "]";
            }
        }
        /// <summary>
        /// This calls pribeVik_SaveRoles.
        /// </summary>
        public static string SAVE_ROLES_RIGHTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveRoles_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveRoles_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveRoles_" + SPSuffix + "]";
            }
        }
        public static string SAVEADUSER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveADUser_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveADUser_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveADUser_" + SPSuffix + "]";
            }
        }

        public static string SAVE_TRAVEL_SETTING
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveTravelSetting_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveTravelSetting_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveTravelSetting_" + SPSuffix + "]";
            }
        }

        public static string RUNNINGTASK_STATUS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_TaskRunnigStatus_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_TaskRunnigStatus_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_TaskRunnigStatus_" + SPSuffix + "]";
            }
        }

        public static string SAVE_BREAKCODE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveBreakTaskCode_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveBreakTaskCode_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveBreakTaskCode_" + SPSuffix + "]";
            }
        }

        public static string SAVE_WORKPROGRESS_SETTING
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveWorkProgressSetting_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveWorkProgressSetting_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveWorkProgressSetting_" + SPSuffix + "]";
            }
        }

        /// <summary>
        /// This name uses the usp_eInfra prefix together with eScheduler_SPSuffix.
        /// </summary>
        public static string SAVE_WORKPROGRESS_SETTING_SCHEDULAR
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[usp_eInfra_Admin_AppSettings_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "usp_eInfra_Admin_AppSettings_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[usp_eInfra_Admin_AppSettings_" + eScheduler_SPSuffix + "]";
            }
        }
        /// <summary>
        /// This name is built with ePriroRia_SPSuffix.
        /// </summary>
        public static string SAVE_WORKPROGRESS_SETTING_EPRIRORIA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[ePriroRia_UpdateAutoWorkProgress_" + ePriroRia_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "ePriroRia_UpdateAutoWorkProgress_" + ePriroRia_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[ePriroRia_UpdateAutoWorkProgress_" + ePriroRia_SPSuffix + "]";
            }
        }

        public static string SAVE_SIGNOFFREPORTSETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveSignoffReportSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveSignoffReportSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveSignoffReportSetup_" + SPSuffix + "]";
            }
        }
        public static string SAVE_CONFIGURATIONSETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveConfigurationSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveConfigurationSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveConfigurationSetup_" + SPSuffix + "]";
            }
        }
        public static string SAVE_SEGMENTTEXTSETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveSegmentTextSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveSegmentTextSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveSegmentTextSetup_" + SPSuffix + "]";
            }
        }
        public static string SAVE_SEGMENTTEXTCAPSSETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveSegmentTextCapsSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveSegmentTextCapsSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveSegmentTextCapsSetup_" + SPSuffix + "]";
            }
        }

        public static string SAVE_MWO_TRAVEL
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveMonthlyOrderTravel_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveMonthlyOrderTravel_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveMonthlyOrderTravel_" + SPSuffix + "]";
            }
        }

        public static string GETADDATA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetADData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetADData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetADData_" + SPSuffix + "]";
            }
        }
        public static string GET_TRAVEL_SETTING
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTravelSetting_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTravelSetting_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTravelSetting_" + SPSuffix + "]";
            }
        }
        public static string GET_BREAKCODE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetBreakCode_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetBreakCode_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetBreakCode_" + SPSuffix + "]";
            }
        }
        public static string SAVEADGROUPS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveADGroups_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveADGroups_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveADGroups_" + SPSuffix + "]";
            }
        }
        public static string GETADGROUPS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetADGroups_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetADGroups_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetADGroups_" + SPSuffix + "]";
            }
        }
        public static string GETAPPVERSIONS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAppVersions_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAppVersions_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAppVersions_" + SPSuffix + "]";
            }
        }
        public static string GETWORKPROGRESS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetWorkProgressSetting_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetWorkProgressSetting_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetWorkProgressSetting_" + SPSuffix + "]";
            }
        }
        public static string GETSIGNOFFREPORTSETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSignoffReportSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSignoffReportSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSignoffReportSetup_" + SPSuffix + "]";
            }
        }
        public static string GETCONFIGURATIONSETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetConfigrutionSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetConfigrutionSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetConfigrutionSetup_" + SPSuffix + "]";
            }
        }
        public static string GETDATEFORMAT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetDateFormat_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetDateFormat_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetDateFormat_" + SPSuffix + "]";
            }
        }
        public static string GETSEGMENTTEXTSETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSegmentTextSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSegmentTextSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSegmentTextSetup_" + SPSuffix + "]";
            }
        }
        public static string GETDISPLAYTIMESETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Get_DisplayDateTimeFormat_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Get_DisplayDateTimeFormat_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Get_DisplayDateTimeFormat_" + SPSuffix + "]";
            }
        }
        public static string GETASSIGNEDORDERDATESETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetDefaultAssignedOrderDateSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetDefaultAssignedOrderDateSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetDefaultAssignedOrderDateSetup_" + SPSuffix + "]";
            }
        }
        public static string GET_IsSegmentTextInCaps_SETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_IsSegmentTextInCapsSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_IsSegmentTextInCapsSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_IsSegmentTextInCapsSetup_" + SPSuffix + "]";
            }
        }
        public static string GET_TravelDelayGraceTime_SETUP
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTravelDelayGraceTimeSetup_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTravelDelayGraceTimeSetup_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTravelDelayGraceTimeSetup_" + SPSuffix + "]";
            }
        }

        public static string GETMAILSETTINGS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetMailSettings_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetMailSettings_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetMailSettings_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_AD
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_AD_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_AD_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_AD_" + SPSuffix + "]";
            }
        }

        public static string ADVALIDATE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Employee_ADValidate_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Employee_ADValidate_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Employee_ADValidate_" + SPSuffix + "]";
            }
        }
        public static string GET_TIMELOG_DATA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimelogData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimelogData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimelogData_" + SPSuffix + "]";
            }
        }

        public static string GET_SELECTED_TIMELOG_DATA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSelectedTimelogData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSelectedTimelogData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSelectedTimelogData_" + SPSuffix + "]";
            }
        }
        public static string DELETE_TIMELOG_DATA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_DeleteTimelogData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_DeleteTimelogData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_DeleteTimelogData_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_STATUS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_IsEmployeeActive_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_IsEmployeeActive_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_IsEmployeeActive_" + SPSuffix + "]";
            }
        }

        /// <summary>
        /// GET_SMSBODY, GET_EMAILBODY and GET_EMAILSUBJECT all resolve to the same
        /// eScheduler_GetSMSEMAILBody procedure. Any difference between them has to come from the
        /// parameters passed.
        /// </summary>
        public static string GET_SMSBODY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix + "]";
            }
        }

        public static string GET_EMAILBODY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix + "]";
            }
        }

        public static string GET_EMAILSUBJECT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_GetSMSEMAILBody_" + eScheduler_SPSuffix + "]";
            }
        }
        public static string GET_SMTPDETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_GetSMTPDetails_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_GetSMTPDetails_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_GetSMTPDetails_" + eScheduler_SPSuffix + "]";
            }
        }

        /// <summary>
        /// This name is built with ePriroRia_SPSuffix.
        /// </summary>
        public static string GET_EPriroRiaSMTPDETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[ePriroRia_GetSmtpDetails_" + ePriroRia_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "ePriroRia_GetSmtpDetails_" + ePriroRia_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[ePriroRia_GetSmtpDetails_" + ePriroRia_SPSuffix + "]";
            }
        }

        /// <summary>
        /// This name is built with ePriroRia_SPSuffix.
        /// </summary>
        public static string GET_GetMFASMTPDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[ePriroRia_Get_MFA_SMTPDetails_" + ePriroRia_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "ePriroRia_Get_MFA_SMTPDetails_" + ePriroRia_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[ePriroRia_Get_MFA_SMTPDetails_" + ePriroRia_SPSuffix + "]";
            }
        }

        /// <summary>
        /// This name is built with eScheduler_SPSuffix.
        /// </summary>
        public static string GET_SQSetting
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_ServiceQuoteSetting_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_ServiceQuoteSetting_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_ServiceQuoteSetting_" + eScheduler_SPSuffix + "]";
            }
        }
        /// <summary>
        /// This name is built with ePriroRia_SPSuffix.
        /// </summary>
        public static string GET_ePriroRiaSQSetting
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[ePriroRia_ServiceQuoteSetting_" + ePriroRia_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "ePriroRia_ServiceQuoteSetting_" + ePriroRia_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[ePriroRia_ServiceQuoteSetting_" + ePriroRia_SPSuffix + "]";
            }
        }
        public static string CheckIsTaskStartedEarlier
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_CheckIsTaskStartedEarlier_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_CheckIsTaskStartedEarlier_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_CheckIsTaskStartedEarlier_" + SPSuffix + "]";
            }
        }
        public static string UPDATE_SOS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_UpdateSOS_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_UpdateSOS_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_UpdateSOS_" + SPSuffix + "]";
            }
        }
        /// <summary>
        /// This name is built with eScheduler_SPSuffix.
        /// </summary>
        public static string SaveNotification
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_SaveNotification_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_SaveNotification_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_SaveNotification_" + eScheduler_SPSuffix + "]";
            }
        }
        public static string GET_EmployeeForTraceLog
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GET_EmployeeForTraceLog_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GET_EmployeeForTraceLog_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GET_EmployeeForTraceLog_" + SPSuffix + "]";
            }
        }

        public static string APPROVE_TIMELOG_DATA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Approve_TimeLog_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Approve_TimeLog_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Approve_TimeLog_" + SPSuffix + "]";
            }
        }

        public static string GET_EMPLOYEE_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmplpoyeeDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmplpoyeeDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmplpoyeeDetails_" + SPSuffix + "]";
            }
        }

        /// <summary>
        /// This procedure name has no suffix and uses the eJob prefix, so none of the suffix
        /// settings affect it.
        /// </summary>
        public static string SaveFileDetailsForJobs
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eJob_SaveFile]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eJob_SaveFile").ToUpper();
                else
                    return "[" + DBOwner + "].[eJob_SaveFile]";
            }
        }

        public static string UpdateIDMUploadStatus
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_UpdateIDMUploadStatus_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_UpdateIDMUploadStatus_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_UpdateIDMUploadStatus_" + SPSuffix + "]";
            }
        }

        public static string GetIDMUploadedCount
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetIDMUploadedCount_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetIDMUploadedCount_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetIDMUploadedCount_" + SPSuffix + "]";
            }
        }

        public static string UpdateIDMUploadedCount
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_UpdateIDMUploadedData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_UpdateIDMUploadedData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_UpdateIDMUploadedData_" + SPSuffix + "]";
            }
        }

        #endregion

        #region Parameters

        public static string Param_DeviceType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DeviceType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DeviceType";
                else
                    return "@DeviceType";
            }
        }

        public static string Param_DeviceToken
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DeviceToken";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DeviceToken";
                else
                    return "@DeviceToken";
            }
        }
        public static string Param_Ixberiadistributer
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Ixberiadistributer";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Ixberiadistributer";
                else
                    return "@Ixberiadistributer";
            }
        }
        public static string Param_IxberiaUserId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IxberiaUserId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IxberiaUserId";
                else
                    return "@IxberiaUserId";
            }
        }

        public static string Param_IxberiadistributerId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IxberiadistributerId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IxberiadistributerId";
                else
                    return "@IxberiadistributerId";
            }
        }
        public static string Param_DistributerPassword
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DistributerPassword";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DistributerPassword";
                else
                    return "@DistributerPassword";
            }
        }
        public static string Param_DistributercallbackUrl
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DistributercallbackUrl";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DistributercallbackUrl";
                else
                    return "@DistributercallbackUrl";
            }
        }


        public static string Param_Distributerid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Distributerid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Distributerid";
                else
                    return "@Distributerid";
            }
        }

        public static string Param_IxberiaCSSUrl
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IxberiaCSSUrl";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IxberiaCSSUrl";
                else
                    return "@IxberiaCSSUrl";
            }
        }

        public static string Param_UserSessionId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@UserSessionID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "UserSessionID";
                else
                    return "@UserSessionID";
            }
        }


        public static string Param_CompanyName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CompanyName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CompanyName";
                else
                    return "@CompanyName";
            }
        }

        public static string Param_EmployeeNumber
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EmployeeNumber";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EmployeeNumber";
                else
                    return "@EmployeeNumber";
            }
        }
        public static string Param_EmployeeCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EmployeeCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EmployeeCode";
                else
                    return "@EmployeeCode";
            }
        }

        public static string Param_Index
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Index";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Index";
                else
                    return "@Index";
            }
        }
        public static string Param_PageSize
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PageSize";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PageSize";
                else
                    return "@PageSize";
            }
        }
        public static string Param_Caller
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Caller";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Caller";
                else
                    return "@Caller";
            }
        }
        public static string Param_Receiver
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Receiver";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Receiver";
                else
                    return "@Receiver";
            }
        }
        public static string Param_CallerDeviceInfo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CallerDeviceInfo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CallerDeviceInfo";
                else
                    return "@CallerDeviceInfo";
            }
        }
        public static string Param_ReceiverDeviceInfo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ReceiverDeviceInfo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ReceiverDeviceInfo";
                else
                    return "@ReceiverDeviceInfo";
            }
        }
        public static string Param_CommunicationType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CommunicationType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CommunicationType";
                else
                    return "@CommunicationType";
            }
        }

        public static string Param_StrtTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@StartTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "StartTime";
                else
                    return "@StartTime";
            }
        }
        public static string Param_EnTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EndTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EndTime";
                else
                    return "@EndTime";
            }
        }
        public static string Param_Duration
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Duration";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Duration";
                else
                    return "@Duration";
            }
        }
        public static string Param_CommunicationID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CommunicationId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CommunicationId";
                else
                    return "@CommunicationId";
            }
        }

        public static string Param_Latitude
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Latitude";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Latitude";
                else
                    return "@Latitude";
            }
        }

        public static string Param_Longitude
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Longitude";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Longitude";
                else
                    return "@Longitude";
            }
        }

        public static string Param_StartTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@StartTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "StartTime";
                else
                    return "@StartTime";
            }
        }

        public static string Param_EndTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EndTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EndTime";
                else
                    return "@EndTime";
            }
        }

        public static string Param_EmployeeNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EmployeeNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EmployeeNo";
                else
                    return "@EmployeeNo";
            }
        }
        public static string Param_TimeLogID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TimeLogID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TimeLogID";
                else
                    return "@TimeLogID";
            }
        }
        public static string Param_TaskStatus
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TaskStatus";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TaskStatus";
                else
                    return "@TaskStatus";
            }
        }

        public static string Param_employeeno
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@employeeno";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "employeeno";
                else
                    return "@employeeno";
            }
        }

        public static string Param_password
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@password";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "password";
                else
                    return "@password";
            }
        }

        public static string Param_servicecentername
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@servicecentername";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "servicecentername";
                else
                    return "@servicecentername";
            }
        }

        public static string Param_computername
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@computername";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "computername";
                else
                    return "@computername";
            }
        }
        public static string Param_Company
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Company";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Company";
                else
                    return "@Company";
            }
        }
        public static string Param_FunctionalPointCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FunctionalPointCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FunctionalPointCode";
                else
                    return "@FunctionalPointCode";
            }
        }
        public static string Param_ModuleName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ModuleName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ModuleName";
                else
                    return "@ModuleName";
            }
        }

        public static string Param_CultureCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CultureCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CultureCode";
                else
                    return "@CultureCode";
            }
        }

        public static string Param_selectedtheme
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@selectedtheme";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "selectedtheme";
                else
                    return "@selectedtheme";
            }
        }

        public static string Param_companyname
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@companyname";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "companyname";
                else
                    return "@companyname";
            }
        }

        public static string Param_servicecenter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@servicecenter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "servicecenter";
                else
                    return "@servicecenter";
            }
        }

        public static string Param_ERPDataLang
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ERPDataLang";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ERPDataLang";
                else
                    return "@ERPDataLang";
            }
        }


        public static string Param_AzureADUser
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AzureADUser";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AzureADUser";
                else
                    return "@AzureADUser";
            }
        }

        public static string Param_employeeList
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@employeeList";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "employeeList";
                else
                    return "@employeeList";
            }
        }

        public static string Param_employeeid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@employeeid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "employeeid";
                else
                    return "@employeeid";
            }
        }

        public static string Param_shiftdate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@shiftdate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "shiftdate";
                else
                    return "@shiftdate";
            }
        }

        public static string Param_isactive
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@isactive";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "isactive";
                else
                    return "@isactive";
            }
        }
        public static string Param_employeename
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@employeename";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "employeename";
                else
                    return "@employeename";
            }
        }
        public static string Param_E_Employeenumber
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@E_Employeenumber";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "E_Employeenumber";
                else
                    return "@E_Employeenumber";
            }
        }

        public static string Param_EmployeeName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EmployeeName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EmployeeName";
                else
                    return "@EmployeeName";
            }
        }

        public static string Param_isforeman
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@isforeman";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "isforeman";
                else
                    return "@isforeman";
            }
        }

        public static string Param_shift
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@shift";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "shift";
                else
                    return "@shift";
            }
        }
        public static string Param_isadministrator
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@isadministrator";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "isadministrator";
                else
                    return "@isadministrator";
            }
        }

        public static string Param_passkey
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@passkey";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "passkey";
                else
                    return "@passkey";
            }
        }

        public static string Param_CreatedDate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CreatedDate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CreatedDate";
                else
                    return "@CreatedDate";
            }
        }

        public static string Param_CreatedBy
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CreatedBy";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CreatedBy";
                else
                    return "@CreatedBy";
            }
        }
        public static string Param_OrderServiceCenter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OrderServiceCenter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OrderServiceCenter";
                else
                    return "@OrderServiceCenter";
            }
        }

        public static string Param_employeeimage
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@employeeimage";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "employeeimage";
                else
                    return "@employeeimage";
            }
        }
        public static string Param_employeeTimeZone
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@employeeTimeZone";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "employeeTimeZone";
                else
                    return "@employeeTimeZone";
            }
        }

        public static string Param_CultureID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CultureID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CultureID";
                else
                    return "@CultureID";
            }
        }

        /// <summary>
        /// This gives the same value as Param_ServiceCenter.
        /// </summary>
        public static string Param_strServiceCenter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ServiceCenter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ServiceCenter";
                else
                    return "@ServiceCenter";
            }
        }
        public static string Param_MobileView
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MobileView";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MobileView";
                else
                    return "@MobileView";
            }
        }

        public static string Param_ModifiedDate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ModifiedDate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ModifiedDate";
                else
                    return "@ModifiedDate";
            }
        }
        public static string Param_ModifiedBy
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ModifiedBy";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ModifiedBy";
                else
                    return "@ModifiedBy";
            }
        }

        public static string Param_role
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@role";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "role";
                else
                    return "@role";
            }
        }

        public static string Param_Role
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Role";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Role";
                else
                    return "@Role";
            }
        }
        public static string Param_Menu
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Menu";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Menu";
                else
                    return "@Menu";
            }
        }

        public static string Param_View
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@View";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "View";
                else
                    return "@View";
            }
        }

        public static string Param_New
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@New";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "New";
                else
                    return "@New";
            }
        }

        public static string Param_Edit
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Edit";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Edit";
                else
                    return "@Edit";
            }
        }

        public static string Param_Delete
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Delete";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Delete";
                else
                    return "@Delete";
            }
        }

        public static string Param_Authorize
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Authorize";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Authorize";
                else
                    return "@Authorize";
            }
        }

        public static string Param_User
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@User";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "User";
                else
                    return "@User";
            }
        }
        
        public static string Param_Date
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Date";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Date";
                else
                    return "@Date";
            }
        }
       public static string Param_company
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@company";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "company";
                else
                    return "@company";
            }
        }
     
        public static string Param_segmentID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@segmentID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "segmentID";
                else
                    return "@segmentID";
            }
        }    
       
        public static string Param_EmployeeIDs
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EmployeeIDs";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EmployeeIDs";
                else
                    return "@EmployeeIDs";
            }
        }


        public static string Param_shiftid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@shiftid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "shiftid";
                else
                    return "@shiftid";
            }
        }

        public static string Param_shiftname
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@shiftname";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "shiftname";
                else
                    return "@shiftname";
            }
        }

        public static string Param_shiftstart
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@shiftstart";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "shiftstart";
                else
                    return "@shiftstart";
            }
        }

        public static string Param_shiftend
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@shiftend";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "shiftend";
                else
                    return "@shiftend";
            }
        }

        public static string Param_isdeleted
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@isdeleted";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "isdeleted";
                else
                    return "@isdeleted";
            }
        }

        public static string Param_breakid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@breakid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "breakid";
                else
                    return "@breakid";
            }
        }

        public static string Param_breakname
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@breakname";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "breakname";
                else
                    return "@breakname";
            }
        }
        public static string Param_breaktype
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@breaktype";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "breaktype";
                else
                    return "@breaktype";
            }
        }

        public static string Param_breakduration
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@duration";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "breakduration";
                else
                    return "@duration";
            }
        }

        public static string Param_serviceorder
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@serviceorder";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "serviceorder";
                else
                    return "@serviceorder";
            }
        }

        public static string Param_SOSegment
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SOSegment";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SOSegment";
                else
                    return "@SOSegment";
            }
        }

        public static string Param_task
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@task";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "task";
                else
                    return "@task";
            }
        }

        public static string Param_starttime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@starttime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "starttime";
                else
                    return "@starttime";
            }
        }

        public static string Param_endtime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@endtime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "endtime";
                else
                    return "@endtime";
            }
        }

        public static string Param_txtype
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@txtype";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "txtype";
                else
                    return "@txtype";
            }
        }

        public static string Param_editedreason
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@editedreason";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "editedreason";
                else
                    return "@editedreason";
            }
        }
        public static string Param_EstimatedStartTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EstimatedStartTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EstimatedStartTime";
                else
                    return "@EstimatedStartTime";
            }
        }

        public static string Param_EstimatedEndTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EstimatedEndTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EstimatedEndTime";
                else
                    return "@EstimatedEndTime";
            }
        }
        public static string Param_TaskServiceCenter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TaskServiceCenter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TaskServiceCenter";
                else
                    return "@TaskServiceCenter";
            }
        }

        public static string Param_TaskCompany
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TaskCompany";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TaskCompany";
                else
                    return "@TaskCompany";
            }
        }

        public static string Param_ColumnValue
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ColumnValue";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ColumnValue";
                else
                    return "@ColumnValue";
            }
        }

        public static string Param_ColumnOrder
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ColumnOrder";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ColumnOrder";
                else
                    return "@ColumnOrder";
            }
        }

        public static string Param_Visibility
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Visibility";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Visibility";
                else
                    return "@Visibility";
            }
        }

        public static string Param_ServiceOrder
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ServiceOrder";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ServiceOrder";
                else
                    return "@ServiceOrder";
            }
        }

        public static string Param_ServiceSegment
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ServiceSegment";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ServiceSegment";
                else
                    return "@ServiceSegment";
            }
        }

        public static string Param_sonumber
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@sonumber";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "sonumber";
                else
                    return "@sonumber";
            }
        }

        public static string Param_sosnumber
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@sosnumber";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "sosnumber";
                else
                    return "@sosnumber";
            }
        }

        public static string Param_segmentid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@segmentid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "segmentid";
                else
                    return "@segmentid";
            }
        }

        public static string Param_gensegmentid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@gensegmentid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "gensegmentid";
                else
                    return "@gensegmentid";
            }
        }
        public static string Param_fordate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@fordate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "fordate";
                else
                    return "@fordate";
            }
        }



        public static string Param_SONum
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SONum";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SONum";
                else
                    return "@SONum";
            }
        }

        public static string Param_SOSNum
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SOSNum";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SOSNum";
                else
                    return "@SOSNum";
            }
        }

        public static string Param_TCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TCode";
                else
                    return "@TCode";
            }
        }
        public static string Param_TDesc
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TDesc";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TDesc";
                else
                    return "@TDesc";
            }
        }

        public static string Param_EstTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EstTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EstTime";
                else
                    return "@EstTime";
            }
        }
        public static string Param_ActualTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ActualTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ActualTime";
                else
                    return "@ActualTime";
            }
        }
        public static string Param_LabType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LabType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LabType";
                else
                    return "@LabType";
            }
        }
        public static string Param_LabRat
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LabRat";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LabRat";
                else
                    return "@LabRat";
            }
        }

        public static string Param_RateDesc
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RateDesc";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RateDesc";
                else
                    return "@RateDesc";
            }
        }
        public static string Param_Texts
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Texts";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Texts";
                else
                    return "@Texts";
            }
        }

        public static string Param_TaskComponentCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TaskComponentCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TaskComponentCode";
                else
                    return "@TaskComponentCode";
            }
        }
        public static string Param_TaskComponentDescription
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TaskComponentDescription";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TaskComponentDescription";
                else
                    return "@TaskComponentDescription";
            }
        }
        public static string Param_ID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ID";
                else
                    return "@ID";
            }
        }
        public static string Param_ServiceCenter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ServiceCenter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ServiceCenter";
                else
                    return "@ServiceCenter";
            }
        }


        public static string Param_DeviceInfo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DeviceInfo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DeviceInfo";
                else
                    return "@DeviceInfo";
            }
        }

        public static string Param_LoginTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LoginTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LoginTime";
                else
                    return "@LoginTime";
            }
        }

        public static string Param_Action
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Action";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Action";
                else
                    return "@Action";
            }
        }

        public static string Param_ClockedInServiceCenter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ClockedInServiceCenter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ClockedInServiceCenter";
                else
                    return "@ClockedInServiceCenter";
            }
        }
        public static string Param_ClockedInCompany
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ClockedInCompany";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ClockedInCompany";
                else
                    return "@ClockedInCompany";
            }
        }

        public static string Param_Key
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Key";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Key";
                else
                    return "@Key";
            }
        }

        public static string Param_KeyValue
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@KeyValue";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "KeyValue";
                else
                    return "@KeyValue";
            }
        }

        public static string Param_MachineName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MachineName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MachineName";
                else
                    return "@MachineName";
            }
        }
        public static string Param_DefaultCompany
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DefaultCompany";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DefaultCompany";
                else
                    return "@DefaultCompany";
            }
        }
        public static string Param_DefaultServiceCenter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DefaultServiceCenter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DefaultServiceCenter";
                else
                    return "@DefaultServiceCenter";
            }
        }

        public static string Param_SONumber
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SONumber";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SONumber";
                else
                    return "@SONumber";
            }
        }

        public static string Param_ComplaintText
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ComplaintText";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ComplaintText";
                else
                    return "@ComplaintText";
            }
        }

        public static string Param_CauseText
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CauseText";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CauseText";
                else
                    return "@CauseText";
            }
        }

        public static string Param_CorrectionText
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CorrectionText";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CorrectionText";
                else
                    return "@CorrectionText";
            }
        }

        public static string Param_CoverageText
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CoverageText";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CoverageText";
                else
                    return "@CoverageText";
            }
        }

        public static string Param_Employee
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Employee";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Employee";
                else
                    return "@Employee";
            }
        }

        public static string Param_LogOn
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LogOn";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LogOn";
                else
                    return "@LogOn";
            }
        }

        public static string Param_opwd
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@opwd";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "opwd";
                else
                    return "@opwd";
            }
        }

        public static string Param_txtg
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@txtg";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "txtg";
                else
                    return "@txtg";
            }
        }

        public static string Param_UpdatedDate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@UpdatedDate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "UpdatedDate";
                else
                    return "@UpdatedDate";
            }
        }

        public static string Param_UserName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@UserName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "UserName";
                else
                    return "@UserName";
            }
        }

        public static string Param_Status
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Status";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Status";
                else
                    return "@Status";
            }
        }
        public static string Param_NewDeviceToken
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@NewDeviceToken";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "NewDeviceToken";
                else
                    return "@NewDeviceToken";
            }
        }

        public static string Param_SearchText
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SearchText";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SearchText";
                else
                    return "@SearchText";
            }
        }
        public static string Param_FileName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FileName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FileName";
                else
                    return "@FileName";
            }
        }
        public static string Param_AnnotationsFileData
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AnnotationsFileData";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AnnotationsFileData";
                else
                    return "@AnnotationsFileData";
            }
        }
        public static string Param_Points
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Points";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Points";
                else
                    return "@Points";
            }
        }
        public static string Param_Comments
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Comments";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Comments";
                else
                    return "@Comments";
            }
        }
        public static string Param_AnnotationsDetailId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AnnotationsDetailId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AnnotationsDetailId";
                else
                    return "@AnnotationsDetailId";
            }
        }
        public static string Param_Title
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Title";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Title";
                else
                    return "@Title";
            }
        }
        public static string Param_FileId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FileId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FileId";
                else
                    return "@FileId";
            }
        }
        public static string Param_FileType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FileType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FileType";
                else
                    return "@FileType";
            }
        }

        public static string Param_ServiceCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ServiceCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ServiceCode";
                else
                    return "@ServiceCode";
            }
        }
        /// <summary>
        /// The property name and the parameter name differ. The value sent is "ActiveFlag".
        /// </summary>
        public static string Param_IsActive
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ActiveFlag";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ActiveFlag";
                else
                    return "@ActiveFlag";
            }
        }
        public static string Param_RoleName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RoleName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RoleName";
                else
                    return "@RoleName";
            }
        }
        /// <summary>
        /// The value sent is "RoleDescription".
        /// </summary>
        public static string Param_RoleDesc
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RoleDescription";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RoleDescription";
                else
                    return "@RoleDescription";
            }
        }
        public static string Param_FeatureName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FeatureName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FeatureName";
                else
                    return "@FeatureName";
            }
        }
        public static string Param_IsEdit
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsEdit";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsEdit";
                else
                    return "@IsEdit";
            }
        }

        public static string Param_IsAutoWorkProgressKey
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsAutoWorkProgressKey";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsAutoWorkProgressKey";
                else
                    return "@IsAutoWorkProgressKey";
            }
        }

        public static string Param_IsAutoWorkProgressValue
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsAutoWorkProgressValue";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsAutoWorkProgressValue";
                else
                    return "@IsAutoWorkProgressValue";
            }
        }

        public static string Param_IsSignRequiredKey
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsSignRequiredKey";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsSignRequiredKey";
                else
                    return "@IsSignRequiredKey";
            }
        }

        public static string Param_IsSignRequiredValue
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsSignRequiredValue";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsSignRequiredValue";
                else
                    return "@IsSignRequiredValue";
            }
        }

        public static string Param_SegmentTextSetupValue
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SegmentTextSetupValue";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SegmentTextSetupValue";
                else
                    return "@SegmentTextSetupValue";
            }
        }

        public static string Param_IsTravel
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsTravel";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsTravel";
                else
                    return "@IsTravel";
            }
        }

        /// <summary>
        /// The property name and the parameter name differ. The value sent is "TaskCode".
        /// </summary>
        public static string Param_BreakCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TaskCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TaskCode";
                else
                    return "@TaskCode";
            }
        }

        public static string Param_IsTravelinHours
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsTravelinHours";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsTravelinHours";
                else
                    return "@IsTravelinHours";
            }
        }

        public static string Param_IsTravelinMiles
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsTravelinMiles";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsTravelinMiles";
                else
                    return "@IsTravelinMiles";
            }
        }

        public static string Param_MWONo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MWONo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MWONo";
                else
                    return "@MWONo";
            }
        }

        public static string Param_MWOSeg
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MWOSeg";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MWOSeg";
                else
                    return "@MWOSeg";
            }
        }

        public static string Param_TravelMode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TravelMode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TravelMode";
                else
                    return "@TravelMode";
            }
        }

        public static string Param_TravelTaskCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TravelTaskCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TravelTaskCode";
                else
                    return "@TravelTaskCode";
            }
        }

        public static string Param_TravelTaskDesc
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TravelTaskDesc";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TravelTaskDesc";
                else
                    return "@TravelTaskDesc";
            }
        }

        public static string Param_CostCompCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CostCompCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CostCompCode";
                else
                    return "@CostCompCode";
            }
        }

        public static string Param_CostCompDesc
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CostCompDesc";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CostCompDesc";
                else
                    return "@CostCompDesc";
            }
        }

        public static string Param_IsHoursWOS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsHoursWOS";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsHoursWOS";
                else
                    return "@IsHoursWOS";
            }
        }

        public static string Param_IsHoursMOS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsHoursMOS";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsHoursMOS";
                else
                    return "@IsHoursMOS";
            }
        }

        public static string Param_IsMilesWOS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsMilesWOS";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsMilesWOS";
                else
                    return "@IsMilesWOS";
            }
        }

        public static string Param_IsMilesMOS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsMilesMOS";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsMilesMOS";
                else
                    return "@IsMilesMOS";
            }
        }
        public static string Param_ADCheck
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ADCheck";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ADCheck";
                else
                    return "@ADCheck";
            }
        }
        public static string Param_TemplateType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TemplateType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TemplateType";
                else
                    return "@TemplateType";
            }
        }
        /// <summary>
        /// The value sent is "ADGroupsName".
        /// </summary>
        public static string Param_ADGroups
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ADGroupsName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ADGroupsName";
                else
                    return "@ADGroupsName";
            }
        }
        public static string Param_LDAPPath
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LDAPPath";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LDAPPath";
                else
                    return "@LDAPPath";
            }
        }
        public static string Param_ADUser
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ADUser";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ADUser";
                else
                    return "@ADUser";
            }
        }
        public static string Param_IsNonService
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsNonService";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsNonService";
                else
                    return "@IsNonService";
            }
        }
        public static string Param_ADpwd
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ADpwd";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ADpwd";
                else
                    return "@ADpwd";
            }
        }
        public static string Param_TimelogIDs
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TimelogIDs";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TimelogIDs";
                else
                    return "@TimelogIDs";
            }
        }
        public static string Param_EstimatedMiles
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EstimatedMiles";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EstimatedMiles";
                else
                    return "@EstimatedMiles";
            }
        }
        public static string Param_OtherLineNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OtherLineNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OtherLineNo";
                else
                    return "@OtherLineNo";
            }
        }
        public static string Param_EstimatedHours
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EstimatedHours";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EstimatedHours";
                else
                    return "@EstimatedHours";
            }
        }
        public static string Param_SourceLat
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SourceLat";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SourceLat";
                else
                    return "@SourceLat";
            }
        }

        public static string Param_SourceLon
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SourceLon";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SourceLon";
                else
                    return "@SourceLon";
            }
        }

        public static string Param_DestinationLat
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DestinationLat";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DestinationLat";
                else
                    return "@DestinationLat";
            }
        }

        public static string Param_DestinationLon
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DestinationLon";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DestinationLon";
                else
                    return "@DestinationLon";
            }
        }
        public static string Param_TravelID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TravelID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TravelID";
                else
                    return "@TravelID";
            }
        }
        public static string Param_DistanceUnit
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DistanceUnit";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DistanceUnit";
                else
                    return "@DistanceUnit";
            }
        }
        public static string Param_WeatherUnit
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@WeatherUnit";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "WeatherUnit";
                else
                    return "@WeatherUnit";
            }
        }
        public static string Param_IsDefaultEquipmentAddress
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsDefaultEquipmentAddress";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsDefaultEquipmentAddress";
                else
                    return "@IsDefaultEquipmentAddress";
            }
        }
        public static string Param_Output
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Output";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Output";
                else
                    return "@Output";
            }
        }

        public static string Param_EmployeeForemen
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EmployeeForemen";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EmployeeForemen";
                else
                    return "@EmployeeForemen";
            }
        }

        public static string Param_IsRead
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsRead";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsRead";
                else
                    return "@IsRead";
            }
        }

        public static string Param_MessageCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MessageCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MessageCode";
                else
                    return "@MessageCode";
            }
        }

        public static string Param_Model
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Model";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Model";
                else
                    return "@Model";
            }
        }

        public static string Param_OS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OS";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OS";
                else
                    return "@OS";
            }
        }

        public static string Param_MoreInfo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MoreInfo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MoreInfo";
                else
                    return "@MoreInfo";
            }
        }

        public static string Param_FilePath
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FilePath";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FilePath";
                else
                    return "@FilePath";
            }
        }

        /// <summary>
        /// The value sent is "FileAttributeObj".
        /// </summary>
        public static string Param_FileAttribute
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FileAttributeObj";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FileAttributeObj";
                else
                    return "@FileAttributeObj";
            }
        }

        public static string Param_ApplicationName
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ApplicationName";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ApplicationName";
                else
                    return "@ApplicationName";
            }
        }


        public static string Param_AppPlatform
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AppPlatform";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AppPlatform";
                else
                    return "@AppPlatform";
            }
        }

        public static string Param_TransactionNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TransactionNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TransactionNo";
                else
                    return "@TransactionNo";
            }
        }

        public static string Param_DocumentID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DocumentID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DocumentID";
                else
                    return "@DocumentID";
            }
        }

        public static string Param_OtherId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OtherId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OtherId";
                else
                    return "@OtherId";
            }
        }

        public static string Param_TenantCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TenantCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TenantCode";
                else
                    return "@TenantCode";
            }
        }

        public static string Param_UserId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@UserId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "UserId";
                else
                    return "@UserId";
            }
        }

        public static string Param_PID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PID";
                else
                    return "@PID";
            }
        }

        public static string Param_JobId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@JobId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "JobId";
                else
                    return "@JobId";
            }
        }

        public static string Param_IsUploaded
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsUploaded";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsUploaded";
                else
                    return "@IsUploaded";
            }
        }

        public static string Param_Message
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Message";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Message";
                else
                    return "@Message";
            }
        }

        public static string Param_SentAck
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SentAck";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SentAck";
                else
                    return "@SentAck";
            }
        }

        public static string Param_AckDateTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AckDateTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AckDateTime";
                else
                    return "@AckDateTime";
            }
        }

        public static string Param_Attempt
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Attempt";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Attempt";
                else
                    return "@Attempt";
            }
        }

        public static string Param_StartDatetime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@StartDatetime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "StartDatetime";
                else
                    return "@StartDatetime";
            }
        }

        /// <summary>
        /// The value sent is "IsFileUploadedToStaging".
        /// </summary>
        public static string Param_FileUploadedToStaging
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsFileUploadedToStaging";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsFileUploadedToStaging";
                else
                    return "@IsFileUploadedToStaging";
            }
        }

        public static string Param_IsIDMUpload
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsIDMUpload";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsIDMUpload";
                else
                    return "@IsIDMUpload";
            }
        }

        public static string Param_StagingFileID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@StagingFileID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "StagingFileID";
                else
                    return "@StagingFileID";
            }
        }

        public static string Param_DocSource
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DocSource";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DocSource";
                else
                    return "@DocSource";
            }
        }

        public static string Param_UploadDatetime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@UploadDatetime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "UploadDatetime";
                else
                    return "@UploadDatetime";
            }
        }

        public static string Param_LicenseType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LicenseType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LicenseType";
                else
                    return "@LicenseType";
            }
        }

        public static string Param_LicenseTypeID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LicenseTypeID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LicenseTypeID";
                else
                    return "@LicenseTypeID";
            }
        }

        public static string Param_LicenseActiveStatus
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LicenseActiveStatus";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LicenseActiveStatus";
                else
                    return "@LicenseActiveStatus";
            }
        }

        public static string Param_License
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@License";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "License";
                else
                    return "@License";
            }
        }
        public static string CHECKLICENSEAVAILABILITY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_CheckLicenseAvailability_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_CheckLicenseAvailability_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_CheckLicenseAvailability_" + SPSuffix + "]";
            }
        }

        public static string Param_IsImport
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsImport";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsImport";
                else
                    return "@IsImport";
            }
        }

        //get employee list for login page autosugest
        public static string GET_ACTIVE_EMPLOYEE_FOR_LOGIN
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetActiveEmployeesForLogin_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetActiveEmployeesForLogin_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetActiveEmployeesForLogin_" + SPSuffix + "]";
            }
        }
        /// <summary>
        /// The value sent is "LogType".
        /// </summary>
        public static string Param_NlogType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LogType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LogType";
                else
                    return "@LogType";
            }
        }

        /// <summary>
        /// The value sent is "FromDate".
        /// </summary>
        public static string Param_NlogfromDate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FromDate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FromDate";
                else
                    return "@FromDate";
            }
        }

        /// <summary>
        /// The value sent is "ToDate".
        /// </summary>
        public static string Param_NlogToDate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ToDate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ToDate";
                else
                    return "@ToDate";
            }
        }
        /// <summary>
        /// The value sent is "Technician".
        /// </summary>
        public static string Param_NlogTech
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Technician";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Technician";
                else
                    return "@Technician";
            }
        }
        /// <summary>
        /// This gives the same value as Param_PageSize.
        /// </summary>
        public static string Param_NlogPageSize
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PageSize";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PageSize";
                else
                    return "@PageSize";
            }
        }
        public static string Param_NlogPageIndex
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PageIndex";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PageIndex";
                else
                    return "@PageIndex";
            }
        }
        public static string Param_TechLike
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TechLike";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TechLike";
                else
                    return "@TechLike";
            }
        }
        public static string Param_SortColumn
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@sortColumn";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "sortColumn";
                else
                    return "@sortColumn";
            }
        }
        public static string Param_SortOrder
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@sortOrder";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "sortOrder";
                else
                    return "@sortOrder";
            }
        }

        /// <summary>
        /// The value sent is "LogID".
        /// </summary>
        public static string Param_NlogID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LogID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LogID";
                else
                    return "@LogID";
            }
        }
        public static string Param_ColFilterTrace
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ColFilterTrace";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ColFilterTrace";
                else
                    return "@ColFilterTrace";
            }
        }

        public static string Param_ColFilterException
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ColFilterException";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ColFilterException";
                else
                    return "@ColFilterException";
            }
        }

        public static string Param_TranType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TranType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TranType";
                else
                    return "@TranType";
            }
        }
        public static string GET_SIGNOFFTEMPLATE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSignoffTemplate_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSignoffTemplate_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSignoffTemplate_" + SPSuffix + "]";
            }
        }

        public static string ManageCompanyConfig
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ManageCompConfig_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ManageCompConfig_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ManageCompConfig_" + SPSuffix + "]";
            }
        }

        public static string SaveCompanyConfig
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveUpdateCompanyConfig_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveUpdateCompanyConfig_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveUpdateCompanyConfig_" + SPSuffix + "]";
            }
        }

        /// <summary>
        /// The value sent is "OldCompany".
        /// </summary>
        public static string Param_OldComp
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OldCompany";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OldCompany";
                else
                    return "@OldCompany";
            }
        }
        /// <summary>
        /// The value sent is "NewCompany".
        /// </summary>
        public static string Param_NewComp
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@NewCompany";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "NewCompany";
                else
                    return "@NewCompany";
            }
        }
        public static string Param_OTCalType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OTCalType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OTCalType";
                else
                    return "@OTCalType";
            }
        }
        public static string Param_OTCalHour
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OTCalHour";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OTCalHour";
                else
                    return "@OTCalHour";
            }
        }
        public static string Param_statusfilter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@statusfilter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "statusfilter";
                else
                    return "@statusfilter";
            }
        }
        public static string Param_LDAPValidateBy
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LDAPValidateBy";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LDAPValidateBy";
                else
                    return "@LDAPValidateBy";
            }
        }
        public static string GET_ALARM_CODES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAlarmCodes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAlarmCodes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAlarmCodes_" + SPSuffix + "]";
            }
        }

        public static string GET_EMPLOYEES_FOR_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForAutoSuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeesForAutoSuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForAutoSuggest_" + SPSuffix + "]";
            }
        }
        public static string Param_NoOfRecords
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@NoOfRecords";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "NoOfRecords";
                else
                    return "@NoOfRecords";
            }
        }

        public static string VALIDATE_ACCESSTOKEN
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ValidateAccessToken_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ValidateAccessToken_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ValidateAccessToken_" + SPSuffix + "]";
            }
        }

        public static string Param_AccessToken
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AccessToken";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AccessToken";
                else
                    return "@AccessToken";
            }
        }

        public static string Param_IsValid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsValid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsValid";
                else
                    return "@IsValid";
            }
        }

        public static string GenerateAccessToken
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GenerateAccessToken_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GenerateAccessToken_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GenerateAccessToken_" + SPSuffix + "]";
            }
        }

        public static string GetIDMWIPDocCount
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetIDMWIPDocCount_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetIDMWIPDocCount_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetIDMWIPDocCount_" + SPSuffix + "]";
            }
        }

        public static string TASK_GET_ACTIVETECHNICIANFILTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_Task_GetActiveTechnicianFilter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Task_GetActiveTechnicianFilter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Task_GetActiveTechnicianFilter_" + SPSuffix + "]";
            }
        }

        public static string TruncateAccessToken
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_TruncateAccessToken_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_TruncateAccessToken_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_TruncateAccessToken_" + SPSuffix + "]";
            }
        }

        #endregion Parameters
    } 
    #endregion
}

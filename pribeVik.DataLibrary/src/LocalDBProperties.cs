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
        public static string EMPLOYEE_GET_EXTEND
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeGet_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeGet_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeGet_" + SPSuffix + "]";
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
        public static string SHIFT_GETALL_EXTEND
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ShiftGetall_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ShiftGetall_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ShiftGetall_" + SPSuffix + "]";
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
        public static string SHIFT_GET_EXTEND
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ShiftGet_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ShiftGet_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ShiftGet_" + SPSuffix + "]";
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
        public static string SHIFT_SAVE_EXTEND
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ShiftSave_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ShiftSave_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ShiftSave_" + SPSuffix + "]";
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
                    return "[" + DBOwner + "].[pribeVik_Shift_Update_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_Shift_Update_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_Shift_Update_" + SPSuffix + "]";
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
        public static string SHIFT_DELETE_EXTEND
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ShiftDelete_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ShiftDelete_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ShiftDelete_" + SPSuffix + "]";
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
        public static string BREAK_GET_ALL_EXTEND
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_BreakGetAll_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_BreakGetAll_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_BreakGetAll_" + SPSuffix + "]";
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
        public static string BREAK_SAVE_EXTEND
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_BreakSave_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_BreakSave_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_BreakSave_" + SPSuffix + "]";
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
        public static string GET_SEGMENT_TEXTS_EXTEND
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSegmentTextsExtend_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSegmentTextsExtend_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSegmentTextsExtend_" + SPSuffix + "]";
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
        public static string GET_APPLICATIONVERSIONS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetApplicationVersions_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetApplicationVersions_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetApplicationVersions_" + SPSuffix + "]";
            }
        }
        public static string APPVERSIONDATA_CUD
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_AppVersionDataCud_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_AppVersionDataCud_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_AppVersionDataCud_" + SPSuffix + "]";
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
        public static string GET_TASKS_SIGNOFF_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTasksSignOffDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTasksSignOffDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTasksSignOffDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_SIGNOFF_REPORT_FILTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSignOffReportFilter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSignOffReportFilter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSignOffReportFilter_" + SPSuffix + "]";
            }
        }
        public static string GET_FOREMAN_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetForemanDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetForemanDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetForemanDetails_" + SPSuffix + "]";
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
        public static string GET_NOTIFICATION_COUNT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[eScheduler_GetNotificationCount_" + eScheduler_SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "eScheduler_GetNotificationCount_" + eScheduler_SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[eScheduler_GetNotificationCount_" + eScheduler_SPSuffix + "]";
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

        public static string CHECK_TASK_WORKED_BY_TECHNICIAN
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_CheckTaskWorkedByTechnician_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_CheckTaskWorkedByTechnician_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_CheckTaskWorkedByTechnician_" + SPSuffix + "]";
            }
        }
        public static string DELETE_TIME_LOG
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_DeleteTimeLog_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_DeleteTimeLog_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_DeleteTimeLog_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GET_ALLFILTER_TEMPORARY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetAllfilterTemporary_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeGetAllfilterTemporary_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetAllfilterTemporary_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GET_ALLFILTER_TEMPORARY_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetAllfilterTemporary_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeGetAllfilterTemporary_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetAllfilterTemporary_ML_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GET_ALL_TEMPORARY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetAllTemporary_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeGetAllTemporary_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetAllTemporary_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GET_ALL_TEMPORARY_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetAllTemporary_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeGetAllTemporary_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetAllTemporary_ML_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GET_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeGet_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeGet_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeGet_ML_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GET_TEMPORARY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetTemporary_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeGetTemporary_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetTemporary_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_GET_TEMPORARY_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetTemporary_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeGetTemporary_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeGetTemporary_ML_" + SPSuffix + "]";
            }
        }
        public static string EMPLOYEE_SHIFT_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_EmployeeShiftGet_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_EmployeeShiftGet_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_EmployeeShiftGet_" + SPSuffix + "]";
            }
        }
        public static string FOREMAN_GETALLFOREMAN_TEMPORARY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ForemanGetallforemanTemporary_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ForemanGetallforemanTemporary_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ForemanGetallforemanTemporary_" + SPSuffix + "]";
            }
        }
        public static string FOREMAN_GETALLFOREMAN_TEMPORARY_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ForemanGetallforemanTemporary_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ForemanGetallforemanTemporary_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ForemanGetallforemanTemporary_ML_" + SPSuffix + "]";
            }
        }
        public static string GETALL_CostComponent
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallCostComponent_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallCostComponent_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallCostComponent_" + SPSuffix + "]";
            }
        }
        public static string GETALL_CostComponent_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallCostComponent_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallCostComponent_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallCostComponent_ML_" + SPSuffix + "]";
            }
        }
        public static string GETALL_TASK
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallTask_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallTask_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallTask_" + SPSuffix + "]";
            }
        }
        public static string GETALL_TASK_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallTask_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallTask_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallTask_ML_" + SPSuffix + "]";
            }
        }
        public static string GETALL_TECHNICIAN
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallTechnician_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallTechnician_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallTechnician_" + SPSuffix + "]";
            }
        }
        public static string GETALL_TravelTASK
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallTravelTASK_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallTravelTASK_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallTravelTASK_" + SPSuffix + "]";
            }
        }
        public static string GETALL_TravelTASK_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallTravelTASK_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallTravelTASK_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallTravelTASK_ML_" + SPSuffix + "]";
            }
        }
        public static string GETALL_UNIT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallUnit_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallUnit_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallUnit_" + SPSuffix + "]";
            }
        }
        public static string GETALL_UNIT_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetallUnit_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetallUnit_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetallUnit_ML_" + SPSuffix + "]";
            }
        }
        public static string GETCUSTOMER_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCustomer_Details_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCustomer_Details_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCustomer_Details_" + SPSuffix + "]";
            }
        }
        public static string GETCUSTOMER_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCustomer_Details_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCustomer_Details_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCustomer_Details_ML_" + SPSuffix + "]";
            }
        }
        public static string GETEMPLOYEE_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetemployeeDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetemployeeDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetemployeeDetails_" + SPSuffix + "]";
            }
        }
        public static string GETEMPLOYEE_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetemployeeDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetemployeeDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetemployeeDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_ACTIVE_EMPLOYEE_LIST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetActiveEmployeeList_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetActiveEmployeeList_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetActiveEmployeeList_" + SPSuffix + "]";
            }
        }
        public static string GET_ACTIVE_EMPLOYEE_LIST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetActiveEmployeeList_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetActiveEmployeeList_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetActiveEmployeeList_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_ACTUAL_MILES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetActualMiles_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetActualMiles_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetActualMiles_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_ADDRESSES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllAddresses_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllAddresses_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllAddresses_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_ADDRESSES_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllAddresses_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllAddresses_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllAddresses_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_LINE_OF_BUSINESS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllLineOfBusiness_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllLineOfBusiness_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllLineOfBusiness_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_LINE_OF_BUSINESS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllLineOfBusiness_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllLineOfBusiness_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllLineOfBusiness_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_SO_SEGMENT_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllSoSegmentDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllSoSegmentDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllSoSegmentDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_SO_SEGMENT_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllSoSegmentDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllSoSegmentDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllSoSegmentDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_UNACTIONED_DATA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllUnactionedData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllUnactionedData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllUnactionedData_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_WAREHOUSES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllWarehouses_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllWarehouses_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllWarehouses_" + SPSuffix + "]";
            }
        }
        public static string GET_ALL_WAREHOUSES_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAllWarehouses_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAllWarehouses_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAllWarehouses_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_APPLICATIONCONFIGURATION
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetApplicationconfiguration_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetApplicationconfiguration_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetApplicationconfiguration_" + SPSuffix + "]";
            }
        }
        public static string GET_ASSIGNED_ORDER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAssignedOrder_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAssignedOrder_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAssignedOrder_" + SPSuffix + "]";
            }
        }
        public static string GET_ASSIGNED_ORDER_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetAssignedOrder_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetAssignedOrder_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetAssignedOrder_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_BUSINESSPARTNER_ADDRESS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetBusinesspartnerAddress_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetBusinesspartnerAddress_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetBusinesspartnerAddress_" + SPSuffix + "]";
            }
        }
        public static string GET_BUSINESSPARTNER_ADDRESS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetBusinesspartnerAddress_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetBusinesspartnerAddress_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetBusinesspartnerAddress_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_CONFIG_SETTINGS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetConfigSettings_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetConfigSettings_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetConfigSettings_" + SPSuffix + "]";
            }
        }
        public static string GET_CONFIG_SETTINGS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetConfigSettings_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetConfigSettings_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetConfigSettings_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_COSTCOMPONENT_FOR_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCostcomponentForAutosuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCostcomponentForAutosuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCostcomponentForAutosuggest_" + SPSuffix + "]";
            }
        }
        public static string GET_COSTCOMPONENT_FOR_AUTOSUGGEST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCostcomponentForAutosuggest_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCostcomponentForAutosuggest_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCostcomponentForAutosuggest_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_CUSTOMERCONTACT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCustomercontact_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCustomercontact_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCustomercontact_" + SPSuffix + "]";
            }
        }
        public static string GET_CUSTOMERCONTACT_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCustomercontact_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCustomercontact_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCustomercontact_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_CUSTOMER_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCustomerDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCustomerDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCustomerDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_CUSTOMER_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCustomerDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCustomerDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCustomerDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_CUSTOMER_EQUIPMENTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCustomerEquipments_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCustomerEquipments_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCustomerEquipments_" + SPSuffix + "]";
            }
        }
        public static string GET_CUSTOMER_EQUIPMENTS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetCustomerEquipments_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetCustomerEquipments_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetCustomerEquipments_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_DOCUMENT_COUNT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetDocumentCount_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetDocumentCount_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetDocumentCount_" + SPSuffix + "]";
            }
        }
        public static string GET_DOCUMENT_COUNTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetDocumentCounts_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetDocumentCounts_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetDocumentCounts_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEELIST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeelist_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeelist_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeelist_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEELIST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeelist_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeelist_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeelist_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEENAMES_BY_EMPLOYEECODES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeenamesByEmployeecodes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeenamesByEmployeecodes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeenamesByEmployeecodes_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEENAMES_BY_EMPLOYEECODES_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeenamesByEmployeecodes_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeenamesByEmployeecodes_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeenamesByEmployeecodes_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployees_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployees_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployees_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEES_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesAutosuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeesAutosuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesAutosuggest_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEES_AUTOSUGGEST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesAutosuggest_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeesAutosuggest_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesAutosuggest_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEES_FOR_AUTOMEAL_BREAK
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForAutomealBreakExtend_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeesForAutomealBreakExtend_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForAutomealBreakExtend_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEES_FOR_AUTOMEAL_BREAK_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForAutomealBreak_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeesForAutomealBreak_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForAutomealBreak_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEES_FOR_IMPORT_MANAGE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForImportManage_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeesForImportManage_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForImportManage_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEES_FOR_IMPORT_MANAGE_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForImportManage_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeesForImportManage_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeesForImportManage_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_EMPLOYEE_CLOCK_INOUT_TIMES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeClockInoutTimes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeeClockInoutTimes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeClockInoutTimes_" + SPSuffix + "]";
            }
        }
        public static string GET_EQUIPMENTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEquipments_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEquipments_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEquipments_" + SPSuffix + "]";
            }
        }
        public static string GET_EQUIPMENTS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEquipments_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEquipments_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEquipments_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_EQUIPMENT_CONFIGURATION
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentConfiguration_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEquipmentConfiguration_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentConfiguration_" + SPSuffix + "]";
            }
        }
        public static string GET_EQUIPMENT_CONFIGURATION_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentConfiguration_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEquipmentConfiguration_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentConfiguration_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_EQUIPMENT_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEquipmentDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_EQUIPMENT_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEquipmentDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_EQUIPMENT_LOCATION
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentLocation_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEquipmentLocation_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentLocation_" + SPSuffix + "]";
            }
        }
        public static string GET_EQUIPMENT_LOCATION_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentLocation_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEquipmentLocation_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEquipmentLocation_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_ERPCULTUREID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetErpcultureid_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetErpcultureid_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetErpcultureid_" + SPSuffix + "]";
            }
        }
        public static string GET_HLT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetHlt_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetHlt_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetHlt_" + SPSuffix + "]";
            }
        }
        public static string GET_INVENTORY_BY_WAREHOUSE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetInventoryByWarehouse_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetInventoryByWarehouse_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetInventoryByWarehouse_" + SPSuffix + "]";
            }
        }
        public static string GET_INVENTORY_BY_WAREHOUSE_LOCATION
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetInventoryByWarehouseLocation_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetInventoryByWarehouseLocation_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetInventoryByWarehouseLocation_" + SPSuffix + "]";
            }
        }
        public static string GET_INVENTORY_BY_WAREHOUSE_LOCATION_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetInventoryByWarehouseLocation_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetInventoryByWarehouseLocation_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetInventoryByWarehouseLocation_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_INVENTORY_BY_WAREHOUSE_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetInventoryByWarehouse_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetInventoryByWarehouse_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetInventoryByWarehouse_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_JOBCODES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetJobcodes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetJobcodes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetJobcodes_" + SPSuffix + "]";
            }
        }
        public static string GET_JOBCODES_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetJobcodes_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetJobcodes_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetJobcodes_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_JOBGROUPS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetJobgroups_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetJobgroups_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetJobgroups_" + SPSuffix + "]";
            }
        }
        public static string GET_JOBGROUPS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetJobgroups_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetJobgroups_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetJobgroups_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_LABOR_DETAIL_REPORT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLaborDetailReport_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLaborDetailReport_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLaborDetailReport_" + SPSuffix + "]";
            }
        }
        public static string GET_LABOR_DETAIL_REPORT_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLaborDetailReport_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLaborDetailReport_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLaborDetailReport_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_LABOR_SUMMARY_REPORT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLaborSummaryReport_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLaborSummaryReport_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLaborSummaryReport_" + SPSuffix + "]";
            }
        }
        public static string GET_LABOUR_TIMELOG
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLabourTimelog_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLabourTimelog_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLabourTimelog_" + SPSuffix + "]";
            }
        }
        public static string GET_LEGACY_DATA
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLegacyData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLegacyData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLegacyData_" + SPSuffix + "]";
            }
        }
        public static string GET_MATCHING_LABOR_TIME_RECORD
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetMatchingLaborTimeRecordExtend_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetMatchingLaborTimeRecordExtend_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetMatchingLaborTimeRecordExtend_" + SPSuffix + "]";
            }
        }
        public static string GET_METER_READINGD_ETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetMeterReadingdEtails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetMeterReadingdEtails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetMeterReadingdEtails_" + SPSuffix + "]";
            }
        }
        public static string GET_MODELS_FOR_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetModelsForAutosuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetModelsForAutosuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetModelsForAutosuggest_" + SPSuffix + "]";
            }
        }
        public static string GET_MODELS_FOR_AUTOSUGGEST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetModelsForAutosuggest_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetModelsForAutosuggest_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetModelsForAutosuggest_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_MY_TIMES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetMyTimes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetMyTimes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetMyTimes_" + SPSuffix + "]";
            }
        }
        public static string GET_MY_TIMES_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetMyTimes_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetMyTimes_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetMyTimes_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_OEM_FOR_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetOemForAutosuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetOemForAutosuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetOemForAutosuggest_" + SPSuffix + "]";
            }
        }
        public static string GET_OEM_FOR_AUTOSUGGEST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetOemForAutosuggest_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetOemForAutosuggest_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetOemForAutosuggest_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_ORDERS_FOR_SOS_RETRY
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetOrdersForSosRetry_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetOrdersForSosRetry_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetOrdersForSosRetry_" + SPSuffix + "]";
            }
        }
        public static string GET_PAGED_ALL_SO_SEGMENT_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPagedAllSoSegmentDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPagedAllSoSegmentDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPagedAllSoSegmentDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_PAGED_ALL_SO_SEGMENT_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPagedAllSoSegmentDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPagedAllSoSegmentDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPagedAllSoSegmentDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_PAGED_ASSIGNED_PLUS_ALLORDERS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPagedAssignedPlusAllorders_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPagedAssignedPlusAllorders_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPagedAssignedPlusAllorders_" + SPSuffix + "]";
            }
        }
        public static string GET_PAGED_ASSIGNED_PLUS_ALLORDERS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPagedAssignedPlusAllorders_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPagedAssignedPlusAllorders_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPagedAssignedPlusAllorders_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_PAGED_PENDING_SOSEGMENT_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPagedPendingSosegmentDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPagedPendingSosegmentDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPagedPendingSosegmentDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_PAGED_PENDING_SOSEGMENT_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPagedPendingSosegmentDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPagedPendingSosegmentDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPagedPendingSosegmentDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_PAGED_SO_SEGMENT_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPagedSoSegmentDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPagedSoSegmentDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPagedSoSegmentDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_PAGED_SO_SEGMENT_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPagedSoSegmentDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPagedSoSegmentDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPagedSoSegmentDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_PARTS_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPartsDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPartsDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPartsDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_PARTS_FOR_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPartsForAutosuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPartsForAutosuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPartsForAutosuggest_" + SPSuffix + "]";
            }
        }
        public static string GET_PARTS_FOR_AUTOSUGGEST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPartsForAutosuggest_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPartsForAutosuggest_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPartsForAutosuggest_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_PENDING_SO_SEGMENT_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPendingSoSegmentDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPendingSoSegmentDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPendingSoSegmentDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_PENDING_SO_SEGMENT_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPendingSoSegmentDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPendingSoSegmentDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPendingSoSegmentDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_PERCENTAGE_TASK
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPercentageTask_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPercentageTask_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPercentageTask_" + SPSuffix + "]";
            }
        }
        public static string GET_PERCENTAGE_TASK_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPercentageTask_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPercentageTask_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPercentageTask_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_PREMIUM_CODE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetPremiumCode_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetPremiumCode_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetPremiumCode_" + SPSuffix + "]";
            }
        }
        public static string GET_REASON_CODES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetReasonCodes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetReasonCodes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetReasonCodes_" + SPSuffix + "]";
            }
        }
        public static string GET_REPLACEMENT_PARTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetReplacementParts_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetReplacementParts_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetReplacementParts_" + SPSuffix + "]";
            }
        }
        public static string GET_REPLACEMENT_PARTS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetReplacementParts_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetReplacementParts_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetReplacementParts_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_SC_Details
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetScDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetScDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetScDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_SC_Details_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetScDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetScDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetScDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_SEGMENTDETAILS_FOR_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSegmentdetailsForAutosuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSegmentdetailsForAutosuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSegmentdetailsForAutosuggest_" + SPSuffix + "]";
            }
        }
        public static string GET_SEGMENTDETAILS_FOR_AUTOSUGGEST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSegmentdetailsForAutosuggest_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSegmentdetailsForAutosuggest_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSegmentdetailsForAutosuggest_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICEORDER_SEGMENTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceorderSegments_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceorderSegments_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceorderSegments_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICETYPES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServicetypes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServicetypes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServicetypes_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICETYPES_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServicetypes_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServicetypes_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServicetypes_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_CENTER_CONFIG_SETTINGS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceCenterConfigSettings_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceCenterConfigSettings_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceCenterConfigSettings_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_CENTER_NAME
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceCenterName_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceCenterName_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceCenterName_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_CONTACTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceContacts_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceContacts_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceContacts_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_ORDER_OTHERS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderOthers_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceOrderOthers_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderOthers_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_ORDER_OTHERS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderOthers_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceOrderOthers_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderOthers_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_ORDER_OTHER_INFO
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderOtherInfo_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceOrderOtherInfo_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderOtherInfo_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_ORDER_OTHER_INFO_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderOtherInfo_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceOrderOtherInfo_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderOtherInfo_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_ORDER_PARTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderParts_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceOrderParts_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderParts_" + SPSuffix + "]";
            }
        }
        public static string GET_SERVICE_ORDER_PARTS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderParts_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetServiceOrderParts_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetServiceOrderParts_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_SOS_STATUS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSosStatus_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSosStatus_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSosStatus_" + SPSuffix + "]";
            }
        }
        public static string GET_SO_SEGMENT_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSoSegmentDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSoSegmentDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSoSegmentDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_SO_SEGMENT_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetSoSegmentDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetSoSegmentDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetSoSegmentDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_TASKS_FOR_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTasksForAutosuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTasksForAutosuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTasksForAutosuggest_" + SPSuffix + "]";
            }
        }
        public static string GET_TASKS_FOR_AUTOSUGGEST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTasksForAutosuggest_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTasksForAutosuggest_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTasksForAutosuggest_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_TASK_BY_CODE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTaskByCode_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTaskByCode_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTaskByCode_" + SPSuffix + "]";
            }
        }
        public static string GET_TASK_BY_CODE_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTaskByCode_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTaskByCode_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTaskByCode_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_TASK_DETAILS_FOR_SEGMENT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTaskDetailsForSegment_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTaskDetailsForSegment_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTaskDetailsForSegment_" + SPSuffix + "]";
            }
        }
        public static string GET_TASK_DETAILS_FOR_SEGMENT_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTaskDetailsForSegment_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTaskDetailsForSegment_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTaskDetailsForSegment_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_CARD_REPORT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeCardReport_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeCardReport_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeCardReport_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_CARD_REPORT_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeCardReport_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeCardReport_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeCardReport_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_LOG
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeLog_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeLog_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeLog_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_LOG_BETWEEN_DATES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogBetweenDatesExtend_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeLogBetweenDatesExtend_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogBetweenDatesExtend_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_LOG_DETAILS_BY_ID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogDetailsById_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeLogDetailsById_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogDetailsById_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_LOG_DETAILS_BY_ID_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogDetailsById_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeLogDetailsById_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogDetailsById_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_LOG_FOR_APPROVAL
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogForApproval_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeLogForApproval_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogForApproval_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_LOG_FOR_APPROVAL_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogForApproval_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeLogForApproval_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeLogForApproval_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_TIME_LOG_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTimeLog_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTimeLog_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTimeLog_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_UNASSIGNED_MAIL_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetUnassignedMailDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetUnassignedMailDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetUnassignedMailDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_UNASSIGNED_MAIL_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetUnassignedMailDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetUnassignedMailDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetUnassignedMailDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_VANTECHNICIAN_AUTHORIZATION_DETAILSFILTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetVantechnicianAuthorizationDetailsfilter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetVantechnicianAuthorizationDetailsfilter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetVantechnicianAuthorizationDetailsfilter_" + SPSuffix + "]";
            }
        }
        public static string GET_VANTECHNICIAN_AUTHORIZATION_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetVantechnicianAuthorizationDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetVantechnicianAuthorizationDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetVantechnicianAuthorizationDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_VANWAREHOUSE_AUTHORIZATION_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetVanwarehouseAuthorizationDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetVanwarehouseAuthorizationDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetVanwarehouseAuthorizationDetails_" + SPSuffix + "]";
            }
        }
        public static string GET_VANWAREHOUSE_AUTHORIZATION_DETAILSFILTER
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetVanwarehouseAuthorizationDetailsfilter_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetVanwarehouseAuthorizationDetailsfilter_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetVanwarehouseAuthorizationDetailsfilter_" + SPSuffix + "]";
            }
        }
        public static string GET_VANWAREHOUSE_AUTHORIZATION_DETAILSFILTER_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetVanwarehouseAuthorizationDetailsfilter_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetVanwarehouseAuthorizationDetailsfilter_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetVanwarehouseAuthorizationDetailsfilter_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_VANWAREHOUSE_AUTHORIZATION_DETAILS_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetVanwarehouseAuthorizationDetails_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetVanwarehouseAuthorizationDetails_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetVanwarehouseAuthorizationDetails_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_WAREHOUSES_AUTOSUGGEST
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetWarehousesAutosuggest_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetWarehousesAutosuggest_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetWarehousesAutosuggest_" + SPSuffix + "]";
            }
        }
        public static string GET_WAREHOUSES_AUTOSUGGEST_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetWarehousesAutosuggest_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetWarehousesAutosuggest_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetWarehousesAutosuggest_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_WARRANTY_INFORMATION
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetWarrantyInformation_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetWarrantyInformation_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetWarrantyInformation_" + SPSuffix + "]";
            }
        }
        public static string GET_WARRANTY_INFORMATION_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetWarrantyInformation_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetWarrantyInformation_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetWarrantyInformation_ML_" + SPSuffix + "]";
            }
        }
        public static string GET_Workorder
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetWorkorder_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetWorkorder_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetWorkorder_" + SPSuffix + "]";
            }
        }
        public static string GetALLTASKFROMSERVICEORDEROFFLINE
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetALLTASKFROMSERVICEORDEROFFLINE_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetALLTASKFROMSERVICEORDEROFFLINE_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetALLTASKFROMSERVICEORDEROFFLINE_" + SPSuffix + "]";
            }
        }
        public static string GetBusinessPartnerContacts
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetBusinessPartnerContacts_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetBusinessPartnerContacts_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetBusinessPartnerContacts_" + SPSuffix + "]";
            }
        }
        public static string GetLicenseType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLicenseType_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLicenseType_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLicenseType_" + SPSuffix + "]";
            }
        }
        public static string GetLicenseTypeForEmp
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLicenseTypeForEmp_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLicenseTypeForEmp_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLicenseTypeForEmp_" + SPSuffix + "]";
            }
        }
        public static string Get_LABOUR_ENTRY_TASK
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLabourEntryTask_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLabourEntryTask_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLabourEntryTask_" + SPSuffix + "]";
            }
        }
        public static string Get_LABOUR_ENTRY_TASK_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetLabourEntryTask_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetLabourEntryTask_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetLabourEntryTask_ML_" + SPSuffix + "]";
            }
        }
        public static string INSERT_TIME_LOG
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_InsertTimeLog_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_InsertTimeLog_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_InsertTimeLog_" + SPSuffix + "]";
            }
        }
        public static string INSERT_UPDATE_SOCREATIONLOG
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_InsertUpdateSocreationlog_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_InsertUpdateSocreationlog_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_InsertUpdateSocreationlog_" + SPSuffix + "]";
            }
        }
        public static string MASTERCONFIGDATA_CUD
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_MasterconfigdataCud_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_MasterconfigdataCud_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_MasterconfigdataCud_" + SPSuffix + "]";
            }
        }
        public static string SAVE_EMPLOYEE_ACTIONS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveEmployeeActions_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveEmployeeActions_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveEmployeeActions_" + SPSuffix + "]";
            }
        }
        public static string SAVE_EMPLOYEE_ACTIONS_ASSIGNED
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveEmployeeActionsAssigned_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveEmployeeActionsAssigned_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveEmployeeActionsAssigned_" + SPSuffix + "]";
            }
        }
        public static string SAVE_EMPLOYEE_SHIFT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveEmployeeShift_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveEmployeeShift_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveEmployeeShift_" + SPSuffix + "]";
            }
        }
        public static string SAVE_ITEMDETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveItemdetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveItemdetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveItemdetails_" + SPSuffix + "]";
            }
        }
        public static string SAVE_PERCENTAGE_TASK
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SavePercentageTask_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SavePercentageTask_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SavePercentageTask_" + SPSuffix + "]";
            }
        }
        public static string SAVE_SERVICEQUOTES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveServicequotes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveServicequotes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveServicequotes_" + SPSuffix + "]";
            }
        }
        public static string SAVE_SERVICE_CENTER_SETTINGS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveServiceCenterSettings_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveServiceCenterSettings_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveServiceCenterSettings_" + SPSuffix + "]";
            }
        }
        public static string SAVE_SETTINGS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveSettings_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveSettings_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveSettings_" + SPSuffix + "]";
            }
        }
        public static string SAVE_UPDATE_VAN_WAREHOUSE_AUTHORIZATION_DETAILS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SaveUpdateVanWarehouseAuthorizationDetails_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SaveUpdateVanWarehouseAuthorizationDetails_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SaveUpdateVanWarehouseAuthorizationDetails_" + SPSuffix + "]";
            }
        }
        public static string SERVICE_CENTER_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ServiceCenterGet_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ServiceCenterGet_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ServiceCenterGet_" + SPSuffix + "]";
            }
        }
        public static string SERVICE_CENTER_GET_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ServiceCenterGet_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ServiceCenterGet_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ServiceCenterGet_ML_" + SPSuffix + "]";
            }
        }
        public static string SERVICE_CENTER_PARAMETERS_GET
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ServiceCenterParametersGet_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ServiceCenterParametersGet_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ServiceCenterParametersGet_" + SPSuffix + "]";
            }
        }
        public static string SERVICE_CENTER_PARAMETERS_GET_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ServiceCenterParametersGet_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ServiceCenterParametersGet_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ServiceCenterParametersGet_ML_" + SPSuffix + "]";
            }
        }
        public static string SET_SEGMENT_TEXTS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_SetSegmentTexts_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_SetSegmentTexts_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_SetSegmentTexts_" + SPSuffix + "]";
            }
        }
        public static string UPDATE_SEGMENT_STATUS
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_UpdateSegmentStatus_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_UpdateSegmentStatus_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_UpdateSegmentStatus_" + SPSuffix + "]";
            }
        }
        public static string Update_SERVICEQUOTES
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_UpdateServicequotes_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_UpdateServicequotes_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_UpdateServicequotes_" + SPSuffix + "]";
            }
        }
        public static string VALIDATE_COMPLETE_SO
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_ValidateCompleteSo_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_ValidateCompleteSo_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_ValidateCompleteSo_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_GetEmployeeNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeNo_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeeNo_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeNo_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_GetEmployeeNo_ML
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeNo_ML_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetEmployeeNo_ML_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetEmployeeNo_ML_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_GetTomTomMasterData
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_GetTomTomMasterData_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_GetTomTomMasterData_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_GetTomTomMasterData_" + SPSuffix + "]";
            }
        }
        public static string pribeVik_IsTaskExists
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "[" + DBOwner + "].[pribeVik_IsTaskExists_" + SPSuffix + "]";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return (DBOwner + "pribeVik_IsTaskExists_" + SPSuffix).ToUpper();
                else
                    return "[" + DBOwner + "].[pribeVik_IsTaskExists_" + SPSuffix + "]";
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

        public static string Param_AppVersionId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AppVersionId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AppVersionId";
                else
                    return "@AppVersionId";
            }
        }
        public static string Param_VersionId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@VersionId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "VersionId";
                else
                    return "@VersionId";
            }
        }
        public static string Param_BuildNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@BuildNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "BuildNo";
                else
                    return "@BuildNo";
            }
        }
        public static string Param_UpdateWarning
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@UpdateWarning";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "UpdateWarning";
                else
                    return "@UpdateWarning";
            }
        }
        public static string Param_UpdateMandatory
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@UpdateMandatory";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "UpdateMandatory";
                else
                    return "@UpdateMandatory";
            }
        }
        public static string Param_VersionMisMatch
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@VersionMisMatch";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "VersionMisMatch";
                else
                    return "@VersionMisMatch";
            }
        }
        public static string Param_AppDownloadURL
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AppDownloadURL";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AppDownloadURL";
                else
                    return "@AppDownloadURL";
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

        public static string Param_ActualHours
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ActualHours";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ActualHours";
                else
                    return "@ActualHours";
            }
        }
        public static string Param_AddedFrom
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AddedFrom";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AddedFrom";
                else
                    return "@AddedFrom";
            }
        }
        public static string Param_AllowClockEdit
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AllowClockEdit";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AllowClockEdit";
                else
                    return "@AllowClockEdit";
            }
        }
        public static string Param_AllowLunchEdit
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AllowLunchEdit";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AllowLunchEdit";
                else
                    return "@AllowLunchEdit";
            }
        }
        public static string Param_AssignedPeriod
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@AssignedPeriod";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "AssignedPeriod";
                else
                    return "@AssignedPeriod";
            }
        }
        public static string Param_BPType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@BPType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "BPType";
                else
                    return "@BPType";
            }
        }
        public static string Param_BusinessPartnerId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@BusinessPartnerId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "BusinessPartnerId";
                else
                    return "@BusinessPartnerId";
            }
        }
        public static string Param_ByModel
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ByModel";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ByModel";
                else
                    return "@ByModel";
            }
        }
        public static string Param_CheckLicense
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CheckLicense";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CheckLicense";
                else
                    return "@CheckLicense";
            }
        }
        public static string Param_ClockInOutTask
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ClockInOutTask";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ClockInOutTask";
                else
                    return "@ClockInOutTask";
            }
        }
        public static string Param_ComponentCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ComponentCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ComponentCode";
                else
                    return "@ComponentCode";
            }
        }
        public static string Param_ConfigurationCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ConfigurationCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ConfigurationCode";
                else
                    return "@ConfigurationCode";
            }
        }
        public static string Param_ConfigurationId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ConfigurationId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ConfigurationId";
                else
                    return "@ConfigurationId";
            }
        }
        public static string Param_Count
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Count";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Count";
                else
                    return "@Count";
            }
        }
        public static string Param_Createdon
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Createdon";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Createdon";
                else
                    return "@Createdon";
            }
        }
        public static string Param_CustomerCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CustomerCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CustomerCode";
                else
                    return "@CustomerCode";
            }
        }
        public static string Param_CustomerDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CustomerDetails";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CustomerDetails";
                else
                    return "@CustomerDetails";
            }
        }
        public static string Param_CustomerMachineCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@CustomerMachineCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "CustomerMachineCode";
                else
                    return "@CustomerMachineCode";
            }
        }
        public static string Param_DLCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DLCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DLCode";
                else
                    return "@DLCode";
            }
        }
        public static string Param_DefaultPassword
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DefaultPassword";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DefaultPassword";
                else
                    return "@DefaultPassword";
            }
        }
        public static string Param_DummyOrder
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DummyOrder";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DummyOrder";
                else
                    return "@DummyOrder";
            }
        }
        public static string Param_DummyOrderSegment
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@DummyOrderSegment";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "DummyOrderSegment";
                else
                    return "@DummyOrderSegment";
            }
        }
        public static string Param_EditedCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EditedCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EditedCode";
                else
                    return "@EditedCode";
            }
        }
        public static string Param_EditedReason
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EditedReason";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EditedReason";
                else
                    return "@EditedReason";
            }
        }
        public static string Param_EditedReasonCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EditedReasonCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EditedReasonCode";
                else
                    return "@EditedReasonCode";
            }
        }
        public static string Param_Email
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Email";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Email";
                else
                    return "@Email";
            }
        }
        public static string Param_EmployeeID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EmployeeID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EmployeeID";
                else
                    return "@EmployeeID";
            }
        }
        public static string Param_EmployeeNum
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EmployeeNum";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EmployeeNum";
                else
                    return "@EmployeeNum";
            }
        }
        public static string Param_EntityType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EntityType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EntityType";
                else
                    return "@EntityType";
            }
        }
        public static string Param_EquipmentDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@EquipmentDetails";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "EquipmentDetails";
                else
                    return "@EquipmentDetails";
            }
        }
        public static string Param_ExcludePredefinedTasks
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ExcludePredefinedTasks";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ExcludePredefinedTasks";
                else
                    return "@ExcludePredefinedTasks";
            }
        }
        public static string Param_FileID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@FileID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "FileID";
                else
                    return "@FileID";
            }
        }
        public static string Param_Flag
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Flag";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Flag";
                else
                    return "@Flag";
            }
        }
        public static string Param_FromDate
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
        public static string Param_GeneralTask
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@GeneralTask";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "GeneralTask";
                else
                    return "@GeneralTask";
            }
        }
        public static string Param_GeneralText
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@GeneralText";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "GeneralText";
                else
                    return "@GeneralText";
            }
        }
        public static string Param_HLT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@HLT";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "HLT";
                else
                    return "@HLT";
            }
        }
        public static string Param_HideCompletedOrder
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@HideCompletedOrder";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "HideCompletedOrder";
                else
                    return "@HideCompletedOrder";
            }
        }
        public static string Param_Language
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Language";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Language";
                else
                    return "@Language";
            }
        }
        public static string Param_ImageExt
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ImageExt";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ImageExt";
                else
                    return "@ImageExt";
            }
        }
        public static string Param_IncludeERPImages
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IncludeERPImages";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IncludeERPImages";
                else
                    return "@IncludeERPImages";
            }
        }
        public static string Param_InterfaceId
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@InterfaceId";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "InterfaceId";
                else
                    return "@InterfaceId";
            }
        }
        public static string Param_IsAddEquipment
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsAddEquipment";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsAddEquipment";
                else
                    return "@IsAddEquipment";
            }
        }
        public static string Param_IsApproved
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsApproved";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsApproved";
                else
                    return "@IsApproved";
            }
        }
        public static string Param_IsComplete
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsComplete";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsComplete";
                else
                    return "@IsComplete";
            }
        }
        public static string Param_IsForImport
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsForImport";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsForImport";
                else
                    return "@IsForImport";
            }
        }
        public static string Param_IsLookup
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsLookup";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsLookup";
                else
                    return "@IsLookup";
            }
        }
        public static string Param_IsSelectAll
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@IsSelectAll";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "IsSelectAll";
                else
                    return "@IsSelectAll";
            }
        }
        public static string Param_ItemDetails
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ItemDetails";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ItemDetails";
                else
                    return "@ItemDetails";
            }
        }
        public static string Param_ItemType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ItemType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ItemType";
                else
                    return "@ItemType";
            }
        }
        public static string Param_LaborTimeRecordID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LaborTimeRecordID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LaborTimeRecordID";
                else
                    return "@LaborTimeRecordID";
            }
        }
        public static string Param_LineNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LineNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LineNo";
                else
                    return "@LineNo";
            }
        }
        public static string Param_LoadTPOCount
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@LoadTPOCount";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "LoadTPOCount";
                else
                    return "@LoadTPOCount";
            }
        }
        public static string Param_MDS_ID1
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MDS_ID1";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MDS_ID1";
                else
                    return "@MDS_ID1";
            }
        }
        public static string Param_MDS_ID11
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MDS_ID11";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MDS_ID11";
                else
                    return "@MDS_ID11";
            }
        }
        public static string Param_MDS_ID17
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MDS_ID17";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MDS_ID17";
                else
                    return "@MDS_ID17";
            }
        }
        public static string Param_MDS_ID2
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MDS_ID2";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MDS_ID2";
                else
                    return "@MDS_ID2";
            }
        }
        public static string Param_MandatoryBreaks
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MandatoryBreaks";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MandatoryBreaks";
                else
                    return "@MandatoryBreaks";
            }
        }
        public static string Param_Manufacturer
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Manufacturer";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Manufacturer";
                else
                    return "@Manufacturer";
            }
        }
        public static string Param_MealBreakTask
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@MealBreakTask";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "MealBreakTask";
                else
                    return "@MealBreakTask";
            }
        }
        public static string Param_Mobileno
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Mobileno";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Mobileno";
                else
                    return "@Mobileno";
            }
        }
        public static string Param_NormalHLT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@NormalHLT";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "NormalHLT";
                else
                    return "@NormalHLT";
            }
        }
        public static string Param_Notes
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Notes";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Notes";
                else
                    return "@Notes";
            }
        }
        public static string Param_OrderBy
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OrderBy";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OrderBy";
                else
                    return "@OrderBy";
            }
        }
        public static string Param_OrderDate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OrderDate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OrderDate";
                else
                    return "@OrderDate";
            }
        }
        public static string Param_OrderEndDate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OrderEndDate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OrderEndDate";
                else
                    return "@OrderEndDate";
            }
        }
        public static string Param_OrderForemen
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OrderForemen";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OrderForemen";
                else
                    return "@OrderForemen";
            }
        }
        public static string Param_OverTimeHLT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OverTimeHLT";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OverTimeHLT";
                else
                    return "@OverTimeHLT";
            }
        }
        public static string Param_OverTimePremiumHLT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@OverTimePremiumHLT";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "OverTimePremiumHLT";
                else
                    return "@OverTimePremiumHLT";
            }
        }
        public static string Param_PageIndex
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
        public static string Param_PartCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PartCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PartCode";
                else
                    return "@PartCode";
            }
        }
        public static string Param_PartIssueAllowed
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PartIssueAllowed";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PartIssueAllowed";
                else
                    return "@PartIssueAllowed";
            }
        }
        public static string Param_PartList
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PartList";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PartList";
                else
                    return "@PartList";
            }
        }
        public static string Param_PayBreakTaskCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PayBreakTaskCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PayBreakTaskCode";
                else
                    return "@PayBreakTaskCode";
            }
        }
        public static string Param_PercentageComplete
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PercentageComplete";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PercentageComplete";
                else
                    return "@PercentageComplete";
            }
        }
        public static string Param_PremiumHLT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@PremiumHLT";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "PremiumHLT";
                else
                    return "@PremiumHLT";
            }
        }
        public static string Param_Quantity
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Quantity";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Quantity";
                else
                    return "@Quantity";
            }
        }
        public static string Param_ReasonCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ReasonCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ReasonCode";
                else
                    return "@ReasonCode";
            }
        }
        public static string Param_ReceiverID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ReceiverID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ReceiverID";
                else
                    return "@ReceiverID";
            }
        }
        public static string Param_RecordType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RecordType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RecordType";
                else
                    return "@RecordType";
            }
        }
        public static string Param_RegistrationDate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RegistrationDate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RegistrationDate";
                else
                    return "@RegistrationDate";
            }
        }
        public static string Param_Remark
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Remark";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Remark";
                else
                    return "@Remark";
            }
        }
        public static string Param_RetryAction
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RetryAction";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RetryAction";
                else
                    return "@RetryAction";
            }
        }
        public static string Param_RoundedDuration
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RoundedDuration";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RoundedDuration";
                else
                    return "@RoundedDuration";
            }
        }
        public static string Param_RoundedEndTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RoundedEndTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RoundedEndTime";
                else
                    return "@RoundedEndTime";
            }
        }
        public static string Param_RoundedLaborHours
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RoundedLaborHours";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RoundedLaborHours";
                else
                    return "@RoundedLaborHours";
            }
        }
        public static string Param_RoundedStartTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@RoundedStartTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "RoundedStartTime";
                else
                    return "@RoundedStartTime";
            }
        }
        public static string Param_SO_SOSNumbers
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SO_SOSNumbers";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SO_SOSNumbers";
                else
                    return "@SO_SOSNumbers";
            }
        }
        public static string Param_SQRID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SQRID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SQRID";
                else
                    return "@SQRID";
            }
        }
        public static string Param_SearchDesc
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SearchDesc";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SearchDesc";
                else
                    return "@SearchDesc";
            }
        }
        public static string Param_SearchKey
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SearchKey";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SearchKey";
                else
                    return "@SearchKey";
            }
        }
        public static string Param_SearchSeprate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SearchSeprate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SearchSeprate";
                else
                    return "@SearchSeprate";
            }
        }
        public static string Param_SearchSeprateTask
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SearchSeprateTask";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SearchSeprateTask";
                else
                    return "@SearchSeprateTask";
            }
        }
        public static string Param_SegmentID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SegmentID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SegmentID";
                else
                    return "@SegmentID";
            }
        }
        public static string Param_SegmentLength
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SegmentLength";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SegmentLength";
                else
                    return "@SegmentLength";
            }
        }
        public static string Param_SegmentNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SegmentNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SegmentNo";
                else
                    return "@SegmentNo";
            }
        }
        public static string Param_Segmentid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Segmentid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Segmentid";
                else
                    return "@Segmentid";
            }
        }
        public static string Param_SendForApproval
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SendForApproval";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SendForApproval";
                else
                    return "@SendForApproval";
            }
        }
        public static string Param_SerialNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SerialNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SerialNo";
                else
                    return "@SerialNo";
            }
        }
        public static string Param_ServiceCenterEndTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ServiceCenterEndTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ServiceCenterEndTime";
                else
                    return "@ServiceCenterEndTime";
            }
        }
        public static string Param_ServiceCenterStartTime
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ServiceCenterStartTime";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ServiceCenterStartTime";
                else
                    return "@ServiceCenterStartTime";
            }
        }
        public static string Param_ServiceOrderNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ServiceOrderNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ServiceOrderNo";
                else
                    return "@ServiceOrderNo";
            }
        }
        public static string Param_Shift
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@Shift";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "Shift";
                else
                    return "@Shift";
            }
        }
        public static string Param_ShiftID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ShiftID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ShiftID";
                else
                    return "@ShiftID";
            }
        }
        public static string Param_ShowAll
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ShowAll";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ShowAll";
                else
                    return "@ShowAll";
            }
        }
        public static string Param_ShowAllOrders
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@ShowAllOrders";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "ShowAllOrders";
                else
                    return "@ShowAllOrders";
            }
        }
        public static string Param_StatusFilter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@StatusFilter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "StatusFilter";
                else
                    return "@StatusFilter";
            }
        }
        public static string Param_SundayHLT
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@SundayHLT";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "SundayHLT";
                else
                    return "@SundayHLT";
            }
        }
        public static string Param_TaskCode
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
        public static string Param_TechnicianaccrossCompany
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TechnicianaccrossCompany";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TechnicianaccrossCompany";
                else
                    return "@TechnicianaccrossCompany";
            }
        }
        public static string Param_TimeZone
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@TimeZone";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "TimeZone";
                else
                    return "@TimeZone";
            }
        }
        public static string Param_ToDate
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
        public static string Param_UnitNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@UnitNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "UnitNo";
                else
                    return "@UnitNo";
            }
        }
        public static string Param_WareHouseCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@WareHouseCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "WareHouseCode";
                else
                    return "@WareHouseCode";
            }
        }
        public static string Param_WarehouseCode
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@WarehouseCode";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "WarehouseCode";
                else
                    return "@WarehouseCode";
            }
        }
        public static string Param_WarrantyCategory
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@WarrantyCategory";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "WarrantyCategory";
                else
                    return "@WarrantyCategory";
            }
        }
        public static string Param_WorkProgress
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@WorkProgress";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "WorkProgress";
                else
                    return "@WorkProgress";
            }
        }
        public static string Param_currentdate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@currentdate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "currentdate";
                else
                    return "@currentdate";
            }
        }
        public static string Param_employeeNo
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@employeeNo";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "employeeNo";
                else
                    return "@employeeNo";
            }
        }
        public static string Param_enddate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@enddate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "enddate";
                else
                    return "@enddate";
            }
        }
        public static string Param_labortimerecordID
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@labortimerecordID";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "labortimerecordID";
                else
                    return "@labortimerecordID";
            }
        }
        public static string Param_labortimerecordid
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@labortimerecordid";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "labortimerecordid";
                else
                    return "@labortimerecordid";
            }
        }
        public static string Param_parentseq
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@parentseq";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "parentseq";
                else
                    return "@parentseq";
            }
        }
        public static string Param_serviceCenter
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@serviceCenter";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "serviceCenter";
                else
                    return "@serviceCenter";
            }
        }
        public static string Param_serviceOrder
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@serviceOrder";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "serviceOrder";
                else
                    return "@serviceOrder";
            }
        }
        public static string Param_startdate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@startdate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "startdate";
                else
                    return "@startdate";
            }
        }
        public static string Param_taskenddate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@taskenddate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "taskenddate";
                else
                    return "@taskenddate";
            }
        }
        public static string Param_taskstartdate
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@taskstartdate";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "taskstartdate";
                else
                    return "@taskstartdate";
            }
        }
        public static string Param_txtType
        {
            get
            {
                if (dbProvider.Equals("System.Data.SqlClient"))
                    return "@txtType";
                else if (dbProvider.Equals("IBM.Data.DB2"))
                    return "txtType";
                else
                    return "@txtType";
            }
        }
        #endregion Parameters
    } 
    #endregion
}

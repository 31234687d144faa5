/*
 * Loads the process-wide configuration into the ApplicationParameters singleton and exposes parts
 * of it through static members. GetAllSettings picks where connection strings come from: Azure Key
 * Vault entries when the key vault configuration enables it, otherwise encrypted entries in the
 * app config file. It then reads a master key/value table from the pribeVik database, maps it onto
 * a Settings object, and overlays Key Vault values when that source is active. Next it attaches
 * segment IDs and themes, publishes the object, builds one CompanyParameters per company row, and
 * sets IsDataLoaded last. Connection strings must be assigned before any query runs, and
 * AppConfigs must be published before the company loop reads TextSize from it.
 */
using DataContracts.Settings;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.Settings.DataContracts;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace pribeVik.Settings
{
    /// <summary>
    /// Class ServiceSettings. This class cannot be inherited.
    /// </summary>
    public static class ServiceSettings
    {
        /// <summary>
        /// The class name
        /// </summary>
        private static string className;

        /// <summary>
        /// The general segment identifier
        /// </summary>
        public static string GeneralSegmentID;

        /// <summary>
        /// The lunch segment identifier
        /// </summary>
        public static string LunchSegmentID;
        /// <summary>
        /// The clock in out segment identifier
        /// </summary>
        public static string ClockInOutSegmentID;
        /// <summary>
        /// The idle segment identifier
        /// </summary>
        public static string IdleSegmentID;
        /// <summary>
        /// The travel segment identifier
        /// </summary>
        public static string TravelSegmentID;

        /// <summary>
        /// The default date
        /// </summary>
        public static DateTime DefaultDate;

        // The names the DALs read the loaded settings under; ApplicationParameters holds them.
        public static string pribeVikConnectionString => ApplicationParameters.Instance.pribeVikConnectionString;
        /// <summary>
        /// Each of these getters reads the singleton at call time rather than caching, so it
        /// returns whatever the most recent connection-string assignment stored there. Both
        /// assigners store an empty string, not null, when their source lacks the entry.
        /// </summary>
        public static string eXtendConnectionString => ApplicationParameters.Instance.eXtendConnectionString;
        public static string ePriroRiaConnectionString => ApplicationParameters.Instance.ePriroRiaConnectionString;
        public static string eSchedulerConnectionString => ApplicationParameters.Instance.eSchedulerConnectionString;
        /// <summary>
        /// Keyed by the Company column of the COMPANY_GETPARAMETERS result. The setter swaps the
        /// whole dictionary held by the singleton; it does not merge entries.
        /// </summary>
        public static Dictionary<string, CompanyParameters> CompanySettings { get => ApplicationParameters.Instance.CompanySettings; set => ApplicationParameters.Instance.CompanySettings = value; }
        /// <summary>
        /// A second name for the same dictionary. Reading or writing AppSettings goes through
        /// CompanySettings, so both names always see the same object.
        /// </summary>
        public static Dictionary<string, CompanyParameters> AppSettings { get => CompanySettings; set => CompanySettings = value; }
        /// <summary>
        /// Receives ResourceKey to ResourceValue pairs that BindContentMapping stores through
        /// SetContMapp. Assigning this property replaces the singleton's map as a whole.
        /// </summary>
        public static Dictionary<string, string> cntMapp { get => ApplicationParameters.Instance.CntMapp; set => ApplicationParameters.Instance.CntMapp = value; }
        /// <summary>
        /// Forwards to the singleton so per-service-center values are stored under both the company
        /// and the service-center key.
        /// </summary>
        public static void AddServiceCenterParameteres(string company, string serviceCenter, ServiceCenterParameters parameters) => ApplicationParameters.Instance.SetServiceCenterParameters(company, serviceCenter, parameters);
        /// <summary>
        /// The flag is converted to its string form ("True" or "False") because the manager method
        /// takes that argument as a string.
        /// </summary>
        public static string GetEmpERPDataLangCode(string company, string empNo, bool adEnabled) => Common.ServiceSettingsManager.GetEmpERPDataLangCode(company, empNo, adEnabled.ToString());

        /// <summary>
        /// Initializes the <see cref="ServiceSettings" /> class.
        /// </summary>
        static ServiceSettings()
        {
            // Forms the prefix of every methodName written to the log, e.g.
            // "ServiceSettings.GetAllSettings".
            className = "ServiceSettings";
            // Segment IDs are negative numeric strings from -1 to -5. InitializeSegmentIDs copies
            // the general, lunch, clock-in/out and idle IDs onto the loaded settings object.
            GeneralSegmentID = "-1";
            LunchSegmentID = "-2";
            ClockInOutSegmentID = "-3";
            IdleSegmentID = "-4";
            TravelSegmentID = "-5";
            // Convert.ToDateTime parses with the current culture. Day and month are both 01, so
            // month-first and day-first cultures both read this as 1 January 1970.
            DefaultDate = Convert.ToDateTime("01/01/1970");
        }

        #region Public Methods

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public static void GetAllSettings()
        {
            // Reflection returns the running method's name, so the log shows
            // "ServiceSettings.GetAllSettings" without a hand-typed literal. The same pattern
            // opens every method below.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            // Stays null until GetConfigurations finds a non-empty master table. Later steps
            // dereference it, so a null here ends the load in the catch block.
            DataContracts.Settings appConfigs = null;
            Dictionary<string, string> configurations = null;
            Dictionary<string, string> azureKVDict = null;
            try
            {
                // Runs before the first log entry this method can write, so the start message
                // already has a target.
                LogUtility.SetConnectionString();
                parameters = "Parameters - NA";
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                //Get Data from AzureKV and assign it in Common Setting and Company Settins class
                string strBDESourceApp = ConfigurationManager.AppSettings["BDESourceApp"];
                string strEnvironmentCode = ConfigurationManager.AppSettings["Environment"];
                AzureDataHelper azureDataHelper = new AzureDataHelper();
                // The "0" and the two empty strings are fixed arguments. Only the EnableKeyVault
                // flag of the result is used to choose the configuration source.
                KeyVaultInfo keyVaultInfo = azureDataHelper.GetKeyVaultConfiguration(strBDESourceApp, "0", strEnvironmentCode,
                                                                                                    string.Empty, string.Empty);
                // The same flag is later stored as AppConfigs.EnableAzureKV and passed to
                // GetCompanyParameters, so the whole load follows one source decision.
                bool enableKeyVault = keyVaultInfo.EnableKeyVault;
                if (enableKeyVault)
                {
                    // Holds the Key Vault entries by name. Connection strings, overridable
                    // settings and per-company folder paths are all looked up in it.
                    azureKVDict = azureDataHelper.GetKeyVaultAppConfig();
                    // When Key Vault is enabled but returns no entries, nothing in this branch
                    // runs. appConfigs stays null, and InitializeSegmentIDs then throws
                    // NullReferenceException, which is logged there and rethrown out of this
                    // method.
                    if (azureKVDict != null && azureKVDict.Count > 0)
                    {
                        // This must run before GetMasterConfigs, which reads
                        // pribeVikConnectionString to reach the database.
                        AssignAzureKVConnectionString(azureKVDict);
                        //Get MasterConfigs
                        configurations = GetMasterConfigs();
                        // appConfigs is passed by ref because GetConfigurations replaces it with a
                        // freshly built object when the master table has rows.
                        GetConfigurations(enableKeyVault, ref appConfigs, azureKVDict, configurations);
                        //Assign Azure KV configs values to appConfigs object
                        AssignAzureKVConfigs(azureKVDict, appConfigs);
                    }
                }
                else
                {
                    // Fills the same seven connection strings as the Key Vault branch, but from
                    // decrypted app config entries, before GetMasterConfigs needs
                    // pribeVikConnectionString.
                    AssignConnectionString();
                    //Get MasterConfigs
                    configurations = GetMasterConfigs();
                    // azureKVDict is still null on this path. GetConfigurations reads only the
                    // master configurations and uses enableKeyVault for its log text.
                    GetConfigurations(enableKeyVault, ref appConfigs, azureKVDict, configurations);
                }
                //initialize segment ids
                InitializeSegmentIDs(appConfigs);
                // The themes a user may choose (the account settings list them).
                appConfigs.htThemes = new System.Collections.Hashtable();
                // The THEMES_GET result must contain at least one table. With none, Tables[0]
                // throws IndexOutOfRangeException and the whole load fails.
                foreach (DataRow row in SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.THEMES_GET).Tables[0].Rows)
                {
                    // Hashtable.Add throws ArgumentException on a repeated key. Keys are trimmed
                    // first, so rows "Blue " and "Blue" collide and abort the load.
                    appConfigs.htThemes.Add(row["ThemeColor"].ToString().Trim(), row["ThemeValue"].ToString().Trim());
                }
                // Must happen before GetCompanyParameters, which reads TextSize from
                // ApplicationParameters.Instance.AppConfigs rather than from the local variable.
                ApplicationParameters.Instance.AppConfigs = appConfigs;
                ApplicationParameters.Instance.AppConfigs.EnableAzureKV = enableKeyVault;
                // Convert.ToBoolean on a string accepts "true" or "false" in any case and returns
                // false for null, while other text such as "1" throws FormatException. From here
                // on, the helper methods read the new flag.
                LoggingConstants.EnableLog = Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableNlog);
                //Will Fetch the CompanyParameters values from Database
                GetCompanyParameters(azureKVDict, enableKeyVault, configurations);
                // Set only after every company has loaded. Any exception earlier skips this line,
                // leaving the flag as it was.
                ApplicationParameters.Instance.IsDataLoaded = true;
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace after
                // logging it.
                throw;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the connection strings.
        /// </summary>
        private static void AssignConnectionString()
        {
            // Copies seven named connection strings from the app config file into the singleton,
            // decrypting each one.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    // parameters is set only when logging is on. The catch block below fills it
                    // otherwise, so the exception entry still has text.
                    parameters = "Parameters - NA";
                    LogUtility.AddLogDetails("employee", methodName,
                            LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // Each line follows the same rule. If the named entry exists, its text goes
                // through Common.Security.Decrypt; if absent, an empty string is stored. A decrypt
                // failure throws, is logged, and stops the whole load.
                ApplicationParameters.Instance.pribeVikConnectionString = ConfigurationManager.ConnectionStrings["ConnectionString"] != null ? Common.Security.Decrypt(ConfigurationManager.ConnectionStrings["ConnectionString"].ToString()) : "";
                ApplicationParameters.Instance.eXtendConnectionString = ConfigurationManager.ConnectionStrings["ServerConnString"] != null ? Common.Security.Decrypt(ConfigurationManager.ConnectionStrings["ServerConnString"].ToString()) : "";
                ApplicationParameters.Instance.eSchedulerConnectionString = ConfigurationManager.ConnectionStrings["eSchedulerConnectionString"] != null ? Common.Security.Decrypt(ConfigurationManager.ConnectionStrings["eSchedulerConnectionString"].ToString()) : "";
                ApplicationParameters.Instance.ePriroRiaConnectionString = ConfigurationManager.ConnectionStrings["ePriroRiaConnectionString"] != null ? Common.Security.Decrypt(ConfigurationManager.ConnectionStrings["ePriroRiaConnectionString"].ToString()) : "";
                // NLog, XI and eServiceJobs connection strings have no getter in this class; they
                // are stored in the singleton for readers elsewhere.
                ApplicationParameters.Instance.NLogConnectionString = ConfigurationManager.ConnectionStrings["NLogConnectionString"] != null ? Common.Security.Decrypt(ConfigurationManager.ConnectionStrings["NLogConnectionString"].ToString()) : "";
                ApplicationParameters.Instance.XIConnectionString = ConfigurationManager.ConnectionStrings["XIConnectionString"] != null ? Common.Security.Decrypt(ConfigurationManager.ConnectionStrings["XIConnectionString"].ToString()) : "";
                ApplicationParameters.Instance.eServiceJobsConnectionString = ConfigurationManager.ConnectionStrings["eServiceJobsConnectionString"] != null ? Common.Security.Decrypt(ConfigurationManager.ConnectionStrings["eServiceJobsConnectionString"].ToString()) : "";
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the configurations.
        /// </summary>
        /// <param name="enableKeyVault">if set to <c>true</c> [enable key vault].</param>
        /// <param name="appConfigs">The application configs.</param>
        /// <param name="azureKVDict">The azure KV dictionary.</param>
        private static void GetConfigurations(bool enableKeyVault, ref DataContracts.Settings appConfigs, Dictionary<string, string> azureKVDict, Dictionary<string, string> configurations)
        {
            // Turns the master key/value table into a Settings object and hands it back through
            // the ref argument.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                // Built before logging so that both the start message and the exception handler
                // report the Key Vault flag.
                parameters = "Parameters - enableKeyVault :" + enableKeyVault.ToString();
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // With null or empty configurations, appConfigs is left as the caller passed it,
                // which is null from GetAllSettings.
                if (configurations != null && configurations.Count > 0)
                {
                    // Replaces whatever the ref held. An exception inside AssignMasterConfigKeys
                    // leaves the caller's variable unchanged, because the assignment never
                    // completes.
                    appConfigs = AssignMasterConfigKeys(configurations);
                }
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - enableKeyVault :" + enableKeyVault.ToString();
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// To AssignAzureKV Connection String
        /// </summary>
        /// <param name="azureKVDict"></param>
        private static void AssignAzureKVConnectionString(Dictionary<string, string> azureKVDict)
        {
            // Key Vault counterpart of AssignConnectionString, filling the same seven singleton
            // fields from the dictionary.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                parameters = "Parameters - NA";
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // Key Vault names end in "ConnString", e.g. "pribeVikConnString" feeds
                // pribeVikConnectionString. Values are stored as they are, with no Decrypt call,
                // and a missing name stores an empty string.
                ApplicationParameters.Instance.pribeVikConnectionString = azureKVDict.ContainsKey("pribeVikConnString") ? azureKVDict["pribeVikConnString"].ToString() : string.Empty;
                ApplicationParameters.Instance.eXtendConnectionString = azureKVDict.ContainsKey("ExtendConnString") ? azureKVDict["ExtendConnString"].ToString() : string.Empty;
                ApplicationParameters.Instance.eSchedulerConnectionString = azureKVDict.ContainsKey("eSchedulerConnString") ? azureKVDict["eSchedulerConnString"].ToString() : string.Empty;
                // Missing names give "" here and string.Empty on the other lines, which are the
                // same value.
                ApplicationParameters.Instance.ePriroRiaConnectionString = azureKVDict.ContainsKey("ePriroRiaConnString") ? azureKVDict["ePriroRiaConnString"].ToString() : "";
                ApplicationParameters.Instance.NLogConnectionString = azureKVDict.ContainsKey("NLogConnString") ? azureKVDict["NLogConnString"].ToString() : string.Empty;
                ApplicationParameters.Instance.XIConnectionString = azureKVDict.ContainsKey("XIConnString") ? azureKVDict["XIConnString"].ToString() : string.Empty;
                ApplicationParameters.Instance.eServiceJobsConnectionString = azureKVDict.ContainsKey("eServiceJobsConnString") ? azureKVDict["eServiceJobsConnString"].ToString() : string.Empty;

                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the configurations.
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> GetMasterConfigs()
        {
            // Reads the master key/value table from the pribeVik database. It returns null, not an
            // empty dictionary, when the result has no table or no rows.
            DataSet configurationData = null;
            Dictionary<string, string> configurations = null;
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                // Set before the log check so the exception handler has the text whether or not
                // logging is on.
                parameters = "Parameters - NA";
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // This uses pribeVikConnectionString, so one of the two connection-string
                // assigners must have run first.
                configurationData = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, CommandType.StoredProcedure,
                                                                LocalDBProperties.GETCONFIGURATIONSETUP);
                // Every level is checked, so an empty result gives null instead of an exception.
                // Both GetConfigurations and GetCompanyParameters test the result for null or zero
                // count.
                if (configurationData != null &&
                    configurationData.Tables != null &&
                    configurationData.Tables.Count > 0 &&
                    configurationData.Tables[0].Rows.Count > 0)
                {
                    // Created only when rows exist, which is why callers see null rather than an
                    // empty dictionary for an empty table.
                    configurations = new Dictionary<string, string>();
                    foreach (DataRow row in configurationData.Tables[0].Rows)
                    {
                        // Dictionary.Add throws ArgumentException on a repeated MasterKey, so the
                        // table must hold each key once. A DBNull Attrib1 becomes "" through
                        // ToString.
                        configurations.Add(row["MasterKey"].ToString(), row["Attrib1"].ToString());
                    }
                }

                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return configurations;
        }

        /// <summary>
        /// Gets the reason codes.
        /// </summary>
        /// <param name="company">The company.</param>
        private static List<string> GetReasonCodes(string company)
        {
            // Loads a company's reason codes from the eXtend database. Unlike most methods here,
            // it logs failures and returns instead of rethrowing.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            // Created before the try, so the method always returns a list. On an error, it holds
            // whatever rows were added before the failure, and GetCompanyParameters can call
            // AddRange without a null check.
            List<string> strReasonCode = new List<string>();
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    // The company is appended with no separator, e.g. "Parameters - Company100".
                    parameters = "Parameters - Company" + company;
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                SqlParameter[] parms = new SqlParameter[]{
                                                      new SqlParameter(LocalDBProperties.Param_CompanyName,company),
                                                     };
                // Uses the ExecuteDataset overload that takes a procedure name and parameters on
                // the eXtend connection string.
                DataSet reasonCode = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_REASON_CODES, parms);
                // Tables[0] is read before the row count. A result with no table throws
                // IndexOutOfRangeException, which the catch below logs, so the caller gets an
                // empty list.
                if (reasonCode != null && reasonCode.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in reasonCode.Tables[0].Rows)
                    {
                        strReasonCode.Add(row["ReasonCode"].ToString());
                    }
                }
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    // There is no throw after this log call, so the failure does not stop the
                    // company loop.
                    parameters = "Parameters - Company" + company;
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
            }

            return strReasonCode;
        }

        /// <summary>
        /// Gets the premium codes.
        /// </summary>
        /// <param name="company">The company.</param>
        public static Dictionary<string, string> GetPremiumCodes(string company)
        {
            // Public lookup from Premium_Code to Description for one company, read from the eXtend
            // database. It returns null when the company has no rows.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            // Stays null unless rows exist. GetCompanyParameters stores the result directly, so
            // CompanyParameters.PremiumCodes can be null.
            Dictionary<string, string> premiumCodes = null;
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    parameters = "Parameters - Company" + company;
                    LogUtility.AddLogDetails("employee", methodName,
                     LoggingConstants.MSG_METHOD_START, parameters, "", "", "");

                }
                SqlParameter[] parms = new SqlParameter[]{
                                                      new SqlParameter(LocalDBProperties.Param_CompanyName,company),
                                                     };
                // The company name is the only parameter of GET_PREMIUM_CODE.
                DataSet premiumCode = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_PREMIUM_CODE, parms);
                // A result with no table fails at Tables[0] with IndexOutOfRangeException, which
                // the first catch handles.
                if (premiumCode != null && premiumCode.Tables[0].Rows.Count > 0)
                {
                    premiumCodes = new Dictionary<string, string>();
                    foreach (DataRow row in premiumCode.Tables[0].Rows)
                    {
                        // A repeated Premium_Code makes Dictionary.Add throw ArgumentException.
                        // That goes to the general catch and is rethrown.
                        premiumCodes.Add(row["Premium_Code"].ToString(), row["Description"].ToString());
                    }
                }
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.IndexOutOfRangeException sysIndEx)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company" + company;

                }
                // The original message and stack trace are logged before the exception may be
                // replaced below.
                LogUtility.AddLogDetails("employee", methodName,
                 LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", sysIndEx.Message, sysIndEx.StackTrace);

                // An index error raised by the DataTableCollection indexer means the procedure
                // returned no table. It is turned into a generic database error whose text holds
                // no inner exception, so the detail survives only in the log entry above. Any
                // other IndexOutOfRangeException is rethrown unchanged.
                if (sysIndEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company" + company;

                }
                LogUtility.AddLogDetails("employee", methodName,
                 LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Other failures, such as a duplicate key or a missing column, are rethrown with
                // their original stack trace.
                throw;
            }
            return premiumCodes;
        }

        /// <summary>
        /// Binds the content mapping.
        /// </summary>
        /// <param name="company">The company.</param>
        private static void BindContentMapping(string company)
        {
            // Loads culture-specific resource texts for one company and stores them in the
            // singleton's content map. Failures are logged and swallowed.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    parameters = "Parameters - Company" + company;
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // CompanySettings[company] must already exist. GetCompanyParameters calls
                // SetCompanyParameters before this method for that reason. A missing entry throws
                // KeyNotFoundException, which is logged, and the company gets no mappings.
                SqlParameter[] paramArray = new SqlParameter[]{
                                                      new SqlParameter(LocalDBProperties.Param_CultureID,ApplicationParameters.Instance.CompanySettings[company].Culture),
                                                     };
                // The company's Culture number, taken from the COMPANY_GETPARAMETERS row, selects
                // which mapping rows come back.
                DataSet objContentMappingVal = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_CONTENT_MAPPINGS_BY_CULTURE, paramArray);
                // Each level is checked, so an empty result skips the loop without throwing.
                if (objContentMappingVal != null && objContentMappingVal.Tables != null && objContentMappingVal.Tables.Count > 0 && objContentMappingVal.Tables[0] != null && objContentMappingVal.Tables[0].Rows != null)
                {
                    foreach (DataRow row in objContentMappingVal.Tables[0].Rows)
                    {
                        string resKey = row["ResourceKey"].ToString();
                        string resValue = row["ResourceValue"].ToString();
                        // SetContMapp takes no company argument, so pairs from every company go to
                        // the same singleton store.
                        ApplicationParameters.Instance.SetContMapp(resKey, resValue);
                    }
                }
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company" + company;
                }
                // There is no rethrow, so one company's mapping failure does not stop the
                // remaining companies from loading.
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Assigns the master configuration keys.
        /// </summary>
        /// <param name="configurations">The configurations.</param>
        /// <returns>DataContracts.Settings.</returns>
        private static DataContracts.Settings AssignMasterConfigKeys(Dictionary<string, string> configurations)
        {
            // Maps each master key onto a Settings property. The indexer throws
            // KeyNotFoundException for an absent key, so every key read without ContainsKey must
            // be in the table. The exception is logged and rethrown, which stops the load.
            DataContracts.Settings appConfigs = null;
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    parameters = "Parameters - NA";
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // A new object is built on every call; nothing from a previous load carries over.
                appConfigs = new DataContracts.Settings();
                appConfigs.IsWorkProgress = configurations["IsAutoWorkProgress"];
                appConfigs.IsCustomerSignRequired = configurations["IsSignRequired"];
                appConfigs.DefaultDateRangeSetup = configurations["DefaultAssignedOrderDateRange"];
                appConfigs.TravelDelayGraceTime = configurations["TravelDelayGraceTime"];
                appConfigs.DisplayDateTimeFormat = configurations["DisplayDateTimeFromat"];
                // Convert.ToBoolean on text accepts "true" or "false" in any case, ignoring
                // surrounding white space. "1" or "" throws FormatException, and an empty Attrib1
                // arrives here as "".
                appConfigs.isSegmentTextCaps = Convert.ToBoolean(configurations["AllSegmentTextCaps"]);
                appConfigs.SegmentTextSetup = configurations["SegmentTextSetup"];
                // The ?? fallback covers only a null value. A missing key still throws at the
                // indexer before ?? is reached.
                appConfigs.ShowDateEmpInSegmentText = configurations["ShowDateEmpInSegmentText"] ?? string.Empty;
                appConfigs.ConfirmSegmentTextSave = configurations["ConfirmSegmentTextSave"] ?? string.Empty;
                appConfigs.isImageCount = Convert.ToBoolean(configurations["isImageCount"]);
                appConfigs.ImageCount = configurations["ImageCount"];
                appConfigs.ImageCountWarning = configurations["ImageCountRestriction"];
                appConfigs.FormSelectionOnSignOff = configurations["FormSelectionOnSignOff"];
                appConfigs.SignOffSurveyURL = configurations["SignOffSurveyURL"] ?? string.Empty;
                // The fallback text "false" converts to false, so a null value yields false, not
                // an exception.
                appConfigs.AutoPopulatEmailonSignoff = Convert.ToBoolean(configurations["AutoPopulatEmailonSignoff"] ?? "false");
                appConfigs.ShowAllServiceCenter = configurations["ShowAllServiceCenter"];
                appConfigs.MaxFormsSelect = configurations["MaxFormsSelect"];
                appConfigs.ApproveLaborPageSize = configurations["ApproveLaborPageSize"];
                appConfigs.ShowStopButton = configurations["ShowStopButton"];
                appConfigs.ShowTravelMap = configurations["ShowTravelMap"];
                appConfigs.AddBreakInConsolidatedTime = configurations["AddBreakInConsolidatedTime"];
                appConfigs.IsStagingUpload = Convert.ToBoolean(configurations["EnableStagingUpload"]);
                appConfigs.ShowDurationInTime = configurations["ShowDurationInTime"];
                // These five display keys are the only ones guarded by ContainsKey. When a key is
                // absent, the property is false instead of the whole load failing. Key names are
                // used as written here, e.g. "showPartCode".
                appConfigs.ShowPartCode = configurations.ContainsKey("showPartCode") ? Convert.ToBoolean(configurations["showPartCode"]) : false;
                appConfigs.ShowLaborSummary = configurations.ContainsKey("showLaborSummary") ? Convert.ToBoolean(configurations["showLaborSummary"]) : false;
                appConfigs.ShowLaborDetails = configurations.ContainsKey("showLaborDetails") ? Convert.ToBoolean(configurations["showLaborDetails"]) : false;
                appConfigs.ShowOtherDetails = configurations.ContainsKey("showOtherDetails") ? Convert.ToBoolean(configurations["showOtherDetails"]) : false;
                appConfigs.ShowZeroQtyParts = configurations.ContainsKey("ShowZeroQtyParts") ? Convert.ToBoolean(configurations["ShowZeroQtyParts"]) : false;
                appConfigs.LicenseType = configurations["LicenseType"] ?? string.Empty;
                appConfigs.DealerCode = configurations["DealerCode"] ?? string.Empty;
                appConfigs.BDESourceApp = configurations["BDESourceApp"] ?? string.Empty;
                appConfigs.EnvironmentCode = configurations["Environment"] ?? string.Empty;
                appConfigs.LMSURL = configurations["LMSURL"] ?? string.Empty;
                appConfigs.LMS_NewUserKey = configurations["LMS_NewUserKey"] ?? string.Empty;
                appConfigs.LMS_ChangeLicenseType = configurations["LMS_ChangeLicenseType"] ?? string.Empty;
                appConfigs.LMS_InActivateUser = configurations["LMS_InActivateUser"] ?? string.Empty;
                appConfigs.AssignedOrderDateRangeForOfflineDownload = configurations["AssignedOrderDateRangeForOfflineDownload"] ?? string.Empty;
                //new mobile settings
                appConfigs.SeparatePartSearch = configurations["IsSeparatePartSearch"] ?? "false";
                appConfigs.eFormsTenantCode = configurations["eFormsTenantCode"] ?? string.Empty;
                appConfigs.eFormsAPIURL = configurations["eFormsAPIURL"] ?? string.Empty;
                appConfigs.eFormsClientId = configurations["eFormsClientId"] ?? string.Empty;
                appConfigs.eFormsClientSecretKey = configurations["eFormsClientSecretKey"] ?? string.Empty;
                appConfigs.HideCompletedOrders = Convert.ToBoolean(configurations["HideCompletedOrders"] ?? "false");
                appConfigs.DateFormat = configurations["DateFormat"] ?? string.Empty;
                appConfigs.StoreSignatureOnMobile = Convert.ToBoolean(configurations["StoreSignatureOnMobile"] ?? "false");
                appConfigs.HideTravelMap = Convert.ToBoolean(configurations["HideTravelMap"] ?? "false");
                appConfigs.HideEquipmentMap = Convert.ToBoolean(configurations["HideEquipmentMap"] ?? "false");
                appConfigs.HideWorkSiteMap = Convert.ToBoolean(configurations["HideWorkSiteMap"] ?? "false");
                appConfigs.IOSNotificationAPIKey = configurations["IOSNotificationAPIKey"] ?? string.Empty;
                appConfigs.IOSNotificationSenderID = configurations["IOSNotificationSenderID"] ?? string.Empty;
                appConfigs.IsPushIOSFCM = Convert.ToBoolean(configurations["PushIOSFCM"] ?? "false");
                appConfigs.MaxDateRangeViewLaborDetails = configurations["MaxDateRangeViewLaborDetails"] ?? string.Empty;
                appConfigs.PaidBreakTaskCode = configurations["BreakTaskCode"] ?? string.Empty;
                appConfigs.SeparateTaskSearch = configurations["IsSeparateTaskSearch"] ?? "false";
                appConfigs.EnableTruckRouting = configurations["EnableTruckRouting"] ?? "false";
                // These values are already strings, so ToString returns the same text.
                appConfigs.eToolsAPIBaseURL = configurations["eToolsAPIBaseURL"].ToString();
                appConfigs.TomTomAPIKey = configurations["TomTomAPIKey"].ToString();
                appConfigs.IsAutoAppUpdateEnabled = configurations["IsAutoAppUpdateEnabled"].ToString();
                // Convert.ToInt32 on text needs a whole number in the current culture. "512" gives
                // 512, while "1.5" or "" throws FormatException and aborts the load.
                appConfigs.ImagesChunkSize = Convert.ToInt32(configurations["ImagesChunkSize"]);
                appConfigs.VideosChunkSize = Convert.ToInt32(configurations["VideosChunkSize"]);
                appConfigs.OthersChunkSize = Convert.ToInt32(configurations["OthersChunkSize"]);
                appConfigs.VideoCompressionFromFileSizeWeb = configurations["VideoCompressionFromFileSizeWeb"];
                appConfigs.MaxImageSelectionWeb = configurations["MaxImageSelectionWeb"];
                appConfigs.MaxImageSelectionMobile = configurations["MaxImageSelectionMobile"];
                appConfigs.MaxVideoSelectionWeb = configurations["MaxVideoSelectionWeb"];
                appConfigs.MaxVideoSelectionMobile = configurations["MaxVideoSelectionMobile"];
                appConfigs.MaxDocumentSelectionWeb = configurations["MaxDocumentSelectionWeb"];
                appConfigs.MaxDocumentSelectionMobile = configurations["MaxDocumentSelectionMobile"];
                appConfigs.MaxSizeOfVideoWeb = configurations["MaxSizeOfVideoWeb"];
                appConfigs.MaxSizeOfVideoMobile = configurations["MaxSizeOfVideoMobile"];
                appConfigs.MaxTimeForVideoMobile = configurations["MaxTimeForVideoMobile"];
                appConfigs.MaxSizeOfImageWeb = configurations["MaxSizeOfImageWeb"];
                appConfigs.MaxSizeOfImageMobile = configurations["MaxSizeOfImageMobile"];
                appConfigs.MaxSizeOfDocumentWeb = configurations["MaxSizeOfDocumentWeb"];
                appConfigs.MaxSizeOfDocumentMobile = configurations["MaxSizeOfDocumentMobile"];
                appConfigs.MaxImageSelectionForUploadMobile = configurations["MaxImageSelectionForUploadMobile"];
                appConfigs.MaxVideoSelectionForUploadMobile = configurations["MaxVideoSelectionForUploadMobile"];
                appConfigs.MaxDocumentSelectionForUploadMobile = configurations["MaxDocumentSelectionForUploadMobile"];
                appConfigs.ImgScalingFactor = configurations["ImgScalingFactor"];
                appConfigs.MinResolutionEdge = configurations["MinResolutionEdge"];
                // Parsed as an int under the same rule, e.g. "30" gives 30.
                appConfigs.SignOffSignDays = Convert.ToInt32(configurations["SignOffSignDays"]);
                appConfigs.iOSPushCertPwd = configurations["iOSPushCertPwd"];
                // New eService Plus Settings
                appConfigs.IntegrateWithePriroRia = Convert.ToBoolean(configurations["IntegrateWithePriroRia"] ?? "false");
                // Only these ePriroRia values are trimmed, so " abc " becomes "abc". The other
                // string settings keep their stored spacing.
                appConfigs.ePriroRiaClientSecretKey = configurations["ePriroRiaClientSecretKey"].Trim();
                appConfigs.ePriroRiaClientId = configurations["ePriroRiaClientId"].Trim();
                appConfigs.ePriroRiaTenantCode = configurations["ePriroRiaTenantCode"].Trim();
                appConfigs.ePriroRiaBaseServiceURL = configurations["ePriroRiaBaseServiceURL"].Trim();
                // Trimmed before the conversion, so " true " parses as true.
                appConfigs.ePriroRiaSendSOCreateAllocNotification = Convert.ToBoolean(configurations["ePriroRiaSendSOCreateAllocNotification"].Trim());
                appConfigs.ePriroRiaIsStandardAlloc = Convert.ToBoolean(configurations["ePriroRiaIsStandardAlloc"].Trim());
                appConfigs.DefaultMinResolutionEdge = configurations["DefaultMinResolutionEdge"];
                appConfigs.DefaultImgScalingFactor = configurations["DefaultImgScalingFactor"];
                appConfigs.BundleId = configurations["bundleid"];
                appConfigs.TeamId = configurations["teamid"];
                appConfigs.P8keyId = configurations["p8keyid"];
                appConfigs.P8key = configurations["p8key"];

                // Offline Download
                appConfigs.OfflineDownloadSegmentOtherLines = configurations["OfflineDownload-SegmentOtherLines"];
                appConfigs.OfflineDownloadSegmentParts = Convert.ToBoolean(configurations["OfflineDownload-SegmentParts"] ?? "false");
                appConfigs.OfflineDownloadPartsInventory = configurations["OfflineDownload-PartsInventory"];
                appConfigs.OfflineDownloadSegmentDebrief = configurations["OfflineDownload-SegmentDebrief"];
                appConfigs.OfflineDownloadEquipmentDetails = configurations["OfflineDownload-EquipmentDetails"];
                appConfigs.OfflineDownloadEquipmentMeterReading = configurations["OfflineDownload-EquipmentMeterReading"];
                appConfigs.OfflineDownloadEquipmentWarrantyInfo = configurations["OfflineDownload-EquipmentWarrantyInfo"];
                appConfigs.OfflineDownloadEquipmentServiceHistory = configurations["OfflineDownload-EquipmentServiceHistory"];
                appConfigs.OfflineDownloadManageLabor = configurations["OfflineDownload-ManageLabor"];
                appConfigs.OfflineDownloadImages = configurations["OfflineDownload-Images"];
                appConfigs.OfflineDownloadVideos = configurations["OfflineDownload-Videos"];
                appConfigs.OfflineDownloadDocuments = configurations["OfflineDownload-Documents"];
                appConfigs.OfflineDownloadSignOffReports = configurations["OfflineDownload-SignOffReports"];
                appConfigs.ManageLaborDaysForOfflineDownload = configurations["ManageLaborDaysForOfflineDownload"];
                appConfigs.PartInventoryWarehouseForOfflineDownload = configurations["PartInventoryWarehouseForOfflineDownload"];
                appConfigs.EquipmentServiceHistoryOrderCountForOfflineDownload = configurations["EquipmentServiceHistoryOrderCountForOfflineDownload"];
                appConfigs.eVASourceApplication = configurations["eVASourceApplication"];
                appConfigs.eVAWindowStyle = configurations["eVAWindowStyle"];
                appConfigs.eVALeftOffset = configurations["eVALeftOffset"];
                appConfigs.eVATopOffset = configurations["eVATopOffset"];
                appConfigs.eVAWidth = configurations["eVAWidth"];
                appConfigs.EVAAPIBaseURL = configurations["eVAAPIBaseURL"];
                appConfigs.DistanceUnit = configurations["DistanceUnit"];
                appConfigs.IsDefaultEquipmentAddress = configurations["IsDefaultEquipmentAddress"];
                appConfigs.DefaultWeatherUnit = configurations["defaultWeatherUnit"];
                appConfigs.IsBreakCode = configurations["IsBreakCode"];
                appConfigs.IsMilesMOS = configurations["IsMilesMOS"];
                appConfigs.IsMilesWOS = configurations["IsMilesWOS"];
                appConfigs.IsHoursMOS = configurations["IsHoursMOS"];
                appConfigs.IsHoursWOS = configurations["IsHoursWOS"];
                appConfigs.CostCompCode = configurations["CostCompCode"];
                appConfigs.CostCompDesc = configurations["CostCompDesc"];
                appConfigs.TravelTaskDesc = configurations["TravelTaskDesc"];
                appConfigs.TravelTaskCode = configurations["TravelTaskCode"];
                appConfigs.IsTravelinMiles = configurations["IsTravelinMiles"];
                appConfigs.IsTravelinHours = configurations["IsTravelinHours"];
                appConfigs.IsTravel = configurations["IsTravel"];
                appConfigs.SMTPServer = configurations["SMTPServer"];
                appConfigs.SMTPPort = configurations["SMTPPort"];
                appConfigs.SMTPAuthPwd = configurations["SMTPAuthPwd"];
                appConfigs.SMTPAuthUser = configurations["SMTPAuthUser"];
                appConfigs.IsSSL = configurations["IsSSL"];
                appConfigs.CopyToEmailID = configurations["CopyToEmailID"];
                appConfigs.ADpwd = configurations["ADpwd"];
                appConfigs.ADUser = configurations["ADUser"];
                appConfigs.LDAPPath = configurations["LDAPPath"];
                appConfigs.ADCheck = configurations["ADCheck"];
                appConfigs.ADRoot = configurations["ADRoot"];
                appConfigs.ADFilter = configurations["ADFilter"];
                appConfigs.LDAPValidateBy = configurations["LDAPValidateBy"];
                // Each Az value is stored encrypted in the master table and decrypted here, so the
                // Settings object holds the decrypted text. A Decrypt failure aborts the load.
                appConfigs.AzServiceName = Common.Security.Decrypt(configurations["AzServiceName"]);
                appConfigs.AzTenantName = Common.Security.Decrypt(configurations["AzTenantName"]);
                appConfigs.AzTenantId = Common.Security.Decrypt(configurations["AzTenantId"]);
                appConfigs.AzAppName = Common.Security.Decrypt(configurations["AzAppName"]);
                appConfigs.AzDomain = Common.Security.Decrypt(configurations["AzDomain"]);
                appConfigs.AzClientId = Common.Security.Decrypt(configurations["AzClientId"]);
                appConfigs.AzInstanceUrl = Common.Security.Decrypt(configurations["AzInstanceUrl"]);
                appConfigs.AzClientSecretId = Common.Security.Decrypt(configurations["AzClientSecretId"]);
                appConfigs.AzClientSecretValue = Common.Security.Decrypt(configurations["AzClientSecretValue"]);
                appConfigs.AzRedirectUriWeb = Common.Security.Decrypt(configurations["AzRedirectUriWeb"]);
                appConfigs.AzRedirectUriiOS = Common.Security.Decrypt(configurations["AzRedirectUriiOS"]);
                appConfigs.AzMSALConfigAndroid = Common.Security.Decrypt(configurations["AzMSALConfigAndroid"]);
                appConfigs.Ixberia = configurations["Ixberia"];
                appConfigs.TextSize = configurations["TextSize"];
                appConfigs.ServiceCenterStartTime = configurations["ServiceCenterStartTime"];
                appConfigs.ServiceCenterEndTime = configurations["ServiceCenterEndTime"];
                appConfigs.IgnoreServiceCenter_AssignedOrder = Convert.ToBoolean(configurations["IgnoreServiceCenter_AssignedOrder"] ?? "false");
                appConfigs.TechnicianAcrossTheCompanies = Convert.ToBoolean(configurations["TechnicianAcrossTheCompanies"] ?? "false");
                appConfigs.MailSubject = configurations["MailSubject"];
                appConfigs.MailBody = configurations["MailBody"];
                appConfigs.ExtendLogin = configurations["ExtendLogin"];
                appConfigs.AsynchronousSetSegmentText = configurations["AsynchronousSetSegmentText"];
                appConfigs.OverTime = Convert.ToBoolean(configurations["OverTime"] ?? "false");
                appConfigs.MaintainExtendShift = Convert.ToBoolean(configurations["MaintainExtendShift"] ?? "false");
                appConfigs.AutoMealBreak = configurations["AutoMealBreak"];
                appConfigs.APIKeyWeb = configurations["APIKeyWeb"];
                appConfigs.APIKeyiOS = configurations["APIKeyiOS"];
                appConfigs.APIKeyAndroid = configurations["APIKeyAndroid"];
                appConfigs.ChecklistFormServiceURL = configurations["ChecklistFormServiceURL"];
                appConfigs.ChecklistFormTemplateName = configurations["ChecklistFormTemplateName"];
                appConfigs.FolderFileExten = configurations["FolderFileExten"];
                appConfigs.FolderUserDomain = configurations["FolderUserDomain"];
                appConfigs.FolderUID = configurations["FolderUID"];
                appConfigs.FolderPWD = configurations["FolderPWD"];
                // The logging settings stay as text. GetAllSettings later converts only EnableNlog
                // to a bool and writes it to LoggingConstants.EnableLog.
                appConfigs.EnableLog = configurations["EnableLog"];
                appConfigs.EnableDBLog = configurations["EnableDBLog"];
                appConfigs.DBLogPath = configurations["DBLogPath"];
                appConfigs.LogPath = configurations["LogPath"];
                // Integer lengths, parsed with the same Convert.ToInt32 rule as the chunk sizes.
                appConfigs.PartSegmentLength = Convert.ToInt32(configurations["PartSegmentLength"]);
                appConfigs.eXtendPrefixLength = Convert.ToInt32(configurations["eXtendPrefixLength"]);
                appConfigs.IxberiaViewStateID = configurations["IxberiaViewStateID"];
                appConfigs.BDEPricingService = configurations["BDEPricingService"];
                appConfigs.BDEServiceOrderService = configurations["BDEServiceOrderService"];
                appConfigs.UpdateMeterReadingWS = configurations["UpdateMeterReadingWS"];
                appConfigs.ServiceOrderHistoryHeader = configurations["ServiceOrderHistoryHeader"];
                appConfigs.ServiceOrderHistoryOrderLines = configurations["ServiceOrderHistoryOrderLines"];
                appConfigs.BDEPickNConfirm = configurations["BDEPickNConfirm"];
                appConfigs.SegmentTextDetailsService = configurations["SegmentTextDetailsService"];
                appConfigs.TaskSignOffWS = configurations["TaskSignOffWS"];
                appConfigs.LaborEntry = configurations["LaborEntry"];
                appConfigs.ApproveLabor = configurations["ApproveLabor"];
                appConfigs.TextByNumber = configurations["TextByNumber"];
                appConfigs.ServerAddress = configurations["ServerAddress"];
                appConfigs.Protocol = configurations["Protocol"];
                appConfigs.ServiceURI = configurations["ServiceURI"];
                // These master keys are all lower case, e.g. "imagesext"; the properties use mixed
                // case.
                appConfigs.ImagesExt = configurations["imagesext"];
                appConfigs.VideosExt = configurations["videosext"];
                appConfigs.OthersExt = configurations["othersext"];
                appConfigs.SignoffExt = configurations["signoffext"];
                appConfigs.AutoClockIn = Convert.ToBoolean(configurations["AutoClockIn"] ?? "false");
                appConfigs.IdmDocumentManagemetService = configurations["IdmDocumentManagemetService"];
                appConfigs.IdmTokenAttributeService = configurations["IdmTokenAttributeService"];
                appConfigs.EnableIDM = Convert.ToBoolean(configurations["EnableIDM"] ?? "false");
                appConfigs.SaveMapImage = configurations["SaveMapImage"];
                appConfigs.SendSms = configurations["SendSms"];
                // Convert.ToDecimal reads the text with the current culture's separators, so the
                // same stored value can parse differently on servers with different regional
                // settings.
                appConfigs.NotificationMiles = Convert.ToDecimal(configurations["NotificationMiles"]);
                appConfigs.ServiceAssistanceURL = configurations["ServiceAssistanceURL"];
                appConfigs.ServiceAssistanceEncryptionURL = configurations["ServiceAssistanceEncryptionURL"];
                appConfigs.NotificationAPIKey = configurations["NotificationAPIKey"];
                appConfigs.NotificationSenderID = configurations["NotificationSenderID"];
                appConfigs.CertificatePort = configurations["CertificatePort"];
                appConfigs.AccountSID = configurations["AccountSID"];
                // The Key Vault path later overwrites several of these values from Key Vault,
                // including AccountSID and AuthToken.
                appConfigs.AuthToken = configurations["AuthToken"];
                appConfigs.APIKey = configurations["APIKey"];
                appConfigs.APISecret = configurations["APISecret"];
                appConfigs.VideoServiceURL = configurations["VideoServiceURL"];
                appConfigs.IsWebAppEnabled = Convert.ToBoolean(configurations["IsWebAppEnabled"] ?? "false");
                appConfigs.TravelDelayEnabled = Convert.ToBoolean(configurations["TravelDelayEnabled"] ?? "false");
                appConfigs.SendEmpCodeForOthersBDE = configurations["SendEmpCodeForOthersBDE"];
                appConfigs.AllTechInSignoff = configurations["AllTechInSignoff"];
                appConfigs.ShowOldDocumentManagment = configurations["OldDocumentManagment"];
                appConfigs.ShowSegmentTextPopup = configurations["ShowSegmentTextPopup"];
                appConfigs.ApplicationIdMeterReadingBDE = configurations["ApplicationIdMeterReadingBDE"];
                appConfigs.TextInSingleBDEArrayElement = configurations["TextInSingleBDEArrayElement"];
                appConfigs.BDETimeout = configurations["BDETimeout"];
                appConfigs.EnableNlog = configurations["EnableNlog"];
                // BDESourceApp is also set near the top of this method from the same key. This
                // later assignment is the value the object keeps.
                appConfigs.BDESourceApp = configurations["BDESourceApp"];
                appConfigs.SendLaborData = Convert.ToBoolean(configurations["SendLaborData"] ?? "false");
                // EnableStagingUpload is kept twice: as the bool IsStagingUpload set earlier, and
                // as this raw string.
                appConfigs.EnableStagingUpload = configurations["EnableStagingUpload"];
                appConfigs.StagingFolderPath = configurations["StagingFolderPath"];
                appConfigs.AndroidNotifyURL = configurations["AndroidNotifyURL"];
                appConfigs.QuickAddEquipment = configurations["QuickAddEquipment"];
                appConfigs.EnableSOCreationMenu = Convert.ToBoolean(configurations["EnableSOCreationMenu"] ?? "false");
                appConfigs.ShowAlarmCodes = Convert.ToBoolean(configurations["ShowAlarmCodes"] ?? "false");
                appConfigs.LoadImageCountMobile = Convert.ToBoolean(configurations["LoadImageCountMobile"] ?? "false");
                appConfigs.LoadTPOCountMobile = Convert.ToBoolean(configurations["LoadTPOCountMobile"] ?? "false");
                appConfigs.LoadImageCount = configurations["LoadImageCount"];
                appConfigs.CertificateHostname = configurations["CertificateHostname"];
                appConfigs.ARAssistEnabled = configurations["ARAssistEnabled"];
                appConfigs.ESTInterfaceID = configurations["ESTInterfaceID"];
                appConfigs.XAPPSInterfaceID = configurations["XAPPSInterfaceID"];
                appConfigs.eSchedulerAssignment = Convert.ToBoolean(configurations["eSchedulerAssignment"] ?? "false");
                appConfigs.SegComCauseText = configurations["SegCom_CauseText"];
                appConfigs.SegComComplainText = configurations["SegCom_ComplainText"];
                appConfigs.SegComCorrectionText = configurations["SegCom_CorrectionText"];
                appConfigs.SegComCoverageText = configurations["SegCom_CoverageText"];
                appConfigs.SegComGeneralText = configurations["SegCom_GeneralText"];
                // There is no null fallback, so the key must hold text that Convert.ToBoolean
                // accepts.
                appConfigs.SegComIncludeERPImages = Convert.ToBoolean(configurations["SegCom_IncludeERPImages"]);
                appConfigs.SegComImgsCount = configurations["SegCom_ImgsCount"];
                appConfigs.SegComSignOffReport = configurations["SegCom_SignOffReport"];
                appConfigs.SegComMeterReading = configurations["SegCom_MeterReading"];
                appConfigs.SegComPicture = configurations["SegCom_Pictures"];
                // eVA, ERP Integrator
                appConfigs.ERPIntegratorService = configurations["ERPIntegratorService"];
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return appConfigs;
        }

        /// <summary>
        /// Assigns the azure key value configs.
        /// </summary>
        /// <param name="azureKVDict">The azure KV dictionary.</param>
        /// <param name="appConfigs">The application configs.</param>
        private static void AssignAzureKVConfigs(Dictionary<string, string> azureKVDict, DataContracts.Settings appConfigs)
        {
            // Overwrites a fixed set of Settings properties with Key Vault values, after the
            // master table has filled them.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                //Assign AzureKV datas to AppConfigs object

                parameters = "Parameters - NA";
                // Unlike the other methods, the start and end entries here are written without
                // checking LoggingConstants.EnableLog.
                LogUtility.AddLogDetails("employee", methodName,
               LoggingConstants.MSG_METHOD_START, parameters, "", "", "");

                // The same rule holds on every line. If the key exists and its value is not
                // exactly "NA", that value is used; otherwise "" is stored. A missing key or "NA"
                // therefore clears the value from the master table rather than keeping it, e.g. an
                // absent APIKeyWeb leaves APIKeyWeb empty.
                appConfigs.APIKeyWeb = azureKVDict.ContainsKey("APIKeyWeb") && !azureKVDict["APIKeyWeb"].ToString().Equals("NA") ? azureKVDict["APIKeyWeb"] : "";
                appConfigs.APIKeyiOS = azureKVDict.ContainsKey("APIKeyiOS") && !azureKVDict["APIKeyiOS"].ToString().Equals("NA") ? azureKVDict["APIKeyiOS"] : "";
                appConfigs.APIKeyAndroid = azureKVDict.ContainsKey("APIKeyAndroid") && !azureKVDict["APIKeyAndroid"].ToString().Equals("NA") ? azureKVDict["APIKeyAndroid"] : "";
                // Equals("NA") is an ordinal, case-sensitive comparison, so "na" or " NA" counts
                // as a real value.
                appConfigs.ChecklistFormServiceURL = azureKVDict.ContainsKey("ChecklistFormServiceURL") && !azureKVDict["ChecklistFormServiceURL"].ToString().Equals("NA") ? azureKVDict["ChecklistFormServiceURL"] : "";
                appConfigs.FolderUID = azureKVDict.ContainsKey("FolderUID") && !azureKVDict["FolderUID"].ToString().Equals("NA") ? azureKVDict["FolderUID"] : "";
                appConfigs.FolderPWD = azureKVDict.ContainsKey("FolderPWD") && !azureKVDict["FolderPWD"].ToString().Equals("NA") ? azureKVDict["FolderPWD"] : "";
                appConfigs.DBLogPath = azureKVDict.ContainsKey("DBLogPath") && !azureKVDict["DBLogPath"].ToString().Equals("NA") ? azureKVDict["DBLogPath"] : "";
                appConfigs.LogPath = azureKVDict.ContainsKey("LogPath") && !azureKVDict["LogPath"].ToString().Equals("NA") ? azureKVDict["LogPath"] : "";
                //Common Services Settings
                appConfigs.IxberiaViewStateID = azureKVDict.ContainsKey("IxberiaViewStateID") && !azureKVDict["IxberiaViewStateID"].ToString().Equals("NA") ? azureKVDict["IxberiaViewStateID"] : "";
                appConfigs.ServiceURI = azureKVDict.ContainsKey("ServiceURI") && !azureKVDict["ServiceURI"].ToString().Equals("NA") ? azureKVDict["ServiceURI"] : "";
                appConfigs.BDEPricingService = azureKVDict.ContainsKey("BDEPricingService") && !azureKVDict["BDEPricingService"].ToString().Equals("NA") ? azureKVDict["BDEPricingService"] : "";
                appConfigs.BDEServiceOrderService = azureKVDict.ContainsKey("BDEServiceOrderService") && !azureKVDict["BDEServiceOrderService"].ToString().Equals("NA") ? azureKVDict["BDEServiceOrderService"] : "";
                appConfigs.UpdateMeterReadingWS = azureKVDict.ContainsKey("UpdateMeterReadingWS") && !azureKVDict["UpdateMeterReadingWS"].ToString().Equals("NA") ? azureKVDict["UpdateMeterReadingWS"] : "";
                appConfigs.ServiceOrderHistoryHeader = azureKVDict.ContainsKey("ServiceOrderHistoryHeader") && !azureKVDict["ServiceOrderHistoryHeader"].ToString().Equals("NA") ? azureKVDict["ServiceOrderHistoryHeader"] : "";
                appConfigs.ServiceOrderHistoryOrderLines = azureKVDict.ContainsKey("ServiceOrderHistoryOrderLines") && !azureKVDict["ServiceOrderHistoryOrderLines"].ToString().Equals("NA") ? azureKVDict["ServiceOrderHistoryOrderLines"] : "";
                appConfigs.BDEPickNConfirm = azureKVDict.ContainsKey("BDEPickNConfirm") && !azureKVDict["BDEPickNConfirm"].ToString().Equals("NA") ? azureKVDict["BDEPickNConfirm"] : "";
                appConfigs.SegmentTextDetailsService = azureKVDict.ContainsKey("SegmentTextDetailsService") && !azureKVDict["SegmentTextDetailsService"].ToString().Equals("NA") ? azureKVDict["SegmentTextDetailsService"] : "";
                appConfigs.TaskSignOffWS = azureKVDict.ContainsKey("TaskSignOffWS") && !azureKVDict["TaskSignOffWS"].ToString().Equals("NA") ? azureKVDict["TaskSignOffWS"] : "";
                // The Key Vault name is "LaborEntryBDE", while the master key for the same
                // property is "LaborEntry".
                appConfigs.LaborEntry = azureKVDict.ContainsKey("LaborEntryBDE") && !azureKVDict["LaborEntryBDE"].ToString().Equals("NA") ? azureKVDict["LaborEntryBDE"] : "";
                appConfigs.ApproveLabor = azureKVDict.ContainsKey("ApproveLabor") && !azureKVDict["ApproveLabor"].ToString().Equals("NA") ? azureKVDict["ApproveLabor"] : "";
                appConfigs.TextByNumber = azureKVDict.ContainsKey("TextByNumber") && !azureKVDict["TextByNumber"].ToString().Equals("NA") ? azureKVDict["TextByNumber"] : "";
                appConfigs.ServerAddress = azureKVDict.ContainsKey("ServerAddress") && !azureKVDict["ServerAddress"].ToString().Equals("NA") ? azureKVDict["ServerAddress"] : "";
                appConfigs.IdmDocumentManagemetService = azureKVDict.ContainsKey("IdmDocumentManagemetService") && !azureKVDict["IdmDocumentManagemetService"].ToString().Equals("NA") ? azureKVDict["IdmDocumentManagemetService"] : "";
                appConfigs.IdmTokenAttributeService = azureKVDict.ContainsKey("IdmTokenAttributeService") && !azureKVDict["IdmTokenAttributeService"].ToString().Equals("NA") ? azureKVDict["IdmTokenAttributeService"] : "";
                appConfigs.ServiceAssistanceURL = azureKVDict.ContainsKey("ServiceAssistanceURL") && !azureKVDict["ServiceAssistanceURL"].ToString().Equals("NA") ? azureKVDict["ServiceAssistanceURL"] : "";
                appConfigs.ServiceAssistanceEncryptionURL = azureKVDict.ContainsKey("ServiceAssistanceEncryptionURL") && !azureKVDict["ServiceAssistanceEncryptionURL"].ToString().Equals("NA") ? azureKVDict["ServiceAssistanceEncryptionURL"] : "";
                appConfigs.NotificationAPIKey = azureKVDict.ContainsKey("NotificationAPIKey") && !azureKVDict["NotificationAPIKey"].ToString().Equals("NA") ? azureKVDict["NotificationAPIKey"] : "";
                appConfigs.NotificationSenderID = azureKVDict.ContainsKey("NotificationSenderID") && !azureKVDict["NotificationSenderID"].ToString().Equals("NA") ? azureKVDict["NotificationSenderID"] : "";
                appConfigs.AccountSID = azureKVDict.ContainsKey("AccountSID") && !azureKVDict["AccountSID"].ToString().Equals("NA") ? azureKVDict["AccountSID"] : "";
                appConfigs.AuthToken = azureKVDict.ContainsKey("AuthToken") && !azureKVDict["AuthToken"].ToString().Equals("NA") ? azureKVDict["AuthToken"] : "";
                appConfigs.APIKey = azureKVDict.ContainsKey("APIKey") && !azureKVDict["APIKey"].ToString().Equals("NA") ? azureKVDict["APIKey"] : "";
                appConfigs.APISecret = azureKVDict.ContainsKey("APISecret") && !azureKVDict["APISecret"].ToString().Equals("NA") ? azureKVDict["APISecret"] : "";
                appConfigs.StagingFolderPath = azureKVDict.ContainsKey("StagingFolderPath") && !azureKVDict["StagingFolderPath"].ToString().Equals("NA") ? azureKVDict["StagingFolderPath"] : "";
                appConfigs.AndroidNotifyURL = azureKVDict.ContainsKey("AndroidNotifyURL") && !azureKVDict["AndroidNotifyURL"].ToString().Equals("NA") ? azureKVDict["AndroidNotifyURL"] : "";
                appConfigs.SMTPAuthPwd = azureKVDict.ContainsKey("SMTPAuthPwd") && !azureKVDict["SMTPAuthPwd"].ToString().Equals("NA") ? azureKVDict["SMTPAuthPwd"] : "";
                appConfigs.SMTPServer = azureKVDict.ContainsKey("SMTPServer") && !azureKVDict["SMTPServer"].ToString().Equals("NA") ? azureKVDict["SMTPServer"] : "";
                appConfigs.QuickAddEquipment = azureKVDict.ContainsKey("QuickAddEquipment") && !azureKVDict["QuickAddEquipment"].ToString().Equals("NA") ? azureKVDict["QuickAddEquipment"] : "";
                appConfigs.SignOffSurveyURL = azureKVDict.ContainsKey("SignOffSurveyURL") && !azureKVDict["SignOffSurveyURL"].ToString().Equals("NA") ? azureKVDict["SignOffSurveyURL"] : "";
                appConfigs.CertificateHostname = azureKVDict.ContainsKey("CertificateHostname") && !azureKVDict["CertificateHostname"].ToString().Equals("NA") ? azureKVDict["CertificateHostname"] : "";
                appConfigs.LDAPPath = azureKVDict.ContainsKey("LDAPPath") && !azureKVDict["LDAPPath"].ToString().Equals("NA") ? azureKVDict["LDAPPath"] : "";
                appConfigs.ADUser = azureKVDict.ContainsKey("ADUser") && !azureKVDict["ADUser"].ToString().Equals("NA") ? azureKVDict["ADUser"] : "";
                appConfigs.ADpwd = azureKVDict.ContainsKey("ADpwd") && !azureKVDict["ADpwd"].ToString().Equals("NA") ? azureKVDict["ADpwd"] : "";
                // The ePriroRia values from Key Vault are stored untrimmed. The master-table path
                // trims them.
                appConfigs.ePriroRiaClientId = azureKVDict.ContainsKey("ePriroRiaClientId") && !azureKVDict["ePriroRiaClientId"].ToString().Equals("NA") ? azureKVDict["ePriroRiaClientId"] : "";
                appConfigs.ePriroRiaClientSecretKey = azureKVDict.ContainsKey("ePriroRiaClientSecretKey") && !azureKVDict["ePriroRiaClientSecretKey"].ToString().Equals("NA") ? azureKVDict["ePriroRiaClientSecretKey"] : "";
                appConfigs.ePriroRiaBaseServiceURL = azureKVDict.ContainsKey("ePriroRiaBaseServiceURL") && !azureKVDict["ePriroRiaBaseServiceURL"].ToString().Equals("NA") ? azureKVDict["ePriroRiaBaseServiceURL"] : "";
                appConfigs.CopyToEmailID = azureKVDict.ContainsKey("CopyToEmailID") && !azureKVDict["CopyToEmailID"].ToString().Equals("NA") ? azureKVDict["CopyToEmailID"] : "";
                appConfigs.LMSURL = azureKVDict.ContainsKey("LMSURL") && !azureKVDict["LMSURL"].ToString().Equals("NA") ? azureKVDict["LMSURL"] : "";
                appConfigs.eFormsAPIURL = azureKVDict.ContainsKey("eFormsAPIURL") && !azureKVDict["eFormsAPIURL"].ToString().Equals("NA") ? azureKVDict["eFormsAPIURL"] : "";
                appConfigs.eFormsClientId = azureKVDict.ContainsKey("eFormsClientId") && !azureKVDict["eFormsClientId"].ToString().Equals("NA") ? azureKVDict["eFormsClientId"] : "";
                appConfigs.eFormsClientSecretKey = azureKVDict.ContainsKey("eFormsClientSecretKey") && !azureKVDict["eFormsClientSecretKey"].ToString().Equals("NA") ? azureKVDict["eFormsClientSecretKey"] : "";
                // These names are lower case, matching the master keys for the same properties.
                appConfigs.P8key = azureKVDict.ContainsKey("p8key") && !azureKVDict["p8key"].ToString().Equals("NA") ? azureKVDict["p8key"] : "";
                appConfigs.P8keyId = azureKVDict.ContainsKey("p8keyid") && !azureKVDict["p8keyid"].ToString().Equals("NA") ? azureKVDict["p8keyid"] : "";
                appConfigs.BundleId = azureKVDict.ContainsKey("bundleid") && !azureKVDict["bundleid"].ToString().Equals("NA") ? azureKVDict["bundleid"] : "";
                appConfigs.IOSNotificationAPIKey = azureKVDict.ContainsKey("IOSNotificationAPIKey") && !azureKVDict["IOSNotificationAPIKey"].ToString().Equals("NA") ? azureKVDict["IOSNotificationAPIKey"] : "";
                appConfigs.IOSNotificationSenderID = azureKVDict.ContainsKey("IOSNotificationSenderID") && !azureKVDict["IOSNotificationSenderID"].ToString().Equals("NA") ? azureKVDict["IOSNotificationSenderID"] : "";
                appConfigs.iOSPushCertPwd = azureKVDict.ContainsKey("iOSPushCertPwd") && !azureKVDict["iOSPushCertPwd"].ToString().Equals("NA") ? azureKVDict["iOSPushCertPwd"] : "";
                appConfigs.TomTomAPIKey = azureKVDict.ContainsKey("TomTomAPIKey") && !azureKVDict["TomTomAPIKey"].ToString().Equals("NA") ? azureKVDict["TomTomAPIKey"] : "";
                appConfigs.eToolsAPIBaseURL = azureKVDict.ContainsKey("eToolsAPIBaseURL") && !azureKVDict["eToolsAPIBaseURL"].ToString().Equals("NA") ? azureKVDict["eToolsAPIBaseURL"] : "";
                appConfigs.SMTPAuthUser = azureKVDict.ContainsKey("SMTPAuthUser") && !azureKVDict["SMTPAuthUser"].ToString().Equals("NA") ? azureKVDict["SMTPAuthUser"] : "";
                appConfigs.ERPIntegratorService = azureKVDict.ContainsKey("ERPIntegratorService") && !azureKVDict["ERPIntegratorService"].ToString().Equals("NA") ? azureKVDict["ERPIntegratorService"] : "";
                // The Key Vault name begins with a lower-case "e", as the master key
                // "eVAAPIBaseURL" does.
                appConfigs.EVAAPIBaseURL = azureKVDict.ContainsKey("eVAAPIBaseURL") && !azureKVDict["eVAAPIBaseURL"].ToString().Equals("NA") ? azureKVDict["eVAAPIBaseURL"] : "";
                LogUtility.AddLogDetails("employee", methodName,
                LoggingConstants.MSG_METHOD_END, "", "", "", "");
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Rethrown, so a failure here leaves ApplicationParameters without AppConfigs,
                // because publishing happens after this call.
                throw;
            }
        }

        /// <summary>
        /// Gets the company parameters.
        /// </summary>
        /// <param name="azureKVDict">The azure KV dictionary.</param>
        /// <param name="isAzureKVEnable">if set to <c>true</c> [is azure KV enable].</param>
        /// <param name="configurations">The configurations.</param>
        private static void GetCompanyParameters(Dictionary<string, string> azureKVDict, bool isAzureKVEnable, Dictionary<string, string> configurations)
        {
            // Builds and stores one CompanyParameters per row of COMPANY_GETPARAMETERS, then loads
            // that company's service-center parameters and content mappings.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string textSize = string.Empty;
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    parameters = "Parameters - IsAzureKVEnable : " + isAzureKVEnable.ToString();
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // Read from the published AppConfigs, which is why GetAllSettings must assign
                // AppConfigs before calling this method.
                textSize = ApplicationParameters.Instance.AppConfigs.TextSize;
                // COMPANY_GETPARAMETERS runs on the pribeVik connection with no parameters. The
                // per-company lookups below use the eXtend connection.
                DataSet objTechnicianDetails = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                                                                                                     LocalDBProperties.COMPANY_GETPARAMETERS);
                // A result with no table throws IndexOutOfRangeException at Tables[0], which the
                // first catch turns into the generic database error.
                foreach (DataRow dr in objTechnicianDetails.Tables[0].Rows)
                {
                    // The company text serves as the dictionary key, the suffix of folder-path
                    // names, and the argument of every per-company query.
                    string company = dr["Company"].ToString();
                    CompanyParameters companyParameters = new CompanyParameters();
                    // Convert.ToInt32 on a DBNull column throws InvalidCastException, so Culture,
                    // SessionTimeOut and EmployeeShiftHrs must be non-null in every row.
                    companyParameters.Culture = Convert.ToInt32(dr["Culture"]);
                    companyParameters.ClientName = dr["ClientName"].ToString();
                    companyParameters.SessionTimeOut = Convert.ToInt32(dr["SessionTimeOut"]);
                    // One global TextSize applies to every company. Empty text gives 0, and
                    // non-numeric text throws FormatException, which stops the load.
                    companyParameters.TextSize = !string.IsNullOrEmpty(textSize) ? Convert.ToInt32(textSize) : 0;
                    companyParameters.EmployeeShiftType = dr["EmployeeShiftType"].ToString();
                    companyParameters.EmployeeShiftHrs = Convert.ToInt32(dr["EmployeeShiftHrs"]);
                    // Folder paths come from Key Vault when it is enabled and returned entries.
                    // Otherwise they come from the master table. If neither source has entries,
                    // the paths stay as the new CompanyParameters left them.
                    if (isAzureKVEnable && azureKVDict != null && azureKVDict.Count > 0)
                    {
                        // Names are the prefix plus the company, e.g. company "100" looks up
                        // "ImageFolderPath100". A missing name gives an empty path.
                        companyParameters.ImageFolderPath = azureKVDict.ContainsKey("ImageFolderPath" + company) ? azureKVDict["ImageFolderPath" + company].ToString() : string.Empty;
                        companyParameters.VideoFolderPath = azureKVDict.ContainsKey("VideoFolderPath" + company) ? azureKVDict["VideoFolderPath" + company].ToString() : string.Empty;
                        companyParameters.OriginalFolderPath = azureKVDict.ContainsKey("OriginalFolderPath" + company) ? azureKVDict["OriginalFolderPath" + company].ToString() : string.Empty;
                        companyParameters.SignOffFolderPath = azureKVDict.ContainsKey("SignOffFolderPath" + company) ? azureKVDict["SignOffFolderPath" + company].ToString() : string.Empty;
                        // The name prefix here is "TravelPath", not "TravelFolderPath".
                        companyParameters.TravelFolderPath = azureKVDict.ContainsKey("TravelPath" + company) ? azureKVDict["TravelPath" + company].ToString() : string.Empty;
                        companyParameters.OtherFolderPath = azureKVDict.ContainsKey("OtherFolderPath" + company) ? azureKVDict["OtherFolderPath" + company].ToString() : string.Empty;
                    }
                    else if (configurations != null && configurations.Count > 0)
                    {
                        companyParameters.ImageFolderPath = configurations.ContainsKey("ImageFolderPath" + company) ? configurations["ImageFolderPath" + company].ToString() : string.Empty;
                        companyParameters.VideoFolderPath = configurations.ContainsKey("VideoFolderPath" + company) ? configurations["VideoFolderPath" + company].ToString() : string.Empty;
                        companyParameters.OriginalFolderPath = configurations.ContainsKey("OriginalFolderPath" + company) ? configurations["OriginalFolderPath" + company].ToString() : string.Empty;
                        companyParameters.SignOffFolderPath = configurations.ContainsKey("SignOffFolderPath" + company) ? configurations["SignOffFolderPath" + company].ToString() : string.Empty;
                        companyParameters.TravelFolderPath = configurations.ContainsKey("TravelPath" + company) ? configurations["TravelPath" + company].ToString() : string.Empty;
                        companyParameters.OtherFolderPath = configurations.ContainsKey("OtherFolderPath" + company) ? configurations["OtherFolderPath" + company].ToString() : string.Empty;
                    }
                    // GetHourlyLabourType returns null when the company has no HLT rows, and
                    // List.AddRange throws ArgumentNullException on null, so a null result is
                    // replaced by an empty list.
                    companyParameters.HLT.AddRange(GetHourlyLabourType(company) ?? new List<string>());
                    // GetReasonCodes returns a list even after an error, so AddRange needs no null
                    // guard here.
                    companyParameters.EditedReasonCode.AddRange(GetReasonCodes(company));
                    // Can be null when the company has no premium codes; the value is stored as
                    // returned.
                    companyParameters.PremiumCodes = GetPremiumCodes(company);
                    //Get the data from eXtendDB and Assign it in CompanyParameters class
                    GetConfigFromextendDB(company, string.Empty, companyParameters);
                    // Stored before the two calls below, because BindContentMapping reads
                    // CompanySettings[company] to get the culture.
                    ApplicationParameters.Instance.SetCompanyParameters(company, companyParameters);
                    //Will Fetch the serviceCenter Parameters values from Database
                    Common.ServiceSettingsManager.GetServiceCenterParameters(company);
                    // A failure here is logged inside BindContentMapping and the loop moves on to
                    // the next company.
                    BindContentMapping(company);
                }
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.IndexOutOfRangeException sysIndEx)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - IsAzureKVEnable : " + isAzureKVEnable.ToString();
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", sysIndEx.Message, sysIndEx.StackTrace);

                // Same rule as in GetPremiumCodes: an index error from the DataTableCollection
                // indexer means a query returned no table, and it becomes a generic database
                // error. Exceptions already rewritten by the nested calls arrive in the general
                // catch below and are logged a second time.
                if (sysIndEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - IsAzureKVEnable : " + isAzureKVEnable.ToString();
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the configuration from extendDB.
        /// </summary>
        /// <param name="company">The company.</param>
        /// <param name="DataLanguage">The data language.</param>
        /// <param name="objCompanyParameters">The object company parameters.</param>
        private static void GetConfigFromextendDB(string company, string DataLanguage, CompanyParameters objCompanyParameters)
        {
            // Reads one company's settings row from the eXtend database and copies its columns
            // onto the given CompanyParameters. The object is changed in place; nothing is
            // returned.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            DataSet objCompanyDetails = null;
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    parameters = "Parameters - Company:" + company + ",DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // Null or empty input becomes "en_US". Any other code switches to the ML
                // procedure, e.g. "" runs GET_CONFIG_SETTINGS and "de_DE" runs
                // GET_CONFIG_SETTINGS_ML.
                string languageCode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string sqlProcedure = languageCode != "en_US" ? LocalDBProperties.GET_CONFIG_SETTINGS_ML : LocalDBProperties.GET_CONFIG_SETTINGS;
                SqlParameter[] sqlParameters = new SqlParameter[]
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                    new SqlParameter(LocalDBProperties.Param_DLCode, languageCode)
                };
                // The company and the language code are both passed, so the same code reaches the
                // database that chose the procedure.
                objCompanyDetails = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sqlProcedure, sqlParameters);
                // Only the first row is used. With no rows, every property keeps the value it had
                // before this call.
                if (objCompanyDetails != null && objCompanyDetails.Tables[0].Rows.Count > 0)
                {
                    DataRow companyData = objCompanyDetails.Tables[0].Rows[0];
                    objCompanyParameters.IsSRTImplemented = Convert.ToBoolean(companyData["IsSRTImplemented"]);
                    objCompanyParameters.WorkDays = companyData["WorkDays"].ToString();
                    objCompanyParameters.ReasonCodeMandatory = Convert.ToBoolean(companyData["ReasonCode"]);
                    objCompanyParameters.DefaultPassword = companyData["DefaultPassword"].ToString();
                    objCompanyParameters.DefaultMainScreen = companyData["DefaultMainScreen"].ToString();
                    // Reads the same first row through the table rather than through companyData;
                    // the value is identical.
                    objCompanyParameters.AllowStartOtherServiceCenterOrder = Convert.ToBoolean(objCompanyDetails.Tables[0].Rows[0]["CanWorkonAnySCOrder"]);
                    objCompanyParameters.MandatoryBreaks = Convert.ToBoolean(companyData["MandatoryBreaks"]);
                    objCompanyParameters.AllowClockEdit = Convert.ToBoolean(companyData["AllowEditClockTime"]);
                    objCompanyParameters.AllowLunchEdit = Convert.ToBoolean(companyData["AllowEditLunch"]);
                    objCompanyParameters.SendForApproval = Convert.ToBoolean(companyData["Approved"]);
                    objCompanyParameters.CanActivateSegment = companyData["LaborRecordingOption"].ToString();
                    objCompanyParameters.ClockInOutTaskCode = companyData["ClockInOutTask"].ToString();
                    objCompanyParameters.GeneralTaskCode = companyData["GeneralTask"].ToString();
                    objCompanyParameters.NormalHLT = companyData["NormalHlT"].ToString();
                    objCompanyParameters.OverTimeHLT = companyData["OverTimeHLT"].ToString();
                    objCompanyParameters.PremiumHLT = companyData["PremiumHLT"].ToString();
                    objCompanyParameters.OverTimePremiumHLT = companyData["OverTimePremiumHLT"].ToString();
                    objCompanyParameters.SundayHLT = companyData["SundayHLT"].ToString();
                    objCompanyParameters.MealIdleServiceCenter = companyData["MealIdleServiceCenter"].ToString();
                    // Only CompanyName is trimmed; the other text columns keep any padding.
                    objCompanyParameters.CompanyName = companyData["CompanyName"].ToString().Trim();
                    // True only when the column prints exactly as "1". A value that prints as
                    // "True" gives false.
                    objCompanyParameters.RoundedTimesApproval = (companyData["RoundedTimesApproval"].ToString() == "1");
                    objCompanyParameters.ByTechnician = companyData["ByTechnician"].ToString();
                    objCompanyParameters.ClockInOutServiceOrderNo = companyData["ClockInOutOrder"].ToString();
                    objCompanyParameters.ClockInOutServiceOrderSegmentNo = companyData["ClockInOutOrderSegment"].ToString();
                    // Convert.ToInt32(true) is 1, so this is true only when the column equals 1.
                    // For example 1 gives true, while 2 gives false, even though
                    // Convert.ToBoolean(2) alone would be true.
                    objCompanyParameters.AllowSOCreation = Convert.ToBoolean(Convert.ToInt32(companyData["AllowSOCreation"]) == Convert.ToInt32(true) ? 1 : 0);
                    objCompanyParameters.SO_Model = companyData["SO_Model"].ToString();
                    objCompanyParameters.SO_Manufacturer = companyData["SO_Manufacturer"].ToString();
                    objCompanyParameters.SO_JobCode = companyData["SO_JobCode"].ToString();
                    objCompanyParameters.SO_ActivityGroup = companyData["SO_ActivityGroup"].ToString();
                    objCompanyParameters.SO_ServiceType = companyData["SO_ServiceType"].ToString();
                    // Goes through ToString first, so a DBNull becomes "" and Convert.ToInt32
                    // throws FormatException.
                    objCompanyParameters.SO_JobCodeUniqueID = Convert.ToInt32(companyData["SO_JobCodeUniqueID"].ToString());
                    objCompanyParameters.SO_AutoReleaseON = Convert.ToBoolean(Convert.ToInt32(companyData["SO_AutoReleaseON"]) == Convert.ToInt32(true) ? 1 : 0);
                    // Convert.ToInt16 throws OverflowException for values outside the Int16 range,
                    // e.g. 40000. Each case compares against the enum's integer value.
                    switch (Convert.ToInt16(companyData["RoundingType"]))
                    {
                        case (int)RoundingType.Down:
                            objCompanyParameters.SelectedRounding = RoundingType.Down;
                            break;
                        case (int)RoundingType.Up:
                            objCompanyParameters.SelectedRounding = RoundingType.Up;
                            break;
                        case (int)RoundingType.Normal:
                            objCompanyParameters.SelectedRounding = RoundingType.Normal;
                            break;
                        case (int)RoundingType.NormalLunch:
                            objCompanyParameters.SelectedRounding = RoundingType.NormalLunch;
                            break;
                        // A number that matches none of the four members falls back to
                        // default(RoundingType), the enum's zero value.
                        default:
                            objCompanyParameters.SelectedRounding = default(RoundingType);
                            break;
                    }
                }

                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company:" + company + ",DataLanguage:" + DataLanguage;
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the hourly labour type.
        /// </summary>
        /// <param name="company">The company.</param>
        private static List<string> GetHourlyLabourType(string company)
        {
            // Returns the HLT values for one company from the eXtend database, or null when there
            // are none.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            // Stays null unless rows exist. The caller replaces null with an empty list before
            // AddRange.
            List<string> HLTCC = null;
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    parameters = "Parameters - Company" + company;
                    LogUtility.AddLogDetails("employee", methodName,
                    LoggingConstants.MSG_METHOD_START, parameters, "", "", "");

                }
                SqlParameter[] parms = new SqlParameter[]{
                                                       new SqlParameter(LocalDBProperties.Param_CompanyName,company),
                                                     };
                DataSet objHLTDetails = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_HLT, parms);
                // Every level is checked, so an empty result returns null instead of throwing.
                if (objHLTDetails != null && objHLTDetails.Tables != null &&
                    objHLTDetails.Tables.Count > 0 &&
                    objHLTDetails.Tables[0].Rows != null &&
                    objHLTDetails.Tables[0].Rows.Count > 0)
                {
                    HLTCC = new List<string>();
                    foreach (DataRow dr in objHLTDetails.Tables[0].Rows)
                    {
                        // Values are kept in row order and repeats are kept, since a List allows
                        // duplicates.
                        HLTCC.Add(dr["HLT"].ToString());
                    }
                }
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.IndexOutOfRangeException sysIndEx)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company" + company;
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", sysIndEx.Message, sysIndEx.StackTrace);

                // Same rewriting of missing-table index errors as in the other lookups. Other
                // index errors are rethrown unchanged.
                if (sysIndEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company" + company;
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return HLTCC;
        }

        /// <summary>
        /// Initializes the segment i ds.
        /// </summary>
        private static void InitializeSegmentIDs(DataContracts.Settings objSettings)
        {
            // Copies the static segment ID strings onto the loaded Settings object so readers of
            // AppConfigs see the same values as the static fields.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                bool enableLog = LoggingConstants.EnableLog;
                if (enableLog)
                {
                    parameters = "NA";
                    LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // A null objSettings throws NullReferenceException here. This happens when no
                // master configuration was loaded, and the exception is logged and rethrown to
                // GetAllSettings.
                objSettings.GeneralSegmentID = GeneralSegmentID;
                objSettings.LunchSegmentID = LunchSegmentID;
                objSettings.ClockInOutSegmentID = ClockInOutSegmentID;
                objSettings.IdleSegmentID = IdleSegmentID;
                if (enableLog)
                {
                    LogUtility.AddLogDetails("employee", methodName,
                   LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                //If any exception occurs assign the parameters value
                if (parameters == string.Empty)
                {
                    parameters = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName,
                  LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Rethrown so GetAllSettings stops before publishing a settings object without
                // segment IDs.
                throw;
            }
        }

        #endregion
    }
}

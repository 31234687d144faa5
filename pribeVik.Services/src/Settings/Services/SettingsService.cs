/*
 * Exposes the settings operations of a WCF service whose instance is created per call, mostly
 * forwarding each request to SettingsClass, ServiceSettings, ServiceSettingsManager or the
 * ApplicationParameters.Instance cache. Many methods share one pattern: read
 * LoggingConstants.EnableLog, sometimes combined with LogUtility.GetEmpForTraceLog for the caller,
 * log a start entry with a parameter string, do the work, log an end entry, and on an exception
 * rebuild the parameter string if needed, log message and stack trace, then rethrow. Some methods
 * first check an access token with Security.ValidateAccessToken and throw
 * UnauthorizedAccessException("AUTHORIZATIONFAILED") when it fails. Shared state lives outside the
 * instance: the ApplicationParameters.Instance cache, loaded lazily by
 * ServiceSettings.GetAllSettings from GetSettings and GetAppVersions and reloaded by
 * RefreshAllConfigs, and the static GenericLaborCalculationAlgoDAL.PayBreakTaskCode that
 * SaveBreakCode updates.
 */
namespace pribeVik.Settings.Services
{
    #region Namespaces

    using pribeVik.Common.Core;
    using pribeVik.LaborManagerDAL;
    using pribeVik.Logging;
    using pribeVik.OrganisationManager;
    using pribeVik.OrganisationManager.DataContracts;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.Settings.DataContracts;
    using pribeVik.Settings.ServiceContract;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using global::DataContracts.Settings;
    using pribeVik.Common;

    #endregion Namespaces

    /// <summary>
    /// Provides services for Settings.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class SettingsService : ISettings
    {
        /// <summary>
        /// The class name used for logging
        /// </summary>
        private static string className = "SettingsService";

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns>Settings.</returns>
        public pribeVik.Settings.DataContracts.Settings GetSettings()
        {
            // The method name is built from the static className so every log entry from this
            // method carries the same "SettingsService.GetSettings" label, which is what ties its
            // start, end and exception entries together in the log.
            string methodName = className + ".GetSettings";
            // paramString starts empty and is only filled when logging is on; the catch block
            // tests for the empty string to decide whether it still has to build the parameter
            // text before writing the exception entry.
            string paramString = string.Empty;
            // A fresh Settings object is the starting value, but on success it is replaced by the
            // cached AppConfigs, so this empty instance only matters if the cache read itself
            // yields nothing else.
            Settings settings = new Settings();
            try
            {
                // The flag is read once into a local so the start and end entries are decided by
                // the same value even if LoggingConstants.EnableLog changes while the call runs.
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "Parameters - NA";
                    // The user key is the fixed literal "employee" because this operation receives
                    // no employee number; the empty strings fill the slots that only exception
                    // entries use for message and stack trace.
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);

                }

                /* Check System configuration is loaded or not */
                if (!ApplicationParameters.Instance.IsDataLoaded)
                {
                    // The cache is filled on first use: when ApplicationParameters.Instance
                    // reports no data loaded, GetAllSettings is called before AppConfigs is read,
                    // so the first caller pays for the load and later callers read the cache
                    // directly.
                    ServiceSettings.GetAllSettings();
                }

                // The returned value is whatever ApplicationParameters.Instance.AppConfigs holds
                // at this moment; no local copy is made here, so a later RefreshAllConfigs can
                // change what subsequent calls see.
                settings = ApplicationParameters.Instance.AppConfigs;

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                // When logging was off, paramString is still empty at this point, so the same
                // parameter text is built here; the exception entry therefore carries the
                // parameters whether or not start logging ran.
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                // A bare throw rethrows the caught exception with its original stack trace, so the
                // caller sees the same failure that was logged.
                throw;
            }
            return settings;
        }

        /// <summary>
        /// Gets the service centers.
        /// </summary>
        /// <param name="companyName">Name of the company.</param>
        /// <returns>Dictionary&lt;System.String, System.String&gt;.</returns>
        public Dictionary<string, string> GetServiceCenters(string companyName)
        {
            // GetServiceCenters follows the shared log-wrap pattern around a single SettingsClass
            // query keyed by company.
            string methodName = className + ".GetServiceCenters";
            string paramString = string.Empty;
            Dictionary<string, string> serviceCenters = null;

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // The label and value are concatenated with no separator, so a company "C1" is
                    // logged as "Parameters - CompanyC1" followed by a line break.
                    paramString = "Parameters - Company" + companyName + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }

                // Only the company name comes from the caller; the second and third arguments to
                // SettingsClass.GetServiceCenters are always empty strings from this method.
                serviceCenters = (SettingsClass.GetServiceCenters(companyName,string.Empty,string.Empty));

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - Company" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // serviceCenters starts as null and holds whatever SettingsClass returned once the
            // call succeeds; on failure the method never reaches this line because the catch
            // rethrows.
            return serviceCenters;
        }

        /// <summary>
        /// Gets the erp culture identifier.
        /// </summary>
        /// <returns>ERPCultureInfo[].</returns>
        public ERPCultureInfo[] GetERPCultureID()
        {
            // Unlike its neighbours this method does not consult LoggingConstants.EnableLog, so
            // its start and end entries are written on every call.
            string methodName = className + ".GetERPCultureID";
            string paramString = string.Empty;

            try
            {
                // paramString is set unconditionally here, so the empty-string checks in both
                // catch blocks only matter if an exception occurs before this assignment.
                paramString = "Parameters - NA";
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                // resultCultures stays null unless the query returns at least one row, so callers
                // must handle a null array as the "no cultures" result rather than an empty one.
                ERPCultureInfo[] resultCultures = null;
                // The raw DataSet from SettingsClass is mapped field by field into ERPCultureInfo
                // objects below; only its first table is read.
                DataSet cultures = SettingsClass.GetERPCultureID();
                // The checks run left to right and stop at the first false one, so a null DataSet
                // returns null without touching Tables; a DataSet with no tables, however, still
                // reaches Tables[0], whose indexer throws IndexOutOfRangeException, handled by the
                // first catch.
                if (cultures != null && cultures.Tables != null && cultures.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count up front and index walks the rows in
                    // order, so three rows fill slots 0, 1 and 2 with no gaps.
                    resultCultures = new ERPCultureInfo[cultures.Tables[0].Rows.Count];
                    int index = 0;
                    foreach (DataRow row in cultures.Tables[0].Rows)
                    {
                        resultCultures[index] = new ERPCultureInfo();
                        // The value is turned into text first and then parsed, so a numeric column
                        // converts directly, while a DBNull becomes an empty string that
                        // Convert.ToInt32 rejects with FormatException, which reaches the general
                        // catch.
                        resultCultures[index].CultureID = Convert.ToInt32(row["CultureID"].ToString());
                        resultCultures[index].CultureDescription = row["CultureDescription"].ToString();
                        // CultureDescription and ERPCultureID are copied as text; a DBNull in
                        // either becomes an empty string rather than null.
                        resultCultures[index].ERPCultureID = row["ERPCultureID"].ToString();
                        index++;
                    }
                }
                // The end entry is written only on success; an exception skips it and goes
                // straight to one of the catch blocks below.
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);

                return resultCultures;
            }
            catch (IndexOutOfRangeException ioEx)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, ioEx.Message, ioEx.StackTrace);
                // The stack trace is searched for the DataTableCollection indexer to tell "the
                // query returned no table" apart from other index errors; only that case is
                // replaced with a generic message, and any other IndexOutOfRangeException is
                // rethrown unchanged.
                if (ioEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    // The new exception carries only the fixed text and no inner exception, so the
                    // original message and stack trace survive only in the log entry written just
                    // above.
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// Gets the cont mapp by key.
        /// </summary>
        /// <param name="DictKey">The dictionary key.</param>
        /// <returns>System.String.</returns>
        public string GetContMappByKey(string DictKey)
        {
            // GetContMappByKey is a logged pass-through: the key goes straight to
            // SettingsClass.GetContMappByKey and its string result comes back as is.
            string methodName = className + ".GetContMappByKey";
            string paramString = string.Empty;

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // The key is appended directly after the label, so a key "K" is logged as
                    // "Parameters - DictKeyK" and a line break.
                    paramString = "Parameters - DictKey" + DictKey + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // No check is made on DictKey here; how an unknown or null key is treated is
                // decided entirely by SettingsClass.GetContMappByKey.
                string valueCont = SettingsClass.GetContMappByKey(DictKey);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Returning from inside the try means the end entry above is the last thing
                // written on success.
                return valueCont;
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - DictKey" + DictKey + Environment.NewLine;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the companies settings.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, CompanyParameters&gt;.</returns>
        public Dictionary<string, CompanyParameters> GetCompaniesSettings()
        {
            // GetCompaniesSettings returns the whole company map from the in-memory cache rather
            // than querying storage.
            string methodName = className + ".GetCompaniesSettings";
            string paramString = string.Empty;
            Dictionary<string, CompanyParameters> company = null;

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // This parameter text is just "NA", without the "Parameters - " prefix some
                    // other methods use.
                    paramString = "NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // Unlike GetSettings this does not check IsDataLoaded, so the result is whatever
                // the cache currently holds; if nothing has loaded it yet, that is its initial
                // state.
                company = ApplicationParameters.Instance.CompanySettings;
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return company;
        }

        /// <summary>
        /// Gets the company settings.
        /// </summary>
        /// <param name="DictKey">The dictionary key.</param>
        /// <returns>CompanyParameters.</returns>
        public CompanyParameters GetCompanySettings(string DictKey)
        {
            // GetCompanySettings looks up one company in the cached map; the key is the company
            // identifier used as the dictionary key.
            string methodName = className + ".GetCompanySettings";
            string paramString = string.Empty;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // The key is logged right after "DictKey" with no separator, followed by a
                    // line break.
                    paramString = "Parameters - DictKey" + DictKey + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The dictionary indexer throws KeyNotFoundException for a key not present and
                // ArgumentNullException for a null key; either is logged by the catch and
                // rethrown, so callers get an exception, not null, for an unknown company.
                CompanyParameters company = ApplicationParameters.Instance.CompanySettings[DictKey];
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return company;
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - DictKey" + DictKey + Environment.NewLine;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the service centers settings.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, ServiceCenterParameters&gt;.</returns>
        public Dictionary<string, ServiceCenterParameters> GetServiceCentersSettings()
        {
            // GetServiceCentersSettings reads the whole service-centre map from the same
            // ApplicationParameters cache, with no load check and no token check.
            string methodName = className + ".GetServiceCentersSettings";
            string paramString = string.Empty;
            Dictionary<string, ServiceCenterParameters> serviceCenter = null;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The map is returned as held by the cache; the property name SeviceCenterSettings
                // is the one the cache exposes.
                serviceCenter = ApplicationParameters.Instance.SeviceCenterSettings;
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return serviceCenter;
        }

        /// <summary>
        /// Sets all service center settings.
        /// </summary>
        /// <param name="Company">The company.</param>
        public void SetAllServiceCenterSettings(string Company)
        {
            // SetAllServiceCenterSettings exists to run one ServiceSettingsManager call for a
            // company inside the shared logging wrapper.
            string methodName = className + ".SetAllServiceCenterSettings";
            string paramString = string.Empty;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // The company is logged right after the word "Company" with no separator, for
                    // example "CompanyC1".
                    paramString = "Company" + Company;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // Any value this call returns is discarded; the method's effect is whatever
                // GetServiceCenterParameters does for the given company.
                ServiceSettingsManager.GetServiceCenterParameters(Company);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    // On failure the logged parameter text is "NA" rather than the company, so the
                    // company appears in the log only when start logging ran.
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the service center settings.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="DictKey">The dictionary key.</param>
        /// <param name="EmployeeNo">The employee no.</param>
        /// <returns>ServiceCenterParameters.</returns>
        /// <exception cref="System.UnauthorizedAccessException">AUTHORIZATIONFAILED</exception>
        public ServiceCenterParameters GetServiceCenterSettings(string accesstoken, string DictKey, string EmployeeNo)
        {
            // GetServiceCenterSettings checks the caller's access token and then returns one
            // service centre's parameters, or null when the key is not known.
            string methodName = className + ".GetServiceCenterSettings";
            string paramString = string.Empty;
            ServiceCenterParameters serviceCenter = null;
            try
            {
                // Tracing needs both the global switch and a per-employee check; because && stops
                // at a false left side, GetEmpForTraceLog is only called when global logging is
                // on.
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (isLogEnabled)
                {
                    paramString = "DictKey" + DictKey;
                    // Entries here are filed under the caller's employee number rather than the
                    // literal "employee", which lets per-employee tracing group them.
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The token check comes after the start entry, so a rejected call still leaves a
                // start entry and then, through the catch, an exception entry with
                // "AUTHORIZATIONFAILED".
                if (!Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The key is tested with ContainsKey before the lookup, so an unknown DictKey
                // gives a null result instead of an exception, unlike GetCompanySettings; the
                // manager is asked twice, once for the full map and once for the entry.
                if (ServiceSettingsManager.GetAllServiceCenterParameteres().ContainsKey(DictKey))
                {
                    serviceCenter = ServiceSettingsManager.GetServiceCenterParameteresByKey(DictKey);
                }
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "DictKey" + DictKey;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            // serviceCenter is null when the key was absent and the looked-up parameters
            // otherwise.
            return serviceCenter;
        }

        /// <summary>
        /// Gets the apps settings.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, CompanyParameters&gt;.</returns>
        public Dictionary<string, CompanyParameters> GetAppsSettings()
        {
            // GetAppsSettings reads the same cached company map as GetCompaniesSettings, through
            // the same start and end logging.
            string methodName = className + ".GetAppsSettings";
            string paramString = string.Empty;
            Dictionary<string, CompanyParameters> company = null;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // As in GetCompaniesSettings, no load check runs first, so the result reflects the
                // cache's current state.
                company = ApplicationParameters.Instance.CompanySettings;
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
            }
            return company;
        }

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        /// <param name="DictKey">The dictionary key.</param>
        /// <returns>CompanyParameters.</returns>
        public CompanyParameters GetAppSettings(string DictKey)
        {
            // GetAppSettings writes only a start entry; there is no end entry and no exception
            // entry for this method.
            string methodName = className + ".GetAppSettings";
            string paramString = string.Empty;

            CompanyParameters company = null;
            try
            {
                // Only the global switch is checked here, with no per-employee trace test.
                if (LoggingConstants.EnableLog)
                {
                    paramString = "DictKey" + DictKey;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The indexer throws KeyNotFoundException for an unknown key, and that exception
                // reaches the caller without being written to the log.
                company = ApplicationParameters.Instance.CompanySettings[DictKey];
            }
            catch
            {
                // The catch adds nothing: it rethrows the same exception with its stack trace
                // intact.
                throw;
            }
            return company;
        }

        /// <summary>
        /// Gets the configured companies.
        /// </summary>
        /// <returns>System.String[].</returns>
        public string[] GetConfiguredCompanies()
        {
            // The keys are copied into a new array in the dictionary's enumeration order; an empty
            // cache yields an empty array, and the call bypasses logging entirely.
            return ApplicationParameters.Instance.CompanySettings.Keys.ToArray();
        }

        /// <summary>
        /// Gets the current time employee time zone.
        /// </summary>
        /// <param name="timeZone">The time zone.</param>
        /// <param name="employeeNo">The employee no.</param>
        /// <param name="company">The company.</param>
        /// <param name="serviceCenter">The service center.</param>
        /// <returns>DateTime.</returns>
        public DateTime GetCurrentTimeEmployeeTimeZone(string timeZone, string employeeNo, string company, string serviceCenter)
        {
            try
            {
                // The time zone is recorded against the employee, company and service centre in
                // CurrentContext before the conversion, and both calls receive the same four
                // identifying values.
                CurrentContext.SetEmployeeTimeZone(employeeNo, company, serviceCenter, timeZone);
                // The current UTC instant is the input, so the result is "now" as seen in the
                // employee's zone, computed by CurrentContext.GetLocaltime.
                DateTime localTime = CurrentContext.GetLocaltime(System.DateTime.UtcNow, employeeNo, company, serviceCenter, timeZone);
                return localTime;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the employee current time.
        /// </summary>
        /// <param name="timeZone">The time zone.</param>
        /// <param name="employeeNo">The employee no.</param>
        /// <param name="company">The company.</param>
        /// <param name="serviceCenter">The service center.</param>
        /// <returns>System.String.</returns>
        public string GetEmployeeCurrentTime(string timeZone, string employeeNo, string company, string serviceCenter)
        {
            try
            {
                // Reuses GetCurrentTimeEmployeeTimeZone, so calling this also records the
                // employee's time zone in CurrentContext as a side effect.
                DateTime localTime = GetCurrentTimeEmployeeTimeZone(timeZone, employeeNo, company, serviceCenter);
                // DateTime.ToString() with no format uses the culture of the service thread, so
                // the text shape can differ between hosts with different culture settings.
                return localTime.ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the cultures.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, System.String&gt;.</returns>
        public Dictionary<int, string> GetCultures()
        {
            try
            {
                // A direct pass-through: the culture map comes from SettingsClass with no logging
                // and no cache involvement.
                return SettingsClass.GetCultures();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Gets the ir data cultures.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, System.String&gt;.</returns>
        public Dictionary<string, string> GetERPDataCultures()
        {
            try
            {
                // Same pass-through shape as GetCultures, returning the ERP data culture map from
                // SettingsClass.
                return SettingsClass.GetERPDataCultures();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the culture information.
        /// </summary>
        /// <param name="cultureID">The culture identifier.</param>
        /// <param name="key">The key.</param>
        /// <returns>System.String.</returns>
        public string GetCultureInfo(int cultureID, string key)
        {
            try
            {
                string culture = string.Empty;
                // The string from SettingsClass.GetCultureInfo for this culture and key is
                // returned as is; the local culture variable above is not used.
                return SettingsClass.GetCultureInfo(cultureID, key);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets all culture information.
        /// </summary>
        /// <param name="cultureID">The culture identifier.</param>
        /// <returns>CustomeCultureInfo[].</returns>
        public CustomeCultureInfo[] GetAllCultureInfo(int cultureID)
        {
            try
            {
                // Returns SettingsClass's array for the culture as is; any failure propagates
                // unlogged.
                return SettingsClass.GetAllCultureInfo(cultureID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the master configuration.
        /// </summary>
        /// <param name="Company">The company.</param>
        /// <param name="ServiceCentre">The service centre.</param>
        /// <param name="EmployeeNumber">The employee number.</param>
        /// <param name="password">The password.</param>
        /// <param name="EmployeeName">Name of the employee.</param>
        /// <param name="E_Employeenumber">The e employeenumber.</param>
        /// <returns>System.String.</returns>
        public string GetMasterConfiguration(string Company, string ServiceCentre, string EmployeeNumber, string password, string EmployeeName, string E_Employeenumber)
        {
            // GetMasterConfiguration forwards all six caller values, password included, to
            // SettingsClass.GetMasterConfiguration and returns its string.
            string methodName = className + ".GetMasterConfiguration";
            string paramString = string.Empty;

            string response = null;
            try
            {
                // The trace gate uses EmployeeNumber, but the log entries below are filed under
                // the literal "employee".
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNumber);
                if (isLogEnabled)
                {
                    // Only company and service centre go into the log text; the password, employee
                    // name and the second employee number are left out. The service centre's label
                    // and value sit on separate lines.
                    paramString = "Company" + Company + Environment.NewLine +
                        "ServiceCentre" + Environment.NewLine + ServiceCentre;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // response stays null if SettingsClass returns null; on an exception the catch
                // rethrows and nothing is returned.
                response = SettingsClass.GetMasterConfiguration(Company, ServiceCentre, EmployeeNumber, password, EmployeeName, E_Employeenumber);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Company" + Company + Environment.NewLine +
                        "ServiceCentre" + Environment.NewLine + ServiceCentre;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }

            return response;
        }

        /// <summary>
        /// Checks the master data.
        /// </summary>
        /// <returns>System.String.</returns>
        public string CheckMasterData()
        {
            try
            {
                // CheckMasterData is a bare pass-through to SettingsClass with no logging.
                return SettingsClass.CheckMasterData();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the employee no.
        /// </summary>
        /// <param name="Company">The company.</param>
        /// <param name="EmployeNo">The employe no.</param>
        /// <param name="DataLanguage">The data language.</param>
        /// <returns>DataSet.</returns>
        public DataSet GetEmployeeNo(string Company, string EmployeNo, string DataLanguage)
        {
            string methodName = className + ".GetEmployeeNo";
            string paramString = string.Empty;

            try
            {
                // Both the trace gate and the log user key use EmployeNo, so tracing for that
                // employee groups these entries.
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeNo);
                if (isLogEnabled)
                {
                    // The employee number is logged on its own line after its label, with the
                    // company on the first line.
                    paramString = "Company" + Company + Environment.NewLine +
                        "EmployeNo" + Environment.NewLine + EmployeNo;
                    LogUtility.AddLogDetails(EmployeNo, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The DataSet from SettingsClass is returned as is; DataLanguage is passed through
                // but not logged.
                DataSet employee = SettingsClass.GetEmployeeNo(Company, EmployeNo, DataLanguage);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return employee;
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Company" + Company + Environment.NewLine +
                    "EmployeNo" + Environment.NewLine + EmployeNo;
                }
                LogUtility.AddLogDetails(EmployeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Sets the inactive service center.
        /// </summary>
        /// <param name="InactiveServiceCenter">The inactive service center.</param>
        public void SetInactiveServiceCenter(List<ServiceCenter> InactiveServiceCenter)
        {
            try
            {
                // The list of centres is handed to SettingsClass unchanged; validation and
                // persistence happen there.
                SettingsClass.SetInactiveServiceCenter(InactiveServiceCenter);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the active service center.
        /// </summary>
        /// <param name="company">The company.</param>
        /// <param name="aciveFlag">if set to <c>true</c> [aciven flag].</param>
        /// <param name="dataLanguage">The data language.</param>
        /// <returns>List&lt;ServiceCenter&gt;.</returns>
        public List<ServiceCenter> GetActiveServiceCenter(string company, bool aciveFlag, string dataLanguage)
        {
            try
            {
                // Returns SettingsClass's list directly; aciveFlag and dataLanguage are forwarded
                // as given.
                return SettingsClass.GetActiveServiceCenter(company, aciveFlag, dataLanguage);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the travel details.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="company">The company.</param>
        /// <param name="DataLanguage">The data language.</param>
        /// <param name="EmployeeNo">The employee no.</param>
        /// <returns>TravelDetails.</returns>
        public TravelDetails GetTravelDetails(string accesstoken, string company, string DataLanguage, string EmployeeNo)
        {
            List<ServiceCenter> serviceCenters = null;
            // This initial TravelDetails is replaced by SettingsClass.TravelDetails on success, so
            // the default instance is never returned.
            TravelDetails travelDetails = new TravelDetails();
            // centerCode stays an empty string when no active service centre is found, and that
            // empty string is what TravelDetails then receives.
            string centerCode = string.Empty;
            string methodName = className + ".GetTravelDetails";
            string paramString = string.Empty;

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (isLogEnabled)
                {
                    paramString = "company" + company;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // Access is checked before any data call, so an invalid token stops the method
                // before service centres are queried.
                if (!pribeVik.Common.Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Only active centres are requested, because the flag is hard-coded to true.
                serviceCenters = SettingsClass.GetActiveServiceCenter(company, true, DataLanguage);
                if (serviceCenters.Count > 0)
                    centerCode = string.Join(",", serviceCenters.Select(sc => sc.ServiceCenterCode.Trim()));

                // Both the joined codes and the full list go to SettingsClass.TravelDetails, so it
                // has the codes as one string and the centre objects themselves.
                travelDetails = SettingsClass.TravelDetails(company, centerCode, serviceCenters);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "company" + company;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return travelDetails;
        }

        /// <summary>
        /// Getbreakcodes the specified accesstoken.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="EmployeeNo">The employee no.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.UnauthorizedAccessException">AUTHORIZATIONFAILED</exception>
        public string Getbreakcode(string accesstoken, string EmployeeNo)
        {
            // breakcode stays an empty string only until the SettingsClass call succeeds; a
            // failure rethrows instead of returning it.
            string breakcode = string.Empty;
            string methodName = className + ".Getbreakcode";
            string paramString = string.Empty;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (isLogEnabled)
                {
                    paramString = "NA";
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The token check precedes the lookup, so an unauthorized caller triggers no data
                // access here.
                if (!pribeVik.Common.Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The break code comes from SettingsClass.GetBreakCOde; no trimming or checking is
                // done here.
                breakcode = SettingsClass.GetBreakCOde();
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return breakcode;
        }

        /// <summary>
        /// Gets the travel setting.
        /// </summary>
        /// <param name="company">The company.</param>
        /// <param name="ServiceCenter">The service center.</param>
        /// <returns>TravelDetails.</returns>
        public TravelDetails GetTravelSetting(string company, string ServiceCenter)
        {
            // GetTravelSetting fetches the travel details for one company and service centre
            // through SettingsClass.
            string methodName = className + ".GetTravelSetting";
            string paramString = string.Empty;

            TravelDetails travelDetails = null;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // Labels and values are concatenated with no separators, so company "C1" and
                    // centre "S1" are logged as "companyC1Service CenterS1".
                    paramString = "company" + company + "Service Center" + ServiceCenter;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // Unlike GetTravelDetails, this path needs no access token and works on a single
                // named service centre.
                travelDetails = SettingsClass.TravelDetailswithServiceCenter(company, ServiceCenter);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "company" + company + "Service Center" + ServiceCenter;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return travelDetails;
        }

        /// <summary>
        /// Saves the travel details.
        /// </summary>
        /// <param name="Company">The company.</param>
        /// <param name="ServiceCenter">The service center.</param>
        /// <param name="IsMOWHours">if set to <c>true</c> [is mow hours].</param>
        /// <param name="IsMOWMiles">if set to <c>true</c> [is mow miles].</param>
        /// <param name="travelDetails">The travel details.</param>
        /// <returns><c>true</c> if saved, <c>false</c> otherwise.</returns>
        public bool SaveTravelDetails(string Company, string ServiceCenter, bool IsMOWHours, bool IsMOWMiles, TravelDetails travelDetails)
        {
            string methodName = className + ".SaveTravelDetails";
            string paramString = string.Empty;
            // value has no initial value; C# accepts returning it because the only path that skips
            // the assignment ends in the catch's rethrow.
            bool value;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "company" + Company + "Service Center" + ServiceCenter;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The two flags and the details object are forwarded unchanged; the boolean result
                // from SettingsClass is returned as is.
                value = SettingsClass.SaveTravelDetails(Company, ServiceCenter, IsMOWHours, IsMOWMiles, travelDetails);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "company" + Company + "Service Center" + ServiceCenter;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Checks the status of the task running.
        /// </summary>
        /// <returns><c>true</c> if running, <c>false</c> otherwise.</returns>
        public bool CheckTaskRunningStatus()
        {
            try
            {
                // CheckTaskRunningStatus returns SettingsClass's flag directly; the catch only
                // rethrows.
                return SettingsClass.CheckTaskRunningStatus();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the code of the break.
        /// </summary>
        /// <param name="Breakcode">The breakcode.</param>
        /// <returns><c>true</c> if saved, <c>false</c> otherwise.</returns>
        public bool SaveBreakCode(string Breakcode)
        {
            // SaveBreakCode stores a new break task code and, on success, also updates the copy
            // kept in a static field of the labor DAL.
            string methodName = className + ".SaveBreakCode";
            string paramString = string.Empty;
            bool value;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // The untrimmed code is logged, so surrounding spaces appear in the log even
                    // though the trimmed form is saved.
                    paramString = "Breakcode" + Breakcode;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The code is trimmed before saving; a null Breakcode makes Trim throw
                // NullReferenceException, which is logged and rethrown.
                value = SettingsClass.SaveBreakTaskCode(Breakcode.Trim());

                if (value)
                    pribeVik.LaborManagerDAL.GenericLaborCalculationAlgoDAL.PayBreakTaskCode = Breakcode.Trim();

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Breakcode" + Breakcode;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Saves the configuration setup.
        /// </summary>
        /// <param name="configurations">The configurations.</param>
        /// <returns><c>true</c> if saved, <c>false</c> otherwise.</returns>
        public bool SaveConfigurationSetup(Dictionary<string, string> configurations)
        {
            // SaveConfigurationSetup hands the whole configuration dictionary to SettingsClass and
            // returns its result.
            string methodName = className + ".SaveConfigurationSetup";
            string paramString = string.Empty;
            bool value;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }

                // The dictionary's contents are not logged, only "NA"; what the keys and values
                // mean is decided by SettingsClass.SaveConfigurationSetup.
                value = SettingsClass.SaveConfigurationSetup(configurations);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Gets the role details.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="RoleName">Name of the role.</param>
        /// <returns>List&lt;RoleDetails&gt;.</returns>
        public List<RoleDetails> GetRoleDetails(Employee employee, string RoleName)
        {
            // GetRoleDetails returns the role details SettingsClass finds for the employee and
            // role name.
            string methodName = className + ".GetRoleDetails";
            string paramString = string.Empty;
            List<RoleDetails> list = new List<RoleDetails>();
            try
            {
                // The employee object is read here for its number, which then serves both the
                // trace gate and the log user key.
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isLogEnabled)
                {
                    paramString = "RoleName" + RoleName;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The empty list created above is replaced by SettingsClass's result, so the
                // caller receives whatever that call returns.
                list = SettingsClass.GetRoleDetails(employee, RoleName);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = paramString = "RoleName" + RoleName;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return list;
        }

        /// <summary>
        /// Gets the features details.
        /// </summary>
        /// <param name="RoleName">Name of the role.</param>
        /// <returns>Dictionary&lt;System.String, System.Boolean&gt;.</returns>
        public Dictionary<string, bool> GetFeaturesDetails(string RoleName)
        {
            try
            {
                // A direct pass-through of the role name to SettingsClass.GetFeaturesDetails, with
                // no logging.
                return SettingsClass.GetFeaturesDetails(RoleName);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the features with role.
        /// </summary>
        /// <param name="RoleName">Name of the role.</param>
        /// <param name="RoleDesc">The role desc.</param>
        /// <param name="CreatedDate">The created date.</param>
        /// <param name="ModifiedDate">The modified date.</param>
        /// <param name="FeatureNames">The feature names.</param>
        /// <param name="isEdit">if set to <c>true</c> [is edit].</param>
        public void SaveFeaturesWithRole(string RoleName, string RoleDesc, DateTime CreatedDate, DateTime ModifiedDate, string FeatureNames, bool isEdit)
        {
            try
            {
                // All six values, including the isEdit flag, are forwarded unchanged; the catch
                // only rethrows.
                SettingsClass.SaveFeaturesWithRole(RoleName, RoleDesc, CreatedDate, ModifiedDate, FeatureNames, isEdit);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the role.
        /// </summary>
        /// <param name="RoleName">Name of the role.</param>
        public void DeleteRole(string[] RoleName)
        {
            // DeleteRole passes an array of role names to SettingsClass in one call.
            string methodName = className + ".DeleteRole";
            string paramString = string.Empty;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The whole array is forwarded as given; no names are logged, since the parameter
                // text is "NA".
                SettingsClass.DeleteRole(RoleName);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Updates the existing role.
        /// </summary>
        public void UpdateExistingRole()
        {
            try
            {
                // Takes no arguments and forwards straight to SettingsClass.UpdateExistingRole.
                SettingsClass.UpdateExistingRole();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the AD user.
        /// </summary>
        /// <param name="ADCheck">The AD check.</param>
        /// <param name="LDAPPath">The ldap path.</param>
        /// <param name="ADUser">The AD user.</param>
        /// <param name="ADpwd">The AD PWD.</param>
        /// <param name="LDAPValidateBy">The ldap validate by.</param>
        /// <returns><c>true</c> if saved, <c>false</c> otherwise.</returns>
        public bool SaveADUser(string ADCheck, string LDAPPath, string ADUser, string ADpwd, string LDAPValidateBy)
        {
            // SaveADUser stores directory settings through SettingsClass and returns whether that
            // call reported success.
            string methodName = className + ".SaveADUser";
            string paramString = string.Empty;
            bool value;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // Only the directory user name is logged; the password and the other directory
                    // values are not part of the parameter text.
                    paramString = "ADUser" + ADUser;
                    // Entries are filed under ADUser as the log user key rather than an employee
                    // number.
                    LogUtility.AddLogDetails(ADUser, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }

                // All five values, password included, go unchanged to SettingsClass.SaveADUser.
                value = SettingsClass.SaveADUser(ADCheck, LDAPPath, ADUser, ADpwd, LDAPValidateBy);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(ADUser, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    // If start logging did not run, the exception entry carries "NA" rather than
                    // the user name.
                    paramString = "NA";
                }
                LogUtility.AddLogDetails(ADUser, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Gets all ad data.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, System.String&gt;.</returns>
        public Dictionary<string, string> GetADData()
        {
            string methodName = className + ".GetADData";
            string paramString = string.Empty;
            // The empty dictionary is replaced by SettingsClass's result on success, so it only
            // matters if the assignment never happens.
            Dictionary<string, string> data = new Dictionary<string, string>();
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // Directory settings are read back from SettingsClass.GetADData, with no token
                // check on this path.
                data = SettingsClass.GetADData();
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return data;
        }

        /// <summary>
        /// Saves the AD groups.
        /// </summary>
        /// <param name="ADGroupsName">Name of the AD groups.</param>
        public void SaveADGroups(string ADGroupsName)
        {
            string methodName = className + ".SaveADGroups";
            string paramString = string.Empty;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // The groups arrive as one string and are passed to SettingsClass as given.
                SettingsClass.SaveADGroups(ADGroupsName);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the ad groups.
        /// </summary>
        /// <returns>DataSet.</returns>
        public DataSet GetADGroups()
        {
            string methodName = className + ".GetADGroups";
            string paramString = string.Empty;
            DataSet ds = null;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    paramString = "NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // ds stays null if SettingsClass returns null; the DataSet is otherwise returned
                // as is.
                ds = SettingsClass.GetADGroups();
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Validates the token.
        /// </summary>
        /// <param name="TokenTime">The token time.</param>
        /// <returns><c>true</c> if valid, <c>false</c> otherwise.</returns>
        public bool ValidateToken(DateTime TokenTime)
        {
            try
            {
                // The token time is checked by SettingsClass.ValidateToken and its boolean is
                // returned directly.
                return SettingsClass.ValidateToken(TokenTime);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the date format.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, System.String&gt;.</returns>
        public Dictionary<string, string> GetDateFormat()
        {
            Dictionary<string, string> data = null;
            try
            {
                // Reads the date-format map from SettingsClass; the catch only rethrows, so
                // failures reach the caller unlogged.
                data = SettingsClass.GetDateFormat();
            }
            catch (Exception)
            {
                throw;
            }
            return data;
        }

        /// <summary>
        /// Gets all tom tom master data.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="EmployeeNo">The employee no.</param>
        /// <param name="CultureID">The culture identifier.</param>
        /// <returns>TomTomMasterData[].</returns>
        /// <exception cref="System.UnauthorizedAccessException">AUTHORIZATIONFAILED</exception>
        public TomTomMasterData[] GetAllTomTomMasterData(string accesstoken, string EmployeeNo, string CultureID)
        {
            // GetAllTomTomMasterData checks the caller's token and then returns SettingsClass's
            // array for the employee and culture.
            string methodName = className + ".GetAllTomTomMasterData";
            string paramString = string.Empty;
            TomTomMasterData[] data = null;

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (isLogEnabled)
                {
                    // Employee and culture are logged on separate lines, each right after its
                    // label.
                    paramString = "Parameters - EmployeeNo" + EmployeeNo + Environment.NewLine +
                        "CultureID" + CultureID + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // An invalid token throws before any data is read, and the catch logs it under the
                // caller's employee number.
                if (!Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // CultureID stays a string here and is passed to SettingsClass in that form.
                data = SettingsClass.GetAllTomTomMasterData(EmployeeNo, CultureID);

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - EmployeeNo" + EmployeeNo + Environment.NewLine +
                "CultureID" + CultureID + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }

            return data;
        }

        /// <summary>
        /// Gets the application versions.
        /// </summary>
        /// <param name="AppPlatform">The application platform.</param>
        /// <param name="IsActive">if set to <c>true</c> [is active].</param>
        /// <returns>AppVersionData[].</returns>
        public AppVersionData[] GetAppVersions(string AppPlatform, bool IsActive)
        {
            // GetAppVersions ensures the settings cache is loaded and then returns the versions
            // SettingsClass reports for a platform.
            string methodName = className + ".GetAppVersions";
            string paramString = string.Empty;

            AppVersionData[] value = null;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog;
                if (isLogEnabled)
                {
                    // IsActive is logged through bool.ToString(), which gives "True" or "False".
                    paramString = "Parameters -AppPlatform" + AppPlatform + Environment.NewLine +
                        "IsActive" + IsActive.ToString();
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                /* Check System configuration is loaded or not */
                if (!ApplicationParameters.Instance.IsDataLoaded)
                {
                    // Same lazy load as GetSettings: the first call in a process with an empty
                    // cache runs GetAllSettings before the version query.
                    ServiceSettings.GetAllSettings();
                }
                // Convert.ToString on a string returns that string, null included, so AppPlatform
                // reaches SettingsClass unchanged.
                value = SettingsClass.GetAppVersion(Convert.ToString(AppPlatform), IsActive);

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - AppPlatform" + AppPlatform + Environment.NewLine +
                        "IsActive" + IsActive.ToString();
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }

            return value;
        }

        /// <summary>
        /// Gets the application versions.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <returns>AppVersion[].</returns>
        public AppVersion[] GetApplicationVersions(string searchText = "")
        {
            string methodName = className + ".GetApplicationVersions";
            AppVersion[] appVersionList = null;
            try
            {
                // The trace gate is given the literal "employeeNo", not a caller's number, since
                // this method receives none.
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employeeNo");
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // searchText defaults to an empty string, which is passed through as is.
                appVersionList = SettingsClass.GetApplicationVersionsConfig(searchText);

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);

                }
            }
            catch (Exception e)
            {
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, string.Empty, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            finally
            {
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            return appVersionList;
        }

        /// <summary>
        /// Gets the application configuration.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <returns>MasterConfig[].</returns>
        public MasterConfig[] GetApplicationConfiguration(string searchText = "")
        {
            string methodName = className + ".GetApplicationConfiguration";
            MasterConfig[] masterConfig = null;
            try
            {
                // Same gate as GetApplicationVersions: the literal "employeeNo" is checked for
                // tracing.
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employeeNo");
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Returns SettingsClass's configuration rows matching searchText; an empty search
                // text is forwarded unchanged.
                masterConfig = SettingsClass.GetApplicationConfiguration(searchText);

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, string.Empty, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            finally
            {
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            return masterConfig;
        }

        /// <summary>
        /// Adds the application configuration.
        /// </summary>
        /// <param name="ConfigurationId">The configuration identifier.</param>
        /// <param name="masterKey">The master key.</param>
        /// <param name="masterValue">The master value.</param>
        /// <param name="CreatedBy">The created by.</param>
        /// <param name="EntityType">Type of the entity.</param>
        /// <returns>System.Int32.</returns>
        /// <exception cref="System.Exception">GenericBDEError</exception>
        public int AddApplicationConfiguration(int ConfigurationId, string masterKey, string masterValue, string CreatedBy, string EntityType)
        {
            // AddApplicationConfiguration creates or updates one configuration entry through
            // SettingsClass and returns its integer result.
            string methodName = className + ".AddApplicationConfiguration";
            string paramString = string.Empty;

            int value = 0;
            try
            {
                // The trace gate is checked for the literal "employee", matching the user key the
                // entries are filed under.
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employee");
                if (isLogEnabled)
                {
                    // masterValue is left out of the logged parameters; the identifier, key,
                    // creator and entity type are logged one per line.
                    paramString = "Parameters - ConfigurationId:" + ConfigurationId.ToString() + Environment.NewLine +
                            "masterKey: " + masterKey + Environment.NewLine +
                            "CreatedBy: " + CreatedBy + Environment.NewLine +
                            "EntityType: " + EntityType + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }

                // value starts at 0 and holds SettingsClass's integer once the call returns.
                value = SettingsClass.AddApplicationConfiguration(ConfigurationId, masterKey, masterValue, CreatedBy, EntityType);

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (CommunicationException e)
            {
                // A CommunicationException, the WCF channel failure type, is logged with full
                // detail and then replaced by a generic "GenericBDEError" exception; this clause
                // must stay before the general one, since C# rejects a more specific catch after a
                // broader one.
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - ConfigurationId:" + ConfigurationId.ToString() + Environment.NewLine +
                            "masterKey: " + masterKey + Environment.NewLine +
                            "CreatedBy: " + CreatedBy + Environment.NewLine +
                            "EntityType: " + EntityType + Environment.NewLine;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                paramString = string.Empty;
                throw new Exception("GenericBDEError");
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - ConfigurationId:" + ConfigurationId.ToString() + Environment.NewLine +
                            "masterKey: " + masterKey + Environment.NewLine +
                            "CreatedBy: " + CreatedBy + Environment.NewLine +
                            "EntityType: " + EntityType + Environment.NewLine;
                }
                // Any other exception is logged and rethrown unchanged, so only communication
                // failures are turned into the generic message.
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Applications the version crud.
        /// </summary>
        /// <param name="appVersionID">The application version identifier.</param>
        /// <param name="appPlatForm">The application plat form.</param>
        /// <param name="VersionId">The version identifier.</param>
        /// <param name="BuildNo">The build no.</param>
        /// <param name="IsActive">The is active.</param>
        /// <param name="UpdateWarn">The update warn.</param>
        /// <param name="UpdateManDate">The update man date.</param>
        /// <param name="VersionMismatch">The version mismatch.</param>
        /// <param name="DownLoadURL">The down load URL.</param>
        /// <param name="CreatedBy">The created by.</param>
        /// <param name="EntityType">Type of the entity.</param>
        /// <returns>System.Int32.</returns>
        public int ApplicationVersionCRUD(string appVersionID, string appPlatForm, string VersionId, string BuildNo, string IsActive, string UpdateWarn, string UpdateManDate, string VersionMismatch, string DownLoadURL, string CreatedBy, string EntityType)
        {
            // ApplicationVersionCRUD forwards every version field, all as strings, to
            // SettingsClass and returns its integer result.
            string methodName = className + ".ApplicationVersionCRUD";
            string paramString = string.Empty;

            int value = 0;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employee");
                if (isLogEnabled)
                {
                    // All eleven fields are logged one per line with their labels, so a failed
                    // save can be matched to the exact input in the log.
                    paramString = "Parameters - appVersionID:" + appVersionID + Environment.NewLine +
                        "appPlatForm: " + appPlatForm + Environment.NewLine +
                        "VersionId: " + VersionId + Environment.NewLine +
                        "BuildNo: " + BuildNo + Environment.NewLine +
                        "IsActive: " + IsActive + Environment.NewLine +
                        "UpdateWarn: " + UpdateWarn + Environment.NewLine +
                        "UpdateManDate: " + UpdateManDate + Environment.NewLine +
                        "VersionMismatch: " + VersionMismatch + Environment.NewLine +
                        "DownLoadURL: " + DownLoadURL + Environment.NewLine +
                        "CreatedBy: " + CreatedBy + Environment.NewLine +
                        "EntityType: " + EntityType + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }

                // Flags such as IsActive arrive as strings and are not parsed here; their
                // interpretation belongs to SettingsClass.
                value = SettingsClass.ApplicationVersionCRUD(appVersionID, appPlatForm, VersionId, BuildNo, IsActive, UpdateWarn, UpdateManDate, VersionMismatch, DownLoadURL, CreatedBy, EntityType);

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (CommunicationException e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - appVersionID:" + appVersionID + Environment.NewLine +
                        "appPlatForm: " + appPlatForm + Environment.NewLine +
                        "VersionId: " + VersionId + Environment.NewLine +
                        "BuildNo: " + BuildNo + Environment.NewLine +
                        "IsActive: " + IsActive + Environment.NewLine +
                        "UpdateWarn: " + UpdateWarn + Environment.NewLine +
                        "UpdateManDate: " + UpdateManDate + Environment.NewLine +
                        "VersionMismatch: " + VersionMismatch + Environment.NewLine +
                        "DownLoadURL: " + DownLoadURL + Environment.NewLine +
                        "CreatedBy: " + CreatedBy + Environment.NewLine +
                        "EntityType: " + EntityType + Environment.NewLine;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                paramString = string.Empty;
                // As in AddApplicationConfiguration, communication failures become a generic
                // "GenericBDEError", while the original detail stays only in the log.
                throw new Exception("GenericBDEError");
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - appVersionID:" + appVersionID + Environment.NewLine +
                        "appPlatForm: " + appPlatForm + Environment.NewLine +
                        "VersionId: " + VersionId + Environment.NewLine +
                        "BuildNo: " + BuildNo + Environment.NewLine +
                        "IsActive: " + IsActive + Environment.NewLine +
                        "UpdateWarn: " + UpdateWarn + Environment.NewLine +
                        "UpdateManDate: " + UpdateManDate + Environment.NewLine +
                        "VersionMismatch: " + VersionMismatch + Environment.NewLine +
                        "DownLoadURL: " + DownLoadURL + Environment.NewLine +
                        "CreatedBy: " + CreatedBy + Environment.NewLine +
                        "EntityType: " + EntityType + Environment.NewLine;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Gets the azure kv setup.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="employeeNo">The employee no.</param>
        /// <returns>KeyVaultInfo.</returns>
        /// <exception cref="System.UnauthorizedAccessException">AUTHORIZATIONFAILED</exception>
        public KeyVaultInfo GetAzureKVSetup(string accesstoken, string employeeNo)
        {
            // GetAzureKVSetup returns the key vault settings stored for the caller after checking
            // their access token.
            string methodName = className + ".GetAzureKVSetup";
            string paramString = string.Empty;
            // The default KeyVaultInfo is overwritten by SettingsClass's result on success.
            KeyVaultInfo value = new KeyVaultInfo();

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLogEnabled)
                {
                    paramString = "Parameters - EmployeeNo:" + employeeNo;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }

                // Rejected tokens throw before SettingsClass is reached and are logged under the
                // given employee number.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Only the employee number is passed on; the token has already served its purpose
                // in the check above.
                value = SettingsClass.GetAzureKVSetup(employeeNo);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - EmployeeNo:" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Saves the azure kv setup.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="employeeNo">The employee no.</param>
        /// <param name="enableKeyVault">if set to <c>true</c> [enable key vault].</param>
        /// <param name="keyValueUrl">The key value URL.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="clientSecret">The client secret.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <param name="createdBy">The created by.</param>
        /// <returns><c>true</c> if saved, <c>false</c> otherwise.</returns>
        /// <exception cref="System.UnauthorizedAccessException">AUTHORIZATIONFAILED</exception>
        public bool SaveAzureKVSetup(string accesstoken, string employeeNo, bool enableKeyVault, string keyValueUrl, string clientId, string clientSecret, string tenantId, string createdBy)
        {
            // SaveAzureKVSetup stores key vault settings for the caller after an access-token
            // check and returns SettingsClass's success flag.
            string methodName = className + ".SaveAzureKVSetup";
            string paramString = string.Empty;
            bool value = false;
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLogEnabled)
                {
                    // The client secret is written as a fixed "****" mask instead of its value,
                    // while URL, client, tenant, creator and flag are logged as given.
                    paramString = "Parameters - EmployeeNo:" + employeeNo + ", keyValueUrl :" + keyValueUrl + ", clientId :" + clientId +
                        ", clientSecret :****" + ", tenantId :" + tenantId + ", createdBy :" + createdBy + ", enableKeyVault :" + enableKeyVault.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }

                // The token is checked only after the start entry, so a rejected call still leaves
                // a start and an exception entry.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The real client secret is passed to SettingsClass here; only the log text is
                // masked.
                value = SettingsClass.SaveAzureKVSetup(employeeNo, enableKeyVault, keyValueUrl, clientId, clientSecret, tenantId, createdBy);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - EmployeeNo:" + employeeNo + ", keyValueUrl :" + keyValueUrl + ", clientId :" + clientId +
                        ", clientSecret :****" + ", tenantId :" + tenantId + ", createdBy :" + createdBy + ", enableKeyVault :" + enableKeyVault.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
            return value;
        }

        /// <summary>
        /// Gets the web configs.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, System.String&gt;.</returns>
        public Dictionary<string, string> GetWebConfigs()
        {
            // Copies every appSettings entry of the host's configuration into a new dictionary; no
            // logging wraps this, so any exception reaches the caller directly.
            Dictionary<string, string> webconfigValues = new Dictionary<string, string>();
            System.Collections.Specialized.NameValueCollection webconfigkeys = System.Configuration.ConfigurationManager.AppSettings;
            foreach (var key in webconfigkeys)
            {
                // NameValueCollection keys are unique (case-insensitive), so Add sees no duplicate
                // key from this loop; each key is read back through the collection's string
                // indexer.
                webconfigValues.Add(key.ToString(), webconfigkeys[key.ToString()]);
            }
            return webconfigValues;
        }
        /// <summary>
        /// Refreshes all configs.
        /// </summary>
        public void RefreshAllConfigs()
        {
            // RefreshAllConfigs reloads the settings cache on demand, whatever its current state.
            string methodName = className + ".RefreshAllConfigs";
            string paramString = string.Empty;

            try
            {
                if (LoggingConstants.EnableLog)
                {
                    paramString = "Parameters - NA";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                // Unlike GetSettings and GetAppVersions, the reload runs without checking
                // IsDataLoaded, so the cache is refilled each time; this method writes no end
                // entry.
                ServiceSettings.GetAllSettings();
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves the master configuration.
        /// </summary>
        /// <param name="masterconfigs">The masterconfigs.</param>
        /// <param name="employeeNo">The employee no.</param>
        /// <returns>System.Int32.</returns>
        public int SaveMasterConfig(Dictionary<string, string> masterconfigs, string employeeNo)
        {
            // SaveMasterConfig stores the given master configuration for an employee and then runs
            // AuthenticationManager.TruncateAccessToken for that employee.
            string methodName = className + ".SaveMasterConfig";
            string paramString = string.Empty;
            int value = 0;

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLogEnabled)
                {
                    // Only the number of entries is logged, not the keys or values; for three
                    // entries the text ends with "masterconfigcount:3".
                    paramString = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "masterconfigcount:" + masterconfigs.Count.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramString, string.Empty, string.Empty, string.Empty);
                }
                value = SettingsClass.SaveMasterConfig(masterconfigs, employeeNo);
                // The truncation runs only after the save returns without throwing; if it throws,
                // the save has already happened, and the exception is still logged and rethrown.
                AuthenticationManager.TruncateAccessToken(employeeNo);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception e)
            {
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "masterconfigcount:" + masterconfigs.Count.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, string.Empty, e.Message, e.StackTrace);
                throw;
            }

            return value;

        }

        }

}

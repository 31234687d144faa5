/*
 * Reads notification templates, an employee's data-language code and service-center parameters
 * from stored procedures through SqlHelper, using connection strings held by
 * ApplicationParameters.Instance. For the default language, service-center parameters live in the
 * shared ApplicationParameters.Instance.SeviceCenterSettings cache: lookups check it with a
 * company-plus-center key, and on a miss they load the whole company (each row stored through
 * SetServiceCenterParameters) and then read the cache again. Other data languages bypass the cache
 * and get a new dictionary keyed by service center alone. Failures are logged with the method's
 * parameters and then rethrown.
 */
using pribeVik.DataLibrary;
using pribeVik.Settings.DataContracts;
using pribeVik.Common.Core;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using pribeVik.Logging;

namespace pribeVik.Common
{
    public static class ServiceSettingsManager
    {

        #region data members
        /// <summary>
        /// Prefix for log source names. Each method shadows it with a local that adds the method
        /// name, such as "ServiceSettings.GetEmpERPDataLangCode".
        /// </summary>
        static string className = "ServiceSettings";
        #endregion

        #region Public methods

        /// <summary>
        /// Gets the email and SMS templates
        /// </summary>
        public static DataSet GetePriroRiaEmailSMSTemplates(string FunctionalPointCode,string ModuleName,string CultureCode,string Company, string SC,string EmployeeNo)
                                                                        
        {
            DataSet dsItems = null;
            string className = ServiceSettingsManager.className + ".GetePriroRiaEmailSMSTemplates";
            string strParameterInfo = string.Empty;
            try
            {
                // Tracing needs both the global switch and this employee's trace flag. EmployeeNo
                // is used only for logging and is not sent to the procedure.
                bool logFlag = pribeVik.Logging.LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (logFlag)
                {
                    // Built once here and reused by the catch blocks, which build it themselves
                    // only when tracing was off.
                    strParameterInfo = "Parameters - " + "employeeno:" + EmployeeNo.ToString() + Environment.NewLine +
                                        "FunctionalPointCode:" + FunctionalPointCode.ToString() + Environment.NewLine +
                                        "ModuleName:" + ModuleName.ToString() + Environment.NewLine +
                                        "Company:" + Company.ToString() + Environment.NewLine +
                                        "CultureCode:" + CultureCode + Environment.NewLine +
                                        "SC:" + SC + Environment.NewLine;

                    LogUtility.AddLogDetails(EmployeeNo, className, LoggingConstants.MSG_METHOD_START, strParameterInfo, "", "", "");
                }


                // Five inputs select the template set: company, service center, functional point
                // code, module name and culture code.
                SqlParameter[] parameters = new SqlParameter[5];
                parameters[0] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                parameters[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, SC);
                parameters[2] = new SqlParameter(LocalDBProperties.Param_FunctionalPointCode, FunctionalPointCode);
                parameters[3] = new SqlParameter(LocalDBProperties.Param_ModuleName, ModuleName);
                parameters[4] = new SqlParameter(LocalDBProperties.Param_CultureCode, CultureCode);


                // Unlike the other queries here, this uses the ePriroRia connection string. The
                // DataSet is returned as SqlHelper produces it, with no check of its tables or
                // rows.
                dsItems = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.ePriroRiaConnectionString, LocalDBProperties.GET_NOTIF_TEMPLATE_SETUP, parameters);

                if (logFlag)
                {
                    LogUtility.AddLogDetails(EmployeeNo, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (IndexOutOfRangeException exIndex_outofrange)
            {
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "employeeno:" + EmployeeNo.ToString() + Environment.NewLine +
                                        "FunctionalPointCode:" + FunctionalPointCode.ToString() + Environment.NewLine +
                                        "ModuleName:" + ModuleName.ToString() + Environment.NewLine +
                                        "Company:" + Company.ToString() + Environment.NewLine +
                                        "CultureCode:" + CultureCode + Environment.NewLine +
                                        "SC:" + SC + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", exIndex_outofrange.Message, exIndex_outofrange.StackTrace);
                // The stack trace text decides the outcome. An IndexOutOfRangeException raised
                // while indexing a DataSet's table collection is replaced by a generic
                // fetch-failure Exception, and any other IndexOutOfRangeException is rethrown
                // unchanged.
                if (exIndex_outofrange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "employeeno:" + EmployeeNo.ToString() + Environment.NewLine +
                                        "FunctionalPointCode:" + FunctionalPointCode.ToString() + Environment.NewLine +
                                        "ModuleName:" + ModuleName.ToString() + Environment.NewLine +
                                        "Company:" + Company.ToString() + Environment.NewLine +
                                        "CultureCode:" + CultureCode + Environment.NewLine +
                                        "SC:" + SC + Environment.NewLine;
                }
                // All other exceptions are logged with the parameter text and rethrown as they
                // are.
                LogUtility.AddLogDetails(EmployeeNo, className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dsItems;
        }

        /// <summary>
        /// Returns the employee's data-language code, falling back to en_US. Unlike the template
        /// lookup, it writes no start or end trace entries, only exception entries.
        /// </summary>
        public static string GetEmpERPDataLangCode(string company, string empNo, string ADEnabled)
        {
            string str_ErpData = "";
            string strParameterInfo = string.Empty;
            string className = ServiceSettingsManager.className + ".GetEmpERPDataLangCode";
            try
            {
                SqlParameter[] parameters = new SqlParameter[3];
                parameters[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                parameters[1] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, empNo);
                parameters[2] = new SqlParameter(LocalDBProperties.Param_ADCheck, ADEnabled);
                DataSet ds;
                // Queried on the pribeVik connection string, with company, employee number and the
                // AD flag passed as inputs.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_EMP_ERPDATA_LANG, parameters);
                // Only the first row's ErpDataLang column is read, and any further rows are
                // ignored. A DBNull value becomes an empty string through Convert.ToString.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    str_ErpData = Convert.ToString(ds.Tables[0].Rows[0]["ErpDataLang"]).Trim();
                }
                // Covers a missing DataSet, no tables, no rows and blank values. For example, a
                // stored value of "   " trims to "" and yields en_US.
                if (str_ErpData == "")
                {
                    str_ErpData = "en_US";
                }
            }
            catch (IndexOutOfRangeException exIndex_outofrange)
            {
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "company:" + company + " ,empNo:" + empNo + " ,ADEnabled" + ADEnabled;
                }
                LogUtility.AddLogDetails(empNo, className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", exIndex_outofrange.Message, exIndex_outofrange.StackTrace);
                // Same rule as in the template lookup: only a table-collection index failure
                // becomes the generic fetch-failure message.
                if (exIndex_outofrange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "company:" + company + " ,empNo:" + empNo + " ,ADEnabled" + ADEnabled;
                }
                LogUtility.AddLogDetails(empNo, className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);
                throw;
            }

            return str_ErpData;

        }
        /// <summary>
        /// Returns the cache as it currently stands and triggers no load itself; the catch only
        /// rethrows.
        /// </summary>
        public static Dictionary<string, ServiceCenterParameters> GetAllServiceCenterParameteres()
        {
            try
            {
                return ApplicationParameters.Instance.SeviceCenterSettings;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets Service Center Parameteres by Key
        /// </summary>
        /// <param name="key">Company and Service Center</param>
        /// <returns>ServiceCenter Parameters</returns>
        public static ServiceCenterParameters GetServiceCenterParameteresByKey(string key)
        {
            ServiceCenterParameters oServiceCenterParameters = null;
            string strParameterInfo = string.Empty;
            string className = ServiceSettingsManager.className + ".GetServiceCenterParameteresByKey";
            try
            {
                // Cache hit: the stored entry is returned directly with no database call.
                if (ApplicationParameters.Instance.SeviceCenterSettings != null && ApplicationParameters.Instance.SeviceCenterSettings.ContainsKey(key)
               )
                {
                    oServiceCenterParameters = ApplicationParameters.Instance.SeviceCenterSettings[key];
                }
                else
                {
                    // On a miss, the company is taken as the key's first three characters and its
                    // whole service-center set is loaded into the cache. For example, key "ABC01"
                    // loads company "ABC". A key shorter than three characters makes Substring
                    // throw ArgumentOutOfRangeException, which the general catch logs and
                    // rethrows.
                    GetServiceCenterSettings(key.Substring(0, 3));
                    // The cache is read again after loading. If the key is still absent, the
                    // indexer throws, and the failure is logged and rethrown instead of the method
                    // returning null.
                    oServiceCenterParameters = ApplicationParameters.Instance.SeviceCenterSettings[key];
                }
            }
            catch (Exception ex)
            {
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " +
                                        "key:" + key;
                }
                // No employee number is available in these lookups, so log entries are filed under
                // the literal "employee".
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oServiceCenterParameters;

        }

        /// <summary>
        /// Get Service Center Setting
        /// </summary>
        /// <param name="companyName">companyName</param>
        /// <returns>ServiceCenter Parameteres</returns>
        public static Dictionary<string, ServiceCenterParameters> GetServiceCenterSettings(string companyName, string DataLanguage)
        {
            Dictionary<string, ServiceCenterParameters> dicServiceCenterParameters = null;

            string strParameterInfo = string.Empty;
            string className = ServiceSettingsManager.className + ".GetServiceCenterSettings";
            try
            {

                // A null or empty language falls back to en_US. Any other value, including a
                // differently cased "en_US", selects the multilingual procedure, because the
                // comparison is ordinal.
                string dataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string strStoreProcName = string.Empty;
                strStoreProcName = dataLanguage != "en_US" ? LocalDBProperties.SERVICE_CENTER_PARAMETERS_GET_ML : LocalDBProperties.SERVICE_CENTER_PARAMETERS_GET;
                SqlParameter[] parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                parameters[1] = new SqlParameter(LocalDBProperties.Param_DLCode, dataLanguage);

                DataSet ds;
                // Queries the eXtend connection string and writes nothing to the cache, so each
                // call builds a new dictionary.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strStoreProcName, parameters);
                // With no DataSet, tables or rows, the method returns null rather than an empty
                // dictionary.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dicServiceCenterParameters = new Dictionary<string, ServiceCenterParameters>();

                    ServiceCenterParameters oServiceCenterParameters = null;
                    foreach (DataRow drServiceCenterParameteres in ds.Tables[0].Rows)
                    {
                        oServiceCenterParameters = new ServiceCenterParameters();
                        // Keys are the trimmed ServiceCenter value alone, without the company. If
                        // two rows trim to the same value, Add throws ArgumentException, which is
                        // logged and rethrown.
                        string key = drServiceCenterParameteres["ServiceCenter"].ToString().Trim();
                        oServiceCenterParameters.ServiceCenterName = drServiceCenterParameteres["ServiceCenterName"].ToString();
                        // Times are copied as stored, with no substitution of configured defaults.
                        // A DBNull value makes Convert.ToDateTime throw InvalidCastException.
                        oServiceCenterParameters.StartTime = Convert.ToDateTime(drServiceCenterParameteres["StartTime"]);
                        oServiceCenterParameters.EndTime = Convert.ToDateTime(drServiceCenterParameteres["EndTime"]);
                        oServiceCenterParameters.lunchServiceOrderNo = drServiceCenterParameteres["MealOrder"].ToString();
                        oServiceCenterParameters.lunchServiceOrderSegmentNo = drServiceCenterParameteres["MealSegment"].ToString();
                        oServiceCenterParameters.LunchTaskCode = drServiceCenterParameteres["MealTask"].ToString();
                        oServiceCenterParameters.IdleServiceOrderNo = drServiceCenterParameteres["IdleOrder"].ToString();
                        oServiceCenterParameters.IdleServiceOrderSegmentNo = drServiceCenterParameteres["IdleSegment"].ToString();
                        oServiceCenterParameters.IdleTaskCode = drServiceCenterParameteres["IdleTask"].ToString();
                        oServiceCenterParameters.ClockinServiceOrderNo = drServiceCenterParameteres["ClockinServiceOrder"].ToString();
                        oServiceCenterParameters.ClockinSegmentNo = drServiceCenterParameteres["ClockinSegment"].ToString();
                        oServiceCenterParameters.ClockinTaskCode = drServiceCenterParameteres["ClockinTask"].ToString();
                        // Each entry gets its own Address object, filled from the three SC address
                        // columns.
                        oServiceCenterParameters.ServiceCenterAddress = new ServiceTechManager.DataContracts.Address();
                        oServiceCenterParameters.ServiceCenterAddress.AddressCode = drServiceCenterParameteres["SCAddressCode"].ToString();
                        oServiceCenterParameters.ServiceCenterAddress.Name = drServiceCenterParameteres["SCAddressName"].ToString();
                        oServiceCenterParameters.ServiceCenterAddress.AddressLine = drServiceCenterParameteres["SCAddress"].ToString();
                        dicServiceCenterParameters.Add(key, oServiceCenterParameters);
                    }
                }

            }
            catch (IndexOutOfRangeException exIndex_outofrange)
            {
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "Company: " + companyName + " ,DataLanguage" + DataLanguage;
                }
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", exIndex_outofrange.Message, exIndex_outofrange.StackTrace);
                if (exIndex_outofrange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "Company: " + companyName + " ,DataLanguage" + DataLanguage;
                }
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dicServiceCenterParameters;

        }

        /// <summary>
        /// Gets Service Center Parameteres by company, service center and data language
        /// </summary>
        /// <param name="serviceCenter">Service Center</param>
        /// <returns>ServiceCenter Parameters</returns>
        public static ServiceCenterParameters GetServiceCenterParameteres(string company, string serviceCenter,string DataLanguage)
        {
            ServiceCenterParameters oServiceCenterParameters = null;
            string strParameterInfo = string.Empty;
            string className = ServiceSettingsManager.className + ".GetServiceCenterParameteres";
            try
            {

                // For the default language, the cached path is used, with company and center
                // joined untrimmed. The two-argument overload trims both parts, so here the first
                // three characters of the joined key must already be the company.
                if (string.IsNullOrEmpty(DataLanguage) || DataLanguage == "en_US")
                {
                    oServiceCenterParameters = GetServiceCenterParameteresByKey(company + serviceCenter);
                } 
                else
                {
                    // For other languages, the database is queried on every call through the
                    // dictionary-returning overload.
                    Dictionary<string, ServiceCenterParameters> dicServiceCenterParameters = GetServiceCenterSettings(company, DataLanguage);
                    if (dicServiceCenterParameters != null && dicServiceCenterParameters.Count > 0)
                    {
                        // Indexed by service center alone, matching that dictionary's keys. An
                        // absent center throws KeyNotFoundException, which is logged and rethrown.
                        // A null or empty dictionary leaves the result null.
                        oServiceCenterParameters = dicServiceCenterParameters[serviceCenter];
                    }
                }

            }
            catch (Exception ex)
            {
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " +
                                        "company:" + company + " ,serviceCenter" + serviceCenter + " ,DataLanguage" + DataLanguage;
                }
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oServiceCenterParameters;

        }
        #endregion
        #region Cache Methods

        /// <summary>
        /// Loads the Service Center Parameters of a company into the application parameters
        /// </summary>
        /// <param name="companyName">companyName</param>
        public static void GetServiceCenterParameters(string companyName)
        {
            string className = ServiceSettingsManager.className + ".GetServiceCenterParameters";
            string strParameterInfo = string.Empty;
            string strStartDefaultTime = string.Empty;
            string strEndDefaulttime = string.Empty;
            string strServiceCenter = string.Empty;

            try
            {
                // Only the global switch controls tracing here, since there is no employee to
                // check.
                bool logFlag = pribeVik.Logging.LoggingConstants.EnableLog;
                if (logFlag)
                {
                    strParameterInfo = "Parameters - " + "companyName:" + companyName;
                    LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_START, strParameterInfo, "", "", "");
                }


                // The configured default times are read as strings and parsed only when a row
                // needs them, so a malformed config value fails only at that point.
                strStartDefaultTime = ApplicationParameters.Instance.AppConfigs.ServiceCenterStartTime;
                strEndDefaulttime = ApplicationParameters.Instance.AppConfigs.ServiceCenterEndTime;

                SqlParameter[] parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                // The data-language code is sent empty, just as in the other cache loader.
                parameters[1] = new SqlParameter(LocalDBProperties.Param_DLCode, "");
                DataSet ds;
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.SERVICE_CENTER_PARAMETERS_GET, parameters);
                // The first table is indexed directly, so a result with no tables raises
                // IndexOutOfRangeException from DataTableCollection.get_Item, which the catch
                // turns into the generic fetch-failure Exception. An empty table stores nothing.
                foreach (DataRow drServiceCenterParameteres in ds.Tables[0].Rows)
                {
                    string key = drServiceCenterParameteres["ServiceCenter"].ToString().Trim();
                    ServiceCenterParameters oServiceCenterParameters = new ServiceCenterParameters();
                    oServiceCenterParameters.ServiceCenterName = drServiceCenterParameteres["ServiceCenterName"].ToString();
                    // A stored StartTime equal to the date literal in this comparison is replaced
                    // by the configured default start time; any other value is kept. The
                    // comparison goes through the value's string form, so a DBNull (empty string)
                    // throws FormatException.
                    oServiceCenterParameters.StartTime = Convert.ToDateTime(drServiceCenterParameteres["StartTime"].ToString()) != Convert.ToDateTime("1900-01-01 00:00:00.000") ? Convert.ToDateTime(drServiceCenterParameteres["StartTime"]) : Convert.ToDateTime(strStartDefaultTime);
                    // EndTime follows the same rule, using the configured default end time.
                    oServiceCenterParameters.EndTime = Convert.ToDateTime(drServiceCenterParameteres["EndTime"].ToString()) != Convert.ToDateTime("1900-01-01 00:00:00.000") ? Convert.ToDateTime(drServiceCenterParameteres["EndTime"]) : Convert.ToDateTime(strEndDefaulttime);
                    oServiceCenterParameters.lunchServiceOrderNo = drServiceCenterParameteres["MealOrder"].ToString();
                    oServiceCenterParameters.lunchServiceOrderSegmentNo = drServiceCenterParameteres["MealSegment"].ToString();
                    oServiceCenterParameters.LunchTaskCode = drServiceCenterParameteres["MealTask"].ToString();
                    oServiceCenterParameters.IdleServiceOrderNo = drServiceCenterParameteres["IdleOrder"].ToString();
                    oServiceCenterParameters.IdleServiceOrderSegmentNo = drServiceCenterParameteres["IdleSegment"].ToString();
                    oServiceCenterParameters.IdleTaskCode = drServiceCenterParameteres["IdleTask"].ToString();
                    oServiceCenterParameters.ClockinServiceOrderNo = drServiceCenterParameteres["ClockinServiceOrder"].ToString();
                    oServiceCenterParameters.ClockinSegmentNo = drServiceCenterParameteres["ClockinSegment"].ToString();
                    oServiceCenterParameters.ClockinTaskCode = drServiceCenterParameteres["ClockinTask"].ToString();
                    oServiceCenterParameters.ServiceCenterAddress = new ServiceTechManager.DataContracts.Address();
                    oServiceCenterParameters.ServiceCenterAddress.AddressCode = drServiceCenterParameteres["SCAddressCode"].ToString();
                    oServiceCenterParameters.ServiceCenterAddress.Name = drServiceCenterParameteres["SCAddressName"].ToString();
                    oServiceCenterParameters.ServiceCenterAddress.AddressLine = drServiceCenterParameteres["SCAddress"].ToString();
                    // Each row is handed to the shared cache together with its company. The
                    // lookups later read the cache with company plus service center as a single
                    // key.
                    ApplicationParameters.Instance.SetServiceCenterParameters(companyName, key, oServiceCenterParameters);
                }

                if (logFlag)
                {
                    LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException exIndex_outofrange)
            {
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", exIndex_outofrange.Message, exIndex_outofrange.StackTrace);
                if (exIndex_outofrange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets Service Center Parameteres by company and service center
        /// </summary>
        /// <param name="serviceCenter">Service Center</param>
        /// <returns>ServiceCenter Parameters</returns>
        public static ServiceCenterParameters GetServiceCenterParameteres(string company, string serviceCenter)
        {
            ServiceCenterParameters oServiceCenterParameters = null;
            // Both parts are trimmed before joining, so " ABC" and "01 " give the key "ABC01".
            string key = company.Trim() + serviceCenter.Trim();
            string strParameterInfo = string.Empty;
            string className = ServiceSettingsManager.className + ".GetServiceCenterParameteres";
            try
            {
                if (ApplicationParameters.Instance.SeviceCenterSettings != null && ApplicationParameters.Instance.SeviceCenterSettings.ContainsKey(key))
                {
                    oServiceCenterParameters = ApplicationParameters.Instance.SeviceCenterSettings[key];
                }
                else
                {
                    // A miss loads the company through the void GetServiceCenterSettings. That
                    // loader stores times exactly as read, without the configured defaults that
                    // GetServiceCenterParameters substitutes.
                    GetServiceCenterSettings(company);
                    // The cache is read again. A key that is still absent makes the indexer throw,
                    // and the catch logs and rethrows.
                    oServiceCenterParameters = ApplicationParameters.Instance.SeviceCenterSettings[key];
                }

            }
            catch (Exception ex)
            {
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " +
                                        "company:" + company + " ,serviceCenter:" + serviceCenter;
                }
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oServiceCenterParameters;

        }

        /// <summary>
        /// Loads the Service Center Settings of a company into the application parameters
        /// </summary>
        /// <param name="companyName">companyName</param>
        public static void GetServiceCenterSettings(string companyName)
        {

            string strParameterInfo = string.Empty;
            string className = ServiceSettingsManager.className + ".GetServiceCenterSettings";


            try
            {
                SqlParameter[] parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                parameters[1] = new SqlParameter(LocalDBProperties.Param_DLCode, "");

                DataSet ds;
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.SERVICE_CENTER_PARAMETERS_GET, parameters);
                // Unlike GetServiceCenterParameters, this checks for a DataSet with rows before
                // reading, so an empty result leaves the cache unchanged and raises no error.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drServiceCenterParameteres in ds.Tables[0].Rows)
                    {
                        string key = drServiceCenterParameteres["ServiceCenter"].ToString().Trim();
                        ServiceCenterParameters oServiceCenterParameters = new ServiceCenterParameters();
                        oServiceCenterParameters.ServiceCenterName = drServiceCenterParameteres["ServiceCenterName"].ToString();
                        // Times are stored as read. A DBNull value throws InvalidCastException,
                        // which is logged and rethrown.
                        oServiceCenterParameters.StartTime = Convert.ToDateTime(drServiceCenterParameteres["StartTime"]);
                        oServiceCenterParameters.EndTime = Convert.ToDateTime(drServiceCenterParameteres["EndTime"]);
                        oServiceCenterParameters.lunchServiceOrderNo = drServiceCenterParameteres["MealOrder"].ToString();
                        oServiceCenterParameters.lunchServiceOrderSegmentNo = drServiceCenterParameteres["MealSegment"].ToString();
                        oServiceCenterParameters.LunchTaskCode = drServiceCenterParameteres["MealTask"].ToString();
                        oServiceCenterParameters.IdleServiceOrderNo = drServiceCenterParameteres["IdleOrder"].ToString();
                        oServiceCenterParameters.IdleServiceOrderSegmentNo = drServiceCenterParameteres["IdleSegment"].ToString();
                        oServiceCenterParameters.IdleTaskCode = drServiceCenterParameteres["IdleTask"].ToString();
                        oServiceCenterParameters.ClockinServiceOrderNo = drServiceCenterParameteres["ClockinServiceOrder"].ToString();
                        oServiceCenterParameters.ClockinSegmentNo = drServiceCenterParameteres["ClockinSegment"].ToString();
                        oServiceCenterParameters.ClockinTaskCode = drServiceCenterParameteres["ClockinTask"].ToString();
                        oServiceCenterParameters.ServiceCenterAddress = new ServiceTechManager.DataContracts.Address();
                        oServiceCenterParameters.ServiceCenterAddress.AddressCode = drServiceCenterParameteres["SCAddressCode"].ToString();
                        oServiceCenterParameters.ServiceCenterAddress.Name = drServiceCenterParameteres["SCAddressName"].ToString();
                        oServiceCenterParameters.ServiceCenterAddress.AddressLine = drServiceCenterParameteres["SCAddress"].ToString();
                        // Results go only into the shared cache and nothing is returned, so
                        // callers read ApplicationParameters.Instance.SeviceCenterSettings
                        // afterwards.
                        ApplicationParameters.Instance.SetServiceCenterParameters(companyName, key, oServiceCenterParameters);

                    }
                }
            }
            catch (IndexOutOfRangeException exIndex_outofrange)
            {
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "Company: " + companyName;
                }
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", exIndex_outofrange.Message, exIndex_outofrange.StackTrace);
                // As elsewhere, only a table-collection index failure becomes the generic
                // fetch-failure Exception; any other IndexOutOfRangeException is rethrown as is.
                if (exIndex_outofrange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters - " + "Company: " + companyName;
                }
                LogUtility.AddLogDetails("employee", className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);

                throw;
            }
        }
        #endregion
    }
}

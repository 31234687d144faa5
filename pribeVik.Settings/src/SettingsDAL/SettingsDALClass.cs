/*
 * Runs the stored procedures behind the settings screens and returns their results as a DataSet, a
 * scalar string, a row count, a mapped array or a flag taken from an output parameter. Every
 * method follows the same path: it builds a SqlParameter array whose names come from
 * LocalDBProperties constants, picks a connection string from ServiceSettings, and hands both to
 * SqlHelper. The connection is the local pribeVik database, the eXtend server database, or, for
 * the work-progress save only, the eScheduler or ePriroRia database. Language-aware reads turn a
 * missing language into "en_US" and switch to an _ML procedure for any other code. The methods
 * share no mutable state, and most rethrow failures unchanged; AddApplicationConfiguration instead
 * logs the failure and returns 0.
 */
#region References
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Common;
using pribeVik.DataLibrary;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Logging;
using pribeVik.Settings;

#endregion

namespace pribeVik.SettingsDAL
{
    /// <summary>
    /// Settings data access components
    /// </summary>
    public class SettingsDALClass
    {
        /// <summary>
        /// The only field, and an instance field, so the three static methods cannot reach it. Only
        /// AddApplicationConfiguration reads it, to build the method name
        /// "SettingsDALClass.AddApplicationConfiguration" for its log entry.
        /// </summary>
        private string strClassName = "SettingsDALClass";

        #region GET METHODS
        /// <summary>
        /// Get the employee details for the given employee number
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="EmployeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns></returns>
        public static DataSet GetEmployeeNo(string Company, string EmployeeNo, string DataLanguage)
        {
            // Replaced by whatever SqlHelper returns. On any failure the method throws instead of
            // returning, so this starting value reaches the caller only if SqlHelper itself hands
            // back null.
            DataSet dsExecEmp = null;
            try
            {
                // A null or empty language becomes "en_US". The resulting value both picks the
                // procedure below and is sent as the DLCode parameter. For example, null gives
                // "en_US", which runs the plain procedure with DLCode "en_US".
                string dlcode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;

                #region checking Datalang is it default DL or not
                // The test is an ordinal, case-sensitive string comparison. Only the exact text
                // "en_US" selects pribeVik_GetEmployeeNo. "de_DE" and also "en_us" both select
                // pribeVik_GetEmployeeNo_ML.
                string procName = dlcode != "en_US" ? (LocalDBProperties.pribeVik_GetEmployeeNo_ML) : (LocalDBProperties.pribeVik_GetEmployeeNo);
                #endregion

                // The language code is always sent, even when the plain procedure was chosen.
                // Company goes under Param_Company here, while several ERP reads further down use
                // Param_CompanyName; each constant belongs to its own procedure.
                SqlParameter[] sqlParams =
                {
                    new SqlParameter(LocalDBProperties.Param_Company, Company),
                    new SqlParameter(LocalDBProperties.Param_EmployeeNum, EmployeeNo),
                    new SqlParameter(LocalDBProperties.Param_DLCode, dlcode)
                };
                // This runs against the server (eXtend) connection string.
                dsExecEmp = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, procName, sqlParams);
                
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original exception and stack trace. Connection and SQL
                // errors therefore reach the caller exactly as SqlHelper raised them.
                throw;
            }
            return dsExecEmp;
        }

        /// <summary>
        /// Check for Master Configurations
        /// </summary>
        /// <returns></returns>
        public static string GetMasterConfiguration(string Company, string ServiceCentre, string EmployeeNumber, string password, string EmployeeName, string E_Employeenumber)
        {
            // Always overwritten on the success path. A null scalar is returned as null, not as
            // this empty string.
            string configurations = string.Empty;

            try
            {
                // All six values go to the local pribeVik database without change. The password is
                // passed as given, unlike SaveADUserDetails, which runs its credentials through
                // Common.Security.Encrypt first.
                SqlParameter[] sqlParams =
                {
                    new SqlParameter(LocalDBProperties.Param_Company, Company),
                    new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCentre),
                    new SqlParameter(LocalDBProperties.Param_EmployeeNumber, EmployeeNumber),
                    new SqlParameter(LocalDBProperties.Param_EmployeeName, EmployeeName),
                    new SqlParameter(LocalDBProperties.Param_password, password),
                    new SqlParameter(LocalDBProperties.Param_E_Employeenumber, E_Employeenumber),
                };
                // ExecuteScalar yields an object, and a direct cast is applied to it. A string or
                // a null reference casts fine. A DBNull.Value or a non-string first column throws
                // InvalidCastException, which the catch rethrows.
                configurations = (string)SqlHelper.ExecuteScalar(ServiceSettings.pribeVikConnectionString, LocalDBProperties.pribeVik_MasterConfigurations, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return configurations;
        }

        /// <summary>
        /// Check for Masterdata configuration
        /// </summary>
        /// <returns></returns>
        public static string CheckMasterData()
        {
            // On success it holds the cast scalar, which may be null.
            string configurations = string.Empty;

            try
            {
                // Takes no parameters and reads one string from the local database. The same cast
                // rules as GetMasterConfiguration apply, so a DBNull result throws.
                configurations = (string)SqlHelper.ExecuteScalar(ServiceSettings.pribeVikConnectionString, LocalDBProperties.pribeVik_CheckMasterConfiguration);
            }
            catch (Exception ex)
            {
                throw;
            }
            return configurations;
        }

        /// <summary>
        /// Get AppSetting from DB
        /// </summary>
        /// <param name="ServiceCenter"></param>
        /// <returns></returns>
        public DataSet AppSettings(string ServiceCenter)
        {
            DataSet ds = null;
            try
            {
                // The service center is the only filter. It is sent untrimmed, unlike
                // SaveDefaultServiceCenter, which trims it.
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter)
                    };

                // Reads the local pribeVik database, not the eXtend server. Save sends the service
                // center under the same Param_ServiceCenter name to SETTINGS_SAVE.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.SETTINGS_GET, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Save local settings to DB, with ServiceCenter on which you are working
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strValue"></param>
        /// <param name="ServiceCenter"></param>
        public void Save(string strKey, string strValue, string ServiceCenter)
        {
            try
            {
                // The value is always text. A caller storing a number or flag must format it as a
                // string first, and whoever reads it back through AppSettings gets that text.
                SqlParameter[] sqlParams =
                    {
                        new SqlParameter(LocalDBProperties.Param_Key, strKey),
                        new SqlParameter(LocalDBProperties.Param_KeyValue, strValue),
                        new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter)
                    };

                // The affected-row count from ExecuteNonQuery is discarded. A save that matches no
                // row still returns normally.
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, LocalDBProperties.SETTINGS_SAVE, sqlParams);

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to fetch settings from the ERP database based on the Company
        /// </summary>
        /// <param name="Company"></param>
        /// <returns></returns>
        public DataSet GetConfigSettings(string Company, string DataLanguage)
        {
            // Stays null only if SqlHelper returns null; every failure leaves the method by the
            // rethrow instead.
            DataSet dsResult = null;
            try
            {
                // Same defaulting as GetEmployeeNo: null or "" becomes "en_US".
                string strDatalang = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;

                #region checking Datalang is it default DL or not
                // Anything other than exactly "en_US" picks GET_CONFIG_SETTINGS_ML. The chosen
                // code is also sent as DLCode, so the procedure sees the same value that made the
                // choice.
                string procName = strDatalang != "en_US" ? (LocalDBProperties.GET_CONFIG_SETTINGS_ML) : (LocalDBProperties.GET_CONFIG_SETTINGS);
                #endregion

                // Company goes under Param_CompanyName here. Swapping in Param_Company would send
                // a parameter name this procedure was not given.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company),
                                        new SqlParameter(LocalDBProperties.Param_DLCode, strDatalang)
                                     };
                // Like GetEmployeeNo, this read goes to the eXtend server connection. AppSettings,
                // by contrast, uses the local database.
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, procName, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Method to fetch service center settings from the ERP database based on the Company and Service Center
        /// </summary>
        /// <param name="ServiceCenter"></param>
        /// <param name="Company"></param>
        /// <returns></returns>
        public DataSet GetServiceCenterConfigSettings(string ServiceCenter, string Company)
        {
            DataSet dsResult = null;
            try
            {
                // No language code is sent, so the result does not depend on any data language.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company),
                                        new SqlParameter(LocalDBProperties.Param_ServiceCenter,ServiceCenter)
                                     };
                // Runs on the eXtend server. SaveServiceCenterConfigSettings writes through
                // SAVE_SERVICE_CENTER_SETTINGS, using the same company and service-center
                // parameter names.
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_SERVICE_CENTER_CONFIG_SETTINGS, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Method to save the config setting to the ERP database
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="MealBreakTask"></param>
        /// <param name="ClockInOutTask"></param>
        /// <param name="GeneralTask"></param>
        /// <param name="NormalHLT"></param>
        /// <param name="OverTimeHLT"></param>
        /// <param name="PremiumHLT"></param>
        /// <param name="OverTimePremiumHLT"></param>
        /// <param name="SundayHLT"></param>
        /// <param name="DefaultPassword"></param>
        /// <param name="DummyOrder"></param>
        /// <param name="DummyOrderSegment"></param>
        /// <param name="ReasonCode"></param>
        /// <returns></returns>
        public void SaveSettings(string Company, string MealBreakTask, string ClockInOutTask, string GeneralTask, string NormalHLT,
            string OverTimeHLT, string PremiumHLT, string OverTimePremiumHLT, string SundayHLT, string DefaultPassword, string DummyOrder,
            string DummyOrderSegment, int ReasonCode, int AllowClockEdit, int AllowLunchEdit, int MandatoryBreaks, int SendForApproval)
        {
            try
            {
                // Seventeen values in all. Twelve strings run from Company to DummyOrderSegment,
                // and five ints run from ReasonCode to SendForApproval. The Allow, Mandatory and
                // SendForApproval flags are ints, not bools, so callers pass numbers such as 0 or
                // 1. DefaultPassword is sent exactly as given.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company),
                                        new SqlParameter(LocalDBProperties.Param_MealBreakTask, MealBreakTask),
                                        new SqlParameter(LocalDBProperties.Param_ClockInOutTask, ClockInOutTask),
                                        new SqlParameter(LocalDBProperties.Param_GeneralTask, GeneralTask),
                                        new SqlParameter(LocalDBProperties.Param_NormalHLT, NormalHLT),
                                        new SqlParameter(LocalDBProperties.Param_OverTimeHLT, OverTimeHLT),
                                        new SqlParameter(LocalDBProperties.Param_PremiumHLT, PremiumHLT),
                                        new SqlParameter(LocalDBProperties.Param_OverTimePremiumHLT, OverTimePremiumHLT),
                                        new SqlParameter(LocalDBProperties.Param_SundayHLT, SundayHLT),
                                        new SqlParameter(LocalDBProperties.Param_DefaultPassword, DefaultPassword),
                                        new SqlParameter(LocalDBProperties.Param_DummyOrder, DummyOrder),
                                        new SqlParameter(LocalDBProperties.Param_DummyOrderSegment, DummyOrderSegment),
                                        new SqlParameter(LocalDBProperties.Param_ReasonCode, ReasonCode),
                                        new SqlParameter(LocalDBProperties.Param_AllowClockEdit, AllowClockEdit),
                                        new SqlParameter(LocalDBProperties.Param_AllowLunchEdit, AllowLunchEdit),
                                        new SqlParameter(LocalDBProperties.Param_MandatoryBreaks, MandatoryBreaks),
                                        new SqlParameter(LocalDBProperties.Param_SendForApproval, SendForApproval)
                                     };
                // The whole company configuration goes to the eXtend server in one procedure call.
                // The affected-row count is ignored, and the method returns nothing.
                SqlHelper.ExecuteNonQuery(ServiceSettings.eXtendConnectionString, LocalDBProperties.SAVE_SETTINGS, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to save the service center config setting to the ERP database
        /// </summary>
        /// <param name="ServiceCenter"></param>
        /// <param name="ServiceCenterStartTime"></param>
        /// <param name="ServiceCenterEndTime"></param>
        public void SaveServiceCenterConfigSettings(string ServiceCenter, int ServiceCenterStartTime, int ServiceCenterEndTime, string Company)
        {
            try
            {
                // Start and end times are sent unchanged as integers. This method checks neither
                // their range nor their order.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company),
                                        new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter),
                                        new SqlParameter(LocalDBProperties.Param_ServiceCenterStartTime, ServiceCenterStartTime),
                                        new SqlParameter(LocalDBProperties.Param_ServiceCenterEndTime, ServiceCenterEndTime)
                                     };
                // Runs on the eXtend server, not the local database.
                SqlHelper.ExecuteNonQuery(ServiceSettings.eXtendConnectionString, LocalDBProperties.SAVE_SERVICE_CENTER_SETTINGS, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to fetch company parameters
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompanyParameters()
        {
            DataSet dsResult = null;
            try
            {
                // No parameters are sent; the procedure runs on the local database as is.
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.COMPANY_GETPARAMETERS);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Method to fetch service center name
        /// </summary>
        /// <param name="ServiceCenter"></param>
        /// <param name="Company"></param>
        /// <returns></returns>
        public DataSet GetServiceCenterName(string ServiceCenter, string Company)
        {
            DataSet dsResult = null;
            try
            {
                // Same company and service-center pair as GetServiceCenterConfigSettings, sent to
                // a different procedure.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company),
                                        new SqlParameter(LocalDBProperties.Param_ServiceCenter,ServiceCenter)
                                     };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_SERVICE_CENTER_NAME, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Method to fetch hours of labour cost code data
        /// To get the Pay code description associated with overtime and premium cost code
        /// </summary>
        /// <param name="ServiceCenter"></param>
        /// <param name="Company"></param>
        /// <returns></returns>
        public DataSet GetHLT(string ServiceCenter, string Company)
        {
            DataSet dsResult = null;
            try
            {
                // The array holds just the company, under Param_CompanyName.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company),
                                     };
                // Runs on the eXtend server connection.
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_HLT, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Method to fetch service center list from ERP database
        /// </summary>
        /// <returns></returns>
        public DataSet GetServiceCenterList(string Company, string EmployeeNo, string DataLanguage)
        {
            DataSet dsResult = null;
            // Holds the language code that decides the procedure. It is filled by exactly one of
            // the three branches below.
            string _dsDatalanguage = string.Empty;
            try
            {
                // Condition added for Sync - to get ERP Data Language code based on value coming from sync start and complete flags
                if (!string.IsNullOrEmpty(DataLanguage))
                {
                    _dsDatalanguage = DataLanguage;
                }             
                else if (!string.IsNullOrEmpty(EmployeeNo))
                {
                    // The employee's language is looked up through ServiceSettings, which adds a
                    // lookup before the main query. Its result is used as returned: a null or
                    // empty value is not replaced by "en_US".
                    _dsDatalanguage = ServiceSettings.GetEmpERPDataLangCode(Company, EmployeeNo, false);
                }
                else
                {
                    // Reached only when both DataLanguage and EmployeeNo are null or empty.
                    _dsDatalanguage = "en_US"; // default en_US
                }
                #region checking Datalang is it default DL or not
                // Any value but exactly "en_US" selects SERVICE_CENTER_GET_ML. That includes a
                // null or empty result from the employee lookup.
                string procName = _dsDatalanguage != "en_US" ? (LocalDBProperties.SERVICE_CENTER_GET_ML) : (LocalDBProperties.SERVICE_CENTER_GET);
                #endregion

                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company),
                                        new SqlParameter(LocalDBProperties.Param_DLCode, _dsDatalanguage)
                                     };
                // The chosen code is sent as DLCode to the eXtend server, so the procedure
                // receives the same language that picked it.
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, procName, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Reads from the local database and sends an explicitly empty parameter array. GetCultures
        /// uses the same form, while GetThemeList and GetCompanyParameters use the overload with no
        /// array at all.
        /// </summary>
        public DataSet GetERPCultureID()
        {
            DataSet dsResult = null;
            try
            {
                SqlParameter[] sqlParams = { };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_ERPCULTUREID, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Method to fetch application theme names and theme details from DB
        /// </summary>
        /// <returns></returns>
        public DataSet GetThemeList()
        {
            DataSet dsResult = null;
            try
            {
                // Themes come from the local pribeVik database, with no filter.
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.THEMES_GET);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// To fetch reason code details
        /// </summary>
        /// <param name="ServiceCenter"></param>
        /// <param name="Company"></param>
        /// <returns></returns>
        public DataSet GetReasonCodes(string ServiceCenter, string Company)
        {
            DataSet dsResult = null;
            try
            {
                // Only the company is sent to GET_REASON_CODES on the eXtend server.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company)
                                     };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_REASON_CODES, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Gets the culture specific content mappings 
        /// </summary>
        /// <param name="Culture"></param>
        /// <returns></returns>
        public DataSet GetContentMappings(int Culture)
        {
            DataSet dsResult = null;
            try
            {
                // The culture arrives as an int. It is sent as an int parameter, not as a language
                // code like "en_US".
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CultureID,Culture)
                                     };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_CONTENT_MAPPINGS_BY_CULTURE, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Gets Service center specific parameters e.g. Hours for each segments, assets available at location
        /// </summary>
        /// <param name="Company"></param>
        /// <returns></returns>
        public DataSet GetServiceCenterParameters(string Company)
        {
            DataSet dsResult = null;
            try
            {
                // DLCode is always sent as an empty string, whatever the caller's language. Unlike
                // the other language-aware reads, this method takes no language argument and
                // chooses no _ML procedure.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company),
                                        new SqlParameter(LocalDBProperties.Param_DLCode,"")
                                     };

                // Reads from the eXtend server, using the company as the only caller-supplied
                // filter.
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.SERVICE_CENTER_PARAMETERS_GET, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Save the default service center for device
        /// </summary>
        public void SaveDefaultServiceCenter(string MachineName, string ServiceCenter, string Company)
        {
            try
            {
                // Trim is applied to the service center and company but not to the machine name. A
                // null ServiceCenter or Company throws NullReferenceException here, before any
                // database call, and the catch rethrows it.
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_MachineName, MachineName),
                        new SqlParameter(LocalDBProperties.Param_ServiceCenter,ServiceCenter.Trim()),
                        new SqlParameter(LocalDBProperties.Param_Company, Company.Trim())
                    };
                // Stored in the local database under the machine name. DefaultCompanyServiceCenter
                // reads the pair back by the same Param_MachineName.
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, LocalDBProperties.SAVE_MACHINE_DEFAULT_SERVICECENTER, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Get Default service center for the device
        /// </summary>
        /// <returns></returns>
        public string[] DefaultCompanyServiceCenter(string MachineName)
        {
            // Declared outside the try so that the return statement after it can still read the
            // output values.
            SqlParameter[] sqlParams = new SqlParameter[3];
            try
            {

                // The machine name is the only input and is sent untrimmed. A value saved with
                // surrounding spaces would therefore not be matched by the same text without them.
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_MachineName, MachineName);
                // The initial "" makes this a string parameter. Setting Direction to Output lets
                // the procedure fill in the value.
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_DefaultCompany, "");
                sqlParams[1].Direction = ParameterDirection.Output;
                // A variable-length string output needs a Size: ADO.NET rejects a string output
                // parameter whose size is 0. A returned value longer than 100 characters is cut to
                // 100.
                sqlParams[1].Size = 100;

                // The second output, with the same "" start and 100-character size as the company
                // output.
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_DefaultServiceCenter, "");
                sqlParams[2].Direction = ParameterDirection.Output;
                sqlParams[2].Size = 100;

                // The overload with an explicit CommandType.StoredProcedure is used. The return
                // value is ignored; the results travel only through the two output parameters.
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GET_DEFAULT_COMPANY_SERVICECENTER, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            // Returns a two-element array: index 0 is the company and index 1 the service center,
            // both trimmed. For example, "C01 " becomes "C01". A NULL output arrives as DBNull,
            // whose ToString is empty, so that slot holds "" rather than null.
            return new string[] { sqlParams[1].Value.ToString().Trim(), sqlParams[2].Value.ToString().Trim() };
        }

        /// <summary>
        /// Get list of cultures available
        /// </summary>
        /// <returns></returns>
        public DataSet GetCultures()
        {
            DataSet dsResult = null;
            try
            {
                SqlParameter[] sqlParams = { };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_CULTURES, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Get Culture specific value from DB based on culture table key
        /// </summary>
        /// <param name="cultureID"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataSet GetCultureInfo(int cultureID, string key)
        {
            DataSet dsResult = null;
            try
            {
                // Both the culture ID and the key are sent, so the result narrows to one key
                // within one culture. GetAllCultureInfo sends only the culture.
                SqlParameter[] sqlParams = { new SqlParameter(LocalDBProperties.Param_CultureID, cultureID), 
                                           new SqlParameter(LocalDBProperties.Param_Key, key)
                                         };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_CULTURE_INFO, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Get list of all key value pair available for selected culture id
        /// </summary>
        /// <param name="cultureID"></param>
        /// <returns></returns>
        public DataSet GetAllCultureInfo(int cultureID)
        {
            DataSet dsResult = null;
            try
            {
                // Only the culture ID is sent, so every key stored for that culture comes back.
                SqlParameter[] sqlParams = { new SqlParameter(LocalDBProperties.Param_CultureID, cultureID) };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_CULTURE_INFO_WITH_ALLDATA, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Get list of monthly orders from Service Center
        /// </summary>
        /// <param name="company"></param>
        /// <param name="strActiveSC"></param>
        /// <returns></returns>
        public DataSet GetMappedMonthlyOrderfromSC(string company, string strActiveSC, string travelmode)
        {
            DataSet dsResult = null;
            try
            {
                // Uses the Param_company and Param_strServiceCenter constants, which differ from
                // those used in the ERP reads. The travel mode is sent as given. The two save
                // methods further down write the literals "HOURS" and "MILES" through the same
                // Param_TravelMode name.
                SqlParameter[] sqlParams = { new SqlParameter(LocalDBProperties.Param_company, company), 
                                           new SqlParameter(LocalDBProperties.Param_strServiceCenter, strActiveSC),
                                           new SqlParameter(LocalDBProperties.Param_TravelMode, travelmode)
                                         };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_MONTHLYORDER_FROM_SERVICECENTER, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Get Travel set up from database
        /// </summary>
        /// <returns></returns>
        public DataSet GetTravelSetting()
        {
            DataSet ds = null;
            try
            {
                // The explicit CommandType.StoredProcedure overload is used, with no parameters.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GET_TRAVEL_SETTING);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Get Breakcode from database
        /// </summary>
        /// <returns></returns>
        public DataSet GetBreakcode()
        {
            DataSet ds = null;
            try
            {
                // Same form as GetTravelSetting, against GET_BREAKCODE on the local database.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GET_BREAKCODE);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Set the Service Centers inActive
        /// </summary>
        /// <param name="ServiceCode"></param>
        /// <param name="ServiceCenter"></param>
        public void SetInactiveServiceCenter(string ServiceCode, string ServiceCenter, bool Isactive)
        {
            try
            {
                // The bool Isactive is boxed into the parameter, so ADO.NET infers a bit type. The
                // service code and center go through untrimmed.
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_ServiceCode,ServiceCode),
                        new SqlParameter(LocalDBProperties.Param_ServiceCenter,ServiceCenter),
                        new SqlParameter(LocalDBProperties.Param_IsActive,Isactive)
                    };
                // Writes to the local database. getInactiveServiceCenter reads the list back
                // through GET_INACTIVE_SERVICECENTER.
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, LocalDBProperties.SAVE_INACTIVE_SERVICECENTER, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Get list of all inactive Service Centers
        /// </summary>
        /// <returns></returns>
        public string[] getInactiveServiceCenter()
        {
            DataSet ds = null;
            // Stays null when no rows come back, so callers receive null, not an empty array.
            string[] strSCArray = null;
            // Write position in strSCArray. It advances once per row, in row order.
            int i = 0;
            SqlParameter[] sqlParams = { };
            try
            {
                // ds.Tables[0] below throws IndexOutOfRangeException if the procedure returns no
                // result set. That case is handled by the first catch.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GET_INACTIVE_SERVICECENTER, sqlParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The array is sized exactly to the row count, so i never passes its end. For
                    // example, three rows fill slots 0, 1 and 2.
                    strSCArray = new string[ds.Tables[0].Rows.Count];
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Only the first column of each row is kept. A NULL value becomes ""
                        // through DBNull's ToString.
                        strSCArray[i] = dr[0].ToString();
                        i++;
                    }
                }
            }
            catch (System.IndexOutOfRangeException ioEx)
            {
                // A missing result table makes the DataTableCollection indexer throw. That case is
                // recognised by its stack trace and replaced with a plain Exception carrying a
                // fixed message. Any other IndexOutOfRangeException is rethrown unchanged.
                if (ioEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    // This new exception leaves the method directly. The general catch below never
                    // sees it, because sibling catch clauses handle only exceptions from the try
                    // body.
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                    throw;
            }
            catch (Exception ex)
            {
                throw;
            }
            return strSCArray;
        }
        #region Gets the details by roleName
        /// <summary>
        /// Gets the details by roleName
        /// </summary>
        /// <param name="RoleName"></param>
        /// <returns></returns>
        public DataSet GetRoleDetails(string RoleName)
        {
            try
            {
                // The role name is the only filter.
                SqlParameter[] sqlParams =
                {
                    new SqlParameter(LocalDBProperties.Param_RoleName,RoleName)
                };
                // Returns from inside the try. The catch only rethrows, so there is no fallback
                // value.
                return SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_ROLE_DETAILS, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the features details by roleName
        /// </summary>
        /// <param name="RoleName"></param>
        /// <returns></returns>
        public DataSet GetFeaturesDetails(string RoleName)
        {
            try
            {
                SqlParameter[] sqlParams =
                {
                    new SqlParameter(LocalDBProperties.Param_RoleName,RoleName)
                };
                // Same role-name parameter as GetRoleDetails, sent to GET_FEATURES_DETAILS on the
                // local database.
                return SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_FEATURES_DETAILS, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion
        /// <summary>
        /// Save New features With role name
        /// </summary>
        /// <param name="RoleName"></param>
        /// <param name="RoleDesc"></param>
        /// <returns></returns>
        public int SaveFeaturesWithRole(string RoleName, string RoleDesc)
        {
            // Overwritten by the row count on success; a failure throws instead of returning 0.
            int rowAffected = 0;
            try
            {
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_RoleName, RoleName),
                        new SqlParameter(LocalDBProperties.Param_RoleDesc,RoleDesc),
                        new SqlParameter(LocalDBProperties.Param_CreatedDate,DateTime.UtcNow),
                        new SqlParameter(LocalDBProperties.Param_ModifiedDate,DateTime.UtcNow)
                    };
                // The affected-row count becomes the return value. What it reports depends on the
                // procedure.
                rowAffected = SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, LocalDBProperties.SAVE_ROLES_RIGHTS, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return rowAffected;

        }

        /// <summary>
        /// Delete role
        /// </summary>
        /// <param name="RoleName"></param>
        public void DeleteRole(string RoleName)
        {
            try
            {
                // Only the role name is sent to DELETE_ROLE_DETAILS.
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_RoleName, RoleName)
                    };
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, LocalDBProperties.DELETE_ROLE_DETAILS, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Update existing roles 
        /// </summary>
        public void UpdateExistingRole()
        {
            try
            {
                // Sends an empty parameter array, so the procedure decides by itself which roles
                // to update.
                SqlParameter[] sqlParams = { };
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, LocalDBProperties.Update_Existing_Role, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to save settings
        /// </summary>
        /// <param name="ADCheck"></param>
        /// <param name="LDAPPath"></param>
        /// <param name="ADUser"></param>
        /// <param name="ADpwd"></param>
        /// <param name="LDAPValidateBy"></param>
        /// <returns></returns>
        public bool SaveADUserDetails(string ADCheck, string LDAPPath, string ADUser, string ADpwd, string LDAPValidateBy)
        {
            bool isSave = true;
            try
            {
                // LDAPPath, ADUser and ADpwd pass through Common.Security.Encrypt before they are
                // stored. ADCheck and LDAPValidateBy are stored as given. Whatever reads these
                // columns receives the Encrypt output, not the original text.
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_ADCheck, ADCheck),
                        new SqlParameter(LocalDBProperties.Param_LDAPPath, Common.Security.Encrypt(LDAPPath)),
                        new SqlParameter(LocalDBProperties.Param_ADUser, Common.Security.Encrypt(ADUser)),
                        new SqlParameter(LocalDBProperties.Param_ADpwd, Common.Security.Encrypt(ADpwd)),
                        new SqlParameter(LocalDBProperties.Param_LDAPValidateBy,LDAPValidateBy)
                    };

                // Writes to the local database using the explicit stored-procedure overload.
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVEADUSER, sqlParams);
            }
            catch (Exception ex)
            {
                // The rethrow right after this means the method never returns false. It either
                // returns true or throws.
                isSave = false;
                throw;
            }
            return isSave;
        }
        /// <summary>
        /// Sends the fourteen TravelDetails fields plus one output status to SAVE_TRAVEL_SETTING.
        /// The result is true when the status is 1 and false when it is 0.
        /// </summary>
        public bool SaveTravelSetting(TravelDetails traveldetails)
        {
            bool isSave = true;
            // This is an int variable, not the literal 0. A constant 0 would bind to the
            // SqlParameter(string, SqlDbType) overload, whereas a variable binds to the object
            // overload and gives an int parameter.
            int outputStatus = 0;
            try
            {
                // The order matters only for the output entry. Param_Output is the fifteenth
                // element, index 14, which the lines after the array address by position.
                SqlParameter[] sqlParams ={
                                             new SqlParameter(LocalDBProperties.Param_IsTravel, traveldetails.IsTravel),
                                             new SqlParameter(LocalDBProperties.Param_IsTravelinHours, traveldetails.IsTravelinHours),
                                             new SqlParameter(LocalDBProperties.Param_IsTravelinMiles, traveldetails.IsTravelinMiles),
                                             new SqlParameter(LocalDBProperties.Param_TravelTaskCode, traveldetails.TravelTaskCode),
                                             new SqlParameter(LocalDBProperties.Param_TravelTaskDesc, traveldetails.TravelTaskDesc),
                                             new SqlParameter(LocalDBProperties.Param_CostCompCode, traveldetails.CostCompCode),
                                             new SqlParameter(LocalDBProperties.Param_CostCompDesc, traveldetails.CostCompDesc),
                                             new SqlParameter(LocalDBProperties.Param_IsHoursWOS, traveldetails.IsHoursWOS),
                                             new SqlParameter(LocalDBProperties.Param_IsHoursMOS, traveldetails.IsHoursMOS),
                                             new SqlParameter(LocalDBProperties.Param_IsMilesWOS,traveldetails.IsMilesWOS),
                                             new SqlParameter(LocalDBProperties.Param_IsMilesMOS,traveldetails.IsMilesMOS),
                                             new SqlParameter(LocalDBProperties.Param_DistanceUnit,traveldetails.DistanceUnit),
                                             new SqlParameter(LocalDBProperties.Param_IsDefaultEquipmentAddress,traveldetails.IsDefaultEquipmentAddress),
                                             new SqlParameter(LocalDBProperties.Param_WeatherUnit,traveldetails.defaultWeatherUnit),
                                             new SqlParameter(LocalDBProperties.Param_Output,outputStatus)
                                          };
                // Index 14 is Param_Output. Adding or reordering parameters above it shifts this
                // index, and the same index is read back after the call.
                sqlParams[14].Direction = ParameterDirection.Output;
                 SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVE_TRAVEL_SETTING, sqlParams);
                 // A NULL status arrives as DBNull, and Convert.ToInt32 throws
                 // InvalidCastException for it. The catch then rethrows.
                 outputStatus = Convert.ToInt32(sqlParams[14].Value);
                 // Status 1 gives true and 0 gives false. Any other value, for example 2 or -1,
                 // matches neither branch and leaves isSave at its starting true.
                 if (outputStatus == 1)
                 {
                     isSave = true;
                 }
                 else if (outputStatus == 0)
                 {
                     isSave = false;
                 }
             }
            catch (Exception ex)
            {
                isSave = false;
                throw;
            }
           return isSave;
        }

        /// <summary>
        /// Asks RUNNINGTASK_STATUS for a single output flag. The result is true for 1 and false for
        /// 0, with the same fall-through as SaveTravelSetting for any other value.
        /// </summary>
        public bool CheckTaskRunningStatus()
        {
            bool isSave = true;
            int outputStatus = 0;
            try
            {
                SqlParameter[] sqlParams ={
                                            new SqlParameter(LocalDBProperties.Param_Output,outputStatus)
                                          };
                // The only parameter, at index 0, is an output. It carries no input beyond its
                // initial 0.
                sqlParams[0].Direction = ParameterDirection.Output;
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.RUNNINGTASK_STATUS, sqlParams);
                // A NULL output throws InvalidCastException here, exactly as in SaveTravelSetting.
                outputStatus = Convert.ToInt32(sqlParams[0].Value);
                if (outputStatus == 1)
                {
                    isSave = true;
                }
                else if (outputStatus == 0)
                {
                    isSave = false;
                }
            }
            catch (Exception ex)
            {
                isSave = false;
                throw;
            }
            return isSave;
        }

        /// <summary>
        /// Saves the breaktaskcode.
        /// </summary>
        /// <param name="BreakCode">The break code.</param>
        /// <returns></returns>
        public bool SaveBreaktaskcode(string BreakCode)
        {
            bool isSave = true;
            int outputStatus = 0;
            try
            {
                // The break code is the input at index 0 and the output status is at index 1.
                // Swapping them would break the indexing below.
                SqlParameter[] sqlParams ={
                                             new SqlParameter(LocalDBProperties.Param_BreakCode, BreakCode),
                                             new SqlParameter(LocalDBProperties.Param_Output,outputStatus)
                                          };
                // Index 1 is the Param_Output entry that follows the break code.
                sqlParams[1].Direction = ParameterDirection.Output;
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVE_BREAKCODE, sqlParams);
                // The status is mapped like SaveTravelSetting's: 1 gives true, 0 gives false, and
                // any other value leaves true.
                outputStatus = Convert.ToInt32(sqlParams[1].Value);
                if (outputStatus == 1)
                {
                    isSave = true;
                }
                else if (outputStatus == 0)
                {
                    isSave = false;
                }
            }
            catch (Exception ex)
            {
                isSave = false;
                throw;
            }
            return isSave;
        }
        /// <summary>
        /// Save Work Progress Settings in Scheduler or ESP
        /// Service calling to BLL
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void SaveWorkProgressSettingSshedular(string Key, string Value)
        {
            try
            {
                // Starts with Value unchanged. This untouched parameter is what the eScheduler
                // branch sends.
                SqlParameter[] sqlParams ={
                                            new SqlParameter(LocalDBProperties.Param_IsAutoWorkProgressValue, Value)                                           
                                          };

                // The configuration dictionary is read on every call. A null or empty dictionary
                // skips the check and sends the save to the eScheduler database.
                Dictionary<string, string> configDB = SettingsClass.GetConfigurationSetup();

                // Uses the indexer, so a non-empty configuration without the
                // "IntegrateWithePriroRia" key throws KeyNotFoundException. A null value throws
                // NullReferenceException on ToLower.
                if (configDB != null && configDB.Count > 0 && (configDB["IntegrateWithePriroRia"].ToLower() == "true"))
                {
                    // For ePriroRia the value is normalised to text: exactly "0" becomes "false",
                    // and anything else becomes "true", for example "1", "" or "yes". The array
                    // slot is replaced with a new parameter under the same name.
                    sqlParams[0] = new SqlParameter(LocalDBProperties.Param_IsAutoWorkProgressValue, Value == "0" ? "false" : "true");
                    // Goes to the ePriroRia connection and its own procedure, not the local
                    // pribeVik database.
                    SqlHelper.ExecuteNonQuery(ServiceSettings.ePriroRiaConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVE_WORKPROGRESS_SETTING_EPRIRORIA, sqlParams);

                }
                else
                {
                    // Without that integration flag, the raw Value goes to the eScheduler
                    // database. For example, "1" is sent as "1", not as "true".
                    SqlHelper.ExecuteNonQuery(ServiceSettings.eSchedulerConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVE_WORKPROGRESS_SETTING_SCHEDULAR, sqlParams);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Stores one key/value pair in the local database under Param_ResourceKey and
        /// Param_ResourceValue. AddApplicationConfiguration uses the same two constants. The method
        /// returns true or throws.
        /// </summary>
        public bool SaveConfigurationSetup(string Key, string Value)
        {
            bool isSave = true;
            try
            {
                SqlParameter[] sqlParams ={
                                            new SqlParameter(LocalDBProperties.Param_ResourceKey, Key),
                                            new SqlParameter(LocalDBProperties.Param_ResourceValue, Value)
                                          };
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVE_CONFIGURATIONSETUP, sqlParams);
            }
            catch (Exception ex)
            {
                // Never reaches the caller, because the throw follows.
                isSave = false;
                throw;
            }
            return isSave;
        }
        public DataSet GetConfigurationSetup()
        {
            DataSet ds = null;
            try
            {
                // Reads the whole configuration table from the local database with no filter.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GETCONFIGURATIONSETUP);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ds;
        }
        public DataSet GetDateFormat()
        {
            DataSet ds = null;
            try
            {
                // Reads the date format from the local database, with no parameters.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GETDATEFORMAT);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Method to save the monthly order used for travel hours
        /// </summary>
        /// <param name="MWOforHours"></param>
        /// <returns></returns>
        public bool SaveMonthlyOrderforHours(MWOforHours MWOforHours)
        {
            bool isSave = true;
            try
            {
                // The company, service center, order number and segment come straight from the
                // MWOforHours object. A null object throws NullReferenceException here, before the
                // database call.
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_Company, MWOforHours.Company),
                        new SqlParameter(LocalDBProperties.Param_strServiceCenter, MWOforHours.ServiceCenter),
                        new SqlParameter(LocalDBProperties.Param_MWONo, MWOforHours.MWONo),
                        new SqlParameter(LocalDBProperties.Param_MWOSeg, MWOforHours.MWOSeg),
                        new SqlParameter(LocalDBProperties.Param_TravelMode,"HOURS"),

                    };

                // Same procedure as the miles save. The procedure tells the two apart only by the
                // TravelMode text.
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVE_MWO_TRAVEL, sqlParams);
            }
            catch (Exception ex)
            {
                isSave = false;
                throw;
            }
            return isSave;
        }

        /// <summary>
        /// Method to save the monthly order used for travel miles
        /// </summary>
        /// <param name="MWOforHours"></param>
        /// <returns></returns>
        public bool SaveMonthlyOrderforMiles(MWOforMiles MWOforHours)
        {
            bool isSave = true;
            try
            {
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_Company, MWOforHours.Company),
                        new SqlParameter(LocalDBProperties.Param_strServiceCenter, MWOforHours.ServiceCenter),
                        new SqlParameter(LocalDBProperties.Param_MWONo, MWOforHours.MWONo),
                        new SqlParameter(LocalDBProperties.Param_MWOSeg, MWOforHours.MWOSeg),
                        new SqlParameter(LocalDBProperties.Param_TravelMode,"MILES")
                        
                    };

                // The same SAVE_MWO_TRAVEL procedure and local connection as
                // SaveMonthlyOrderforHours.
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVE_MWO_TRAVEL, sqlParams);
            }
            catch (Exception ex)
            {
                isSave = false;
                throw;
            }
            return isSave;
        }
        /// <summary>
        /// Save  the AD Groups
        /// </summary>
        /// <param name="ADGroupsName"></param>
        public void SaveADGroups(string ADGroupsName)
        {
            try
            {
                // The group names arrive as one string and are stored as given. Any separator
                // inside it is left to the caller and the procedure.
                SqlParameter[] sqlParams ={
                                            new SqlParameter(LocalDBProperties.Param_ADGroups, ADGroupsName)                                           
                                        };

                    // Writes to the local database through the explicit stored-procedure overload.
                    SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.SAVEADGROUPS, sqlParams);
                
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Get the AD Groups and User details from database
        /// </summary>
        /// <returns></returns>
        public DataSet GetADData()
        {
            DataSet ds = null;
            try
            {
                // Reads group and user details from the local database. Any credential columns
                // written by SaveADUserDetails come back in their Encrypt output form.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GETADDATA);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Get the AD  Groups from database
        /// </summary>
        /// <returns></returns>
        public DataSet GetADGroups()
        {
            DataSet ds = null;
            try
            {
                // Reads only the groups, with no filter.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GETADGROUPS);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ds;
        }
        /// <summary>
        /// Filters versions by platform and active flag. The flag is sent as text through
        /// bool.ToString, so true becomes "True" and false becomes "False", not a bit value.
        /// </summary>
        public DataSet GetAppVersion(string AppPlatform,bool IsActive)
        {
            DataSet dsResult = null;
            try
            {
                SqlParameter[] sqlParams = { new SqlParameter(LocalDBProperties.Param_AppPlatform, AppPlatform), 
                                           new SqlParameter(LocalDBProperties.Param_isactive, IsActive.ToString())
                                         };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GETAPPVERSIONS, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }
        public DataSet GetPremiumCodes(string Company)
        {
            DataSet dsResult = null;
            try
            {
                // Only the company is sent, under Param_CompanyName.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, Company)
                                     };
                // Premium codes come from the eXtend server connection.
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_PREMIUM_CODE, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dsResult;
        }

        /// <summary>
        /// Gets the tom tom master values from the database by CultureID
        /// </summary>
        /// <param name="CultureID"></param>
        /// <returns></returns>
        public DataSet GetAllTomTomMasterData(string CultureID)
        {
            DataSet ds = null;
            try
            {
                // The CultureID string is sent under Param_DLCode, the same parameter constant the
                // language-aware reads use.
                SqlParameter[] sqlParams = {
                                        new SqlParameter(LocalDBProperties.Param_DLCode, CultureID)
                                     };
                // Reads from the local pribeVik database.
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.pribeVik_GetTomTomMasterData, sqlParams);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ds;
        }
        #region Master Configurations
        /// <summary>
        /// Get master configuration data from pribeVik DB
        /// </summary>
        /// <returns></returns>
        public MasterConfig[] GetApplicationConfiguration(string searchText)
        {
            DataSet ds = null;

            // Stays null when the DataSet is null, has no tables or has no rows, so callers must
            // test for null rather than an empty array.
            MasterConfig[] mcData = null;

            try
            {
                // The search text is sent as given, including null or empty.
                SqlParameter[] sqlParams =  
                    {
                        new SqlParameter(LocalDBProperties.Param_SearchText, searchText)
                    };

                string storedProcedure = LocalDBProperties.GET_APPLICATIONCONFIGURATION;
                ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, storedProcedure, sqlParams);

                // Each of the three nested checks guards the indexing below it. Tables[0] is read
                // only when a table exists, and the array is built only when rows exist.
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Sized to the row count, so i walks slots 0 through Count minus 1 in
                            // row order.
                            mcData = new MasterConfig[ds.Tables[0].Rows.Count];
                            int i = 0;
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                mcData[i] = new MasterConfig();

                                // The ID goes through ToString before Convert.ToInt32. "12" parses
                                // to 12, while a NULL ID becomes "" and throws FormatException.
                                mcData[i].ID = Convert.ToInt32(dr["ID"].ToString());
                                // Text columns use ToString, so a NULL key, value or modifier
                                // becomes "".
                                mcData[i].MasterKey = dr["MasterKey"].ToString();
                                mcData[i].MasterValue = dr["MasterValue"].ToString();
                                mcData[i].ModifiedBy = dr["ModifiedBy"].ToString();
                                // ModifiedOn is copied only when its text is non-empty. A NULL
                                // column leaves the property as MasterConfig initialises it. If
                                // the column is a date, ToString formats it with the current
                                // thread culture.
                                if (!string.IsNullOrEmpty(dr["ModifiedOn"].ToString()))
                                {
                                    mcData[i].ModifiedOn = (dr["ModifiedOn"].ToString());
                                }

                                i++;
                            }
                        }
                    }
                }
            }
            catch (System.IndexOutOfRangeException ioEx)
            {
                // Same stack-trace test and fixed-message replacement as in
                // getInactiveServiceCenter.
                if (ioEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                    throw;
            }
            catch (Exception ex)
            {
                throw;
            }
            return mcData;
        }

        /// <summary>
        /// Add Master data configuration details
        /// </summary>
        /// <param name="ConfigurationId"></param>
        /// <param name="masterKey"></param>
        /// <param name="masterValue"></param>
        /// <param name="CreatedBy"></param>
        /// <param name="EntityType"></param>
        /// <returns></returns>
        public int AddApplicationConfiguration(int ConfigurationId, string masterKey, string masterValue, string CreatedBy, string EntityType)
        {
            // Evaluates to "SettingsDALClass.AddApplicationConfiguration" and is used only in the
            // log call.
            string strMethodName = strClassName + ".AddApplicationConfiguration";
            string strErrMsg = string.Empty;
            int result = 0;
            try
            {

                // EntityType goes to this procedure along with the key and value.
                // ApplicationVersionCRUD passes its entityType the same way.
                string procName = LocalDBProperties.MASTERCONFIGDATA_CUD;
                SqlParameter[] sqlParams = 
                    {
                        new SqlParameter(LocalDBProperties.Param_ConfigurationId,ConfigurationId),
                        new SqlParameter(LocalDBProperties.Param_ResourceKey,masterKey),
                        new SqlParameter(LocalDBProperties.Param_ResourceValue,masterValue),
                        new SqlParameter(LocalDBProperties.Param_CreatedBy,CreatedBy),
                        new SqlParameter(LocalDBProperties.Param_EntityType,EntityType)
                    };

                // The affected-row count from the procedure is the result on success.
                result = SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, procName, sqlParams);
            }
            catch (Exception ex)
            {
                // strErrMsg is never assigned before this point, so the parameter dump is always
                // built.
                if (strErrMsg == String.Empty)
                {
                    // Each parameter goes on its own line, separated by Environment.NewLine. The
                    // master value is included verbatim, so the log receives exactly what was
                    // sent.
                    strErrMsg = "Parameters - ConfigurationId:" + ConfigurationId.ToString() + System.Environment.NewLine +
                            "masterKey: " + masterKey + System.Environment.NewLine +
                            "masterValue: " + masterValue + System.Environment.NewLine +
                            "CreatedBy: " + CreatedBy + System.Environment.NewLine +
                            "EntityType: " + EntityType + System.Environment.NewLine;
                }
                // Unlike the other methods, the exception is logged and not rethrown. The caller
                // gets 0 and must treat 0 as a possible failure.
                LogUtility.AddLogDetails("employee", strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strErrMsg, "", ex.Message, ex.StackTrace);
            }
            // Holds the row count from the procedure on success, or the starting 0 when the call
            // failed and was logged.
            return result;
        }

        /// <summary>
        /// Gets the mobile application versions matching the search text; null when none come back.
        /// </summary>
        public AppVersion[] GetApplicationVersions(string searchText)
        {
            AppVersion[] versions = null;
            try
            {
                SqlParameter[] sqlParams =
                    {
                        new SqlParameter(LocalDBProperties.Param_SearchText, searchText)
                    };
                // Uses the explicit stored-procedure overload, unlike
                // GetApplicationConfiguration's search.
                DataSet ds = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.GET_APPLICATIONVERSIONS, sqlParams);
                // The three conditions short-circuit left to right, so Tables[0] and Rows are
                // touched only when the previous check passed. Any failed check returns null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    versions = new AppVersion[ds.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        versions[i] = new AppVersion();
                        // Convert.ToInt32 and Convert.ToBoolean receive the raw column value. A
                        // NULL arrives as DBNull, for which both throw InvalidCastException; the
                        // catch rethrows it.
                        versions[i].AppVersionId = Convert.ToInt32(dr["AppVersionId"]);
                        versions[i].AppPlatform = dr["AppPlatform"].ToString();
                        versions[i].VersionId = dr["VersionId"].ToString();
                        versions[i].BuildNo = dr["BuildNo"].ToString();
                        // Convert.ToBoolean accepts a bit value, or the strings "True" and "False"
                        // in any case. A string such as "1" throws FormatException.
                        versions[i].IsActive = Convert.ToBoolean(dr["IsActive"]);
                        versions[i].UpdateWarning = Convert.ToBoolean(dr["UpdateWarning"]);
                        versions[i].UpdateMandatory = Convert.ToBoolean(dr["UpdateMandatory"]);
                        // The update date and download address are copied as text through
                        // ToString. A NULL in either becomes "".
                        versions[i].UpdateDate = dr["UpdateDate"].ToString();
                        versions[i].AppDownloadURL = dr["AppDownloadURL"].ToString();
                        versions[i].VersionMisMatch = Convert.ToBoolean(dr["VersionMisMatch"]);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return versions;
        }

        /// <summary>
        /// Adds (appVersionId 0), changes or, with EntityType "delete", removes an application
        /// version; the flags come as text ("true"/"1" set them). Returns the rows written.
        /// </summary>
        public int ApplicationVersionCRUD(int appVersionId, string appPlatform, string versionId, string buildNo, string isActive, string updateWarning, string updateMandatory, string versionMisMatch, string downloadURL, string createdBy, string entityType)
        {
            // There is no try/catch here. A failure while building or executing the call
            // propagates straight to the caller, unlike AddApplicationConfiguration, which logs
            // and returns 0.
            SqlParameter[] sqlParams =
                {
                    new SqlParameter(LocalDBProperties.Param_AppVersionId, appVersionId),
                    new SqlParameter(LocalDBProperties.Param_AppPlatform, appPlatform),
                    new SqlParameter(LocalDBProperties.Param_VersionId, versionId),
                    new SqlParameter(LocalDBProperties.Param_BuildNo, buildNo),
                    new SqlParameter(LocalDBProperties.Param_isactive, isActive),
                    new SqlParameter(LocalDBProperties.Param_UpdateWarning, updateWarning),
                    new SqlParameter(LocalDBProperties.Param_UpdateMandatory, updateMandatory),
                    new SqlParameter(LocalDBProperties.Param_VersionMisMatch, versionMisMatch),
                    new SqlParameter(LocalDBProperties.Param_AppDownloadURL, downloadURL),
                    new SqlParameter(LocalDBProperties.Param_CreatedBy, createdBy),
                    new SqlParameter(LocalDBProperties.Param_EntityType, entityType)
                };
            // Returns the affected-row count reported by APPVERSIONDATA_CUD on the local database.
            return SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.APPVERSIONDATA_CUD, sqlParams);
        }
        #endregion
        #endregion
    }

}

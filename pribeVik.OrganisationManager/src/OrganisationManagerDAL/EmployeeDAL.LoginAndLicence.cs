/*
 * Reads employee login, licence and clock-out data from SQL Server through stored commands, and
 * relays requests to a remote service for LMS checks. Each database method builds a SqlParameter
 * array, runs it through SqlHelper.ExecuteDataset and maps the returned rows, either into a value
 * or an array or by handing back the raw DataSet. On failure the database methods log the message
 * and stack trace through LogUtility and rethrow. GetLMSDetails instead turns any failure into a
 * fixed "lmsdown" result. The methods share no state apart from the class-level strClassName used
 * in log entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using pribeVik.DataLibrary;
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using Newtonsoft.Json;

namespace pribeVik.OrganisationManagerDAL
{
    public partial class EmployeeDAL
    {
        /// <summary>
        /// Returns whether a licence of the given type can be taken for the employee, and false
        /// when the stored command returns no rows.
        /// </summary>
        public bool CheckLicenseAvailability(int licenseType, bool isImport, string employeeNo)
        {
            bool licenseAvailable = false;
            DataSet dsLicense = null;
            string strParameter = string.Empty;
            string strMethodName = strClassName + ".CheckLicenseAvailability";

            try
            {
                // Start and end entries are written only when logging is on and the employee is
                // selected for tracing. When the start entry is written, strParameter already
                // holds the short licenseType-only text, and the exception handlers below reuse
                // it.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    strParameter = "Parameters - " + "licenseType:" + licenseType.ToString();
                    LogUtility.AddLogDetails(employeeNo,
                                             strMethodName,
                                             LoggingConstants.MSG_METHOD_START,
                                             strParameter);
                }
                
                SqlParameter[] sqlParams = new SqlParameter[3];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_LicenseType, licenseType);
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_IsImport, isImport);
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo);

                dsLicense = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                                                     LocalDBProperties.CHECKLICENSEAVAILABILITY,
                                                     sqlParams);

                // Only the first row is read; with zero rows the method falls through and returns
                // the initial false.
                if (dsLicense != null && dsLicense.Tables[0].Rows.Count > 0)
                {
                    // The column value goes through ToString before Convert.ToBoolean, so it must
                    // read as "True" or "False". A number such as 1 gives a FormatException, which
                    // the general handler logs and rethrows.
                    licenseAvailable = Convert.ToBoolean(dsLicense.Tables[0].Rows[0]["AvailableLicenseCount"].ToString());
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo,
                                             strMethodName,
                                             LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // This handler has to stay ahead of the general Exception handler, because C#
                // requires the more specific catch to come first.
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters " + "LicenseType: " + licenseType.ToString() +
                                   ", IsImport: " + isImport.ToString() +
                                   ", EmployeeNo: " + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo,
                                         strMethodName,
                                         LoggingConstants.MSG_METHOD_EXCEPTION,
                                         strParameter,
                                         "",
                                         ex.Message,
                                         ex.StackTrace);

                // An index error raised from the DataTableCollection indexer means the call
                // returned a DataSet without a table. That case is replaced by a generic message
                // that does not keep the original exception as an inner exception. Any other index
                // error is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters " + "LicenseType: " + licenseType.ToString() +
                                   ", IsImport: " + isImport.ToString() +
                                   ", EmployeeNo: " + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo,
                                         strMethodName,
                                         LoggingConstants.MSG_METHOD_EXCEPTION,
                                         strParameter,
                                         "",
                                         ex.Message,
                                         ex.StackTrace);
                // Rethrows with the original stack trace after logging, so callers still see the
                // failure.
                throw;
            }

            return licenseAvailable;
        }

        /// <summary>
        /// Builds the login list from two sources: candidate employees from the pribeVik database,
        /// then names from the eXtend database, matched by employee number. Returns null, not an
        /// empty array, when either query yields no rows.
        /// </summary>
        public LoginEmployee[] GetEmployeesForLogin(string company, string servicecenter, string ADCheck, string DataLanguage)
        {
            string strParameter = string.Empty;
            string strMethodName = strClassName + ".GetEmployeesForLogin";
            LoginEmployee[] loginEmployeeList = null;
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[3];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, servicecenter);
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_ADCheck, ADCheck);

                // The first result supplies EmployeeNo, ADUser, DisplayField and EmployeeImage for
                // each candidate.
                DataSet dsEmployeeList =
                    SqlHelper.ExecuteDataset(
                        ApplicationParameters.Instance.pribeVikConnectionString,
                            LocalDBProperties.GET_ACTIVE_EMPLOYEE_FOR_LOGIN, sqlParams);

                if (dsEmployeeList != null && dsEmployeeList.Tables != null && dsEmployeeList.Tables.Count > 0 && dsEmployeeList.Tables[0].Rows.Count > 0)
                {
                    // Packs all employee numbers into one lower-cased, quoted, comma-separated
                    // string passed as a single parameter, so rows "E1" and "E2" become
                    // "'e1','e2'".
                    string strEmployeeList = "'" + string.Join("','", dsEmployeeList.Tables[0].AsEnumerable().Select(row => row["EmployeeNo"].ToString().ToLower())) + "'";
                    // A null or empty data language falls back to en_US. Any other code selects
                    // the multi-language command and is passed to it as the language parameter.
                    string DLCode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                    string SqlCommand = DLCode != "en_US" ? LocalDBProperties.GET_ACTIVE_EMPLOYEE_LIST_ML: LocalDBProperties.GET_ACTIVE_EMPLOYEE_LIST;

                    sqlParams = new SqlParameter[4];
                    sqlParams[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                    sqlParams[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, servicecenter);
                    sqlParams[2] = new SqlParameter(LocalDBProperties.Param_employeeList, strEmployeeList);
                    sqlParams[3] = new SqlParameter(LocalDBProperties.Param_DLCode, DLCode);

                    // This second call uses the eXtend connection string, not the pribeVik one,
                    // and its rows fix the size and order of the result array.
                    DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, SqlCommand,
                                                        sqlParams);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        loginEmployeeList = new LoginEmployee[ds.Tables[0].Rows.Count];
                        int i = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            loginEmployeeList[i] = new LoginEmployee();
                            loginEmployeeList[i].EmployeeNo = dr["EmployeeNo"].ToString().Trim();
                            loginEmployeeList[i].EmployeeName = dr["EmployeeName"].ToString().Trim();
                            // Looks up the matching first-query row with a DataTable filter
                            // expression built from the trimmed number; when no row matches,
                            // ADUser, DisplayField and EmployeeImage stay unset.
                            DataRow[] drs = dsEmployeeList.Tables[0].Select("EmployeeNo ='" + dr["EmployeeNo"].ToString().Trim() + "'");
                            if (drs != null && drs.Length > 0)
                            {
                                // A null or DBNull ADUser becomes an empty string.
                                loginEmployeeList[i].ADUser = drs[0]["ADUser"] != DBNull.Value && drs[0]["ADUser"] != null ? drs[0]["ADUser"].ToString().Trim() : string.Empty;
                                // DisplayField has no null check; DBNull.ToString yields an empty
                                // string.
                                loginEmployeeList[i].DisplayField = drs[0]["DisplayField"].ToString().Trim();
                                // The image is left null when the column holds no value, because
                                // casting DBNull to byte[] would throw.
                                if (drs[0]["EmployeeImage"] != DBNull.Value && drs[0]["EmployeeImage"] != null)
                                {
                                    loginEmployeeList[i].EmployeeImage = (byte[])drs[0]["EmployeeImage"];
                                }
                            }
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - " + "Company: " + company + " ,servicecenter: " + servicecenter + " ,ADCheck: " + ADCheck +" ,DataLanguage: "+ DataLanguage;
                }
                // No employee number exists here, so the literal "employee" stands in as the log
                // owner.
                LogUtility.AddLogDetails("employee",
                                         strMethodName,
                                         LoggingConstants.MSG_METHOD_EXCEPTION,
                                         strParameter,
                                         "",
                                         ex.Message,
                                         ex.StackTrace);
                throw;
            }

            return loginEmployeeList;
        }

        /// <summary>
        /// Returns the raw DataSet from the parameterless auto clock-out command, without reading
        /// rows; callers interpret the tables.
        /// </summary>
        public DataSet GetAutoClockOutEmployee()
        {
            string strParameter = string.Empty;
            string strMethodName = strClassName + ".GetAutoClockOutEmployee";
            DataSet dsAutoClockOut = null;
            try
            {
                dsAutoClockOut = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.AutoClockOutEmployee_GET, null);

            }
            catch (Exception ex)
            {
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - NA" ;
                }
                // Any failure is logged with "Parameters - NA" and rethrown.
                LogUtility.AddLogDetails("employee",
                                         strMethodName,
                                         LoggingConstants.MSG_METHOD_EXCEPTION,
                                         strParameter,
                                         "",
                                         ex.Message,
                                         ex.StackTrace);
                throw;
            }
            return dsAutoClockOut;
        }
        /// <summary>
        /// Makes the LMS call when errInLms is empty, otherwise the revert call, and returns result
        /// fields as strings.
        /// </summary>
        public Dictionary<string, string> GetLMSDetails(Dictionary<string, string> inputParameters, string errInLms = "")
        {
            Dictionary<string, string> resultParameters = new Dictionary<string, string>();
            try
            {
                // The whole input dictionary, including the URL entries themselves, is serialised
                // as the JSON request body.
                string requestData = JsonConvert.SerializeObject(inputParameters);
                if (errInLms == "")
                {
                    // The response text is parsed into a dynamic object, and its result,
                    // errorCode, errorMessage and validationType properties are read by name
                    // below. A missing LMSURL key throws KeyNotFoundException and ends in the
                    // lmsdown result.
                    dynamic LMSResult = Newtonsoft.Json.JsonConvert.DeserializeObject(MakeRequest(requestData, Convert.ToString(inputParameters["LMSURL"]), "POST"));
                    if (LMSResult != null)
                    {
                        // If parsing yields null, none of these keys are added and an empty
                        // dictionary is returned.
                        resultParameters.Add("Result", Convert.ToString(LMSResult.result));
                        resultParameters.Add("ErrorCode", Convert.ToString(LMSResult.errorCode));
                        resultParameters.Add("ErrorMessage", Convert.ToString(LMSResult.errorMessage));
                        resultParameters.Add("ValidationType", Convert.ToString(LMSResult.validationType));
                    }
                }
                else
                {
                    // For the revert path the response is discarded and the returned dictionary
                    // stays empty unless the request throws.
                    MakeRequest(requestData, Convert.ToString(inputParameters["REVERTLMSURL"]), "POST");
                }
            }
            catch (Exception)
            {

                // Any exception, whether from a missing key, the request or parsing, is reported
                // as Result "lmsdown" with the other three fields empty, and is not rethrown.
                resultParameters.Add("Result", Convert.ToString("lmsdown"));
                resultParameters.Add("ErrorCode", string.Empty);
                resultParameters.Add("ErrorMessage", string.Empty);
                resultParameters.Add("ValidationType", string.Empty);
                return resultParameters;
            }
            return resultParameters;
        }
    }
}

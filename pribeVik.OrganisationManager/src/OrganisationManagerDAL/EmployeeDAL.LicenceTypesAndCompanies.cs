/*
 * Provides data access for licence types, company configuration, login users and employee
 * import/manage lists, plus a JSON HTTP helper. Each database method builds a SqlParameter array
 * and runs a named command through SqlHelper. The main connection is pribeVik; the second step of
 * the user and employee methods uses eXtend. The results are mapped into DataSets or contract
 * arrays. Trace logging follows one pattern: when tracing is on for the employee, a start entry
 * with a parameter string is written before the query and an end entry after it. On failure, the
 * parameter string is built if still empty, an exception entry is written, and the exception is
 * rethrown. GetUserList and GetEmployeesForImportManage chain two queries, passing employee
 * numbers from the first result to the second as one quoted, comma-separated string.
 */
using System;
using System.Linq;
using System.Text;
using pribeVik.DataLibrary;
using System.Data.SqlClient;
using System.Data;
using pribeVik.Common;
using pribeVik.Common.Core;
using System.Web;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using pribeVik.Settings;
using pribeVik.Logging;

using pribeVik.OrganisationManager.DataContracts;

namespace pribeVik.OrganisationManagerDAL
{
    public partial class EmployeeDAL
    {
        #region LicenseTypeDAL

        /// <summary>
        /// GetLicenseType
        /// </summary>
        /// <param name="empNo"></param>
        /// <returns></returns>
        public DataSet GetLicenseTypeForEmp(string empNo)
        {
            DataSet datasetLictype = null;
            string methodName = strClassName + ".GetLicenseTypeForEmp";
            string parameters = string.Empty;
            try
            {
                // Tracing is on only when logging is globally enabled and
                // LogUtility.GetEmpForTraceLog returns true for empNo. The flag is kept in a local
                // so that the start and end entries are decided by the same test.
                bool enableListLogForEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(empNo);
                if (enableListLogForEmployee)
                {
                    parameters = "Parameters - employeeNo:" + empNo + Environment.NewLine;
                    LogUtility.AddLogDetails(empNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                SqlParameter[] parameter = { new SqlParameter(LocalDBProperties.Param_EmployeeCode, empNo) };
                // The DataSet is returned as SqlHelper gives it, so callers read its tables
                // directly; null is returned only if SqlHelper returns null.
                datasetLictype = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GetLicenseTypeForEmp, parameter);
                if (enableListLogForEmployee)
                {
                    // The end entry is written only when the query returns without throwing; a
                    // failure jumps to the catch and writes an exception entry instead.
                    LogUtility.AddLogDetails(empNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }


            }
            catch (Exception ex)
            {
                // parameters is still empty here when tracing was off or the failure came before
                // it was set. Either way the exception entry ends up carrying the employee number.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + empNo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(empNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace, so the caller sees the SQL or
                // logging failure itself rather than a wrapper.
                throw;
            }
            return datasetLictype;
        }


        /// <summary>
        /// GetLicensetype
        /// </summary>
        /// <param name="licenseType"></param>
        /// <returns></returns>
        public DataSet GetLicenseTypes(string licenseType)
        {
            // The method name has no strClassName prefix, so log entries for this method show only
            // ".GetLicenseTypes".
            string methodName = ".GetLicenseTypes";
            string parameters = string.Empty;
            DataSet datasetLictype = null;
            try
            {
                SqlParameter[] parameter = { new SqlParameter(LocalDBProperties.Param_LicenseType, licenseType) };
                datasetLictype = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GetLicenseType, parameter);
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - licenseType: " + licenseType;
                }
                // No employee number is available here, so exceptions are logged under the literal
                // user "employee". This method writes no start or end trace entries.
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return datasetLictype;
        }


        #endregion

        /// <summary>
        /// Sends a request with the given HTTP verb to RequestUrl, with JSON Accept and
        /// Content-Type headers, and returns the response body as a string. PostData, when not null
        /// or empty, is sent as UTF-8 bytes; otherwise no body is written.
        /// </summary>
        public string MakeRequest(string PostData, string RequestUrl, string method)
        {


            string responseFromServer = string.Empty;
            try
            {

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(RequestUrl);
                request.Method = method;
                // ContentLength starts at 0 so a call without PostData sends an empty body. It is
                // replaced by the byte count when a body is written.
                request.ContentLength = 0;
                // The timeout is in milliseconds, so 600000 is ten minutes.
                request.Timeout = Convert.ToInt32(600000);
                request.Accept = "application/json; charset=UTF-8";
                request.ContentType = "application/json; charset=UTF-8";


                if (!string.IsNullOrEmpty(PostData))
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    // ContentLength must be the byte count, not the character count: "é" is one
                    // character but two UTF-8 bytes. It is set before GetRequestStream, because
                    // the header cannot change once the body stream is open.
                    Byte[] byte1 = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(PostData);
                    request.ContentLength = byte1.Length;

                    // Disposing the request stream completes the body before GetResponse sends the
                    // request and waits.
                    using (Stream streamWriter = request.GetRequestStream())
                    {
                        streamWriter.Write(byte1, 0, (int)byte1.Length);
                    }
                }

                // GetResponse itself throws WebException for error statuses such as 404 or 500.
                // The check below therefore sees only statuses that did not throw: a 201 or 204,
                // for example, still fails here because it is not 200.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {

                    // Check the status,  

                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        // This ApplicationException is not a WebException, so it reaches the
                        // general catch, which rethrows it unchanged.
                        throw new ApplicationException(String.Format(
                        "Request failed. Received HTTP {0}", response.StatusCode));
                    }

                    // Grab the response  
                    using (Stream responseStream = response.GetResponseStream())
                    {

                        // When there is no response stream, responseFromServer stays an empty
                        // string and that is returned.
                        if (responseStream != null)
                        {
                            {
                                using (StreamReader reader = new StreamReader(responseStream))
                                {
                                    responseFromServer = reader.ReadToEnd();
                                }
                            }

                        }
                    }

                }
            }
            catch (WebException wex)
            {
                string output = string.Empty;

                {
                    // When the server sent an error response, its body text becomes the message of
                    // a new WebException. Callers thus get the server's error payload instead of
                    // the status line. If the exception has no response, as after a timeout or a
                    // failed name lookup, nothing is thrown here and the method returns the empty
                    // string.
                    if (wex.Response != null)
                    {
                        using (WebResponse response = wex.Response)
                        {
                            HttpWebResponse httpResponse = (HttpWebResponse)response;

                            // Retrieve exception details from response
                            using (Stream data = response.GetResponseStream())
                            {
                                // The new WebException carries only the body text: no inner
                                // exception and no status code.
                                throw new WebException(new System.IO.StreamReader(data).ReadToEnd());

                            }
                        }

                    }
                }
            }

            catch (Exception)
            {
                throw;
            }

            return responseFromServer;
        }

        /// <summary>
        /// GetCompanyDetails
        /// </summary>
        /// <returns></returns>
        public CompanyConfig[] GetCompanyDetails()
        {
            // Reads every company configuration row without parameters and maps each one to a
            // CompanyConfig. Returns null when the DataSet is null or its first table has no rows.
            string parameters = string.Empty;
            string methodName = strClassName + ".GetCompanyDetails";
            CompanyConfig[] lstCompConf = null;
            try
            {
                SqlParameter[] parameters1 = null;
                // parameters1 is null, so the command runs with no parameters.
                DataSet dsCompany = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.ManageCompanyConfig, parameters1);
                // Tables[0] is read without checking Tables.Count. If no table comes back,
                // DataTableCollection's indexer throws IndexOutOfRangeException, which the first
                // catch turns into a generic database error.
                if (dsCompany != null && (dsCompany.Tables[0].Rows.Count > 0))
                {
                    // The array is sized to the row count, and i advances once per row so that
                    // each row fills the next slot.
                    lstCompConf = new CompanyConfig[dsCompany.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow drCompBasic in dsCompany.Tables[0].Rows)
                    {
                        lstCompConf[i] = new CompanyConfig();
                        lstCompConf[i].CompanyID = Convert.ToInt32(drCompBasic["CompanyID"]);
                        lstCompConf[i].Company = drCompBasic["Company"].ToString();
                        lstCompConf[i].Culture = drCompBasic["Culture"].ToString();
                        lstCompConf[i].ClientName = drCompBasic["ClientName"].ToString();
                        // SessionTimeOut goes through text before conversion: a DBNull becomes ""
                        // and Convert.ToInt32("") throws FormatException, which the general catch
                        // logs and rethrows.
                        lstCompConf[i].SessionTimeOut = Convert.ToInt32(drCompBasic["SessionTimeOut"].ToString());
                        // The table columns EmployeeShiftType and EmployeeShiftHrs map to the
                        // contract's OTCalType and OTCalHours.
                        lstCompConf[i].OTCalType = drCompBasic["EmployeeShiftType"].ToString();
                        lstCompConf[i].OTCalHours = drCompBasic["EmployeeShiftHrs"].ToString();
                        i++;
                    }

                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // The stack-trace test separates a missing table, thrown from the
                // DataTableCollection indexer, from other index errors. The former is replaced by
                // a new Exception with a fixed message and no inner exception; the latter is
                // rethrown as is.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return (lstCompConf);
        }

        /// <summary>
        /// Sends the transaction type, old and new company names and overtime settings to the save
        /// procedure and returns SqlHelper's ExecuteNonQuery result. The initial 1 is overwritten
        /// on success; any failure is rethrown, so that value is not returned from an error path.
        /// </summary>
        public int SaveCompanyDetails(string tranType, string OldCompany, string NewCompany, string OTCalType, string OTCalHrs)
        {
            string parameters = string.Empty;
            string methodName = strClassName + ".SaveCompanyDetails";
            int count = 1;
            try
            {
                SqlParameter[] parameters1 = null;
                parameters1 = new SqlParameter[5];
                parameters1[0] = new SqlParameter(LocalDBProperties.Param_TranType, tranType);
                parameters1[1] = new SqlParameter(LocalDBProperties.Param_OldComp, OldCompany);
                parameters1[2] = new SqlParameter(LocalDBProperties.Param_NewComp, NewCompany);
                parameters1[3] = new SqlParameter(LocalDBProperties.Param_OTCalType, OTCalType);
                parameters1[4] = new SqlParameter(LocalDBProperties.Param_OTCalHour, OTCalHrs);

                // Unlike the reads in this file, this call names CommandType.StoredProcedure
                // explicitly.
                count = SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.SaveCompanyConfig, parameters1);
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    // All five arguments go into the log text; a null argument concatenates as
                    // empty text.
                    parameters = "Parameters - tranType: " + tranType + " ,OldCompany: " + OldCompany + " ,NewCompany: " + NewCompany + " ,OTCalType: " + OTCalType + " ,OTCalHrs: " + OTCalHrs;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - tranType: " + tranType + " ,OldCompany: " + OldCompany + " ,NewCompany: " + NewCompany + " ,OTCalType: " + OTCalType + " ,OTCalHrs: " + OTCalHrs;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            return count;
        }

        /// <summary>
        /// Returns active login users for a company. Numbers come from pribeVik, and details from
        /// eXtend. The result is null when either query yields no rows.
        /// </summary>
        public User[] GetUserList(string companyName, string employeeNo)
        {
            string methodName = strClassName + ".GetUserList";
            string parameters = string.Empty;
            User[] lstUsers = null;
            try
            {
                // Same trace test as in GetLicenseTypeForEmp, applied to the calling employee's
                // number.
                bool enableListLogForEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (enableListLogForEmployee)
                {
                    // Only the company is written into the parameter text; the employee number is
                    // logged as the entry's user.
                    parameters = "Parameters -Company" + companyName;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                SqlParameter[] parameters1 = null;
                DataSet dsUsers = null;
                parameters1 = new SqlParameter[3];
                parameters1[0] = new SqlParameter(LocalDBProperties.Param_Company, companyName);
                // Service center is always sent as an empty string and the AD check as false; only
                // the company varies between calls.
                parameters1[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, "");
                parameters1[2] = new SqlParameter(LocalDBProperties.Param_ADCheck, false);

                dsUsers = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_ACTIVE_EMPLOYEE_FOR_LOGIN, parameters1);
                if (dsUsers != null && dsUsers.Tables != null && dsUsers.Tables.Count > 0 && (dsUsers.Tables[0].Rows.Count > 0))
                {
                    // Creating comma seperated empnos to pass
                    string strEmpList = "'" + string.Join("','", dsUsers.Tables[0].AsEnumerable().Select(row => row["EmployeeNo"].ToString().ToLower())) + "'";

                    // The employee list goes as one string parameter. Rows with EmployeeNo "E01"
                    // and "e02 " give 'e01','e02 ': each value is lower-cased and quoted but not
                    // trimmed.
                    parameters1 = new SqlParameter[2];
                    parameters1[0] = new SqlParameter(LocalDBProperties.Param_Company, companyName);
                    parameters1[1] = new SqlParameter(LocalDBProperties.Param_employeeList, strEmpList);

                    // The second query reads the eXtend database, not pribeVik. Only employees
                    // returned here appear in the result, so users missing from eXtend are
                    // dropped.
                    dsUsers = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_EMPLOYEES, parameters1);

                    // If eXtend returns no rows, lstUsers stays null even though pribeVik found
                    // users.
                    if (dsUsers != null && dsUsers.Tables != null && dsUsers.Tables.Count > 0 && (dsUsers.Tables[0].Rows.Count > 0))
                    {
                        // One User is built per eXtend row, in eXtend's order; none of the
                        // pribeVik columns are read here.
                        lstUsers = new User[dsUsers.Tables[0].Rows.Count];
                        int j = 0;
                        foreach (DataRow drEmp in dsUsers.Tables[0].Rows)
                        {
                            lstUsers[j] = new User();
                            lstUsers[j].UserEmployeeNo = drEmp["EmployeeNo"].ToString().Trim();
                            lstUsers[j].UserName = drEmp["EmployeeName"].ToString().Trim();
                            lstUsers[j].UserType = drEmp["EmployeeType"].ToString().Trim();
                            // DBNull.ToString and Convert.ToString both give an empty string, so a
                            // missing cell number, e-mail or service center becomes "" before
                            // Trim.
                            lstUsers[j].CellNo = Convert.ToString(drEmp["CellNo"]).Trim();
                            lstUsers[j].EmailId = Convert.ToString(drEmp["EmailId"]).Trim();
                            lstUsers[j].ServiceCenterCode = Convert.ToString(drEmp["ServiceCenterCode"]).Trim();
                            lstUsers[j].ServiceCenterName = Convert.ToString(drEmp["ServiceCenterName"]).Trim();
                            j++;
                        }


                    }
                }
                // The end entry is written on the success path only, including when lstUsers is
                // null.
                if (enableListLogForEmployee)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // If tracing was off, the parameter text is built here so the exception entry
                    // still names the company.
                    parameters = "Parameters -Company" + companyName;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return lstUsers;
        }

        /// <summary>
        /// Builds employee records by reading pribeVik first, then eXtend, and merging the two per
        /// EmployeeNo. The result is null when eXtend returns no rows or when an import finds no
        /// pribeVik employees.
        /// </summary>
        public static Employee[] GetEmployeesForImportManage(string company, string servicecenter, string employeeNo, string activeEmpFilterType, bool isForImport, string DataLanguage)
        {
            string methodName = strClassName + ".GetEmployeesForImportManage";
            string parameters = string.Empty;
            Employee[] lstEmployees = null;
            try
            {
                // Same trace test as above, keyed on the caller's employeeNo.
                bool enableListLogForEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (enableListLogForEmployee)
                {
                    parameters = "Company: " + company + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + employeeNo + ", activeEmpFilterType:" + activeEmpFilterType + ",isForImport:" + isForImport.ToString() + "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // First query, against pribeVik: employees filtered by service center, company and
                // status filter.
                SqlParameter[] parameters1 = new SqlParameter[3];
                parameters1[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                parameters1[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                parameters1[2] = new SqlParameter(LocalDBProperties.Param_statusfilter, activeEmpFilterType);
                DataSet dsEmployees = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.EMPLOYEE_GETALL, parameters1);
                string strEmpList = string.Empty;
                if ((dsEmployees != null) && (dsEmployees.Tables.Count > 0 && dsEmployees.Tables[0].Rows.Count > 0))
                {
                    // Same list format as in GetUserList: lower-cased, single-quoted numbers
                    // joined by commas. It stays empty when pribeVik returns no rows.
                    strEmpList = "'" + string.Join("','", dsEmployees.Tables[0].AsEnumerable().Select(row => row["EmployeeNo"].ToString().ToLower())) + "'";
                }
                if (isForImport)
                {
                    // For import, an empty pribeVik result returns null before eXtend is queried.
                    // For manage, the query still runs, with an empty employee list.
                    if (dsEmployees == null || (dsEmployees != null && dsEmployees.Tables.Count > 0 && dsEmployees.Tables[0].Rows.Count == 0))
                    {
                        // A DataSet with no tables at all does not meet this condition, so it
                        // carries on to the eXtend query with an empty list.
                        return null;
                    }
                }

                // A null or empty DataLanguage becomes "en_US" and selects the standard procedure.
                // Any other value, such as "fr_FR", selects the ML procedure, and the code is also
                // sent as DLCode. The comparison is ordinal and case-sensitive, so "en_us" selects
                // the ML procedure.
                string strSPName = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string strSPGetLabel = strSPName == "en_US" ? LocalDBProperties.GET_EMPLOYEES_FOR_IMPORT_MANAGE : LocalDBProperties.GET_EMPLOYEES_FOR_IMPORT_MANAGE_ML;
                parameters1 = new SqlParameter[6];
                parameters1[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                parameters1[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                parameters1[2] = new SqlParameter(LocalDBProperties.Param_StatusFilter, activeEmpFilterType);
                parameters1[3] = new SqlParameter(LocalDBProperties.Param_employeeList, strEmpList);
                // isForImport is also sent to eXtend, so the same flag steers both the early exit
                // above and the eXtend query.
                parameters1[4] = new SqlParameter(LocalDBProperties.Param_IsForImport, isForImport);
                parameters1[5] = new SqlParameter(LocalDBProperties.Param_DLCode, strSPName);

                // The eXtend rows drive the result: one Employee per row, in eXtend's order,
                // whether or not it matches a pribeVik row.
                DataSet dsAdapt = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strSPGetLabel, parameters1);
                if (dsAdapt != null && (dsAdapt.Tables.Count > 0 && dsAdapt.Tables[0].Rows.Count > 0))
                {
                    lstEmployees = new Employee[dsAdapt.Tables[0].Rows.Count];

                    int i = 0;

                    foreach (DataRow drAdapt in dsAdapt.Tables[0].Rows)
                    {
                        lstEmployees[i] = new Employee();
                        // EmployeeNo is stored as eXtend returns it, untrimmed; only the lookup
                        // below trims it.
                        lstEmployees[i].EmployeeNo = drAdapt["EmployeeNo"].ToString();
                        lstEmployees[i].EmployeeName = drAdapt["EmployeeName"].ToString();
                        // setting the defaults here
                        lstEmployees[i].EmployeeShift = (dsAdapt.Tables[0].Columns.Contains("ExtendShiftName")) ? drAdapt["ExtendShiftName"].ToString().Trim() : "";
                        // The following defaults come only from the eXtend row; the pribeVik match
                        // may overwrite IsForeMan, IsActive and EmployeeShift.
                        lstEmployees[i].IsForeMan = false;
                        // Only a value converting to 1 gives true; 0 or any other number gives
                        // false, and a DBNull makes Convert.ToInt32 throw InvalidCastException.
                        lstEmployees[i].IsNonService = Convert.ToInt32(drAdapt["IsNonService"]) == 1 ? true : false;
                        lstEmployees[i].IsActive = Convert.ToBoolean(drAdapt["ExtendStatus"]);

                        lstEmployees[i].EmployeeForeman = drAdapt["Foreman"].ToString();
                        lstEmployees[i].ForemanStatus = drAdapt["ForemanStatus"].ToString();
                        lstEmployees[i].EmployeeForemanName = drAdapt["ForemanName"].ToString();
                        lstEmployees[i].ExtendServiceCenter = drAdapt["ExtendServiceCenter"].ToString().Trim();
                        lstEmployees[i].ExtendServiceCenterName = drAdapt["ServiceCenterName"].ToString().Trim();
                        // The value goes through text before parsing, so it must read as True or
                        // False in any case. A bit column's bool prints that way; a DBNull becomes
                        // "" and Convert.ToBoolean throws FormatException.
                        lstEmployees[i].ExtendStatus = Convert.ToBoolean(drAdapt["ExtendStatus"].ToString().Trim());
                        lstEmployees[i].PremiumCode1 = drAdapt["PremiumCode1"].ToString();
                        lstEmployees[i].PremiumCode2 = drAdapt["PremiumCode2"].ToString();
                        lstEmployees[i].PremiumCode3 = drAdapt["PremiumCode3"].ToString();
                        lstEmployees[i].PremiumCode4 = drAdapt["PremiumCode4"].ToString();
                        lstEmployees[i].PremiumCode5 = drAdapt["PremiumCode5"].ToString();


                        // The eXtend rows are enriched only when the pribeVik list was non-empty.
                        // Otherwise each employee keeps the defaults set above: IsForeMan false,
                        // IsActive from ExtendStatus, and the shift from ExtendShiftName.
                        if (dsEmployees != null && dsEmployees.Tables.Count > 0 && dsEmployees.Tables[0].Rows.Count > 0)
                        {
                            // The match uses the trimmed eXtend EmployeeNo against the pribeVik
                            // column. DataTable.Select compares strings without regard to case by
                            // default, so a difference in case alone still matches, but
                            // surrounding spaces on the pribeVik side do not. Only the first match
                            // is used when duplicates exist.
                            DataRow[] drEmp = dsEmployees.Tables[0].Select("EmployeeNo ='" + drAdapt["EmployeeNo"].ToString().Trim() + "'");
                            if (drEmp != null && drEmp.Length > 0)
                            {
                                // When MaintainExtendShift is false, the pribeVik ShiftName
                                // replaces the eXtend shift name. When it is true, the eXtend
                                // value stays. The config value must parse as a boolean, or
                                // Convert throws.
                                if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                                {
                                    if (drEmp[0]["ShiftName"] != null)
                                    {
                                        lstEmployees[i].EmployeeShift = drEmp[0]["ShiftName"].ToString();
                                    }
                                }

                                // EmployeeID, IsForeman, Isactive and IsAdministrator are
                                // converted without a DBNull guard. A null in any of them makes
                                // Convert throw, and the whole call fails through the general
                                // catch.
                                lstEmployees[i].EmployeeID = Convert.ToInt32(drEmp[0]["EmployeeID"]);
                                lstEmployees[i].IsForeMan = Convert.ToBoolean(drEmp[0]["IsForeman"]);
                                // IsActive set here from pribeVik overwrites the ExtendStatus
                                // value assigned earlier. ExtendStatus itself keeps the eXtend
                                // flag, so the two can differ.
                                lstEmployees[i].IsActive = Convert.ToBoolean(drEmp[0]["Isactive"]);
                                lstEmployees[i].IsAdministrator = Convert.ToBoolean(drEmp[0]["IsAdministrator"]);
                                // ServiceCenter comes from pribeVik's OrderServiceCenter and is
                                // separate from ExtendServiceCenter set earlier from eXtend.
                                lstEmployees[i].ServiceCenter = drEmp[0]["OrderServiceCenter"].ToString();
                                // The lookup key is the method's trimmed company and servicecenter
                                // arguments joined together: "C1 " and " S2" give "C1S2". Every
                                // matched employee therefore gets the same name, whatever their
                                // own OrderServiceCenter.
                                lstEmployees[i].ServiceCenterName = pribeVik.Common.ServiceSettingsManager.GetServiceCenterParameteresByKey(company.Trim() + servicecenter.Trim()).ServiceCenterName;
                                lstEmployees[i].Company = drEmp[0]["Company"].ToString();
                                // A DBNull MobileView becomes false.
                                lstEmployees[i].MobileView = drEmp[0]["MobileView"] != System.DBNull.Value ? Convert.ToBoolean(drEmp[0]["MobileView"]) : false;
                                lstEmployees[i].CreatedBy = drEmp[0]["Createdby"] != null ? drEmp[0]["Createdby"].ToString() : "";
                                // CreatedDate goes through CurrentContext.GetLocaltime with the
                                // caller's employeeNo, company and servicecenter, not with values
                                // from the employee's own row.
                                lstEmployees[i].CreatedDate = CurrentContext.GetLocaltime(Convert.ToDateTime(drEmp[0]["CreatedDate"]), employeeNo, company, servicecenter, "");
                                lstEmployees[i].SelectedTheme = drEmp[0]["SelectedTheme"] != DBNull.Value ? drEmp[0]["SelectedTheme"].ToString() : "";
                                lstEmployees[i].EmployeeTimeZone = drEmp[0]["EmployeeTimeZone"] != DBNull.Value ? drEmp[0]["EmployeeTimeZone"].ToString() : "";
                                lstEmployees[i].RoleName = drEmp[0]["RoleName"] != System.DBNull.Value ? drEmp[0]["RoleName"].ToString() : "";
                                // A DBNull, or text that trims to "undefined", becomes an empty
                                // string; any other value is kept untrimmed. For example "
                                // undefined " gives "", while " user1 " stays " user1 ".
                                lstEmployees[i].ADUser = drEmp[0]["ADUser"] != System.DBNull.Value && drEmp[0]["ADUser"].ToString().Trim() != "undefined" ? drEmp[0]["ADUser"].ToString() : "";
                                // Enum.Parse is case-sensitive and accepts member names or numeric
                                // text. An empty or unknown name throws ArgumentException, which
                                // fails the whole call.
                                lstEmployees[i].LicenseType = (pribeVik.OrganisationManager.DataContracts.Employee.licenseType)Enum.Parse(typeof(pribeVik.OrganisationManager.DataContracts.Employee.licenseType), drEmp[0]["LicenseType"].ToString());
                                // A DBNull CultureID becomes 0.
                                lstEmployees[i].CultureID = drEmp[0]["CultureID"] != DBNull.Value ? Convert.ToInt32(drEmp[0]["CultureID"].ToString()) : 0;
                                if (drEmp[0]["ShiftName"] != null)
                                {
                                    // GetShift receives the employee being built, with every field
                                    // above already set, so it must stay after those assignments.
                                    lstEmployees[i].CurrentShift = pribeVik.OrganisationManager.ShiftManager.GetShift(drEmp[0]["ShiftName"].ToString(), servicecenter, lstEmployees[i]);
                                }
                                // Same rule as ADUser: DBNull or "undefined" gives an empty
                                // string.
                                lstEmployees[i].AzureADUser = drEmp[0]["AzureADUser"] != System.DBNull.Value && drEmp[0]["AzureADUser"].ToString().Trim() != "undefined" ? drEmp[0]["AzureADUser"].ToString() : "";

                            }

                        }
                        // i advances for every eXtend row, matched or not, so each slot is filled
                        // and unmatched employees keep only the eXtend values.
                        i++;
                    }
                }
                if (enableListLogForEmployee)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Company: " + company + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + employeeNo + ", activeEmpFilterType:" + activeEmpFilterType + ",isForImport:" + isForImport.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Same handling as in GetCompanyDetails: an error from the DataTableCollection
                // indexer is replaced by a fixed message; other index errors are rethrown
                // unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // This fallback text holds only the employee number, unlike the fuller text
                    // built in the IndexOutOfRangeException handler.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return lstEmployees;
        }
    }
}

/*
 * Reads and updates employee data through stored procedures. Each method builds a SqlParameter
 * array, makes one SqlHelper call, and returns a raw DataSet, a scalar string, a flag or a mapped
 * array. Most calls go to the pribeVik database. The service center lookup and the employee search
 * go to the eXtend database instead, and switch to a multilingual procedure when the data language
 * is not en_US. Methods that trace write start and end entries only when logging is enabled and
 * the employee or AD user is selected for tracing. Every method writes an exception entry with its
 * parameters before rethrowing. No state is kept between calls apart from the shared strClassName
 * prefix used to name log entries.
 */
using pribeVik.ServiceTechManager.DataContracts;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;

namespace pribeVik.OrganisationManagerDAL
{
    public partial class EmployeeDAL
    {
        /// <summary>
        /// Runs the auto meal break procedure against the pribeVik database with company, segment
        /// and employee IDs, and returns its DataSet unchanged. The EmployeeIDs string is both a
        /// procedure parameter and the key that decides and labels trace logging.
        /// </summary>
        public DataSet GetEmployeesForAutoMealFrompribeVik(string company, string segmentID, string EmployeeIDs)
        {
            DataSet ds = null;
            string strActualParameters = String.Empty;
            // Log entries for this method carry the name GetEmployeesForAutoMealBreak, so log
            // searches have to use that name.
            string strMethodName = strClassName + ".GetEmployeesForAutoMealBreak";
            try
            {
                // The flag is computed once so that a start entry is always matched by an end
                // entry on success. It is true only when logging is enabled globally and these IDs
                // are picked for tracing.
                bool enableLogsForAll = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeIDs);
                if (enableLogsForAll)
                {
                    // Only company goes into the logged parameter text; segment and employee IDs
                    // are not part of it.
                    strActualParameters = "Parameters" + " - company " + company +
                         Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeIDs, strMethodName,
                        LoggingConstants.MSG_METHOD_START, strActualParameters, "", "", "");
                }

                SqlParameter[] objParams = new SqlParameter[3];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_company, company);
                objParams[1] = new SqlParameter(LocalDBProperties.Param_segmentID, segmentID);
                objParams[2] = new SqlParameter(LocalDBProperties.Param_EmployeeIDs, EmployeeIDs);

                // The DataSet is returned exactly as SqlHelper builds it, with no check on tables
                // or rows, so callers must handle an empty result themselves.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_EMPLOYEES_FOR_AUTO_MEAL_BREAK, objParams);
                if (enableLogsForAll)
                {
                    LogUtility.AddLogDetails(EmployeeIDs, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // An empty parameter text here means tracing was off before the failure, so the
                // text is built now. The exception entry is written whether tracing was enabled or
                // not.
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters" + " - company " + company +
                         Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeIDs, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    strActualParameters, "", ex.Message, ex.StackTrace);
                // A bare throw passes the original exception and its stack trace on to the caller.
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Looks up the employee's service center in the eXtend database and returns the trimmed
        /// ExtendServiceCenter value. It returns an empty string when the DataSet is null or its
        /// first table has no rows.
        /// </summary>
        public string GetDefaultServiceCenterForEmployeeFromExtend(string company,
            string EmployeeNo, string DataLanguage)
        {
            string strActualParameters = String.Empty;
            string strMethodName = strClassName + ".GetDefaultServiceCenterForEmployeeFromExtend";
            string importType = string.Empty;
            try
            {
                // Tracing is keyed on the employee number, which also labels every entry this
                // method writes.
                bool enableLogsForAll = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (enableLogsForAll)
                {
                    strActualParameters = "Parameters - employeeno:" + EmployeeNo + Environment.NewLine +
                        "company: " + company;
                    LogUtility.AddLogDetails(EmployeeNo, strMethodName,
                        LoggingConstants.MSG_METHOD_START, strActualParameters, "", "", "");
                }

                // A null or empty data language falls back to en_US. Any other code, for example
                // "fr_FR", selects the multilingual procedure EMPLOYEE_GET_ML instead of
                // EMPLOYEE_GET_EXTEND.
                string dataLanguage;
                if (string.IsNullOrEmpty(DataLanguage))
                {
                    dataLanguage = "en_US";
                }
                else
                {
                    dataLanguage = DataLanguage;
                }

                string storedProc;
                if (dataLanguage != "en_US")
                {
                    storedProc = LocalDBProperties.EMPLOYEE_GET_ML;
                }
                else
                {
                    storedProc = LocalDBProperties.EMPLOYEE_GET_EXTEND;
                }

                SqlParameter[] objSqlParams = new SqlParameter[4];
                // The service center parameter is always sent as an empty string, leaving company,
                // employee number and language to select the rows.
                objSqlParams[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, "");
                objSqlParams[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                objSqlParams[2] = new SqlParameter(LocalDBProperties.Param_employeeno, EmployeeNo);
                objSqlParams[3] = new SqlParameter(LocalDBProperties.Param_DLCode, dataLanguage);

                // This read goes to the eXtend database, not the pribeVik one used by most methods
                // in this class.
                DataSet dsEmployee = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                    storedProc, objSqlParams);

                // Tables[0] is read without first checking the table count. When the procedure
                // returns no table, this indexer raises the IndexOutOfRangeException handled
                // below.
                if (dsEmployee != null && dsEmployee.Tables[0].Rows.Count > 0)
                {
                    // Every row overwrites importType, so with several rows the value from the
                    // last row is the one returned.
                    foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                    {
                        importType = dr["ExtendServiceCenter"].ToString().Trim();
                    }
                }

                if (enableLogsForAll)
                {
                    LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException outOfRangeException)
            {
                // The parameter text is rebuilt only when tracing had not already produced it, so
                // the exception entry always shows employee number and company.
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters EmployeeNo: " + EmployeeNo
                                          +
                                          ", Company: " + company;
                }
                LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    strActualParameters, "", outOfRangeException.Message, outOfRangeException.StackTrace);
                // If the stack trace shows the failure came from the DataTableCollection indexer
                // (the procedure returned no table), the exception is replaced by a generic one
                // with a fixed fetch-error message. Any other out-of-range error is rethrown
                // unchanged. Both cases are logged first.
                if (outOfRangeException.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                // Every other failure, including connection and procedure errors, is logged with
                // the same parameter text and rethrown as it is.
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters EmployeeNo: " + EmployeeNo
                                          +
                                          ", Company: " + company;
                }
                LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    strActualParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return importType;
        }

        /// <summary>
        /// Reads the access code mode for an employee and company from the pribeVik database as a
        /// single scalar value.
        /// </summary>
        public string GetAccessCodeModeDetails(string employeeid, string company)
        {
            string AccessCodeDetails = string.Empty;
            string strActualParameters = string.Empty;
            string strMethodName = strClassName + ".GetAccessCodeModeDetails";
            string ADuser = string.Empty;
            try
            {
                bool enableLogsForAll = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeid);
                if (enableLogsForAll)
                {
                    strActualParameters = "Parameters - employeeno:" + employeeid + Environment.NewLine +
                        "company: " + company;
                    LogUtility.AddLogDetails(employeeid, strMethodName, LoggingConstants.MSG_METHOD_START,
                        strActualParameters, "", "", "");
                }
                SqlParameter[] objParams = new SqlParameter[2];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_employeeid, employeeid);
                objParams[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                // The scalar result is cast straight to string. A null result is returned as null
                // rather than an empty string. A value of any other type, including DBNull, makes
                // the cast throw; that exception is logged and rethrown below.
                AccessCodeDetails = (string)SqlHelper.ExecuteScalar(ApplicationParameters.Instance.pribeVikConnectionString,
                    LocalDBProperties.GET_ACCESS_MODE_DETAILS, objParams);
                if (enableLogsForAll)
                {
                    LogUtility.AddLogDetails(employeeid, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters - employeeno:" + employeeid + Environment.NewLine +
                        "company: " + company;
                }
                LogUtility.AddLogDetails(employeeid, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    strActualParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return AccessCodeDetails;
        }

        /// <summary>
        /// Returns the autocomplete matches for SearchText within Company as the DataSet produced
        /// by EMPLOYEE_GETALL_AUTOCOMPLETE.
        /// </summary>
        public DataSet GetEmployeesForAutoComplete(string Company, string SearchText, string employeeNo)
        {
            DataSet dsSearchedEmployee = null;
            string strActualParameters = string.Empty;
            string strMethodName = strClassName + ".GetEmployeesForAutoComplete";
            string ADuser = string.Empty;
            try
            {
                // employeeNo only decides whether tracing is on and labels the log entries. It is
                // not passed to the procedure, so the search results never depend on it.
                bool enableLogsForAll = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (enableLogsForAll)
                {
                    // String concatenation treats a null argument as empty, so building this text
                    // does not fail on null input.
                    strActualParameters = "Parameters - employeeno:" + employeeNo + Environment.NewLine +
                        "company: " + Company + Environment.NewLine + "SearchText" + SearchText;
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START,
                        strActualParameters, "", "", "");
                }
                // Only company and search text reach the procedure; an empty search text is passed
                // through unchanged.
                SqlParameter[] objParams = new SqlParameter[2];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_company, Company);
                objParams[1] = new SqlParameter(LocalDBProperties.Param_SearchText, SearchText);
                dsSearchedEmployee = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                    LocalDBProperties.EMPLOYEE_GETALL_AUTOCOMPLETE, objParams);
                if (enableLogsForAll)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters - employeeno:" + employeeNo + Environment.NewLine +
                        "company: " + Company + Environment.NewLine + "SearchText" + SearchText;
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    strActualParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dsSearchedEmployee;
        }

        /// <summary>
        /// Fetches the rights DataSet for a numeric employee ID from the pribeVik database. It
        /// writes no start or end trace entries.
        /// </summary>
        public DataSet GetEmployeeRights(int EmployeeId)
        {
            DataSet dsEmployeeRights = null;
            string strActualParameters = string.Empty;
            string strMethodName = strClassName + ".GetEmployeeRights";
            try
            {
                SqlParameter[] objParams = new SqlParameter[1];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_employeeid, EmployeeId);

                dsEmployeeRights = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_EMPLOYEE_RIGHTS, objParams);

            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    // The parameter text is built only here because no tracing runs before the
                    // call. The exception is filed under the fixed key "employee" rather than an
                    // employee number.
                    strActualParameters = "Parameters - EmployeeId: " + EmployeeId.ToString();
                }
                LogUtility.AddLogDetails("employee", strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strActualParameters, "",
                    ex.Message, ex.StackTrace);
                throw;
            }
            return dsEmployeeRights;
        }

        /// <summary>
        /// To get   employee from servicetech database
        /// </summary>
        public DataSet GetAllEmployeesFromServiceTech(string Company, string SearchText)
        {
            // Works like the autocomplete search: it passes company and search text and returns
            // the DataSet as is. It calls EMPLOYEE_GETALL_SERVICETECH through the pribeVik
            // connection string and writes only exception entries.
            DataSet dsSearchedEmployee = null;
            string strActualParameters = string.Empty;
            string strMethodName = strClassName + ".GetAllEmployeesFromServiceTech";
            try
            {
                SqlParameter[] objParams = new SqlParameter[2];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_company, Company);
                objParams[1] = new SqlParameter(LocalDBProperties.Param_SearchText, SearchText);
                dsSearchedEmployee = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                    LocalDBProperties.EMPLOYEE_GETALL_SERVICETECH, objParams);
            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters - Company: " + Company +
                        " ,SearchText: " + SearchText;
                }
                // As with the rights lookup, failures are logged under the fixed key "employee"
                // with company and search text, then rethrown.
                LogUtility.AddLogDetails("employee", strMethodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strActualParameters, "",
                    ex.Message, ex.StackTrace);
                throw;
            }
            return dsSearchedEmployee;
        }
        /// <summary>
        /// Saves the employee's cross-company and mobile view flags. An output parameter reports
        /// whether the employee is licensed for the requested view; the method turns that into an
        /// exception or a boolean.
        /// </summary>
        public bool UpdateAccessMode(string EmployeeNo, string Company, bool TechnicianaccrossCompany, bool MobileView, string licenseType)
        {
            int output = 0;
            string strMethodName = strClassName + ".UpdateAccessMode";
            string strActualParameters = string.Empty;
            string logMessage = string.Empty;
            try
            {
                bool enableLogsForAll = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (enableLogsForAll)
                {
                    // Only company and licenseType are written to the trace text; the employee
                    // number already labels the entry.
                    strActualParameters = "Parameters -" + "Company" + Company + Environment.NewLine +
                    "licenseType" + licenseType;
                    LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_START,
                        strActualParameters, "", "", "");
                }
                SqlParameter[] objParams = new SqlParameter[6];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_companyname, Company);
                objParams[1] = new SqlParameter(LocalDBProperties.Param_employeeno, EmployeeNo);
                objParams[2] = new SqlParameter(LocalDBProperties.Param_TechnicianaccrossCompany, TechnicianaccrossCompany);
                objParams[3] = new SqlParameter(LocalDBProperties.Param_MobileView, MobileView);
                // CheckLicense is true only when licenseType in lower case is "quicklms" or "lms",
                // so "LMS" gives true and "Web" gives false. A null licenseType throws
                // NullReferenceException here, which is logged and rethrown.
                objParams[4] = new SqlParameter(LocalDBProperties.Param_CheckLicense, (licenseType.ToLower() == "quicklms" || licenseType.ToLower() == "lms") ? true : false);

                // The output parameter is seeded with 0 and marked InputOutput, so the procedure's
                // value can be read back from objParams[5] once the call returns.
                objParams[5] = new SqlParameter(LocalDBProperties.Param_Output, output);
                objParams[5].Direction = ParameterDirection.InputOutput;

                // Unlike the lookups, this overload is given CommandType.StoredProcedure
                // explicitly and returns nothing useful; the result comes only through the output
                // parameter.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString,
                    CommandType.StoredProcedure, LocalDBProperties.UPDATE_ACCESSMODE, objParams);
                output = Convert.ToInt32(objParams[5].Value);
                if (enableLogsForAll)
                {
                    // The end entry is written before the licence result is checked, so a trace
                    // can show a normal end even when the method then throws.
                    LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
                // An output of 0 means not licensed. The message names the refused view:
                // "NotLicensedToMobile" when MobileView is true, otherwise "NotLicensedToWeb".
                // Because bool.ToString gives "True" or "False", the lower-case comparison is the
                // same as testing MobileView. These exceptions are raised inside the try, so the
                // catch below logs them before passing them on.
                if (output == 0)
                {
                    if (MobileView.ToString().ToLower() == "true")
                    {
                        throw new Exception("NotLicensedToMobile");
                    }
                    else
                    {
                        throw new Exception("NotLicensedToWeb");
                    }
                }
            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters -" + "Company" + Company + Environment.NewLine +
                    "licenseType" + licenseType;
                }
                LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                strActualParameters, "", ex.Message, ex.StackTrace);
                throw ex;
            }
            // Since 0 has already thrown, false is returned only for a negative output and true
            // for any positive one; for example, 1 gives true and -1 gives false.
            if (output <= 0) { return false; }

            return true;
        }
        /// <summary>
        /// Maps an AD user to an employee number by running EMPLOYEE_AD with company, service
        /// center, ADuser and ADCheck. It returns the EmployeeNo of the first row, or an empty
        /// string when no row matches.
        /// </summary>
        public string GetEmployeeforADUser(string company, string serviceCenter,
            string ADuser, string ADCheck)
        {
            string EmployeeID = string.Empty;
            string strActualParameters = string.Empty;
            string strMethodName = strClassName + ".GetEmployeeForADUser";
            try
            {
                // Tracing here is keyed on the AD user name rather than an employee number. The
                // method writes a start entry but never an end entry.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ADuser))
                {
                    strActualParameters = "Parameters - ADUser:" + ADuser + "Company:" + company + "ServiceCenter:" + serviceCenter;
                    LogUtility.AddLogDetails(ADuser, strMethodName, LoggingConstants.MSG_METHOD_START,
                        strActualParameters, "", "", "");
                }

                SqlParameter[] objParams = new SqlParameter[4];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                objParams[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter);
                objParams[2] = new SqlParameter(LocalDBProperties.Param_ADUser, ADuser);
                objParams[3] = new SqlParameter(LocalDBProperties.Param_ADCheck, ADCheck);

                DataSet employeeDataSet;
                employeeDataSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                    LocalDBProperties.EMPLOYEE_AD, objParams);
                // Only the first row is read and any further rows are ignored. A result with no
                // tables fails at Tables[0] and becomes the generic fetch error below.
                if (employeeDataSet != null && employeeDataSet.Tables[0].Rows.Count > 0)
                {
                    EmployeeID = employeeDataSet.Tables[0].Rows[0]["EmployeeNo"].ToString();
                }
            }
            catch (IndexOutOfRangeException ioexp)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Company: " + company +
                        ", ServiceCenter: " + serviceCenter +
                    ", ADuser: " + ADuser;
                }
                LogUtility.AddLogDetails(ADuser, strMethodName,
                LoggingConstants.MSG_METHOD_EXCEPTION, strActualParameters, "",
                ioexp.Message, ioexp.StackTrace);
                // Uses the same conversion as the service center lookup: an indexer failure on the
                // table collection becomes a fixed-message exception, and any other out-of-range
                // error is rethrown as it is.
                if (ioexp.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Company: " + company +
                        ", ServiceCenter: " + serviceCenter +
                    ", ADuser: " + ADuser;
                }
                LogUtility.AddLogDetails(ADuser, strMethodName,
                LoggingConstants.MSG_METHOD_EXCEPTION, strActualParameters, "",
                ex.Message, ex.StackTrace);
                throw;
            }
            return EmployeeID;
        }
        /// <summary>
        /// Returns the status string that EMPLOYEE_STATUS yields for the employee within a company
        /// and service center.
        /// </summary>
        public string IsEmployeeActive(string Company, string ServiceCenter, string EmployeeNo)
        {
            string strActive = string.Empty;
            string strMethodName = strClassName + ".IsEmployeeActive";
            string strActualParameters = string.Empty;
            try
            {
                bool enableLogsForAll = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (enableLogsForAll)
                {
                    // The ADUser label in this text holds the employee number, not an AD user
                    // name.
                    strActualParameters = "Parameters - ADUser:" + EmployeeNo + "Company:" + Company + "ServiceCenter:" + ServiceCenter;
                    LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_START,
                        strActualParameters, "", "", "");
                }

                SqlParameter[] objParams = new SqlParameter[3];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                objParams[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter);
                objParams[2] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmployeeNo);
                // Cast directly from the scalar, so a null result comes back as null and a
                // non-string result throws; callers compare the returned text themselves.
                strActive = (string)SqlHelper.ExecuteScalar(ApplicationParameters.Instance.pribeVikConnectionString,
                    LocalDBProperties.EMPLOYEE_STATUS, objParams);
                if (enableLogsForAll)
                {
                    LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters - ADUser:" + EmployeeNo + "Company:" + Company + "ServiceCenter:" + ServiceCenter;
                }
                LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                        strActualParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return strActive;
        }
        /// <summary>
        /// Description: Check for employee role. 
        /// </summary>
        public int CheckRoleofEmployee(string Role)
        {
            // employeeRole works as a flag: 1 when the role is found, 0 otherwise.
            int employeeRole = 0;
            string strActualParameters = string.Empty;
            string strMethodName = strClassName + ".CheckRoleofEmployee";
            try
            {
                SqlParameter[] objServiceCenterAdapterParams = new SqlParameter[1];
                objServiceCenterAdapterParams[0] = new SqlParameter(
                    LocalDBProperties.Param_Role, Role);


                object rolePresent;
                rolePresent = SqlHelper.ExecuteScalar(ApplicationParameters.Instance.pribeVikConnectionString,
                    LocalDBProperties.pribeVik_CheckRoleofEmployee, objServiceCenterAdapterParams);
                // The scalar counts as present only when it is a non-empty string: "Manager" gives
                // 1, while null or "" gives 0. A DBNull or non-string result fails the cast and is
                // logged and rethrown.
                if (rolePresent != null && !String.IsNullOrEmpty((string)rolePresent))
                {
                    employeeRole = 1;
                }
            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters - Role: " + Role;
                }
                // With no tracing before the call, the role alone is logged, under the fixed key
                // "employee".
                LogUtility.AddLogDetails("employee", strMethodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strActualParameters, "",
                    ex.Message, ex.StackTrace);
                throw;
            }
            return employeeRole;
        }

        //Get all employee based on filter criteria
        public EmployeeDetails[] Searchdemployee(string company, string SearchText,
            string NoofRecords, string DataLanguage)
        {
            // Stays null when nothing matches, so callers receive null rather than an empty array.
            EmployeeDetails[] empdetailsarray = null;
            String strActualParameters = String.Empty;
            string strMethodName = strClassName + ".Searchdemployee";
            try
            {
                // Follows the same language rule as the service center lookup: empty means en_US,
                // and any other code selects GETEMPLOYEE_DETAILS_ML.
                string dataLanguage = string.IsNullOrEmpty(DataLanguage) ?
                    "en_US" : DataLanguage;

                string storedProc = dataLanguage != "en_US" ?
                    LocalDBProperties.GETEMPLOYEE_DETAILS_ML :
                    LocalDBProperties.GETEMPLOYEE_DETAILS;

                SqlParameter[] objparams = new SqlParameter[4];
                objparams[0] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                objparams[1] = new SqlParameter(LocalDBProperties.Param_SearchText, SearchText);
                // NoofRecords is sent as the string it arrives in; no numeric conversion happens
                // here.
                objparams[2] = new SqlParameter(LocalDBProperties.Param_NoOfRecords, NoofRecords);
                objparams[3] = new SqlParameter(LocalDBProperties.Param_DLCode, dataLanguage);

                DataSet dsEmpdetail;
                // Like the service center lookup, this search reads from the eXtend database
                // rather than the pribeVik one.
                dsEmpdetail = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                    storedProc, objparams);
                // Unlike the other lookups, the table count is checked before Tables[0]. An empty
                // DataSet therefore returns null instead of reaching the catch.
                if (dsEmpdetail != null && dsEmpdetail.Tables.Count > 0
                    && dsEmpdetail.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count and filled in row order with a running
                    // index, so element n matches row n. Each column goes through ToString, so a
                    // DBNull value becomes an empty string.
                    empdetailsarray = new EmployeeDetails[dsEmpdetail.Tables[0].Rows.Count];
                    int count = 0;
                    foreach (DataRow dr in dsEmpdetail.Tables[0].Rows)
                    {
                        empdetailsarray[count] = new EmployeeDetails();
                        empdetailsarray[count].EmployeeId = dr["EmployeeId"].ToString();
                        empdetailsarray[count].EmployeeName = dr["EmployeeName"].ToString();
                        empdetailsarray[count].Telephone = dr["Telephone"].ToString();
                        empdetailsarray[count].Email = dr["Email"].ToString();
                        count++;
                    }
                }
            }
            catch (IndexOutOfRangeException ioexp)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters - Company: " + company +
                        ", SearchText: " + SearchText + ", NoofRecords: " + NoofRecords +
                        ", DataLanguage: " + DataLanguage;
                }
                LogUtility.AddLogDetails("employee", strMethodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION,
                    strActualParameters, "",
                    ioexp.Message, ioexp.StackTrace);
                // An indexer failure on the table collection becomes the fixed fetch-error
                // exception; any other out-of-range error, such as from the running index, is
                // rethrown unchanged.
                if (ioexp.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (strActualParameters == string.Empty)
                {
                    strActualParameters = "Parameters - Company: " + company +
                        ", SearchText: " + SearchText + ", NoofRecords: " + NoofRecords +
                        ", DataLanguage: " + DataLanguage;
                }
                LogUtility.AddLogDetails("employee", strMethodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION,
                    strActualParameters, "",
                    ex.Message, ex.StackTrace);
                throw;
            }
            return empdetailsarray;
        }


        /// <summary>
        /// Returns the generic task DataSet for an employee with the given sonumber, sosnumber,
        /// segment and company, from TASK_GET_GENERIC in the pribeVik database.
        /// </summary>
        public DataSet GetGenericTask(string employeeno, string sonumber, string sosnumber, string segmentid, string company)
        {

            string strMethodName = strClassName + ".GetGenericTask";
            string strActualParameters = string.Empty;
            DataSet dsGenericTask = null;
            try
            {
                bool enableLogsForAll = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (enableLogsForAll)
                {
                    // All five arguments go into the logged text, one per line, so a traced call
                    // can be repeated from the log.
                    strActualParameters = "Parameters - employeeno:" + employeeno + Environment.NewLine + "sonumber:" + sonumber + Environment.NewLine + "sosnumber:" + sosnumber + Environment.NewLine + "segmentid:" + segmentid + Environment.NewLine + "company:" + company;
                    LogUtility.AddLogDetails(employeeno, strMethodName, LoggingConstants.MSG_METHOD_START, strActualParameters, "", "", "");
                }

                SqlParameter[] objParams = new SqlParameter[5];
                objParams[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                objParams[1] = new SqlParameter(LocalDBProperties.Param_sonumber, sonumber);
                objParams[2] = new SqlParameter(LocalDBProperties.Param_sosnumber, sosnumber);
                objParams[3] = new SqlParameter(LocalDBProperties.Param_segmentid, segmentid);
                objParams[4] = new SqlParameter(LocalDBProperties.Param_Company, company);

                // The DataSet is returned without checking tables or rows, leaving empty results
                // to the caller.
                dsGenericTask = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.TASK_GET_GENERIC, objParams);

                if (enableLogsForAll)
                {
                    LogUtility.AddLogDetails(employeeno, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // If tracing was off, the same five-line parameter text is built here so the
                // exception entry is complete.
                if (strActualParameters == string.Empty)
                {

                    strActualParameters = "Parameters - employeeno:" + employeeno + Environment.NewLine + "sonumber:" + sonumber + Environment.NewLine + "sosnumber:" + sosnumber + Environment.NewLine + "segmentid:" + segmentid + Environment.NewLine + "company:" + company;
                }
                LogUtility.AddLogDetails(employeeno, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strActualParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dsGenericTask;
        }
    }

}

/*
 * Looks up employees in two SQL Server databases and maps the rows into Employee arrays, for three
 * purposes: auto-suggest, filtered listing and the foreman list. Auto-suggest runs two queries in
 * sequence. The first, on the eXtend connection, matches the search text. Its employee numbers
 * then become the search input for a second query on the pribeVik connection, and names from the
 * first result are preferred when the rows are merged. The other two methods each run a single
 * eXtend query. Each method writes start and end log entries only when tracing is enabled, logs
 * every exception, and rethrows it. An IndexOutOfRangeException raised while indexing the
 * DataSet's table collection is replaced by a generic "Failed to fetch" exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using pribeVik.DataLibrary;
using System.Web.Services.Protocols;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Logging;

namespace pribeVik.OrganisationManagerDAL
{
    public partial class EmployeeDAL
    {
        /// <summary>
        /// Prefix joined with each method's name to label its log entries, for example
        /// "EmployeeDAL.GetAllForeman".
        /// </summary>
        private static string strClassName = "EmployeeDAL";

        #region <EmployeeNo Autosuggest>

        /// <summary>
        /// Get Employees for Auto suggestion.
        /// </summary>
        /// <param name="company">CompanyName</param>
        /// <param name="employeeNo">EmployeeNo</param>
        /// <param name="searchText">Search String</param>
        /// <param name="noOfRecords">number of records to display</param>
        /// <param name="DataLanguage">DataLanguage</param>
        /// <returns>Employee[], on success.
        /// Null, if no data found.</returns>
        public static Employee[] GetEmployeesForAutoSuggest(string company, string employeeNo, string searchText, int noOfRecords, string DataLanguage)
        {
            string methodName = strClassName + ".GetEmployeesForAutoSuggest";
            // Stays empty unless the start log entry was written. The catch blocks test for
            // emptiness to decide whether they must build the parameter text themselves.
            string comment = String.Empty;
            Employee[] employeeDetails = null;

            try
            {

                // Start and end entries need both the global flag and the per-employee trace check
                // to be true. Exception entries in the catch blocks are written whatever this
                // value is.
                bool enableLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (enableLog)
                {
                    comment = "Company: " + company + ", EmployeeNo: " + employeeNo + ", noOfRecords: " + noOfRecords.ToString() + ",DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, comment, "", "", "");
                }
                string dataLanguage, strLDetail;
                // A null or empty language becomes en_US. Only en_US selects the plain procedure;
                // any other code, for example "de_DE", selects the _ML procedure and is also sent
                // as the DLCode parameter.
                dataLanguage = (string.IsNullOrEmpty(DataLanguage)) ? "en_US" : DataLanguage;
                strLDetail = dataLanguage == "en_US" ? LocalDBProperties.GET_EMPLOYEES_AUTOSUGGEST : LocalDBProperties.GET_EMPLOYEES_AUTOSUGGEST_ML;

                ///Get Employee from Extend
                SqlParameter[] extendParam = new SqlParameter[3] 
                {
                    new SqlParameter(LocalDBProperties.Param_companyname, company),
                    new SqlParameter(LocalDBProperties.Param_SearchText,searchText),
                    new SqlParameter(LocalDBProperties.Param_DLCode,dataLanguage)
                };
                // The first query runs on the eXtend connection and matches the search text; the
                // second runs on the pribeVik connection.
                var extendEmpResultset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strLDetail, extendParam);
                // Stays empty when eXtend returns no rows, so the local query then receives an
                // empty search text.
                string strEmployeeNo = string.Empty;
                if (extendEmpResultset != null && extendEmpResultset.Tables.Count > 0 && extendEmpResultset.Tables[0].Rows.Count > 0)
                {
                    // Joins the matched employee numbers, lower-cased, into one comma-separated
                    // string. For example, rows "E01" and "e02" give "e01,e02". This list, not the
                    // user's text, is what the local query searches with.
                    strEmployeeNo = string.Join(",", extendEmpResultset.Tables[0].AsEnumerable().Select(a => a["EmployeeNo"].ToString().ToLower()));
                }

                //// Get employee details from local DB
                SqlParameter[] localParam = new SqlParameter[3] 
                {
                    new SqlParameter(LocalDBProperties.Param_companyname, company),
                    new SqlParameter(LocalDBProperties.Param_SearchText,strEmployeeNo),
                    new SqlParameter(LocalDBProperties.Param_NoOfRecords,noOfRecords)
                    
                };

                // Sends the company, the joined number list and noOfRecords to the local
                // procedure. The returned array has exactly as many entries as rows come back.
                var OMResultSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_EMPLOYEES_FOR_AUTOSUGGEST, localParam);
                // With no local rows, employeeDetails stays null, and null is the "no data found"
                // result.
                if (OMResultSet != null && OMResultSet.Tables.Count > 0 && OMResultSet.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count, and i advances once per row so that
                    // each row fills the next slot.
                    employeeDetails = new Employee[OMResultSet.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow row in OMResultSet.Tables[0].Rows)
                    {
                        employeeDetails[i] = new Employee();
                        employeeDetails[i].EmployeeNo = row["EmployeeNo"].ToString();
                        // Looks up the local row's number in the first eXtend table using a
                        // DataTable filter expression. The number is trimmed and each single quote
                        // is doubled so the literal stays closed: O'Neil becomes 'O''Neil'. The
                        // match is made against the eXtend rows' own EmployeeNo values, not the
                        // lower-cased list.
                        var lstRows = extendEmpResultset.Tables[0].Select("EmployeeNo ='" + row["EmployeeNo"].ToString().Trim().Replace("'", "''") + "'");
                        if (lstRows != null && lstRows.Length > 0)
                        {
                            // When eXtend has the employee, its name is used. The local name is
                            // the fallback for numbers eXtend does not return.
                            employeeDetails[i].EmployeeName = lstRows[0]["EmployeeName"].ToString();
                        }
                        else
                        {
                            employeeDetails[i].EmployeeName = row["EmployeeName"].ToString();
                        }
                        i = i + 1;
                    }
                }

                if (enableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                // Builds the parameter text only if the start log did not already build it, so
                // that exception entries always carry the inputs.
                if (comment == String.Empty)
                {
                    comment = "Company: " + company + ", EmployeeNo: " + employeeNo + ", noOfRecords: " + noOfRecords.ToString() + ",DataLanguage:" + DataLanguage;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, comment, "", ex.Message, ex.StackTrace);
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, comment, "", ex.Message, ex.StackTrace);

                // Checks the stack trace to see whether the failure came from indexing
                // DataSet.Tables, for example asking for Tables[0] when no table was returned. In
                // that case the caller gets a generic database message. Any other
                // IndexOutOfRangeException is rethrown unchanged.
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
                // This branch records only the employee number, not the full parameter list.
                if (comment == String.Empty)
                {
                    comment = "Parameters - employeeNo:" + employeeNo + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, comment, "", ex.Message, ex.StackTrace);
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, comment, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
            return employeeDetails;

        }
        #endregion

        #region <Get Employee>

        /// <summary>
        /// Get Employees based on filters passed.
        /// </summary>
        /// <param name="company">Company</param>
        /// <param name="servicecenter">Service Center</param>
        /// <param name="activeEmpFilterType">Active Filter</param>
        /// <param name="employeeNo">Employee Number</param>
        /// <param name="DataLanguage">Data Language</param>
        /// <param name="employeeId">Employee Id</param>
        /// <param name="employeeForemen">Employee Foremen</param>
        /// <param name="orderBy">Order by</param>
        /// <param name="empList">Employee List</param>
        /// <returns></returns>
        public Employee[] GetEmployeesFromeXtendFilter(string company, string servicecenter, string activeEmpFilterType, string employeeNo, string DataLanguage, string employeeId, string employeeForemen, string orderBy, string empList = "")
        {
            // Plays the same role as comment in the auto-suggest method: empty until parameter
            // text has been built for a log entry.
            string methodParams = string.Empty;

            string methodName = strClassName + ".GetEmployeesFromeXtendFilter";
            Employee[] employeeDetails = null;
            try
            {

                bool enableLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (enableLog)
                {
                    methodParams = "Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParams, "", "", "");
                }
                string strDataLanguage;
                string strEmployee_Get_Allfilter_Temporary;
                // Here only an empty string is defaulted to en_US. Any other value, null included,
                // is compared against en_US as given.
                strDataLanguage = (DataLanguage == "") ? "en_US" : DataLanguage;
                strEmployee_Get_Allfilter_Temporary = strDataLanguage == "en_US" ? LocalDBProperties.EMPLOYEE_GET_ALLFILTER_TEMPORARY : LocalDBProperties.EMPLOYEE_GET_ALLFILTER_TEMPORARY_ML;
                // Eight parameters go to the eXtend procedure. empList defaults to an empty
                // string, so callers may omit it.
                SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter),
                    new SqlParameter(LocalDBProperties.Param_companyname,company),
                    new SqlParameter(LocalDBProperties.Param_StatusFilter,activeEmpFilterType),
                    new SqlParameter(LocalDBProperties.Param_DLCode,strDataLanguage),
                    new SqlParameter(LocalDBProperties.Param_EmployeeID, employeeId),
                    new SqlParameter(LocalDBProperties.Param_EmployeeForemen, employeeForemen),
                    new SqlParameter(LocalDBProperties.Param_OrderBy, orderBy),
                    new SqlParameter(LocalDBProperties.Param_employeeList, empList)
                };

                var extendEmpResultSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strEmployee_Get_Allfilter_Temporary, param);
                // Only a null DataSet is ruled out. If Tables[0] is missing, the resulting
                // IndexOutOfRangeException is turned into the generic error by the first catch.
                if (extendEmpResultSet != null)
                {
                    int totalRecords = 0;
                    // An optional second table holds the overall match count in its first row's
                    // RecordCount column. Without that table, the count stays 0.
                    if (extendEmpResultSet.Tables.Count > 1 && extendEmpResultSet.Tables[1] != null && extendEmpResultSet.Tables[1].Rows.Count > 0)
                    {
                        totalRecords = Convert.ToInt32(extendEmpResultSet.Tables[1].Rows[0]["RecordCount"]);
                    }
                    // An empty first table gives a zero-length array, not null. The other two
                    // methods return null in that case.
                    employeeDetails = new Employee[extendEmpResultSet.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow row in extendEmpResultSet.Tables[0].Rows)
                    {
                        employeeDetails[i] = new Employee();
                        // EmployeeNo is filled from the EmployeeId column in this result set.
                        employeeDetails[i].EmployeeNo = row["EmployeeId"].ToString();
                        employeeDetails[i].EmployeeName = row["EmployeeName"].ToString();
                        // The shift column is optional. When the result lacks ExtendShiftName, the
                        // shift is an empty string.
                        employeeDetails[i].EmployeeShift = extendEmpResultSet.Tables[0].Columns.Contains("ExtendShiftName") ? row["ExtendShiftName"].ToString().Trim() : "";
                        // This query never marks anyone as a foreman. Foreman data is carried in
                        // the Foreman fields below instead.
                        employeeDetails[i].IsForeMan = false;
                        // IsNonService is true only when the column converts to exactly 1. Any
                        // other number gives false.
                        employeeDetails[i].IsNonService = Convert.ToInt32(row["IsNonService"]) == 1 ? true : false;
                        // IsActive and ExtendStatus both come from ExtendStatus. The second
                        // conversion goes through trimmed text, so the value must read as "True"
                        // or "False", in any letter case.
                        employeeDetails[i].IsActive = Convert.ToBoolean(row["ExtendStatus"]);
                        employeeDetails[i].EmployeeForeman = row["Foreman"].ToString();
                        employeeDetails[i].ForemanStatus = row["ForemanStatus"].ToString();
                        employeeDetails[i].EmployeeForemanName = row["ForemanName"].ToString();
                        employeeDetails[i].ExtendServiceCenter = row["ExtendServiceCenter"].ToString().Trim();
                        employeeDetails[i].ExtendServiceCenterName = row["ServiceCenterName"].ToString().Trim();
                        employeeDetails[i].ExtendStatus = Convert.ToBoolean(row["ExtendStatus"].ToString().Trim());
                        employeeDetails[i].PremiumCode1 = row["PremiumCode1"].ToString();
                        employeeDetails[i].PremiumCode2 = row["PremiumCode2"].ToString();
                        employeeDetails[i].PremiumCode3 = row["PremiumCode3"].ToString();
                        employeeDetails[i].PremiumCode4 = row["PremiumCode4"].ToString();
                        employeeDetails[i].PremiumCode5 = row["PremiumCode5"].ToString();
                        // Every element carries the same total. For example, a page of 20 rows
                        // with RecordCount 153 gives each Employee a TotalRecords of 153, so the
                        // caller can read the total from any element.
                        employeeDetails[i].TotalRecords = totalRecords;

                        i = i + 1;
                    }
                }

                if (enableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (methodParams == String.Empty)
                {
                    methodParams = "Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParams, "", ex.Message, ex.StackTrace);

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
                if (methodParams == String.Empty)
                {
                    methodParams = "Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return employeeDetails;
        }



        /// <summary>
        /// Returns the foreman number and name pairs for a company. It returns null when the query
        /// yields no rows.
        /// </summary>
        public Employee[] GetAllForeman(string company, string employeeNo, string DataLanguage)
        {
            string methodParams = string.Empty;

            string methodName = strClassName + ".GetAllForeman";
            Employee[] employeeDetails = null;
            try
            {

                bool enableLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (enableLog)
                {
                    methodParams = "Parameters - company:" + company + Environment.NewLine + "employeeNo" + employeeNo;
                    // The start entry is keyed by company, while the end and exception entries
                    // below are keyed by employeeNo.
                    LogUtility.AddLogDetails(company, methodName, LoggingConstants.MSG_METHOD_START, methodParams, "", "", "");
                }

                string strDataLanguage = DataLanguage == "" ? "en_US" : DataLanguage;
                // As in the other methods, only en_US picks the plain procedure. Any other value,
                // including null, picks the _ML procedure.
                string strForemanGetAllForemanTemporary = strDataLanguage == "en_US" ? LocalDBProperties.FOREMAN_GETALLFOREMAN_TEMPORARY : LocalDBProperties.FOREMAN_GETALLFOREMAN_TEMPORARY_ML;

                SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter(LocalDBProperties.Param_companyname, company),
                    new SqlParameter(LocalDBProperties.Param_DLCode,DataLanguage)
                };

                var extendEmpResultSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strForemanGetAllForemanTemporary, param);
                // If there is no DataSet, no table or no rows, employeeDetails stays null and null
                // is returned.
                if (extendEmpResultSet != null && extendEmpResultSet.Tables.Count > 0 && extendEmpResultSet.Tables[0].Rows.Count > 0)
                {
                    employeeDetails = new Employee[extendEmpResultSet.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow row in extendEmpResultSet.Tables[0].Rows)
                    {
                        // Only the two foreman fields are set. All other Employee properties keep
                        // their defaults.
                        employeeDetails[i] = new Employee();
                        employeeDetails[i].EmployeeForeman = row["Foreman"].ToString();
                        employeeDetails[i].EmployeeForemanName = row["ForemanName"].ToString();
                        i = i + 1;
                    }
                }

                if (enableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // Builds the parameter text only if the start entry did not already build it.
                if (methodParams == String.Empty)
                {
                    methodParams = "Parameters - company:" + company + Environment.NewLine + "employeeno:" + employeeNo;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParams, "", ex.Message, ex.StackTrace);

                // Uses the same stack-trace test as the other methods: a failure indexing the
                // table collection becomes the generic database message, and any other
                // IndexOutOfRangeException is rethrown unchanged.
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
                if (methodParams == String.Empty)
                {
                    methodParams = "Parameters - company:" + company + Environment.NewLine + "employeeno:" + employeeNo;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParams, "", ex.Message, ex.StackTrace);
                // Rethrows after logging, so callers see the failure rather than a null result.
                throw;
            }
            return employeeDetails;
        }
        #endregion

    }
}

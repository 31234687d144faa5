/*
 * Loads employee records from two SQL Server databases through stored procedures and maps each row
 * of the first result table into an array of Employee data contracts. The first three methods
 * query the eXtend connection for all employees, for technicians or for a given employee list, and
 * two of them pick a multilingual procedure when a data language other than en_US is given. The
 * last two query the pribeVik connection for full employee profiles and add shift, local time,
 * mapped companies and service center names from other managers. Every method logs its start and
 * end only when tracing is on for the given employee, and on an exception it logs the parameters
 * and rethrows. The technician and search methods also append each employee number they read to
 * the shared static strTechnician field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Logging;
using pribeVik.Settings;
using pribeVik.OrganisationManager;
using pribeVik.DataLibrary;
using pribeVik.Common;
using pribeVik.Common.Core;

namespace pribeVik.OrganisationManagerDAL
{
    public partial class EmployeeDAL
    {
        /// <summary>
        /// Static, so one value is shared by every instance and thread. GetTechnicianFromeXtend and
        /// GetSearchedEmployeeFromeXtend append each employee number they map, followed by a comma,
        /// onto whatever text it already holds.
        /// </summary>
        public static string strTechnician;
        /// <summary>
        /// Inside GetSearchedEmployeeFromeXtend, the parameter of the same name hides this static
        /// field, so that method reads and logs the parameter and never touches this field.
        /// </summary>
        public static string strEmployee;

        #region GetEmployeesFromeXtend
        /// <summary>
        /// Reads employees for one company and service center from eXtend, filtered by
        /// activeEmpFilterType. It returns null when the query yields no dataset, no table or no
        /// rows, and otherwise an array with one fully filled Employee per row, in row order.
        /// </summary>
        public OrganisationManager.DataContracts.Employee[] GetEmployeesFromeXtend(string company, string servicecenter, string activeEmpFilterType, string employeeNo, string DataLanguage)
        {
            string strLogMessage = string.Empty;
            // This name is written into every log entry for the call, so start, end and exception
            // entries can be matched to this method.
            string strMethodName = strClassName + ".GetEmployeesFromeXtend";
            pribeVik.OrganisationManager.DataContracts.Employee[] db = null;
            try
            {
                // Tracing needs both the global switch and a per-employee check. Because &&
                // short-circuits, GetEmpForTraceLog is not called at all when logging is off.
                var isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLog)
                {
                    strLogMessage = ("Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType);
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }
                // A null or empty DataLanguage falls back to en_US, and the same code is passed to
                // the procedure as the DL code parameter.
                string DL_Code = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
                // Any code other than exactly en_US selects the multilingual procedure. For
                // example, de_DE picks the ML variant, while null, an empty string or en_US pick
                // the plain one.
                string extEmployee_proc = DL_Code != "en_US" ? LocalDBProperties.EMPLOYEE_GET_ALL_TEMPORARY_ML : LocalDBProperties.EMPLOYEE_GET_ALL_TEMPORARY;
                SqlParameter[] sqlParams = new SqlParameter[4];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_StatusFilter, activeEmpFilterType);
                sqlParams[3] = new SqlParameter(LocalDBProperties.Param_DLCode, DL_Code);
                // The procedure runs against the eXtend connection string. Its first table is
                // expected to carry the columns read below; a missing column makes the row indexer
                // throw, and the general catch logs and rethrows that.
                DataSet dsData = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, extEmployee_proc, sqlParams);
                // The checks run left to right, so Tables[0] is touched only when at least one
                // table exists; an empty first table leaves db null.
                if ((dsData != null) && (dsData.Tables.Count > 0) && (dsData.Tables[0].Rows.Count > 0))
                {
                    // The array is sized to the row count and dbC advances once per row, so every
                    // slot is filled and slot n matches row n.
                    db = new pribeVik.OrganisationManager.DataContracts.Employee[dsData.Tables[0].Rows.Count];
                    int dbC = 0;
                    foreach (DataRow dr in dsData.Tables[0].Rows)
                    {
                        db[dbC] = new pribeVik.OrganisationManager.DataContracts.Employee();
                        db[dbC].EmployeeNo = dr["EmployeeId"].ToString();
                        db[dbC].EmployeeName = dr["EmployeeName"].ToString();
                        // ExtendShiftName is optional in the result set. When the column is absent
                        // the shift becomes an empty string instead of the indexer throwing.
                        db[dbC].EmployeeShift = dsData.Tables[0].Columns.Contains("ExtendShiftName") ? dr["ExtendShiftName"].ToString().Trim() : "";
                        db[dbC].IsForeMan = false;
                        // IsNonService is true only for the numeric value 1, so 0, 2 or any other
                        // number gives false. A DBNull cell makes Convert.ToInt32 throw.
                        db[dbC].IsNonService = (Convert.ToInt32(dr["IsNonService"])) == 1 ? true : false;
                        // ExtendStatus feeds both IsActive here and ExtendStatus below, so the two
                        // flags always agree for rows from this method.
                        db[dbC].IsActive = Convert.ToBoolean(dr["ExtendStatus"]);
                        db[dbC].EmployeeForeman = dr["Foreman"].ToString();
                        db[dbC].ForemanStatus = dr["ForemanStatus"].ToString();
                        db[dbC].EmployeeForemanName = dr["ForemanName"].ToString();
                        db[dbC].ExtendServiceCenter = dr["ExtendServiceCenter"].ToString().Trim();
                        db[dbC].ExtendServiceCenterName = dr["ServiceCenterName"].ToString().Trim();
                        // The value goes through its text form, which Convert.ToBoolean accepts
                        // only as True or False in any case. A bit column renders as True/False,
                        // but text such as 1 would raise a FormatException.
                        db[dbC].ExtendStatus = Convert.ToBoolean(dr["ExtendStatus"].ToString().Trim());
                        db[dbC].PremiumCode1 = dr["PremiumCode1"].ToString();
                        db[dbC].PremiumCode2 = dr["PremiumCode2"].ToString();
                        db[dbC].PremiumCode3 = dr["PremiumCode3"].ToString();
                        db[dbC].PremiumCode4 = dr["PremiumCode4"].ToString();
                        db[dbC].PremiumCode5 = dr["PremiumCode5"].ToString();
                        dbC++;
                    }
                }
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException procEx)
            {
                // An empty message means tracing was off, so the parameter text is built here and
                // the exception entry always records company, service center and filter.
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType);
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", procEx.Message, procEx.StackTrace);
                // Only an out-of-range access inside DataTableCollection's indexer, as when asking
                // for a table that is not there, is replaced by a generic exception with a fixed
                // message. That new exception carries no reference to the original, whose details
                // exist only in the log entry written just above.
                if (procEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    // A bare throw rethrows the same exception with its original stack trace, so
                    // callers see the real source.
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType);
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Callers must handle both null, when no rows came back, and a populated array.
            return db;
        }
        #endregion

        #region GetTechnicianFromeXtend
        /// <summary>
        /// Reads technicians from eXtend, narrowed by the requesting employee number and a search
        /// text. Every returned Employee is marked active, whatever its ExtendStatus says.
        /// </summary>
        public OrganisationManager.DataContracts.Employee[] GetTechnicianFromeXtend(string company, string servicecenter, string employeeNo, string searchText)
        {
            string strLogMessage = string.Empty;
            string strMethodName = strClassName + ".GetTechnicianFromeXtend";
            pribeVik.OrganisationManager.DataContracts.Employee[] db = null;
            try
            {
                var isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLog)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }
                // Unlike the employee list, no data language is passed here and only one procedure
                // is ever used.
                SqlParameter[] sqlParams = new SqlParameter[4];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_employeeNo, employeeNo);
                sqlParams[3] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
                DataSet dsData = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GETALL_TECHNICIAN, sqlParams);
                if ((dsData != null) && (dsData.Tables.Count > 0) && (dsData.Tables[0].Rows.Count > 0))
                {
                    db = new pribeVik.OrganisationManager.DataContracts.Employee[dsData.Tables[0].Rows.Count];
                    int dbC = 0;
                    foreach (DataRow dr in dsData.Tables[0].Rows)
                    {
                        db[dbC] = new pribeVik.OrganisationManager.DataContracts.Employee();
                        db[dbC].EmployeeNo = dr["EmployeeId"].ToString();
                        db[dbC].EmployeeName = dr["EmployeeName"].ToString();
                        db[dbC].EmployeeShift = dsData.Tables[0].Columns.Contains("ExtendShiftName") ? dr["ExtendShiftName"].ToString().Trim() : "";
                        db[dbC].IsForeMan = false;
                        // IsActive is fixed to true here, while ExtendStatus below still reflects
                        // the row, so the two can differ for technicians.
                        db[dbC].IsActive = true;
                        db[dbC].IsNonService = (Convert.ToInt32(dr["IsNonService"])) == 1 ? true : false;
                        db[dbC].EmployeeForeman = dr["Foreman"].ToString();
                        db[dbC].ForemanStatus = dr["ForemanStatus"].ToString();
                        db[dbC].EmployeeForemanName = dr["ForemanName"].ToString();
                        db[dbC].ExtendServiceCenter = dr["ExtendServiceCenter"].ToString().Trim();
                        // The service center name comes from ServiceSettingsManager with one
                        // lookup per row, using the trimmed company and the row's own service
                        // center. Company must not be null here, or Trim throws and the general
                        // catch logs and rethrows.
                        db[dbC].ExtendServiceCenterName = ServiceSettingsManager.GetServiceCenterParameteres(company.Trim(), Convert.ToString(dr["ExtendServiceCenter"]).Trim()).ServiceCenterName;
                        db[dbC].ExtendStatus = Convert.ToBoolean(dr["ExtendStatus"].ToString().Trim());
                        db[dbC].PremiumCode1 = dr["PremiumCode1"].ToString();
                        db[dbC].PremiumCode2 = dr["PremiumCode2"].ToString();
                        db[dbC].PremiumCode3 = dr["PremiumCode3"].ToString();
                        db[dbC].PremiumCode4 = dr["PremiumCode4"].ToString();
                        db[dbC].PremiumCode5 = dr["PremiumCode5"].ToString();
                        // Appends the trimmed number and a comma to the shared static field. For
                        // example, two rows E1 and E2 turn an empty field into E1,E2, and a second
                        // call appends again after that.
                        strTechnician = strTechnician + db[dbC].EmployeeNo.Trim() + ",";
                        dbC++;
                    }
                }
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException procEx)
            {
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", procEx.Message, procEx.StackTrace);
                if (procEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return db;
        }
        #endregion

        #region GetSearchedEmployeeFromeXtend
        /// <summary>
        /// Reads specific employees from eXtend, passing strEmployee to the procedure as the
        /// employee list. The result is mapped the same way as the employee list, but the service
        /// center name is looked up per row.
        /// </summary>
        public OrganisationManager.DataContracts.Employee[] GetSearchedEmployeeFromeXtend(string company, string servicecenter, string strEmployee, string DataLanguage)
        {
            string strLogMessage = string.Empty;
            string strMethodName = strClassName + ".GetSearchedEmployeeFromeXtend";
            pribeVik.OrganisationManager.DataContracts.Employee[] db = null;
            try
            {
                // Here the trace check and every log entry are keyed by the strEmployee argument,
                // the list being searched, rather than by a separate caller number.
                var isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(strEmployee);
                if (isTraceLog)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "DataLanguage:" + DataLanguage);
                    LogUtility.AddLogDetails(strEmployee, strMethodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }
                // Same language rule as the employee list: null or empty means en_US, and anything
                // else selects the multilingual list procedure.
                string DL_Code = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
                string extEmployee_proc = DL_Code != "en_US" ? LocalDBProperties.GET_EMPLOYEELIST_ML : LocalDBProperties.GET_EMPLOYEELIST;
                SqlParameter[] sqlParams = new SqlParameter[4];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                // The employee list text is handed to the procedure unchanged; how it is split is
                // left to the procedure.
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_employeeList, strEmployee);
                sqlParams[3] = new SqlParameter(LocalDBProperties.Param_DLCode, DL_Code);
                DataSet dsData = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, extEmployee_proc, sqlParams);
                if ((dsData != null) && (dsData.Tables.Count > 0) && (dsData.Tables[0].Rows.Count > 0))
                {
                    db = new pribeVik.OrganisationManager.DataContracts.Employee[dsData.Tables[0].Rows.Count];
                    int dbC = 0;
                    foreach (DataRow dr in dsData.Tables[0].Rows)
                    {
                        db[dbC] = new pribeVik.OrganisationManager.DataContracts.Employee();
                        db[dbC].EmployeeNo = dr["EmployeeId"].ToString();
                        db[dbC].EmployeeName = dr["EmployeeName"].ToString();
                        db[dbC].EmployeeShift = dsData.Tables[0].Columns.Contains("ExtendShiftName") ? dr["ExtendShiftName"].ToString().Trim() : "";
                        db[dbC].IsForeMan = false;
                        db[dbC].IsNonService = (Convert.ToInt32(dr["IsNonService"])) == 1 ? true : false;
                        db[dbC].IsActive = Convert.ToBoolean(dr["ExtendStatus"]);
                        db[dbC].EmployeeForeman = dr["Foreman"].ToString();
                        db[dbC].ForemanStatus = dr["ForemanStatus"].ToString();
                        db[dbC].EmployeeForemanName = dr["ForemanName"].ToString();
                        db[dbC].ExtendServiceCenter = dr["ExtendServiceCenter"].ToString().Trim();
                        db[dbC].ExtendServiceCenterName = ServiceSettingsManager.GetServiceCenterParameteres(company.Trim(), Convert.ToString(dr["ExtendServiceCenter"]).Trim()).ServiceCenterName;
                        db[dbC].ExtendStatus = Convert.ToBoolean(dr["ExtendStatus"].ToString().Trim());
                        db[dbC].PremiumCode1 = dr["PremiumCode1"].ToString();
                        db[dbC].PremiumCode2 = dr["PremiumCode2"].ToString();
                        db[dbC].PremiumCode3 = dr["PremiumCode3"].ToString();
                        db[dbC].PremiumCode4 = dr["PremiumCode4"].ToString();
                        db[dbC].PremiumCode5 = dr["PremiumCode5"].ToString();
                        // Search results are appended to strTechnician as well, in the same
                        // comma-terminated form as the technician method.
                        strTechnician = strTechnician + db[dbC].EmployeeNo.Trim() + ",";
                        dbC++;
                    }
                }
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(strEmployee, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException procEx)
            {
                if (strLogMessage == string.Empty)
                {
                    // The exception message omits DataLanguage, even though the trace start
                    // message includes it.
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                }
                LogUtility.AddLogDetails(strEmployee, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", procEx.Message, procEx.StackTrace);
                if (procEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                }
                LogUtility.AddLogDetails(strEmployee, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Null when nothing matched; otherwise one Employee per returned row.
            return db;
        }
        #endregion

        #region GetEmployees
        /// <summary>
        /// Reads full employee profiles from the pribeVik database for one company and service
        /// center. Each row is enriched with a local created date, a shift, mapped companies and
        /// service centers, and an optional license type.
        /// </summary>
        public OrganisationManager.DataContracts.Employee[] GetEmployees(string company, string servicecenter, string employeeNo, string activeEmpFilterType)
        {
            string strLogMessage = string.Empty;
            string strMethodName = strClassName + ".GetEmployees";
            pribeVik.OrganisationManager.DataContracts.Employee[] db = null;
            try
            {
                var isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLog)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }
                // Three parameters only, with no data language, and the status filter uses the
                // Param_statusfilter name rather than Param_StatusFilter.
                SqlParameter[] sqlParams = new SqlParameter[3];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_statusfilter, activeEmpFilterType);
                // This query and GetEmployeesTechStatus use the pribeVik connection string, not
                // the eXtend one used above.
                DataSet dsData = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.EMPLOYEE_GETALL, sqlParams);
                if ((dsData != null) && (dsData.Tables.Count > 0) && (dsData.Tables[0].Rows.Count > 0))
                {
                    db = new pribeVik.OrganisationManager.DataContracts.Employee[dsData.Tables[0].Rows.Count];
                    int dbC = 0;
                    foreach (DataRow dr in dsData.Tables[0].Rows)
                    {
                        db[dbC] = new pribeVik.OrganisationManager.DataContracts.Employee();
                        db[dbC].EmployeeID = Convert.ToInt32(dr["EmployeeID"]);
                        db[dbC].EmployeeNo = dr["EmployeeNo"].ToString();
                        db[dbC].EmployeeName = dr["EmployeeName"].ToString();
                        db[dbC].Company = dr["Company"].ToString();
                        db[dbC].IsForeMan = Convert.ToBoolean(dr["IsForeman"]);
                        db[dbC].IsActive = Convert.ToBoolean(dr["Isactive"]);
                        db[dbC].IsAdministrator = Convert.ToBoolean(dr["IsAdministrator"]);
                        db[dbC].ServiceCenter = dr["OrderServiceCenter"].ToString();
                        // The name is looked up from the method's servicecenter argument, not from
                        // OrderServiceCenter, so every row in one call gets the same service
                        // center name.
                        db[dbC].ServiceCenterName = ServiceSettingsManager.GetServiceCenterParameteres(company.Trim(), servicecenter.Trim()).ServiceCenterName;
                        if (dr["EmployeeTimeZone"] != System.DBNull.Value) db[dbC].EmployeeTimeZone = dr["EmployeeTimeZone"].ToString();
                        // Convert.ToDateTime throws on a DBNull created date, which fails the
                        // whole call through the general catch. The conversion to local time uses
                        // the caller's employeeNo, company and the requested service center.
                        db[dbC].CreatedDate = CurrentContext.GetLocaltime(Convert.ToDateTime(dr["CreatedDate"]), employeeNo, company, servicecenter, "");
                        // A DataRow indexer returns DBNull.Value, not null, for an empty cell, so
                        // this test passes for every row. Convert.ToString then turns DBNull into
                        // an empty string.
                        if (dr["Createdby"] != null) db[dbC].CreatedBy = Convert.ToString(dr["Createdby"]);
                        // ShiftManager.GetShift receives the Employee being built, so only fields
                        // assigned above this point are set on it when it runs.
                        if (dr["ShiftName"] != null)
                        {
                            db[dbC].EmployeeShift = dr["ShiftName"].ToString();
                            db[dbC].CurrentShift = ShiftManager.GetShift(dr["ShiftName"].ToString(), servicecenter, db[dbC]);
                        }
                        if (dr["ShiftName"].ToString() != string.Empty) db[dbC].CurrentShift = ShiftManager.GetShift(dr["ShiftName"].ToString(), servicecenter, db[dbC]);
                        // Image is stored as binary and cast directly to a byte array; a
                        // non-binary column type would raise InvalidCastException.
                        if (dr["Image"] != System.DBNull.Value) db[dbC].EmployeeImage = (byte[])dr["Image"];
                        if (dr["SelectedTheme"] != System.DBNull.Value) db[dbC].SelectedTheme = dr["SelectedTheme"].ToString().Trim();
                        if (dr["CultureID"] != System.DBNull.Value) db[dbC].CultureID = Convert.ToInt32(dr["CultureID"].ToString());
                        // The mapping lookup gets the partly filled Employee. Fields assigned
                        // after this line, such as MobileView, RoleName, ADUser, LicenseType,
                        // ERPDataLang and AzureADUser, are still unset when it runs.
                        db[dbC].MappedCompaniesServiceCenters = GetMappedCompanyServiceCenterList(db[dbC]);
                        if (dr["MobileView"] != System.DBNull.Value) db[dbC].MobileView = Convert.ToBoolean(dr["MobileView"]);
                        if (dr["RoleName"] != System.DBNull.Value) db[dbC].RoleName = dr["RoleName"].ToString();
                        if (dr["ADUser"] != System.DBNull.Value) db[dbC].ADUser = dr["ADUser"].ToString();
                        // Enum.Parse accepts a member name or numeric text. Text that matches no
                        // name and is not a number throws ArgumentException, which is logged and
                        // rethrown.
                        if (dr["LicenseType"] != System.DBNull.Value) db[dbC].LicenseType = (OrganisationManager.DataContracts.Employee.licenseType)Enum.Parse(typeof(OrganisationManager.DataContracts.Employee.licenseType), dr["LicenseType"].ToString());
                        if (dr["ErpDataLang"] != System.DBNull.Value) db[dbC].ERPDataLang = dr["ErpDataLang"].ToString();
                        if (dr["AzureADUser"] != System.DBNull.Value) db[dbC].AzureADUser = dr["AzureADUser"].ToString();
                        dbC++;
                    }
                }
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException procEx)
            {
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", procEx.Message, procEx.StackTrace);
                if (procEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Null when no rows were returned.
            return db;
        }
        #endregion

        #region GetEmployeesTechStatus

        /// <summary>
        /// Reads employee profiles with task status for one service order from pribeVik. Unlike the
        /// other methods, it returns an empty array rather than null when the table has no rows.
        /// </summary>
        public OrganisationManager.DataContracts.Employee[] GetEmployeesTechStatus(string company, string servicecenter, string employeeNo, string activeEmpFilterType, string employeeId, string empStatusfilter, string serviceorder)
        {
            string strLogMessage = string.Empty;
            string strMethodName = strClassName + ".GetEmployeesTechStatus";
            pribeVik.OrganisationManager.DataContracts.Employee[] db = null;

            try
            {
                var isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLog)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }
                String segment = "";
                string serviceOrdernum = "";
                // A null serviceorder throws here on Trim, and that is logged and rethrown. The
                // order is split only when it contains a dash.
                if (serviceorder.Trim() != "" && serviceorder.Trim().Contains("-"))
                {
                    // Only the first two parts are used. For example, 12345-2 gives order 12345
                    // and segment 2, while A-B-C gives order A and segment B, and C is dropped.
                    string[] so = serviceorder.Trim().Split('-');
                    serviceOrdernum = Convert.ToString(so[0]);
                    segment = Convert.ToString(so[1]);
                }
                else
                {
                    // Without a dash, the untrimmed value is sent as the order and the segment
                    // stays empty, so " 123 " keeps its spaces.
                    serviceOrdernum = serviceorder;
                }
                SqlParameter[] sqlParams = new SqlParameter[6];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                // The procedure's employee filter gets employeeId. employeeNo is used only for
                // tracing, logging and local-time conversion.
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeId);
                sqlParams[3] = new SqlParameter(LocalDBProperties.Param_TaskStatus, empStatusfilter);
                sqlParams[4] = new SqlParameter(LocalDBProperties.Param_serviceorder, serviceOrdernum);
                sqlParams[5] = new SqlParameter(LocalDBProperties.Param_SOSegment, segment);
                DataSet dsData = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.EMPLOYEE_GETALLTECHSTATUS, sqlParams);
                // Unlike the other methods, there is no row-count test, so a table with no rows
                // yields a zero-length array instead of null.
                if (dsData != null && dsData.Tables.Count > 0)
                {
                    db = new pribeVik.OrganisationManager.DataContracts.Employee[dsData.Tables[0].Rows.Count];
                    int dbC = 0;
                    foreach (DataRow dr in dsData.Tables[0].Rows)
                    {
                        db[dbC] = new pribeVik.OrganisationManager.DataContracts.Employee();
                        db[dbC].EmployeeID = Convert.ToInt32(dr["EmployeeID"]);
                        db[dbC].EmployeeNo = dr["EmployeeNo"].ToString();
                        db[dbC].EmployeeName = dr["EmployeeName"].ToString();
                        db[dbC].Company = dr["Company"].ToString();
                        db[dbC].IsForeMan = Convert.ToBoolean(dr["IsForeman"]);
                        db[dbC].IsActive = Convert.ToBoolean(dr["Isactive"]);
                        db[dbC].IsAdministrator = Convert.ToBoolean(dr["IsAdministrator"]);
                        // The service center comes from the row's ServiceCenter column and feeds
                        // the local-time conversion below, so rows from different centers are
                        // converted per center.
                        db[dbC].ServiceCenter = dr["ServiceCenter"].ToString();
                        if (dr["EmployeeTimeZone"] != System.DBNull.Value) db[dbC].EmployeeTimeZone = dr["EmployeeTimeZone"].ToString();
                        // Each row's created date is converted with its own service center, not
                        // the requested one.
                        db[dbC].CreatedDate = CurrentContext.GetLocaltime(Convert.ToDateTime(dr["CreatedDate"]), employeeNo, company, dr["ServiceCenter"].ToString(), "");
                        if (dr["Createdby"] != null) db[dbC].CreatedBy = Convert.ToString(dr["Createdby"]);
                        if (dr["Image"] != System.DBNull.Value) db[dbC].EmployeeImage = (byte[])dr["Image"];
                        if (dr["SelectedTheme"] != System.DBNull.Value) db[dbC].SelectedTheme = dr["SelectedTheme"].ToString().Trim();
                        if (dr["CultureID"] != System.DBNull.Value) db[dbC].CultureID = Convert.ToInt32(dr["CultureID"].ToString());
                        db[dbC].MappedCompaniesServiceCenters = GetMappedCompanyServiceCenterList(db[dbC]);
                        if (dr["MobileView"] != System.DBNull.Value) db[dbC].MobileView = Convert.ToBoolean(dr["MobileView"]);
                        if (dr["RoleName"] != System.DBNull.Value) db[dbC].RoleName = dr["RoleName"].ToString();
                        if (dr["ADUser"] != System.DBNull.Value) db[dbC].ADUser = dr["ADUser"].ToString();
                        if (dr["AzureADUser"] != System.DBNull.Value) db[dbC].AzureADUser = dr["AzureADUser"].ToString();
                        dbC++;
                    }
                }
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException procEx)
            {
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", procEx.Message, procEx.StackTrace);
                if (procEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strLogMessage == string.Empty)
                {
                    strLogMessage = ("Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter);
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Null only when no table came back; otherwise an array, possibly empty.
            return db;
        }
        #endregion
    }
}

/*
 * Reads and writes employee data through stored procedures: employee import and update, shift
 * assignment, clock-time lookup, company/service-center mappings, role access rights, location
 * saving and meal-break employee lists. Each method builds SqlParameter arrays from
 * LocalDBProperties names and makes one SqlHelper call. Employee, mapping and access-right calls
 * use the pribeVik connection string, while shift, clock-time, location and meal-break calls use
 * the eXtend connection string. Most methods share one logging pattern. Start and end entries are
 * written only when LoggingConstants.EnableLog is on and LogUtility.GetEmpForTraceLog selects the
 * employee. Every failure is logged with a parameter summary and rethrown, and the three
 * employee-saving methods also call GetLMSDetails when lmsParameters is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Logging;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Settings;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;

namespace pribeVik.OrganisationManagerDAL
{
    public partial class EmployeeDAL
    {
        /// <summary>
        /// Method to import an employee  
        /// </summary>
        /// <param name="employeeno">Employee Number</param>
        /// <param name="employeename">Employee Name</param>
        /// <param name="isforeman">Is Foreman</param>
        /// <param name="isadministrator">Is Administrator</param>
        /// <param name="shiftid">Shift Id</param>
        /// <param name="password">Password</param>
        /// <param name="isactive">Active or not</param>
        /// <param name="createdemployeeid">Created Employee Id</param>
        /// <param name="orderServiceCenter">Order Service Center</param>
        /// <param name="image">Employee Image</param>
        /// <param name="selectedtheme">Selected Theme</param>
        /// <param name="company">Company</param>
        /// <param name="servicecenter">Service Center</param>
        /// <param name="employeeTimeZone">Employee Timezone</param>
        /// <param name="cultureID">Culture ID</param>
        /// <param name="MobileView">Mobile View</param>
        /// <param name="RoleName">Roles Name</param>
        /// <param name="ADUser">AD User</param>
        /// <param name="IxberiaDistributerid">Ixberia Distributer Id</param>
        /// <param name="licesneTypeID">Licesne Type ID</param>
        /// <param name="lmsParameters">license value</param>
        /// <param name="ERPDataLang">ERP Data Language</param>
        /// <param name="AzureADUser">Azure AD User</param>
        /// <returns>int</returns>
        public int ImportEmployee(string employeeno, string employeename, bool isforeman,
             bool isadministrator, int shiftid, string password, bool isactive, string createdemployeeid, string orderServiceCenter, byte[] image,
             string selectedtheme, string company, string servicecenter, string employeeTimeZone, int cultureID, bool MobileView, string RoleName, string ADUser, string IxberiaDistributerid, int licesneTypeID, Dictionary<string, string> lmsParameters, string ERPDataLang, string AzureADUser)
        {
            // Sentinel result: stays -1 when the dataset is null or its first table has no rows,
            // so callers can tell "nothing returned" from a real id.
            int employeeid = -1;
            // Filled only on the trace path; each catch block tests for empty so the parameter
            // summary is built once, either at start or at failure.
            string exceptionParam = string.Empty;
            // Label written to the log as the method name; the procedure actually run comes from
            // LocalDBProperties below.
            string SPName = strClassName + ".ImportEmployee";

            try
            {
                // Both the global switch and the per-employee trace selection must be true; when
                // false, no start or end entries are written and only exceptions reach the log.
                bool isLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (isLog)
                {
                    // Only employee number, company and service center go into the log text; the
                    // password and image are never included.
                    exceptionParam = "Parameters - Employee: " + employeeno + Environment.NewLine
                         + "company:" + company + Environment.NewLine
                         + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employeeno, SPName, LoggingConstants.MSG_METHOD_START, exceptionParam);
                }

                // CreatedDate is stamped here with DateTime.UtcNow, so it is UTC whatever
                // employeeTimeZone holds; lmsParameters is not sent and is used only in the
                // failure path.
                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_employeeno, employeeno),
                        new SqlParameter(LocalDBProperties.Param_employeename,employeename),
                        new SqlParameter(LocalDBProperties.Param_isforeman,isforeman),
                        new SqlParameter(LocalDBProperties.Param_shift,shiftid),
                        new SqlParameter(LocalDBProperties.Param_isactive,isactive),
                        new SqlParameter(LocalDBProperties.Param_isadministrator,isadministrator),
                        new SqlParameter(LocalDBProperties.Param_servicecenter,servicecenter),
                        new SqlParameter(LocalDBProperties.Param_passkey,password),
                        new SqlParameter(LocalDBProperties.Param_CreatedDate, DateTime.UtcNow),
                        new SqlParameter(LocalDBProperties.Param_CreatedBy,createdemployeeid),
                        new SqlParameter(LocalDBProperties.Param_OrderServiceCenter,orderServiceCenter),
                        new SqlParameter(LocalDBProperties.Param_employeeimage,image),
                        new SqlParameter(LocalDBProperties.Param_selectedtheme,selectedtheme),
                        new SqlParameter(LocalDBProperties.Param_Company,company),
                        new SqlParameter(LocalDBProperties.Param_employeeTimeZone,employeeTimeZone),
                        new SqlParameter(LocalDBProperties.Param_CultureID,cultureID),
                        new SqlParameter(LocalDBProperties.Param_MobileView,MobileView),
                        new SqlParameter(LocalDBProperties.Param_RoleName,RoleName),
                        new SqlParameter(LocalDBProperties.Param_ADUser,ADUser),
                        new SqlParameter (LocalDBProperties.Param_IxberiadistributerId,IxberiaDistributerid),
                        new SqlParameter (LocalDBProperties.Param_LicenseTypeID,licesneTypeID),
                        new SqlParameter (LocalDBProperties.Param_ERPDataLang,ERPDataLang),
                        new SqlParameter (LocalDBProperties.Param_AzureADUser,AzureADUser)
                    };


                string strBrineFenConn = ApplicationParameters.Instance.pribeVikConnectionString;
                string SPToExecute = LocalDBProperties.EMPLOYEE_IMPORT;
                DataSet ds;
                // ExecuteDataset is used instead of a non-query because the procedure returns the
                // new employee id as a result row.
                ds = SqlHelper.ExecuteDataset(strBrineFenConn, SPToExecute, sqlParams);
                // The null check does not cover a dataset with no tables: Tables[0] then throws
                // IndexOutOfRangeException from the DataTableCollection indexer, which the first
                // catch handles.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Takes the first column of the first row, e.g. a returned 1042 gives 1042; a
                    // DBNull there makes Convert.ToInt32 throw InvalidCastException, which lands
                    // in the general catch.
                    employeeid = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0]);
                }
                if (isLog)
                {
                    // Matches the start entry, so an end entry is written only when a start entry
                    // was.
                    LogUtility.AddLogDetails(employeeno, SPName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException paramExp)
            {
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters  Company: " + company + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + employeeno;
                }
                LogUtility.AddLogDetails(employeeno, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, paramExp.Message, paramExp.StackTrace);
                // Tells a missing result table apart from other index errors by looking for the
                // DataTableCollection indexer in the stack trace text. In that case a new
                // Exception with only a fixed message is thrown, without the original attached as
                // inner exception. Any other index error is rethrown unchanged.
                if (paramExp.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception dbExp)
            {
                // GetLMSDetails runs with "true" before logging, and its result is discarded; the
                // IndexOutOfRangeException handler above does not make this call.
                if (lmsParameters != null)
                {
                    GetLMSDetails(lmsParameters, "true");
                }
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters  Company: " + company + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + employeeno;
                }
                LogUtility.AddLogDetails(employeeno, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                // A bare throw keeps the original stack trace for callers.
                throw;
            }

            return employeeid;
        }
        /// <summary>
        /// method to Save Employee Details
        /// </summary>
        /// <param name="employeeid">Employee Id</param>
        /// <param name="employeename">Employee Name</param>
        /// <param name="isadministrator">Is Administrator</param>
        /// <param name="isforeman">Is Foreman</param>
        /// <param name="shiftid">Shift Id</param>
        /// <param name="isactive">Active or not</param>
        /// <param name="modifiedbyemployeeid">Modified by Employee Id</param>
        /// <param name="image">Employee Image</param>
        /// <param name="selectedtheme">Selected Theme</param>
        /// <param name="company">Company name</param>
        /// <param name="employeeTimeZone">Employee Time Zone</param>
        /// <param name="cultureID">Culture ID</param>
        /// <param name="IxberiaDistributerId">Ixberia Distributer ID</param>
        /// <param name="IxberiaUserId">Ixberia User ID</param>
        /// <param name="MobileView">Mobile View</param>
        /// <param name="RoleName">Roles Name</param>
        /// <param name="ADUser">AD User</param>
        /// <param name="LicenseType">License Type</param>
        /// <param name="LicenseActiveStatus">License Active Status</param>
        /// <param name="lmsParameters">License Key</param>
        /// <param name="serviceCenter">Service Center</param>
        /// <param name="employeeNo">Employee Number</param>
        /// <param name="ERPDataLang">ERP Data Language</param>
        /// <param name="azureADUser">Azure AD User</param>
        /// <returns>void</returns>
        public void SaveEmployee(int employeeid, string employeename, bool isadministrator, bool isforeman, int shiftid,
            bool isactive, string modifiedbyemployeeid, byte[] image, string selectedtheme, string company, string employeeTimeZone, int cultureID, string IxberiaDistributerId, string IxberiaUserId, bool MobileView, string RoleName, string ADUser, int LicenseType, bool LicenseActiveStatus, Dictionary<string, string> lmsParameters, string serviceCenter, string employeeNo, string ERPDataLang, string azureADUser)
        {
            string exceptionParam = string.Empty;
            string SPName = strClassName + ".SaveEmployee";
            try
            {
                // Trace selection is keyed by employeeNo, which is used only for logging here; the
                // database row is identified by employeeid.
                bool isLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLog)
                {
                    // The start entry records the flags, theme, company, time zone and license
                    // values, but not the image or AD names.
                    exceptionParam = "Parameters - employeid:" + employeeid.ToString() + Environment.NewLine
                              + "employeename:" + employeename + Environment.NewLine
                              + "isforeman:" + isforeman.ToString() + Environment.NewLine
                              + "shiftid:" + shiftid.ToString() + Environment.NewLine
                              + "shiftid:" + shiftid.ToString() + Environment.NewLine
                              + "isactive:" + isactive.ToString() + Environment.NewLine
                              + "modifiedbyemployeeid:" + modifiedbyemployeeid.ToString() + Environment.NewLine
                              + "selectedtheme:" + selectedtheme + Environment.NewLine
                              + "company:" + company + Environment.NewLine
                              + "employeeTimeZone:" + employeeTimeZone + Environment.NewLine
                              + "LicenseType:" + LicenseType.ToString() + Environment.NewLine
                              + "LicenseActiveStatus:" + LicenseActiveStatus.ToString() + Environment.NewLine
                              + "ERPDataLang:" + ERPDataLang + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, SPName, LoggingConstants.MSG_METHOD_START, exceptionParam);
                }

                // ModifiedDate is stamped with DateTime.UtcNow. selectedtheme is trimmed before
                // sending, so it must not be null, or the Trim call throws before the procedure
                // runs.
                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_employeeid, employeeid),
                        new SqlParameter(LocalDBProperties.Param_employeename,employeename),
                        new SqlParameter(LocalDBProperties.Param_isadministrator,isadministrator),
                        new SqlParameter(LocalDBProperties.Param_isforeman,isforeman),
                        new SqlParameter(LocalDBProperties.Param_shift,shiftid),
                        new SqlParameter(LocalDBProperties.Param_isactive,isactive),
                        new SqlParameter(LocalDBProperties.Param_ModifiedDate,DateTime.UtcNow),
                        new SqlParameter(LocalDBProperties.Param_ModifiedBy, modifiedbyemployeeid),
                        new SqlParameter(LocalDBProperties.Param_employeeimage,image),
                        new SqlParameter(LocalDBProperties.Param_selectedtheme,selectedtheme.Trim()),
                        new SqlParameter(LocalDBProperties.Param_Company,company),
                        new SqlParameter(LocalDBProperties.Param_employeeTimeZone,employeeTimeZone),
                        new SqlParameter(LocalDBProperties.Param_CultureID,cultureID),
                        new SqlParameter(LocalDBProperties.Param_MobileView,MobileView),
                        new SqlParameter(LocalDBProperties.Param_RoleName,RoleName),
                        new SqlParameter (LocalDBProperties.Param_IxberiadistributerId,IxberiaDistributerId),
                        new SqlParameter (LocalDBProperties.Param_IxberiaUserId,IxberiaUserId),
                        new SqlParameter(LocalDBProperties.Param_ADUser,ADUser),
                        new SqlParameter(LocalDBProperties.Param_LicenseType,LicenseType),
                        new SqlParameter(LocalDBProperties.Param_servicecenter,serviceCenter),
                        new SqlParameter(LocalDBProperties.Param_ERPDataLang,ERPDataLang),
                        new SqlParameter(LocalDBProperties.Param_AzureADUser,azureADUser)
                    };
                // Same pribeVik database as ImportEmployee; the update procedure receives
                // serviceCenter but not employeeNo.
                string strBrineFenConn = ApplicationParameters.Instance.pribeVikConnectionString;
                string SPToExecute = LocalDBProperties.EMPLOYEE_UPDATE;

                // The affected-row count is discarded, so an employeeid that matches no row does
                // not raise an error here.
                SqlHelper.ExecuteNonQuery(strBrineFenConn, SPToExecute, sqlParams);
                if (isLog)
                {
                    LogUtility.AddLogDetails(employeeNo, SPName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception dbExp)
            {
                // As in ImportEmployee, GetLMSDetails is called with "true" ahead of logging,
                // whenever lmsParameters was supplied.
                if (lmsParameters != null)
                {
                    GetLMSDetails(lmsParameters, "true");
                }
                // Rebuilt only when tracing was off, so the exception entry always carries a
                // parameter summary.
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters - employeid:" + employeeid.ToString() + Environment.NewLine
                              + "employeename:" + employeename + Environment.NewLine
                              + "isforeman:" + isforeman.ToString() + Environment.NewLine
                              + "shiftid:" + shiftid.ToString() + Environment.NewLine
                              + "shiftid:" + shiftid.ToString() + Environment.NewLine
                              + "isactive:" + isactive.ToString() + Environment.NewLine
                              + "modifiedbyemployeeid:" + modifiedbyemployeeid.ToString() + Environment.NewLine
                              + "selectedtheme:" + selectedtheme + Environment.NewLine
                              + "company:" + company + Environment.NewLine
                              + "employeeTimeZone:" + employeeTimeZone + Environment.NewLine
                              + "LicenseType:" + LicenseType.ToString() + Environment.NewLine
                              + "LicenseActiveStatus:" + LicenseActiveStatus.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Method to Save Employee In Extend 
        /// </summary>
        /// <param name="employeeid">Employee Id</param>
        /// <param name="shift">Shift</param>
        /// <param name="company">Company name</param>
        /// <param name="servicecenter">Service Center</param>
        /// <param name="lmsParameters">lmsParameters</param>
        /// <returns>void</returns>
        public void SaveEmployeeInExtend(string employeeid, string shift, string company, string servicecenter, Dictionary<string, string> lmsParameters)
        {
            string exceptionParam = string.Empty;

            string SPName = strClassName + ".SaveEmployeeInExtend";
            try
            {
                // Here the employee id string is both the trace-selection key and the value sent
                // to the procedure.
                bool isLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeid);
                if (isLog)
                {
                    exceptionParam = "Parameters - Employee: " + employeeid + Environment.NewLine
                                   + "company:" + company + Environment.NewLine
                                   + "shift" + shift + Environment.NewLine
                                   + "servicecenter" + servicecenter;
                    LogUtility.AddLogDetails(employeeid, SPName, LoggingConstants.MSG_METHOD_START, exceptionParam);
                }
                // All four values are passed as strings, including shift, so any conversion to the
                // column types happens on the database side.
                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_EmployeeID, employeeid),
                        new SqlParameter(LocalDBProperties.Param_ShiftID, shift),
                        new SqlParameter(LocalDBProperties.Param_companyname, company),
                        new SqlParameter(LocalDBProperties.Param_serviceCenter, servicecenter)
                    };
                // Shifts are written to the eXtend database, not the pribeVik database used by the
                // import and update methods.
                string strExtendConn = ApplicationParameters.Instance.eXtendConnectionString;
                // One call saves one employee's shift for one company and service center pair.
                string SPToExecute = LocalDBProperties.SAVE_EMPLOYEE_SHIFT;

                SqlHelper.ExecuteNonQuery(strExtendConn, SPToExecute, sqlParams);
                if (isLog)
                {
                    LogUtility.AddLogDetails(employeeid, SPName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception dbExp)
            {
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters - Employee: " + employeeid + Environment.NewLine
                                   + "company:" + company + Environment.NewLine
                                   + "shift" + shift + Environment.NewLine
                                   + "servicecenter" + servicecenter;
                }
                // This method logs before calling GetLMSDetails, the reverse of the order in
                // ImportEmployee and SaveEmployee.
                LogUtility.AddLogDetails(employeeid, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                if (lmsParameters != null)
                {
                    GetLMSDetails(lmsParameters, "true");
                }
                throw;
            }
        }
        /// <summary>
        /// Get Clock Time details between start and end date
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="company"></param>
        /// <returns>DataSet</returns>
        public DataSet GetClockTimeBetweenDates(string employeeNo, DateTime startdate, DateTime enddate, string company)
        {
            // No start or end trace entries are written here; only failures reach the log.
            string exceptionParam = string.Empty;
            string SPName = strClassName + ".GetClockTimeBetweenDates";
            DataSet dsClockTime = null;
            try
            {
                // Both bounds go through CurrentContext.GetUtctime with the same employee and
                // company, so start and end are converted the same way; the catch logs the
                // unconverted values.
                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_employeeNo, employeeNo),
                        new SqlParameter(LocalDBProperties.Param_startdate,CurrentContext.GetUtctime(startdate,employeeNo,company)),
                        new SqlParameter(LocalDBProperties.Param_enddate,CurrentContext.GetUtctime(enddate,employeeNo,company)),
                        new SqlParameter(LocalDBProperties.Param_CompanyName,company),
                    };
                string strExtendConn = ApplicationParameters.Instance.eXtendConnectionString;
                string SPToExecute = LocalDBProperties.GET_TIME_LOG_BETWEEN_DATES;
                // The dataset is returned as the helper produced it, with no table or row checks,
                // so callers must handle empty results.
                dsClockTime = SqlHelper.ExecuteDataset(strExtendConn, SPToExecute, sqlParams);
            }
            catch (Exception dbExp)
            {
                if (exceptionParam == string.Empty)
                {
                    // Convert.ToString on a DateTime formats it with the current culture, so the
                    // logged date text can vary between servers.
                    exceptionParam = "Parameters - startdate:" + Convert.ToString(startdate) + " ,enddate:" + Convert.ToString(enddate) + " ,company:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                throw;
            }
            return dsClockTime;
        }
        /// <summary>
        /// Method to retrieve all the company service center details for an employee 
        /// </summary>
        /// <param name="employee">Employee</param>
        /// <returns>List of company service center pairs</returns>       
        public List<CompanyServiceCenterPair> GetMappedCompanyServiceCenterList(Employee employee)
        {
            string exceptionParam = string.Empty;
            string SPName = strClassName + ".GetMappedCompanyServiceCenterList";
            // Created lazily on the first row with a non-blank company and service center, so the
            // method returns null rather than an empty list when no row qualifies.
            List<CompanyServiceCenterPair> mappedComapnyServiceCenterList = null;
            try
            {
                // Trace selection uses employee.EmployeeNo, while the lookup below uses
                // employee.EmployeeID.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    exceptionParam = "Parameters -EmployeeNo " + employee.EmployeeNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, SPName, LoggingConstants.MSG_METHOD_START, exceptionParam);
                }

                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_employeeid, employee.EmployeeID)
                    };

                string strBrineFenConn = ApplicationParameters.Instance.pribeVikConnectionString;
                // The same employee-fetch procedure is reused; only its second result table is
                // read here.
                string SPToExecute =  LocalDBProperties.EMPLOYEE_GET;
                var employeeDataSet = SqlHelper.ExecuteDataset(strBrineFenConn, SPToExecute, sqlParams);

                // The null test does not cover a dataset with fewer than two tables: Tables[1]
                // then throws IndexOutOfRangeException, which the first catch turns into the
                // generic database message.
                if (employeeDataSet.Tables[1] != null && employeeDataSet.Tables[1].Rows.Count > 0)
                {
                    //Get Service Center Details
                    foreach (DataRow servicecenter in employeeDataSet.Tables[1].Rows)
                    {
                        // For SQL NULL the DataRow indexer returns DBNull.Value rather than null,
                        // and DBNull.ToString() is empty, so the trimmed-empty tests are what
                        // filter out NULL and blank values.
                        if (servicecenter["Company"] != null && servicecenter["Company"].ToString().Trim() != string.Empty &&
                            servicecenter["ServiceCenter"] != null && servicecenter["ServiceCenter"].ToString().Trim() != string.Empty)
                        {
                            if (mappedComapnyServiceCenterList == null)
                            {
                                mappedComapnyServiceCenterList = new List<CompanyServiceCenterPair>();
                            }
                            // Makes one extra database call per qualifying row, so N mapped rows
                            // cost N further lookups, each with the trimmed company and service
                            // center.
                            var empExtendDetails = GetEmployeeExtendDetails(employee, servicecenter["Company"].ToString().Trim(), servicecenter["ServiceCenter"].ToString().Trim());
                            // Every step is guarded so that a null dataset, no tables or an empty
                            // first table all fall back to the else branch instead of throwing.
                            if (empExtendDetails != null && empExtendDetails.Tables.Count > 0 && empExtendDetails.Tables[0] != null && empExtendDetails.Tables[0].Rows.Count > 0)
                            {
                                // The third value comes from ExtendServiceCenter in the first row
                                // only; any further rows from the lookup are ignored.
                                mappedComapnyServiceCenterList.Add(
                                    new CompanyServiceCenterPair(servicecenter["Company"].ToString().Trim(),
                                    servicecenter["ServiceCenter"].ToString().Trim(),
                                    empExtendDetails.Tables[0].Rows[0]["ExtendServiceCenter"].ToString().Trim()));
                            }
                            else
                            {
                                // Fallback reuses the service center as the third value. For
                                // example, Company " C1 " and ServiceCenter "S1 " with no lookup
                                // row give the pair ("C1", "S1", "S1").
                                mappedComapnyServiceCenterList.Add(
                                    new CompanyServiceCenterPair(servicecenter["Company"].ToString().Trim(),
                                    servicecenter["ServiceCenter"].ToString().Trim(),
                                    servicecenter["ServiceCenter"].ToString().Trim()));
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException paramExp)
            {
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters employee: " + employee.EmployeeNo;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, paramExp.Message, paramExp.StackTrace);
                // Same stack-trace test as in ImportEmployee: a missing result table becomes a
                // generic Exception, and other index errors are rethrown as they are.
                if (paramExp.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception dbExp)
            {
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters employee: " + employee.EmployeeNo;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                throw;
            }
            // Null when no mapping qualified (see the lazy creation above).
            return mappedComapnyServiceCenterList;
        }

        /// <summary>
        /// Method to retrieve permission details based on the role
        /// </summary>
        /// <param name="role">role</param>
        /// <returns></returns>
        public DataSet GetAccessRightsByRole(string role)
        {
            DataSet ds = null;
            string exceptionParam = string.Empty;
            string SPName = strClassName + ".GetAccessRightsByRole";
            try
            {
                // Only the role is sent; the rights returned are per role, not per employee.
                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_role, role),
                    };
                string strBrineFenConn = ApplicationParameters.Instance.pribeVikConnectionString;
                string SPToExecute = LocalDBProperties.GET_ACCESS_RIGHTS_BY_ROLE;
                // No trace logging here; the dataset is returned unchecked.
                ds = SqlHelper.ExecuteDataset(strBrineFenConn, SPToExecute, sqlParams);
            }
            catch (Exception dbExp)
            {
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters - role: " + role;
                }
                // No employee is in scope, so the literal "employee" is the log key for failures
                // of this method.
                LogUtility.AddLogDetails("employee", SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Method to save access rights
        /// </summary>
        /// <param name="right">right</param>
        /// <param name="role">role</param>
        /// <param name="emp">emp</param>
        /// <returns></returns>
        public int SaveAccessRights(AccessRights right, string role, Employee emp)
        {
            int iRowInserted = 0;
            string exceptionParam = string.Empty;
            string SPName = strClassName + ".SaveAccessRights";
            try
            {
                // emp supplies both the trace-selection key and the audit user recorded with the
                // saved rights.
                var isLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(emp.EmployeeNo);
                if (isLog)
                {
                    exceptionParam = "Parameters - role: " + role + Environment.NewLine;
                    LogUtility.AddLogDetails(emp.EmployeeNo, SPName, LoggingConstants.MSG_METHOD_START, exceptionParam);
                }
                // One call saves one menu code with its View, New, Edit, Delete and Authorize
                // flags for the role; saving a full role takes one call per AccessRights item. The
                // change date is stamped with DateTime.UtcNow.
                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_Role, role),
                        new SqlParameter(LocalDBProperties.Param_Menu, right.MenuCode),
                        new SqlParameter(LocalDBProperties.Param_View, right.View),
                        new SqlParameter(LocalDBProperties.Param_New, right.New),
                        new SqlParameter(LocalDBProperties.Param_Edit, right.Edit),
                        new SqlParameter(LocalDBProperties.Param_Delete, right.Delete),
                        new SqlParameter(LocalDBProperties.Param_Authorize, right.Authorize),
                        new SqlParameter(LocalDBProperties.Param_User, emp.EmployeeNo),
                        new SqlParameter(LocalDBProperties.Param_Date, DateTime.UtcNow)
                    };

                string strBrineFenConn = ApplicationParameters.Instance.pribeVikConnectionString;
                string SPToExecute = LocalDBProperties.SAVE_ACCESS_RIGHTS;
                // The returned value is whatever SqlHelper.ExecuteNonQuery reports; the initial 0
                // is never returned, because every failure is rethrown.
                iRowInserted = SqlHelper.ExecuteNonQuery(strBrineFenConn, SPToExecute, sqlParams);

                if (isLog)
                {
                    LogUtility.AddLogDetails(emp.EmployeeNo, SPName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception dbExp)
            {
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters - role: " + role;
                }
                LogUtility.AddLogDetails(emp.EmployeeNo, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                throw;
            }
            return iRowInserted;
        }
        /// <summary>
        /// Writes an employee's position to the eXtend database. Latitude and longitude pass
        /// through as strings without parsing or range checks. There is no trace logging, and
        /// failures are logged under EmployeeCode and rethrown.
        /// </summary>
        public void SaveEmployeeLocation(string EmployeeCode, string Company, string Latitude, string Longitude)
        {
            string exceptionParam = string.Empty;
            string SPName = strClassName + ".SaveEmployeeLocation";
            try
            {
                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_EmployeeCode,EmployeeCode),
                        new SqlParameter(LocalDBProperties.Param_Company,Company),
                        new SqlParameter(LocalDBProperties.Param_Latitude,Latitude),
                        new SqlParameter(LocalDBProperties.Param_Longitude,Longitude)
                    };
                string strExtendConn = ApplicationParameters.Instance.eXtendConnectionString;
                string SPToExecute = LocalDBProperties.SaveEmployeeLocation;
                SqlHelper.ExecuteNonQuery(strExtendConn, SPToExecute, sqlParams);
            }
            catch (Exception dbExp)
            {
                if (exceptionParam == string.Empty)
                {
                    // The employee code is left out of the parameter text because it is already
                    // the log key.
                    exceptionParam = "Parameters - Company: " + Company + " ,Latitude: " + Latitude + " ,Longitude: " + Longitude;
                }
                LogUtility.AddLogDetails(EmployeeCode, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Fetches the employees for the automatic meal break in a company from the eXtend
        /// database, choosing between two procedures by data language. employeeNo is used only for
        /// logging.
        /// </summary>
        public DataSet GetEmployeesForAutoMealBreakFromExtend(string company, string employeeNo, string DataLanguage)
        {
            DataSet ds = null;
            string exceptionParam = string.Empty;
            string SPName = strClassName + ".GetEmployeesForAutoMealBreakFromExtend";
            try
            {
                bool isLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLog)
                {
                    exceptionParam = "Parameters - company " + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, SPName, LoggingConstants.MSG_METHOD_START, exceptionParam);
                }
                // A null or empty language falls back to "en_US", e.g. null gives "en_US" and
                // "de_DE" stays "de_DE".
                string strDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // The comparison is exact and case-sensitive, so only "en_US" selects the plain
                // procedure. Any other value, including "en_us", selects the multi-language one.
                string SPToExecute = strDataLanguage != "en_US" ? LocalDBProperties.GET_EMPLOYEES_FOR_AUTOMEAL_BREAK_ML : LocalDBProperties.GET_EMPLOYEES_FOR_AUTOMEAL_BREAK;
                // The language code is sent to both procedures, so the plain one receives "en_US".
                SqlParameter[] sqlParams ={
                        new SqlParameter(LocalDBProperties.Param_company, company),
                        new SqlParameter(LocalDBProperties.Param_DLCode, strDataLanguage)
                    };
                string strExtendConn = ApplicationParameters.Instance.eXtendConnectionString;
                // As with the other reads, the dataset is returned without table or row checks.
                ds = SqlHelper.ExecuteDataset(strExtendConn, SPToExecute, sqlParams);
                if (isLog)
                {
                    LogUtility.AddLogDetails(employeeNo, SPName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception dbExp)
            {
                if (exceptionParam == string.Empty)
                {
                    exceptionParam = "Parameters - company " + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, SPName, LoggingConstants.MSG_METHOD_EXCEPTION, exceptionParam, string.Empty, dbExp.Message, dbExp.StackTrace);
                throw;
            }
            // Returns the helper's dataset unchanged; failures never reach here, because they are
            // rethrown above.
            return ds;
        }
    }
}

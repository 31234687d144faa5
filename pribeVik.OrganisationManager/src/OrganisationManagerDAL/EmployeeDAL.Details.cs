/*
 * Loads employee data for the organisation manager from two databases: the application's own
 * database through ApplicationParameters.Instance.pribeVikConnectionString and the eXtend database
 * through eXtendConnectionString, each time calling SqlHelper with a command name from
 * LocalDBProperties. GetEmployeeDetails builds a new Employee from the first result table and, for
 * each company and service-center row in the second table, calls GetEmployeeExtendDetails to
 * resolve the eXtend service center and meal-break settings. GetEmployeeDetailsFromeXtend then
 * fills more fields on an Employee that already exists, and when MaintainExtendShift is on it
 * writes into employee.CurrentShift, so that object must already be set, as GetEmployeeDetails
 * does. Every method writes start and end trace entries only when LoggingConstants.EnableLog is on
 * and LogUtility.GetEmpForTraceLog accepts the employee. Failures are logged and rethrown.
 */
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.Common.Core;
using System;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Settings;
using pribeVik.Common;

namespace pribeVik.OrganisationManagerDAL
{
    public partial class EmployeeDAL
    {
        /// <summary>
        /// Get the employee details
        /// </summary>
        /// <param name="employeeid"></param>
        /// <param name="applicationServiceCenter"></param>
        /// <returns></returns>
        public Employee GetEmployeeDetails(int employeeid, string applicationServiceCenter,string employeeNo)
        {
            // strParameter is filled only when trace logging is on, so each catch block rebuilds
            // it when it is still empty; that way a failure is always logged with the call's
            // parameters.
            string strParameter = String.Empty;
            string strMethodName = strClassName + ".GetEmployeeDetails";
            Employee employee = null;
            String strAccessMode = string.Empty;
            try
            {
                // The trace decision is made inside the try, so an exception thrown by
                // LogUtility.GetEmpForTraceLog is also logged and rethrown by the catch blocks
                // below.
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLogEnabled)
                {
                    strParameter = "Parameters - employeeid:" + Convert.ToString(employeeid) + Environment.NewLine + "servicecenter:" + applicationServiceCenter;
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strParameter);
                }

                // The employee is looked up by numeric id alone; applicationServiceCenter is not
                // sent to the database and is used only for logging and for building the Shift
                // object further down.
                SqlParameter[] sqlparam = new SqlParameter[1];
                sqlparam[0] = new SqlParameter(LocalDBProperties.Param_employeeid, employeeid);

                DataSet empld = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.EMPLOYEE_GET, sqlparam);

                // The Employee is created before any row is checked, so an id with no match
                // returns an Employee holding default values and not null.
                employee = new Employee();
                // Only a null DataSet is guarded here. If the DataSet has no tables, Tables[0]
                // throws IndexOutOfRangeException from DataTableCollection.get_Item, and the first
                // catch block turns that into a general database-fetch error.
                if (empld != null && empld.Tables[0].Rows.Count > 0)
                {
                    // Every row writes to the same Employee, so when the first table has several
                    // rows, the scalar fields keep the values of the last row.
                    foreach (DataRow dr in empld.Tables[0].Rows)
                    {
                        // strAccessMode is never changed after it is declared, so AccessMode is
                        // always set to an empty string here.
                        employee.AccessMode = strAccessMode;
                        employee.EmployeeID = Convert.ToInt32(dr["EmployeeID"]);
                        employee.EmployeeNo = dr["EmployeeNo"].ToString();
                        employee.EmployeeName = dr["EmployeeName"].ToString();
                        employee.IsForeMan = Convert.ToBoolean(dr["IsForeman"]);
                        employee.IsAdministrator = Convert.ToBoolean(dr["IsAdministrator"]);
                        employee.IsActive = Convert.ToBoolean(dr["Isactive"]);
                        employee.Company = dr["Company"].ToString();
                        employee.ServiceCenter = dr["ServiceCenter"].ToString();
                        employee.IxberiaUserId = dr["IxberiaUserId"].ToString();
                        employee.IxberiaDistributerid = dr["IxberiaDistributerId"].ToString();
                        // The service-center name comes from settings keyed by the trimmed
                        // company, service center and ERP data language. Convert.ToString turns a
                        // DBNull language into an empty string, so a missing language is still
                        // passed in as a string.
                        employee.ServiceCenterName = ServiceSettingsManager.GetServiceCenterParameteres(dr["Company"].ToString().Trim(),dr["ServiceCenter"].ToString().Trim(), Convert.ToString(dr["ERPDataLang"]).Trim()).ServiceCenterName;
                        // Every nullable column below is read only when it is not DBNull, so the
                        // Employee keeps its default value for that property when the column has
                        // no value.
                        if (dr["MobileView"] != DBNull.Value)
                        {
                            employee.MobileView = Convert.ToBoolean(dr["MobileView"]);
                        }
                        if (dr["ADUser"] != DBNull.Value)
                        {
                            employee.ADUser = dr["ADUser"].ToString();
                        }

                        if (dr["EmployeeTimeZone"] != DBNull.Value)
                        {
                            employee.EmployeeTimeZone = dr["EmployeeTimeZone"].ToString();

                            // The offset is worked out from the current instant, so it reflects
                            // daylight saving as it stands now, not as it stood when the record
                            // was created. For a zone at UTC+2 right now, nowInTimeZone is UtcNow
                            // plus two hours, the difference is 2:00:00, and TimeZoneOffset
                            // becomes 7200.
                            DateTime thisTime = DateTime.UtcNow;
                            // An id that the system does not know makes FindSystemTimeZoneById
                            // throw, and the general catch logs that exception and rethrows it.
                            TimeZoneInfo timeZone =TimeZoneInfo.FindSystemTimeZoneById(dr["EmployeeTimeZone"].ToString());
                            DateTime nowInTimeZone = TimeZoneInfo.ConvertTimeFromUtc(thisTime, timeZone);
                            TimeSpan zoneOffsetUtc = nowInTimeZone.Subtract(thisTime);

                            employee.TimeZoneOffset = Convert.ToInt32(zoneOffsetUtc.TotalSeconds);
                            // The zone id is passed to CurrentContext together with the employee
                            // number, company and service center, before CreatedDate is converted
                            // on the next step using the same values.
                            CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, dr["EmployeeTimeZone"].ToString());
                        }

                        // When the EmployeeTimeZone column is DBNull, EmployeeTimeZone is never
                        // assigned here, and GetLocaltime gets whatever value the new Employee
                        // started with.
                        employee.CreatedDate = CurrentContext.GetLocaltime(Convert.ToDateTime(dr["CreatedDate"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                        if (dr["Createdby"] != null)
                        {
                            employee.CreatedBy = Convert.ToString(dr["Createdby"]);
                        }

                        //Fetch the shift the employee is assigned to
                        if (dr["Shift"] != null)
                        {
                            employee.EmployeeShift = dr["ShiftName"].ToString();
                            // A new Shift is built for the application's service center. The
                            // ShiftName column is used only when that Shift does not supply a name
                            // of its own.
                            employee.CurrentShift = new Shift(applicationServiceCenter);
                            if (employee.CurrentShift.ShiftName == null)
                            {
                                employee.CurrentShift.ShiftName = employee.EmployeeShift;
                            }
                        }

                        if (dr["Image"] != DBNull.Value)
                        {
                            // The Image column is cast directly to byte[], so it has to hold
                            // binary data; any other type throws InvalidCastException, which the
                            // general catch logs and rethrows.
                            employee.EmployeeImage = (byte[])(dr["Image"]);
                        }
                        if (dr["SelectedTheme"] != DBNull.Value)
                        {
                            employee.SelectedTheme = dr["SelectedTheme"].ToString();
                        }
                        if (dr["CultureID"] != DBNull.Value)
                        {
                            employee.CultureID = Convert.ToInt32(dr["CultureID"]);
                        }
                        if (dr["ERPDataLang"] != DBNull.Value)
                        {
                            employee.ERPDataLang = Convert.ToString(dr["ERPDataLang"]);
                        }
                        if (dr["RoleName"] != DBNull.Value)
                        {
                            employee.RoleName = dr["RoleName"].ToString();
                        }
                        if (dr["AzureADUser"] != DBNull.Value)
                        {
                            employee.AzureADUser = dr["AzureADUser"].ToString();
                        }
                        // Enum.Parse accepts either a member name or a number as text, so a
                        // LicenseTypeID of "2" gives the member whose value is 2. Text that is
                        // neither throws, and the general catch logs and rethrows it.
                        employee.LicenseType = (Employee.licenseType)Enum.Parse(typeof(Employee.licenseType), dr["LicenseTypeID"].ToString().Trim());
                        // The value is turned into text before conversion, so only text such as
                        // "True" or "False" converts; a bit column's ToString gives exactly that.
                        employee.LicenseActiveStatus = Convert.ToBoolean(dr["LicenseActiveStatus"].ToString());
                        #region code for mapped servicecentres
                        //to get servicecentre mapped companies
                        if (empld.Tables[1] != null && empld.Tables[1].Rows.Count > 0)
                        {
                            // The second result table holds the company and service-center pairs
                            // mapped to the employee. Reading Tables[1] when the command returns
                            // only one table throws IndexOutOfRangeException, which becomes the
                            // general database-fetch error. This loop sits inside the row loop
                            // above, so it runs once for each row of the first table.
                            foreach (DataRow CompanyServiceCenter in empld.Tables[1].Rows)
                            {
                                //company and servicecenter must be filled before the mapped companies servicecentres data is fetched
                                if (  CompanyServiceCenter["Company"] != null && CompanyServiceCenter["Company"].ToString().Trim()!=string.Empty &&
                                    CompanyServiceCenter["ServiceCenter"] != null && CompanyServiceCenter["ServiceCenter"].ToString().Trim() != string.Empty)
                                {
                                    // The list is created only when the first pair that qualifies
                                    // is found, so MappedCompaniesServiceCenters stays null when
                                    // no row has both a company and a service center.
                                    if (employee.MappedCompaniesServiceCenters == null)
                                    {
                                        employee.MappedCompaniesServiceCenters = new System.Collections.Generic.List<CompanyServiceCenterPair>();
                                    }
                                    // Each qualifying pair costs one eXtend query.
                                    // GetEmployeeExtendDetails reads employee.ERPDataLang and
                                    // EmployeeNo, which were already set from the current row.
                                    DataSet ds = GetEmployeeExtendDetails(employee, CompanyServiceCenter["Company"].ToString().Trim(), CompanyServiceCenter["ServiceCenter"].ToString().Trim());
                                    //as User Map Profile instead of Company Map profile given in extend then need to check extend servicceentre for given company and servicecentre
                                    //if its found then that siervicecentre should be added to list if not found then default servicecentre should be there .
                                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                                    {
                                        // The third value is the eXtend service center from the
                                        // first returned row. For company "C1" and service center
                                        // "S1" with an ExtendServiceCenter of "X1", the pair is
                                        // ("C1", "S1", "X1").
                                        employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(CompanyServiceCenter["Company"].ToString().Trim(), CompanyServiceCenter["ServiceCenter"].ToString().Trim(), ds.Tables[0].Rows[0]["ExtendServiceCenter"].ToString().Trim()));
                                    }
                                    else
                                    {
                                        // When eXtend returns no row, the pair uses its own
                                        // service center for the third value, as in ("C1", "S1",
                                        // "S1").
                                        employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(CompanyServiceCenter["Company"].ToString().Trim(), CompanyServiceCenter["ServiceCenter"].ToString().Trim(), CompanyServiceCenter["ServiceCenter"].ToString().Trim()));
                                    }
                                    // Meal-break settings are read from every pair that eXtend
                                    // found, so when several pairs match, the last one decides the
                                    // employee's values.
                                    if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.AutoMealBreak) && ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                                    {
                                        string strAutoMealStartTime = string.Empty;
                                        string strAutoMealEndTime = string.Empty;
                                        employee.AutoMealBreakEnabled = Convert.ToBoolean(ds.Tables[0].Rows[0]["AutoMealBreakEnabled"]);
                                        if (ds.Tables[0].Rows[0]["AutoMealBreakStartTime"] != DBNull.Value && Convert.ToString(ds.Tables[0].Rows[0]["AutoMealBreakStartTime"]) != string.Empty)
                                        {
                                            // The stored time is a number of up to four digits in
                                            // hhmm form. For example 930 is padded to "0930",
                                            // split into "09:" and "30:00", and gives "09:30:00",
                                            // which Convert.ToDateTime turns into today's date at
                                            // 09:30.
                                            strAutoMealStartTime = Convert.ToString(ds.Tables[0].Rows[0]["AutoMealBreakStartTime"]).PadLeft(4, '0').Substring(0, 2) + ":";
                                            strAutoMealStartTime += Convert.ToString(ds.Tables[0].Rows[0]["AutoMealBreakStartTime"]).PadLeft(4, '0').Substring(2, 2) + ":00";
                                            employee.AutoMealBreakStartTime = Convert.ToDateTime(strAutoMealStartTime);
                                        }
                                        if (ds.Tables[0].Rows[0]["AutoMealBreakEndTime"] != DBNull.Value && Convert.ToString(ds.Tables[0].Rows[0]["AutoMealBreakEndTime"]) != string.Empty)
                                        {
                                            strAutoMealEndTime = Convert.ToString(ds.Tables[0].Rows[0]["AutoMealBreakEndTime"]).PadLeft(4, '0').Substring(0, 2) + ":";
                                            strAutoMealEndTime += Convert.ToString(ds.Tables[0].Rows[0]["AutoMealBreakEndTime"]).PadLeft(4, '0').Substring(2, 2) + ":00";
                                            employee.AutoMealBreakEndTime = Convert.ToDateTime(strAutoMealEndTime);
                                            // An end earlier than the start is treated as a break
                                            // that runs past midnight. For a start of 2300 and an
                                            // end of 0030, the end moves to 00:30 on the next day,
                                            // so the break lasts 90 minutes.
                                            if (employee.AutoMealBreakEndTime < employee.AutoMealBreakStartTime)
                                            {
                                                //AutoMealBreakEndTime is lesser than AutoMealBreakStartTime indicates crossoverday
                                                employee.AutoMealBreakEndTime = employee.AutoMealBreakEndTime.AddDays(1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException IOException)
            {
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - employeeid:" + Convert.ToString(employeeid) + Environment.NewLine + "servicecenter:" + applicationServiceCenter;
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", IOException.Message, IOException.StackTrace);

                // Only an IndexOutOfRangeException raised by the DataTableCollection indexer,
                // which means a result table is missing, is replaced by a general exception. Any
                // other IndexOutOfRangeException is rethrown unchanged.
                if (IOException.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - employeeid:" + Convert.ToString(employeeid) + Environment.NewLine + "servicecenter:" + applicationServiceCenter;
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", ex.Message, ex.StackTrace);
                throw;
            }

            // This is reached only when no exception was thrown, because both catch blocks always
            // throw.
            return employee;
        }


        /// <summary>
        /// To Get the TechnicianID of employee
        /// </summary>
        /// <param name="EmpNo"></param>
        /// <param name="Company"></param>
        /// <param name="applicationServiceCenter"></param>
        /// <returns></returns>
        public int GetTechnicianID(String EmpNo, string Company, string applicationServiceCenter)
        {
            string strParameter = String.Empty;
            string strMethodName = strClassName + ".GetTechnicianID";
            // -1 is the result when no technician id is found: a null DataSet, no tables, no rows,
            // or a TechnicianID that converts to an empty string, which includes DBNull.
            int intTechId = -1;
            DataSet empDetails = new DataSet();
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo);
                if (isLogEnabled)
                {
                    strParameter = "Parameters - EmpNo:" + Convert.ToString(EmpNo) + Environment.NewLine + "company:" + Company + Environment.NewLine + "servicecenter:" + applicationServiceCenter;
                    LogUtility.AddLogDetails(EmpNo, strMethodName, LoggingConstants.MSG_METHOD_START, strParameter);
                }

                SqlParameter[] sqlparam = new SqlParameter[3];
                sqlparam[0] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmpNo);
                sqlparam[1] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                sqlparam[2] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, applicationServiceCenter);


                // The technician is looked up in the application's own database by employee
                // number, company and service center. Only the first row is read.
                empDetails = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GetTechnicianID, sqlparam);
                if (empDetails != null)
                {
                    if (empDetails.Tables.Count > 0)
                    {
                        // A value that is not empty but is not numeric makes Convert.ToInt32
                        // throw, and the general catch logs and rethrows it.
                        if (empDetails.Tables[0].Rows.Count > 0 && Convert.ToString(empDetails.Tables[0].Rows[0]["TechnicianID"]) != "")
                        {
                            intTechId = Convert.ToInt32(empDetails.Tables[0].Rows[0]["TechnicianID"]);
                        }
                    }
                }

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(EmpNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException IOException)
            {
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters Company: " + Company + ", ServiceCenter: " + applicationServiceCenter + ", EmpNo: " + Convert.ToString(EmpNo);
                }
                LogUtility.AddLogDetails(EmpNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", IOException.Message, IOException.StackTrace);

                if (IOException.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters Company: " + Company + ", ServiceCenter: " + applicationServiceCenter + ", EmpNo: " + Convert.ToString(EmpNo);
                }
                LogUtility.AddLogDetails(EmpNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", ex.Message, ex.StackTrace);
                throw;
            }

            return Convert.ToInt32(intTechId);
        }


        /// <summary>
        /// Delete Access Token from DB
        /// </summary>
        /// <param name="EmpNo"></param>
        /// <param name="loggedInEmp"></param>
        public int DeleteAccessToken(String EmpNo, string loggedInEmp)
        {
            // rowsDeleted is definitely assigned when the method returns, because every catch path
            // ends by throwing.
            string strParameter = String.Empty;
            string strMethodName = strClassName + ".DeleteAccessToken";
            int rowsDeleted;

            try
            {
                // Both the trace decision and the log entries are keyed to loggedInEmp, the
                // caller, not to the EmpNo whose token is deleted; EmpNo appears only in the
                // parameter text.
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmp);
                if (isLogEnabled)
                {
                    strParameter = "Parameters - EmpNo:" + Convert.ToString(EmpNo) + Environment.NewLine;
                    LogUtility.AddLogDetails(loggedInEmp, strMethodName, LoggingConstants.MSG_METHOD_START, strParameter);
                }

                SqlParameter[] sqlparam = new SqlParameter[1];
                sqlparam[0] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmpNo);

                // ExecuteNonQuery returns the number of affected rows that the command reports,
                // and that count is returned to the caller unchanged, so 0 means nothing matched
                // EmpNo.
                rowsDeleted = SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.DeleteAccessToken, sqlparam);


                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(loggedInEmp, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException IOException)
            {
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - EmpNo:" + Convert.ToString(EmpNo) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(loggedInEmp, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", IOException.Message, IOException.StackTrace);

                if (IOException.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - EmpNo:" + Convert.ToString(EmpNo) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(loggedInEmp, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", ex.Message, ex.StackTrace);
                throw;
            }
            return rowsDeleted;
        }

        public void GetEmployeeDetailsFromeXtend(Employee employee, string company, string servicecenter)
        {
            // This method writes into the Employee passed in and returns nothing. It needs
            // employee to be non-null, and when MaintainExtendShift is on it also needs
            // employee.CurrentShift to be set.
            string strParameter = String.Empty;
            string strMethodName = strClassName + ".GetEmployeeDetailsFromeXtend";
             
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isLogEnabled)
                {
                    strParameter = "Parameters - EmpNo:" + Convert.ToString(employee.EmployeeNo) + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strParameter);
                }
                // An empty or null ERPDataLang falls back to "en_US". Any other language switches
                // to the multi-language command; for example "de_DE" selects
                // EMPLOYEE_GET_TEMPORARY_ML.
                string @DLCode = string.IsNullOrEmpty(employee.ERPDataLang) ? "en_US" : employee.ERPDataLang;
                // Based on the value of @DLCode to read the Multi Language column or Others 
                string instruction =
                @DLCode != "en_US" ?
                    LocalDBProperties.EMPLOYEE_GET_TEMPORARY_ML : LocalDBProperties.EMPLOYEE_GET_TEMPORARY;

                SqlParameter[] sqlparam = new SqlParameter[5];
                sqlparam[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                sqlparam[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                sqlparam[2] = new SqlParameter(LocalDBProperties.Param_employeeno, employee.EmployeeNo);
                // The current date sent to eXtend is the present UTC time converted by
                // CurrentContext.GetLocaltime for this employee, company and service center, not
                // the server's local clock.
                sqlparam[3] = new SqlParameter(LocalDBProperties.Param_currentdate, CurrentContext.GetLocaltime(DateTime.UtcNow, employee.EmployeeNo, company, servicecenter));
                sqlparam[4] = new SqlParameter(LocalDBProperties.Param_DLCode, @DLCode);

                // This query runs against the eXtend database, not the application's database used
                // by GetEmployeeDetails.
                DataSet dsEmployee = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, instruction, sqlparam);

                // A DataSet with no tables throws IndexOutOfRangeException on Tables[0], which the
                // first catch block turns into the general database-fetch error. With no rows, the
                // employee is left unchanged.
                if (dsEmployee != null && dsEmployee.Tables[0].Rows.Count > 0)
                {
                    // Each row overwrites the same fields, so when several rows come back, the
                    // last one wins.
                    foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                    {
                        employee.EmployeeName = dr["EmployeeName"].ToString();
                        employee.EmployeeForeman = dr["Foreman"].ToString();
                        employee.EmployeeForemanName = dr["ForemanName"].ToString();
                        employee.ExtendServiceCenter = dr["ExtendServiceCenter"].ToString().Trim();
                        employee.ExtendStatus = Convert.ToBoolean(dr["ExtendStatus"]);
                        // Only a value of exactly 1 marks the employee as non-service; 0, 2 or any
                        // other number gives false.
                        employee.IsNonService = Convert.ToInt32(dr["IsNonService"]) == 1 ? true : false;


                        // The shift values from eXtend are applied only when the
                        // MaintainExtendShift setting converts to true. They replace the shift
                        // name and times set by GetEmployeeDetails.
                        if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                        {
                            employee.EmployeeShift = dr["ExtendShiftName"].ToString().Trim();

                            // Shift times are stored as hhmm numbers. For example 800 is padded to
                            // "0800" and becomes "08:00" after Insert(2, ":"), which gives today's
                            // date at 08:00.
                            employee.CurrentShift.ShiftStart = Convert.ToDateTime(dr["ShiftStartTime"].ToString().Trim().PadLeft(4, '0').Insert(2, ":"));
                            // An end hour of 24 or more cannot be parsed as a clock time, so it is
                            // capped at "23:59". For example 2400 gives 23:59, while 1730 gives
                            // "17:30".
                            employee.CurrentShift.ShiftEnd = Convert.ToDateTime(Convert.ToInt32(dr["ShiftEndTime"].ToString().Trim().PadLeft(4, '0').Substring(0, 2)) >= 24 ? "23:59" : dr["ShiftEndTime"].ToString().Trim().PadLeft(4, '0').Insert(2, ":"));
                            employee.CurrentShift.ShiftName = dr["ExtendShiftName"].ToString().Trim();
                        }

                        // The same hhmm conversion as in GetEmployeeDetails is used here, for
                        // example 1230 becomes 12:30:00. This block has no step that moves an
                        // early end time to the next day.
                        if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.AutoMealBreak))
                        {
                            string strAutoMealStartTime = string.Empty;
                            string strAutoMealEndTime = string.Empty;
                            employee.AutoMealBreakEnabled = Convert.ToBoolean(dr["AutoMealBreakEnabled"]);
                            if (dr["AutoMealBreakStartTime"] != DBNull.Value && Convert.ToString(dr["AutoMealBreakStartTime"]) != string.Empty)
                            {
                                strAutoMealStartTime = Convert.ToString(dr["AutoMealBreakStartTime"]).PadLeft(4, '0').Substring(0, 2) + ":";
                                strAutoMealStartTime += Convert.ToString(dr["AutoMealBreakStartTime"]).PadLeft(4, '0').Substring(2, 2) + ":00";
                                employee.AutoMealBreakStartTime = Convert.ToDateTime(strAutoMealStartTime);
                            }
                            if (dr["AutoMealBreakEndTime"] != DBNull.Value && Convert.ToString(dr["AutoMealBreakEndTime"]) != string.Empty)
                            {
                                strAutoMealEndTime = Convert.ToString(dr["AutoMealBreakEndTime"]).PadLeft(4, '0').Substring(0, 2) + ":";
                                strAutoMealEndTime += Convert.ToString(dr["AutoMealBreakEndTime"]).PadLeft(4, '0').Substring(2, 2) + ":00";
                                employee.AutoMealBreakEndTime = Convert.ToDateTime(strAutoMealEndTime);
                            }
                        }
                        // The five premium codes and the foreman email are copied as text, so
                        // DBNull values become empty strings.
                        employee.PremiumCode1 = dr["PremiumCode1"].ToString();
                        employee.PremiumCode2 = dr["PremiumCode2"].ToString();
                        employee.PremiumCode3 = dr["PremiumCode3"].ToString();
                        employee.PremiumCode4 = dr["PremiumCode4"].ToString();
                        employee.PremiumCode5 = dr["PremiumCode5"].ToString();
                        employee.ForemanEmail = dr["ForemanEmail"].ToString();
                    }
                }

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException IOException)
            {
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters Company: " + company + ", ServiceCenter: " + servicecenter + ", EmpNo: " + Convert.ToString(employee.EmployeeNo);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", IOException.Message, IOException.StackTrace);

                if (IOException.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters Company: " + company + ", ServiceCenter: " + servicecenter + ", EmpNo: " + Convert.ToString(employee.EmployeeNo);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        public DataSet GetEmployeeExtendDetails(Employee employee, string company, string servicecenter)
        {
            // The raw DataSet is returned without being parsed. GetEmployeeDetails reads
            // ExtendServiceCenter and the meal-break columns from its first table. The log entries
            // carry the name GetEmployeeDetailsFromeXtend.
            DataSet ds = null;
            string strParameter = string.Empty;
            string strMethodName = strClassName + ".GetEmployeeDetailsFromeXtend";
            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isLogEnabled)
                {
                    strParameter = "Parameters - employeno:" + employee.EmployeeNo + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + company;
                    LogUtility.AddLogDetails(employee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strParameter);
                }

                // The language is chosen the same way as in GetEmployeeDetailsFromeXtend: an empty
                // ERPDataLang becomes "en_US", and any other code selects EMPLOYEE_GET_ML instead
                // of EMPLOYEE_GET_EXTEND.
                string @DLCode = string.IsNullOrEmpty(employee.ERPDataLang) ? "en_US" : employee.ERPDataLang;
                // Based on the value of @DLCode to read the Multi Language column or Others 
                string instruction =
                @DLCode != "en_US" ?
                    LocalDBProperties.EMPLOYEE_GET_ML : LocalDBProperties.EMPLOYEE_GET_EXTEND;

                SqlParameter[] sqlparam = new SqlParameter[4];
                sqlparam[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                sqlparam[1] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                sqlparam[2] = new SqlParameter(LocalDBProperties.Param_employeeno, employee.EmployeeNo);
                sqlparam[3] = new SqlParameter(LocalDBProperties.Param_DLCode, @DLCode);

                // No current date is sent here, unlike the temporary query, so this command is
                // keyed only by service center, company, employee number and language.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, instruction, sqlparam);

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - employeeid:" + Convert.ToString(employee.EmployeeNo) + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Callers must check for null and for empty tables themselves, as GetEmployeeDetails
            // does before it reads any row.
            return ds;
        }
        public DataSet GetEmployeeShift(int employeeid, DateTime workdate, string employeeNo)
        {
            // Returns the shift DataSet for one employee and work date from the application's
            // database. The caller parses it.
            string strParameter = String.Empty;
            string strMethodName = strClassName + ".GetEmployeeShift";
            DataSet employeeShiftDS = null;

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLogEnabled)
                {
                    strParameter = "Parameters - employeid:" + employeeNo + Environment.NewLine + "workdate:" + workdate.ToString();
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strParameter);
                }

                SqlParameter[] sqlparam = new SqlParameter[3];
                sqlparam[0] = new SqlParameter(LocalDBProperties.Param_employeeid, employeeid);
                sqlparam[1] = new SqlParameter(LocalDBProperties.Param_shiftdate, workdate);
                // The active flag is always sent as true, so only active shift records are
                // requested.
                sqlparam[2] = new SqlParameter(LocalDBProperties.Param_isactive, true);

                // employeeNo is used only to decide on logging and to write log entries; the query
                // itself is keyed by the numeric employee id and the date.
                employeeShiftDS = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.EMPLOYEE_GET_SHIFT, sqlparam);

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - employeid:" + employeeNo + Environment.NewLine + "workdate:" + workdate.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", ex.Message, ex.StackTrace);
                throw;
            }

            return employeeShiftDS;
        }
        public DataSet GetEmployeeShiftFromExtend(string servicecenter, string companyname, string employeeno, DateTime selectedDate)
        {
            // Reads the employee's shift for a chosen date from the eXtend database and returns
            // the DataSet unparsed.
            string strParameter = String.Empty;
            string strMethodName = strClassName + ".GetEmployeeShiftFromExtend";
            DataSet employeeShiftDS = null;

            try
            {
                bool isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (isLogEnabled)
                {
                    // servicecenter and companyname must not be null when this parameter text is
                    // built, because ToString is called on them directly. The catch block builds
                    // the same text when strParameter is still empty.
                    strParameter = "Parameters - servicecenter:" + servicecenter.ToString() + Environment.NewLine + "companyname:" + companyname.ToString() + Environment.NewLine + "companyname:" + employeeno + Environment.NewLine + "selectedDate:" + selectedDate.ToString();
                    LogUtility.AddLogDetails(employeeno, strMethodName, LoggingConstants.MSG_METHOD_START, strParameter);
                }

                
                SqlParameter[] sqlparam = new SqlParameter[4];
                sqlparam[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter);
                sqlparam[1] = new SqlParameter(LocalDBProperties.Param_companyname, companyname);
                sqlparam[2] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                sqlparam[3] = new SqlParameter(LocalDBProperties.Param_currentdate, selectedDate);

                // selectedDate is sent as it is under the current-date parameter, with no
                // conversion through CurrentContext, unlike the query in
                // GetEmployeeDetailsFromeXtend.
                employeeShiftDS = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.EMPLOYEE_SHIFT_GET, sqlparam);
                
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeno, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                //log writing
                if (strParameter == string.Empty)
                {
                    strParameter = "Parameters - servicecenter:" + servicecenter.ToString() + Environment.NewLine + "companyname:" + companyname.ToString() + Environment.NewLine + "companyname:" + employeeno + Environment.NewLine + "selectedDate:" + selectedDate.ToString();
                }
                LogUtility.AddLogDetails(employeeno, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameter, "", ex.Message, ex.StackTrace);
                throw;
            }

            return employeeShiftDS;
        }
    }
}

/*
 * Reads and writes shifts and their breaks in two SQL Server databases, one reached through the
 * pribeVik connection string and one through the eXtend connection string, by running stored
 * procedures named in LocalDBProperties through SqlHelper. pribeVik readers take stored date-time
 * values and convert them to the employee's local time with Settings.CurrentContext.GetLocaltime.
 * eXtend readers take times as HHMM text, pad it to four digits and turn it into "hh:mm:ss" before
 * parsing; writers turn TimeSpan values back into HHMM. Readers map rows of the first result table
 * into Shift or Break arrays and return null when there is nothing to map; GetMasterShifts returns
 * an empty array instead. Catch blocks share one pattern: build a parameter summary if none
 * exists, log it through LogUtility, then rethrow.
 */
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using pribeVik.Common.Core;
using Break = pribeVik.OrganisationManager.DataContracts.Break;

namespace pribeVik.OrganisationManagerDAL
{
    /// <summary>
    /// Keeps no state between calls apart from the ClassName label, so calls do not depend on one
    /// another or on their order. Each method builds its own SqlParameter array and makes exactly
    /// one SqlHelper call.
    /// </summary>
    public class ShiftDAL
    {
        /// <summary>
        /// Prefixed to each method name to form the label written with log entries, for example
        /// "ShiftDAL.GetAllShifts".
        /// </summary>
        private string ClassName = "ShiftDAL";

        /// <summary>
        /// To get all shift details based on values -/ servicecenter ,
        /// </summary>
        /// <param name="servicecenter"></param>
        /// <returns></returns>
        public Shift[] GetAllShifts(string servicecenter, Employee employee)
        {
            // Stays empty unless trace logging fills it; the catch blocks test for empty and only
            // then build their own summary, so a traced call logs the trace text instead.
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetAllShifts";
            // Stays null when SqlHelper returns no DataSet or a DataSet with no tables, so callers
            // see null for those cases as well as for an empty table.
            Shift[] shiftlist = null;
            try
            {
                // Tracing happens only when logging is switched on globally and LogUtility selects
                // this employee number, so most calls skip both trace entries.
                bool tracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (tracelog)
                {
                    parameters = "Parameters - servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails((employee.EmployeeNo), methodNameWithinClass, LoggingConstants.MSG_METHOD_START, parameters);
                }

                // The service center is the only filter; the employee is used for logging and for
                // time conversion, not for selecting rows.
                SqlParameter[] parameter = new SqlParameter[1] {
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter)
                };

                // Runs against the pribeVik database, where start and end times come back as
                // values Convert.ToDateTime can read directly.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.SHIFT_GETALL, parameter);
                if (result != null && result.Tables.Count > 0)
                {
                    // An empty table returns null at once, which also skips the end-of-method
                    // trace entry further down.
                    if (result.Tables[0].Rows.Count <= 0)
                    {
                        return null;
                    }
                    // The array is sized from the row count and index moves in step with the
                    // foreach, so each row fills exactly one slot.
                    shiftlist = new Shift[result.Tables[0].Rows.Count];
                    int index = 0;
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        // The Shift is created with the requested service center;
                        // ServiceCentername is then set separately from the row's own column.
                        shiftlist[index] = new Shift(servicecenter);
                        shiftlist[index].ShiftID = Convert.ToInt32(row["ShiftId"]);
                        shiftlist[index].ShiftName = row["ShiftName"].ToString();

                        // The stored time is passed with the employee's number, company, service
                        // center and time zone to GetLocaltime, so the same shift shows different
                        // clock times for employees in different zones. DataTable looks up column
                        // names case-insensitively when no exact match exists, which is how
                        // "STartTime" resolves.
                        shiftlist[index].ShiftStart = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["STartTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        shiftlist[index].ShiftEnd = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["EndTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        //ShiftEnd NOT can be less than ShiftStart.
                        if (shiftlist[index].ShiftEnd < shiftlist[index].ShiftStart)
                        {
                            // Treats the shift as running past midnight: a 22:00 start with a
                            // 06:00 end moves the end to 06:00 on the following day, giving an
                            // eight-hour shift instead of a negative one.
                            shiftlist[index].ShiftEnd = shiftlist[index].ShiftEnd.AddDays(1);
                        }

                        // ToString turns a DBNull column into an empty string rather than
                        // throwing.
                        shiftlist[index].ServiceCentername = (string)row["ServiceCenter"].ToString();
                        index++;
                    }
                }

                // Reached only when the method did not return early, so a traced call that found
                // no rows has a start entry with no matching end entry.
                if (tracelog)
                {
                    LogUtility.AddLogDetails((employee.EmployeeNo), methodNameWithinClass, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // Without tracing the summary is empty here, so a one-line summary with the
                // service center and employee number is built for the log.
                if (parameters == string.Empty)
                {
                    parameters = "ServiceCenter: " + servicecenter + ", EmployeeNo: " + employee.EmployeeNo;
                }
                LogUtility.AddLogDetails((employee.EmployeeNo), methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Checks whether the failure came from the Tables indexer of the DataSet; in that
                // case the caller receives a plain Exception with a generic message, and the
                // original type and stack survive only in the log entry above.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                // Any other IndexOutOfRangeException, such as one raised while filling the array,
                // is rethrown with its original stack.
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "ServiceCenter: " + servicecenter + ", EmployeeNo: " + employee.EmployeeNo;
                }
                // All other failures are logged under the employee's number and rethrown
                // unchanged.
                LogUtility.AddLogDetails((employee.EmployeeNo), methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Holds the filled array, or null if SqlHelper returned no DataSet or no table.
            return shiftlist;
        }

        /// <summary>
        /// To get all shift details based on values -/ servicecenter ,
        /// </summary>
        /// <param name="servicecenter"></param>
        /// <returns></returns>
        public Shift[] GetAllShiftsFromExtend(string servicecenter, string company)
        {
            // Null is returned for no DataSet, no table, or an empty table.
            Shift[] shiftlist = null;
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetAllShiftsFromExtend";
            try
            {
                // Filters by service center and company name; this method takes no Employee, so it
                // neither traces nor converts to local time.
                SqlParameter[] parameter = new SqlParameter[2] {
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter),
                    new SqlParameter(LocalDBProperties.Param_companyname, company),
                };

                // Runs against the eXtend database, where times come back as HHMM numbers or text
                // rather than date-time values.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                       LocalDBProperties.SHIFT_GETALL_EXTEND, parameter);
                if (result != null && result.Tables.Count > 0)
                {
                    // An empty table returns null immediately, as in GetAllShifts.
                    if (result.Tables[0].Rows.Count <= 0)
                    {
                        return null;
                    }
                    shiftlist = new Shift[result.Tables[0].Rows.Count];
                    int index = 0;

                    // Declared once outside the loop and overwritten for each row before use, so
                    // no value carries over from one row to the next.
                    string sstarttime = string.Empty;
                    string estarttime = string.Empty;
                    string format = string.Empty;
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        shiftlist[index] = new Shift(servicecenter);

                        // A ShiftID that is not numeric text becomes 0, so one bad row does not
                        // stop the whole list; a DBNull value raises InvalidCastException instead,
                        // which this inner catch does not handle, so the general catch below logs
                        // it and rethrows.
                        try
                        {
                            shiftlist[index].ShiftID = Convert.ToInt32(row["ShiftID"]);
                        }
                        catch (FormatException)
                        {
                            shiftlist[index].ShiftID = 0;
                        }

                        // The name is built from the raw ShiftID text, for example "Shift 7", and
                        // keeps that text even when the numeric ID fell back to 0.
                        // UpdateShiftInExtend removes the first five characters of such a name to
                        // recover the ID text.
                        shiftlist[index].ShiftName = "Shift " + row["ShiftID"].ToString();

                        // The value is padded to four digits and its first two digits are read as
                        // the hour. "2400" gives hour 24, which Convert.ToDateTime cannot parse,
                        // so it becomes 23:59:00. Non-numeric hour digits throw FormatException
                        // here, which the general catch logs and rethrows.
                        if (Convert.ToInt32(row["StartTime"].ToString().PadLeft(4, '0').Substring(0, 2)) >= 24)
                        {
                            sstarttime = "23:59:00";
                        }
                        else
                        {
                            // Worked example: "930" pads to "0930", becomes "09:" and then
                            // "09:30:00". Minutes are not range-checked, so "0875" yields
                            // "08:75:00" and the parse below throws. Text longer than four
                            // characters keeps only its first four digits.
                            sstarttime = row["StartTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                            sstarttime = sstarttime + row["StartTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                        }


                        // The end time follows the same rule, so an end of 2400 is read as
                        // 23:59:00.
                        if (Convert.ToInt32(row["EndTime"].ToString().PadLeft(4, '0').Substring(0, 2)) >= 24)
                        {
                            estarttime = "23:59:00";
                        }
                        else
                        {
                            estarttime = row["EndTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                            estarttime = estarttime + row["EndTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                        }

                        // Convert.ToDateTime on a time-only string gives that clock time on the
                        // current date; the value is not converted to any employee's local time.
                        shiftlist[index].ShiftStart = Convert.ToDateTime(sstarttime);
                        shiftlist[index].ShiftEnd = Convert.ToDateTime(estarttime);

                        //ShiftEnd NOT can be less than ShiftStart.
                        if (shiftlist[index].ShiftEnd < shiftlist[index].ShiftStart)
                        {
                            // With a 2200 start and a 0600 end, the end moves to 06:00 the next
                            // day. With a 2400 end clamped to 23:59, the end stays on the same
                            // day.
                            shiftlist[index].ShiftEnd = shiftlist[index].ShiftEnd.AddDays(1);
                        }

                        // The service center comes from the row, while the constructor received
                        // the requested one.
                        shiftlist[index].ServiceCentername = (string)row["ServiceCenter"].ToString();
                        index++;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    // This method never sets a summary earlier, so the catch always builds one
                    // with the service center and company.
                    parameters = "Parameters - " + "ServiceCenter: " + servicecenter +
                    ", Company: " + company;
                }
                // No Employee is available, so the entry is logged under the literal user
                // "employee".
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    // Failures from the Tables indexer are replaced by the generic fetch error;
                    // other index errors are rethrown below with their original stack.
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "ServiceCenter: " + servicecenter +
                    ", Company: " + company;
                }
                // Other failures are logged with the same service center and company summary and
                // rethrown unchanged.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            return shiftlist;
        }

        /// <summary>
        /// To get all shift details based on values - shiftid, shiftname and / servicecenter
        /// </summary>
        /// <param name="shiftid"></param>
        /// <param name="shiftname"></param>
        /// <param name="servicecenter"></param>
        /// <returns></returns>
        public Shift[] GetShiftDetails(int shiftid, string shiftname, string servicecenter, Employee employee)
        {
            // Filled only by trace logging; the IndexOutOfRangeException catch reuses that
            // multi-line text if it exists.
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetShiftDetails";
            Shift[] shiftlist = null;

            try
            {
                // Tracing needs both the global switch and this employee being selected; only a
                // start entry is written, with no end entry.
                bool tracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (tracelog)
                {
                    // Each value goes on its own line in the trace entry.
                    parameters = "Parameters - shiftid:" + shiftid.ToString() + Environment.NewLine + "shiftname:" + shiftname + Environment.NewLine +
                        "servicecenter:" + servicecenter;

                    LogUtility.AddLogDetails((employee.EmployeeNo), methodNameWithinClass, LoggingConstants.MSG_METHOD_START, parameters);
                }

                // Sends all three filters; how an ID, a name and a center combine to select rows
                // is decided by the procedure.
                SqlParameter[] parameter = new SqlParameter[3] {
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid),
                    new SqlParameter(LocalDBProperties.Param_shiftname, shiftname),
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter)
                };

                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.SHIFT_GET, parameter);
                // Unlike GetAllShifts, an empty table does not return early; shiftlist simply
                // stays null.
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    shiftlist = new Shift[result.Tables[0].Rows.Count];
                    int index = 0;
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        // The requested service center goes to the constructor; ServiceCentername
                        // is overwritten from the row below.
                        shiftlist[index] = new Shift(servicecenter);
                        shiftlist[index].ShiftID = Convert.ToInt32(row["ShiftId"]);
                        shiftlist[index].ShiftName = row["ShiftName"].ToString();

                        // Both times are converted to the employee's local time exactly as in
                        // GetAllShifts.
                        shiftlist[index].ShiftStart = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["STartTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        shiftlist[index].ShiftEnd = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["EndTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        //ShiftEnd NOT can be less than ShiftStart.
                        if (shiftlist[index].ShiftEnd < shiftlist[index].ShiftStart)
                        {
                            // Example: 20:00 to 04:00 moves the end to 04:00 the next day, giving
                            // eight hours.
                            shiftlist[index].ShiftEnd = shiftlist[index].ShiftEnd.AddDays(1);
                        }

                        shiftlist[index].ServiceCentername = (string)row["ServiceCenter"].ToString();
                        index++;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    // Without tracing, a single-line summary of the three filters is built for the
                    // log.
                    parameters = "Parameters - " + "shiftid:" + shiftid.ToString() + " ,shiftname:" + shiftname + " ,servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails((employee.EmployeeNo), methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // A failure in the Tables indexer becomes the generic fetch error; other index
                // errors are rethrown below.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception)
            {
                // Other exceptions are rethrown as they are, with no log entry written here.
                throw;
            }

            return shiftlist;
        }

        /// <summary>
        /// To get all shift details based on values - shiftid, shiftname and / servicecenter
        /// </summary>
        /// <param name="shiftid"></param>
        /// <param name="shiftname"></param>
        /// <param name="servicecenter"></param>
        /// <returns></returns>
        public Shift[] GetShiftDetails(int shiftid, string shiftname, string servicecenter, string companyname, Employee employee)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetShiftDetails";
            // Null is returned when there is no DataSet, no table, or no rows.
            Shift[] shiftlist = null;
            try
            {
                // The eXtend variant adds the company name to the three filters used by the
                // pribeVik overload.
                SqlParameter[] parameter = new SqlParameter[4] {
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid),
                    new SqlParameter(LocalDBProperties.Param_shiftname, shiftname),
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter),
                    new SqlParameter(LocalDBProperties.Param_companyname, companyname)
                };

                // Reads from eXtend, so the times arrive as HHMM values and are reformatted below.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                       LocalDBProperties.SHIFT_GET_EXTEND, parameter);
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    shiftlist = new Shift[result.Tables[0].Rows.Count];
                    int index = 0;

                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        // Declared inside the loop, so each row builds its own time strings.
                        string sstarttime, estarttime;
                        shiftlist[index] = new Shift(servicecenter);
                        // There is no FormatException guard here as there is in
                        // GetAllShiftsFromExtend, so a non-numeric ID ends the whole call through
                        // the general catch.
                        shiftlist[index].ShiftID = Convert.ToInt32(row["ShiftId"]);
                        shiftlist[index].ShiftName = row["ShiftName"].ToString();

                        // HHMM text gets a colon after two digits: 800 pads to "0800" and becomes
                        // "08:00:00". As in GetAllShiftsFromExtend, an hour of 24 or more is
                        // clamped to "23:59:00" because Convert.ToDateTime rejects hour 24.
                        sstarttime = Convert.ToInt32(row["STartTime"].ToString().PadLeft(4, '0').Substring(0, 2)) >= 24 ? "23:59:00" : row["STartTime"].ToString().PadLeft(4, '0').Insert(2, ":") + ":00";
                        estarttime = Convert.ToInt32(row["EndTime"].ToString().PadLeft(4, '0').Substring(0, 2)) >= 24 ? "23:59:00" : row["EndTime"].ToString().PadLeft(4, '0').Insert(2, ":") + ":00";

                        // After HHMM parsing puts the time on the current date, it is converted to
                        // the employee's local time. GetAllShiftsFromExtend skips this step, so
                        // the two eXtend readers can return different clock times for the same
                        // row.
                        shiftlist[index].ShiftStart = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(sstarttime), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        shiftlist[index].ShiftEnd = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(estarttime), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        //ShiftEnd NOT can be less than ShiftStart.
                        if (shiftlist[index].ShiftEnd < shiftlist[index].ShiftStart)
                        {
                            // Same overnight rule: a 23:00 start with a 07:00 end moves the end to
                            // 07:00 the next day.
                            shiftlist[index].ShiftEnd = shiftlist[index].ShiftEnd.AddDays(1);
                        }

                        // The service center comes from the row rather than from the request.
                        shiftlist[index].ServiceCentername = (string)row["ServiceCenter"].ToString();
                        index++;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    // The summary includes the company name as well as the three filters used by
                    // the pribeVik overload.
                    parameters = "Parameters - " + "shiftid: " + shiftid.ToString() + ", shiftname: " + shiftname + ", servicecenter: "
                        + servicecenter + ", Companyname: " + companyname;
                }
                // Logged under the employee's number; a Tables indexer failure becomes the generic
                // fetch error below.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftid: " + shiftid.ToString() + ", shiftname: " + shiftname + ", servicecenter: "
                        + servicecenter + ", Companyname: " + companyname;
                }
                // Other failures are logged with the same summary and rethrown unchanged.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            return shiftlist;
        }

        /// <summary>
        /// To insert shiftdetails 
        /// </summary>
        /// <param name="shiftid"></param>
        /// <param name="shiftname"></param>
        /// <param name="shiftstart"></param>
        /// <param name="shiftend"></param>
        /// <param name="servicecenter"></param>
        public int InsertShift(int shiftid, string shiftname, TimeSpan shiftstart, TimeSpan shiftend, string servicecenter)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".InsertShift";
            // Stays -1 when the procedure returns a table with no rows, so callers can tell that
            // no ID came back.
            int shiftidout = -1;
            try
            {
                // TimeSpan.ToString produces "hh:mm:ss" text, for example 08:30:00, so the times
                // reach the procedure as strings; the deleted flag is always sent as false.
                SqlParameter[] parameter = new SqlParameter[6] {
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid),
                    new SqlParameter(LocalDBProperties.Param_shiftname, shiftname),
                    new SqlParameter(LocalDBProperties.Param_shiftstart, shiftstart.ToString()),
                    new SqlParameter(LocalDBProperties.Param_shiftend, shiftend.ToString()),
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter),
                    new SqlParameter(LocalDBProperties.Param_isdeleted, false)
                };

                // Runs the shift-save procedure on pribeVik and expects the resulting ID in its
                // first result table.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.SHIFT_SAVE, parameter);

                // Tables[0] is read without checking the table count. If the procedure returns no
                // table, the Tables indexer throws IndexOutOfRangeException, and the catch below
                // turns it into the generic fetch error.
                if (result != null && result.Tables[0].Rows.Count > 0)
                {
                    // The first column of the first row is taken as the shift ID; any further rows
                    // or columns are ignored.
                    shiftidout = Convert.ToInt32(result.Tables[0].Rows[0].ItemArray[0]);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    // The summary includes both times in TimeSpan text form.
                    parameters = "Parameters - " + "shiftid: " + shiftid.ToString() + ", shiftname: " + shiftname + ", shiftstart: "
                        + Convert.ToString(shiftstart) + ", shiftend: " + Convert.ToString(shiftend) + ", servicecenter: " + servicecenter;
                }
                // No Employee is passed to this method, so the literal "employee" is used as the
                // log user.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftid: " + shiftid.ToString() + ", shiftname: " + shiftname + ", shiftstart: "
                        + Convert.ToString(shiftstart) + ", shiftend: " + Convert.ToString(shiftend) + ", servicecenter: " + servicecenter;
                }
                // Other failures are rethrown unchanged.
                throw;
            }
            return shiftidout;
        }


        /// <summary>
        /// To update shiftdetails in eXtend
        /// </summary>
        /// <param name="shiftname"></param>
        /// <param name="shiftstart"></param>
        /// <param name="shiftend"></param>
        /// <param name="servicecenter"></param>
        public void UpdateShiftInExtend(string shiftname, TimeSpan shiftstart, TimeSpan shiftend, string servicecenter, string company)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".UpdateShiftInExtend";
            try
            {
                // The name loses its first five characters and is trimmed, so "Shift 3" becomes "
                // 3" and then "3", which reverses the naming used in GetAllShiftsFromExtend; a
                // name shorter than five characters throws ArgumentOutOfRangeException, which the
                // catch below logs and rethrows. Each TimeSpan keeps its first five characters
                // with the colon removed: 08:30:00 becomes "08:30" and then "0830". That only
                // yields HHMM for values under one day, because longer values start with a day
                // count.
                SqlParameter[] parameter = new SqlParameter[5] {
                    new SqlParameter(LocalDBProperties.Param_shiftname, shiftname.Remove(0,5).Trim()),
                    new SqlParameter(LocalDBProperties.Param_shiftstart, shiftstart.ToString().Remove(5).Trim().Replace(":","").Trim()),
                        new SqlParameter(LocalDBProperties.Param_shiftend, shiftend.ToString().Remove(5).Trim().Replace(":","").Trim()),
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter),
                    new SqlParameter(LocalDBProperties.Param_companyname, company)
                };

                // The returned DataSet is not read; only the side effect of the save procedure on
                // eXtend matters here.
                SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                       LocalDBProperties.SHIFT_SAVE_EXTEND, parameter);

            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // Both times are left out of the summary; it records the name exactly as
                    // passed in, before the first five characters are removed.
                    parameters = "Parameters - " + "shiftname: " + shiftname + " ,servicecenter: "
                        + servicecenter + " ,company: " + company;
                }
                // Logged under the literal "employee", then rethrown unchanged.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// To update the Shift details
        /// </summary>
        /// <param name="shiftid"></param>
        /// <param name="shiftname"></param>
        /// <param name="shiftstart"></param>
        /// <param name="shiftend"></param>
        /// <param name="servicecenter"></param>
        public void UpdateShift(string shiftid, string shiftname, string shiftstart, string shiftend, string servicecenter)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".UpdateShift";
            try
            {
                // Every value, including the ID and both times, is passed through as the caller's
                // string, so the caller decides their format.
                SqlParameter[] parameter = new SqlParameter[5] {
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid),
                    new SqlParameter(LocalDBProperties.Param_shiftname, shiftname),
                    new SqlParameter(LocalDBProperties.Param_shiftstart, shiftstart),
                    new SqlParameter(LocalDBProperties.Param_shiftend, shiftend),
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter)
                };

                // Uses ExecuteNonQuery on pribeVik, so no result is read back and the caller
                // cannot tell from here whether any row matched.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.SHIFT_UPDATE, parameter);

            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // The summary lists all five values in the order name, center, ID, start, end.
                    parameters = "Parameters - " + "shiftname: " + shiftname + " ,servicecenter: " + servicecenter + " ,shiftid: " + shiftid +
                        " ,shiftstart: " + shiftstart + " ,shiftend: " + shiftend;
                }
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// To delete the shift details
        /// </summary>
        /// <param name="shiftid"></param>
        public void DeleteShift(int shiftid)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".DeleteShift";
            try
            {
                // On pribeVik the shift is identified by its numeric ID alone.
                SqlParameter[] parameter = new SqlParameter[1] {
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid)
                };


                // No result is read back, so deleting an ID that does not exist raises no error
                // here.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.SHIFT_DELETE, parameter);
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // The failing shift ID is logged before the exception is rethrown.
                    parameters = "Parameters - " + " shiftid " + shiftid.ToString();
                }
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// To delete the shift details
        /// </summary>
        /// <param name="shiftname"></param>
        /// <param name="servicecenter"></param>
        public void DeleteShift(string shiftname, string servicecenter, string companyname)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".DeleteShift";
            try
            {
                // eXtend shifts are identified by name, service center and company; the name is
                // sent unchanged, without the five-character strip that UpdateShiftInExtend
                // applies.
                SqlParameter[] parameter = new SqlParameter[3] {
                    new SqlParameter(LocalDBProperties.Param_shiftname, shiftname),
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter),
                    new SqlParameter(LocalDBProperties.Param_companyname, companyname)
                };

                // Runs the eXtend delete procedure with ExecuteNonQuery, so nothing is read back.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.eXtendConnectionString,
                       LocalDBProperties.SHIFT_DELETE_EXTEND, parameter);
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // Logged with the three identifying values, then rethrown unchanged.
                    parameters = "Parameters - " + " shiftname " + shiftname + " ,servicecenter" + servicecenter + " ,companyname" + companyname;
                }
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// To get breaks of a shift
        /// </summary>
        /// <param name="shiftid"></param>
        /// <returns></returns>
        public Break[] GetAllBreaks(int shiftid, Employee employee)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetAllBreaks";
            // Stays null when there is no DataSet, no table, or no rows.
            Break[] blist = null;
            try
            {
                // Breaks are selected by shift ID alone.
                SqlParameter[] parameter = new SqlParameter[1] {
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid)
                };

                // Reads from pribeVik, where break times come back as date-time values.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.BREAK_GET_ALL, parameter);
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    // Sized from the row count, with index advancing once per row.
                    blist = new Break[result.Tables[0].Rows.Count];
                    int index = 0;
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        blist[index] = new Break();
                        blist[index].ShiftID = Convert.ToInt32(row["ShiftId"]);
                        blist[index].BreakID = Convert.ToInt32(row["BreakId"]);
                        blist[index].BreakName = (string)row["BreakName"].ToString();
                        blist[index].BreakDuration = Convert.ToInt32(row["Duration"]);
                        blist[index].BreakTyp = Convert.ToInt32(row["BreakType"]);
                        // Type 1 is labelled "Paid Break" and type 2 "Non-Paid Break"; any other
                        // value leaves BreakTypestring at whatever the Break constructor sets.
                        if (blist[index].BreakTyp == 1)
                        {
                            blist[index].BreakTypestring = "Paid Break";
                        }
                        else if (blist[index].BreakTyp == 2)
                        {
                            blist[index].BreakTypestring = "Non-Paid Break";
                        }

                        // Break times are converted to the employee's local time just like shift
                        // times, but unlike shifts no next-day adjustment is made, so a 23:45 to
                        // 00:15 break keeps an end earlier than its start.
                        blist[index].BreakStart = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["BreakStartTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        blist[index].BreakEnd = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["BreakEndTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        index++;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftid: " + shiftid.ToString();
                }
                // An Employee is passed in, but the log entry uses the literal "employee" as its
                // user.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    // A Tables indexer failure becomes the generic fetch error; other index errors
                    // are rethrown below with their original stack.
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftid: " + shiftid.ToString();
                }
                // Other failures are logged with the shift ID and rethrown unchanged.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return blist;
        }

        /// <summary>
        /// To get breaks of a shift
        /// </summary>
        /// <param name="shiftname"></param>
        /// <returns></returns>
        public Break[] GetAllBreaksByShift(string shiftname, Employee employee)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetAllBreaksByShift";
            Break[] blist = null;
            try
            {
                // The shift is matched by name, and the service center comes from the employee
                // rather than from a parameter, so only breaks for the caller's own center are
                // returned.
                SqlParameter[] parameter = new SqlParameter[2] {
                    new SqlParameter(LocalDBProperties.Param_shiftname, shiftname) ,
                    new SqlParameter(LocalDBProperties.Param_servicecenter, employee.ServiceCenter)
                };

                // Reads from pribeVik through the by-shift-name procedure.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.BREAKBYSHIFT_GET_ALL, parameter);
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    blist = new Break[result.Tables[0].Rows.Count];
                    int index = 0;
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        blist[index] = new Break();
                        blist[index].ShiftID = Convert.ToInt32(row["ShiftId"]);
                        blist[index].BreakID = Convert.ToInt32(row["BreakId"]);
                        blist[index].BreakName = (string)row["BreakName"].ToString();
                        blist[index].BreakDuration = Convert.ToInt32(row["Duration"]);
                        blist[index].BreakTyp = Convert.ToInt32(row["BreakType"]);
                        // Same type mapping as GetAllBreaks: 1 is paid, 2 is non-paid, and other
                        // values leave the label unset.
                        if (blist[index].BreakTyp == 1)
                        {
                            blist[index].BreakTypestring = "Paid Break";
                        }
                        else if (blist[index].BreakTyp == 2)
                        {
                            blist[index].BreakTypestring = "Non-Paid Break";
                        }

                        // Converted to local time with the same employee; again there is no
                        // overnight adjustment.
                        blist[index].BreakStart = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["BreakStartTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        blist[index].BreakEnd = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["BreakEndTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        index++;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftname: " + shiftname;
                }
                // Unlike GetAllBreaks, failures here are logged under the employee's number.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftname: " + shiftname;
                }
                // Other failures are logged with the shift name and rethrown unchanged.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return blist;
        }

        /// <summary>
        /// To get breaks of a shift
        /// </summary>
        /// <param name="shiftid"></param>
        /// <returns></returns>
        public Break[] GetAllBreaks(int shiftid, string servicecenter, string companyname)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetAllBreaks";
            // Null is returned when eXtend sends no rows.
            Break[] blist = null;
            try
            {
                // On eXtend, breaks are filtered by shift ID, service center and company.
                SqlParameter[] parameter = new SqlParameter[3] {
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid),
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter),
                    new SqlParameter(LocalDBProperties.Param_companyname, companyname)
                };

                // Reads from eXtend, where break times come back as HHMM values.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                       LocalDBProperties.BREAK_GET_ALL_EXTEND, parameter);
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    blist = new Break[result.Tables[0].Rows.Count];
                    int index = 0;
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        string breakstart, breakend;
                        blist[index] = new Break();
                        blist[index].ShiftID = Convert.ToInt32(row["ShiftId"]);
                        blist[index].BreakID = Convert.ToInt32(row["BreakId"]);
                        blist[index].BreakName = (string)row["BreakName"].ToString();

                        // "1530" becomes "15:30:00" and "900" pads to "0900" and becomes
                        // "09:00:00". There is no clamp for hour 24 as there is for shifts, so
                        // "2400" makes Convert.ToDateTime throw FormatException, which is logged
                        // and rethrown.
                        breakstart = row["BreakStartTime"].ToString().PadLeft(4, '0').Insert(2, ":") + ":00";
                        breakend = row["BreakEndTime"].ToString().PadLeft(4, '0').Insert(2, ":") + ":00";
                        blist[index].BreakDuration = Convert.ToInt32(row["Duration"]);
                        blist[index].BreakTyp = Convert.ToInt32(row["BreakType"]);
                        // Same type mapping as the pribeVik readers: 1 is paid, 2 is non-paid, and
                        // other values leave the label unset.
                        if (blist[index].BreakTyp == 1)
                        {
                            blist[index].BreakTypestring = "Paid Break";
                        }
                        else if (blist[index].BreakTyp == 2)
                        {
                            blist[index].BreakTypestring = "Non-Paid Break";
                        }

                        // Parsed onto the current date with no local-time conversion, matching
                        // GetAllShiftsFromExtend rather than the pribeVik readers.
                        blist[index].BreakStart = Convert.ToDateTime(breakstart);
                        blist[index].BreakEnd = Convert.ToDateTime(breakend);
                        index++;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    // The summary lists the shift ID, service center and company name.
                    parameters = "Parameters - " + "shiftid: " + shiftid.ToString() + ", servicecenter: " + servicecenter + ", companyname: " + companyname;
                }
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // Other failures are logged with the same summary and rethrown unchanged.
                    parameters = "Parameters - " + "shiftid: " + shiftid.ToString() + ", servicecenter: " + servicecenter + ", companyname: " + companyname;
                }
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return blist;
        }

        /// <summary>
        /// To insert break
        /// </summary>
        /// <param name="breakid"></param>
        /// <param name="shiftid"></param>
        /// <param name="breakname"></param>
        /// <param name="breakstart"></param>
        /// <param name="breakend"></param>
        /// <param name="breaktype"></param>
        /// <param name="duration"></param>
        public int InsertBreak(int breakid, int shiftid, string breakname, TimeSpan breakstart,
            TimeSpan breakend, int breaktype, int duration)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".InsertBreak";
            // Stays -1 when the procedure returns a table with no rows.
            int breakidout = -1;
            try
            {
                // Break times are sent under the shift start and end parameter names as "hh:mm:ss"
                // text, and the type and duration are sent as strings.
                SqlParameter[] parameter = new SqlParameter[7] {
                    new SqlParameter(LocalDBProperties.Param_breakid, breakid),
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid),
                    new SqlParameter(LocalDBProperties.Param_breakname, breakname),
                    new SqlParameter(LocalDBProperties.Param_shiftstart, breakstart.ToString()),
                    new SqlParameter(LocalDBProperties.Param_shiftend, breakend.ToString()),
                    new SqlParameter(LocalDBProperties.Param_breaktype, breaktype.ToString()),
                    new SqlParameter(LocalDBProperties.Param_breakduration, duration.ToString())
                };

                // Runs the break-save procedure on pribeVik and expects the new ID in its first
                // result table.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.BREAK_SAVE, parameter);
                // As in InsertShift, Tables[0] is read without checking the table count; if no
                // table comes back, the catch below turns the failure into the generic fetch
                // error.
                if (result != null && result.Tables[0].Rows.Count > 0)
                {
                    // The first column of the first row is returned as the break ID.
                    breakidout = Convert.ToInt32(result.Tables[0].Rows[0].ItemArray[0]);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftid: " + Convert.ToString(shiftid) + ", breakname: " + Convert.ToString(breakname)
                        + ", breakstart: " + Convert.ToString(breakstart) + ", breakend: " +
                        Convert.ToString(breakend) + ", breaktype: " + Convert.ToString(breaktype) + ", duration: " + Convert.ToString(duration);
                }
                // In this catch, a failure in the Tables indexer becomes the generic fetch error
                // without a log entry being written first.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftid: " + Convert.ToString(shiftid) + ", breakname: " + Convert.ToString(breakname)
                        + ", breakstart: " + Convert.ToString(breakstart) + ", breakend: " +
                        Convert.ToString(breakend) + ", breaktype: " + Convert.ToString(breaktype) + ", duration: " + Convert.ToString(duration);
                }
                // Other failures are logged with the full summary and rethrown unchanged.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return breakidout;
        }

        /// <summary>
        /// To insert break in eXtend
        /// </summary>
        /// <param name="breakid"></param>
        /// <param name="shiftid"></param>
        /// <param name="breakname"></param>
        /// <param name="breakstart"></param>
        /// <param name="breakend"></param>
        /// <param name="servicecenter"></param>
        /// <param name="companyname"></param>
        /// <param name="breaktype"></param>
        /// <param name="duration"></param>
        public int InsertBreakIneXtend(int breakid, int shiftid, string breakname, TimeSpan breakstart,
            TimeSpan breakend, string servicecenter, string companyname, int breaktype, int duration)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".InsertBreakIneXtend";
            // Stays -1 when eXtend returns a table with no rows.
            int breakidout = -1;
            try
            {
                // Each TimeSpan is split on ":" and its hours and minutes are joined: 13:45:00
                // becomes "13" plus "45", giving "1345", the HHMM form that GetAllBreaks reads
                // back from eXtend. Seconds are dropped.
                SqlParameter[] parameter = new SqlParameter[9] {
                    new SqlParameter(LocalDBProperties.Param_breakid, breakid),
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid),
                    new SqlParameter(LocalDBProperties.Param_breakname, breakname),
                    new SqlParameter(LocalDBProperties.Param_shiftstart, breakstart.ToString().Split(':')[0] + breakstart.ToString().Split(':')[1]),
                    new SqlParameter(LocalDBProperties.Param_shiftend, breakend.ToString().Split(':')[0] + breakend.ToString().Split(':')[1]),
                    new SqlParameter(LocalDBProperties.Param_servicecenter, servicecenter),
                    new SqlParameter(LocalDBProperties.Param_companyname, companyname),
                    new SqlParameter(LocalDBProperties.Param_breaktype, breaktype.ToString()),
                    new SqlParameter(LocalDBProperties.Param_breakduration, duration.ToString())
                };

                // Runs the eXtend break-save procedure; the service center and company place the
                // break in eXtend.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                       LocalDBProperties.BREAK_SAVE_EXTEND, parameter);
                // Tables[0] is read without a table-count check, so a missing table leads to the
                // generic fetch error in the catch below.
                if (result != null && result.Tables[0].Rows.Count > 0)
                {
                    // The first column of the first row is returned as the break ID.
                    breakidout = Convert.ToInt32(result.Tables[0].Rows[0].ItemArray[0]);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftid: " + Convert.ToString(shiftid) + ", breakname: " + Convert.ToString(breakname)
                        + ", breakstart: " + Convert.ToString(breakstart) + ", breakend: " +
                        Convert.ToString(breakend) + ", companyname: " + companyname + ", servicecenter: " + servicecenter +
                        ", breaktype: " + Convert.ToString(breaktype) + ", duration: " + Convert.ToString(duration);
                }
                // Logged with the full summary under the literal "employee" before the Tables
                // indexer check.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "shiftid: " + Convert.ToString(shiftid) + ", breakname: " + Convert.ToString(breakname)
                        + ", breakstart: " + Convert.ToString(breakstart) + ", breakend: " +
                        Convert.ToString(breakend) + ", companyname: " + companyname + ", servicecenter: " + servicecenter +
                        ", breaktype: " + Convert.ToString(breaktype) + ", duration: " + Convert.ToString(duration);
                }
                // Other failures are logged with the same summary and rethrown unchanged.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return breakidout;
        }

        /// <summary>
        /// To delete the break
        /// </summary>
        /// <param name="shiftid"></param>
        /// <param name="breakid"></param>
        public void DeleteBreak(int shiftid, int breakid)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".DeleteBreak";
            try
            {
                // On pribeVik a break is identified by its shift ID together with its break ID.
                SqlParameter[] parameter = new SqlParameter[2] {
                    new SqlParameter(LocalDBProperties.Param_shiftid, shiftid),
                    new SqlParameter(LocalDBProperties.Param_breakid, breakid)
                };

                // ExecuteNonQuery reads nothing back, so a pair that does not exist raises no
                // error here.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.BREAK_DELETE, parameter);

            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // The failing IDs are logged before the exception is rethrown.
                    parameters = "Parameters - " + "shiftid: " + Convert.ToString(shiftid) + ", breakid: " + Convert.ToString(breakid);
                }
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// To delete the break in eXtend
        /// </summary>
        /// <param name="breakid"></param>
        /// <param name="companyname"></param>
        public void DeleteBreak(int breakid, string companyname)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".DeleteBreak";

            try
            {
                // This overload identifies the break by break ID and company name.
                SqlParameter[] parameter = new SqlParameter[2] {
                    new SqlParameter(LocalDBProperties.Param_breakid, breakid) ,
                    new SqlParameter(LocalDBProperties.Param_companyname, companyname)
                };
                // Runs on the eXtend connection with the BREAK_DELETE procedure name.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.eXtendConnectionString,
                       LocalDBProperties.BREAK_DELETE, parameter);
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // The summary lists the break ID and company name.
                    parameters = "Parameters - " + "breakid: " + Convert.ToString(breakid) + ", companyname: " + companyname;
                }
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// To get break Details  for Break
        /// </summary>
        /// <param name="breakid"></param>
        /// <returns></returns>
        public Break GetBreakDetails(int breakid, Employee employee)
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetBreakDetails";
            // Stays null when no row comes back.
            Break singleBreak = null;
            try
            {
                // Looks up one break by its ID alone.
                SqlParameter[] parameter = new SqlParameter[1] {
                    new SqlParameter(LocalDBProperties.Param_breakid, breakid)
                };

                // Reads from pribeVik, so the times are date-time values.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.BREAK_GET, parameter);
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    // One Break object receives every row, so when several rows come back the last
                    // one wins.
                    singleBreak = new Break();
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        // Only the IDs, name and times are filled; duration, type and its label
                        // stay at their defaults.
                        singleBreak.BreakID = Convert.ToInt32(row["BreakId"]);
                        singleBreak.ShiftID = Convert.ToInt32(row["ShiftId"]);
                        singleBreak.BreakName = (string)row["BreakName"].ToString();

                        // Converted to the employee's local time with no overnight adjustment.
                        singleBreak.BreakStart = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["BreakStartTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        singleBreak.BreakEnd = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(row["BreakEndTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "breakid: " + Convert.ToString(breakid);
                }
                // Logged under the employee's number; a Tables indexer failure becomes the generic
                // fetch error below.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "breakid: " + Convert.ToString(breakid);
                }
                // Other failures are logged with the break ID and rethrown unchanged.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            return singleBreak;
        }

        /// <summary>
        /// Returns one string per row of the master shift list on pribeVik, taken from the Attrib1
        /// column of each row.
        /// </summary>
        public string[] GetMasterShifts()
        {
            string parameters = string.Empty;
            string methodNameWithinClass = ClassName + ".GetMasterShifts";
            // The list starts empty, so when nothing is found the method returns an empty array
            // rather than null, unlike the other readers here.
            List<string> shifts = new List<string>();

            try
            {
                // This overload of ExecuteDataset takes no parameters, because the master list has
                // no filters.
                DataSet result = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                       LocalDBProperties.SHIFTMASTER_GETALL);
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        // Rows are added in the order the procedure returns them; a DBNull Attrib1
                        // becomes an empty string.
                        shifts.Add(row["Attrib1"].ToString());
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    // "NA" marks in the log that the call had no parameters.
                    parameters = "Parameters - NA";
                }
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - NA";
                }
                // Other failures are logged under the literal "employee" and rethrown unchanged.
                LogUtility.AddLogDetails("employee", methodNameWithinClass, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Copies the collected values into a new array.
            return shifts.ToArray();
        }
    }
}

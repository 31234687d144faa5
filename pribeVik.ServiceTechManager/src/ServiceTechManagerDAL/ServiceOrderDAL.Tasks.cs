/*
 * Records a technician's labor-time transaction against a service order task, and reads and saves
 * that technician's task-grid column layout, using stored procedures through SqlHelper. ManageTask
 * turns each DateTime to UTC with CurrentContext.GetUtctime, using the employee, company, service
 * center and time zone. For a start transaction it first checks for time logs in the way: it
 * clears entries the eXtend side shows as inactive and refuses the start if any entry is still
 * active. Only then does it call the task-manage procedure. Each method builds its trace text only
 * when tracing is on for that employee, rebuilds it on failure, logs, and rethrows.
 */
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        /// <summary>
        /// Returns the time log id that the TASK_MANAGE procedure writes back into its TimeLogID
        /// parameter, not the timelogid passed in. A txtype containing "start" runs the open-log
        /// check first, which can delete stale entries and then throw. Other transaction types go
        /// straight to TASK_MANAGE.
        /// </summary>
        public int ManageTask(Employee employee, string sonumber, string sosnumber, string segmentid, int shift, DateTime starttime, DateTime? endtime, string txtype, string editedreason, DateTime EstimatedStartTime, DateTime EstimatedEndTime, string taskstartedservicecenter, int timelogid, string companyName, int TravelId)
        {
            string method = className + ".ManageTask";
            // Stays empty unless trace logging is on; both catch blocks test for empty so the
            // exception log always gets the full parameter text, whether or not tracing ran.
            string parameters = string.Empty;
            try
            {
                // Tracing needs both the global switch and the employee being on the trace list,
                // so the costly parameter string below is built only for selected technicians.
                bool logenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (logenabled)
                {
                    // starttimeutc is logged beside the local starttime so the GetUtctime result
                    // can be checked against the raw input in the trace.
                    parameters = "Parameters - technician:" + employee.EmployeeNo + Environment.NewLine +
                    "sonumber:" + sonumber + Environment.NewLine +
                    "sosnumber:" + sosnumber + Environment.NewLine +
                    "segmentid:" + segmentid + Environment.NewLine +
                    "shift:" + shift.ToString() + Environment.NewLine +
                    "starttime:" + starttime.ToString() + Environment.NewLine +
                    "starttimeutc:" + CurrentContext.GetUtctime(starttime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone).ToString() + Environment.NewLine +
                    "endtime:" + (endtime.HasValue ? endtime.ToString() : string.Empty) + Environment.NewLine +
                    "txtype:" + txtype + Environment.NewLine +
                    "editedreason:" + editedreason + Environment.NewLine +
                    "EstimatedStartTime:" + EstimatedStartTime.ToString() + Environment.NewLine +
                    "EstimatedEndTime:" + EstimatedEndTime.ToString() + Environment.NewLine +
                    "taskstartedservicecenter:" + taskstartedservicecenter + Environment.NewLine +
                    "timelogid:" + timelogid.ToString() + Environment.NewLine +
                    "companyName:" + companyName + Environment.NewLine +
                    "Timezone:" + employee.EmployeeTimeZone + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // A case-sensitive substring match, so "start" and "restart" both take this path,
                // while "Start" or "START" skip the open-log check.
                if (txtype.Contains("start"))
                {
                    // Set when any existing log for this employee is still active, either by a
                    // "wip" status in the local result or by IsActive in the eXtend result; it
                    // decides the throw below.
                    var isOpenTimeLog = false;
                    // Same fifteen values as the final TASK_MANAGE call, with the caller's txtype
                    // and timelogid, so the validation procedure sees exactly the entry about to
                    // be written.
                    SqlParameter[] _parms = new SqlParameter[] { 
                                        new SqlParameter(LocalDBProperties.Param_employeeno, employee.EmployeeNo),
                                        new SqlParameter(LocalDBProperties.Param_serviceorder, sonumber),
                                        new SqlParameter(LocalDBProperties.Param_SOSegment, sosnumber),
                                        new SqlParameter(LocalDBProperties.Param_task, segmentid),
                                        new SqlParameter(LocalDBProperties.Param_shift, shift),
                                        new SqlParameter(LocalDBProperties.Param_starttime,CurrentContext.GetUtctime(starttime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_endtime,endtime.HasValue?(DateTime?)CurrentContext.GetUtctime(endtime.Value, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone):endtime),
                                        new SqlParameter(LocalDBProperties.Param_txtype, txtype),
                                        new SqlParameter(LocalDBProperties.Param_editedreason, editedreason),
                                        new SqlParameter(LocalDBProperties.Param_EstimatedStartTime,CurrentContext.GetUtctime(EstimatedStartTime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_EstimatedEndTime,CurrentContext.GetUtctime(EstimatedEndTime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_TaskServiceCenter,taskstartedservicecenter),
                                        new SqlParameter(LocalDBProperties.Param_TaskCompany,companyName),
                                        new SqlParameter(LocalDBProperties.Param_TravelID,TravelId),
                                        new SqlParameter(LocalDBProperties.Param_TimeLogID,timelogid)};
                    // The first table of the result is read as rows with a TaskStatus string and
                    // an integer TimeLogID, one per existing log that conflicts with this start.
                    var task = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.VALIDATE_LABOR_ENTRY, _parms);
                    // Each level is checked for null or empty, so an empty validation result
                    // leaves isOpenTimeLog false and the start goes ahead.
                    if (task != null && task.Tables != null && task.Tables.Count > 0 && task.Tables[0] != null && task.Tables[0].Rows.Count > 0)
                    {
                        // TaskStatus is lower-cased before the "wip" test, so "WIP" and "Wip"
                        // count as active. Rows without "wip" are candidates for cleanup and rows
                        // with it are open work; together the two arrays cover every row.
                        var inactivetimelogs = task.Tables[0].AsEnumerable().Where(s => s.Field<string>("TaskStatus").ToLower().Contains("wip") == false).Select(s => s.Field<int>("TimeLogID")).ToArray();
                        var activetimelogs = task.Tables[0].AsEnumerable().Where(s => s.Field<string>("TaskStatus").ToLower().Contains("wip") == true).Select(s => s.Field<int>("TimeLogID")).ToArray();
                        // Any open "wip" log blocks the start, but the throw waits until after the
                        // cleanup below, so stale entries are still removed first.
                        if (activetimelogs != null && activetimelogs.Length > 0)
                        {
                            isOpenTimeLog = true;
                        }
                        if (inactivetimelogs != null && inactivetimelogs.Length > 0)
                        {
                            // An empty ERPDataLang falls back to "en_US". That value picks the
                            // single-language procedure; any other value picks the _ML procedure
                            // and is also sent as the DLCode parameter.
                            string language = string.IsNullOrEmpty(employee.ERPDataLang) ? "en_US" : employee.ERPDataLang;
                            string procName = language == "en_US" ? LocalDBProperties.GET_TIME_LOG_DETAILS_BY_ID : LocalDBProperties.GET_TIME_LOG_DETAILS_BY_ID_ML;
                            // The ids go as one comma-separated string parameter, e.g. [12, 15,
                            // 20] becomes "12,15,20".
                            string timelogs = string.Join(",", inactivetimelogs);
                            SqlParameter[] parms = new SqlParameter[] { new SqlParameter(LocalDBProperties.Param_companyname, companyName), new SqlParameter(LocalDBProperties.Param_employeeNo, employee.EmployeeNo), new SqlParameter(LocalDBProperties.Param_TimeLogID, timelogs), new SqlParameter(LocalDBProperties.Param_DLCode, language) };
                            // Runs against the eXtend connection, not the pribeVik one, to read
                            // the current IsActive state of the candidate logs there.
                            var erptask = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, CommandType.StoredProcedure, procName, parms);
                            // If eXtend returns no rows, every candidate stays in the list and is
                            // deleted, with no trailing comma in this case.
                            string finalTimeLogids = timelogs;
                            // If the eXtend result has no tables, Tables[0] throws
                            // IndexOutOfRangeException from DataTableCollection, and the first
                            // catch below turns that into the fetch-failure message.
                            if (erptask != null && erptask.Tables != null && erptask.Tables[0] != null && erptask.Tables[0].Rows.Count > 0)
                            {
                                // The list is rebuilt id by id. Example: candidates "12,15,20",
                                // eXtend has 12 active and 15 inactive, 20 is absent; the result
                                // is "15,20," and isOpenTimeLog becomes true because of 12.
                                finalTimeLogids = string.Empty;
                                var timelogids = timelogs.Split(',');
                                foreach (var timelogidss in timelogids)
                                {
                                    // The id comes from an int array, so the filter expression is
                                    // always a plain numeric comparison.
                                    var selectedRow = erptask.Tables[0].Select("TimeLogID=" + timelogidss);
                                    if (selectedRow != null && selectedRow.Length > 0)
                                    {
                                        foreach (var taskRow in selectedRow)
                                        {
                                            // An id active in eXtend is kept out of the delete
                                            // list and blocks the start. An inactive row adds the
                                            // id once for each matching row.
                                            if (Convert.ToBoolean(taskRow["IsActive"]))
                                            {
                                                isOpenTimeLog = true;
                                            }
                                            else
                                            {
                                                finalTimeLogids += timelogidss + ",";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An id eXtend does not know at all is treated like an
                                        // inactive one and queued for deletion.
                                        finalTimeLogids += timelogidss + ",";
                                    }
                                }
                            }
                            // Empty only when eXtend returned rows and every candidate was active
                            // there; then nothing is deleted and the throw below follows.
                            if (finalTimeLogids.Length > 0)
                            {
                                // Reuses VALIDATE_LABOR_ENTRY with txtype "delete" and
                                // editedreason "InActiveInERP". TimeLogID carries the id list
                                // string instead of the caller's single timelogid.
                                SqlParameter[] _parms2 = new SqlParameter[] { 
                                        new SqlParameter(LocalDBProperties.Param_employeeno, employee.EmployeeNo),
                                        new SqlParameter(LocalDBProperties.Param_serviceorder, sonumber),
                                        new SqlParameter(LocalDBProperties.Param_SOSegment, sosnumber),
                                        new SqlParameter(LocalDBProperties.Param_task, segmentid),
                                        new SqlParameter(LocalDBProperties.Param_shift, shift),
                                        new SqlParameter(LocalDBProperties.Param_starttime,CurrentContext.GetUtctime(starttime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_endtime,endtime.HasValue?(DateTime?)CurrentContext.GetUtctime(endtime.Value, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone):endtime),
                                        new SqlParameter(LocalDBProperties.Param_txtype, "delete"),
                                        new SqlParameter(LocalDBProperties.Param_editedreason, "InActiveInERP"),
                                        new SqlParameter(LocalDBProperties.Param_EstimatedStartTime,CurrentContext.GetUtctime(EstimatedStartTime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_EstimatedEndTime,CurrentContext.GetUtctime(EstimatedEndTime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_TaskServiceCenter,taskstartedservicecenter),
                                        new SqlParameter(LocalDBProperties.Param_TaskCompany,companyName),
                                        new SqlParameter(LocalDBProperties.Param_TravelID,TravelId),
                                        new SqlParameter(LocalDBProperties.Param_TimeLogID,finalTimeLogids)};
                                // Nothing is read back from the delete. It commits before the
                                // open-log throw, so the cleanup holds even when this start is
                                // refused.
                                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.VALIDATE_LABOR_ENTRY, _parms2);
                            }
                        }
                    }
                    // Thrown inside the try, so the general catch below logs it with the
                    // parameters and rethrows it unchanged to the caller.
                    if (isOpenTimeLog)
                    {
                        throw new Exception("SOMETHINGWRONG");
                    }
                }
                // TimeLogID must stay at index 14, because the two lines after the call address it
                // by position to make it InputOutput and read the result.
                SqlParameter[] parms1 = new SqlParameter[] { 
                                        new SqlParameter(LocalDBProperties.Param_employeeno, employee.EmployeeNo),
                                        new SqlParameter(LocalDBProperties.Param_serviceorder, sonumber),
                                        new SqlParameter(LocalDBProperties.Param_SOSegment, sosnumber),
                                        new SqlParameter(LocalDBProperties.Param_task, segmentid),
                                        new SqlParameter(LocalDBProperties.Param_shift, shift),
                                        new SqlParameter(LocalDBProperties.Param_starttime,CurrentContext.GetUtctime(starttime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_endtime,endtime.HasValue?(DateTime?)CurrentContext.GetUtctime(endtime.Value, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone):endtime),
                                        new SqlParameter(LocalDBProperties.Param_txtype, txtype),
                                        new SqlParameter(LocalDBProperties.Param_editedreason, editedreason),
                                        new SqlParameter(LocalDBProperties.Param_EstimatedStartTime,CurrentContext.GetUtctime(EstimatedStartTime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_EstimatedEndTime,CurrentContext.GetUtctime(EstimatedEndTime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone)),
                                        new SqlParameter(LocalDBProperties.Param_TaskServiceCenter,taskstartedservicecenter),
                                        new SqlParameter(LocalDBProperties.Param_TaskCompany,companyName),
                                        new SqlParameter(LocalDBProperties.Param_TravelID,TravelId),
                                        new SqlParameter(LocalDBProperties.Param_TimeLogID,timelogid)};
                // InputOutput lets the caller's timelogid reach the procedure and also carries
                // back the id the procedure sets, which becomes the return value.
                parms1[14].Direction = ParameterDirection.InputOutput;
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.TASK_MANAGE, parms1);
                // The returned id depends entirely on what TASK_MANAGE writes into this parameter
                // during the call.
                timelogid = Convert.ToInt32(parms1[14].Value);
                if (logenabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // Parameters are rebuilt only when tracing was off, so the exception entry always
                // carries the full input set, including the converted start time.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - technician:" + employee.EmployeeNo + Environment.NewLine +
                    "sonumber:" + sonumber + Environment.NewLine +
                    "sosnumber:" + sosnumber + Environment.NewLine +
                    "segmentid:" + segmentid + Environment.NewLine +
                    "shift:" + shift.ToString() + Environment.NewLine +
                    "starttime:" + starttime.ToString() + Environment.NewLine +
                    "starttimeutc:" + CurrentContext.GetUtctime(starttime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone).ToString() + Environment.NewLine +
                    "endtime:" + (endtime.HasValue ? endtime.ToString() : string.Empty) + Environment.NewLine +
                    "txtype:" + txtype + Environment.NewLine +
                    "editedreason:" + editedreason + Environment.NewLine +
                    "EstimatedStartTime:" + EstimatedStartTime.ToString() + Environment.NewLine +
                    "EstimatedEndTime:" + EstimatedEndTime.ToString() + Environment.NewLine +
                    "taskstartedservicecenter:" + taskstartedservicecenter + Environment.NewLine +
                    "timelogid:" + timelogid.ToString() + Environment.NewLine +
                    "companyName:" + companyName + Environment.NewLine +
                    "Timezone:" + employee.EmployeeTimeZone + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Only an IndexOutOfRangeException raised while indexing a DataSet's table
                // collection, e.g. Tables[0] on a result with no tables, is replaced by a generic
                // fetch-failure exception. Any other index error is rethrown with its stack
                // intact.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                    throw new Exception("Error: Failed to fetch the data from the database");
                else
                    throw;
            }
            catch (Exception ex)
            {
                // Catches everything else, including the open-log exception thrown above and SQL
                // errors, and rethrows after logging.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - technician:" + employee.EmployeeNo + Environment.NewLine +
                    "sonumber:" + sonumber + Environment.NewLine +
                    "sosnumber:" + sosnumber + Environment.NewLine +
                    "segmentid:" + segmentid + Environment.NewLine +
                    "shift:" + shift.ToString() + Environment.NewLine +
                    "starttime:" + starttime.ToString() + Environment.NewLine +
                    "starttimeutc:" + CurrentContext.GetUtctime(starttime, employee.EmployeeNo, companyName, taskstartedservicecenter, employee.EmployeeTimeZone).ToString() + Environment.NewLine +
                    "endtime:" + (endtime.HasValue ? endtime.ToString() : string.Empty) + Environment.NewLine +
                    "txtype:" + txtype + Environment.NewLine +
                    "editedreason:" + editedreason + Environment.NewLine +
                    "EstimatedStartTime:" + EstimatedStartTime.ToString() + Environment.NewLine +
                    "EstimatedEndTime:" + EstimatedEndTime.ToString() + Environment.NewLine +
                    "taskstartedservicecenter:" + taskstartedservicecenter + Environment.NewLine +
                    "timelogid:" + timelogid.ToString() + Environment.NewLine +
                    "companyName:" + companyName + Environment.NewLine +
                    "Timezone:" + employee.EmployeeTimeZone + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return timelogid;
        }

        /// <summary>
        /// Reads clock-in and clock-out records for one employee and company between two dates from
        /// the eXtend database, returning the DataSet as given by SqlHelper. Errors are logged and
        /// rethrown, never swallowed.
        /// </summary>
        public DataSet GetEmployeeClockInOutTimes(Employee employee, DateTime startdate, DateTime enddate, string company)
        {
            string method = className + ".GetEmployeeClockInOutTimes";
            string parameters = string.Empty;
            DataSet clockinoutdata = null;
            try
            {
                bool logenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (logenabled)
                {
                    // Concatenating the Employee object writes its ToString() result into the log,
                    // not EmployeeNo as in the other methods.
                    parameters = "Parameters - employee:" + employee + Environment.NewLine +
                        "startdate:" + startdate.ToString() + Environment.NewLine +
                        "enddate:" + enddate.ToString() + Environment.NewLine +
                        "companyName:" + company;
                    LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // Both dates go through GetUtctime with an empty service center, so the conversion
                // relies only on employee, company and time zone.
                SqlParameter[] parms1 = new SqlParameter[] { 
                    new SqlParameter(LocalDBProperties.Param_employeeNo,employee.EmployeeNo),
                    new SqlParameter(LocalDBProperties.Param_startdate,CurrentContext.GetUtctime(startdate,employee.EmployeeNo,company,"",employee.EmployeeTimeZone)), 
                    new SqlParameter(LocalDBProperties.Param_enddate,CurrentContext.GetUtctime(enddate,employee.EmployeeNo,company,"",employee.EmployeeTimeZone)),
                    new SqlParameter(LocalDBProperties.Param_CompanyName,company) };
                // Uses the SqlHelper overload without a CommandType, taking the procedure name and
                // the parameter array.
                clockinoutdata = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_EMPLOYEE_CLOCK_INOUT_TIMES, parms1);
                if (logenabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employee:" + employee + Environment.NewLine +
                        "startdate:" + startdate.ToString() + Environment.NewLine +
                        "enddate:" + enddate.ToString() + Environment.NewLine +
                        "companyName:" + company;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return clockinoutdata;
        }

        /// <summary>
        /// Loads the saved task-grid column layout for one employee and company from the pribeVik
        /// database and returns the raw DataSet.
        /// </summary>
        public DataSet GetSegmentGridColumnOrder(string employeeNo, string company)
        {
            string method = className + ".GetSegmentGridColumnOrder";
            string parameters = string.Empty;
            DataSet segmentPriority = null;
            try
            {
                var logenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (logenabled)
                {
                    // With tracing on, the start entry holds the inputs and the end entry holds
                    // only the method name.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "Company:" + company;
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                SqlParameter[] parms = new SqlParameter[]
                    {
                         new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo),
                          new SqlParameter(LocalDBProperties.Param_CompanyName, company)
                    };
                // The result is returned as is, with no check on table or row count, so callers
                // must handle an empty set.
                segmentPriority = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.SEGMENTGRID_COLUMNORDER_GET, parms);
                if (logenabled)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "Company:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return segmentPriority;
        }

        /// <summary>
        /// Saves the position and visibility of one task-grid column for an employee and company.
        /// One call writes one column, so a full layout needs a call per column.
        /// </summary>
        public int SaveSegmentGridColumnOrder(string employeeNo, string company, string columnValue, int columnOrder, bool columnVisibility)
        {
            string method = className + ".SaveSegmentGridColumnOrder";
            string parameters = string.Empty;
            // Returned unchanged once the save completes; a failed save reaches the caller as the
            // rethrown exception, not as a status value.
            var returnStatus = 0;
            try
            {

                var logenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (logenabled)
                {
                    parameters = "Parameters- employeeNo:" + employeeNo + Environment.NewLine + "Company:" + company + Environment.NewLine + "ColumnValue:" + columnValue + Environment.NewLine + "ColumnOrder:" + columnOrder.ToString() + Environment.NewLine + "Visibility:" + columnVisibility.ToString();
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                SqlParameter[] parms = new SqlParameter[]
                                            {
                                                new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo),
                                                new SqlParameter(LocalDBProperties.Param_Company, company),
                                                new SqlParameter(LocalDBProperties.Param_ColumnValue, columnValue),
                                                new SqlParameter(LocalDBProperties.Param_ColumnOrder,columnOrder),
                                                new SqlParameter(LocalDBProperties.Param_Visibility,columnVisibility)
                                            };
                // Runs through ExecuteDataset, but the returned DataSet is discarded and the call
                // is used only for its write.
                SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.SAVE_ORDER_AND_VISIBILITY_OF_GRIDCOLUMN, parms);
                if (logenabled)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters- employeeNo:" + employeeNo + Environment.NewLine + "Company:" + company + Environment.NewLine + "ColumnValue:" + columnValue + Environment.NewLine + "ColumnOrder:" + columnOrder.ToString() + Environment.NewLine + "Visibility:" + columnVisibility.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Reached only when the procedure call and logging finished without an exception.
            return returnStatus;
        }
    }
}

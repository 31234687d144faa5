/*
 * Reads and writes a technician's tasks through TaskDAL and turns the returned DataSet rows into
 * Task, LaborTask, TaskCodesMaster and TechnicianStatus contracts. Time log rows go through
 * GetTimeLogTasks, which converts their UTC times with LocalTime and fills the codes of generic
 * segments from settings. ERP labour lines go through GetSegmentLine. GetSegmentTasks joins the
 * two paths by copying the start data of a matching running task onto each ERP line. The
 * technician status methods load employees, fetch each one's running tasks and may call
 * GetSegmentTasks again to find a missing task code. The logged methods share one pattern: they
 * build the parameter text only when tracing is on, write start and end entries, and on an
 * exception log it with the parameters and rethrow.
 */
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// Business layer for the tasks of a technician: the labor lines of a segment from the ERP,
    /// the running tasks kept in the time log, the task code lookups and the technician status.
    /// Each method wraps TaskDAL calls, maps the DataSet rows into data contracts and writes
    /// start, end and exception entries to the trace log.
    /// </summary>
    public class TaskManager
    {
        /// <summary>
        /// Prefix of every method name written to the trace log, so that for example
        /// GetStartedTasks logs as "TaskManager.GetStartedTasks".
        /// </summary>
        static string className = "TaskManager";

        #region Time log tasks

        /// <summary>
        /// Returns the running generic task (general, lunch, clock in/out, idle or travel segment)
        /// of the employee. EmployeeManager holds this lookup over the same procedure.
        /// </summary>
        public static Task GetGenericTask(Employee employee, string SONumber, string SOSegmentNo, string segmentid, string companyName, string applicationServiceCenter)
        {
            // The call is forwarded with all arguments unchanged, and this wrapper writes no trace
            // entries of its own.
            return EmployeeManager.GetGenericTask(employee, SONumber, SOSegmentNo, segmentid, companyName, applicationServiceCenter);
        }

        /// <summary>
        /// Returns the tasks the employee has started and not ended in the company, or null when
        /// there are none.
        /// </summary>
        public static Task[] GetStartedTasks(Employee employee, string companyName, string applicationServiceCenter)
        {
            string methodName = className + ".GetStartedTasks";
            // Stays empty unless tracing is on, so the catch block can test it and build the
            // parameter text only when the start entry did not already do so.
            string parameters = string.Empty;
            try
            {
                // Both the global switch and the per-employee flag must be true; because of the
                // short-circuit &&, the per-employee lookup is skipped when logging is off
                // globally.
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // The employee number fills both the first and the last argument. The DataSet may
                // be null or have no rows, and GetTimeLogTasks turns both of those cases into
                // null.
                DataSet dsTasks = new TaskDAL().GetStartedTasksForUser(employee.EmployeeNo, companyName, employee.EmployeeNo);
                // Callers must check for null here, because no started tasks gives null rather
                // than an empty array.
                Task[] tasks = GetTimeLogTasks(dsTasks, employee, companyName, applicationServiceCenter);
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return tasks;
            }
            catch (Exception ex)
            {
                // When tracing was off, the parameter text was never built, so it is built here.
                // Exception entries are written whether or not the employee is traced.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception and its stack trace for the caller
                // after it has been logged.
                throw;
            }
        }

        /// <summary>
        /// Returns the task the employee activated last before fordate (UTC), leaving out the
        /// lunch and clock in/out segments; null when there is none.
        /// </summary>
        public static Task GetLastActivatedTask(Employee employee, DateTime fordate, string companyName, string applicationServiceCenter)
        {
            string methodName = className + ".GetLastActivatedTask";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fordate:" + fordate.ToString() + Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // fordate is passed to the DAL unchanged, so the caller must supply it in UTC, as
                // the summary requires. Lunch and clock in/out segments are left out by the query,
                // not by this code.
                DataSet dsTask = new TaskDAL().GetLastActivatedTaskDAL(employee.EmployeeNo, fordate, companyName);
                Task[] tasks = GetTimeLogTasks(dsTask, employee, companyName, applicationServiceCenter);
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // Only the first mapped row is returned when the query gives several rows. The
                // null test covers a DataSet with no rows, where indexing would otherwise fail.
                return tasks == null ? null : tasks[0];
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fordate:" + fordate.ToString() + Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Maps the time log rows (the columns of the generic task lookup) to tasks in the
        /// employee's local time; null when there are no rows.
        /// </summary>
        private static Task[] GetTimeLogTasks(DataSet dsTasks, Employee employee, string companyName, string applicationServiceCenter)
        {
            // A missing DataSet, a DataSet without tables, or a first table without rows all give
            // null. Later tables in the set are ignored.
            if (dsTasks == null || dsTasks.Tables.Count == 0 || dsTasks.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            List<Task> tasks = new List<Task>();
            // Each row yields one Task, and the tasks keep the row order of the query.
            foreach (DataRow dr in dsTasks.Tables[0].Rows)
            {
                Task task = new Task(applicationServiceCenter);
                // travelinfo is created before the travel columns are copied into it, so every
                // task returned from here has a non-null travelinfo, even for segments that are
                // not travel.
                task.travelinfo = new Travelinfo();
                // Convert.ToInt32 throws on DBNull, so each time log row must carry a TimeLogID.
                task.TimeLogID = Convert.ToInt32(dr["TimeLogID"]);
                // ToString on a DBNull value gives an empty string, so a missing order, segment or
                // task id becomes "" and never null. GetSegmentTasks relies on this when it calls
                // Trim on these values.
                task.SONumber = dr["ServiceOrder"].ToString();
                task.SOSNumber = dr["SoSegment"].ToString();
                task.SegmentID = dr["task"].ToString();
                task.TaskShift = dr["shift"].ToString();
                // LocalTime turns a DBNull or empty value into 1/1/1900, so an unset start or
                // estimate time reads as that date instead of throwing.
                task.TaskStart = LocalTime(dr["starttime"], employee);
                task.EstimatedStartTime = LocalTime(dr["EstimatedStartTime"], employee);
                task.EstimatedEndTime = LocalTime(dr["EstimatedEndTime"], employee);
                task.TaskStartedServiceCenter = dr["StartedServiceCenter"].ToString();
                task.travelinfo.TravelSONumber = dr["SOtravel"].ToString();
                task.travelinfo.TravelSOSNumber = dr["SOStravel"].ToString();
                // A running task has no endtime in its row, so TaskEnd keeps the value the new
                // Task already has. Only ended rows are converted.
                if (dr["endtime"] != DBNull.Value)
                {
                    task.TaskEnd = LocalTime(dr["endtime"], employee);
                }
                // Segment ids are tested in a fixed order: general, lunch, clock in/out, idle,
                // travel, then task lines. The general and clock codes come from the company
                // settings, and the lunch and idle codes from the service center parameters. A
                // travel task gets no task code here.
                string segmentid = task.SegmentID;
                // The generic segments carry the configured task codes, as in the generic task lookup.
                if (segmentid == ServiceSettings.GeneralSegmentID)
                {
                    task.TaskCode = ApplicationParameters.Instance.CompanySettings[companyName].GeneralTaskCode;
                    task.Description = "GeneralTask";
                }
                else if (segmentid == ServiceSettings.LunchSegmentID)
                {
                    task.TaskCode = ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).LunchTaskCode;
                    task.Description = "Breaks";
                }
                else if (segmentid == ServiceSettings.ClockInOutSegmentID)
                {
                    task.TaskCode = ApplicationParameters.Instance.CompanySettings[companyName].ClockInOutTaskCode;
                    task.Description = "Clock In";
                }
                else if (segmentid == ServiceSettings.IdleSegmentID)
                {
                    task.TaskCode = ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).IdleTaskCode;
                    task.Description = "Idle";
                }
                else if (segmentid == ServiceSettings.TravelSegmentID)
                {
                    task.Description = "Travel Task";
                    // Miles and the other line number are optional in the row, and each is guarded
                    // because Convert throws on DBNull.
                    if (dr["EstimatedMiles"] != DBNull.Value)
                    {
                        task.EstimatedMiles = Convert.ToDecimal(dr["EstimatedMiles"]);
                    }
                    if (dr["OtherLineNo"] != DBNull.Value)
                    {
                        task.OtherLineNO = Convert.ToInt32(dr["OtherLineNo"]);
                    }
                }
                else if (dr.Table.Columns.Contains("TaskCode"))
                {
                    // A task line of the segment carries its code from the ERP, which its labour is booked on.
                    task.TaskCode = dr["TaskCode"].ToString();
                    // TaskDescription is read whenever the TaskCode column exists, so a result set
                    // that has TaskCode must also have TaskDescription, or the indexer throws.
                    task.Description = dr["TaskDescription"].ToString();
                }
                // Reason and taskstatus are read for every row, generic ones included, so both
                // columns must be in each result set this method maps.
                task.EditedReason = dr["Reason"].ToString();
                // The comparison is made in upper case, so "approved" and "Approved" both count. A
                // DBNull status becomes "" and gives false.
                task.IsApproved = dr["taskstatus"].ToString().ToUpper() == "APPROVED";
                tasks.Add(task);
            }
            return tasks.ToArray();
        }

        /// <summary>
        /// Database times are UTC; they are shown in the employee's time zone. An empty value
        /// gives the 1/1/1900 "not set" date.
        /// </summary>
        private static DateTime LocalTime(object value, Employee employee)
        {
            // Null, DBNull and an empty string are all treated as not set. Any other value must
            // convert to a date, or Convert throws.
            if (value == null || value == DBNull.Value || value.ToString() == "")
            {
                // Parsing with the current culture is harmless here, because day and month are
                // both 1 and read the same in either order.
                return Convert.ToDateTime("1/1/1900");
            }
            // A DateTime value passes through Convert unchanged, while a string is parsed. The
            // conversion to local time uses the employee's number, company, service center and
            // time zone.
            return CurrentContext.GetLocaltime(Convert.ToDateTime(value), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
        }

        #endregion

        #region Segment tasks

        /// <summary>
        /// Returns the labor lines (tasks) of a segment from the ERP in the data language, with the
        /// start of the ones the employee is running. Returns an empty array when the segment has
        /// no lines.
        /// </summary>
        public static Task[] GetSegmentTasks(Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter, string DataLanguage)
        {
            string methodName = className + ".GetSegmentTasks";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONumber:" + SONumber + Environment.NewLine + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // The list starts empty, so a segment without lines returns an empty array rather
                // than null, unlike GetStartedTasks.
                List<Task> tasks = new List<Task>();
                DataSet dsTasks = new TaskDAL().GetTasksFromeXtend(SONumber, SOSegmentNo, companyName, employee.EmployeeNo, DataLanguage);
                if (dsTasks != null && dsTasks.Tables.Count > 0 && dsTasks.Tables[0].Rows.Count > 0)
                {
                    // Running tasks are fetched once per call and only when the segment has lines.
                    // That call writes its own trace entries and may return null.
                    Task[] startedTasks = GetStartedTasks(employee, companyName, applicationServiceCenter);
                    foreach (DataRow dr in dsTasks.Tables[0].Rows)
                    {
                        // GetSegmentLine takes the estimated start and end from the caller's
                        // arguments, not from the ERP row.
                        Task task = GetSegmentLine(dr, SONumber, SOSegmentNo, eststarttime, estendtime, applicationServiceCenter);
                        // Order and segment numbers are compared after trimming both sides, while
                        // SegmentID must match exactly. For example, a running task with order
                        // "1234 " matches order "1234" with the same segment id. If several
                        // running tasks match, the first one wins.
                        Task started = startedTasks == null ? null : startedTasks.FirstOrDefault(t => t.SONumber.Trim() == SONumber.Trim() && t.SOSNumber.Trim() == SOSegmentNo.Trim() && t.SegmentID == task.SegmentID);
                        if (started != null)
                        {
                            // Only the start, time log id, shift and starting service center are
                            // copied. Code, hours and description stay as the ERP line gives them,
                            // and an unmatched line keeps its defaults.
                            task.TaskStart = started.TaskStart;
                            task.TimeLogID = started.TimeLogID;
                            task.TaskShift = started.TaskShift;
                            task.TaskStartedServiceCenter = started.TaskStartedServiceCenter;
                        }
                        tasks.Add(task);
                    }
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return tasks.ToArray();
            }
            catch (IndexOutOfRangeException ex)
            {
                // An IndexOutOfRangeException is caught here before the general catch, so it is
                // logged once, by this handler only.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONumber:" + SONumber + Environment.NewLine + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "DataLanguage:" + DataLanguage;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // When the index error was thrown by the DataTableCollection indexer, a requested
                // table was not in the result. It is then replaced by a plain Exception with a
                // fixed message, which no longer carries the original stack trace. Other index
                // errors are rethrown unchanged.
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
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONumber:" + SONumber + Environment.NewLine + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "DataLanguage:" + DataLanguage;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns the estimated labor lines of a segment in the employee's data language (the
        /// segment tasks); an empty array when there are none.
        /// </summary>
        public static Task[] GetSegmentEstimatedlines(Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter)
        {
            // Identical to GetSegmentTasks, including the merge with running tasks, except that
            // the employee's ERPDataLang is used as the data language.
            return GetSegmentTasks(employee, SONumber, SOSegmentNo, eststarttime, estendtime, companyName, applicationServiceCenter, employee.ERPDataLang);
        }

        /// <summary>
        /// Returns the tasks of a percentage-complete segment from the ERP with their completion
        /// percentage; an empty array when there are none.
        /// </summary>
        public static Task[] getPercentageTaskFromeXtend(Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter)
        {
            string methodName = className + ".getPercentageTaskFromeXtend";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONumber:" + SONumber + Environment.NewLine + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                List<Task> tasks = new List<Task>();
                // The employee's ERPDataLang is used as the data language, and the employee number
                // is both the caller and the DAL's employee argument.
                DataSet dsTasks = new TaskDAL().GetPercentageTaskFromeXtend(SONumber, SOSegmentNo, companyName, employee.EmployeeNo, employee.ERPDataLang);
                // There is no row-count test here, because an empty table simply yields no
                // iterations. Unlike GetSegmentTasks, running tasks are not merged into these
                // lines.
                if (dsTasks != null && dsTasks.Tables.Count > 0)
                {
                    foreach (DataRow dr in dsTasks.Tables[0].Rows)
                    {
                        tasks.Add(GetSegmentLine(dr, SONumber, SOSegmentNo, eststarttime, estendtime, applicationServiceCenter));
                    }
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return tasks.ToArray();
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONumber:" + SONumber + Environment.NewLine + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Maps one ERP labor line: SegmentID (the line; SerialNo for a percentage task), TaskCode,
        /// Description, and where the procedure returns them the hours (ActualHours or the
        /// AssignedPeriod of a percentage task), labor type, component, labor rate and completion
        /// percentage.
        /// </summary>
        private static Task GetSegmentLine(DataRow dr, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string applicationServiceCenter)
        {
            // The order and segment come from the arguments, because the ERP row is only read for
            // line data.
            Task task = new Task(applicationServiceCenter);
            task.SONumber = SONumber;
            task.SOSNumber = SOSegmentNo;
            task.SegmentID = LaborTimeRecordManager.ReadString(dr, "SegmentID", "SerialNo");
            // TaskCode and Description are read with the indexer, so every result set passed here
            // must have both columns, or an exception is thrown. The other fields go through the
            // LaborTimeRecordManager readers.
            task.TaskCode = dr["TaskCode"].ToString();
            task.Description = dr["Description"].ToString();
            task.EstimatedHours = LaborTimeRecordManager.ReadDouble(dr, "EstimatedHours");
            task.ActualHours = LaborTimeRecordManager.ReadDouble(dr, "ActualHours", "AssignedPeriod");
            task.LaborType = LaborTimeRecordManager.ReadString(dr, "LaborType");
            task.LaborRate = LaborTimeRecordManager.ReadString(dr, "LaborRate");
            task.RateDescription = LaborTimeRecordManager.ReadString(dr, "RateDescription");
            task.TaskComponentCode = LaborTimeRecordManager.ReadString(dr, "TaskComponentCode");
            task.TaskComponentDescription = LaborTimeRecordManager.ReadString(dr, "TaskComponentDescription");
            // The double is narrowed to float to fit CompletionPercentage.
            task.CompletionPercentage = (float)LaborTimeRecordManager.ReadDouble(dr, "CompletionPercentage", "PercentageComplete");
            // Every line of one call gets the same estimated start and end, taken from the caller.
            task.EstimatedStartTime = eststarttime;
            task.EstimatedEndTime = estendtime;
            return task;
        }

        /// <summary>
        /// Saves the completion percentage of a task of a percentage-complete segment in the ERP;
        /// the task's segment id is the line, its actual hours the assigned period. Returns the
        /// affected-row count.
        /// </summary>
        public static int SavePercentageTask(Employee employee, Task task)
        {
            string methodName = className + ".SavePercentageTask";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONumber:" + task.SONumber + Environment.NewLine + "SOSNumber:" + task.SOSNumber + Environment.NewLine + "TaskCode:" + task.TaskCode;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // The company comes from employee.Company, not from a separate argument.
                // ActualHours is narrowed to float and sent as the assigned period. The DAL's
                // return value is passed back unchanged.
                int result = new TaskDAL().SavePercentageTask(employee.Company, task.SONumber, task.SOSNumber, task.SegmentID, employee.EmployeeNo, task.TaskCode,
                                                             task.EstimatedStartTime, task.EstimatedEndTime, (float)task.ActualHours, task.CompletionPercentage);
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONumber:" + task.SONumber + Environment.NewLine + "SOSNumber:" + task.SOSNumber + Environment.NewLine + "TaskCode:" + task.TaskCode;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves the task (code, description, estimated time, labor type, component) into the local
        /// task table.
        /// </summary>
        public void Save(Employee employee, Task task)
        {
            // An instance method with no trace or exception logging, so any failure reaches the
            // caller unlogged.
            new TaskDAL().SaveTask(task, employee.EmployeeNo);
        }

        /// <summary>
        /// Returns the labor entries booked in the ERP on the segment, or null when there are none.
        /// </summary>
        public static LaborTask[] GetTaskFromLaborEntry(string companyName, string serviceOrder, string sosegmentno, string employeeNo, string serviceCenter, string DataLanguage)
        {
            string methodName = className + ".GetTaskFromLaborEntry";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraced)
                {
                    // serviceCenter is used only in this trace text and is not sent to the DAL.
                    parameters = "Parameters - companyName:" + companyName + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine + "sosegmentno:" + sosegmentno + Environment.NewLine + "serviceCenter:" + serviceCenter;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // This stays null when there are no rows, so callers get null rather than an empty
                // array.
                LaborTask[] laborTasks = null;
                DataSet dsTasks = new TaskDAL().GetTaskFromLaborEntry(companyName, serviceOrder, sosegmentno, employeeNo, DataLanguage);
                if (dsTasks != null && dsTasks.Tables.Count > 0 && dsTasks.Tables[0].Rows.Count > 0)
                {
                    // Each row becomes one LaborTask. ServiceOrder and SOSegment are copied from
                    // the arguments, not from the row, and SegmentID and TaskCode are read with
                    // the indexer, so those columns must exist.
                    laborTasks = dsTasks.Tables[0].Rows.Cast<DataRow>().Select(dr => new LaborTask
                    {
                        SequenceNo = LaborTimeRecordManager.ReadString(dr, "SequenceNo", "Sequence"),
                        WorkDate = LaborTimeRecordManager.ReadDate(dr, "WorkDate"),
                        EmployeeNo = LaborTimeRecordManager.ReadString(dr, "EmployeeNo"),
                        ServiceOrder = serviceOrder,
                        SOSegment = sosegmentno,
                        SegmentID = dr["SegmentID"].ToString(),
                        TaskCode = dr["TaskCode"].ToString(),
                        TaskDescription = LaborTimeRecordManager.ReadString(dr, "TaskDescription", "Description"),
                        DisplayDuration = Convert.ToDecimal(LaborTimeRecordManager.ReadDouble(dr, "DisplayDuration", "ActualHours"))
                    }).ToArray();
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return laborTasks;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - companyName:" + companyName + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine + "sosegmentno:" + sosegmentno + Environment.NewLine + "serviceCenter:" + serviceCenter;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        #endregion

        #region Task codes and labor lines in the ERP

        /// <summary>
        /// Searches the ERP task codes by text, optionally without the predefined tasks.
        /// </summary>
        public static TaskCodesMaster[] getAllTaskFromeXtend(string company, string searchText, bool excludePredefinedTasks, string employeeNo, string DataLanguage)
        {
            // Forwarded to the DAL with no logging, and whatever the DAL returns, null included,
            // reaches the caller.
            return new TaskDAL().activSearchdtask(company, searchText, excludePredefinedTasks, employeeNo, DataLanguage);
        }

        /// <summary>
        /// Looks up the ERP task codes matching one code.
        /// </summary>
        public static TaskCodesMaster[] getTaskFromeXtendByCode(string company, string taskCode, string employeeNo, string DataLanguage)
        {
            // Forwarded to the DAL unchanged and without logging.
            return new TaskDAL().getTaskFromeXtendByCode(company, taskCode, employeeNo, DataLanguage);
        }

        /// <summary>
        /// Searches the ERP cost components by text.
        /// </summary>
        public static TaskCodesMaster[] getAllCostcodeFromeXtend(string company, string searchText, string employeeNo, string DataLanguage)
        {
            // Forwarded to the DAL unchanged and without logging.
            return new TaskDAL().SearchdCostComponent(company, searchText, employeeNo, DataLanguage);
        }

        /// <summary>
        /// Adds a labor line for the task code to the segment in the ERP; returns the ERP error
        /// text, empty when it reported none.
        /// </summary>
        public string AddTask(string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string taskCode, string employeeNo, string DataLanguage, string CultureID)
        {
            // The DAL takes taskCode before estimatedHrs, the reverse of this method's order.
            // Their types differ, so swapping them by mistake does not compile.
            return new TaskDAL().AddTask(companyNo, serviceOrder, segment, taskCode, estimatedHrs, employeeNo, DataLanguage, CultureID);
        }

        /// <summary>
        /// Changes the estimated hours of a labor line in the ERP; returns the ERP error text.
        /// </summary>
        public string UpdateTask(string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string lineNo, string employeeNo, string DataLanguage, string CultureID)
        {
            // Here the arguments keep this method's own order. lineNo identifies the labour line
            // to change.
            return new TaskDAL().UpdateTask(companyNo, serviceOrder, segment, estimatedHrs, lineNo, employeeNo, DataLanguage, CultureID);
        }

        /// <summary>
        /// Deletes a labor line of the segment in the ERP; returns the ERP error text.
        /// </summary>
        public string DeleteTask(string companyNo, string serviceOrder, string segment, string lineNo, string employeeNo, string DataLanguage, string CultureID)
        {
            // The ERP's error text is passed back as is, and callers test it for emptiness to tell
            // success.
            return new TaskDAL().DeleteTask(companyNo, serviceOrder, segment, lineNo, employeeNo, DataLanguage, CultureID);
        }

        /// <summary>
        /// Returns the estimated hours the ERP holds for the task on the segment.
        /// </summary>
        public decimal GetTaskEstimatedHours(string serviceOrder, string segment, string taskCode, string companyNo, string employeeNo, string dataLanguage, string cultureID)
        {
            // The DAL's decimal is passed back unchanged, without logging.
            return new TaskDAL().GetTaskEstimatedHours(serviceOrder, segment, taskCode, companyNo, employeeNo, dataLanguage, cultureID);
        }

        /// <summary>
        /// Returns the task codes suggested for the text (TaskCode, Description rows), or null when
        /// none match.
        /// </summary>
        public TaskCodesMaster[] GetTasksForAutoSuggest(string searchText, bool IsShowAll, string interfaceId, string modelCode, string serialNo, int noOfRecords, string companyNo, string searchDesc, string searchSeparate, string employeeNo, string dataLanguage)
        {
            string methodName = className + ".GetTasksForAutoSuggest";
            string parameters = string.Empty;
            try
            {
                // Tracing is keyed on the employeeNo argument, since there is no Employee object
                // here.
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - searchText:" + searchText + Environment.NewLine + "modelCode:" + modelCode + Environment.NewLine + "companyNo:" + companyNo;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                TaskCodesMaster[] taskCodes = null;
                DataSet dsTasks = new TaskDAL().GetTasksForAutoSuggest(searchText, IsShowAll, modelCode, interfaceId, serialNo, noOfRecords, companyNo, searchDesc, searchSeparate, employeeNo, dataLanguage);
                if (dsTasks != null && dsTasks.Tables.Count > 0 && dsTasks.Tables[0].Rows.Count > 0)
                {
                    // Only the TaskCode and Description columns are mapped. Any further columns
                    // the procedure returns are dropped.
                    taskCodes = dsTasks.Tables[0].Rows.Cast<DataRow>().Select(dr => new TaskCodesMaster { TaskCode = dr["TaskCode"].ToString(), TaskDescription = dr["Description"].ToString() }).ToArray();
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return taskCodes;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - searchText:" + searchText + Environment.NewLine + "modelCode:" + modelCode + Environment.NewLine + "companyNo:" + companyNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        #endregion

        #region Technician status

        /// <summary>
        /// Returns the status of the active imported technicians of the service center: clock-in
        /// time and the task they are running.
        /// </summary>
        public static TechnicianStatus[] GetTechnicianStatus(string company, string servicecenter, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetTechnicianStatus";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // Only employees with the "Active" status text are loaded, and the caller's
                // employeeNo goes along with the query.
                Employee[] employees = EmployeeManager.GetEmployees(company, servicecenter, employeeNo, "Active", DataLanguage);
                TechnicianStatus[] statuses = null;
                // No employees gives null statuses, not an empty array.
                if (employees != null)
                {
                    // Only imported employees get a status. Each one costs a GetStartedTasks
                    // query, and possibly a segment lookup in GetTechnicianStatus. ToArray runs
                    // the lazy query inside the try, so those failures are logged here as well.
                    statuses = employees.Where(emp => emp.IsImported)
                                        .Select(emp => GetTechnicianStatus(emp, GetStartedTasks(emp, company, servicecenter), company, servicecenter, DataLanguage))
                                        .ToArray();
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return statuses;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns one page of technician statuses, filtered by employee, foreman, service order
        /// ("order-segment") and status of the running task; each carries the total count.
        /// </summary>
        public static TechnicianStatus[] GetTechnicianFilterStatus(string company, string servicecenter, string employeeNo, string DataLanguage, string employeeId, string employeeForemen,
                                                                   string serviceorder, string empStatusfilter, string orderBy, int pageIndex, int pageSize)
        {
            string methodName = className + ".GetTechnicianFilterStatus";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "employeeId:" + employeeId + Environment.NewLine +
                                 "serviceorder:" + serviceorder + Environment.NewLine + "empStatusfilter:" + empStatusfilter;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // An order given as "1234-02" is the order 1234 and its segment 02.
                string orderNo = serviceorder ?? string.Empty;
                // An empty segment means no segment filter is passed to the task query.
                string segment = string.Empty;
                // Trim is used for the test and the split, but an order without a dash keeps its
                // untrimmed text.
                if (orderNo.Trim().Contains("-"))
                {
                    // Every dash splits the text. "1234-02" gives order 1234 and segment 02,
                    // "1234-02-7" ignores the part after the second dash, and "1234-" gives an
                    // empty segment.
                    string[] parts = orderNo.Trim().Split('-');
                    orderNo = parts[0];
                    segment = parts[1];
                }
                // The employee query receives the original order text, dash included, while the
                // split order and segment are used only in the per-employee task query below.
                Employee[] employees = EmployeeManager.GetEmployeesFilter(company, servicecenter, employeeNo, "Active", DataLanguage, employeeId, employeeForemen, orderBy, pageIndex, pageSize, empStatusfilter, serviceorder ?? string.Empty);
                TechnicianStatus[] statuses = null;
                if (employees != null)
                {
                    // One TaskDAL instance serves the task queries of all employees on the page.
                    TaskDAL taskDAL = new TaskDAL();
                    // Unlike GetTechnicianStatus, there is no IsImported filter, so every returned
                    // employee gets a status. GetTimeLogTasks is called directly, so no
                    // per-employee trace entries are written, and the caller's employeeNo is
                    // passed with the status filter.
                    statuses = employees.Select(emp => GetTechnicianStatus(emp,
                                                    GetTimeLogTasks(taskDAL.GetStartedTasksForUserFilter(emp.EmployeeNo, company, employeeNo, orderNo, empStatusfilter, segment), emp, company, servicecenter),
                                                    company, servicecenter, DataLanguage)).ToArray();
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return statuses;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "employeeId:" + employeeId + Environment.NewLine +
                                 "serviceorder:" + serviceorder + Environment.NewLine + "empStatusfilter:" + empStatusfilter;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Builds the status of one technician from the running tasks: the clock in/out task gives
        /// the clock-in time, the latest other running task the order and task. The status is
        /// "Not Clocked In" without either, the running task's status (WIP) with one, and
        /// "Clocked In" otherwise.
        /// </summary>
        private static TechnicianStatus GetTechnicianStatus(Employee employee, Task[] runningTasks, string company, string servicecenter, string DataLanguage)
        {
            TechnicianStatus status = new TechnicianStatus();
            status.EmployeeNo = employee.EmployeeNo;
            status.EmployeeName = employee.EmployeeName;
            status.ServiceCenter = employee.ServiceCenter;
            status.Foreman = employee.EmployeeForeman;
            status.ForemanName = employee.EmployeeForemanName;
            status.ExtendForemanStatus = employee.ForemanStatus;
            // TotalRecords comes from the employee row, so each status carries the total count the
            // page was cut from.
            status.TotalRecords = employee.TotalRecords;
            // A null task list is treated as empty, so the employee gets the "Not Clocked In"
            // status.
            Task[] tasks = runningTasks ?? new Task[0];
            // If there are several clock in/out tasks, the first one in list order gives the
            // clock-in time.
            Task clockTask = tasks.FirstOrDefault(t => t.SegmentID == ServiceSettings.ClockInOutSegmentID);
            // The latest started non-clock task is the current one. For example, with a clock task
            // at 07:00, travel at 08:00 and a segment line at 09:30, ClockIn is 07:00 and the
            // 09:30 line is current. A task with the 1900 default start sorts last.
            Task currentTask = tasks.Where(t => t.SegmentID != ServiceSettings.ClockInOutSegmentID).OrderByDescending(t => t.TaskStart).FirstOrDefault();
            if (clockTask != null)
            {
                status.ClockIn = clockTask.TaskStart;
            }
            if (currentTask != null)
            {
                // A segment task line carries no code in the time log; it is read from the segment's lines.
                if (string.IsNullOrEmpty(currentTask.TaskCode))
                {
                    // A full segment query, including its own started-task lookup, runs for each
                    // technician whose current task has no code. From GetTimeLogTasks that can
                    // include travel tasks, which get no code there.
                    Task line = GetSegmentTasks(employee, currentTask.SONumber, currentTask.SOSNumber, currentTask.EstimatedStartTime, currentTask.EstimatedEndTime, company, servicecenter, DataLanguage)
                                    .FirstOrDefault(t => t.SegmentID == currentTask.SegmentID);
                    // When no line of the segment has the same SegmentID, the code and description
                    // stay as the time log gave them.
                    if (line != null)
                    {
                        currentTask.TaskCode = line.TaskCode;
                        currentTask.Description = line.Description;
                    }
                }
                status.SONumber = currentTask.SONumber;
                status.SOSNumber = currentTask.SOSNumber;
                status.TaskStart = currentTask.TaskStart;
                status.TaskCode = currentTask.TaskCode;
                status.TaskDecription = currentTask.Description;
                // The status text is the task's own TaskStatus value, which is not computed here.
                status.Status = currentTask.TaskStatus;
            }
            else
            {
                // Without a current task, the status depends only on whether a clock in/out task
                // is running.
                status.Status = clockTask != null ? "Clocked In" : "Not Clocked In";
            }
            return status;
        }

        #endregion
    }
}

/*
 * Records a technician's task labor against a service order: approving a task, saving its labor
 * time records, and editing, cancelling or deleting it. Editing, cancelling, deleting and
 * approving all go through the service order data layer's ManageTask, each passing its own action
 * string. SendForApproval first checks for matching labor records, then calls SaveLabor to split
 * the task into labor hour records and insert them, then marks the task approved. SaveLabor keeps
 * its working state in the instance fields labors, newBreakDictionary and TempDictionary, so calls
 * on one instance share them. Each method logs start and end only for traced employees, but always
 * logs its parameters and the exception on failure.
 */
namespace pribeVik.ServiceTechManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using pribeVik.Common;
    using pribeVik.CommonComponents.DataContracts;
    using pribeVik.LaborManager;
    using pribeVik.LaborManager.DataContracts;
    using pribeVik.Logging;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.Settings;

    /// <summary>
    /// Service Order Management Class
    /// </summary>
    public partial class ServiceOrderManager
    {
        /// <summary>
        /// Sends for approval.
        /// </summary>
        /// <param name="employee">The Employee.</param>
        /// <param name="approvetask">The approvetask.</param>
        /// <param name="approvedfrom">The approvedfrom.</param>
        /// <param name="objServiceOrder">The object service order.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <param name="applicationServiceCenter">The application service center.</param>
        /// <param name="computername">The computername.</param>
        /// <param name="ClockInServiceCenter">The clock in service center.</param>
        /// <param name="ActionFag">The action fag.</param>
        /// <param name="createdBy">The created by.</param>
        /// <param name="laborData">The labor data.</param>
        /// <param name="prcChanged">The PRC changed.</param>
        /// <param name="outFrom">The out from.</param>
        /// <returns>The segment task.</returns>
        public SegmentTask SendForApproval(OrganisationManager.DataContracts.Employee employee, Task approvetask, string approvedfrom, ServiceOrder objServiceOrder, string companyName, string applicationServiceCenter, string computername, string ClockInServiceCenter, string ActionFag, string createdBy, KeyValuePair[] laborData, string prcChanged = "0", string outFrom = "")
        {
            // The method name tags every log entry written by this method, so traced runs and
            // failures can be matched to it.
            string methodName = className + ".SendForApproval";
            // Stays empty unless the employee is traced; the catch block tests for empty to decide
            // whether it must build the parameter text itself.
            string processingLog = string.Empty;
            // Returned as-is, with no ServiceOrder or Task set, only if the try block is left by
            // an exception, which cannot happen because the catch always throws.
            SegmentTask segmentActivity = new SegmentTask();

            try
            {
                // Tracing needs both the global log switch and a per-employee trace flag; with
                // either off, only failures are logged.
                bool isEmployeeTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTraced)
                {
                    // Captures the inputs before any of them are changed below, because TaskStart
                    // is overwritten later in this method.
                    processingLog = "Parameters - employeeno:" + employee.EmployeeNo +
                                    Environment.NewLine +
                                    "approvedfrom:" + approvedfrom +
                                    Environment.NewLine +
                                    "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo +
                                    Environment.NewLine +
                                    "ServiceOrderSegmentNo:" +
                                    objServiceOrder.ServiceOrderSegmentNo +
                                    Environment.NewLine +
                                    "StartTime:" + approvetask.TaskStart +
                                    Environment.NewLine +
                                    "EndTime:" + approvetask.TaskEnd +
                                    Environment.NewLine +
                                    "TaskCode:" + approvetask.TaskCode +
                                    Environment.NewLine + "companyName:" + companyName
                                    + Environment.NewLine + "applicationCenterName:" + applicationServiceCenter
                                    + Environment.NewLine + "computerName:" + computername
                                    + Environment.NewLine + "ClockInServiceCenter:" + ClockInServiceCenter + Environment.NewLine + " employeeTimezone:" +
                                    employee.EmployeeTimeZone;;

                    // Writes the method-start entry with the parameter text; the last three fields
                    // are left empty for a normal entry.
                    LogUtility.AddLogDetails(
                        employee.EmployeeNo,
                        methodName,
                        LoggingConstants.MSG_METHOD_START,
                        processingLog,
                        string.Empty,
                        string.Empty,
                        string.Empty);
                }

                // Always zero here and handed to ManageTask unchanged.
                int wasTaskSplit = 0;

                // The result picks the path. 1 means a matching record already exists and the
                // approval stops. 2 means labor is not saved but the task is still approved. Any
                // other value saves labor first. The -1 argument is passed through as given.
                int approvalStatus = LaborTimeRecordManager.GetMatchingLaborTimeRecords(approvetask.TaskStart, approvetask.TaskEnd, -1, employee, approvetask.SegmentID, companyName, approvetask.TimeLogID);
                // The RECORDEXISTS exception is caught by this method's own catch block below. Its
                // message contains neither "CancelledStatusError" nor "cancelled", so callers
                // receive GenericBDEError rather than RECORDEXISTS.
                if (approvalStatus == 1)
                {
                    // Record already exist
                    throw new Exception("RECORDEXISTS");
                }

                // One data-layer instance serves the single ManageTask call below.
                ServiceTechManagerDAL.ServiceOrderDAL objServiceOrderDal = new ServiceTechManagerDAL.ServiceOrderDAL();

                // With status 2, no labor time records are inserted, and the flow goes straight on
                // to the approve action.
                if (approvalStatus != 2)
                {
                    // SaveLabor may change approvetask in place, such as TaskCode, Description and
                    // SegmentID on the meal break path. Those changes reach both the ManageTask
                    // call below and the task returned to the caller. Its own exceptions are
                    // already mapped to CancelledStatusError, a cancelled message or
                    // GenericBDEError, and the catch below keeps that mapping.
                    SaveLabor(employee, approvetask, approvedfrom, objServiceOrder, companyName, applicationServiceCenter, computername, ClockInServiceCenter, ActionFag, createdBy, laborData, prcChanged);
                }

                // Only the exact string "auto_clockout_job" replaces the edit reason. Any other
                // value of outFrom, including the empty default, leaves the task's reason
                // untouched.
                if (outFrom == "auto_clockout_job")
                {
                    // The edited reason is passed to ManageTask just below, so it must be set
                    // before that call.
                    approvetask.EditedReason = outFrom;
                }

                // Records the approval with the task's own start, end, segment and time log id,
                // plus the service order's estimated times. The action string "approve" selects
                // the operation; the literal 1 is passed through as given.
                objServiceOrderDal.ManageTask(employee, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, approvetask.SegmentID, 1, approvetask.TaskStart, approvetask.TaskEnd, "approve", approvetask.EditedReason, objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime, approvetask.TaskStartedServiceCenter, approvetask.TimeLogID, companyName, wasTaskSplit);

                // Fetched after the approval so that the pending check below sees the employee's
                // current running tasks.
                Task[] runningTasks = TaskManager.GetStartedTasks(employee, companyName, applicationServiceCenter);

                // Service order and segment numbers are trimmed on both sides before comparing, so
                // padded values still match. If the list is null, IsPending is left as it came in.
                // If no running task matches this order and segment, the order is no longer
                // pending.
                if ((runningTasks != null) && (runningTasks.Where(tasks => (tasks.SONumber.Trim() == objServiceOrder.ServiceOrderNo.Trim()) && (tasks.SOSNumber.Trim() == objServiceOrder.ServiceOrderSegmentNo.Trim())).Count() <= 0))
                {
                    objServiceOrder.IsPending = false;
                }

                // Duration must be worked out here, while TaskStart still holds the real start,
                // because the next step overwrites it.
                approvetask.TimeSpent = this.CalculateDuration(approvetask, employee);

                // Resets the start to 1 January 1900 on the returned task; this value is the same
                // whether the text is read month-first or day-first.
                approvetask.TaskStart = Convert.ToDateTime("1/1/1900");
                approvetask.IsCompleted = false;
                // The returned task is flagged approved and not completed, whatever it was before.
                approvetask.IsApproved = true;

                // The result pairs the possibly updated service order, including IsPending, with
                // the approved task.
                segmentActivity.ServiceOrder = objServiceOrder;
                segmentActivity.Task = approvetask;

                if (isEmployeeTraced)
                {
                    // End entry for traced employees; no parameter text is repeated.
                    LogUtility.AddLogDetails(
                        employee.EmployeeNo,
                        methodName,
                        LoggingConstants.MSG_METHOD_END,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty);
                }
            }
            catch (Exception exception)
            {
                // When tracing was off, the parameter text was never built, so it is built here so
                // that every failure is logged with its inputs.
                if (processingLog == string.Empty)
                {
                    processingLog = "Parameters - employeeno:" + employee.EmployeeNo +
                                    Environment.NewLine +
                                    "approvedfrom:" + approvedfrom +
                                    Environment.NewLine +
                                    "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo +
                                    Environment.NewLine +
                                    "ServiceOrderSegmentNo:" +
                                    objServiceOrder.ServiceOrderSegmentNo +
                                    Environment.NewLine +
                                    "StartTime:" + approvetask.TaskStart +
                                    Environment.NewLine +
                                    "EndTime:" + approvetask.TaskEnd +
                                    Environment.NewLine +
                                    "TaskCode:" + approvetask.TaskCode +
                                    Environment.NewLine + "companyName:" + companyName
                                    + Environment.NewLine + "applicationCenterName:" + applicationServiceCenter
                                    + Environment.NewLine + "computerName:" + computername
                                    + Environment.NewLine + "ClockInServiceCenter:" + ClockInServiceCenter + Environment.NewLine + " employeeTimezone:" +
                                    employee.EmployeeTimeZone;
                }

                // The exception's message and stack trace are logged here, before the exception is
                // replaced below.
                LogUtility.AddLogDetails(
                    employee.EmployeeNo,
                    methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION,
                    processingLog,
                    string.Empty,
                    exception.Message,
                    exception.StackTrace);

                // Must come before the "cancelled" test, since "CancelledStatusError" also
                // contains "cancelled" when lowercased. This check makes the message exactly
                // "CancelledStatusError" even when the original carried more text.
                if (exception.Message.Contains("CancelledStatusError"))
                { 
                    throw new Exception("CancelledStatusError");
                }

                // Case-insensitive match. A fresh exception carries the same message, but not the
                // original stack trace or type.
                if (exception.Message.ToLower().Contains("cancelled"))
                {
                    // Means its ERROR_CANCELLATION_ERROR from eXtend. 
                    // Throw the exception message directly so that approvals page can have custom handling.
                    throw new Exception(exception.Message);
                }

                // All other failures reach the caller as GenericBDEError with Source set to
                // "eXtend"; the details survive only in the log entry above.
                throw new Exception("GenericBDEError") { Source = "eXtend" };
            }

            // Reached only on success, with the service order and approved task set.
            return segmentActivity;
        }

        /// <summary>
        /// Cancels the task.
        /// </summary>
        /// <param name="employee">The Employee.</param>
        /// <param name="endtask">The endtask.</param>
        /// <param name="endtime">The endtime.</param>
        /// <param name="companyName">Name of the company.</param>
        private static void CancelTask(
           OrganisationManager.DataContracts.Employee employee, Task endtask, DateTime endtime, string companyName)
        {
            // Same logging pattern as the other task methods: start and end entries only when
            // traced, the exception always.
            string methodName = className + ".CancelTask";
            string processingLog = string.Empty;

            try
            {
                // Evaluated inside the try, so a null employee here lands in the catch, which
                // reads employee again.
                bool isEmployeeTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTraced)
                {
                    // Single-line parameter text, unlike the multi-line text used by
                    // SendForApproval.
                    processingLog = "Parameters - Company: " + companyName + ", EmployeeNo: " + employee.EmployeeNo
                        + ", EndTime: " + endtime + ", TaskCode: " + endtask.TaskCode;

                    LogUtility.AddLogDetails(
                        employee.EmployeeNo,
                        methodName,
                        LoggingConstants.MSG_METHOD_START,
                        processingLog,
                        string.Empty,
                        string.Empty,
                        string.Empty);
                }

                // Always zero here, as in the other ManageTask calls.
                int wasTaskSplit = 0;
                ServiceTechManagerDAL.ServiceOrderDAL serviceorderdal = new ServiceTechManagerDAL.ServiceOrderDAL();
                // Cancels using the task's own order and segment numbers (SONumber and SOSNumber)
                // rather than a ServiceOrder argument. The given endtime is used as the end, and
                // the current UTC time fills both estimated time slots.
                serviceorderdal.ManageTask(employee, endtask.SONumber, endtask.SOSNumber, endtask.SegmentID, 1, endtask.TaskStart, endtime, "cancel", string.Empty, DateTime.UtcNow, DateTime.UtcNow, endtask.TaskStartedServiceCenter, endtask.TimeLogID, companyName, wasTaskSplit);

                if (isEmployeeTraced)
                {
                    // End entry, written only for traced employees.
                    LogUtility.AddLogDetails(
                        employee.EmployeeNo,
                        methodName,
                        LoggingConstants.MSG_METHOD_END,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty);
                }
            }
            catch (Exception exception)
            {
                // Fallback parameter text for untraced employees, so the failure log still carries
                // the inputs.
                if (processingLog == string.Empty)
                {
                    processingLog = processingLog = "Parameters - Company: " + companyName +
                        ", EmployeeNo: " + employee.EmployeeNo + ", EndTime: " + endtime + ", TaskCode: " +
                        endtask.TaskCode;
                }

                // Logged before rethrowing, so a caller that also logs will record this failure
                // twice.
                LogUtility.AddLogDetails(
                    employee.EmployeeNo,
                    methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION,
                    processingLog,
                    string.Empty,
                    exception.Message,
                    exception.StackTrace);
                // Rethrows the original exception unchanged, keeping its type and stack trace,
                // unlike the mapping in SendForApproval and SaveLabor.
                throw;
            }
        }

        /// <summary>
        /// Saves the labor.
        /// </summary>
        /// <param name="employee">The Employee.</param>
        /// <param name="task">The task.</param>
        /// <param name="addedfrom">The added from.</param>
        /// <param name="objServiceOrder">The object service order.</param>
        /// <param name="company">The company.</param>
        /// <param name="applicationServiceCenter">The application service center.</param>
        /// <param name="computername">The computername.</param>
        /// <param name="clockinservicecenter">The clockinservicecenter.</param>
        /// <param name="ActionFag">The action fag.</param>
        /// <param name="createdBy">The created by.</param>
        /// <param name="laborData">The labor data.</param>
        /// <param name="prcChanged">The PRC changed.</param>
        /// <exception cref="Exception">
        /// CancelledStatusError
        /// or
        /// GenericBDEError
        /// </exception>
        public void SaveLabor(OrganisationManager.DataContracts.Employee employee, Task task, string addedfrom, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, string computername, string clockinservicecenter, string ActionFag, string createdBy, KeyValuePair[] laborData, string prcChanged = "0")
        {
            // The method name used in every log entry from SaveLabor.
            string methodName = className + ".SaveLabor";
            string processingLog = string.Empty;

            try
            {
                // Unlike the other methods, no start entry is written here; start entries are
                // written per record before each insert.
                bool isEmployeeTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                // The labor calculation strategy is picked per company by the factory, and the
                // calculator splits time spans into labor hour records.
                LaborCalculator lc = new LaborCalculator(new LaborFactory().createLaborCalculation(company));

                // The task start stands in for the clock-in time; its date anchors the shift
                // window below.
                DateTime clockInTime = task.TaskStart;
                // Builds the shift start on the clock-in date from the service center's configured
                // start time, converted to the employee's local time. The lookup key is the
                // company name joined directly to the clock-in service center.
                DateTime shiftStartTime = Convert.ToDateTime(clockInTime.ToShortDateString() + " " + CurrentContext.GetLocaltime(Common.ServiceSettingsManager.GetServiceCenterParameteresByKey(company + clockinservicecenter).StartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone).TimeOfDay);
                // Shift end is built the same way, from the same service center parameters' end
                // time.
                DateTime shiftEndTime = Convert.ToDateTime(clockInTime.ToShortDateString() + " " + CurrentContext.GetLocaltime(Common.ServiceSettingsManager.GetServiceCenterParameteresByKey(company + clockinservicecenter).EndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone).TimeOfDay);

                // Handles overnight shifts, where end is earlier than start. Example: shift 22:00
                // to 06:00 on day D with clock-in at 23:00 D. The clock-in is at or after the
                // start, so the end moves to 06:00 on D+1.
                if ((shiftEndTime < shiftStartTime) && (clockInTime >= shiftStartTime))
                {
                    shiftEndTime = shiftEndTime.AddDays(1);
                }
                else if ((shiftEndTime < shiftStartTime) && (clockInTime < shiftStartTime))
                {
                    shiftStartTime = shiftStartTime.AddDays(-1);
                }

                // Trimmed so that a whitespace-only setting counts as empty and keeps the task off
                // the meal break path.
                string breakCode = Settings.SettingsClass.GetBreakCOde().Trim();
                // Meal break splitting applies only to lunch-segment tasks of service employees,
                // and only when a break code is configured. Every other task takes the single-span
                // path in the else branch.
                if (task.SegmentID == ServiceSettings.LunchSegmentID && !employee.IsNonService && breakCode != string.Empty)
                {
                    // Kept so that intervals not charged to a previous task can switch back to the
                    // service order passed in.
                    ServiceOrder originalServiceOrder = objServiceOrder;
                    // Check for Planned Break In TimeCard
                    newBreakDictionary = this.MealBreakSplit(employee, task, company);

                    // If the split yields no entries, nothing is inserted for this lunch task and
                    // the else branch is not used either.
                    if (newBreakDictionary != null && newBreakDictionary.Count > 0)
                    {
                        // Records are collected first and inserted after all intervals are
                        // processed, so a failure while building them inserts none of them.
                        List<LaborTimeRecord> listItems = new List<LaborTimeRecord>();
                        LaborTimeRecord newObj = new LaborTimeRecord();
                        LaborTimeRecordManager laborTimeManager = new LaborTimeRecordManager();

                        // Walks consecutive key pairs. Each key is an interval's start and the
                        // next key is its end, so n keys give n-1 intervals. Example: keys 12:00,
                        // 12:30 and 13:00 give 12:00–12:30 and 12:30–13:00.
                        for (int i = 0; i < newBreakDictionary.Count - 1; i++)
                        {
                            // Overwrites the shared labors field with the hour records for this
                            // one interval, clipped to the same shift window.
                            labors = lc.GetLaborRecords(employee, shiftStartTime, shiftEndTime, newBreakDictionary.ElementAt(i).Key, newBreakDictionary.ElementAt(i + 1).Key, task.SegmentID, -1, company, clockinservicecenter, task.TimeLogID, laborData);
                            // Each hour record becomes one labor time record, built with the task
                            // and service order chosen for this interval.
                            foreach (TaskLaborHour _labor in this.labors)
                            {
                                // An interval whose start key maps to 1 in TempDictionary is
                                // treated as a break. It is charged with the break code, possibly
                                // to the previous task's order; any other interval uses the
                                // service center's lunch task code.
                                if (TempDictionary != null && TempDictionary.Count > 0 && TempDictionary.ContainsKey(newBreakDictionary.ElementAt(i).Key) && TempDictionary[newBreakDictionary.ElementAt(i).Key].Equals(1))
                                {
                                    // Sets the break code on the shared task object, so the change
                                    // persists on later intervals and on the caller's task.
                                    task.TaskCode = breakCode;
                                    // Looks up task codes for the break code so its description
                                    // can be copied onto the task.
                                    var getTask = TaskManager.getAllTaskFromeXtend(company, task.TaskCode, false, employee.EmployeeNo, employee.ERPDataLang);

                                    if (getTask != null)
                                    {
                                        // Keeps only entries whose code equals the break code
                                        // exactly and takes the first; the ordering by the same
                                        // code does not change which one is picked.
                                        TaskCodesMaster[] taskCodesMasters = getTask.Where(records => records.TaskCode == task.TaskCode).OrderBy(records => records.TaskCode).ToArray();
                                        task.Description = taskCodesMasters.ElementAt(0).TaskDescription;
                                    }

                                    // The task end is converted to UTC before asking which task
                                    // was active last, so the break can be tied to the work before
                                    // it.
                                    Task previousTask = TaskManager.GetLastActivatedTask(employee, CurrentContext.GetUtctime(task.TaskEnd, employee.EmployeeNo, company, string.Empty, employee.EmployeeTimeZone), company, applicationServiceCenter);
                                    TravelDetails travelDetails; 
                                    // A previous travel task is dropped when the company's travel
                                    // settings match one of the listed flag combinations, so the
                                    // break is not charged to that travel's order. A previous task
                                    // from any other segment is always kept.
                                    if ((previousTask != null) && previousTask.SegmentID == ServiceSettings.TravelSegmentID)
                                    {
                                        travelDetails = GetTravelDetails(company, employee.ERPDataLang);
                                        // For travel tracked in miles, the previous task is
                                        // dropped only when IsHoursMOS is set together with either
                                        // IsMilesMOS or IsMilesWOS.
                                        if (travelDetails.IsTravelinMiles)
                                        {
                                            if (travelDetails.IsHoursMOS && travelDetails.IsMilesMOS)
                                            {
                                                previousTask = null;
                                            }
                                            else if (travelDetails.IsHoursMOS && travelDetails.IsMilesWOS)
                                            {
                                                previousTask = null;
                                            }
                                        }
                                        else
                                        {
                                            // For travel not tracked in miles, IsHoursMOS alone
                                            // decides.
                                            if (travelDetails.IsHoursMOS)
                                            {
                                                previousTask = null;
                                            }
                                        }
                                    }

                                    // With a previous task kept, the break record is written
                                    // against that task's service order and segment, keeping the
                                    // lunch segment ID.
                                    if (previousTask != null)
                                    {
                                        // The final two false arguments are passed through as
                                        // given.
                                        objServiceOrder = GetServiceOrder(employee, previousTask.SONumber, previousTask.SOSNumber, previousTask.EstimatedStartTime, previousTask.EstimatedEndTime, company, applicationServiceCenter, false, false);
                                        task.SegmentID = ServiceSettings.LunchSegmentID;
                                    }
                                    else if (previousTask == null)
                                    {
                                        objServiceOrder = originalServiceOrder;
                                        task.TaskCode = breakCode;
                                        task.SegmentID = ServiceSettings.LunchSegmentID;
                                        // Repeats the description lookup for the break code, since
                                        // this path can be reached after previousTask was cleared.
                                        var getLunchTask = TaskManager.getAllTaskFromeXtend(company, task.TaskCode, false, employee.EmployeeNo, employee.ERPDataLang);

                                        if (getLunchTask != null)
                                        {
                                            TaskCodesMaster[] taskCodesMasters = getLunchTask.Where(records => records.TaskCode == task.TaskCode).OrderBy(records => records.TaskCode).ToArray();
                                            task.Description = taskCodesMasters.ElementAt(0).TaskDescription;
                                        }
                                    }
                                }
                                else
                                {
                                    // Non-break intervals go against the original service order
                                    // under the lunch task code of the application service center.
                                    // This differs from the clock-in service center used for the
                                    // shift window.
                                    objServiceOrder = originalServiceOrder;
                                    task.TaskCode = Common.ServiceSettingsManager.GetServiceCenterParameteresByKey(company + applicationServiceCenter).LunchTaskCode;
                                    task.Description = "Meal Breal";
                                }

                                // Builds a fresh labor time record from the chosen order and task,
                                // then stamps it with this hour record's times and labor type.
                                LaborTimeRecord laborTime = LaborTimeRecordManager.GetLaborTimeRecord(objServiceOrder, task, applicationServiceCenter, company, employee);
                                laborTime.Shift = employee.EmployeeShiftID.ToString();
                                laborTime.EditedReason = string.Empty;
                                laborTime.EditedReasonCode = string.Empty;
                                laborTime.StartTime = _labor.Start;
                                laborTime.EndTime = _labor.End;
                                laborTime.HLT = _labor.HourLaborType;
                                laborTime.RoundedStartTime = _labor.RoundedStart;
                                laborTime.RoundedEndTime = _labor.RoundedEnd;
                                laborTime.RoundedDuration = _labor.RoundedHours;
                                // A clone is stored, so each list entry keeps its own times even
                                // though the task and order objects are shared across iterations.
                                newObj = laborTime.Clone() as LaborTimeRecord;
                                listItems.Add(newObj);
                            }
                        }

                        // Inserts happen in interval order. prcChanged is not passed here, so the
                        // premium codes handling of the other branch does not apply on this path.
                        foreach (LaborTimeRecord item in listItems)
                        {
                            // One start entry is written per record, for traced employees only.
                            if (isEmployeeTraced)
                            {
                                processingLog = "Parameters EmployeeNumber: " + employee.EmployeeNo +
                                                ", SONo:" + item.SONumber +
                                                ", SOSegment No:" + item.SOSNumber +
                                                ", Start Time:" + item.StartTime +
                                                ", End Time:" + item.EndTime +
                                                ", Labor Service Center: " + item.ServiceCenter +
                                                ", Service Center:" + applicationServiceCenter +
                                                ", Company:" + item.Company
                                                 + "employeeTimezone:" + employee.EmployeeTimeZone;

                                LogUtility.AddLogDetails(
                               employee.EmployeeNo,
                               methodName,
                               LoggingConstants.MSG_METHOD_START,
                               processingLog,
                               string.Empty,
                               string.Empty,
                               string.Empty);
                            }

                            // Each record is inserted separately; a failure stops the loop,
                            // leaving earlier records inserted.
                            laborTimeManager.Insert(employee, addedfrom, item, company, applicationServiceCenter, computername, ActionFag, createdBy, laborData);
                        }

                        // Cleared after the inserts, so break flags from this call do not carry
                        // into the next call on this instance.
                        TempDictionary.Clear();
                    }
                }
                else
                {
                    // Non-lunch path: one span, from task start to task end, split into hour
                    // records within the shift window.
                    labors = lc.GetLaborRecords(employee, shiftStartTime, shiftEndTime, task.TaskStart, task.TaskEnd, task.SegmentID, -1, company, clockinservicecenter, task.TimeLogID, laborData);
                    LaborTimeRecordManager laborTimeManager = new LaborTimeRecordManager();

                    // A single record object is built once and reused: its time fields are
                    // overwritten before each Insert call.
                    LaborTimeRecord laborTime = LaborTimeRecordManager.GetLaborTimeRecord(objServiceOrder, task, applicationServiceCenter, company, employee);
                    laborTime.Shift = employee.EmployeeShiftID.ToString();
                    laborTime.EditedReason = string.Empty;
                    laborTime.EditedReasonCode = string.Empty;

                    // Produces one insert per hour record; if labors is empty, nothing is
                    // inserted.
                    foreach (TaskLaborHour thisLabor in this.labors)
                    {
                        laborTime.StartTime = thisLabor.Start;
                        laborTime.EndTime = thisLabor.End;
                        laborTime.HLT = thisLabor.HourLaborType;
                        laborTime.RoundedStartTime = thisLabor.RoundedStart;
                        laborTime.RoundedEndTime = thisLabor.RoundedEnd;
                        laborTime.RoundedDuration = thisLabor.RoundedHours;
                        // Only the string "1" copies the employee's five premium codes onto the
                        // record; the default "0" leaves whatever GetLaborTimeRecord set.
                        if (prcChanged == "1")
                        {
                            laborTime.PremiumCode1 = employee.PremiumCode1;
                            laborTime.PremiumCode2 = employee.PremiumCode2;
                            laborTime.PremiumCode3 = employee.PremiumCode3;
                            laborTime.PremiumCode4 = employee.PremiumCode4;
                            laborTime.PremiumCode5 = employee.PremiumCode5;
                        }

                        // Per-record start entry, written only for traced employees.
                        if (isEmployeeTraced)
                        {
                            processingLog = "Parameters EmployeeNumber: " + employee.EmployeeNo +
                                            ", SONo:" + laborTime.SONumber +
                                            ", SOSegment No:" + laborTime.SOSNumber +
                                            ", Start Time:" + laborTime.StartTime +
                                            ", End Time:" + laborTime.EndTime +
                                            ", Labor Service Center: " + laborTime.ServiceCenter +
                                            ", Service Center:" + applicationServiceCenter +
                                            ", Company:" + laborTime.Company;

                            LogUtility.AddLogDetails(
                           employee.EmployeeNo,
                           methodName,
                           LoggingConstants.MSG_METHOD_START,
                           processingLog,
                           string.Empty,
                           string.Empty,
                           string.Empty);
                        }

                        // prcChanged is passed on here, unlike on the meal break path.
                        laborTimeManager.Insert(employee, addedfrom, laborTime, company, applicationServiceCenter, computername, ActionFag, createdBy, laborData, prcChanged);
                    }
                }

                // Single end entry after all records are inserted.
                if (isEmployeeTraced)
                {
                    LogUtility.AddLogDetails(
                           employee.EmployeeNo,
                           methodName,
                           LoggingConstants.MSG_METHOD_END,
                           string.Empty,
                           string.Empty,
                           string.Empty,
                           string.Empty);
                }
            }
            catch (Exception exception)
            {
                // Built from the incoming arguments when no per-record text exists. After at least
                // one traced insert, the last record's text is logged instead.
                if (processingLog == string.Empty)
                {
                    processingLog = "Parameters EmployeeNumber: " + employee.EmployeeNo +
                                    ", SONo:" + objServiceOrder.ServiceOrderNo +
                                    ", SOSegment No:" + objServiceOrder.ServiceOrderSegmentNo +
                                    ", ActionFag:" + ActionFag +
                                    ", Service Center:" + applicationServiceCenter +
                                    ", Company:" + company;
                }

                // Logs the failure with its inputs before the exception is replaced.
                LogUtility.AddLogDetails(
                               employee.EmployeeNo,
                               methodName,
                               LoggingConstants.MSG_METHOD_EXCEPTION,
                               processingLog,
                               string.Empty,
                               exception.Message,
                               exception.StackTrace);

                // Checked before the "cancelled" test, which would also match this message once
                // lowercased; it yields the exact message "CancelledStatusError".
                if (exception.Message.Contains("CancelledStatusError"))
                { 
                    throw new Exception("CancelledStatusError");
                }

                // Other cancellation failures keep their message text but lose the original stack
                // trace and type.
                if (exception.Message.ToLower().Contains("cancelled"))
                {
                    // Means its ERROR_CANCELLATION_ERROR from eXtend. 
                    // Throw the exception message directly so that approvals page can have custom handling.
                    throw new Exception(exception.Message);
                }

                // Every other failure reaches callers, including SendForApproval, as
                // GenericBDEError with Source "eXtend".
                throw new Exception("GenericBDEError") { Source = "eXtend" };
            }
        }     

        /// <summary>
        /// Edits the task.
        /// </summary>
        /// <param name="employee">The Employee.</param>
        /// <param name="edittask">The edittask.</param>
        /// <param name="starttime">The starttime.</param>
        /// <param name="endtime">The endtime.</param>
        /// <param name="objServiceOrder">The object service order.</param>
        /// <param name="companyName">Name of the company.</param>
        public void EditTask(OrganisationManager.DataContracts.Employee employee, Task edittask, DateTime starttime, DateTime endtime, ServiceOrder objServiceOrder, string companyName)
        {
            // Standard start and end logging for traced employees, with exceptions always logged.
            string methodName = className + ".EditTask";
            string processingLog = string.Empty;

            try
            {
                bool isEmployeeTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTraced)
                {
                    // Records both the task and the new times before the edit is applied.
                    processingLog = "Parameters - employeeno:" + employee.EmployeeNo +
                                   Environment.NewLine +
                                   "TaskCode:" + edittask.TaskCode +
                                   Environment.NewLine +
                                   "starttime:" + starttime +
                                   Environment.NewLine +
                                   "endtime:" + endtime +
                                   Environment.NewLine +
                                   "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo +
                                   Environment.NewLine +
                                   "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "companyName:" + companyName;

                    LogUtility.AddLogDetails(
                          employee.EmployeeNo,
                          methodName,
                          LoggingConstants.MSG_METHOD_START,
                          processingLog,
                          string.Empty,
                          string.Empty,
                          string.Empty);
                }

                // Always zero here, as in the other ManageTask calls.
                int wasTaskSplit = 0;
                ServiceTechManagerDAL.ServiceOrderDAL objServiceOrderDAL = new ServiceTechManagerDAL.ServiceOrderDAL();
                // ManageTask's return value replaces the task's time log id, so after an edit the
                // task carries whatever id the data layer returns for it.
                edittask.TimeLogID = objServiceOrderDAL.ManageTask(employee, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, edittask.SegmentID, 1, starttime, endtime, "edit", edittask.EditedReason, objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime, edittask.TaskStartedServiceCenter, edittask.TimeLogID, companyName, wasTaskSplit);

                // The task's times are updated only after ManageTask succeeds, so a failed edit
                // leaves the caller's task with its old times.
                edittask.TaskStart = starttime;
                edittask.TaskEnd = endtime;

                if (isEmployeeTraced)
                {
                    // End entry, written only for traced employees.
                    LogUtility.AddLogDetails(
                          employee.EmployeeNo,
                          methodName,
                          LoggingConstants.MSG_METHOD_END,
                          string.Empty,
                          string.Empty,
                          string.Empty,
                          string.Empty);
                }
            }
            catch (Exception exception)
            {
                // Fallback parameter text so that failures are logged with their inputs even when
                // tracing is off.
                if (processingLog == string.Empty)
                {
                    processingLog = "Parameters - employeeno:" + employee.EmployeeNo +
                    Environment.NewLine +
                    "TaskCode:" + edittask.TaskCode +
                    Environment.NewLine +
                    "starttime:" + starttime +
                    Environment.NewLine +
                    "endtime:" + endtime +
                    Environment.NewLine +
                    "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo +
                    Environment.NewLine +
                    "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "companyName:" + companyName;
                }

                // Logs the failure before rethrowing it.
                LogUtility.AddLogDetails(
                          employee.EmployeeNo,
                          methodName,
                          LoggingConstants.MSG_METHOD_EXCEPTION,
                          processingLog,
                          string.Empty,
                          exception.Message,
                          exception.StackTrace);
                // Rethrows the original exception unchanged.
                throw;
            }
        }

        /// <summary>
        /// Deletes the task.
        /// </summary>
        /// <param name="employee">The Employee.</param>
        /// <param name="deltask">The deltask.</param>
        /// <param name="objServiceOrder">The object service order.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <returns>The segment task.</returns>
        public static SegmentTask DeleteTask(
        OrganisationManager.DataContracts.Employee employee, Task deltask, ServiceOrder objServiceOrder, string companyName)
        {
            // Static, like CancelTask, so it uses no instance state.
            string methodName = className + ".DeleteTask";
            string processingLog = string.Empty;
            // Returned only on success; the catch always rethrows.
            SegmentTask segmentActivity = new SegmentTask();

            try
            {
                // Tracing decides whether start and end entries are written.
                bool isEmployeeTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTraced)
                {
                    // Captures the task and service order identity before the delete.
                    processingLog = "Parameters - employeeno:" + employee.EmployeeNo +
                   Environment.NewLine +
                   "TaskCode:" + deltask.TaskCode +
                   Environment.NewLine +
                   "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo +
                   Environment.NewLine +
                   "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "companyName:" + companyName;

                    LogUtility.AddLogDetails(
                          employee.EmployeeNo,
                          methodName,
                          LoggingConstants.MSG_METHOD_START,
                          processingLog,
                          string.Empty,
                          string.Empty,
                          string.Empty);
                }

                // Always zero here, as in the other ManageTask calls.
                int wasTaskSplit = 0;
                ServiceTechManagerDAL.ServiceOrderDAL serviceorderdal = new ServiceTechManagerDAL.ServiceOrderDAL();
                // Deletes using the task's own times, segment and time log id, and the service
                // order's numbers and estimated times.
                serviceorderdal.ManageTask(employee, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, deltask.SegmentID, 1, deltask.TaskStart, deltask.TaskEnd, "delete", deltask.EditedReason, objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime, deltask.TaskStartedServiceCenter, deltask.TimeLogID, companyName, wasTaskSplit);

                // Unlike SendForApproval, the order is marked not pending without checking the
                // employee's running tasks.
                objServiceOrder.IsPending = false;
                // The result pairs the updated order with the deleted task object as it was passed
                // in.
                segmentActivity.ServiceOrder = objServiceOrder;
                segmentActivity.Task = deltask;

                if (isEmployeeTraced)
                {
                    // End entry, written only for traced employees.
                    LogUtility.AddLogDetails(
                          employee.EmployeeNo,
                          methodName,
                          LoggingConstants.MSG_METHOD_END,
                          string.Empty,
                          string.Empty,
                          string.Empty,
                          string.Empty);
                }
            }
            catch (Exception exception)
            {
                // Fallback parameter text for untraced employees.
                if (processingLog == string.Empty)
                {
                    processingLog = "Parameters - employeeno:" + employee.EmployeeNo +
                            Environment.NewLine +
                            "TaskCode:" + deltask.TaskCode +
                            Environment.NewLine +
                            "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo +
                            Environment.NewLine +
                            "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "companyName:" + companyName;
                }

                // Logs the failure before rethrowing it.
                LogUtility.AddLogDetails(
                       employee.EmployeeNo,
                       methodName,
                       LoggingConstants.MSG_METHOD_EXCEPTION,
                       processingLog,
                       string.Empty,
                       exception.Message,
                       exception.StackTrace);

                // Rethrows the original exception unchanged.
                throw;
            }

            // Reached only when the delete succeeded.
            return segmentActivity;
        }
    }
}

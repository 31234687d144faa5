using pribeVik.CommonComponents.DataContracts;
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.LaborManager.DataContracts;
using pribeVik.LaborManagerDAL;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using pribeVik.Settings;

namespace pribeVik.LaborManager
{
    /// <summary>
    /// Overrides the LaborCalculation hooks with one generic algorithm. Besides the overridden
    /// methods it depends on the inherited generateHourMap, hourMapFinal, GetLaborSortedList and
    /// labortimeFinal, which must be filled before the loops here read them.
    /// </summary>
    public class GenericLaborCalculatorAlgo : LaborCalculation
    {
        /// <summary>
        /// Prefix for every MethodName written to the log, so entries read as this class name
        /// followed by the method.
        /// </summary>
        static string className = "GenericLaborCalculatorAlgo";

        /// <summary>
        /// Open idle period used by GetIdleTimings. A default DateTime (year 1) in idlestart means
        /// no period is open. These are instance fields, so values left at the end of one call are
        /// still present at the start of the next.
        /// </summary>
        DateTime idlestart, idleend;
        /// <summary>
        /// Holds the service center of the event that closes an idle period, just before it is
        /// passed to AddToIdleTaskList.
        /// </summary>
        string servicecenter;
        /// <summary>
        /// Collects the idle periods added by AddToIdleTaskList and is returned as-is by
        /// GetIdleTimings. Nothing here clears it, so records from earlier calls on the same
        /// instance stay in it.
        /// </summary>
        List<IdleTaskLabor> IdleTimelist = new List<IdleTaskLabor>();


        /// <summary>
        /// No setup; the idle state fields start at their default values.
        /// </summary>
        public GenericLaborCalculatorAlgo()
        {

        }

        #region Labor Calculation Methods
        /// <summary>
        /// Creates the task labor hours.
        /// </summary>
        /// <param name="companyworkinghrsStart"></param>
        /// <param name="companyworkinghrsEnd"></param>
        /// <param name="employeeshift"></param>
        /// <param name="taskstarttime"></param>
        /// <param name="taskendtime"></param>
        /// <param name="companyName"></param>
        /// <returns></returns>
        protected internal override List<TaskLaborHour> GetTaskLaborCalculations(DateTime companyworkinghrsStart, DateTime companyworkinghrsEnd,
            Shift employeeshift, DateTime taskstarttime, DateTime taskendtime, string companyName, string segmentID,
            ref KeyValuePair[] laborData, string employeeNo, DateTime currentdayEndTime)
        {
            #region Declaration
            // Returns one TaskLaborHour per labor segment. laborData is passed by ref. On the
            // budget path its nt, ot and pt values are overwritten with the hours left over, so
            // the caller gets back the remainder it can carry into later tasks; on the hour-map
            // path laborData is left unchanged.
            string MethodName = className + ".GetTaskLaborCalculations";
            string InputParameters = string.Empty;
            // Stays empty when the budget path builds no segment or the hour map has fewer than
            // two keys.
            List<TaskLaborHour> Tasklaborhour = new List<TaskLaborHour>();
            #endregion
            #region Method Logic
            try
            {
                // Tracing is on only when logging is enabled globally and also for this employee.
                // The parameter dump is built only in that case, and the catch block builds a
                // shorter one when it is still empty.
                var Tr = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (Tr)
                {
                    InputParameters = "Parameters - companyworkinghrsStart:" + Convert.ToString(companyworkinghrsStart) + Environment.NewLine + "companyworkinghrsEnd:" + Convert.ToString(companyworkinghrsEnd) + Environment.NewLine
                    + "employeeshiftstarttime:" + Convert.ToString(employeeshift.ShiftStart) + Environment.NewLine + "employeeshiftendtime:" + Convert.ToString(employeeshift.ShiftEnd) + Environment.NewLine
                    + "taskstarttime:" + Convert.ToString(taskstarttime) + Environment.NewLine + "taskendtime:" + Convert.ToString(taskendtime) + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "segmentID:" + segmentID + Environment.NewLine
                    + "employeeNo:" + employeeNo + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, InputParameters, "", "", "");
                }

                // Hour budgets read from laborData; a key that is absent leaves its budget at 0.
                double OTHrs = 0;
                double PTHrs = 0;
                double NTHrs = 0;
                // The budget path needs a non-empty laborData and a segment that is either the
                // general segment or a positive number. The || keeps Convert.ToInt32 from being
                // reached when segmentID equals the general segment ID, while any other
                // non-numeric segmentID makes Convert.ToInt32 throw a FormatException into the
                // catch below.
                if (laborData != null && laborData.Length > 0
                    && (segmentID == ServiceSettings.GeneralSegmentID || Convert.ToInt32(segmentID) > 0))
                {
                    // Keys match case-insensitively, so "OT" and "ot" both count; Single() below
                    // throws if the same key appears more than once.
                    IEnumerable<string> ot = from l in laborData where l.Key.ToLower() == "ot" select l.Value;
                    IEnumerable<string> pt = from l in laborData where l.Key.ToLower() == "pt" select l.Value;
                    IEnumerable<string> nt = from l in laborData where l.Key.ToLower() == "nt" select l.Value;

                    if (ot.Any())
                    {
                        OTHrs = Convert.ToDouble(ot.Single());
                    }
                    if (pt.Any())
                    {
                        PTHrs = Convert.ToDouble(pt.Single());
                    }
                    if (nt.Any())
                    {
                        NTHrs = Convert.ToDouble(nt.Single());
                    }


                    // The empty branch is taken when no budget is positive and ot or pt is
                    // non-zero, which can only mean a negative value; for example ot -1, pt 0, nt
                    // 0 returns an empty list. When all three are 0 the else branch still runs and
                    // builds a normal segment.
                    if (!(OTHrs > 0) && !(PTHrs > 0) && !(NTHrs > 0) && !(OTHrs == 0 && PTHrs == 0))
                    {
                    }
                    else
                    {
                        // Seconds are dropped from both task times (10:15:42 becomes 10:15:00), so
                        // segment arithmetic starts on whole minutes; sub-second ticks are kept.
                        taskendtime = taskendtime.AddSeconds(-1 * taskendtime.Second);
                        taskstarttime = taskstarttime.AddSeconds(-1 * taskstarttime.Second);
                        // StartTime carries the end of the last segment built, so normal, overtime
                        // and premium run back to back in that order.
                        DateTime StartTime = taskstarttime;
                        // One rounding calculator, built from the company's SelectedRounding,
                        // serves all three segments. Its Round and RoundDuration give the rounded
                        // times and length that are stored next to the raw ones.
                        RoundTimeCalculator roundCalculator = new RoundTimeCalculator(ApplicationParameters.Instance.CompanySettings[companyName].SelectedRounding);
                        // The normal segment is built when there is a normal budget, or when
                        // overtime and premium are both 0. A task with no budget at all therefore
                        // still gets one normal entry.
                        if ((NTHrs > 0) || ((OTHrs == 0) && (PTHrs == 0)))
                        {
                            // Normalendtime starts as the task end but is always replaced below,
                            // so the segment length comes from the budget or the day end, not from
                            // taskendtime.
                            var Normalstarttime = taskstarttime;
                            var Normalendtime = taskendtime;
                            // The segment ends after NTHrs unless that would pass the end of the
                            // day. The extra minute lets a budget that lands one minute after
                            // currentdayEndTime still fit: a day ending 23:59:00, start 16:00 and
                            // 8 hours ends at 00:00.
                            if (Normalstarttime.AddHours(NTHrs) <= currentdayEndTime.AddMinutes(1))
                            {
                                Normalendtime = roundTime(Normalstarttime.AddHours(NTHrs));
                                // The budget left over is the budget minus the hours actually laid
                                // down, rounded to 2 places. For example, a start of 09:00 with 8
                                // hours and a later day end ends at 17:00 and writes back 0.
                                laborData = UpdateLaborDetails(laborData, "nt", Convert.ToString(Math.Round(NTHrs - (Normalendtime - Normalstarttime).TotalHours, 2)));
                            }
                            else
                            {
                                // Capped at the day end, with the remainder measured against
                                // currentdayEndTime plus one minute. A task starting 20:00 with a
                                // 5-hour budget and a day ending 23:59:00 runs to 23:59:00 and
                                // writes back 5 - 4 = 1 hour.
                                Normalendtime = roundTime(currentdayEndTime);
                                laborData = UpdateLaborDetails(laborData, "nt", Convert.ToString(Math.Round(NTHrs - (currentdayEndTime.AddMinutes(1) - Normalstarttime).TotalHours, 2)));
                            }
                            // Overtime, if any, starts where this segment ends.
                            StartTime = Normalendtime;
                            var StartTimeRounded = roundCalculator.Round(Normalstarttime, RoundDateType.StartTime);
                            var EndTimeRounded = roundCalculator.Round(Normalendtime, RoundDateType.EndTime);
                            // Each TaskLaborHour keeps the raw segment times, the company's
                            // NormalHLT, the rounded times and the rounded duration between them.
                            TaskLaborHour tasklabor = new TaskLaborHour(Normalstarttime, Normalendtime,
                                ApplicationParameters.Instance.CompanySettings[companyName].NormalHLT, StartTimeRounded, EndTimeRounded, roundCalculator.RoundDuration(StartTimeRounded, EndTimeRounded));

                            Tasklaborhour.Add(tasklabor);
                        }
                        // Overtime is built only with a positive budget and only when the previous
                        // segment did not stop exactly at currentdayEndTime. The test is an exact
                        // tick comparison with the rounded end, or with the seconds-stripped task
                        // start when no normal segment was made.
                        if ((OTHrs > 0) && DateTime.Compare(StartTime, currentdayEndTime) != 0)
                        {
                            // Rounded up to the next 30-second mark, so the overtime start never
                            // falls before the previous end.
                            var OTstarttime = roundTime(StartTime);
                            var OTendtime = taskendtime;
                            // Same fit test, day-end cap and remainder rule as the normal segment,
                            // now applied to the overtime budget and the ot entry.
                            if (OTstarttime.AddHours(OTHrs) <= currentdayEndTime.AddMinutes(1))
                            {
                                OTendtime = roundTime(OTstarttime.AddHours(OTHrs));
                                laborData = UpdateLaborDetails(laborData, "ot", Convert.ToString(Math.Round(OTHrs - (OTendtime - OTstarttime).TotalHours, 2)));
                            }
                            else
                            {
                                OTendtime = roundTime(currentdayEndTime);
                                laborData = UpdateLaborDetails(laborData, "ot", Convert.ToString(Math.Round(OTHrs - (currentdayEndTime.AddMinutes(1) - OTstarttime).TotalHours, 2)));
                            }
                            StartTime = OTendtime;

                            var StartTimeRounded = roundCalculator.Round(OTstarttime, RoundDateType.StartTime);
                            var EndTimeRounded = roundCalculator.Round(OTendtime, RoundDateType.EndTime);
                            // The overtime entry uses the company's OverTimeHLT hour type.
                            TaskLaborHour tasklabor = new TaskLaborHour(OTstarttime, OTendtime,
                                ApplicationParameters.Instance.CompanySettings[companyName].OverTimeHLT, StartTimeRounded, EndTimeRounded, roundCalculator.RoundDuration(StartTimeRounded, EndTimeRounded));

                            Tasklaborhour.Add(tasklabor);
                        }

                        // Premium follows overtime, or normal, or the seconds-stripped task start
                        // when neither was built. It uses the same exact day-end comparison, cap
                        // and write-back into the pt entry.
                        if ((PTHrs > 0) && DateTime.Compare(StartTime, currentdayEndTime) != 0)
                        {
                            var PTstarttime = roundTime(StartTime);
                            var PTendtime = taskendtime;
                            if (PTstarttime.AddHours(PTHrs) <= currentdayEndTime.AddMinutes(1))
                            {
                                PTendtime = roundTime(PTstarttime.AddHours(PTHrs));
                                laborData = UpdateLaborDetails(laborData, "pt", Convert.ToString(Math.Round(PTHrs - (PTendtime - PTstarttime).TotalHours, 2)));
                            }
                            else
                            {
                                PTendtime = roundTime(currentdayEndTime);
                                laborData = UpdateLaborDetails(laborData, "pt", Convert.ToString(Math.Round(PTHrs - (currentdayEndTime.AddMinutes(1) - PTstarttime).TotalHours, 2)));
                            }
                            StartTime = PTendtime;

                            var StartTimeRounded = roundCalculator.Round(PTstarttime, RoundDateType.StartTime);
                            var EndTimeRounded = roundCalculator.Round(PTendtime, RoundDateType.EndTime);
                            // The premium entry uses the company's PremiumHLT hour type.
                            TaskLaborHour tasklabor = new TaskLaborHour(PTstarttime, PTendtime,
                                ApplicationParameters.Instance.CompanySettings[companyName].PremiumHLT, StartTimeRounded, EndTimeRounded, roundCalculator.RoundDuration(StartTimeRounded, EndTimeRounded));
                            Tasklaborhour.Add(tasklabor);
                        }

                    }
                }
                else
                {
                    // Hour-map path: generateHourMap fills the inherited hourMapFinal with
                    // boundary times mapped to LaborType flags, and each pair of neighbouring keys
                    // becomes one segment.
                    generateHourMap(companyworkinghrsStart, companyworkinghrsEnd, employeeshift, taskstarttime, taskendtime, companyName, employeeNo);
                    string hourType = "";
                    // The loop stops one short of Count because key i+1 closes segment i. Keys
                    // 08:00, 12:00, 17:00 give 08:00-12:00 and 12:00-17:00, and a map with fewer
                    // than two keys gives no segments.
                    for (int i = 0; i < hourMapFinal.Count - 1; i++)
                    {
                        // Hour-type priority for a segment, read from the flags on its starting
                        // key. Sunday wins over everything, then the lunch segment is forced to
                        // normal, then come overtime, premium, and both together as
                        // overtime-premium; a segment with neither flag stays normal.
                        hourType = ApplicationParameters.Instance.CompanySettings[companyName].NormalHLT;
                        // The day of week is taken from the segment's start key, so a span that
                        // begins Saturday 23:00 and ends on Sunday is not labelled as Sunday.
                        if (hourMapFinal.Keys.ElementAt(i).DayOfWeek == DayOfWeek.Sunday)
                        {
                            hourType = ApplicationParameters.Instance.CompanySettings[companyName].SundayHLT;
                        }
                        else if (segmentID == ServiceSettings.LunchSegmentID)
                        {
                            hourType = ApplicationParameters.Instance.CompanySettings[companyName].NormalHLT;
                        }
                        else
                        {
                            if ((hourMapFinal[hourMapFinal.Keys.ElementAt(i)] & LaborType.OverTime) == LaborType.OverTime)
                            {
                                hourType = ApplicationParameters.Instance.CompanySettings[companyName].OverTimeHLT;
                            }
                            if ((hourMapFinal[hourMapFinal.Keys.ElementAt(i)] & LaborType.Premium) == LaborType.Premium)
                            {
                                hourType = ApplicationParameters.Instance.CompanySettings[companyName].PremiumHLT;
                            }
                            // Checked last so that a segment carrying both flags ends as
                            // OverTimePremiumHLT rather than the premium type set just above.
                            if (((hourMapFinal[hourMapFinal.Keys.ElementAt(i)] & LaborType.OverTime) == LaborType.OverTime) &&
                                ((hourMapFinal[hourMapFinal.Keys.ElementAt(i)] & LaborType.Premium) == LaborType.Premium))
                            {
                                hourType = ApplicationParameters.Instance.CompanySettings[companyName].OverTimePremiumHLT;
                            }
                        }

                        // This local shadows the roundTime method inside the loop. It is the
                        // company rounding calculator, not the 30-second rounding used on the
                        // budget path.
                        RoundTimeCalculator roundTime = new RoundTimeCalculator(ApplicationParameters.Instance.CompanySettings[companyName].SelectedRounding);
                        var StartTimeRounded = roundTime.Round(hourMapFinal.Keys.ElementAt(i), RoundDateType.StartTime);
                        // The rounded start comes from key i and the rounded end from key i+1; the
                        // raw keys are stored too, so both versions travel with the TaskLaborHour.
                        var EndTimeRounded = roundTime.Round(hourMapFinal.Keys.ElementAt(i + 1), RoundDateType.EndTime);
                        TaskLaborHour tasklabor = new TaskLaborHour(hourMapFinal.Keys.ElementAt(i), hourMapFinal.Keys.ElementAt(i + 1),
                            hourType, StartTimeRounded, EndTimeRounded, roundTime.RoundDuration(StartTimeRounded, EndTimeRounded));

                        {
                            Tasklaborhour.Add(tasklabor);
                        }
                    }
                }

                // The end entry is written only on success. The catch logs the exception and
                // rethrows with throw, which keeps the original stack trace.
                if (Tr)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Fallback parameter summary, needed because the trace dump is built only when
                // tracing is on.
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Company: " + companyName + ", CompanyWorkingHourStartTime: " + companyworkinghrsStart.ToString()
                                        + ", CompanyWorkingHourEndTime: " + companyworkinghrsEnd.ToString() + ", TaskstartTime: " + taskstarttime.ToString()
                                        + ", Taskendtime: " + taskendtime.ToString() + ", SegmentID: " + segmentID + ", employeeNo: " + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
            return Tasklaborhour;
        }


        #region Get Matching Labor Timerecords
        /// <summary>
        /// This method will return int, depending on the results obtained. Based on the matching parameters, it will check if any of the data
        /// stored in ERP will overlap with the current data.
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="labortimerecordid"></param>
        /// <param name="employee"></param>
        /// <param name="segmentid"></param>
        /// <param name="companyName"></param>
        /// <returns></returns>
        protected internal override int GetMatchingLaborTimeRecords(DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee,
            string segmentid, string companyName, int timeLogID)
        {
            #region Declaration
            // Returns 0 when nothing overlaps and 1 when an overlapping record exists. It returns
            // 2 when a matching ERP record that already belongs to this new time log was approved
            // instead. The local time-log query runs only when the first query yields no row that
            // survives the filter.
            string MethodName = className + ".GetMatchingLaborTimeRecords";
            string InputParameters = string.Empty;
            // Default 0 means no overlap found.
            int returnResult = 0;
            #endregion
            #region Method Logic.
            try
            {
                var Tr = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (Tr)
                {
                    InputParameters = "Parameters - starttime:" + starttime.ToString() + Environment.NewLine + "endtime:" + endtime.ToString() + Environment.NewLine
                    + "labortimerecordid:" + labortimerecordid.ToString() + Environment.NewLine + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "segmentid:" + segmentid + Environment.NewLine + "companyName:" + companyName + Environment.NewLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_START, InputParameters, "", "", "");
                }
                GenericLaborCalculationAlgoDAL laborDAL = new GenericLaborCalculationAlgoDAL();
                // Candidate overlapping records for this window, employee, segment and existing
                // labor record id.
                DataSet ds = laborDAL.GetMatchingLaborTimeRecord(starttime, endtime, labortimerecordid, employee, segmentid, companyName);
                 // Each level is checked, so an empty or missing result falls through to the local
                 // check instead of throwing.
                 if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    // DataTable.Select keeps non-idle rows and only approved idle rows, so
                    // unapproved idle time never counts as a clash.
                    DataRow[] result = ds.Tables[0].Select(WhereClauseForMatchingLabor(companyName, employee.EmployeeNo));
                    if (result.Count() > 0)
                    {
                        foreach (DataRow row in result)
                        {
                            // Only a brand-new record (labortimerecordid 0 or less) with a
                            // positive timeLogID whose own time log is already in ERP is handled
                            // by approval rather than counted as a clash.
                            if (labortimerecordid <= 0 && Convert.ToInt32(row["TimeLogID"]) == timeLogID && timeLogID > 0)
                            {
                                // Never thrown; it only supplies the message for the log entry.
                                Exception e = new Exception("Labor record already exists in ERP");
                                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        "Existing Record(s) found in ERP for Employee: " + employee.EmployeeNo + Environment.NewLine + "ServiceOrder: " +
                                        row["ServiceOrder"].ToString() + Environment.NewLine +
                                        "Sequence: " + row["Sequence"].ToString() + Environment.NewLine +
                                        "TaskCode: " + row["TaskCode"].ToString() + Environment.NewLine +
                                        "SegmentID: " + row["SegmentID"].ToString() + Environment.NewLine +
                                        "Approved: " + row["Approved"].ToString() + Environment.NewLine +
                                        "StartTime: " + row["StartTime"].ToString() + Environment.NewLine +
                                        "EndTime: " + row["EndTime"].ToString(),
                                         "", e.Message, e.StackTrace);
                                try
                                {
                                    // Approval uses the row's own TimeLogID and EndTime, parsed
                                    // from their string forms. On success the loop stops with 2.
                                    laborDAL.ApproveTimeLogData(int.Parse(row["TimeLogID"].ToString()), DateTime.Parse(row["EndTime"].ToString()),
                                        employee.EmployeeNo);

                                    returnResult = 2;
                                    break;
                                }
                                catch (Exception)
                                {
                                    // A failed approval is swallowed and counted as a plain match,
                                    // and a later row can still raise the result to 2.
                                    returnResult = 1;
                                }
                            }
                            else
                            {
                                // Any other row that survives the filter is an overlap.
                                returnResult = 1;
                            }
                        }
                        // Returns as soon as filtered ERP rows exist, so the local check and the
                        // trace end entry are skipped. The value is 2 if some row was approved and
                        // 1 otherwise.
                        return returnResult; //Match Found
                    }
                    else
                    {
                        // No row survived the filter, so the method goes on to the local time-log
                        // check.
                        returnResult = 0;
                    }
                }

                // Second check, against local time logs for the same window; timeLogID is passed
                // along to the DAL.
                DataSet tlogDS = laborDAL.GetMatchingLaborTimeRecordLocal(starttime, endtime, employee, companyName, timeLogID);
                if (tlogDS != null && tlogDS.Tables != null && tlogDS.Tables.Count > 0 && tlogDS.Tables[0] != null && tlogDS.Tables[0].Rows.Count > 0)
                {
                    // Every local clash is logged separately, under its own TimeLogID, before the
                    // single result 1 is set.
                    foreach (DataRow row in tlogDS.Tables[0].Rows)
                    {
                        Exception e = new Exception("Existing Record(s) found in TimeLog, ID: " + row["TimeLogID"].ToString());
                        LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                "Existing Record(s) found in ERP for Employee: " + employee.EmployeeNo + Environment.NewLine + "ServiceOrder: " +
                                row["ServiceOrder"].ToString() + Environment.NewLine +
                                "SOSegment: " + row["SOSegment"].ToString() + Environment.NewLine +
                                "TimeLogID: " + row["TimeLogID"].ToString() + Environment.NewLine +
                                "Technician: " + row["Technician"].ToString() + Environment.NewLine +
                                "Task: " + row["Task"].ToString() + Environment.NewLine +
                                "TaskStatus: " + row["TaskStatus"].ToString() + Environment.NewLine +
                                "Company: " + row["StartedCompany"].ToString() + Environment.NewLine +
                                "ServiceCenter: " + row["StartedServiceCenter"].ToString() + Environment.NewLine +
                                "StartTime: " + row["StartTime"].ToString() + Environment.NewLine +
                                "EndTime: " + row["EndTime"].ToString(),
                                 "", e.Message, e.StackTrace);
                    }
                    // One or more local time logs overlap.
                    returnResult = 1;
                }
                else
                {
                    returnResult = 0;
                }
                if (Tr)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "starttime: " + Convert.ToString(starttime) + ", endtime: " + Convert.ToString(endtime) + ", labortimerecordid: " + Convert.ToString(labortimerecordid) + ", employeeno: " + Convert.ToString(employee.EmployeeNo) + ", segmentid: " + segmentid + ", companyName: " + companyName + ", timeLogID: " + Convert.ToString(timeLogID);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                // DataTableCollection's indexer throws IndexOutOfRangeException for a table index
                // that does not exist. When the stack trace shows that indexer, the error is
                // replaced by a generic database-fetch message; otherwise it is rethrown
                // unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    //Application Level Error
                    throw (new Exception("Error: Failed to fetch the data from the database"));
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "starttime: " + Convert.ToString(starttime) + ", endtime: " + Convert.ToString(endtime) + ", labortimerecordid: " + Convert.ToString(labortimerecordid) + ", employeeno: " + Convert.ToString(employee.EmployeeNo) + ", segmentid: " + segmentid + ", companyName: " + companyName + ", timeLogID: " + Convert.ToString(timeLogID);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
            return returnResult;
        }

        /// <summary>
        /// This method will return string, which will be used in the where clause in determining if a matching labor is being entered.
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        protected string WhereClauseForMatchingLabor(string companyName, string employeeNo)
        {
            #region Declaration
            // Returns the DataTable.Select filter used by both matching methods; companyName and
            // employeeNo serve only for logging.
            string MethodName = className + ".WhereClauseForMatchingLabor";
            string InputParameters = string.Empty;
            string whereClause = string.Empty;
            #endregion
            #region Method Logic
            try
            {
                bool Tr = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (Tr)
                {
                    InputParameters = "Parameters - companyName:" + companyName + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, InputParameters, "", "", "");
                }
              
                #region Get Time Logs
                // IdleSegmentID is inserted unquoted, so it is compared as a number. With an ID of
                // 5 the filter reads (SegmentID <> 5)  OR (SegmentID = 5 AND Approved='1'),
                // keeping all non-idle rows and idle rows only when Approved equals '1'.
                whereClause = "(SegmentID <> " + ServiceSettings.IdleSegmentID + ") "
                                + " OR (SegmentID = " + ServiceSettings.IdleSegmentID + " AND Approved='1')";
                #endregion

                if (Tr)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters - companyName:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
            return whereClause;
        }


        protected internal override int GetMatchingLaborTimeRecordsExtend(DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, 
            string segmentid, string companyName, int timeLogID)
        {
            #region Declaration
            // A simpler overlap test that returns 1 if any ERP row survives the same filter and 0
            // otherwise, with no approval step and no local time-log check.
            string MethodName = className + ".GetMatchingLaborTimeRecordsExtend";
            string InputParameters = string.Empty;
            int returnResult = 0;
            #endregion
            #region Method Logic.
            try
            {
                var Tr = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (Tr)
                {
                    InputParameters = "Parameters -starttime:" + starttime.ToString() + Environment.NewLine + "endtime:" + endtime.ToString() + Environment.NewLine
                    + "labortimerecordid:" + labortimerecordid.ToString() + Environment.NewLine + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "segmentid:" + segmentid + Environment.NewLine + "companyName:" + companyName + Environment.NewLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_START, InputParameters, "", "", "");
                }
                GenericLaborCalculationAlgoDAL laborDAL = new GenericLaborCalculationAlgoDAL();
                DataSet ds = laborDAL.GetMatchingLaborTimeRecord(starttime, endtime, labortimerecordid, employee, segmentid, companyName);
                // Only ds is checked for null before Tables[0]. An empty table collection throws
                // IndexOutOfRangeException, which the catch below turns into the generic
                // database-fetch error.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow[] result = ds.Tables[0].Select(WhereClauseForMatchingLabor(companyName, employee.EmployeeNo));
                    if (result.Count() > 0)
                    {
                        returnResult = 1;
                        // This early return skips the trace end entry.
                        return returnResult;
                    }
                    else
                    {
                        returnResult = 0;
                    }
                }
                
                if (Tr)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters -starttime:" + starttime.ToString() + Environment.NewLine + "endtime:" + endtime.ToString() + Environment.NewLine
                    + "labortimerecordid:" + labortimerecordid.ToString() + Environment.NewLine + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "segmentid:" + segmentid + Environment.NewLine + "companyName:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    //Application Level Error
                    throw (new Exception("Error: Failed to fetch the data from the database"));
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters -starttime:" + starttime.ToString() + Environment.NewLine + "endtime:" + endtime.ToString() + Environment.NewLine
                    + "labortimerecordid:" + labortimerecordid.ToString() + Environment.NewLine + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "segmentid:" + segmentid + Environment.NewLine + "companyName:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
            return returnResult;
        }

        
       #endregion

        #region Get Idle Timings
        /// <summary>
        /// Return the List of IdleTimings of the user for the specific day.
        /// </summary>
        /// <param name="labortime"></param>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        /// <returns></returns>
        protected internal override List<IdleTaskLabor> GetIdleTimings(List<LaborTimeRecord> labortime, Employee employee, string companyName)
        {
            #region Declaration
            // Builds idle periods for one employee's day from clock and task events and returns
            // the shared IdleTimelist.
            string MethodName = className + ".GetIdleTimings";
            string InputParameters = string.Empty;
            #endregion
            #region Method Logic.
            try
            {
                var Tr = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (Tr)
                {
                    // labortime.ToString() on a List writes its type name, not its records, into
                    // the log.
                    InputParameters = "Parameters -laborrecords:" + labortime.ToString()
                    + Environment.NewLine + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_START, InputParameters, "", "", "");
                }
                // Fills the inherited labortimeFinal with the records keyed by time. The loop
                // below reads the entries in that collection's key order.
                GetLaborSortedList(labortime);


                // Runs a small state machine in which idlestart opens a gap and a later event
                // closes it. An entry may carry several LaborRecordTypes flags, handled in the
                // order ClockIn, TaskStart, TaskEnd, ClockOut. On a fresh instance, ClockIn 08:00,
                // TaskStart 08:20, TaskEnd 10:00, ClockOut 10:30 gives idle 08:00-08:20 and
                // 10:00-10:30.
                for (int i = 0; i < labortimeFinal.Count; i++)
                {
                    if (((labortimeFinal.Values.ElementAt(i).laborrecordtype & LaborRecordTypes.ClockIn)) == LaborRecordTypes.ClockIn)
                    {
                        // Open-gap test: idlestart is compared by short date against the default
                        // DateTime, so only a year-1 date counts as no open gap.
                        if ((idlestart).ToShortDateString() != (Convert.ToDateTime("1/1/0001")).ToShortDateString())
                        {
                            // A clock-in while a gap is open closes that gap here and opens a new
                            // one at the same time.
                            idleend = labortimeFinal.Keys.ElementAt(i);
                            // Service center and company come from the event that closes the gap,
                            // not the one that opened it.
                            servicecenter = labortimeFinal.Values.ElementAt(i).serviccenter;
                            AddToIdleTaskList(idlestart, idleend, servicecenter, employee, labortimeFinal.Values.ElementAt(i).Company);
                            idlestart = labortimeFinal.Keys.ElementAt(i);
                            idleend = new DateTime();
                        }
                        else
                        {
                            idlestart = labortimeFinal.Keys.ElementAt(i);
                        }
                    }

                    // Starting a task closes the open gap and leaves none open; with no gap open
                    // it does nothing.
                    if (((labortimeFinal.Values.ElementAt(i).laborrecordtype & LaborRecordTypes.TaskStart)) == LaborRecordTypes.TaskStart)
                    {
                        if ((idlestart).ToShortDateString() != (Convert.ToDateTime("1/1/0001")).ToShortDateString())
                        {
                            idleend = labortimeFinal.Keys.ElementAt(i);
                            servicecenter = labortimeFinal.Values.ElementAt(i).serviccenter;
                            AddToIdleTaskList(idlestart, idleend, servicecenter, employee, labortimeFinal.Values.ElementAt(i).Company);
                            idlestart = new DateTime();
                            idleend = new DateTime();
                        }
                    }
                    // Ending a task closes any open gap and opens a new one at the task end, which
                    // lasts until the next clock-in, task start or clock-out.
                    if (((labortimeFinal.Values.ElementAt(i).laborrecordtype & LaborRecordTypes.TaskEnd)) == LaborRecordTypes.TaskEnd)
                    {
                        if ((idlestart).ToShortDateString() != (Convert.ToDateTime("1/1/0001")).ToShortDateString())
                        {
                            idleend = labortimeFinal.Keys.ElementAt(i);
                            servicecenter = labortimeFinal.Values.ElementAt(i).serviccenter;
                            AddToIdleTaskList(idlestart, idleend, servicecenter, employee, labortimeFinal.Values.ElementAt(i).Company);
                            idlestart = labortimeFinal.Keys.ElementAt(i);
                            idleend = new DateTime();
                            // continue skips the ClockOut test for this entry. An entry flagged
                            // both TaskEnd and ClockOut with a gap already open therefore leaves a
                            // new gap open instead of closing it.
                            continue;
                        }
                        else
                        {
                            // With no gap open, the task end opens one. A ClockOut flag on the
                            // same entry then closes it at the same instant, and AddToIdleTaskList
                            // drops that zero-length gap.
                            idlestart = labortimeFinal.Keys.ElementAt(i);
                        }

                    }
                    // Clocking out closes the open gap and leaves none.
                    if (((labortimeFinal.Values.ElementAt(i).laborrecordtype & LaborRecordTypes.ClockOut)) == LaborRecordTypes.ClockOut)
                    {
                        if ((idlestart).ToShortDateString() != (Convert.ToDateTime("1/1/0001")).ToShortDateString())
                        {
                            idleend = labortimeFinal.Keys.ElementAt(i);
                            servicecenter = labortimeFinal.Values.ElementAt(i).serviccenter;
                            AddToIdleTaskList(idlestart, idleend, servicecenter, employee, labortimeFinal.Values.ElementAt(i).Company);
                            idlestart = new DateTime();
                            idleend = new DateTime();
                        }
                    }
                }
                if (Tr)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters -laborrecords:" + labortime.ToString()
                    + Environment.NewLine + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
            // Returns the field itself, so later calls keep adding to the list the caller already
            // holds.
            return IdleTimelist;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Adds an idle record to the idle list when the period lasts at least one minute.
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="servicecenter"></param>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        private void AddToIdleTaskList(DateTime starttime, DateTime endtime, string servicecenter, Employee employee, string companyName)
        {
            #region Declaration
            string MethodName = className + ".AddToIdleTaskList";
            string InputParameters = string.Empty;
            #endregion
            #region Method Logic.
            try
            {
                var Tr = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (Tr)
                {
                    InputParameters = "Parameters -starttime:" + starttime.ToString() + Environment.NewLine + "endtime:" + endtime.ToString() + Environment.NewLine
                    + "servicecenter:" + servicecenter + Environment.NewLine + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName;

                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_START, InputParameters, "", "", "");
                }

                // A gap is kept only if it lasts at least one full minute; 08:00:00 to 08:00:59 is
                // dropped, and so is any gap whose end comes before its start.
                if (endtime.Subtract(starttime).TotalMinutes >= 1)
                {
                    // Idle time is always labelled with the normal hour type of the company passed
                    // in, which is the company of the closing event.
                    IdleTaskLabor idleRecord = new IdleTaskLabor(starttime, endtime, servicecenter, ApplicationParameters.Instance.CompanySettings[companyName].NormalHLT, companyName);
                    IdleTimelist.Add(idleRecord);
                }

                if (Tr)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters -starttime:" + starttime.ToString() + Environment.NewLine + "endtime:" + endtime.ToString() + Environment.NewLine
                    + "servicecenter:" + servicecenter + Environment.NewLine + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
        }



        protected internal override Shift GetEmployeeShiftFromDate(Employee employee, DateTime starttime, DateTime taskstart, DateTime taskend, string companyName
            ,string serviceCenter,int timeLogID, int labortimerecordid)
        {
            #region Declaration
            // Returns a shift for the task according to the company's shift type. Weekly and Daily
            // set ShiftStart to starttime and stretch ShiftEnd by the hours still owed for that
            // week or day. Normal takes the shift from EmployeeManager, and any other setting
            // returns the Shift built from serviceCenter without setting its times here.
            string MethodName = className + ".GetEmployeeShiftFromDate";
            string InputParameters = string.Empty;
            Shift employeeshift = new Shift(serviceCenter);
            #endregion
            #region Method Logic.
            try
            {
                var Tr = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (Tr)
                {
                    InputParameters = "Parameters -employeeno:" + Convert.ToString(employee.EmployeeNo)
                    + Environment.NewLine + "starttime:" + Convert.ToString(starttime) + Environment.NewLine
                    + "taskstart:" + Convert.ToString(taskstart) + Environment.NewLine + "taskend:" + Convert.ToString(taskend) + Environment.NewLine
                    + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine
                    + "serviceCenter:" + serviceCenter + Environment.NewLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_START, InputParameters, "", "", "");
                }

                // The company's EmployeeShiftType picks the branch, and the string match is
                // case-sensitive.
                string sTimeShiftTimekey = ApplicationParameters.Instance.CompanySettings[companyName].EmployeeShiftType;
                switch (sTimeShiftTimekey)
                {
                    case "Weekly":

                        // Every day, Sunday included, goes back to the Monday of its own week.
                        var result = (((int)starttime.DayOfWeek + 6) % 7);

                        // For example, Wednesday gives (3 + 6) % 7 = 2 and steps back two days,
                        // while Sunday gives 6 and steps back six days.
                        var _empWeekStartDate = starttime.AddDays(-1 * result);

                        // Midnight of that Monday, rebuilt by formatting and reparsing the short
                        // date in the current culture; the window runs seven days to the next
                        // Monday midnight.
                        var startTime = Convert.ToDateTime(_empWeekStartDate.ToShortDateString() + " 00:00");
                        var endTime = startTime.AddDays(7);

                        GenericLaborCalculationAlgoDAL laborDAL = new GenericLaborCalculationAlgoDAL();
                        DataSet weekDS = null;
                        // Clocked time is queried for each distinct mapped company, using that
                        // company's NormalHLT, and merged into one DataSet. Hours clocked under
                        // any mapped company therefore count against the quota of companyName.
                        foreach (var company in employee.MappedCompaniesServiceCenters.Select(mCompanies => new { mCompanies.Company }).Distinct())
                        {
                            if (weekDS == null)
                            {
                                weekDS = laborDAL.GetClockTimeBetweenDates(employee, startTime, endTime, taskstart, taskend, ApplicationParameters.Instance.CompanySettings[company.Company].NormalHLT, company.Company, labortimerecordid);
                            }
                            else
                            {
                                weekDS.Merge(laborDAL.GetClockTimeBetweenDates(employee, startTime, endTime, taskstart, taskend, ApplicationParameters.Instance.CompanySettings[company.Company].NormalHLT, company.Company, labortimerecordid));
                            }
                        }

                        // Hours still owed this week against the company's EmployeeShiftHrs; 0
                        // when the quota is met or passed.
                        double weektotalshifthrs = CalculatePendingHours(weekDS, companyName, employee.EmployeeNo);

                        if (weektotalshifthrs > 0)
                        {
                            employeeshift.ShiftStart = starttime;

                            // Service-center opening and closing times converted to the employee's
                            // local time; only their time of day is used, placed on the task
                            // start's date.
                            DateTime LocalstartTime = pribeVik.Settings.CurrentContext.GetLocaltime(ServiceSettingsManager.GetServiceCenterParameteresByKey(companyName + serviceCenter).StartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                            DateTime LocalendTime = pribeVik.Settings.CurrentContext.GetLocaltime(ServiceSettingsManager.GetServiceCenterParameteresByKey(companyName + serviceCenter).EndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                            // Closing time on the task start's date, used for the day-roll check
                            // below.
                            var currentServiceCenterEndTime = Convert.ToDateTime(taskstart.ToShortDateString() + " " + LocalendTime.TimeOfDay.ToString());
                            
                            // The shift runs from the later of the center's opening and starttime.
                            // With 3 hours owed, a center opening at 08:00 and a starttime of
                            // 07:00 on that date, ShiftEnd is 11:00; with a starttime of 09:00 it
                            // is 12:00.
                            employeeshift.ShiftEnd = Convert.ToDateTime(taskstart.ToShortDateString() + " " + LocalstartTime.TimeOfDay) > starttime ?
                                Convert.ToDateTime(taskstart.ToShortDateString() + " " + LocalstartTime.TimeOfDay).AddHours(weektotalshifthrs) : employeeshift.ShiftStart.AddHours(weektotalshifthrs);

                            // When ShiftEnd passes the center's closing time and has the same
                            // day-of-month, it moves one day forward; an end that already rolled
                            // into the next day is left as it is. Only Day numbers are compared,
                            // not full dates.
                            if (employeeshift.ShiftEnd > currentServiceCenterEndTime)
                            {
                                if (employeeshift.ShiftEnd.Day == currentServiceCenterEndTime.Day)
                                {
                                    employeeshift.ShiftEnd = employeeshift.ShiftEnd.AddDays(1);
                                }
                            }
                        }
                        else
                        {
                            // When no hours are owed the shift has zero length at starttime.
                            employeeshift.ShiftStart = starttime;
                            employeeshift.ShiftEnd = starttime;
                        }

                        break;
                    case "Daily":
                        // Daily window: the start time's date from 00:00:00 to 23:59:59.
                        var dayStartTime = Convert.ToDateTime(starttime.ToShortDateString() + " 00:00");
                        var dayEndTime = dayStartTime.AddHours(23).AddMinutes(59).AddSeconds(59);

                        GenericLaborCalculationAlgoDAL dayLaborDAL = new GenericLaborCalculationAlgoDAL();
                        DataSet dayds = null;
                        // Same per-company query and merge as the weekly branch, limited to this
                        // day.
                        foreach (var company in employee.MappedCompaniesServiceCenters.Select(mCompanies => new { mCompanies.Company }).Distinct())
                        {
                            if (dayds == null)
                            {
                                dayds = dayLaborDAL.GetClockTimeBetweenDates(employee, dayStartTime, dayEndTime, taskstart, taskend, ApplicationParameters.Instance.CompanySettings[company.Company].NormalHLT, company.Company, labortimerecordid);
                            }
                            else
                            {
                                dayds.Merge(dayLaborDAL.GetClockTimeBetweenDates(employee, dayStartTime, dayEndTime, taskstart, taskend, ApplicationParameters.Instance.CompanySettings[company.Company].NormalHLT, company.Company, labortimerecordid));
                            }
                        }


                        // Hours still owed for the day; the ShiftStart, ShiftEnd and day-roll
                        // rules below match the weekly branch.
                        double totalshifthrs = CalculatePendingHours(dayds, companyName, employee.EmployeeNo);

                        if (totalshifthrs > 0)
                        {
                            employeeshift.ShiftStart = starttime;
                            DateTime LocalstartTime = pribeVik.Settings.CurrentContext.GetLocaltime(ServiceSettingsManager.GetServiceCenterParameteresByKey(companyName + serviceCenter).StartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                            DateTime LocalendTime = pribeVik.Settings.CurrentContext.GetLocaltime(ServiceSettingsManager.GetServiceCenterParameteresByKey(companyName + serviceCenter).EndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                            var currentServiceCenterEndTime = Convert.ToDateTime(taskstart.ToShortDateString() + " " + LocalendTime.TimeOfDay.ToString());

                            employeeshift.ShiftEnd = Convert.ToDateTime(taskstart.ToShortDateString() + " " + LocalstartTime.TimeOfDay) > starttime ? 
                                Convert.ToDateTime(taskstart.ToShortDateString() + " " + LocalstartTime.TimeOfDay).AddHours(totalshifthrs) : employeeshift.ShiftStart.AddHours(totalshifthrs);

                            if (employeeshift.ShiftEnd > currentServiceCenterEndTime)
                            {
                                if (employeeshift.ShiftEnd.Day == currentServiceCenterEndTime.Day)
                                {
                                    employeeshift.ShiftEnd = employeeshift.ShiftEnd.AddDays(1);
                                }
                            }
                        }
                        else
                        {
                            employeeshift.ShiftStart = starttime;
                            employeeshift.ShiftEnd = starttime;
                        }
                 
                        break;
                    case "Normal":

                        // Normal shifts come from the employee's schedule for that calendar date
                        // and replace the Shift built above.
                        employeeshift = EmployeeManager.GetEmployeeShift(starttime.Date, employee, serviceCenter, companyName);
                        break;
                }
                if (Tr)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters  Company: " + companyName + ", ServiceCenter: " + serviceCenter + ",EmployeeNo: " + employee.EmployeeNo + ", TaskStartTime: " + Convert.ToString(taskstart) + ", TaskEndTime: " + Convert.ToString(taskend) + ", StartTime: " + starttime.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    //Application Level Error
                    throw (new Exception("Error: Failed to fetch the data from the database"));
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters  Company: " + companyName + ", ServiceCenter: " + serviceCenter + ",EmployeeNo: " + employee.EmployeeNo + ", TaskStartTime: " + Convert.ToString(taskstart) + ", TaskEndTime: " + Convert.ToString(taskend) + ", StartTime: " + starttime.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
            return employeeshift;
        }





        private double CalculatePendingHours(DataSet ds, string companyName, string employeeNo)
        {
            #region Declaration
            // Sums Column1 of the first table and returns how far that falls short of the
            // company's EmployeeShiftHrs, never below 0. A 40-hour quota with 32.5 hours clocked
            // gives 7.5, and 41 hours gives 0. Expects a non-null DataSet.
            string MethodName = className + ".CalculatePendingHours";
            string InputParameters = string.Empty;
            double RemainingHours = 0;
            #endregion
            #region Method Logic.
            try
            {
                var Tr = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (Tr)
                {
                    InputParameters = "Parameters -companyName" + companyName + Environment.NewLine + employeeNo;

                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, InputParameters, "", "", "");
                }

                double totalShiftHrs = 0;
                // A DataSet with no tables, or a SUM over no rows (which Compute returns as
                // DBNull), leaves the total at 0 and makes the whole quota owed.
                if (ds.Tables.Count > 0 && ds.Tables[0].Compute("SUM(Column1)", "") != DBNull.Value)
                {
                    totalShiftHrs = Convert.ToDouble(ds.Tables[0].Compute("SUM(Column1)", ""));
                }

                if (totalShiftHrs < ApplicationParameters.Instance.CompanySettings[companyName].EmployeeShiftHrs)
                {
                    RemainingHours = ApplicationParameters.Instance.CompanySettings[companyName].EmployeeShiftHrs - totalShiftHrs;
                }
                else
                {
                    RemainingHours = 0;
                }
                if (Tr)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters -companyName" + companyName + Environment.NewLine + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    //Application Level Error
                    throw (new Exception("Error: Failed to fetch the data from the database"));
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (InputParameters == string.Empty)
                {
                    InputParameters = "Parameters -companyName" + companyName + Environment.NewLine + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
            return RemainingHours;
        }



        /// <summary>
        /// Rounds up to the next 30-second boundary, keeping Kind. 10:00:00 stays as it is,
        /// 10:00:01 becomes 10:00:30, and 10:00:45 becomes 10:01:00.
        /// </summary>
        private DateTime roundTime(DateTime time)
        {
            var roundTicks = TimeSpan.FromSeconds(30);
            // (ticks + step - 1) / step is integer ceiling division, and multiplying back by the
            // step gives the boundary.
            return new DateTime(((time.Ticks + roundTicks.Ticks - 1) / roundTicks.Ticks) * roundTicks.Ticks, time.Kind);
        }

        /// <summary>
        /// Overwrites the value of the first entry whose lower-cased key equals key, so key must be
        /// passed in lower case, as the callers do. The array is changed in place and returned as
        /// the same reference, and a key that is not found changes nothing.
        /// </summary>
        private  KeyValuePair[] UpdateLaborDetails(KeyValuePair[] keyValuePairs, string key, string value)
        {
            foreach (var item in keyValuePairs)
            {
                if(item.Key.ToLower() == key)
                {
                    // Assigning through the foreach variable compiles only because this
                    // KeyValuePair is a reference type, so the change lands in the array element
                    // itself.
                    item.Value = value;
                    break;
                }
            }
            return keyValuePairs;
        }
        #endregion

        #endregion

      

    }
}

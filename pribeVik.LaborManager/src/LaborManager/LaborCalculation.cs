/*
 * Turns a task's start and end, an employee's shift and breaks, and company working hours into
 * labor-type change points, and merges raw labor time records into a minute-keyed timeline of
 * clock and task events. generateHourMap loads every time point into hourMap with bit flags, then
 * walks them in time order, toggling overtime and premium state and writing each change that falls
 * inside the task into hourMapFinal. GetLaborSortedList passes each record through addToLaborList
 * into labortimeFinal. Both results are protected fields left for derived classes, which supply
 * the shift, idle and matching-record lookups through the abstract methods.
 */
using System.Collections.Generic;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.LaborManager.DataContracts;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using System;
using pribeVik.Settings;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager;
namespace pribeVik.LaborManager
{
    /// <summary>
    /// Class for Calculate Labor Hours for a task
    /// </summary>
    public abstract class LaborCalculation
    {

        #region Declarations and Enumerations
        /// <summary>
        /// Shift passed to the latest generateHourMap call; its breaks are read while building the
        /// map.
        /// </summary>
        private Shift currentemployeeshift;
        /// <summary>
        /// Prefix for the method names written to log entries.
        /// </summary>
        private static string className = "LaborCalculation";

        /// <summary>
        /// Logic to calculate labour
        /// </summary>
        [Flags]
        private enum TimeValueTypes
        {
            /// <summary>
            /// Each value is a separate bit, so several events at the same instant can be ORed into
            /// one hourMap entry, e.g. a task and a shift both starting at 09:00 give TaskStart |
            /// EmployeeStart = 5.
            /// </summary>
            TaskStart = 1,
            TaskEnd = 2,
            EmployeeStart = 4,
            EmployeeEnd = 8,
            CompanyStart = 16,
            CompanyEnd = 32,
            BreakStart = 64,
            BreakEnd = 128
        };

        /// <summary>
        /// Copies of generateHourMap's inputs, overwritten on every call.
        /// </summary>
        private DateTime employeeShiftStartTime;
        private DateTime employeeShiftEndTime;
        private DateTime companyWorkingHrsStartTime;
        private DateTime companyWorkingHrsEndTime;
        private DateTime taskStartTime;
        private DateTime taskEndTime;


        /// <summary>
        /// Bit flags, so one minute in labortimeFinal can hold, for example, a clock-in and a task
        /// start together (ClockIn | TaskStart = 5).
        /// </summary>
        [Flags]
        public enum LaborRecordTypes
        {
            ClockIn = 1,
            ClockOut = 2,
            TaskStart = 4,
            TaskEnd = 8
        };
        #endregion

        #region Properties

        /// <summary>
        /// The hour map sorted
        /// </summary>
        private SortedDictionary<DateTime, TimeValueTypes> hourMap = new SortedDictionary<DateTime, TimeValueTypes>();

        /// <summary>
        /// The final hour map
        /// </summary>
        protected Dictionary<DateTime, LaborType> hourMapFinal = new Dictionary<DateTime, LaborType>();

        /// <summary>
        /// Minute-truncated times mapped to the clock and task events at that minute, kept sorted;
        /// filled by GetLaborSortedList, and nothing in this class clears it, so it accumulates
        /// across calls.
        /// </summary>
        protected SortedDictionary<DateTime, LaborRecordServiceCenter> labortimeFinal = new SortedDictionary<DateTime, LaborRecordServiceCenter>();


        /// <summary>
        /// Event flags for one minute plus the service center and company of the first record that
        /// reached that minute; later records at the same minute change only the flags.
        /// </summary>
        public class LaborRecordServiceCenter
        {
            public LaborRecordServiceCenter(LaborRecordTypes laborrecordtype,
                string serviccenter, string company)
            {
                this.laborrecordtype = laborrecordtype;
                this.serviccenter = serviccenter;
                Company = company;
            }
            public LaborRecordTypes laborrecordtype { get; set; }
            public string serviccenter { get; set; }

            public string Company { get; set; }
        }

        #endregion

        #region Protected Abstract Methods and Functions

        /// <summary>
        /// laborData is passed by ref, so an implementation can hand the caller a different array.
        /// </summary>
        protected internal abstract List<TaskLaborHour> GetTaskLaborCalculations(DateTime companyworkinghrsStart,
            DateTime companyworkinghrsEnd, Shift employeeshift, DateTime taskstarttime,
            DateTime taskendtime, string companyName, string segmentID, ref KeyValuePair[] laborData, string employeeNo, DateTime currentdayEndTime);

        protected internal abstract int GetMatchingLaborTimeRecords(DateTime starttime,
            DateTime endtime, int labortimerecordid, Employee employee, string segmentid,
            string companyName, int timeLogID);

        protected internal abstract int GetMatchingLaborTimeRecordsExtend(DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, string segmentid, string companyName, int timeLogID);

        /// <summary>
        /// Abstract Functions to get Idle Hours
        /// </summary>
        protected internal abstract List<DataContracts.IdleTaskLabor> GetIdleTimings(List<LaborTimeRecord> labortime, Employee employee, string companyName);

        /// <summary>
        /// Abstract functions the shift for the employee
        /// </summary>
        protected internal abstract Shift GetEmployeeShiftFromDate(
            Employee employee, DateTime starttime
            , DateTime taskstart, DateTime taskend, string companyName, string serviceCenter, int timeLogID, int labortimerecordid);
        #endregion

        #region Private/Protected Functions

        /// <summary>
        /// Generates the hour map for valus between job start and job end
        /// </summary>
        protected void generateHourMap(DateTime companyworkinghrsStart,
            DateTime companyworkinghrsEnd, Shift employeeshift, DateTime taskstarttime,
            DateTime taskendtime, string companyName, string employeeNo)
        {
            string methodName = className + ".generateHourMap";
            string log = string.Empty;
            // Tracing is on only when logging is globally enabled and this employee is selected
            // for trace logging; the parameter text is built only then.
            bool IsMethodTraceEnabled = (pribeVik.Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog(employeeNo));
            if (IsMethodTraceEnabled)
            {
                log = "Parameters -companyworkinghrsStart:" + Convert.ToString(companyworkinghrsStart) + System.Environment.NewLine +
                                    "companyworkinghrsEnd:" + Convert.ToString(companyworkinghrsEnd) + System.Environment.NewLine +
                                    "employeeshiftstarttime:" + Convert.ToString(employeeshift.ShiftStart) + System.Environment.NewLine +
                                    "employeeshiftendtime:" + Convert.ToString(employeeshift.ShiftEnd) + System.Environment.NewLine +
                                    "taskstarttime:" + Convert.ToString(taskstarttime) + System.Environment.NewLine +
                                    "taskendtime:" + Convert.ToString(taskendtime) + System.Environment.NewLine +
                                    "companyName:" + companyName + System.Environment.NewLine;
                pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_START, log, "", "", "");
            }
            try
            {
                this.companyWorkingHrsStartTime = companyworkinghrsStart;
                this.companyWorkingHrsEndTime = companyworkinghrsEnd;
                this.employeeShiftStartTime = employeeshift.ShiftStart;
                this.employeeShiftEndTime = employeeshift.ShiftEnd;
                this.taskStartTime = taskstarttime;
                this.taskEndTime = taskendtime;
                this.currentemployeeshift = employeeshift;
                // Both maps are instance state reused between calls, so they are emptied first;
                // otherwise points from an earlier task would mix in.
                hourMap.Clear();
                hourMapFinal.Clear();

                // Insertion order does not matter because hourMap is sorted by time; times that
                // coincide merge their flags in addTohourMap.
                addTohourMap(this.companyWorkingHrsStartTime, TimeValueTypes.CompanyStart, employeeNo);
                addTohourMap(this.companyWorkingHrsEndTime, TimeValueTypes.CompanyEnd, employeeNo);
                addTohourMap(this.employeeShiftStartTime, TimeValueTypes.EmployeeStart, employeeNo);
                addTohourMap(this.employeeShiftEndTime, TimeValueTypes.EmployeeEnd, employeeNo);

                if (this.currentemployeeshift.EmployeeBreaks != null)
                {
                    foreach (Break breaktime in this.currentemployeeshift.EmployeeBreaks)
                    {
                        // Each break is pinned to the task start's calendar date by joining the
                        // short date with the break value's text and parsing the result, so breaks
                        // count only on that date and the parse follows the current culture's
                        // formats.
                        addTohourMap(Convert.ToDateTime(this.taskStartTime.ToShortDateString() + " " + breaktime.BreakStartTime.ToString())
                            , TimeValueTypes.BreakStart, employeeNo);
                        addTohourMap(Convert.ToDateTime(this.taskStartTime.ToShortDateString() + " " + breaktime.BreakEndTime.ToString())
                            , TimeValueTypes.BreakEnd, employeeNo);
                    }
                }

                addTohourMap(this.taskStartTime, TimeValueTypes.TaskStart, employeeNo);
                addTohourMap(this.taskEndTime, TimeValueTypes.TaskEnd, employeeNo);

                // Time outside the shift and company hours is overtime and premium; the matching
                // start points clear these bits and the end points set them again.
                LaborType currentLaborType = LaborType.OverTime | LaborType.Premium;
                bool startsTask = false;
                bool endsTask = false;
                // Keys come out in ascending time, so the flags on each key are state changes
                // applied in order; within one key the checks below run in a fixed order: task
                // start, task end, shift, company, then breaks.
                foreach (var key in hourMap.Keys)
                {
                    if ((hourMap[key] & TimeValueTypes.TaskStart) == TimeValueTypes.TaskStart)
                    {
                        if (endsTask)
                        {
                            hourMapFinal = null;
                            return;
                        }

                        // Records the labor type in force when the task begins; if a shift or
                        // company start shares this key, its check further down overwrites this
                        // entry, e.g. task and shift both at 09:00 leave the entry without
                        // OverTime.
                        addTohourMapFinal(key, currentLaborType);
                        startsTask = true;
                        endsTask = false;
                    }


                    if ((hourMap[key] & TimeValueTypes.TaskEnd) == TimeValueTypes.TaskEnd)
                    {
                        // An end sorting before the start leaves hourMapFinal empty, since nothing
                        // is written until startsTask is set, and the method returns without the
                        // end trace.
                        if (!startsTask)
                            return;

                        // The end is stored with the current type; once endsTask is set no later
                        // point is written, so a shift or company end at the same minute is not
                        // recorded.
                        addTohourMapFinal(key, currentLaborType);
                        endsTask = true;
                    }


                    if ((hourMap[key] & TimeValueTypes.EmployeeStart) == TimeValueTypes.EmployeeStart)
                    {

                        // XOR toggles the bit; it clears OverTime here because the bit is set from
                        // the start or by an EmployeeEnd.
                        currentLaborType = currentLaborType ^ LaborType.OverTime;
                        if (startsTask && !endsTask)
                            addTohourMapFinal(key, currentLaborType);
                    }

                    if ((hourMap[key] & TimeValueTypes.EmployeeEnd) == TimeValueTypes.EmployeeEnd)
                    {
                        // Sets OverTime whatever its prior state, so time after the shift ends is
                        // overtime again.
                        currentLaborType = currentLaborType |= LaborType.OverTime;
                        if (startsTask && !endsTask)
                            addTohourMapFinal(key, currentLaborType);
                    }
                    if ((hourMap[key] & TimeValueTypes.CompanyStart) == TimeValueTypes.CompanyStart)
                    {
                        // Same toggle for Premium against company hours. Example: company
                        // 08:00-17:00, shift 09:00-17:00, task 07:30-10:00 gives 07:30
                        // OverTime|Premium, 08:00 OverTime, 09:00 neither bit, 10:00 neither bit.
                        currentLaborType = currentLaborType ^ LaborType.Premium;
                        if (startsTask && !endsTask)
                            addTohourMapFinal(key, currentLaborType);
                    }

                    if ((hourMap[key] & TimeValueTypes.CompanyEnd) == TimeValueTypes.CompanyEnd)
                    {
                        currentLaborType = currentLaborType |= LaborType.Premium;
                        if (startsTask && !endsTask)
                            addTohourMapFinal(key, currentLaborType);
                    }
                    if ((hourMap[key] & TimeValueTypes.BreakStart) == TimeValueTypes.BreakStart)
                    {
                        // Break points are written only inside the task and only when the
                        // company's MandatoryBreaks setting is on; they add BreakTime for the
                        // break span without changing currentLaborType.
                        if (startsTask && !endsTask && ApplicationParameters.Instance.CompanySettings[companyName].MandatoryBreaks)
                            addTohourMapFinal(key, (currentLaborType | LaborType.BreakTime));
                    }
                    if ((hourMap[key] & TimeValueTypes.BreakEnd) == TimeValueTypes.BreakEnd)
                    {
                        // Writing the current type at the break end marks where the type without
                        // BreakTime resumes.
                        if (startsTask && !endsTask && ApplicationParameters.Instance.CompanySettings[companyName].MandatoryBreaks)
                            addTohourMapFinal(key, currentLaborType);
                    }
                }

                if (IsMethodTraceEnabled)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // With tracing off no parameter text exists yet, so a shorter one is built for the
                // exception entry.
                if (log == string.Empty)
                {
                    log = "Parameters "+ "  Company: " + companyName + ", CompanyWorkingHourStartTime: " + Convert.ToString(companyworkinghrsStart)
                    + ", CompanyWorkingHourEndTime: " +
                        Convert.ToString(companyworkinghrsEnd) + ", TaskstartTime: " + Convert.ToString(taskstarttime) + ", Taskendtime: " +
                        taskendtime.ToString();
                }
                pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_EXCEPTION,
                    log, "", ex.Message, ex.StackTrace);
                // Rethrown after logging so callers still see the failure.
                throw;
            }
        }


        /// <summary>
        /// Add values to the hour map
        /// </summary>
        private void addTohourMap(DateTime key, TimeValueTypes values, string employeeNo)
        {
            string methodName = className + ".addTohourMap";
            string log = string.Empty;
            try
            {
                // Times that coincide share one key with their flags ORed, e.g. shift end and
                // company end both at 17:00 give EmployeeEnd | CompanyEnd.
                if (hourMap.ContainsKey(key))
                {
                    hourMap[key] = hourMap[key] | values;
                }
                else
                {
                    hourMap.Add(key, values);
                }

            }
            catch (Exception ex)
            {
                log = "key:" + Convert.ToString(key) +
                    "values:" + Convert.ToString(values);
                throw;
            }

        }

        /// <summary>
        /// Function to append value to the final hour map
        /// </summary>
        private void addTohourMapFinal(DateTime key, LaborType values)
        {

            try
            {
                // A later write at the same time replaces the earlier type, which is how a shift
                // or company change at the task start overrides the task-start entry.
                if (hourMapFinal.ContainsKey(key))
                {
                    hourMapFinal[key] = values;
                }
                else
                {
                    hourMapFinal.Add(key, values);
                }
            }
            catch (Exception ex)
            {
                string log = "key:" + Convert.ToString(key) +
                    "values: " + Convert.ToString(values);
                throw;
            }
        }


        /// <summary>
        /// To Get the Labor time sorted list
        /// </summary>
        protected void GetLaborSortedList(List<LaborTimeRecord> labortime)
        {

            try
            {
                // Records are added in list order; when two events land in the same minute, that
                // order decides which start or end flag survives in addToLaborList.
                foreach (LaborTimeRecord tasklaborhour in labortime)
                {
                    // Clock segment records become ClockIn and ClockOut points; other records
                    // become TaskStart and TaskEnd, except idle-segment records that are not
                    // approved, which are skipped.
                    if (tasklaborhour.SegmentID == ServiceSettings.ClockInOutSegmentID)
                    {
                        addToLaborList(tasklaborhour.StartTime, new LaborRecordServiceCenter(LaborRecordTypes.ClockIn,
                             tasklaborhour.ServiceCenter, tasklaborhour.Company));
                        addToLaborList(tasklaborhour.EndTime, new LaborRecordServiceCenter(LaborRecordTypes.ClockOut,
                            tasklaborhour.ServiceCenter, tasklaborhour.Company));
                    }
                    else if (tasklaborhour.SegmentID != ServiceSettings.IdleSegmentID || (tasklaborhour.SegmentID == ServiceSettings.IdleSegmentID && tasklaborhour.isapproved))
                    {
                        addToLaborList(tasklaborhour.StartTime, new LaborRecordServiceCenter(LaborRecordTypes.TaskStart,
                            tasklaborhour.ServiceCenter, tasklaborhour.Company));
                        addToLaborList(tasklaborhour.EndTime, new LaborRecordServiceCenter(LaborRecordTypes.TaskEnd,
                            tasklaborhour.ServiceCenter, tasklaborhour.Company));
                    }
                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Labor record generation logig
        /// </summary>
        private void addToLaborList(DateTime key, LaborRecordServiceCenter values)
        {
            string methodName = className + ".addToLaborList";
            string log = string.Empty;
            try
            {
                // Seconds are dropped so records within the same minute share one key, e.g.
                // 09:15:42 becomes 09:15:00. Milliseconds and smaller parts are dropped as well.
                key = new DateTime(key.Ticks - (key.Ticks % TimeSpan.TicksPerMinute), key.Kind);
                // On a collision the new event clears its opposite flag on the existing entry and
                // then adds its own, so a task ending and the next starting in the same minute
                // keep only whichever was added last, e.g. TaskEnd at 10:00:30 then TaskStart at
                // 10:00:05 leaves TaskStart at 10:00; unrelated flags stay, so a clock-in and a
                // task start combine.
                if (labortimeFinal.ContainsKey(key))
                {

                    if (values.laborrecordtype == LaborRecordTypes.ClockIn)
                    {
                        labortimeFinal[key].laborrecordtype = labortimeFinal[key].laborrecordtype & ~LaborRecordTypes.ClockOut;
                    }
                    else if (values.laborrecordtype == LaborRecordTypes.ClockOut)
                    {
                        labortimeFinal[key].laborrecordtype = labortimeFinal[key].laborrecordtype & ~LaborRecordTypes.ClockIn;
                    }
                    else if (values.laborrecordtype == LaborRecordTypes.TaskStart)
                    {
                        labortimeFinal[key].laborrecordtype = labortimeFinal[key].laborrecordtype & ~LaborRecordTypes.TaskEnd;
                    }
                    else if (values.laborrecordtype == LaborRecordTypes.TaskEnd)
                    {
                        labortimeFinal[key].laborrecordtype = labortimeFinal[key].laborrecordtype & ~LaborRecordTypes.TaskStart;
                    }
                    // The existing entry object is changed in place; the new record's service
                    // center and company are dropped.
                    labortimeFinal[key].laborrecordtype = labortimeFinal[key].laborrecordtype | values.laborrecordtype;

                }
                else
                {
                    // The passed object itself is stored, so later collisions at this minute
                    // change its flags.
                    labortimeFinal.Add(key, values);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        #endregion
    }
}

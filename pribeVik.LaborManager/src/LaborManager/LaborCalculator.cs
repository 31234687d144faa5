/*
 * Splits a task's time span into per-day labor hour records and offers thin wrappers for overlap
 * checks and idle-time lookup. GetLaborRecords first asks HasOverLappingTime whether the record
 * clashes with existing time. It then cuts the span at each midnight, producing one or more slices
 * per calendar day. Clock-in/out segments are rounded here with a RoundTimeCalculator built from
 * the company's rounding setting; other segments go to the injected LaborCalculation helper
 * together with the employee's shift for that day. Every public method logs start, end or
 * exception details for traced employees and rethrows failures.
 */
using System;
using System.Collections.Generic;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Logging;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.LaborManager.DataContracts;
using pribeVik.Common.Core;
using pribeVik.Settings.DataContracts;
using pribeVik.Settings;
namespace pribeVik.LaborManager
{
    public class LaborCalculator
    {
        /// <summary>
        /// Injected helper that does the actual shift, overlap and idle-time work; this class only
        /// wraps it with day splitting, rounding and logging.
        /// </summary>
        private LaborCalculation laborcalchelper;
        /// <summary>
        /// Prefix for method names in log entries, giving values such as
        /// "LaborCalculator.GetLaborRecords".
        /// </summary>
        static string className = "LaborCalculator";
        public LaborCalculator(LaborCalculation laborcalc)
        {
            laborcalchelper = laborcalc;
        }
        /// <summary>
        /// Returns the labor hour slices for one task span and an empty list when the overlap check
        /// rejects the record. Company working hours are moved forward by one day for each day
        /// crossed, so every helper call sees that day's working window. laborData is passed by ref
        /// to the helper on every day, so a change it makes on one day is what the next day
        /// receives.
        /// </summary>
        public List<DataContracts.TaskLaborHour> GetLaborRecords(Employee employee , DateTime companyworkinghrsStart,
            DateTime companyworkinghrsEnd,
            DateTime TaskStart, DateTime TaskEnd,
            String SegmentID, int labortimerecordid,
            String companyName ,String serviceCenter , int timeLogID,pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData)
        {
            String methodName = className +".GetLaborRecords";
            String methodparams = string.Empty;            
            List<DataContracts.TaskLaborHour> totaltaskLaborHours = new List<DataContracts.TaskLaborHour>();
            try
            {
                // Tracing runs only when logging is on globally and the employee is selected for
                // trace logging; the same flag also gates the end-of-method entry.
                Boolean isEmpLogEnabled = (LoggingConstants.EnableLog) && (LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (isEmpLogEnabled == true)
                {
                    methodparams = "Parameters -employee:" + employee.EmployeeNo + Environment.NewLine
                        + "companyworkinghrsStart:" + Convert.ToString(companyworkinghrsStart) + Environment.NewLine
                        + "companyworkinghrsEnd:" + Convert.ToString(companyworkinghrsEnd) + Environment.NewLine
                        + "TaskStart:" + Convert.ToString(TaskStart) + Environment.NewLine
                        + "TaskEnd:" + Convert.ToString(TaskEnd) + Environment.NewLine
                        + "SegmentID:" + SegmentID + Environment.NewLine
                         + "labortimerecordid:" + Convert.ToString(labortimerecordid) + Environment.NewLine
                          + "companyName:" + companyName + Environment.NewLine
                           + "serviceCenter:" + serviceCenter + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                   LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }
                DateTime taskStart = TaskStart;
                DateTime taskEnd = TaskEnd;
                // A record id of 0 skips the overlap check entirely. For any other id, a helper
                // result of 1 or 2 stops processing before any slice is built, and the empty list
                // is returned.
                if (labortimerecordid != 0)
                {
                    int returnvalue = HasOverLappingTime(taskStart, taskEnd, labortimerecordid, employee, SegmentID, companyName, timeLogID);
                    if ((returnvalue == 1) || (returnvalue == 2))
                    { return totaltaskLaborHours; }

                }
                // Counts the midnights crossed, so the loop runs once more than this number. For
                // example, Monday 22:00 to Tuesday 02:00 gives 1, and the loop runs twice.
                int tasks = taskEnd.Date.Subtract(taskStart.Date).Days;
                // The indexer lookup by company name is reused further down for NormalHLT, so the
                // company must be present in CompanySettings for both.
                RoundTimeCalculator roundCalchelper = new RoundTimeCalculator(ApplicationParameters.Instance.CompanySettings[companyName].SelectedRounding);
                DateTime time = taskStart.Date;
                // End of the first day's slice, set at 23:59:00 on the start date.
                // RoundTimeCalculator later adds the missing minute back when a slice ends at
                // 11:59 pm.
                DateTime taskEndTime = Convert.ToDateTime(taskStart.ToShortDateString() + " 23:59:00");
                for (int i = 0; i <= tasks; i++)
                {
                    // The span reaches past the current day's 23:59, so this iteration closes the
                    // day at 23:59. In the Monday 22:00 to Tuesday 02:00 example, the first pass
                    // yields 22:00 to 23:59 and the second yields Tuesday 00:00 to 02:00.
                    if (taskEnd > taskEndTime)
                    {/// For clockin shift
                        // Segment ids are compared after trimming and lowercasing. A clock-in/out
                        // segment produces a single rounded slice typed as the company's
                        // NormalHLT, instead of being spread over shift rules.
                        if (SegmentID.Trim().ToLower() == ServiceSettings.ClockInOutSegmentID.Trim().ToLower())
                        {
                            DateTime roundStart = roundCalchelper.Round(taskStart, RoundDateType.StartTime);
                            DateTime roundEnd = roundCalchelper.Round(taskEndTime, RoundDateType.EndTime);
                            // The start time is rounded as a start and the 23:59 boundary is
                            // rounded as an end. The duration comes from the rounded pair, not
                            // from the raw times.
                            DataContracts.TaskLaborHour clockINLabor = new DataContracts.TaskLaborHour(taskStart, taskEndTime, ApplicationParameters.Instance.CompanySettings[companyName].NormalHLT, roundStart, roundEnd, roundCalchelper.RoundDuration(roundStart, roundEnd));
                            totaltaskLaborHours.Add(clockINLabor);
                        }
                        else
                        {
                            // Other segments go to the helper with the shift for the current
                            // slice's date. The untouched TaskStart and TaskEnd are also passed,
                            // so the helper can see the whole span.
                            totaltaskLaborHours.AddRange(
                          laborcalchelper.GetTaskLaborCalculations(companyworkinghrsStart, companyworkinghrsEnd,
                          laborcalchelper.GetEmployeeShiftFromDate(employee, taskStart, TaskStart, TaskEnd, companyName, serviceCenter, timeLogID, labortimerecordid),
                           taskStart, taskEndTime, companyName, SegmentID,ref laborData, employee.EmployeeNo, taskEndTime) );

                        }// end of if else
                        // Moves to the next midnight. The company window keeps its time of day but
                        // takes the new date, the next slice starts at 00:00, and its boundary
                        // becomes the next 23:59.
                        time = time.AddDays(1);
                        companyworkinghrsStart = time.Add(companyworkinghrsStart.TimeOfDay);
                        companyworkinghrsEnd = time.Add(companyworkinghrsEnd.TimeOfDay);
                        taskStart = time;
                        taskEndTime = taskEndTime.AddDays(1);
                    }
                    else
                    {
                        // Final or only slice: it ends at the real task end rather than at 23:59.
                        if (SegmentID.Trim().ToLower() == ServiceSettings.ClockInOutSegmentID.Trim().ToLower())
                        {
                            DateTime roundStart = roundCalchelper.Round(taskStart, RoundDateType.StartTime);
                            DateTime roundEnd = roundCalchelper.Round(taskEnd, RoundDateType.EndTime);
                            DataContracts.TaskLaborHour clockoutLabor = new DataContracts.TaskLaborHour(taskStart, taskEnd, ApplicationParameters.Instance.CompanySettings[companyName].NormalHLT, roundStart, roundEnd, roundCalchelper.RoundDuration(roundStart, roundEnd));
                            totaltaskLaborHours.Add(clockoutLabor);
                        }
                        else
                        {
                            // The last argument is still the current day's 23:59 boundary, even
                            // though the slice itself ends at taskEnd.
                            totaltaskLaborHours.AddRange(
                           laborcalchelper.GetTaskLaborCalculations(companyworkinghrsStart, companyworkinghrsEnd,
                            laborcalchelper.GetEmployeeShiftFromDate(employee, taskStart, TaskStart, TaskEnd, companyName, serviceCenter, timeLogID, labortimerecordid),
                            taskStart, taskEnd, companyName, SegmentID,ref laborData, employee.EmployeeNo,taskEndTime));

                        }// end of if else
                    }// end of if else


                }// end of for loop for multiple lories on different days
                if (isEmpLogEnabled == true)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }// end of try
            catch (Exception ex)
            {
                // When tracing was off, the parameter text was never built, so a compact
                // single-line version is created here for the exception entry.
                if (methodparams == string.Empty)
                {
                    methodparams = "Company: " + companyName 
                        + ", ServiceCenter: " + serviceCenter
                        + ", EmployeeNo: " + employee.EmployeeNo
                        + ", CompanyWorkingHourStartTime: " + Convert.ToString(companyworkinghrsStart)
                        + ", CompanyWorkingHourEndTime: " + Convert.ToString(companyworkinghrsEnd)
                        + ", TaskstartTime: " + Convert.ToString(TaskStart)
                        + ", Taskendtime: " + Convert.ToString(TaskEnd)
                        + ", SegmentID: " + SegmentID + ", LaborRecordID:" + Convert.ToString(labortimerecordid);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                   LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows after logging and keeps the original stack trace for
                // callers.
                throw;
            }//end of catch
            return totaltaskLaborHours;
        }// end of function GetLaborRecords

        /// <summary>
        /// Delegates to GetMatchingLaborTimeRecords and passes its integer result through
        /// unchanged; GetLaborRecords treats 1 and 2 as reasons to stop. Only the end of the call
        /// and any exception are written to the log.
        /// </summary>
        public int HasOverLappingTime(DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, String segmentid, String companyName, int timeLogID)
        {
            int returnvalue = 0;
            String methodname = className + ".HasOverLappingTime";
            String methodparams = string.Empty;
            try
            {
                Boolean isEmpLogEnabled = (LoggingConstants.EnableLog) && (LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (isEmpLogEnabled == true)
                {
                    methodparams = "Parameters - starttime:" + Convert.ToString(starttime) + Environment.NewLine
                       + "endtime:" + Convert.ToString(endtime) + Environment.NewLine
                       + "labortimerecordid:" + Convert.ToString(labortimerecordid) + Environment.NewLine
                        + "employeeno:" + employee.EmployeeNo + Environment.NewLine
                        + "segmentid:" + segmentid + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine;
                }
                // Any exception from the helper is logged with its parameters in the catch block
                // and then rethrown, so 0 is never returned for a failed lookup.
                returnvalue = laborcalchelper.GetMatchingLaborTimeRecords(starttime, endtime, labortimerecordid, employee, segmentid, companyName, timeLogID);
                if (isEmpLogEnabled == true)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }// end of try
            catch (Exception ex)
            {
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - starttime:" + Convert.ToString(starttime) + Environment.NewLine
                      + "endtime:" + Convert.ToString(endtime) + Environment.NewLine
                      + "labortimerecordid:" + Convert.ToString(labortimerecordid) + Environment.NewLine
                      + "employeeno:" + employee.EmployeeNo + Environment.NewLine
                      + "segmentid:" + segmentid + Environment.NewLine
                      + "companyName:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname,
                   LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }//end of catch

            return returnvalue;
        }

        /// <summary>
        /// Has the same shape as HasOverLappingTime but calls the helper's Extend variant. The
        /// result code is returned unchanged for the caller to interpret.
        /// </summary>
        public int HasOverLappingTimeExtend(DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, String segmentid, String companyName, int timeLogID)
        {
            int returnvalue = 0;
            String methodname = className + ".HasOverLappingTimeExtend";
            String methodparams = string.Empty;
            try
            {

                Boolean isEmpLogEnabled = (LoggingConstants.EnableLog) && (LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (isEmpLogEnabled == true)
                {
                    methodparams = "Parameters -starttime:" + starttime.ToString() + Environment.NewLine
                        + "endtime:" + endtime.ToString() + Environment.NewLine
                        + "labortimerecordid:" + labortimerecordid.ToString() + Environment.NewLine
                        + "employeeno:" + employee.EmployeeNo + Environment.NewLine
                        + "segmentid:" + segmentid + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine;
                }
                // The employee, segment, company and time log id are all forwarded, so matching
                // rules stay entirely inside the helper.
                returnvalue = laborcalchelper.GetMatchingLaborTimeRecordsExtend(starttime, endtime, labortimerecordid, employee, segmentid, companyName, timeLogID);
                if (isEmpLogEnabled == true)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }// end of try
            catch (Exception ex)
            {
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - starttime:" + Convert.ToString(starttime) + Environment.NewLine
                      + "endtime:" + Convert.ToString(endtime) + Environment.NewLine
                      + "labortimerecordid:" + Convert.ToString(labortimerecordid) + Environment.NewLine
                      + "employeeno:" + employee.EmployeeNo + Environment.NewLine
                      + "segmentid:" + segmentid + Environment.NewLine
                      + "companyName:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname,
                   LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }//end of catch

            return returnvalue;
        }// end of function HasOverLappingTimeExtend


        // Input: List<LaborTimeRecord> which is a list of labortimerecords
        // Method : GetIdleTimings
        // Output: List<IdleTaskLabor>  --Returns a list of IdleTaskLabor records
        public List<IdleTaskLabor> GetIdleTimeRecords(List<LaborTimeRecord> laborlist, Employee employee, String companyName)
        {
            // Stays null until the helper returns, so the method returns whatever GetIdleTimings
            // produces.
            List<IdleTaskLabor> idealTimingList = null;
            String methodname = className + ".GetIdleTimeRecords";
            String methodparams = string.Empty;
            try
            {
                Boolean isEmpLogEnabled = (LoggingConstants.EnableLog) && (LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (isEmpLogEnabled == true)
                {

                    // Convert.ToString on a List gives its type name, so the log records that a
                    // list was passed but none of its entries.
                    methodparams = "Parameters -laborlist:" + Convert.ToString(laborlist) + Environment.NewLine
                      + "employeeno:" + employee.EmployeeNo + Environment.NewLine
                      + "companyName:" + companyName + Environment.NewLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname,
                 LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");


                }

                if (isEmpLogEnabled == true)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname,
                    LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // Any failure here is logged together with the laborlist, employee and company
                // parameters and then rethrown.
                idealTimingList = laborcalchelper.GetIdleTimings(laborlist, employee, companyName);

            }// end of try
            catch (Exception ex)
            {
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters -laborlist:" + Convert.ToString(laborlist) + Environment.NewLine
                      + "employeeno:" + employee.EmployeeNo + Environment.NewLine
                      + "companyName:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname,
                   LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }//end of catch

            return idealTimingList;

        }//  end of function  GetIdleTimeRecords
    }// end of class
}// end of namespace

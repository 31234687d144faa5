/*
 * Builds idle-time labor records for an employee from the gaps in their recorded labor, and either
 * saves them or returns them merged with the existing records. SaveIdleTaskList walks each day
 * from a start date to the employee's local today. For every distinct company and service center
 * the employee is mapped to, it reconciles freshly computed idle records against stored unapproved
 * idle records: matches are kept, stale ones are deleted and the rest are inserted.
 * GetLaborRecordsWithCurrentStartedTasks does the same computation for one date without writing,
 * swapping stored unapproved idle records for fresh ones and flagging the gap that belongs to a
 * running clock-in. Both rely on GetIdleTasksLabor to turn computed gaps into full labor records
 * with rounded times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using pribeVik.ServiceTechManager.DataContracts;
using System.Data.SqlClient;
using System.ServiceModel;

using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Settings;
using pribeVik.Common;
using pribeVik.Common.Core;
using DataContracts;
using pribeVik.LaborManager;
using pribeVik.LaborManager.DataContracts;






namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {





        /// <summary>
        /// Reconciles stored idle labor with recomputed idle gaps for every day from startTime
        /// through the employee's local today. companyName and servicecenter feed only the log
        /// text. Any failure is logged with the parameters and rethrown, so later days and pairs
        /// are not processed.
        /// </summary>
        public static void SaveIdleTaskList(Employee employee, string addedfrom, string companyName, string servicecenter, string computername, DateTime startTime, string createdBy)
        {
            string debugCode = className + ".SaveIdleTaskList";
            string enterParam = string.Empty;
            try
            {
                // Tracing happens only when logging is enabled globally and this employee is
                // selected for trace logs. d_EnterLog gates every trace entry below, but not the
                // exception entry in the catch.
                bool d_EnterLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (d_EnterLog)
                {
                    enterParam = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                 "addedfrom:" + addedfrom + Environment.NewLine +
                     "companyName:" + companyName + Environment.NewLine +
                     "servicecenter:" + servicecenter + Environment.NewLine +
                     "computername:" + computername + Environment.NewLine +
                    "startTime:" + startTime.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_START, enterParam, "", "", "");
                }
                // Today is taken in the employee's local time, so the last day processed follows
                // their calendar rather than UTC.
                DateTime dateToday = CurrentContext.GetLocaltime(DateTime.UtcNow, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // The first list entry keeps startTime's time of day, and each later entry is
                // midnight of the following day. For startTime on the 3rd at 14:30 and a local
                // today of the 5th, days is 2 and the list holds 3rd 14:30, 4th 00:00 and 5th
                // 00:00. If startTime falls after today, days is negative and nothing is
                // processed.
                int days = dateToday.Date.Subtract(startTime.Date).Days;
                List<DateTime> dateList = new List<DateTime>();
                for (int i = 0; i <= days; i++)
                {
                    dateList.Add(startTime);
                    startTime = startTime.Date.AddDays(1);
                }
                foreach (var dt in dateList)
                {
                    startTime = dt;
                    // Distinct collapses mappings that repeat the same company and service center,
                    // so each pair's labor is fetched and reconciled once per day.
                    var compServicecenter = (from mCompanies in employee.MappedCompaniesServiceCenters
                                             select new { mCompanies.Company, mCompanies.ExtendServiceCenter }).Distinct();
                    string laborServicecenter = string.Empty;
                    foreach (var Identifier in compServicecenter)
                    {
                        var currentlabors = LaborTimeRecordManager.GetLaborTimeRecords(employee, startTime, Identifier.Company, Identifier.ExtendServiceCenter, 0);
                        // A null result skips this pair for this day, with no deletes or inserts.
                        if (currentlabors != null)
                        {
                            laborServicecenter = Identifier.ExtendServiceCenter;
                            // A trimmed company setting of "1" files idle time under the service
                            // center the employee clocked in at; any other value keeps the mapped
                            // service center.
                            if (ApplicationParameters.Instance.CompanySettings[Identifier.Company].MealIdleServiceCenter.Trim() == "1")
                            {
                                laborServicecenter = employee.ClockInServiceCenter;
                            }
                            else
                            {
                                laborServicecenter = Identifier.ExtendServiceCenter;
                            }
                            // The calculation strategy is chosen per company, so gaps follow that
                            // company's rules before GetIdleTasksLabor turns them into records
                            // registered on the day being processed.
                            var calculate = new LaborFactory().createLaborCalculation(Identifier.Company);
                            var laborcalculator = new LaborCalculator(calculate);
                            List<IdleTaskLabor> idletimelist = laborcalculator.GetIdleTimeRecords(currentlabors.ToList(), employee, Identifier.Company);
                            var idlelabors = GetIdleTasksLabor(idletimelist, employee, Identifier.Company, laborServicecenter, startTime);

                            List<LaborTimeRecord> duplicateIdleLabor = new List<LaborTimeRecord>();

                            // Only unapproved records in the idle segment take part in
                            // reconciliation. Approved idle records are never deleted here, and
                            // they do not stop an identical fresh gap from being inserted.
                            var matchedlabors = currentlabors.Where(labor => labor.SegmentID == ServiceSettings.IdleSegmentID && labor.isapproved == false);
                            List<LaborTimeRecord> duplicatedIdleLabor_deleted;
                            LaborTimeRecordManager ltrm_del;
                            if (matchedlabors.Count() > 0)
                            {
                                foreach (var labor in matchedlabors)
                                {
                                    duplicateIdleLabor.Add(labor);
                                }
                            }

                            //consideration for edited idle labors on shift change, based on edited reason
                            //it doesn't needs to be deleted even it got duplicates (Edited idle labors may get duplicated).
                            //get all duplicate edited idlelabors
                            duplicatedIdleLabor_deleted = new List<LaborTimeRecord>();

                            if (duplicateIdleLabor.Count > 0)
                            {
                                bool isEditedIdleFound = false;
                                LaborTimeRecord master_editedIdle = new LaborTimeRecord();
                                // Each stored record is matched to a fresh record by exact start
                                // and end. On a match the fresh record is removed, so it is not
                                // inserted again, and the stored one is kept; with no match the
                                // stored one is queued for deletion. Because the match is removed,
                                // a second stored record with the same times cannot claim it, so
                                // only the first of two such duplicates survives.
                                foreach (var editedidlelabor in duplicateIdleLabor)
                                {
                                    foreach (var idlelabor in idlelabors)
                                    {
                                        if (editedidlelabor.StartTime == idlelabor.StartTime
                                                && editedidlelabor.EndTime == idlelabor.EndTime)
                                        {
                                            master_editedIdle = idlelabor;
                                            isEditedIdleFound = true;
                                            break;
                                        }
                                    }
                                    if (!isEditedIdleFound)
                                    {
                                        duplicatedIdleLabor_deleted.Add(editedidlelabor);
                                    }
                                    else
                                    {
                                        //remove processed idle from list
                                        idlelabors.Remove(master_editedIdle);
                                        // Resetting the flag makes the next stored record start
                                        // out unmatched.
                                        isEditedIdleFound = false;
                                    }
                                }
                            }

                            //delete duplicate edited idle labor which didn't have master idle.
                            foreach (var duplicateEditedIdleEntry in duplicatedIdleLabor_deleted)
                            {
                                ltrm_del = new LaborTimeRecordManager();
                                // Edited reason fields are blanked on the record before it is
                                // handed to Delete.
                                duplicateEditedIdleEntry.EditedReasonCode = "";
                                duplicateEditedIdleEntry.EditedReason = "";
                                ltrm_del.Delete(employee, addedfrom, duplicateEditedIdleEntry, Identifier.Company, createdBy);
                            }

                            // Employees in a non-service state still have stale idle records
                            // deleted, but get no new ones inserted.
                            if (!employee.IsNonService)
                            {
                                foreach (var idle in idlelabors)
                                {
                                    ltrm_del = new LaborTimeRecordManager();
                                    // While clocked in, only gaps starting at or before the
                                    // clock-in time are inserted; later gaps are not saved on this
                                    // run.
                                    if (employee.IsClockedIn)
                                    {
                                        if (idle.StartTime <= employee.ClockInTime)
                                        {
                                            string dbginfo = "Labor entry details (EmployeeNumber: " + employee.EmployeeNo + ", SONo:" + idle.SONumber + ", SOSegment No:" + idle.SOSNumber + ", Start Time:" + idle.StartTime.ToString() + ", End Time:" + idle.EndTime.ToString() + ", Labor Service Center: " + idle.ServiceCenter + ", Service Center:" + servicecenter + ", Company:" + idle.Company + ")";
                                            if (d_EnterLog)
                                            {
                                                LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_OTHERINFO, "", dbginfo, "", "");
                                            }

                                            // The record is inserted under laborServicecenter
                                            // chosen above, not under the service center carried
                                            // on the idle record.
                                            ltrm_del.Insert(employee, addedfrom, idle, Identifier.Company, laborServicecenter, computername, "1", createdBy, null, "0");
                                        }
                                    }
                                    else
                                    {
                                        string dbginfo = "Labor entry details (EmployeeNumber: " + employee.EmployeeNo + ", SONo:" + idle.SONumber + ", SOSegment No:" + idle.SOSNumber + ", Start Time:" + idle.StartTime.ToString() + ", End Time:" + idle.EndTime.ToString() + ", Labor Service Center: " + idle.ServiceCenter + ", Service Center:" + servicecenter + ", Company:" + idle.Company + ")";
                                        if (d_EnterLog)
                                        {
                                            LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_OTHERINFO, "", dbginfo, "", "");
                                        }

                                        ltrm_del.Insert(employee, addedfrom, idle, Identifier.Company, laborServicecenter, computername, "1", createdBy, null, "0");
                                    }
                                }
                            }
                        }
                       
                    }
                }
                if (d_EnterLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // Parameters are built here when tracing was off, so the exception entry always
                // carries them. startTime then holds the day being processed when the failure
                // occurred, since the loop reassigns it.
                if (enterParam == string.Empty)
                {
                    enterParam = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                 "addedfrom:" + addedfrom + Environment.NewLine +
                     "companyName:" + companyName + Environment.NewLine +
                     "servicecenter:" + servicecenter + Environment.NewLine +
                     "computername:" + computername + Environment.NewLine +
                    "startTime:" + startTime.ToString();
                }


                LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_EXCEPTION, enterParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }






     

        /// <summary>
        /// Turns each computed idle gap into a full labor record on an idle order and task for the
        /// gap's own company and service center. Rounding follows the companyName setting, while
        /// the record's company and service center come from the gap; applicationServiceCenter
        /// appears only in the log text. An empty input gives an empty list, not null.
        /// </summary>
        public static List<LaborTimeRecord> GetIdleTasksLabor(List<IdleTaskLabor> idletimelist, Employee employee, string companyName, string applicationServiceCenter, DateTime startTime)
        {
            string debugCode = className + ".GetIdleTasksLabor";
            string enterParam = string.Empty;
            try
            {
                bool d_EnterLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (d_EnterLog)
                {

                    enterParam = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                     "companyName:" + companyName + Environment.NewLine +
                     "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                    "startTime:" + startTime.ToString();

                    LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_START, enterParam, "", "", "");
                }
                List<LaborTimeRecord> IdleTaskList = new List<LaborTimeRecord>();

                RoundTimeCalculator Rounder = new RoundTimeCalculator(ApplicationParameters.Instance.CompanySettings[companyName].SelectedRounding);

                foreach (var l in idletimelist)
                {
                    // An order and task are obtained for every gap, so each idle record is tied to
                    // the order and task for its own company and service center.
                    var soObj = CreateIdleOrder(l.Company, l.ServiceCenter, startTime, employee.EmployeeNo);
                    ServiceOrderManager ServiceOrderManager = new ServiceOrderManager();
                    Task taskObj = ServiceOrderManager.CreateIdleTask(l.Company, l.ServiceCenter, soObj, employee.EmployeeNo);
                    LaborTimeRecord labor = LaborTimeRecordManager.GetLaborTimeRecord(soObj, taskObj, l.ServiceCenter, l.Company, employee);
                    labor.StartTime = l.Start;
                    labor.EndTime = l.End;
                    // DisplayDuration is copied only after StartTime and EndTime are assigned.
                    labor.DisplayDuration = labor.Duration;
                    labor.EditedReason = "";
                    labor.EditedReasonCode = "";
                    labor.HLT = l.HLT;
                    labor.Shift = employee.EmployeeShiftID.ToString();
                    labor.ComponentCode = "";
                    labor.ComponentDescription = "";
                    labor.TaskComponentCode = "";
                    labor.TaskComponentDescription = "";
                    // The start uses the normal rounding rule and the end the plus rule. The
                    // rounded duration comes from those two rounded values, not from the raw gap.
                    labor.RoundedStartTime = Rounder.Round(l.Start, RoundDateType.Normal);
                    labor.RoundedEndTime = Rounder.Round(l.End, RoundDateType.Plus);
                    labor.RoundedDuration = Rounder.RoundDuration(labor.RoundedStartTime, labor.RoundedEndTime);
                    // RegistrationDate is the caller's date rather than the gap start: the day
                    // being processed when saving, the current time when listing.
                    labor.RegistrationDate = startTime;
                    labor.OrderForeman = "";
                    // Company and service center are trimmed only for the name lookup; the record
                    // keeps the company as the gap gave it.
                    labor.ServiceCenterName = ServiceSettingsManager.GetServiceCenterParameteres(l.Company.Trim(), l.ServiceCenter.Trim(), employee.ERPDataLang).ServiceCenterName;
                    labor.Company = l.Company;
                    labor.TimeZone = employee.EmployeeTimeZone;
                    IdleTaskList.Add(labor);
                }
                if (d_EnterLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return IdleTaskList;
            }
            catch (System.Exception ex)
            {
                if (enterParam == string.Empty)
                {
                    enterParam = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                         "companyName:" + companyName + Environment.NewLine +
                         "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                        "startTime:" + startTime.ToString();
                }


                LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_EXCEPTION, enterParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

       /// <summary>
       /// Returns one date's labor records for every mapped company and service center, merged with
       /// freshly computed idle records, without saving anything. For the clock-in company, the
       /// current clock-in and started tasks are added first. The result is null when no pair ends
       /// up with a non-null labor array, including when the employee has no mappings.
       /// </summary>
       public static List<LaborTimeRecord> GetLaborRecordsWithCurrentStartedTasks(Employee employee, string companyName, string applicationServiceCenter, DateTime currentDateTime, DateTime enteredDateTime)
        {
            string debugCode = className + ".GetLaborRecordsWithCurrentStartedTasks";
            string enterParam = string.Empty;
            try
            {
                bool d_EnterLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (d_EnterLog)
                {

                    enterParam = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                     "companyName:" + companyName + Environment.NewLine +
                     "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                     "currentDateTime:" + currentDateTime.ToString() + Environment.NewLine +
                    "enteredDateTime:" + enteredDateTime.ToString() + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;

                    LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_START, enterParam, "", "", "");
                }
                List<LaborTimeRecord> finalLaborList = null;
                LaborTimeRecord[] currentlabors = null;
                var compServicecenter = (from mCompanies in employee.MappedCompaniesServiceCenters
                                         select new { mCompanies.Company, mCompanies.ExtendServiceCenter }).Distinct();
                foreach (var Identifier in compServicecenter)
                {
                    // Each pair's records are fetched for the entered date, and currentLaborlist
                    // holds a list copy for the clock-in steps.
                    currentlabors = LaborTimeRecordManager.GetLaborTimeRecords(employee, enteredDateTime, Identifier.Company, Identifier.ExtendServiceCenter, 0);
                    var currentLaborlist = new List<LaborTimeRecord>();
                    LaborTimeRecord currentClockLabor = null;
                    var currentClockStrtem = new List<LaborTimeRecord>();
                    currentLaborlist.Clear();


                    if (currentlabors != null)
                    {
                        currentLaborlist = currentlabors.ToList();
                    }

                    //Current Clocked In Task - to add current clocked in into the labor period drop down list
                    if (Identifier.Company == employee.ClockInCompany && enteredDateTime.Date <= currentDateTime.Date)
                    {
                        // This runs only for the clock-in company and only when the entered date
                        // is not after the current date. Each step receives the array returned by
                        // the step before it, together with the same three list objects.
                        currentlabors = CurrentClockInLabor(employee, enteredDateTime, currentDateTime, Identifier.Company, Identifier.ExtendServiceCenter, currentlabors, currentClockLabor, currentLaborlist, currentClockStrtem);
                        currentlabors = AddStartedTask(employee, enteredDateTime, currentDateTime, Identifier.Company, Identifier.ExtendServiceCenter, currentlabors, currentClockLabor, currentLaborlist, currentClockStrtem);
                    }

                    if (currentlabors != null)
                    {
                        var calculate = new LaborFactory().createLaborCalculation(Identifier.Company);
                        var laborcalculator = new LaborCalculator(calculate);
                        List<IdleTaskLabor> idletimelist = laborcalculator.GetIdleTimeRecords(currentlabors.ToList(), employee, Identifier.Company);

                        // Idle records are registered with currentDateTime rather than
                        // enteredDateTime; ExtendServiceCenter is passed in only for logging.
                        var idlelabors = GetIdleTasksLabor(idletimelist, employee, Identifier.Company, Identifier.ExtendServiceCenter, currentDateTime);

                        if ((idlelabors != null) && (idlelabors.Count > 0))
                        {
                            // When fresh idle records exist, stored unapproved idle records are
                            // dropped so the fresh ones take their place. When none are computed,
                            // stored idle records stay in the result.
                            var duplicateIdlelabor = currentlabors.Where(laborlist1 => laborlist1.SegmentID == ServiceSettings.IdleSegmentID && laborlist1.isapproved == false);
                            currentlabors = currentlabors.Except(duplicateIdlelabor).ToArray();

                            // Gaps are marked as running only when no task other than clock-in/out
                            // is started. If such a task is running, no idle record is flagged.
                            var checkIdleRecord = currentlabors.Where(stlabors => stlabors.SegmentID != ServiceSettings.ClockInOutSegmentID && stlabors.IsStarted);
                            if ((checkIdleRecord == null) || (checkIdleRecord.Count() == 0))
                            {
                                foreach (var idlelaborTime in idlelabors)
                                {
                                    var checkClkin = currentlabors.Where(clkLabors =>
                                    {
                                        if (clkLabors.SegmentID == ServiceSettings.ClockInOutSegmentID)
                                        {
                                            // Seconds and smaller parts are dropped before comparing,
                                            // so end times of 10:15:42 and 10:15:07 both compare
                                            // as 10:15. An idle gap ending where a running
                                            // clock-in ends counts as that clock-in's open period.
                                            var dbEndTime = new DateTime(clkLabors.EndTime.Ticks - (clkLabors.EndTime.Ticks % TimeSpan.TicksPerMinute));
                                            if (dbEndTime.CompareTo(new DateTime(idlelaborTime.EndTime.Ticks - (idlelaborTime.EndTime.Ticks % TimeSpan.TicksPerMinute))) == 0)
                                                return clkLabors.IsStarted;
                                        }
                                        return false;
                                    });

                                    if ((checkClkin != null) && (checkClkin.Count() > 0))
                                    {
                                        // This marks the gap that is still open under the running
                                        // clock-in; other gaps keep their IsStarted value.
                                        idlelaborTime.IsStarted = true;
                                    }
                                }
                            }



                        }

                        //Adding idle tasks unless the employee is in a non-service state
                        if (!employee.IsNonService)
                        {
                            // finalLaborList accumulates across pairs. Union drops records equal
                            // under LaborTimeRecord's equality, so an equal record reached through
                            // two pairs appears once.
                            if (finalLaborList == null)
                            {
                                finalLaborList = idlelabors.ToList();
                            }
                            else
                            {
                                finalLaborList = finalLaborList.Union(idlelabors).ToList();
                            }
                        }

                        // A non-service employee gets only the existing records, still without the
                        // stored unapproved idle records if fresh gaps were found.
                        if (finalLaborList == null)
                        {
                            finalLaborList = new List<LaborTimeRecord>();
                        }
                        finalLaborList = finalLaborList.Union(currentlabors).ToList();
                    }
                   
                }
                if (d_EnterLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // Null when every pair's labor array was null, otherwise the merged list.
                return finalLaborList;
            }
            catch (System.Exception ex)
            {
                if (enterParam == string.Empty)
                {
                    enterParam = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine +
                        "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                        "currentDateTime:" + currentDateTime.ToString() + Environment.NewLine +
                        "enteredDateTime:" + enteredDateTime.ToString() + Environment.NewLine +
                        "employeeTimezone:" + employee.EmployeeTimeZone;
                }


                LogUtility.AddLogDetails(employee.EmployeeNo, debugCode, LoggingConstants.MSG_METHOD_EXCEPTION, enterParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}

/*
 * Moves a technician's work between an offline device and the server-side service order records in
 * both directions. OfflineSyncTimelog replays a batch of time-log entries recorded offline: clock
 * in and out, lunch, general segment, travel, ordinary tasks and action codes. For each entry it
 * checks which task the server currently has started, then starts, ends or manually adds labour
 * through ServiceOrderManager, an ServiceOrderManager instance and LaborTimeRecordManager, and
 * returns one status string per entry. GetAllDataOffline builds the download package: assigned
 * orders and, as configuration switches allow, their tasks, parts, equipment, text, files,
 * history, labour records and task masters. OfflineSignOffReportSync attaches uploaded sign-off
 * reports and saves a notification for each one. Every method logs through LogUtility only when
 * logging is enabled for the employee, and both upload methods keep their results aligned by index
 * with their input arrays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using STDataContracts = pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.IDMManager;
using pribeVik.OrganisationManager;
using System.IO;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using Settings = pribeVik.Settings;
using System.Reflection;
using pribeVik.NotificationManager;
using pribeVik.ServiceTechManagerDAL;
using System.Web.Services;
using Common = pribeVik.Common;
using pribeVik.Common.Core;

using DataLibrary = pribeVik.DataLibrary;
using Logging = pribeVik.Logging;
using pribeVik.Logging;
using System.Security.Cryptography;
using NReco.VideoConverter;
using System.Net.NetworkInformation;
using System.Diagnostics;
using pribeVik.ServiceTechManager.ServiceManager;
using pribeVik.ServiceTextBOI;
using pribeVik.ServiceText.DataContracts;
using pribeVik.Settings;

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// Holds no state besides the className constant, and each method builds its own managers and
    /// DAL objects per call. OfflineSyncTimelog does change the Employee and the entries passed to
    /// it, so callers see those changes once it returns.
    /// </summary>
    public class SynchronizeManager
    {
        /// <summary>
        /// Prefix for the method names written to LogUtility. The two reflective methods append the
        /// runtime method name, while OfflineSignOffReportSync appends a fixed suffix.
        /// </summary>
        private static string className = "SynchronizeManager";
        /// <summary>
        /// Handles the entries in array order, and each entry's TaskStatus and Task pick the branch
        /// that runs. The branches are separate if blocks, so an entry that matches none of them
        /// leaves its slot null. The codes written are "0", "1" and "2", and a branch that finds a
        /// started task which does not match writes nothing. The passed Employee and entries are
        /// changed along the way, so later entries see the new clock-in values, the
        /// alreadyProcessed flags and the converted trip times.
        /// </summary>
        public string[] OfflineSyncTimelog(Employee ObjEmp, Offline_SyncTimeLog[] ObjOffline_SyncTimeLog, string approvedfrom, string createdBy)
        {
            // The input array must not be null, because its Length sets the size of the result
            // array. An empty batch returns an empty array after only the travel-details lookup
            // and the time-zone setup.
            string[] result = new string[ObjOffline_SyncTimeLog.Length];
            Employee employee;
            // For LogUtility
            string methodName = className + "." + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            // employee and ObjEmp are one object. The clock-in time, company and service center
            // set below are therefore visible to the caller and to later iterations.
            employee = ObjEmp;
            // Reads travel settings once, for the employee's own company. The clock-out and
            // approved-travel branches reuse them, and its three flags decide which order travel
            // is looked up against.
            STDataContracts.TravelDetails travelDetails = ServiceOrderManager.GetTravelDetails(employee.Company, employee.ERPDataLang);
            // Sets the time-zone context before any GetLocaltime conversion below. Each branch
            // sets it again before its own service calls.
            Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

            // Each iteration has its own try block, so a failing entry usually only marks its own
            // slot and the batch goes on. The catch lists the two message markers that stop the
            // whole batch instead.
            for (int i = 0; i < ObjOffline_SyncTimeLog.Length; i++)
            {
                try
                {
                    // Evaluated per entry, so a start/end log pair is written for every entry
                    // instead of once per call.
                    bool isClassLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmp.EmployeeNo);
                    if (isClassLogEnabled)
                    {
                        // Keeps the parameter text for the whole call once built, and the catch
                        // below reuses it.
                        parameters = "Parameters -" + "approvedfrom" + approvedfrom + System.Environment.NewLine + "CreatedBy" + createdBy;
                        LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                    }
                // The clock-out branch sets this flag when it ends an open task on behalf of
                // another entry in the same batch. Such an entry keeps the "1" already written for
                // it and is not replayed, although the start log line above has already been
                // written for it.
                if (ObjOffline_SyncTimeLog[i].alreadyProcessed)
                    continue;
                    // Reset for every entry. Each branch loads the order and the estimated lines
                    // it needs.
                    STDataContracts.ServiceOrder NewSchedule = null;
                    STDataContracts.Task[] TaskCollection = null;
                    string sc = ObjOffline_SyncTimeLog[i].StartedServiceCenter;
                    string co = ObjOffline_SyncTimeLog[i].StartedCompany;

                    // Start and end times from the device are converted to the employee's local
                    // time, and all matching and comparing below uses these local values.
                    // LSTARTTIMEDATE keeps its seconds while started-task times are cut to whole
                    // minutes, so an equality test can only succeed when the converted offline
                    // start has zero seconds.
                    DateTime LSTARTTIMEDATE = Settings.CurrentContext.GetLocaltime(ObjOffline_SyncTimeLog[i].StartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                    DateTime EndTimeLocal = ObjOffline_SyncTimeLog[i].EndTime;
                    DateTime LENDTIMEDATE = Settings.CurrentContext.GetLocaltime(EndTimeLocal, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                    // The converted end time, used as the end or the planned end in every start,
                    // end and manual-labour call below.
                    DateTime ActualEndTime = LENDTIMEDATE;
                    string so = ObjOffline_SyncTimeLog[i].ServiceOrder;
                    string sos = ObjOffline_SyncTimeLog[i].SOSegment;
                    // The estimated window is kept raw here and converted to local time at each
                    // GetServiceOrder and GetSegmentEstimatedlines call, where it identifies the
                    // order segment together with so and sos.
                    DateTime estime = Convert.ToDateTime(ObjOffline_SyncTimeLog[i].EstimatedStartTime);
                    DateTime eetime = Convert.ToDateTime(ObjOffline_SyncTimeLog[i].EstimatedEndTime);
                    string task = ObjOffline_SyncTimeLog[i].Task;
                    DateTime wip1;
                    // A new instance per entry. Instance calls such as StartTask, EndTask and
                    // CheckClockInEntry go through it, while the static ServiceOrderManager calls
                    // do the lookups and the clock records.
                    ServiceOrderManager SOManager = new ServiceOrderManager();
                  

                    //sync clock in

                    if (ObjOffline_SyncTimeLog[i].TaskStatus == "WIP" && ObjOffline_SyncTimeLog[i].Task == ServiceSettings.ClockInOutSegmentID)
                        {
                        // Clock-in branch. It reloads the employee's current clock-in time from
                        // the server, using the present local time, before testing for a
                        // duplicate.
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeTimeZone, employee.EmployeeNo, employee.Company, employee.ServiceCenter);
                        var clockInTime = ServiceOrderManager.GetCurrentClockInTime(co, employee, sc, Settings.CurrentContext.GetLocaltime(DateTime.UtcNow, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone));
                        // Only a value later than this cutoff counts as a real clock-in. Anything
                        // on or before it leaves ClockInTime as it was.
                        if (clockInTime > new DateTime(1970, 1, 2))
                        {
                            employee.ClockInTime = clockInTime;
                        }
                        employee.ClockInServiceCenter = sc;
                        // Exactly one matching labour record, found with the -3 argument, means
                        // this clock-in was already synced: the entry gets "1" and nothing is
                        // created. Zero or several matches go on to the clock-in check.
                        int matchingrecords = LaborTimeRecordManager.GetMatchingLaborTimeRecordsExtend(LSTARTTIMEDATE, LENDTIMEDATE, -3, employee, ObjOffline_SyncTimeLog[i].Task, co, 1);
                        if (matchingrecords == 1)
                        {
                            result[i] = "1";
                        }
                        if (matchingrecords != 1)
                        {
                            // A status of 0 makes a new clock-in at the offline start and writes
                            // "0". A status of 1 writes "1" with no change on the server. Any
                            // other value leaves the slot null.
                            int clockinstatus = SOManager.CheckClockInEntry(employee, LSTARTTIMEDATE, sc, co);
                            if (clockinstatus == 0)
                            {
                                ServiceOrderManager.ClockIn(employee, co, sc, LSTARTTIMEDATE);
                                result[i] = "0";
                            }
                            if (clockinstatus == 1)
                            {
                                result[i] = "1";
                            }
                        }


                    }
                    //sync clock out

                    if (ObjOffline_SyncTimeLog[i].TaskStatus == "APPROVED" && ObjOffline_SyncTimeLog[i].Task == ServiceSettings.ClockInOutSegmentID)
                    {
                        // Clock-out branch. The matching-record test works as in the clock-in
                        // branch, so a clock-out already recorded gives "1" with no further calls.
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        employee.ClockInServiceCenter = sc;
                        int matchingrecords = LaborTimeRecordManager.GetMatchingLaborTimeRecordsExtend(LSTARTTIMEDATE, LENDTIMEDATE, -3, employee, ObjOffline_SyncTimeLog[i].Task, co, 1);
                        if (matchingrecords == 1)
                        {
                            result[i] = "1";
                        }
                        if (matchingrecords != 1)
                        {
                            // Both the clock-in status and the started task are read before
                            // CreateClockInOutOrder runs, so they describe the server state before
                            // this entry. The clock order is created in both paths below.
                            int clokinstatus = SOManager.CheckClockInEntry(employee, LSTARTTIMEDATE, sc, co);
                            STDataContracts.SegmentTask task3 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                            ServiceOrderManager.CreateClockInOutOrder(sc, co, ActualEndTime, ObjEmp.IsNonService, employee.EmployeeNo);
                            STDataContracts.SegmentTask segtask = new STDataContracts.SegmentTask();
                            // Status 1 means a clock-in is open. The clock-in details are
                            // reloaded, any open WIP task is ended with its own entry's end time,
                            // and ClockOut then closes the shift. Any other status books a manual
                            // clock-in/out task for the offline period instead.
                            if (clokinstatus == 1)
                            {
                                segtask = ServiceOrderManager.GetCurrentClockInDetails(employee, employee.Company, employee.ServiceCenter, Settings.CurrentContext.GetLocaltime(DateTime.UtcNow, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone));
                                if (segtask != null && segtask.ServiceOrder != null && segtask.Task != null)
                                {
                                    // ClockInTime is refreshed whenever details are found. Company
                                    // and service center are taken over only when the employee
                                    // already reports being clocked in.
                                    employee.ClockInTime = segtask.Task.TaskStart;
                                    if (employee.IsClockedIn)
                                    {
                                        employee.ClockInCompany = segtask.ServiceOrder.Company;
                                        employee.ClockInServiceCenter = segtask.Task.TaskStartedServiceCenter;
                                    }
                                }

                                // Searches the whole batch, entries both before and after this
                                // one, for the entry that recorded the open task. That task is
                                // then closed with its own end time before the clock-out. The
                                // first match ends the search, and if none matches nothing is
                                // ended here.
                                if (task3 != null)
                                {
                                    for (int j = 0; j < ObjOffline_SyncTimeLog.Length; j++)
                                    {
                                        // Non-travel WIP task. The matched entry's end is cut to
                                        // whole minutes, so 17:42:38 becomes 17:42:00, then
                                        // converted to local time, and EndTask closes the task
                                        // with that entry's labour data.
                                        if (task3.Task.TaskStatus == "WIP" && task3.Task.SegmentID == ObjOffline_SyncTimeLog[j].Task && task3.Task.SegmentID != Settings.ServiceSettings.TravelSegmentID)
                                        {

                                            wip1 = ObjOffline_SyncTimeLog[j].EndTime;
                                            wip1 = wip1.AddSeconds(-wip1.Second);
                                            DateTime actWip = Settings.CurrentContext.GetLocaltime(wip1, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                                            SOManager.EndTask(employee, task3.Task, actWip, task3.ServiceOrder, co, sc, approvedfrom, employee.ClockInServiceCenter, createdBy, ObjOffline_SyncTimeLog[j].LaborData, -1, "0", "");
                                            // Marking the matched entry processed stops the main
                                            // loop from replaying its approval later. Its result
                                            // is set to "1" here.
                                            ObjOffline_SyncTimeLog[j].alreadyProcessed = true;
                                            result[j] = "1";
                                            break;
                                        }
                                        else if (task3.Task.TaskStatus == "WIP" && task3.Task.SegmentID == ObjOffline_SyncTimeLog[j].Task && task3.Task.SegmentID == Settings.ServiceSettings.TravelSegmentID)
                                        {
                                            // Travel WIP task. The end miles come from the matched
                                            // entry's trip info, or are 0 when the entry has none.
                                            decimal TravelMilesEnd;
                                            if (ObjOffline_SyncTimeLog[j].Triinfo != null)
                                            {
                                                TravelMilesEnd = ObjOffline_SyncTimeLog[j].Triinfo.EstimatedMiles;
                                            }
                                            else
                                            {
                                                TravelMilesEnd = 0;
                                            }
                                            Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                                            // With all three travel flags on, the order is found
                                            // by the travel order numbers and times stored on the
                                            // started task's travel info. Otherwise it is found by
                                            // the task's own order numbers and estimated times.
                                            if (travelDetails.IsTravelinMiles && travelDetails.IsHoursMOS && travelDetails.IsMilesWOS)
                                            {
                                                NewSchedule = ServiceOrderManager.GetServiceOrder(employee, task3.Task.travelinfo.TravelSONumber, task3.Task.travelinfo.TravelSOSNumber, task3.Task.travelinfo.TravelEstimatedStartTime, task3.Task.travelinfo.TravelEstimatedEndTime, co, sc, false, false);
                                            }
                                            else
                                            {
                                                NewSchedule = ServiceOrderManager.GetServiceOrder(employee, task3.Task.SONumber, task3.Task.SOSNumber, task3.Task.EstimatedStartTime, task3.Task.EstimatedEndTime, co, sc, false, false);                                               
                                            }
                                            // Reads the started task again. EndTravel runs only
                                            // when that task is travel started at this service
                                            // center, and it receives the started task's
                                            // EstimatedMiles together with TravelMilesEnd.
                                            STDataContracts.SegmentTask task11 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                                            if (task11 != null)
                                            {
                                                // Cuts the stored start to whole minutes, as every
                                                // branch does before comparing with the offline
                                                // start.
                                                task11.Task.TaskStart = task11.Task.TaskStart.AddSeconds(-task11.Task.TaskStart.Second);
                                                if (task11.Task.SegmentID.Trim() == Settings.ServiceSettings.TravelSegmentID && task11.Task.TaskStartedServiceCenter == sc)
                                                {
                                                    wip1 = ObjOffline_SyncTimeLog[j].EndTime;
                                                    wip1 = wip1.AddSeconds(-wip1.Second);
                                                    DateTime actWip = Settings.CurrentContext.GetLocaltime(wip1, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                                                    SOManager.EndTravel(employee, NewSchedule, sc, actWip, co, approvedfrom, approvedfrom, true, task11.Task.EstimatedMiles, TravelMilesEnd, false, false, createdBy);
                                                    ObjOffline_SyncTimeLog[j].alreadyProcessed = true;
                                                    result[j] = "1";
                                                    break;
                                                }
                                            }

                                        }
                                    }


                                }
                                // Runs after the open-task search whether or not a task was ended
                                // there, using the offline end time as the clock-out time.
                                ServiceOrderManager.ClockOut("", employee, co, sc, "", ActualEndTime, sc, createdBy);
                                result[i] = "1";
                            }
                            else
                            {
                                // No open clock-in. The whole shift is booked as a manual
                                // clock-in/out task from the offline start to the offline end.
                                ServiceOrderManager.CreateClockInOutTaskManual(employee, LSTARTTIMEDATE, ActualEndTime, "", sc, co, "", createdBy);
                                result[i] = "1";
                            }
                        }
                    }

                    //sync lunch start

                    if (ObjOffline_SyncTimeLog[i].TaskStatus == "WIP" && ObjOffline_SyncTimeLog[i].Task == ServiceSettings.LunchSegmentID)
                    {
                        // Lunch-start branch. Only a running lunch is compared with this entry.
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        employee.ClockInServiceCenter = sc;
                        STDataContracts.SegmentTask task2 = null;
                        task2 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                        // A running lunch with the same minute-truncated start at this service
                        // center means the start is already on the server, so the entry gets "0".
                        // A running lunch that differs writes nothing.
                        if (task2 != null && task2.Task.SegmentID.Trim() == Settings.ServiceSettings.LunchSegmentID)
                        {
                            task2.Task.TaskStart = task2.Task.TaskStart.AddSeconds(-task2.Task.TaskStart.Second);
                            if (task2.Task.SegmentID.Trim() == Settings.ServiceSettings.LunchSegmentID && task2.Task.TaskStart == LSTARTTIMEDATE && task2.Task.TaskStartedServiceCenter == sc)
                            {
                                result[i] = "0";
                            }

                        }
                        else
                        {
                            // No lunch running. The record check here passes -2, while the
                            // general, travel and task-start branches pass -1. One match writes
                            // "2"; otherwise a lunch order and task are created and started at the
                            // offline start, and the entry gets "0".
                            int matchingrecords = LaborTimeRecordManager.GetMatchingLaborTimeRecords(LSTARTTIMEDATE, LENDTIMEDATE, -2, employee, ObjOffline_SyncTimeLog[i].Task, co, 1);
                            if (matchingrecords == 1)
                            {
                                result[i] = "2";
                            }
                            else
                            {
                                STDataContracts.ServiceOrder SchLunch = ServiceOrderManager.CreateLunchOrder(co, sc, LSTARTTIMEDATE, employee.EmployeeNo);
                                STDataContracts.Task LunchTask = SOManager.CreateLunchTask(co, sc, SchLunch, employee.EmployeeNo);
                                SOManager.StartTask(employee, LunchTask, LSTARTTIMEDATE, ActualEndTime, SchLunch, co, 0, false, false);
                                result[i] = "0";
                            }


                        }
                    }

                    //sync lunch end

                    if (ObjOffline_SyncTimeLog[i].TaskStatus == "APPROVED" && ObjOffline_SyncTimeLog[i].Task == ServiceSettings.LunchSegmentID)
                    {
                        // Lunch-end branch. Any started task is read, but only a lunch with the
                        // same start and service center is ended.
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        employee.ClockInServiceCenter = sc;
                        STDataContracts.SegmentTask task7 = null;
                        task7 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                        if (task7 != null)
                        {
                            NewSchedule = task7.ServiceOrder;
                            task7.Task.TaskStart = task7.Task.TaskStart.AddSeconds(-task7.Task.TaskStart.Second);
                            if (task7.Task.SegmentID.Trim() == Settings.ServiceSettings.LunchSegmentID && task7.Task.TaskStart == LSTARTTIMEDATE && task7.Task.TaskStartedServiceCenter == sc)
                            {
                                // Ends the lunch with the offline end time and the entry's labour
                                // data. A different started task leaves the slot unset.
                                SOManager.EndTask(employee, task7.Task, ActualEndTime, task7.ServiceOrder, co, sc, approvedfrom, sc, createdBy, ObjOffline_SyncTimeLog[i].LaborData, -1, "0", "");
                                result[i] = "1";
                            }
                        }
                        else
                        {
                            // Nothing is started, so the lunch is added afterwards as a manual
                            // meal task covering the offline start to the offline end.
                            ServiceOrderManager.CreateMealTaskManual(employee, LSTARTTIMEDATE, ActualEndTime, "", sc, co, "", createdBy);
                            result[i] = "1";
                        }
                    }



                    // Approved general segment. The order and its estimated lines are loaded by
                    // the entry's order, segment and converted estimated window before the running
                    // task is checked.
                    if (ObjOffline_SyncTimeLog[i].Task == ServiceSettings.GeneralSegmentID && ObjOffline_SyncTimeLog[i].TaskStatus == "APPROVED")
                    {
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                        NewSchedule = ServiceOrderManager.GetServiceOrder(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc, false, false);
                        TaskCollection = TaskManager.GetSegmentEstimatedlines(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc);
                        STDataContracts.SegmentTask task2 = null;
                        task2 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                        if (task2 != null)
                        {
                            task2.Task.TaskStart = task2.Task.TaskStart.AddSeconds(-task2.Task.TaskStart.Second);
                            // The segment is ended only when the running task is the general
                            // segment started at the same minute at this service center. Any other
                            // started task leaves the result unset.
                            if (task2.Task.SegmentID.Trim() == Settings.ServiceSettings.GeneralSegmentID && task2.Task.TaskStart == LSTARTTIMEDATE && task2.Task.TaskStartedServiceCenter == sc)
                            {

                                SOManager.EndSegment(employee, NewSchedule, co, sc, ActualEndTime, approvedfrom, sc, createdBy, ObjOffline_SyncTimeLog[i].LaborData, 0, "", false);

                                result[i] = "1";
                            }
                        }
                        else
                        {
                            // Nothing is running. A generic task is created on the order and the
                            // labour is booked manually for the offline period, with no travel
                            // miles.
                            STDataContracts.Task GeneralTask = SOManager.CreateGenericTask(NewSchedule, co, sc, employee.EmployeeNo);
                            ServiceOrderManager.AddLaborManual(employee, NewSchedule, GeneralTask, LSTARTTIMEDATE, ActualEndTime, "", sc, co, "", false, 0, createdBy, ObjOffline_SyncTimeLog[i].LaborData, "0");

                            result[i] = "1";
                        }
                    }

                    if (ObjOffline_SyncTimeLog[i].Task == ServiceSettings.TravelSegmentID && ObjOffline_SyncTimeLog[i].TaskStatus == "APPROVED")
                    {
                        // Approved travel. The end miles come from the entry's trip info, or are 0
                        // when it has none.
                        decimal TravelMilesEnd;
                        if (ObjOffline_SyncTimeLog[i].Triinfo != null)
                        {
                            TravelMilesEnd = ObjOffline_SyncTimeLog[i].Triinfo.EstimatedMiles;
                        }
                        else
                        {
                            TravelMilesEnd = 0;
                        }
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        // This path needs trip info. Without it, travel is booked against the job
                        // order even when all three travel flags are set.
                        if (travelDetails.IsTravelinMiles && travelDetails.IsHoursMOS && travelDetails.IsMilesWOS && ObjOffline_SyncTimeLog[i].Triinfo != null)
                        {
                            NewSchedule = ServiceOrderManager.GetServiceOrder(employee, ObjOffline_SyncTimeLog[i].Triinfo.TravelSONumber, ObjOffline_SyncTimeLog[i].Triinfo.TravelSOSNumber, Settings.CurrentContext.GetLocaltime(ObjOffline_SyncTimeLog[i].Triinfo.TravelEstimatedStartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(ObjOffline_SyncTimeLog[i].Triinfo.TravelEstimatedEndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc, false, false);
                        }
                        else
                        {
                            NewSchedule = ServiceOrderManager.GetServiceOrder(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc, false, false);
                        }
                        // The estimated lines are always read from the job order, even when the
                        // travel itself is looked up on the trip's order.
                        TaskCollection = TaskManager.GetSegmentEstimatedlines(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc);
                        STDataContracts.SegmentTask task8 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                        if (task8 != null)
                        {
                            task8.Task.TaskStart = task8.Task.TaskStart.AddSeconds(-task8.Task.TaskStart.Second);
                            // A running travel task with the same start at this service center is
                            // ended through EndTravel, passing the started task's EstimatedMiles
                            // along with TravelMilesEnd.
                            if (task8.Task.SegmentID.Trim() == Settings.ServiceSettings.TravelSegmentID && task8.Task.TaskStart == LSTARTTIMEDATE && task8.Task.TaskStartedServiceCenter == sc)
                            {
                                SOManager.EndTravel(employee, NewSchedule, sc, ActualEndTime, co, approvedfrom, approvedfrom, true, task8.Task.EstimatedMiles, TravelMilesEnd, false, false, createdBy);
                                result[i] = "1";
                            }
                        }
                        else
                        {
                            // Travel details are read again for the entry's company co, which can
                            // differ from the employee company used at the top. Its TravelTaskCode
                            // builds the travel task, and the entry's trip info is attached before
                            // the labour is added with approvedfrom passed in both approval
                            // positions.
                            STDataContracts.TravelDetails travelDetail = ServiceOrderManager.GetTravelDetails(co, employee.ERPDataLang);
                            STDataContracts.Task TravelTask = SOManager.CreateTravelTask(NewSchedule, co, sc, travelDetail.TravelTaskCode, TravelMilesEnd, employee.EmployeeNo);
                            TravelTask.travelinfo = ObjOffline_SyncTimeLog[i].Triinfo;
                            ServiceOrderManager.AddLaborManual(employee, NewSchedule, TravelTask, LSTARTTIMEDATE, ActualEndTime, approvedfrom, sc, co, approvedfrom, true, TravelMilesEnd, createdBy, ObjOffline_SyncTimeLog[i].LaborData, "0");
                            result[i] = "1";
                        }


                    }

                    if (ObjOffline_SyncTimeLog[i].Task == ServiceSettings.GeneralSegmentID && ObjOffline_SyncTimeLog[i].TaskStatus == "WIP")
                    {
                        // Started general segment. Only a running general segment is compared; any
                        // other running task, or none, goes to the else path.
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        STDataContracts.SegmentTask task8 = null;
                        task8 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                        // A matching general segment writes "0". A general segment with a
                        // different start or service center writes nothing.
                        if (task8 != null && task8.Task.SegmentID.Trim() == Settings.ServiceSettings.GeneralSegmentID)
                        {
                            task8.Task.TaskStart = task8.Task.TaskStart.AddSeconds(-task8.Task.TaskStart.Second);
                            if (task8.Task.SegmentID.Trim() == Settings.ServiceSettings.GeneralSegmentID && task8.Task.TaskStart == LSTARTTIMEDATE && task8.Task.TaskStartedServiceCenter == sc)
                            {
                                result[i] = "0";
                            }
                        }
                        else
                        {
                            NewSchedule = ServiceOrderManager.GetServiceOrder(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc, false, false);
                            TaskCollection = TaskManager.GetSegmentEstimatedlines(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc);
                            // One matching record gives "2" and nothing is started. Otherwise
                            // StartSegment begins the segment at the offline start, with the
                            // offline end passed as ActualEndTime, and the entry gets "0".
                            int matchingrecords = LaborTimeRecordManager.GetMatchingLaborTimeRecords(LSTARTTIMEDATE, LENDTIMEDATE, -1, employee, ObjOffline_SyncTimeLog[i].Task, co, 1);
                            if (matchingrecords == 1)
                            {
                                result[i] = "2";
                            }
                            else
                            {
                                SOManager.StartSegment(employee, NewSchedule, co, sc, LSTARTTIMEDATE, ActualEndTime, false, false);
                                result[i] = "0";
                            }
                        }
                    }

                    // (3) when task checked in Travel
                    if (ObjOffline_SyncTimeLog[i].Task == ServiceSettings.TravelSegmentID && ObjOffline_SyncTimeLog[i].TaskStatus == "WIP")
                    {
                        // Started travel. It is checked like the general segment: a running travel
                        // task with the same start and service center writes "0".
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        STDataContracts.SegmentTask task8 = null;
                        task8 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                        if (task8 != null && task8.Task.SegmentID.Trim() == Settings.ServiceSettings.TravelSegmentID)
                        {
                            task8.Task.TaskStart = task8.Task.TaskStart.AddSeconds(-task8.Task.TaskStart.Second);
                            if (task8.Task.SegmentID.Trim() == Settings.ServiceSettings.TravelSegmentID && task8.Task.TaskStart == LSTARTTIMEDATE && task8.Task.TaskStartedServiceCenter == sc)
                            {
                                result[i] = "0";
                            }
                        }
                        else
                        {
                            NewSchedule = ServiceOrderManager.GetServiceOrder(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc, false, false);
                            TaskCollection = TaskManager.GetSegmentEstimatedlines(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc);
                            // One matching record gives "2" and the travel is not started again.
                            int matchingrecords = LaborTimeRecordManager.GetMatchingLaborTimeRecords(LSTARTTIMEDATE, LENDTIMEDATE, -1, employee, ObjOffline_SyncTimeLog[i].Task, co, 1);
                            if (matchingrecords == 1)
                            {
                                result[i] = "2";
                            }
                            else
                            {
                                // The trip's estimated times are converted to local time in place
                                // on the caller's entry before StartTravel receives the trip info.
                                // A trip without info passes null.
                                if (ObjOffline_SyncTimeLog[i].Triinfo != null)
                                {
                                    ObjOffline_SyncTimeLog[i].Triinfo.TravelEstimatedStartTime = Settings.CurrentContext.GetLocaltime(ObjOffline_SyncTimeLog[i].Triinfo.TravelEstimatedStartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                                    ObjOffline_SyncTimeLog[i].Triinfo.TravelEstimatedEndTime = Settings.CurrentContext.GetLocaltime(ObjOffline_SyncTimeLog[i].Triinfo.TravelEstimatedEndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                                }
                                SOManager.StartTravel(employee, NewSchedule, co, sc, LSTARTTIMEDATE, ActualEndTime, null, ObjOffline_SyncTimeLog[i].Triinfo, false, false);
                                result[i] = "0";
                            }
                        }
                    }


                    // (1) When task is completed
                    if (ObjOffline_SyncTimeLog[i].Task != ServiceSettings.GeneralSegmentID && ObjOffline_SyncTimeLog[i].Task != ServiceSettings.LunchSegmentID && ObjOffline_SyncTimeLog[i].Task != ServiceSettings.ClockInOutSegmentID && ObjOffline_SyncTimeLog[i].Task != ServiceSettings.TravelSegmentID && ObjOffline_SyncTimeLog[i].TaskStatus == "APPROVED")
                    {
                        // Completed ordinary task, meaning any Task other than the four configured
                        // segment ids. The order and its estimated lines are loaded first because
                        // the else path picks a line from them.
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        NewSchedule = ServiceOrderManager.GetServiceOrder(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc, false, false);
                        TaskCollection = TaskManager.GetSegmentEstimatedlines(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc);
                        STDataContracts.SegmentTask task21 = null;
                        task21 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                        if (task21 != null)
                        {
                            task21.Task.TaskStart = task21.Task.TaskStart.AddSeconds(-task21.Task.TaskStart.Second);
                            // The running task is ended when it is not the general segment and it
                            // started at the same minute at this service center. It is ended with
                            // the offline end and the entry's labour data.
                            if (task21.Task.SegmentID.Trim() != Settings.ServiceSettings.GeneralSegmentID && task21.Task.TaskStart == LSTARTTIMEDATE && task21.Task.TaskStartedServiceCenter == sc)
                            {
                                SOManager.EndTask(employee, task21.Task, ActualEndTime, task21.ServiceOrder, co, sc, approvedfrom, sc, createdBy, ObjOffline_SyncTimeLog[i].LaborData, -1, "0", "");
                                result[i] = "1";
                            }
                        }
                        else
                        {
                            // Nothing is running, so the labour is booked manually on the
                            // estimated line whose SegmentID equals the entry's Task. When several
                            // lines match, the last one wins.
                            STDataContracts.Task GeneralTask = null;
                            for (int z = 0; z < TaskCollection.Count(); z++)
                            {
                                if (TaskCollection[z].SegmentID == ObjOffline_SyncTimeLog[i].Task)
                                {
                                    GeneralTask = TaskCollection[z];
                                }
                            }
                            ServiceOrderManager.AddLaborManual(employee, NewSchedule, GeneralTask, LSTARTTIMEDATE, ActualEndTime, "", sc, co, "", false, 0, createdBy, ObjOffline_SyncTimeLog[i].LaborData, "0");
                            result[i] = "1";
                        }
                    }

                    // (2) When task started
                    if (ObjOffline_SyncTimeLog[i].Task != ServiceSettings.GeneralSegmentID && ObjOffline_SyncTimeLog[i].Task != ServiceSettings.LunchSegmentID && ObjOffline_SyncTimeLog[i].Task != ServiceSettings.ClockInOutSegmentID && ObjOffline_SyncTimeLog[i].Task != ServiceSettings.TravelSegmentID && ObjOffline_SyncTimeLog[i].TaskStatus == "WIP")
                    {
                        // Started ordinary task. A running task is compared only when it is not
                        // the general, lunch or clock segment.
                        Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        STDataContracts.SegmentTask task22 = null;
                        task22 = ServiceOrderManager.GetStartedSegmentTask(employee, co, sc, false, false);
                        if (task22 != null && task22.Task.SegmentID.Trim() != ServiceSettings.GeneralSegmentID && task22.Task.SegmentID.Trim() != ServiceSettings.LunchSegmentID && task22.Task.SegmentID.Trim() != ServiceSettings.ClockInOutSegmentID)
                        {
                            task22.Task.TaskStart = task22.Task.TaskStart.AddSeconds(-task22.Task.TaskStart.Second);
                            if (task22.Task.SegmentID.Trim() != ServiceSettings.GeneralSegmentID && task22.Task.SegmentID.Trim() != ServiceSettings.LunchSegmentID && task22.Task.SegmentID.Trim() != ServiceSettings.ClockInOutSegmentID && task22.Task.TaskStart == LSTARTTIMEDATE && task22.Task.TaskStartedServiceCenter == sc)
                            {
                                // A running task that started at the same minute here means the
                                // start is already on the server.
                                result[i] = "0";
                            }
                        }
                        else
                        {
                            NewSchedule = ServiceOrderManager.GetServiceOrder(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc, false, false);
                            TaskCollection = TaskManager.GetSegmentEstimatedlines(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc);
                            int tskindx = 0;
                            ServiceOrderDAL SOrderDAL = new ServiceOrderDAL();
                            // When the entry's task does not exist on the order for this employee,
                            // a generic task is created and becomes the only candidate. The index
                            // search below then finds no match and stays at position 0.
                            if (!SOrderDAL.GetIsTaskExists(co, NewSchedule.ServiceOrderNo, NewSchedule.ServiceOrderSegmentNo, ObjOffline_SyncTimeLog[i].Task, "", employee.EmployeeNo))
                            {
                                STDataContracts.Task GeneralTask = SOManager.CreateGenericTask(NewSchedule, co, sc, employee.EmployeeNo);
                                TaskCollection = new STDataContracts.Task[1];
                                TaskCollection[0] = GeneralTask;
                            }

                            // Picks the last line whose SegmentID equals the entry's task, and
                            // tskindx stays 0 when none matches. For example, lines with segment
                            // ids A, B, B and task B give index 2.
                            for (int j = 0; j < TaskCollection.Count(); j++)
                            {
                                    if (TaskCollection[j].SegmentID == task)
                                         {
                                             tskindx = j;
                                         }
                            
                            }
                            // The chosen line's end is set to the converted literal date before
                            // StartTask receives it.
                            TaskCollection[tskindx].TaskEnd = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime("1/1/1900"), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                            // One matching record skips the start but still reports "0", while the
                            // general and travel branches report "2" in that case.
                            int matchingrecords = LaborTimeRecordManager.GetMatchingLaborTimeRecords(LSTARTTIMEDATE, LENDTIMEDATE, -1, employee, ObjOffline_SyncTimeLog[i].Task, co, 1);
                            if (matchingrecords == 1)
                            {
                                result[i] = "0";
                            }
                            else
                            {
                                SOManager.StartTask(employee, TaskCollection[tskindx], LSTARTTIMEDATE, ActualEndTime, NewSchedule, co, 0, false, false);
                                result[i] = "0";
                            }
   
                        }
                    }
                    //Sync Fore-man Actions 
                    if (ObjOffline_SyncTimeLog[i].Task == "-100")
                    {
                        // Action code "-100" from a foreman. "Unactioned" calls UpdateSOSStatus
                        // with false and "Completed" calls it with true. Neither writes a result,
                        // so the slot stays null.
                        if (ObjOffline_SyncTimeLog[i].TaskStatus.ToString() == "Unactioned" || ObjOffline_SyncTimeLog[i].TaskStatus.ToString() == "Completed")
                        {
                            if (ObjOffline_SyncTimeLog[i].TaskStatus == "Unactioned")
                            {
                                ServiceOrderManager.UpdateSOSStatus(co, so, sos, false, ObjEmp.EmployeeNo, ObjEmp.EmployeeForeman, ObjEmp.EmployeeName, ObjEmp.CultureID, ObjEmp.ERPDataLang, "", true);
                            }
                            else
                            {
                                ServiceOrderManager.UpdateSOSStatus(co, so, sos, true, ObjEmp.EmployeeNo, ObjEmp.EmployeeForeman, ObjEmp.EmployeeName, ObjEmp.CultureID, ObjEmp.ERPDataLang, "", true);
                            }

                        }
                    }
                    //Sync Tech Accept/Reject/Start/Stop Actions
                    if (ObjOffline_SyncTimeLog[i].Task == "-100")
                    {
                        // Technician actions on the same "-100" code. The order is loaded by the
                        // entry's numbers and window, the status is mapped to the EmployeeAction
                        // of the same name and saved, and each of the four statuses gives "1". The
                        // match is case-sensitive.
                        if (ObjOffline_SyncTimeLog[i].TaskStatus == "Accepted" || ObjOffline_SyncTimeLog[i].TaskStatus == "Rejected" || ObjOffline_SyncTimeLog[i].TaskStatus == "Started" || ObjOffline_SyncTimeLog[i].TaskStatus == "Stopped")
                        {
                            NewSchedule = ServiceOrderManager.GetServiceOrder(employee, so, sos, Settings.CurrentContext.GetLocaltime(estime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), Settings.CurrentContext.GetLocaltime(eetime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone), co, sc, false, false);
                            Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                            switch (ObjOffline_SyncTimeLog[i].TaskStatus)
                            {
                                case "Accepted":
                                    NewSchedule.Action = STDataContracts.EmployeeAction.Accepted;
                                    break;
                                case "Rejected":
                                    NewSchedule.Action = STDataContracts.EmployeeAction.Rejected;
                                    break;
                                case "Started":
                                    NewSchedule.Action = STDataContracts.EmployeeAction.Started;
                                    break;
                                case "Stopped":
                                    NewSchedule.Action = STDataContracts.EmployeeAction.Stopped;
                                    break;
                            }
                            ServiceOrderManager.SaveEmployeeAction(employee, NewSchedule);
                            result[i] = "1";

                        }

                    }

                    // Reached only when the entry finished without an exception, so a failing
                    // entry gets a start line and an exception line but no end line.
                    if (isClassLogEnabled)
                    {
                        LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
                catch (Exception ex)
                {
                    // Builds the parameter text when logging was off, so the exception entry
                    // always carries it. Exceptions are logged whatever the logging setting is.
                    if (parameters == string.Empty)
                    {
                        parameters = "Parameters -" + "approvedfrom" + approvedfrom + System.Environment.NewLine + "CreatedBy" + createdBy;
                    }
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters,"", ex.Message, ex.StackTrace);
                    // A message containing either of these markers rethrows out of the loop, which
                    // ends the batch and gives the caller no result array. Any other failure
                    // writes "1" for the entry and moves on to the next one.
                    if (ex.Message.Contains("GenericBDEError"))
                    {
                        throw;
                    }
                    if (ex.Message.Contains("RECORD_DELETED"))
                    {
                        throw;
                    }
                    result[i] = "1";
                }

            }

            // Slots that no branch wrote stay null, so callers must expect null next to "0", "1"
            // and "2".
            return result;

        }

        /// <summary>
        /// Builds the package in a fixed order. The order-related data loads only when SyncAll is
        /// 0; after it come the sign-off template, service center details, labour records and task
        /// masters. With any other SyncAll value the order block is skipped and its lists stay
        /// unset. Any exception is logged and rethrown.
        /// </summary>
        public OfflineServiceOrderTaskList GetAllDataOffline(Employee ObjEmp, string Company, int SyncAll, string SOS, string ErpCultureID, bool IsTemplateRequired, string signOffReportLogoPath)
        {
            // For LogUtility
            string methodName = className + "." + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;

            // One DAL instance serves the other-info, template and address queries.
            ServiceOrderDAL ObjSOrderDAL = new ServiceOrderDAL();
            // Wraps the single company in a list, because the equipment history calls take one.
            List<string> comp = new List<string>();
            comp.Add(Company);
            OfflineServiceOrderTaskList Data = new OfflineServiceOrderTaskList();
            EquipmentManager EquipmentManager = new EquipmentManager();
            MeterReading meterdata = null;
            STDataContracts.Task[] TaskCollection = null;
            LaborTask[] Labortask = null;
            ServiceOrderParts[] Parts = null;
            Others[] Others = null;
            InventoryByWarehouse[] PartsWarehouse;
            InventoryByWarehouse[] PartsLocation;
            EquipmentInfo EquipmentInfoItem;
            List<WarrantyInfo> WarrantyInfos = new List<WarrantyInfo>();
            ServiceOrderHistorySegment SoHisInfoSegments = new ServiceOrderHistorySegment();
            List<ServiceOrderHeader> SoHistoryHeader = new List<ServiceOrderHeader>();
            ServiceTextEntity ServiceText = new ServiceTextEntity();
            STDataContracts.ServiceOrder[] segments;
            // These defaults apply only when SyncAll is not 0. In that case the order block never
            // runs, and the labour switch, the only one read outside it, stays off.
            bool offlinedownloadsegmentOtherLines = true;
            bool offlinedownloadsegmentParts = true;
            bool offlinedownloadpartsInventory = false;
            bool offlinedownloadsegmentDebrief = true;
            bool offlinedownloadequipmentDetails = true;
            bool offlinedownloadequipmentMeterReading = true;
            bool offlinedownloadequipmentWarrantyInfo = true;
            bool offlinedownloadequipmentServiceHistory = false;
            bool offlineDownloadManageLabor = false;
            bool offlineDownloadImages = false;
            bool offlineDownloadVideos = false;
            bool offlineDownloadDocuments = false;
            bool offlineDownloadSignOffReports = false;
            int offlineDownloadManageLaborDays = 0;
            int equipmentServiceHistoryOrderCount = 10;
            string partInventoryWarehouse = "DefaultWarehouse";
            try
            {
                bool isClassLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmp.EmployeeNo);
                if (isClassLogEnabled)
                {
                    parameters = "Parameters - " + "Company: " + Company + " ,SyncAll:" + SyncAll + ",ErpCultureID :" + ErpCultureID + ",IsTemplateRequired:" + IsTemplateRequired;
                    LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // With SyncAll 0, every download switch, the labour day count, the history order
                // count and the inventory warehouse choice are read from the application
                // configuration, overriding the defaults above.
                if (SyncAll == 0)
                {
                    if (isClassLogEnabled)
                    {
                        LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "Settings -- Start", "", "");
                    }
                    var settings = ApplicationParameters.Instance.AppConfigs;
                    offlinedownloadsegmentOtherLines = Convert.ToBoolean(settings.OfflineDownloadSegmentOtherLines);
                    offlinedownloadsegmentParts = Convert.ToBoolean(settings.OfflineDownloadSegmentParts);
                    offlinedownloadpartsInventory = Convert.ToBoolean(settings.OfflineDownloadPartsInventory);
                    offlinedownloadsegmentDebrief = Convert.ToBoolean(settings.OfflineDownloadSegmentDebrief);
                    offlinedownloadequipmentDetails = Convert.ToBoolean(settings.OfflineDownloadEquipmentDetails);
                    offlinedownloadequipmentMeterReading = Convert.ToBoolean(settings.OfflineDownloadEquipmentMeterReading);
                    offlinedownloadequipmentWarrantyInfo = Convert.ToBoolean(settings.OfflineDownloadEquipmentWarrantyInfo);
                    offlinedownloadequipmentServiceHistory = Convert.ToBoolean(settings.OfflineDownloadEquipmentServiceHistory);
                    offlineDownloadManageLabor = Convert.ToBoolean(settings.OfflineDownloadManageLabor);
                    offlineDownloadImages = Convert.ToBoolean(settings.OfflineDownloadImages);
                    offlineDownloadVideos = Convert.ToBoolean(settings.OfflineDownloadVideos);
                    offlineDownloadDocuments = Convert.ToBoolean(settings.OfflineDownloadDocuments);
                    offlineDownloadSignOffReports = Convert.ToBoolean(settings.OfflineDownloadSignOffReports);
                    offlineDownloadManageLaborDays = Convert.ToInt32(settings.ManageLaborDaysForOfflineDownload);
                    equipmentServiceHistoryOrderCount = Convert.ToInt32(settings.EquipmentServiceHistoryOrderCountForOfflineDownload);
                    partInventoryWarehouse = settings.PartInventoryWarehouseForOfflineDownload;
                    if (isClassLogEnabled)
                    {
                        LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "Settings -- End", "", "");
                    }
                    STDataContracts.ServiceOrder[] ServiceOrders = null;
                    // Order selection. An explicit SOS fetches only that segment's orders.
                    // Otherwise the assigned orders are fetched in pages, inside a date window
                    // when one is configured.
                    if (!string.IsNullOrEmpty(SOS))
                    {
                        ServiceOrders = ServiceOrderManager.GetSOSSegments(Company, SOS, ObjEmp, ObjEmp.ServiceCenter, false, false);
                    }
                    else if (!string.IsNullOrEmpty(settings.AssignedOrderDateRangeForOfflineDownload))
                    {
                        if (isClassLogEnabled)
                        {
                            LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "AssignedOrder DateRange -- ", "", "");
                        }
                        // The setting holds days back and days forward separated by '|'. With
                        // "7|14" the window runs from midnight seven local days ago to 23:59:59
                        // fourteen days ahead. A missing second part raises
                        // IndexOutOfRangeException, which the first catch rethrows unchanged.
                        string[] AssignedOrderDateRange = settings.AssignedOrderDateRangeForOfflineDownload.Split('|');
                        DateTime today = Settings.CurrentContext.GetLocaltime(DateTime.UtcNow, ObjEmp.EmployeeNo, Company, ObjEmp.ServiceCenter, ObjEmp.EmployeeTimeZone);
                        DateTime dateFrom = today.AddDays(-1 * Convert.ToInt32(AssignedOrderDateRange[0]));
                        DateTime dateTo = today.AddDays(Convert.ToInt32(AssignedOrderDateRange[1]));
                        dateFrom = new DateTime(dateFrom.Year, dateFrom.Month, dateFrom.Day, 0, 0, 0);
                        dateTo = new DateTime(dateTo.Year, dateTo.Month, dateTo.Day, 23, 59, 59);
                        if (isClassLogEnabled)
                        {
                            LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "GetPagedAssignedServiceOrdersOffline, start date:" + dateFrom.ToString() + ", end date:" + dateTo.ToString() + " -- Start", "", "");
                        }
                        // Sorted by order number descending. The paging values are passed as
                        // literals.
                        ServiceOrders = ServiceOrderManager.GetPagedAssignedServiceOrdersOffline(ObjEmp, Company, ObjEmp.ServiceCenter, dateFrom, dateTo, null, 0, 10, "ServiceOrderNo Desc", "");
                        if (isClassLogEnabled)
                        {
                            LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "GetPagedAssignedServiceOrdersOffline-- END", "", "");
                        }
                    }
                    else
                    {
                        if (isClassLogEnabled)
                        { 
                            LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "GetPagedAssignedServiceOrdersOffline -- Start", "", "");
                        }
                        // No date window is configured, so the same paged call runs without dates.
                        ServiceOrders = ServiceOrderManager.GetPagedAssignedServiceOrdersOffline(ObjEmp, Company, ObjEmp.ServiceCenter, null, null, null, 0, 10, "ServiceOrderNo Desc", "");
                        if (isClassLogEnabled)
                        {
                            LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "GetPagedAssignedServiceOrdersOffline -- END", "", "");
                        }
                    }
                    if (isClassLogEnabled)
                    {
                        LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "GetPagedAssignedServiceOrdersOffline -- END", "", "");
                    }
                    Data.ServiceOrders = ServiceOrders;
                    // The lists are created only when orders came back. With null orders they stay
                    // null, and only the template, address, labour and task-master parts can fill
                    // the package.
                    if (Data.ServiceOrders != null)
                    {
                        Data.Tasks = new List<STDataContracts.Task>();
                        Data.Parts = new List<ServiceOrderParts>();
                        Data.EquipmentInfoData = new List<EquipmentInfo>();
                        Data.PartsLocation = new List<InventoryByWarehouse>();
                        Data.PartsWarehouse = new List<InventoryByWarehouse>();
                        Data.ServiceTextEntities = new List<ServiceTextEntity>();
                        Data.MeterReadingInfo = new List<MeterReading>();
                        Data.WarrantyDetails = new List<WarrantyInfo>();
                        Data.ServiceOrderHistory = new List<ServiceOrderHeader>();
                        Data.ObjServiceOrderHistorySegment = new List<ServiceOrderHistorySegment>();
                        Data.FileDetails = new List<FilesUserData>();
                        Data.Others = new List<Others>();
                        Data.LaborTasks = new List<LaborTask>();
                        Data.ManageLabors = new List<LaborTimeRecord>();
                        Data.TaskMasters = new List<TaskCodesMaster>();
                        Data.ServiceOrderInfo = new List<ServiceOrderOtherInfo>();

                        // Estimated task lines are fetched for every returned row. An order that
                        // appears twice adds its lines twice, while the per-segment data below
                        // uses the distinct set.
                        for (int i = 0; i < Data.ServiceOrders.Count(); i++)
                        {
                            TaskCollection = TaskManager.GetSegmentEstimatedlines(ObjEmp, Data.ServiceOrders[i].ServiceOrderNo, Data.ServiceOrders[i].ServiceOrderSegmentNo, Data.ServiceOrders[i].EstimatedStartTime,
                                                                              Data.ServiceOrders[i].EstimatedEndTime, Company, Data.ServiceOrders[i].ServiceCenter);
                            if (TaskCollection != null && TaskCollection.Count() > 0)
                            {
                                Data.Tasks.AddRange(TaskCollection.ToList());
                            }
                        }
                        segments = Data.ServiceOrders;

                        // Anonymous types compare by value, so Distinct drops rows with the same
                        // order, segment and unit. Each remaining triple is queried once below.
                        var soSegNumbers = segments.Select(x => new
                            {
                                SONumber = x.ServiceOrderNo,
                                SegmentNo = x.ServiceOrderSegmentNo,
                                UnitNo = x.UnitNo
                            }).Distinct().ToArray();
                        for (int i = 0; i < soSegNumbers.Count(); i++)
                        {
                            if (soSegNumbers != null && soSegNumbers.Length > 0)
                            {
                                // Only the first row of the first table is read. A missing table
                                // raises IndexOutOfRangeException inside DataTableCollection,
                                // which the first catch turns into a database-fetch error.
                                DataSet dsServiceOrderOtherInfo = ObjSOrderDAL.GetServiceOrderOtherInfo(Company, soSegNumbers[i].SONumber, soSegNumbers[i].SegmentNo, ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                                if (dsServiceOrderOtherInfo != null && dsServiceOrderOtherInfo.Tables != null && dsServiceOrderOtherInfo.Tables[0].Rows.Count > 0)
                                {
                                    ServiceOrderOtherInfo info = new ServiceOrderOtherInfo();
                                    info.SONumber = Convert.ToString(dsServiceOrderOtherInfo.Tables[0].Rows[0]["SO"]);
                                    info.SOSNumber = Convert.ToString(dsServiceOrderOtherInfo.Tables[0].Rows[0]["SOSNumber"]);
                                    info.CustomerPO = Convert.ToString(dsServiceOrderOtherInfo.Tables[0].Rows[0]["CustomerPO"]);
                                    info.CustomerReferenceNo = Convert.ToString(dsServiceOrderOtherInfo.Tables[0].Rows[0]["CustomerReferenceNo"]);
                                    Data.ServiceOrderInfo.Add(info);
                                }
                                // Labour tasks are fetched for every segment whatever the download
                                // switches say.
                                Labortask = TaskManager.GetTaskFromLaborEntry(Company, soSegNumbers[i].SONumber, soSegNumbers[i].SegmentNo, ObjEmp.EmployeeNo, ObjEmp.ServiceCenter, ObjEmp.ERPDataLang);
                                if (Labortask != null && Labortask.Count() > 0)
                                {
                                    Data.LaborTasks.AddRange(Labortask.ToList());
                                }
                                if(offlinedownloadequipmentDetails)
                                {
                                    // The segment number goes through Convert.ToInt32, so a
                                    // non-numeric segment throws and ends the whole download.
                                    EquipmentInfoItem = EquipmentManager.GetEquipmentDetails(soSegNumbers[i].UnitNo, Company, soSegNumbers[i].SONumber, Convert.ToInt32(soSegNumbers[i].SegmentNo), ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                                    if(EquipmentInfoItem != null)
                                    {
                                        Data.EquipmentInfoData.Add(EquipmentInfoItem);
                                    }
                                }
                                if (offlinedownloadsegmentDebrief)
                                {
                                    ServiceText = ServiceTextManager.GetMiscellaneousDetailsFromBDE(Company, soSegNumbers[i].SONumber.ToString().Trim(), soSegNumbers[i].SegmentNo.ToString().Trim(), Convert.ToString(ErpCultureID), ObjEmp.EmployeeNo);
                                    if (ServiceText != null)
                                    {
                                        Data.ServiceTextEntities.Add(ServiceText);
                                    }
                                }
                                if (offlinedownloadequipmentMeterReading)
                                {
                                    // A reading with SegNo 0 counts as empty and is not added.
                                    meterdata = EquipmentManager.GetMeterReading(Company, soSegNumbers[i].SONumber.ToString(), Convert.ToInt32(soSegNumbers[i].SegmentNo), ObjEmp.EmployeeNo);
                                    if (meterdata != null && meterdata.SegNo != 0)
                                    {
                                        Data.MeterReadingInfo.Add(meterdata);
                                    }
                                }
                                if(offlinedownloadsegmentParts)
                                {
                                    Parts = PartManager.GetServiceOrderParts(Company, soSegNumbers[i].SONumber.Trim(), soSegNumbers[i].SegmentNo.Trim(), ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                                    if (Parts != null && Parts.Count() > 0)
                                    {
                                        Data.Parts.AddRange(Parts.ToList());
                                    }
                                }
                                if(offlinedownloadsegmentOtherLines)
                                {
                                    Others = OthersManager.GetOthers(Company, soSegNumbers[i].SONumber.Trim(), soSegNumbers[i].SegmentNo.Trim(), ObjEmp.ERPDataLang);
                                    if (Others != null && Others.Count() > 0)
                                    {
                                        Data.Others.AddRange(Others.ToList());
                                    }
                                }
                                if (offlineDownloadImages)
                                {
                                    // Images, videos, documents and sign-off files come from the
                                    // same call with different category strings, and all of them
                                    // go into FileDetails.
                                    DocumentControl doc1 = new DocumentControl();
                                    var ImagesDetailsItems = doc1.GetFilesDetails(Company, soSegNumbers[i].SONumber.Trim(), soSegNumbers[i].SegmentNo.Trim(), soSegNumbers[i].UnitNo.Trim(), false, "images", ObjEmp.EmployeeNo);
                                    if (ImagesDetailsItems != null && ImagesDetailsItems.Count() > 0)
                                    {
                                        Data.FileDetails.AddRange(ImagesDetailsItems);
                                    }
                                }
                                if (offlineDownloadVideos)
                                {
                                    DocumentControl doc1 = new DocumentControl();
                                    var VideosDetailsItems = doc1.GetFilesDetails(Company, soSegNumbers[i].SONumber.Trim(), soSegNumbers[i].SegmentNo.Trim(), soSegNumbers[i].UnitNo.Trim(), false, "videos", ObjEmp.EmployeeNo);
                                    if (VideosDetailsItems != null && VideosDetailsItems.Count() > 0)
                                    {
                                        Data.FileDetails.AddRange(VideosDetailsItems);
                                    }
                                }
                                if (offlineDownloadDocuments)
                                {
                                    DocumentControl doc1 = new DocumentControl();
                                    var OthersDetailsItems = doc1.GetFilesDetails(Company, soSegNumbers[i].SONumber.Trim(), soSegNumbers[i].SegmentNo.Trim(), soSegNumbers[i].UnitNo.Trim(), false, "others", ObjEmp.EmployeeNo);
                                    if (OthersDetailsItems != null && OthersDetailsItems.Count() > 0)
                                    {
                                        Data.FileDetails.AddRange(OthersDetailsItems);
                                    }
                                }
                                if (offlineDownloadSignOffReports)
                                {
                                    DocumentControl doc1 = new DocumentControl();
                                    var SignOffDetailsItems = doc1.GetFilesDetails(Company, soSegNumbers[i].SONumber.Trim(), soSegNumbers[i].SegmentNo.Trim(), soSegNumbers[i].UnitNo.Trim(), false, "signoff", ObjEmp.EmployeeNo);
                                    if (SignOffDetailsItems != null && SignOffDetailsItems.Count() > 0)
                                    {
                                        Data.FileDetails.AddRange(SignOffDetailsItems);
                                    }
                                }
                            }
                        }

                        // Inventory is looked up once per distinct part code across all downloaded
                        // parts, so it finds nothing unless the parts switch filled Data.Parts.
                        if (offlinedownloadpartsInventory)
                        {
                            var uniqueParts = Data.Parts.Select(x => new
                            {
                                PartNo = x.PartCode
                            }).Distinct().ToArray();
                            for (int j = 0; j < uniqueParts.Count(); j++)
                            {
                                string warehouse = "";
                                // The setting "DefaultWarehouse", in any letter case, uses the
                                // employee's service center as the warehouse. Any other setting
                                // passes an empty warehouse string.
                                if (partInventoryWarehouse.ToLower() == "defaultwarehouse")
                                {
                                    warehouse = ObjEmp.ServiceCenter;
                                }
                                // Single quotes in part codes are doubled before the lookup, so
                                // O'RING is passed as O''RING.
                                PartsWarehouse = PartManager.GetInventoryByWarehouse(Company, uniqueParts[j].PartNo.Replace("'", "''"), warehouse, ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                                if (PartsWarehouse != null && PartsWarehouse.Length > 0)
                                {
                                    Data.PartsWarehouse.AddRange(PartsWarehouse.ToList());
                                }
                            }
                            // Each warehouse row found is expanded into its locations, so
                            // locations are fetched only for parts that returned warehouse rows.
                            for (int l = 0; l < Data.PartsWarehouse.Count(); l++)
                            {
                                PartsLocation = PartManager.GetInventoryByWarehouseLocation(Company, Data.PartsWarehouse[l].PartCode.Replace("'", "''"), Data.PartsWarehouse[l].WarehouseCode, ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                                if (PartsLocation != null && PartsLocation.Length > 0)
                                {
                                    Data.PartsLocation.AddRange(PartsLocation.ToList());
                                }
                            }
                        }

                        // History runs over distinct unit numbers, while warranty uses its own
                        // distinct order-segment-unit list built below.
                        if (offlinedownloadequipmentServiceHistory || offlinedownloadequipmentWarrantyInfo)
                        {
                            var shUnitNumbers = Data.ServiceOrders.Select(x => new
                            {
                                UnitNo = x.UnitNo
                            }).Distinct().ToArray();
                            for (int i = 0; i < shUnitNumbers.Count(); i++)
                            {
                                // Units with a null or empty number are skipped for history.
                                if (shUnitNumbers[i].UnitNo != null && shUnitNumbers[i].UnitNo != "")
                                {
                                    if (offlinedownloadequipmentServiceHistory)
                                    {
                                        // Passes 1 and equipmentServiceHistoryOrderCount with
                                        // "OrderDate" and "DESC". The lines of each returned
                                        // historical segment are then fetched, passing 1 and
                                        // 10000.
                                        SoHistoryHeader = EquipmentManager.GetEquipmentServiceOrders(shUnitNumbers[i].UnitNo, 1, equipmentServiceHistoryOrderCount, "OrderDate", "DESC", "", "", "", "", comp, ObjEmp);
                                        if (SoHistoryHeader != null && SoHistoryHeader.Count > 0)
                                        {
                                            Data.ServiceOrderHistory.AddRange(SoHistoryHeader.ToList());
                                            for (int j = 0; j < SoHistoryHeader.Count; j++)
                                            {
                                                SoHisInfoSegments = EquipmentManager.GetServiceOrderHistoryLines(SoHistoryHeader[j].ServiceOrder.ToString(), Convert.ToInt32(SoHistoryHeader[j].ServiceOrderSegment), 1, 10000, "", "", "", "", "", comp, ObjEmp.EmployeeNo, ObjEmp);
                                                if (SoHisInfoSegments != null)
                                                {
                                                    Data.ObjServiceOrderHistorySegment.Add(SoHisInfoSegments);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (offlinedownloadequipmentWarrantyInfo)
                            {
                                var warSoSegNumbers = segments.Select(x => new
                                {
                                    SONumber = x.ServiceOrderNo,
                                    SegmentNo = x.ServiceOrderSegmentNo,
                                    UnitNo = x.UnitNo
                                }).Distinct().ToArray();
                                for (int i = 0; i < warSoSegNumbers.Count(); i++)
                                {
                                    if (warSoSegNumbers != null)
                                    {
                                        WarrantyInfos = EquipmentManager.GetWarrantyInfo(warSoSegNumbers[i].UnitNo, Company, warSoSegNumbers[i].SONumber.ToString(), Convert.ToInt32(warSoSegNumbers[i].SegmentNo), ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                                        if (WarrantyInfos != null && WarrantyInfos.Count > 0)
                                        {
                                            Data.WarrantyDetails.AddRange(WarrantyInfos.ToList());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Tries a dealer-specific template first, named from the dealer code in lower
                // case, so code ABC looks up signoffTemplate_abc. It falls back to
                // signoffTemplate_default when that returns null or empty.
                if (IsTemplateRequired)
                {
                    var dealerCode = ApplicationParameters.Instance.AppConfigs.DealerCode;
                    var template = ObjSOrderDAL.getSignoffTemplate("signoffTemplate_" + dealerCode.ToLower(), ObjEmp.CultureID, ObjEmp.EmployeeNo);
                    if (string.IsNullOrEmpty(template))
                    {
                        template = ObjSOrderDAL.getSignoffTemplate("signoffTemplate_default", ObjEmp.CultureID, ObjEmp.EmployeeNo);
                    }
                    Data.SignoffTemplate = template;
                }

                // Service center details are filled only when the address query returns at least
                // one row. The name comes from the service center parameters keyed by company plus
                // the trimmed service center.
                DataSet dsAddress = ObjSOrderDAL.getSCAddressDetails(ObjEmp.ServiceCenter, ObjEmp.Company, ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                if (dsAddress != null && dsAddress.Tables.Count > 0 && dsAddress.Tables[0].Rows.Count > 0)
                {
                    ServiceCenterDetails ServiceCenterDetails = new ServiceCenterDetails();
                    ServiceCenterDetails.Code = ObjEmp.ServiceCenter.Trim();
                    ServiceCenterDetails.Name = Common.ServiceSettingsManager.GetServiceCenterParameteresByKey(ObjEmp.Company + ObjEmp.ServiceCenter.Trim()).ServiceCenterName;
                    ServiceCenterDetails.Address = Convert.ToString(dsAddress.Tables[0].Rows[0]["SCAddress"]);
                    ServiceCenterDetails.Contact = Convert.ToString(dsAddress.Tables[0].Rows[0]["SCContact"]);
                    // The logo is embedded as Base64 only when the file exists. Otherwise
                    // SignOffReportLogoData is left unset.
                    if (File.Exists(signOffReportLogoPath))
                    {
                        ServiceCenterDetails.SignOffReportLogoData = Convert.ToBase64String(File.ReadAllBytes(signOffReportLogoPath));
                    }
                    Data.serviceCenterDetails = ServiceCenterDetails;
                }

                // Covers offlineDownloadManageLaborDays + 1 days. With 3, each day from three days
                // ago through today is requested in turn, and the current local time is passed
                // with each one.
                if (offlineDownloadManageLabor)
                {
                    DateTime today = Settings.CurrentContext.GetLocaltime(DateTime.UtcNow, ObjEmp.EmployeeNo, Company, ObjEmp.ServiceCenter, ObjEmp.EmployeeTimeZone);
                    DateTime currentDate = new DateTime(today.Year, today.Month, today.Day);
                    DateTime dateFrom = currentDate.AddDays(-1 * offlineDownloadManageLaborDays);
                    for (int j = 0; j <= offlineDownloadManageLaborDays; j++)
                    {
                        List<LaborTimeRecord> laborRecords = ServiceOrderManager.GetLaborRecordsWithStartedTasks(ObjEmp, Company, ObjEmp.ServiceCenter, today, dateFrom.AddDays(j));
                        if (laborRecords != null && laborRecords.Count > 0)
                        {
                            Data.ManageLabors.AddRange(laborRecords);
                        }
                    }
                }

                // The task masters are sent whether or not orders came with them.
                Data.TaskMasters = Data.TaskMasters ?? new List<TaskCodesMaster>();
                string travelTaskCode = string.Empty;
                // A null travel-details result leaves travelTaskCode empty, so no travel master is
                // added.
                STDataContracts.TravelDetails travelDetails = ServiceOrderManager.GetTravelDetails(Company, ObjEmp.ERPDataLang);
                if (travelDetails != null)
                {
                    travelTaskCode = travelDetails.TravelTaskCode;
                }
                // The general task code comes from the company's settings. An empty code adds no
                // general master.
                string generalTaskCode = ApplicationParameters.Instance.CompanySettings[Company].GeneralTaskCode;
                if (!string.IsNullOrEmpty(generalTaskCode))
                {
                    pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] tskmastercode = TaskManager.getTaskFromeXtendByCode(Company, generalTaskCode, ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                    // A single result is taken as it is. Several results are narrowed to the first
                    // whose TaskCode equals the configured code exactly, with case counting. No
                    // result leaves the masters unchanged.
                    if (tskmastercode != null && tskmastercode.Count() == 1)
                    {
                        // The general master is tagged with SegmentID -1, and the travel master
                        // below gets -5.
                        tskmastercode[0].SegmentID = -1;
                        Data.TaskMasters.Add(tskmastercode[0]);
                    }
                    else if (tskmastercode != null && tskmastercode.Count() > 1)
                    {
                        STDataContracts.TaskCodesMaster genTaskCodeDetails = tskmastercode.Where(tsk => tsk.TaskCode.Equals(generalTaskCode)).FirstOrDefault();
                        if (genTaskCodeDetails != null)
                        {
                            genTaskCodeDetails.SegmentID = -1;
                            Data.TaskMasters.Add(genTaskCodeDetails);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(travelTaskCode))
                {
                    if (isClassLogEnabled)
                    {
                        LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", travelTaskCode, "", "");
                    }
                    pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] tskmastercode = TaskManager.getTaskFromeXtendByCode(Company, travelTaskCode, ObjEmp.EmployeeNo, ObjEmp.ERPDataLang);
                    if (isClassLogEnabled)
                    {
                        LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_OTHERINFO, "", "task count:" + (tskmastercode != null ? tskmastercode.Length.ToString() : "0"), "", "");
                    }
                    // Same selection as for the general code: one result is taken as it is, and
                    // several are narrowed to an exact TaskCode match.
                    if (tskmastercode != null && tskmastercode.Count() == 1)
                    {
                        tskmastercode[0].SegmentID = -5;
                        Data.TaskMasters.Add(tskmastercode[0]);
                    }
                    else if (tskmastercode != null && tskmastercode.Count() > 1)
                    {
                        STDataContracts.TaskCodesMaster travelTaskCodeDetails = tskmastercode.Where(tsk => tsk.TaskCode.Equals(travelTaskCode)).FirstOrDefault();
                        if (travelTaskCodeDetails != null)
                        {
                            travelTaskCodeDetails.SegmentID = -5;
                            Data.TaskMasters.Add(travelTaskCodeDetails);
                        }
                    }
                }
                if (isClassLogEnabled)
                {
                    LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // An IndexOutOfRangeException raised inside DataTableCollection's indexer, meaning
                // a missing result table, is logged and replaced by a plain Exception with a fixed
                // message that drops the original. Any other index error is rethrown unchanged.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "Company: " + Company + " ,SyncAll:" + SyncAll + ",ErpCultureID :" + ErpCultureID + ",IsTemplateRequired:" + IsTemplateRequired;
                }
                LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters,"", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item")) {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                // Every other failure is logged with the built parameter text and rethrown, so no
                // partial package reaches the caller.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "Company: " + Company + " ,SyncAll:" + SyncAll + ",ErpCultureID :" + ErpCultureID + ",IsTemplateRequired:" + IsTemplateRequired;
                }
                LogUtility.AddLogDetails(ObjEmp.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters,"", ex.Message, ex.StackTrace);
                throw;
            }
            return Data;
        }

        /// <summary>
        /// Handles the reports in order, with one result slot each. A report whose attach returns a
        /// positive count gets "1", a count of zero or less leaves its slot null, and an exception
        /// gets "0".
        /// </summary>
        public string[] OfflineSignOffReportSync(Employee ObjEmployee, FilesUserData[] signoffReports)
        {
            pribeVik.NotificationManager.SaveNotificationManager sm = new pribeVik.NotificationManager.SaveNotificationManager();
            DocumentControl ObjDocControl = new DocumentControl();
            // A fixed method name is used for logging here instead of the runtime name.
            string methodName = className + ".OfflineSignOffReport";
            string parameters = string.Empty;
            string[] result = new string[signoffReports.Length];

            // Mirrors the foreach position. It is advanced on success and in the catch so that
            // result slots stay aligned with signoffReports.
            int index = 0;
            string company = ObjEmployee.Company;

            foreach (FilesUserData signoffreport in signoffReports)
            {
                try
                {
                    bool isClassLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmployee.EmployeeNo);
                    if (isClassLogEnabled)
                    {
                        parameters = "Parameters -" + "Company: " + ObjEmployee.Company + ", Employee: " + ObjEmployee.EmployeeNo + ", SO: " + signoffreport.ServiceOrderNumber + "SOS: " + signoffreport.ServiceOrderSegment;
                        LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                    }
                    // The report is attached once, whatever "_" parts the segment string holds.
                    int actresult = ObjDocControl.AttachFileToServiceOrder(signoffreport);


                    // Saved for every report whose attach did not throw, even when the attach
                    // count is 0. ServiceOrderNumber is trimmed, but the segment is passed as
                    // given.
                    sm.SaveNotification(company, ObjEmployee.ServiceCenter, signoffreport.ServiceOrderNumber.Trim(), signoffreport.ServiceOrderSegment, null, null, 0, ObjEmployee.EmployeeNo, "", Convert.ToString(STDataContracts.NotificationType.SignedOffReport));

                    if (actresult > 0)
                    {
                        result[index] = "1";
                    }
                    index++;
                    if (isClassLogEnabled)
                    {
                        LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
                catch (Exception ex)
                {
                    if (parameters == string.Empty)
                    {
                        parameters = "Parameters -" + "Company: " + ObjEmployee.Company + ", Employee: " + ObjEmployee.EmployeeNo + ", SO: " + signoffreport.ServiceOrderNumber + "SOS: " + signoffreport.ServiceOrderSegment;
                    }
                    LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                    // The bound check stops the catch from writing past the end of the result
                    // array.
                    if (index < result.Length)
                    {
                        result[index] = "0";
                        index++;
                    }
                }
            }
            return result;
        }
    }
}

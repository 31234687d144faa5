/*
 * Records labor that a service technician enters by hand for a finished time range, and reports
 * idle time across the employee's mapped service centers. AddLaborManual first checks that the
 * range lies inside an unapproved clock-in period. It then works out which service orders carry
 * travel hours and travel miles, creates a task when none is given, rejects overlapping labor, and
 * starts and immediately ends the task with the given times before saving idle records.
 * GetIdleTaskList gathers labor time records for each distinct company and extend service center
 * pair, runs each set through a company-specific labor calculator and merges the idle results.
 * Both methods log their parameters on failure and rethrow, and AddLaborManual first removes the
 * task for two kinds of failure message.
 */
namespace pribeVik.ServiceTechManager
{
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.CommonComponents.DataContracts;
    using pribeVik.Common.Core;
    using pribeVik.DataLibrary;
    using pribeVik.Logging;
    using pribeVik.OrganisationManager.DataContracts;
    using pribeVik.ServiceTechManagerDAL;
    using pribeVik.LaborManager;
    using pribeVik.Settings;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public partial class ServiceOrderManager
    {
		#region Manual labor
        /// <summary>
        /// Adds a completed labor entry between startTime and endTime without live clocking.
        /// Failures surface as exceptions whose Message works as a code: NOTCLOCKEDIN when no clock
        /// period covers the range, and RECORDWITHTIMEFRAMEEXISTS on overlap. Other exceptions come
        /// from the called methods and are rethrown after logging. objServiceOrder and objTask may
        /// be replaced inside the method, and the catch block reads the replaced values, so a
        /// cleanup targets the order and task actually used.
        /// </summary>
        public static void AddLaborManual(
            Employee objEmployee,
            ServiceOrder objServiceOrder,
            Task objTask,
            DateTime startTime,
            DateTime endTime,
            string addedFrom,
            string servicecenter,
            string companyName,
            string computerName,
            bool isTravelTask,
            decimal EstimatedMiles,
            string createdBy,
            KeyValuePair[] laborData,
            string prcChanged = "0"
            )
        {
            string methodName = className + ".AddLaborManual";
            StringBuilder sb;
            // Holds the logged parameter text. The catch block rebuilds it when it is still empty,
            // so an exception is always logged with its parameters even when trace logging was
            // off.
            string beforeErrorCode = string.Empty;
            // Names the stage being run so a GenericBDEError can be tagged in the catch block. For
            // example, a failure inside the travel EndTask becomes BDEFailed_End_Travel.
            string erroCode = string.Empty;

            try
            {
                // Detailed start and end logging happens only when logging is enabled globally and
                // this employee is selected for trace logging.
                bool doLogging = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo); if (doLogging)
                {
                    sb = new StringBuilder();
                    sb.AppendLine("Parameters - EmployeeNo:" + objEmployee.EmployeeNo);
                    sb.AppendLine("startTime:" + startTime.ToString());
                    sb.AppendLine("endTime:" + endTime.ToString());
                    sb.AppendLine("addedFrom:" + addedFrom);
                    sb.AppendLine("servicecenter:" + servicecenter);
                    sb.AppendLine("companyName:" + companyName);
                    sb.AppendLine("computerName:" + computerName);
                    beforeErrorCode = sb.ToString();
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, beforeErrorCode, "", "", "");
                }

                TravelDetails travelInfo = null;
                #region Declare Variable

                // Starts as an empty, non-null order. Only the travel branches below assign a real
                // order or null, and the later null checks on it decide whether travel miles are
                // saved.
                ServiceOrder mwoforTravelMiles = new ServiceOrder();
                Travelinfo travelInformation = new Travelinfo();
                ServiceOrderManager objServiceorderManager = null;
                objServiceorderManager = new ServiceOrderManager();
                // Source is set before any task call is made on this instance.
                objServiceorderManager.Source = addedFrom;
                var clockInOutDetails = new List<ClockInOut>();
                // Loads the recorded clock-in/out periods for the day of startTime. It is kept as
                // a List so the open shift can be appended next.
                clockInOutDetails = GetEmployeeClockInOutTimes(objEmployee, startTime.Date, objEmployee.Company).ToList();
                DateTime clockInTime = objEmployee.ClockInTime;
                // Current time in the employee's local zone, used as the end of a still-open
                // shift.
                DateTime currentDateTime = CurrentContext.GetLocaltime(DateTime.UtcNow,
                                        objEmployee.EmployeeNo,
                                        objEmployee.Company,
                                        objEmployee.ServiceCenter,
                                        objEmployee.EmployeeTimeZone);
                // Passed to SaveTravel as the ERP line number and stays -1 throughout this method.
                int erpLineNo = -1;

                #endregion

                #region Validate and get Clock In Servicecenter Code
                // While the employee is still clocked in, the open shift is added as an unapproved
                // period ending now, so labor inside the current shift can be matched. Example:
                // clocked in at 08:00 with the time now 12:00, a 09:00-10:00 entry matches, but
                // 11:00-12:30 does not because 12:30 is after the period end.
                if (objEmployee.IsClockedIn)
                {
                    clockInOutDetails.Add(
                        new ClockInOut()
                        {
                            ClockIn = clockInTime,
                            ClockOut = currentDateTime,
                            IsApproved = false,
                            ServiceCenter = objEmployee.ClockInServiceCenter,
                            Company = objEmployee.ClockInCompany
                        });
                }

                // A period qualifies when it fully contains the labor range, is unapproved and
                // belongs to the employee's company. Its service center must also equal
                // servicecenter, unless the company setting allows starting orders at another
                // service center. The query is deferred and is re-run by Count, ElementAt and
                // ToList below.
                var clockInDetail = from clock in clockInOutDetails
                                    where (clock.ClockIn <= startTime
                                    && clock.ClockOut >= endTime
                                    && !clock.IsApproved
                                    && clock.Company == objEmployee.Company
                                    && (ApplicationParameters.Instance.CompanySettings[companyName].AllowStartOtherServiceCenterOrder
                                       || (!ApplicationParameters.Instance.CompanySettings[companyName].AllowStartOtherServiceCenterOrder
                                       && clock.ServiceCenter == servicecenter)))
                                    select clock;

                // No covering period means the labor cannot be placed inside a clocked shift.
                if (clockInDetail.Count() == 0)
                {
                    throw new Exception("NOTCLOCKEDIN");
                }

                // The first qualifying period's service center is passed to EndTask.
                string clockInServiceCenter = clockInDetail.ElementAt(0).ServiceCenter;
                string laborServiceCenter;
                // Chooses the service center for the idle records saved at the end. When the
                // setting equals "1" after trimming, it is the clock-in period's service center.
                // Otherwise it is the first extend service center mapped to the employee's
                // company, falling back to the employee's own extend service center when no
                // mapping exists.
                if (ApplicationParameters.Instance.CompanySettings[companyName].MealIdleServiceCenter.Trim() == "1")
                {
                    laborServiceCenter = clockInDetail.ToList()[0].ServiceCenter;
                }
                else
                {
                    var mappedExtendSC = from extendSC
                                                in objEmployee.MappedCompaniesServiceCenters
                                         where (extendSC.Company == objEmployee.Company)
                                         select new { ExtendServiceCenter = extendSC.ExtendServiceCenter };
                    // FirstOrDefault returns null for an empty sequence of the anonymous type,
                    // which selects the fallback.
                    if (mappedExtendSC != null && mappedExtendSC.Distinct().FirstOrDefault() != null)
                    {
                        laborServiceCenter = mappedExtendSC.Distinct().First().ExtendServiceCenter;
                    }
                    else
                    {
                        laborServiceCenter = objEmployee.ExtendServiceCenter;
                    }
                }
                #endregion

                #region Getting MWO and creating task object if not created
                // For travel, the travel settings decide which orders carry hours and miles. An
                // MOS flag replaces the order with the entry listed for servicecenter in
                // MonthlyWOHours or MonthlyWOMiles, while a WOS flag keeps the caller's order.
                // mwoforTravelMiles ends as the miles order, or null when miles are not recorded.
                if (isTravelTask)
                {
                    travelInfo = GetTravelDetails(companyName, objEmployee.ERPDataLang);
                    if (travelInfo.IsTravelinMiles)
                    {
                        // Hours and miles both go to listed orders: hours replace objServiceOrder
                        // and miles get their own order. If no entry matches servicecenter,
                        // ElementAt(0) throws and the call fails through the catch block.
                        if (travelInfo.IsHoursMOS && travelInfo.IsMilesMOS)
                        {
                            //if monthly WO scenario is then an call to getMonthlyWO is must.
                            var MWONoMWOHours = (from item in travelInfo.MonthlyWOHours
                                                 where (item.ServiceCenter == servicecenter)
                                                 select item.MWONo);

                            var MWOSegHours = (from item in travelInfo.MonthlyWOHours
                                               where (item.ServiceCenter == servicecenter)
                                               select item.MWOSeg);

                            // The same date literal is passed as both estimated start and
                            // estimated end, together with the order and segment numbers read from
                            // the list.
                            objServiceOrder = GetServiceOrder(objEmployee, MWONoMWOHours.ElementAt(0), MWOSegHours.ElementAt(0), Convert.ToDateTime("01/01/1970 05:30:00"), Convert.ToDateTime("01/01/1970 05:30:00"), companyName, servicecenter, false, false);



                            //Creating MWO for travel miles in MOS scenario since there is no MWO associated with this
                            var MWONoMWOMiles = (from item in travelInfo.MonthlyWOMiles
                                                 where (item.ServiceCenter == servicecenter)
                                                 select item.MWONo);

                            var MWOSegMiles = (from item in travelInfo.MonthlyWOMiles
                                               where (item.ServiceCenter == servicecenter)
                                               select item.MWOSeg);

                            mwoforTravelMiles = GetServiceOrder(objEmployee, MWONoMWOMiles.ElementAt(0), MWOSegMiles.ElementAt(0), Convert.ToDateTime("01/01/1970 05:30:00"), Convert.ToDateTime("01/01/1970 05:30:00"), companyName, servicecenter, false, false);

                        }
                        else if (travelInfo.IsHoursMOS && travelInfo.IsMilesWOS)
                        {
                            // Must run before objServiceOrder is replaced below, so miles stay on
                            // the order the caller passed while hours move to the listed order.
                            mwoforTravelMiles = objServiceOrder;
                            //if monthly WO scenario is then an call to getMonthlyWO is must.
                            var MWONoMWOHours = (from item in travelInfo.MonthlyWOHours
                                                 where (item.ServiceCenter == servicecenter)
                                                 select item.MWONo);

                            var MWOSegHours = (from item in travelInfo.MonthlyWOHours
                                               where (item.ServiceCenter == servicecenter)
                                               select item.MWOSeg);

                            objServiceOrder = GetServiceOrder(objEmployee, MWONoMWOHours.ElementAt(0), MWOSegHours.ElementAt(0), Convert.ToDateTime("01/01/1970 05:30:00"), Convert.ToDateTime("01/01/1970 05:30:00"), companyName, servicecenter, false, false);

                        }
                        else if (travelInfo.IsHoursWOS && travelInfo.IsMilesMOS)
                        {
                            //if monthly WO scenario is then an call to getMonthlyWO is must.
                            var MWONoMWOMiles = (from item in travelInfo.MonthlyWOMiles
                                                 where (item.ServiceCenter == servicecenter)
                                                 select item.MWONo);

                            var MWOSegMiles = (from item in travelInfo.MonthlyWOMiles
                                               where (item.ServiceCenter == servicecenter)
                                               select item.MWOSeg);

                            mwoforTravelMiles = GetServiceOrder(objEmployee, MWONoMWOMiles.ElementAt(0), MWOSegMiles.ElementAt(0), Convert.ToDateTime("01/01/1970 05:30:00"), Convert.ToDateTime("01/01/1970 05:30:00"), companyName, servicecenter, false, false);



                        }
                        else if (travelInfo.IsHoursWOS && travelInfo.IsMilesWOS)
                        {
                            // The caller's order carries both hours and miles.
                            mwoforTravelMiles = objServiceOrder;
                        }
                    }
                    else if (travelInfo.IsHoursMOS)
                    {
                        // Travel is not recorded in miles here. Hours move to the listed order,
                        // and mwoforTravelMiles becomes null so no miles line is saved.
                        var MWONoMWOHours = (from item in travelInfo.MonthlyWOHours
                                             where (item.ServiceCenter == servicecenter)
                                             select item.MWONo);

                        var MWOSegHours = (from item in travelInfo.MonthlyWOHours
                                           where (item.ServiceCenter == servicecenter)
                                           select item.MWOSeg);

                        objServiceOrder = GetServiceOrder(objEmployee, MWONoMWOHours.ElementAt(0), MWOSegHours.ElementAt(0), Convert.ToDateTime("01/01/1970 05:30:00"), Convert.ToDateTime("01/01/1970 05:30:00"), companyName, servicecenter, false, false);

                        mwoforTravelMiles = null;

                    }
                    else if (travelInfo.IsHoursWOS)
                    {
                        // Hours stay on the caller's order and there is no miles order.
                        mwoforTravelMiles = null;
                    }

                }
                // A task is created only when the caller passed none. A passed task is used as is,
                // including its SegmentID, which picks the branch below.
                if (objTask == null)
                {
                    if (isTravelTask)
                    {
                        // The travel task gets EstimatedMiles only when a miles order exists,
                        // otherwise 0 miles. travelInfo is set at this point because isTravelTask
                        // is true.
                        objTask = objServiceorderManager.CreateTravelTask(objServiceOrder, companyName, servicecenter, travelInfo.TravelTaskCode, mwoforTravelMiles == null ? 0M : EstimatedMiles, objEmployee.EmployeeNo);

                    }
                    else
                    {
                        objTask = objServiceorderManager.CreateGenericTask(objServiceOrder, companyName, servicecenter, objEmployee.EmployeeNo);
                    }
                }
                #endregion

                #region Validate labortime records
                // Rejects the entry when the lookup returns exactly 1 for this employee, time
                // range, segment and time log; any other result lets it through.
                if (LaborTimeRecordManager.GetMatchingLaborTimeRecords(startTime, endTime, -1, objEmployee,
                                objTask.SegmentID, companyName, objTask.TimeLogID) == 1)
                {
                    throw new Exception("RECORDWITHTIMEFRAMEEXISTS");
                }
                #endregion

                #region validate for Travel Task
                // The branch is picked by the task's segment, not by isTravelTask.
                if (objTask.SegmentID == ServiceSettings.TravelSegmentID)
                {
                    int Lastinsln = 0;
                    ServiceOrderDAL myServiceOrderDAL = new ServiceOrderDAL();

                    // SaveTravel is written against the miles order with EstimatedMiles, or
                    // against the hours order with 0 miles. Its return value is handed to
                    // StartTask.
                    if (mwoforTravelMiles != null)
                    {
                        Lastinsln = myServiceOrderDAL.SaveTravel(travelInformation.SourceLatitude,
                                                                travelInformation.SourceLongitude,
                                                                travelInformation.DestinationLatitude,
                                                                travelInformation.DestinationLongitude,
                                                                travelInformation.EstimatedHours, EstimatedMiles, 0, 0, erpLineNo,
                                                                mwoforTravelMiles.ServiceOrderNo,
                                                                mwoforTravelMiles.ServiceOrderSegmentNo,
                                                                mwoforTravelMiles.EstimatedStartTime,
                                                                mwoforTravelMiles.EstimatedEndTime,
                                                                objEmployee);

                    }
                    else
                    {

                        Lastinsln = myServiceOrderDAL.SaveTravel(travelInformation.SourceLatitude,
                                                                travelInformation.SourceLongitude,
                                                                travelInformation.DestinationLatitude,
                                                                travelInformation.DestinationLongitude,
                                                                travelInformation.EstimatedHours, 0.0M, 0, 0, erpLineNo,
                                                                objServiceOrder.ServiceOrderNo,
                                                                objServiceOrder.ServiceOrderSegmentNo,
                                                                objServiceOrder.EstimatedStartTime,
                                                                objServiceOrder.EstimatedEndTime,
                                                                objEmployee);
                    }

                    // Both start and end are known, so the task is started here and ended just
                    // below with the entered times.
                    objServiceorderManager.StartTask(objEmployee, objTask, startTime, endTime, objServiceOrder,
                                        companyName, Lastinsln, false, false);

                    // Stays -1 for EndTask when no miles line is saved.
                    int insln = -1;

                    TaskDAL myTaskDAL = new TaskDAL();

                    if (mwoforTravelMiles != null)
                    {
                        erroCode = "Travel_Miles";
                        // Adds the miles line on the miles order using the travel cost component,
                        // with EstimatedMiles given for both quantity arguments. The returned
                        // value, converted to int, goes to EndTask.
                        insln = Convert.ToInt32(objServiceorderManager.SaveOtherlines(companyName, mwoforTravelMiles.ServiceOrderNo, mwoforTravelMiles.ServiceOrderSegmentNo,
                                            travelInfo.CostCompCode, EstimatedMiles, EstimatedMiles, objEmployee.EmployeeNo));

                    }
                    erroCode = "End_Travel";
                    objServiceorderManager.EndTask(objEmployee, objTask, endTime, objServiceOrder, companyName, servicecenter,
                                            computerName, clockInServiceCenter, createdBy, laborData, insln, prcChanged, "");
                    // This runs only when a miles order exists and hours or miles are WOS.
                    if (mwoforTravelMiles != null && (travelInfo.IsHoursWOS || travelInfo.IsMilesWOS))
                    {
                        myServiceOrderDAL.SaveEmployeeAction(companyName, objEmployee.EmployeeNo,
                                                            mwoforTravelMiles.ServiceOrderNo,
                                                            mwoforTravelMiles.ServiceOrderSegmentNo, mwoforTravelMiles.LineNo.ToString(),
                                                            EmployeeActivityTypes.SaveWorkOrder);
                    }
                }
                else
                {
                    // Non-travel tasks pass 0 where the travel branch passes the SaveTravel
                    // result, and -1 in place of a miles line.
                    objServiceorderManager.StartTask(objEmployee, objTask, startTime, endTime, objServiceOrder,
                                            companyName, 0, false, false);
                    // Set the labor records
                    erroCode = "End_Other_Than_Travel";
                    objServiceorderManager.EndTask(objEmployee, objTask, endTime, objServiceOrder, companyName, servicecenter, computerName,
                                        clockInServiceCenter, createdBy, laborData, -1, prcChanged, "");
                }
                #endregion

                #region Handle Idle Tasks
                // Idle records from startTime on are saved only for service employees, at the
                // labor service center chosen above.
                if (!objEmployee.IsNonService)
                {
                    erroCode = "Save_Idle_Records";
                    SaveIdleTaskList(objEmployee, addedFrom, companyName, laborServiceCenter, computerName,
                                    startTime, createdBy);
                }
                #endregion

                #region Exiting Method
                if (doLogging)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // doLogging is scoped to the try block, so an empty string is the sign that the
                // parameters were not yet formatted.
                if (beforeErrorCode == string.Empty)
                {
                    sb = new StringBuilder();
                    sb.AppendLine("Parameters - EmployeeNo:" + objEmployee.EmployeeNo);
                    sb.AppendLine("startTime:" + startTime.ToString());
                    sb.AppendLine("endTime:" + endTime.ToString());
                    sb.AppendLine("addedFrom:" + addedFrom);
                    sb.AppendLine("servicecenter:" + servicecenter);
                    sb.AppendLine("companyName:" + companyName);
                    sb.AppendLine("computerName:" + computerName);
                    beforeErrorCode = sb.ToString();
                }
                // Every failure is logged here, whatever the trace setting.
                LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, beforeErrorCode
                                                                  , "", ex.Message, ex.StackTrace);
                // On GenericBDEError the task is removed with a delete_bdefailed action tagged
                // with the stage held in erroCode. When the order or task is null, empty strings,
                // 0 and 1970-01-01 stand in for their fields.
                if (ex.Message == "GenericBDEError")
                {
                    ServiceOrderDAL objServiceorderDAL = new ServiceOrderDAL();
                    objServiceorderDAL.ManageTask(objEmployee, objServiceOrder != null ? objServiceOrder.ServiceOrderNo : "", objServiceOrder != null ? objServiceOrder.ServiceOrderSegmentNo : "", objTask != null ? objTask.SegmentID : "", (int)TimeSlotEvents.TaskFinished, objTask != null ? objTask.TaskStart : new DateTime(1970, 1, 1), endTime, "delete_bdefailed", "BDEFailed_" + erroCode, objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime, objTask != null ? objTask.TaskStartedServiceCenter : "", objTask != null ? objTask.TimeLogID : 0, companyName, 0);
                    // For a non-travel task whose order has an estimated start later than the
                    // given date literal, a FromTimeSlot employee action is also recorded.
                    if (objServiceOrder.EstimatedStartTime > Convert.ToDateTime("1/2/1970 23:59:59") && objServiceOrder.EstimatedStartTime > Convert.ToDateTime("1/2/1970 23:59:59") && objTask.SegmentID != ServiceSettings.TravelSegmentID)
                    {
                        ServiceOrderDAL myServiceOrderDAL = new ServiceOrderDAL();
                        myServiceOrderDAL.SaveEmployeeAction(companyName, objEmployee.EmployeeNo, objServiceOrder.ServiceOrderNo,
                                                            objServiceOrder.ServiceOrderSegmentNo, objServiceOrder.LineNo.ToString(),
                                                            EmployeeActivityTypes.FromTimeSlot);
                    }
                }
                // Cancellation errors are recognized by the exact code, or by "cancelled" anywhere
                // in the message ignoring case. The task is then removed with a plain delete
                // action.
                if (ex.Message == "CancelledStatusError" || ex.Message.ToLower().Contains("cancelled"))
                {
                    ServiceOrderDAL objServiceorderDAL = new ServiceOrderDAL();
                    objServiceorderDAL.ManageTask(objEmployee, objServiceOrder != null ? objServiceOrder.ServiceOrderNo : "", objServiceOrder != null ? objServiceOrder.ServiceOrderSegmentNo : "", objTask != null ? objTask.SegmentID : "", (int)TimeSlotEvents.TaskFinished, objTask != null ? objTask.TaskStart : new DateTime(1970, 1, 1), endTime, "delete", "CancelledStatusError", objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime, objTask != null ? objTask.TaskStartedServiceCenter : "", objTask != null ? objTask.TimeLogID : 0, companyName, 0);
                }
                // throw; keeps the original stack trace, so callers still see the original message
                // after the cleanup.
                throw;
            }
        }
        #endregion

		#region Idle task list
        /// <summary>
        /// Returns idle labor records across every distinct company and extend service center pair
        /// mapped to the employee, or null when no pair yields a record array. With manageLabor,
        /// records are read for enteredDateTime and the current clock-in labor and started tasks
        /// are merged in; otherwise they are read for currentDateTime.
        /// </summary>
        public static List<LaborTimeRecord> GetIdleTaskList(Employee employee,
            string companyName,
            string applicationServiceCenter,
            DateTime currentDateTime,
            DateTime enteredDateTime,
            bool manageLabor = false)
        {
            string methodName = className + ".GetIdleTaskList";
            string sbMsgStart = string.Empty;
            try
            {
                // Trace logging is on only when it is enabled globally and for this employee.
                bool doLogging = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (doLogging)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Parameters - EmployeeNo:" + employee.EmployeeNo);
                    sb.AppendLine("companyName:" + companyName);
                    sb.AppendLine("applicationServiceCenter:" + applicationServiceCenter);
                    sb.AppendLine("currentDateTime:" + currentDateTime.ToString());
                    sb.AppendLine("enteredDateTime:" + enteredDateTime.ToString());
                    sb.AppendLine("companyName:" + companyName);
                    sb.Append("manageLabor:" + manageLabor.ToString());

                    sbMsgStart = sb.ToString();

                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, sbMsgStart, "", "", "");
                }

                List<LaborTimeRecord> idleLabor = null;
                LaborTimeRecord[] allLaborRecords = null;
                List<LaborTimeRecord> allLaborRecordsList;

                // Distinct on the anonymous type compares Company and ExtendServiceCenter by
                // value. For example, mappings (A,X), (A,X), (B,Y) give two passes of the loop.
                var extendSCList = (from mCompanies in employee.MappedCompaniesServiceCenters
                                    select new { Company = mCompanies.Company, ExtendServiceCenter = mCompanies.ExtendServiceCenter }).Distinct();

                foreach (var extendSC in extendSCList)
                {
                    // The date read depends on manageLabor: the entered date when managing labor,
                    // otherwise the current date.
                    if (!manageLabor)
                    {
                        allLaborRecords = LaborTimeRecordManager.GetLaborTimeRecords(employee,
                                                                     currentDateTime,
                                                                     extendSC.Company,
                                                                     extendSC.ExtendServiceCenter, 0);
                    }
                    else
                    {
                        allLaborRecords = LaborTimeRecordManager.GetLaborTimeRecords(employee,
                                                                     enteredDateTime,
                                                                     extendSC.Company,
                                                                     extendSC.ExtendServiceCenter, 0);
                    }

                    if (manageLabor)
                    {
                        // allLaborRecordsList is a list copy of the fetched records, left empty
                        // when none were found, and is shared with the two helpers below.
                        allLaborRecordsList = new List<LaborTimeRecord>();
                        allLaborRecordsList.Clear();
                        if (allLaborRecords != null)
                        {
                            allLaborRecordsList = allLaborRecords.ToList();
                        }
                        LaborTimeRecord sequencedTask = null;
                        List<LaborTimeRecord> startedTasks = new List<LaborTimeRecord>();
                        // Open clock-in labor and started tasks are added only for the company the
                        // employee is clocked into. CurrentClockInLabor runs first, and its result
                        // is what AddStartedTask receives.
                        if (extendSC.Company == employee.ClockInCompany)
                        {
                            allLaborRecords = CurrentClockInLabor(employee, enteredDateTime, currentDateTime, extendSC.Company, extendSC.ExtendServiceCenter, allLaborRecords, sequencedTask, allLaborRecordsList, startedTasks);
                            allLaborRecords = AddStartedTask(employee, enteredDateTime, currentDateTime, extendSC.Company, extendSC.ExtendServiceCenter, allLaborRecords, sequencedTask, allLaborRecordsList, startedTasks);
                        }
                    }
                    if (allLaborRecords != null)
                    {
                        // Each company gets its own calculator from LaborFactory. Its idle time
                        // records are turned into idle task labor for that company and extend
                        // service center.
                        var labor = GetIdleTasksLabor(new LaborCalculator(new LaborFactory().createLaborCalculation(extendSC.Company)).GetIdleTimeRecords(allLaborRecords.ToList(), employee, extendSC.Company), employee, extendSC.Company, extendSC.ExtendServiceCenter, currentDateTime);
                        // The first result is taken as is; later ones are combined with Union,
                        // which drops duplicates as LaborTimeRecord equality defines them.
                        if (idleLabor == null)
                        {
                            idleLabor = labor;
                        }
                        else
                        {
                            idleLabor = idleLabor.Union(labor).ToList();
                        }
                    }
                }

                if (doLogging)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return idleLabor;
            }
            catch (Exception ex)
            {
                // sbMsgStart is set only when trace logging ran, so otherwise the parameters are
                // formatted here.
                if (sbMsgStart == string.Empty)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Parameters - EmployeeNo:" + employee.EmployeeNo);
                    sb.AppendLine("companyName:" + companyName);
                    sb.AppendLine("applicationServiceCenter:" + applicationServiceCenter);
                    sb.AppendLine("currentDateTime:" + currentDateTime.ToString());
                    sb.AppendLine("enteredDateTime:" + enteredDateTime.ToString());
                    sb.AppendLine("companyName:" + companyName);
                    sb.Append("manageLabor:" + manageLabor.ToString());

                    sbMsgStart = sb.ToString();
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, sbMsgStart
                                                                  , "", ex.Message, ex.StackTrace);
                // Rethrows after logging; this method does no cleanup of its own.
                throw;
            }
        }
        #endregion
    }
}

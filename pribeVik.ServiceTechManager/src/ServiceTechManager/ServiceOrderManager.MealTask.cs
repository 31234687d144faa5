/*
 * Records a manually entered meal break as a lunch service order holding one task, which is
 * started and ended over the given window; for employees who are not non-service, idle records are
 * then saved. The window is accepted only if an unapproved clock segment, counting the open shift
 * when the employee is clocked in, covers it completely, and only if no matching lunch labor
 * record exists. The service center comes from that clock segment or from the employee's extended
 * allocations, depending on a company setting. On failure the method logs the error, calls the DAL
 * with a delete action for two kinds of error message, and rethrows.
 */
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.IDMManager;
using pribeVik.LaborManager;
using pribeVik.Logging;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManagerDAL;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Transactions;
using STDataContracts = pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using System.Drawing.Imaging;
using pribeVik.NotificationManager;
using AForge.Imaging;
using AForge.Imaging.Filters;

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        /// <summary>
        /// Throws "NOTCLOCKEDIN" when no clock segment covers the window and
        /// "RECORDWITHTIMEFRAMEEXISTS" when a lunch record already matches it. objEmployee is
        /// dereferenced everywhere, including in the catch block.
        /// </summary>
        public static void CreateMealTaskManual(pribeVik.OrganisationManager.DataContracts.Employee objEmployee, DateTime startTime, DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy)
        {
            string strMethodName = className + ".CreateMealTaskManual";
            string logParameters = string.Empty;
            int rowsAffected = 0;
            string failureType = string.Empty;

            ServiceOrder soMeal = null;
            STDataContracts.Task soMealTask = null;
            try
            {
                // Parameters are logged only when logging is enabled globally and this employee is
                // selected for trace logging.
                bool logFlag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo) ? true : false;
                if (logFlag)
                {
                    logParameters = "Parameters - EmployeeNo:" + objEmployee.EmployeeNo + Environment.NewLine + "startTime:" + startTime.ToString() + Environment.NewLine + "endTime:" + endTime.ToString() + Environment.NewLine + "addedFrom:" + addedFrom + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "computerName:" + computerName + Environment.NewLine;
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, logParameters);
                }
                
                List<ClockInOut> clockinoutList = new List<ClockInOut>();                
                // Segments are fetched for the calendar day of startTime only.
                clockinoutList = GetEmployeeClockInOutTimes(objEmployee, startTime.Date, objEmployee.Company).ToList();
                if (objEmployee.IsClockedIn)
                {
                    // An open shift has no clock-out yet, so it is closed at the employee's
                    // current local time, so that a meal inside the ongoing shift can pass the
                    // check below.
                    clockinoutList.Add(new ClockInOut() { ClockIn = objEmployee.ClockInTime, ClockOut = CurrentContext.GetLocaltime(DateTime.UtcNow, objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeTimeZone), IsApproved = false, ServiceCenter = objEmployee.ClockInServiceCenter });
                }
                // A segment must contain the whole window and must not be approved. For example,
                // clock 08:00–17:00 accepts a meal from 12:00 to 12:30, but clock 12:15–17:00
                // rejects it.
                IEnumerable<ClockInOut> validClocks = clockinoutList.Where(clock => clock.ClockIn <= startTime && clock.ClockOut >= endTime && !clock.IsApproved);
                if (validClocks.Count() == 0)
                {
                    throw new Exception("NOTCLOCKEDIN");
                }
                
                // The clocking service center of the first covering segment is later passed to
                // EndTask as the raw center.
                ClockInOut firstValidClock = validClocks.ElementAt(0);               
                string rawCurrentServiceCenter = firstValidClock.ServiceCenter;               //clocking service center
                string currentServiceCenter;

                //Getting service center for meal task.
                if (ApplicationParameters.Instance.CompanySettings[companyName].MealIdleServiceCenter.Trim() == "1")
                {
                    // Under setting "1" this is the same first segment, so the meal and idle
                    // records use the clocking service center, and the servicecenter argument is
                    // overwritten with it.
                    ClockInOut serviceCenterMaximumTimeClockSegment = validClocks.ToList()[0];
                    currentServiceCenter = serviceCenterMaximumTimeClockSegment.ServiceCenter;
                    servicecenter = rawCurrentServiceCenter;
                }
                else
                {
                    // Otherwise the first distinct extended service center mapped for the
                    // employee's own company is used, falling back to the employee's
                    // ExtendServiceCenter.
                    IEnumerable<KeyPair<string>> listOfDistinctAllocations = objEmployee.MappedCompaniesServiceCenters
                      .Where(extendSC => extendSC.Company == objEmployee.Company)
                      .Select(extendSC => new KeyPair<string>(extendSC.ExtendServiceCenter))
                      .Distinct();
                    if (listOfDistinctAllocations != null && listOfDistinctAllocations.FirstOrDefault() != null)
                    {
                        currentServiceCenter = listOfDistinctAllocations.First().ExtendServiceCenter;
                    }
                    else
                    {
                        currentServiceCenter = objEmployee.ExtendServiceCenter;
                    }
                    servicecenter = currentServiceCenter;
                }

                // Only a result of exactly 1 counts as an existing lunch record for this time
                // frame.
                if (LaborTimeRecordManager.GetMatchingLaborTimeRecords(startTime, endTime, -1, objEmployee, ServiceSettings.LunchSegmentID, objEmployee.Company) == 1)
                {
                    throw new Exception("RECORDWITHTIMEFRAMEEXISTS");
                }
                
                // The order, task, start and end run strictly in this sequence, because each step
                // consumes the object created before it.
                soMeal = CreateLunchOrder(companyName, servicecenter, startTime, objEmployee.EmployeeNo);

                // Task calls go through a new instance so that Source records where the meal was
                // added from.
                ServiceOrderManager som = new ServiceOrderManager { Source = addedFrom };
                soMealTask = som.CreateLunchTask(companyName, servicecenter, soMeal, objEmployee.EmployeeNo);
                som.StartTask(objEmployee, soMealTask, startTime, endTime, soMeal, companyName, rowsAffected, false, false);
                // failureType marks the stage reached, so an error raised in EndTask leads to a
                // delete reason of "BDEFailed_Meal_End", while an earlier error leaves it empty.
                failureType = "Meal_End";
                som.EndTask(objEmployee, soMealTask, endTime, soMeal, companyName, servicecenter, computerName, rawCurrentServiceCenter, createdBy, null);
                if (!objEmployee.IsNonService)
                {
                    failureType = "Save_Idle_Records";
                    // Idle records use currentServiceCenter, not the possibly overwritten
                    // servicecenter.
                    SaveIdleTaskList(objEmployee, addedFrom, companyName, currentServiceCenter, computerName, startTime, createdBy);
                }

                if (logFlag)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // When trace logging was off, the parameters are built here, so that every
                // exception is logged with them.
                if (logParameters == string.Empty)
                {
                    logParameters = "Parameters - EmployeeNo:" + objEmployee.EmployeeNo + Environment.NewLine + "startTime:" + startTime.ToString() + Environment.NewLine + "endTime:" + endTime.ToString() + Environment.NewLine + "addedFrom:" + addedFrom + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "computerName:" + computerName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(objEmployee.EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParameters, string.Empty, ex.Message, ex.StackTrace);

                // For "GenericBDEError", ManageTask is called with "delete_bdefailed". Values from
                // a task that was never created are passed as an empty string, 0 or 1970-01-01.
                if (ex.Message == "GenericBDEError")
                {
                    ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                    serviceOrderDAL.ManageTask(objEmployee, soMeal != null ? soMeal.ServiceOrderNo : "", soMeal != null ? soMeal.ServiceOrderSegmentNo : "", soMealTask != null ? soMealTask.SegmentID : "", 1, soMealTask != null ? soMealTask.TaskStart : new DateTime(1970, 01, 01), endTime, "delete_bdefailed", "BDEFailed_" + failureType, soMeal.EstimatedStartTime, soMeal.EstimatedEndTime, soMealTask != null ? soMealTask.TaskStartedServiceCenter : "", soMealTask != null ? soMealTask.TimeLogID : 0, companyName, 0);
                }

                // The check matches the exact message or any message containing "cancelled" in any
                // letter case.
                if (ex.Message == "CancelledStatusError" || ex.Message.ToLower().Contains("cancelled"))
                {
                    ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                    serviceOrderDAL.ManageTask(objEmployee, soMeal != null ? soMeal.ServiceOrderNo : "", soMeal != null ? soMeal.ServiceOrderSegmentNo : "", soMealTask != null ? soMealTask.SegmentID : "", 1, soMealTask != null ? soMealTask.TaskStart : new DateTime(1970, 01, 01), endTime, "delete", "CancelledStatusError", soMeal.EstimatedStartTime, soMeal.EstimatedEndTime, soMealTask != null ? soMealTask.TaskStartedServiceCenter : "", soMealTask != null ? soMealTask.TimeLogID : 0, companyName, 0);
                }

                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
    }
}

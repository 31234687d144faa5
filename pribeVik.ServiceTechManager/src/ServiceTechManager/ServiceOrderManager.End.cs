using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Logging;
using pribeVik.NotificationManager;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using System.Linq;
using pribeVik.Settings;
using Task = pribeVik.ServiceTechManager.DataContracts.Task;

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// This class deals with various service order operations.
    /// </summary>
    public partial class ServiceOrderManager
    {
        /// <summary>
        /// This method is called to deal with the ending of the travel segment.
        /// </summary>
        /// <param name="employee">Employee object.</param>
        /// <param name="objServiceOrder">ServiceOrder object.</param>
        /// <param name="appServicecenter">String parameter to hold the application center name.</param>
        /// <param name="endTime">DateTime to hold the endtime of the travel.</param>
        /// <param name="company">String attribute to hold the name of the company.</param>
        /// <param name="approvedfrom">String attribute to indicate whether the task falls in APPROVED segment.</param>
        /// <param name="computername">String attribute to hold the name of the computer.</param>
        /// <param name="sendforapproval">Boolean attribute to indicate the status whether the task has to be sent for approval.</param>
        /// <param name="EstimateMiles">Estimated miles to be updated as other lines.</param>
        /// <param name="ActualMiles">Actual miles to be updated as other lines.</param>
        /// <returns></returns>
        public SegmentTask EndTravel(Employee employee, ServiceOrder objServiceOrder, string appServicecenter, DateTime endTime,
                                     string company, string approvedfrom, string computername, bool sendforapproval,
                                     decimal EstimateMiles, decimal ActualMiles, bool loadImageCount, bool loadTPOCount,string createdBy)
        {

            // Defines method name for trace log
            string sMethodName = className + ".EndTravel";
            string sTraceParam = string.Empty;

            try
            {
                // Tracing runs only when logging is enabled globally and this employee is selected
                // for trace logging.
                bool getTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (getTraceLog)
                {
                    sTraceParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                    "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                    "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                    "companyName:" + company + Environment.NewLine +
                                    "applicationServiceCenter:" + appServicecenter + Environment.NewLine +
                                    "endTime:" + endTime.ToString() + Environment.NewLine +
                                    "map:" + Environment.NewLine +
                                    "EstimatedMiles:" + EstimateMiles.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, sTraceParam, "", "", "");
                }
                int newlineno = 0;
                SaveNotificationManager objSaveNotificationMgr = new SaveNotificationManager();
                ServiceOrder GetTravelOrder = new ServiceOrder();

                TravelDetails apitravel = GetTravelDetails(company, employee.ERPDataLang);

                //Based on selection get the service orders.
                SegmentTask objSegmentTask = null;
                ServiceOrderManager objServiceOrderMngr = new ServiceOrderManager();
                ServiceOrderDAL objServiceOrderDAL = new ServiceOrderDAL();

                if (apitravel.IsTravelinMiles && apitravel.IsHoursMOS && apitravel.IsMilesWOS)
                {
                    var mwohoursso = apitravel.MonthlyWOHours.Where(item => item.ServiceCenter == appServicecenter).Select(item => item.MWONo);
                    var mwohourssos = apitravel.MonthlyWOHours.Where(item => item.ServiceCenter == appServicecenter).Select(item => item.MWOSeg);
                    // When travel is in miles and both hours and miles go to work orders, the
                    // segment to end is replaced by the monthly work order set up for this service
                    // center. ElementAt(0) throws if the center has no entry. The same fixed date
                    // is passed as both the estimated start and end, which marks the order as a
                    // monthly work order in EndTask.
                    objServiceOrder = GetServiceOrder(employee, mwohoursso.ElementAt(0), mwohourssos.ElementAt(0), Convert.ToDateTime("01/01/1970 05:30:00"), Convert.ToDateTime("01/01/1970 05:30:00"), company, appServicecenter, loadImageCount, loadTPOCount);
                }

                if (apitravel.IsTravelinMiles)
                {
                    if (apitravel.IsMilesMOS)
                    {
                        var mwomilesso = apitravel.MonthlyWOMiles.Where(item => item.ServiceCenter == appServicecenter).Select(item => item.MWONo);
                        var mwomilessos = apitravel.MonthlyWOMiles.Where(item => item.ServiceCenter == appServicecenter).Select(item => item.MWOSeg);
                        // When miles go to a monthly work order, the mileage line is written to
                        // the work order configured for this service center. ElementAt(0) throws
                        // if the center has none.
                        GetTravelOrder = GetServiceOrder(employee, mwomilesso.ElementAt(0), mwomilessos.ElementAt(0), Convert.ToDateTime("01/01/1970 05:30:00"), Convert.ToDateTime("01/01/1970 05:30:00"), company, appServicecenter, loadImageCount, loadTPOCount);
                    }
                    else if (apitravel.IsMilesWOS)
                    {
                        // When miles go to the work order itself, the travel order numbers and
                        // estimated times are taken from the currently started travel task.
                        objSegmentTask = GetStartedSegmentTask(employee, company, appServicecenter, loadImageCount, loadTPOCount);
                        string eTravelSONumber = objSegmentTask.Task.travelinfo.TravelSONumber;
                        string eTravelSOSNumber = objSegmentTask.Task.travelinfo.TravelSOSNumber;
                        DateTime eTravelEstimatedStartTime = objSegmentTask.Task.travelinfo.TravelEstimatedStartTime;
                        DateTime eTravelEstimatedEndTime = objSegmentTask.Task.travelinfo.TravelEstimatedEndTime;
                        GetTravelOrder = GetServiceOrder(employee, eTravelSONumber, eTravelSOSNumber, eTravelEstimatedStartTime, eTravelEstimatedEndTime, company, appServicecenter, loadImageCount, loadTPOCount);
                    }

                }
                else
                {
                    GetTravelOrder = null;
                }

                if (GetTravelOrder != null)
                {
                    // A zero or negative estimate is replaced by the actual miles, so both values
                    // are saved as the actual figure. For example, an estimate of 0 with 42 actual
                    // saves 42 and 42.
                    if (EstimateMiles <= 0)//Condition to check whether estimated miles is there for the task or it should be zero.
                    {
                        EstimateMiles = ActualMiles;
                    }
                    // The returned line number links the mileage line to the travel record saved
                    // in EndTask. SaveOtherlines returns 0 when the save fails.
                    newlineno = SaveOtherlines(company, GetTravelOrder.ServiceOrderNo, GetTravelOrder.ServiceOrderSegmentNo, apitravel.CostCompCode, EstimateMiles, ActualMiles, employee.EmployeeNo);
                }
                else
                    newlineno = -1;

                //Call the method to end the Segment Task.
                SegmentTask endtravelTask = objServiceOrderMngr.EndSegment(employee, objServiceOrder, company, appServicecenter, endTime, computername, appServicecenter, createdBy, null, newlineno, apitravel.TravelTaskCode, true);

                if (apitravel.IsTravelinMiles && apitravel.IsHoursMOS && apitravel.IsMilesWOS)
                {
                    // TravelStopped is recorded against the monthly work order when the segment was
                    // swapped above, and against the passed order otherwise.
                    objServiceOrderDAL.SaveEmployeeAction(company, employee.EmployeeNo, GetTravelOrder.ServiceOrderNo, GetTravelOrder.ServiceOrderSegmentNo, GetTravelOrder.LineNo.ToString(), (int)EmployeeAction.TravelStopped);
                }
                else
                {
                    objServiceOrderDAL.SaveEmployeeAction(company, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, objServiceOrder.LineNo.ToString(), (int)EmployeeAction.TravelStopped);
                }
                // Any approvedfrom value containing "addlabor" suppresses the monthly work-order
                // notification. A null approvedfrom would throw here.
                if (apitravel.IsTravelinMiles && apitravel.IsMilesWOS && !approvedfrom.Contains("addlabor"))
                {
                    objSaveNotificationMgr.SaveNotification(company, appServicecenter, objSegmentTask.Task.travelinfo.TravelSONumber, objSegmentTask.Task.travelinfo.TravelSOSNumber, objSegmentTask.Task.travelinfo.TravelEstimatedStartTime, objSegmentTask.Task.travelinfo.TravelEstimatedEndTime, 0, employee.EmployeeNo, employee.EmployeeForeman, NotificationType.MonthlyWO.ToString());
                }
                else if (apitravel.IsHoursWOS && !approvedfrom.Contains("addlabor"))
                {
                    objSaveNotificationMgr.SaveNotification(company, appServicecenter, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime, 0, employee.EmployeeNo, employee.EmployeeForeman, NotificationType.MonthlyWO.ToString());
                }

                if (getTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return endtravelTask;
            }
            catch (Exception ex)
            {
                // The parameter text is rebuilt only when tracing was off, so exceptions are
                // always logged with their context.
                if (sTraceParam == string.Empty)
                {
                    sTraceParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "applicationServiceCenter:" + appServicecenter + Environment.NewLine + "endTime:" + endTime.ToString() + Environment.NewLine + "map:" + Environment.NewLine + "EstimatedMiles:" + EstimateMiles.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, sTraceParam, "", ex.Message, ex.StackTrace);
                // The original exception is rethrown unchanged, so the caller still sees any
                // GenericBDEError raised by EndSegment.
                throw;
            }
        }

        /// <summary>
        /// This method is called while ending the SO.
        /// </summary>
        /// <param name="employee">Employee object.</param>
        /// <param name="objServiceOrder">ServiceOrder object.</param>
        /// <param name="companyName">String attribute to hold the name of the company.</param>
        /// <param name="applicationCenterName">String attribute to hold the name of the service center.</param>
        /// <param name="endTime">DateTime to hold the ending time for the SO.</param>
        /// <param name="computerName">String attribute to hold the name of the computer.</param>
        /// <param name="createdBy">String attribute to hold the creator information.</param>
        /// <param name="laborData">KeyValuePair type of array containing the additional labor data needs to be saved while ending the SO..</param>
        /// <returns>SegmentTask object.</returns>
        public SegmentTask EndSegment(Employee employee, ServiceOrder objServiceOrder, string companyName, string applicationCenterName, DateTime endTime, string computerName, string clockInServiceCenter,string createdBy, KeyValuePair[] laborData,int otherlineno= 0, string taskcode = "", bool istraveltask= false)
        {
            string sMethodName = "EndSegment";
            string sTraceParam = string.Empty;
            SegmentTask GenericSegmentTask = new SegmentTask();
            Task endtask = new Task();

            try
            {

                //Traceing all the neccesary parameters that are required.
                bool getTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (getTraceLog)
                {
                    sTraceParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                  "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                  "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                  "companyName:" + companyName + Environment.NewLine +
                                  "applicationServiceCenter:" + applicationCenterName + Environment.NewLine +
                                  "endTime:" + endTime.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, sTraceParam, "", "", "");
                }

                //Get the general based task.
                if (istraveltask)
                {
                   // A travel task is fetched under the travel segment ID, and its task code is
                   // overwritten with the configured travel task code before it is ended.
                   endtask = TaskManager.GetGenericTask(employee, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, ServiceSettings.TravelSegmentID, companyName, applicationCenterName);
                    endtask.TaskCode = taskcode;
                }
                else
                {
                    endtask = TaskManager.GetGenericTask(employee, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, ServiceSettings.GeneralSegmentID, companyName, applicationCenterName);
                }
                //Call the EndTask method to end the generic task.
                EndTask(employee, endtask, endTime, objServiceOrder, companyName, applicationCenterName, computerName, clockInServiceCenter, createdBy, laborData, otherlineno, "0");

                // The segment is marked completed only after EndTask has returned without
                // throwing.
                objServiceOrder.issegmentcompleted = true;

                GenericSegmentTask.ServiceOrder = objServiceOrder;
                GenericSegmentTask.Task = endtask;

                if (getTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return GenericSegmentTask;
            }
            catch (Exception ex)
            {
                // The parameter text is rebuilt only when tracing was off, so exceptions are
                // always logged with their context.
                if (sTraceParam == string.Empty)
                {
                    sTraceParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "applicationServiceCenter:" + applicationCenterName + Environment.NewLine + "endTime:" + endTime.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, sTraceParam, "", ex.Message, ex.StackTrace);
                // Callers always receive the fixed GenericBDEError message. The original message
                // and stack trace are kept only in the log.
                throw new Exception("GenericBDEError") { Source = "eXtend" }; ;
            }

        }

        /// <summary>
        /// This method is called while ending the task. This method is called from the EndSegment method.
        /// </summary>
        /// <param name="employee">Employee object.</param>
        /// <param name="objServiceOrder">ServiceOrder object.</param>
        /// <param name="endtask">Task object.</param>
        /// <param name="endtime">DateTime attribute to hold the end time of the task.</param>
        /// <param name="companyName">String attribute to hold the name of the company.</param>
        /// <param name="applicationServiceCenter">String attribute to hold the name of the service center.</param>
        /// <param name="computername">String attribute to hold the name of the computer.</param>
        /// <param name="createdBy">String attribute to hold the creator information.</param>
        /// <param name="laborData">KeyValuePair type of array containing the additional labor data needs to be saved while ending the Task.</param>
        /// <returns>SegmentTask object.</returns>
        public SegmentTask EndTask(Employee employee, Task endtask, DateTime endtime, ServiceOrder objServiceOrder, string companyName, string applicationServiceCenter, string computername, string ClockInServiceCenter, string createdBy, KeyValuePair[] laborData, int otherlineno = -1, string prcChanged = "0",  string outFrom="")
        {
            //EndTask Method start
            string sMethodName = className + ".EndTask";
            SegmentTask endedTask = new SegmentTask();
            Travelinfo traveldata = new Travelinfo();
            ServiceOrderDAL objServiceOrderDAL = new ServiceOrderDAL();
            int travelendlock = 0;
            string sTraceParam = string.Empty;

                try
            {
                bool getTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (getTraceLog)
                {
                    sTraceParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                  "TaskCode:" + endtask.TaskCode + Environment.NewLine +
                                  "endtime:" + endtime.ToString() + Environment.NewLine +
                                  "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                  "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                  "companyName:" + companyName + Environment.NewLine + 
                                  "employeeTimezone:" + employee.EmployeeTimeZone;

                    LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, sTraceParam, "", "", "");
                }


                //LabourTime with matching labor records
                int resultCode = 0;
                // Only a task that was actually started gets its end time set and is checked for
                // overlap with existing labour records. Result 1 means a matching record exists,
                // so the method aborts with RECORDEXISTS. Result 2 skips both the approval and the
                // travel save below.
                if (endtask.IsStarted)
                {
                    Task localEndtask = endtask;
                    localEndtask.TaskEnd = endtime;
                    resultCode = LaborTimeRecordManager.GetMatchingLaborTimeRecords(localEndtask.TaskStart, localEndtask.TaskEnd, -1, employee, localEndtask.SegmentID, companyName,localEndtask.TimeLogID);
                    if (resultCode == 1)
                        throw new Exception("RECORDEXISTS");

                    endtask.TaskEnd = endtime;
                }

                // The travel-started flag is cleared and the task is marked completed but not
                // approved before it is sent for approval.
                objServiceOrder.istravelstarted = false;
                endtask.IsCompleted = true;
                endtask.IsApproved = false;
                endedTask.ServiceOrder = objServiceOrder;
                endedTask.Task = endtask;

                // A resultCode of 0 is also what an unstarted task gets, so an unstarted task is
                // still sent for approval.
                if (resultCode != 2)
                {
                    SendForApproval(employee, endtask, Source, objServiceOrder, companyName, endtask.TaskStartedServiceCenter,computername, ClockInServiceCenter, "1", createdBy, laborData, prcChanged, outFrom);
                }

                // Travel rows are saved only for segment "-5" tasks, and only when the overlap
                // check did not return 2. The other-line number from the mileage save is stored
                // with the travel row.
                if (resultCode != 2 && endtask.SegmentID == ServiceSettings.TravelSegmentID)
                {
                    objServiceOrderDAL.SaveTravel(traveldata.SourceLatitude, traveldata.SourceLongitude, traveldata.DestinationLatitude, traveldata.DestinationLongitude, traveldata.EstimatedHours, endtask.EstimatedMiles, travelendlock,endtask.TimeLogID, otherlineno, endtask.SONumber,endtask.SOSNumber,endtask.EstimatedStartTime,endtask.EstimatedEndTime, employee);
                }
                #region Actions

                //Assume task end for the first task that is started
                //For MWO - Starting travel will assume MWO end also. So, below assumed start,end action should not execute            
                if ((objServiceOrder.EstimatedStartTime > Convert.ToDateTime("1/2/1970 23:59:59")) && (objServiceOrder.EstimatedStartTime > Convert.ToDateTime("1/2/1970 23:59:59"))) // Condition to check MWO assume start action
                {
                    bool assumedtaskstart = true;
                    Task[] startedTasksList = TaskManager.GetStartedTasks(employee, companyName, endtask.TaskStartedServiceCenter);

                    if (startedTasksList != null && startedTasksList.Length > 0)
                    {
                        // A started task counts as the same order only when the trimmed order and
                        // segment numbers match and the estimated start and end match exactly. Any
                        // such match means this end was not assumed, so no assumed action is
                        // recorded.
                        if (startedTasksList.Where(tasks => tasks.SONumber.Trim() == objServiceOrder.ServiceOrderNo &&
                                                                tasks.SOSNumber.Trim() == objServiceOrder.ServiceOrderSegmentNo &&
                                                                tasks.EstimatedStartTime == objServiceOrder.EstimatedStartTime &&
                                                                tasks.EstimatedEndTime == objServiceOrder.EstimatedEndTime
                                                                ).Count() > 0)
                        {
                            assumedtaskstart = false;
                        }
                    }
                    // Travel tasks, segment "-5", never record an assumed start or end action.
                    if (assumedtaskstart && endtask.SegmentID != ServiceSettings.TravelSegmentID)
                    {
                        // Completed is recorded for orders still in Estimated status, and Stopped
                        // for all others.
                        if (objServiceOrder.ServiceOrderStatus == OrderStatus.Estimated)
                        {
                            objServiceOrderDAL.SaveEmployeeAction(companyName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, objServiceOrder.LineNo.ToString(), (int)EmployeeAction.Completed);
                        }
                        else
                        {
                            objServiceOrderDAL.SaveEmployeeAction(companyName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, objServiceOrder.LineNo.ToString(), (int)EmployeeAction.Stopped);
                        }
                    }
                }
                #endregion

                #region Lock SO and Lock SOS             

                // The segment is locked with the task code and segment ID after approval and
                // actions have been handled.
                if ((endtask.SegmentID != ServiceSettings.LunchSegmentID && endtask.SegmentID != ServiceSettings.ClockInOutSegmentID))
                {
                    objServiceOrderDAL.LockSOS(companyName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, endtask.TaskCode, "0", Convert.ToString(endtask.SegmentID));
                }


                // When the travel ran against a different order than the segment being ended, that
                // travel order's segment is locked as well, with the ended order's line number
                // passed in.
                if ((endtask.travelinfo != null) && (endtask.travelinfo.TravelSONumber != null) && (endtask.travelinfo.TravelSONumber != objServiceOrder.ServiceOrderNo))
                {
                    objServiceOrderDAL.LockSOS(companyName, employee.EmployeeNo, endtask.travelinfo.TravelSONumber, endtask.travelinfo.TravelSOSNumber, endtask.TaskCode, "0", Convert.ToString(objServiceOrder.LineNo));
                }
                #endregion

                if (getTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // EndTask Method end

                return endedTask;
            }
            catch (Exception ex)
            {
                // The parameter text is rebuilt only when tracing was off, so exceptions are
                // always logged with their context.
                if (sTraceParam == string.Empty)
                {
                    sTraceParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                  "TaskCode:" + endtask.TaskCode + Environment.NewLine +
                                  "endtime:" + endtime.ToString() + Environment.NewLine +
                                  "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                  "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                  "companyName:" + companyName + Environment.NewLine +
                                  "employeeTimezone:" + employee.EmployeeTimeZone;

                }
                LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, sTraceParam, "", ex.Message, ex.StackTrace);

                // Cancellation errors keep their message so callers can tell them apart. Every
                // other error becomes GenericBDEError.
                if (ex.Message.Contains("CancelledStatusError"))
                {
                    throw new Exception("CancelledStatusError");
                }
                else if (ex.Message.ToLower().Contains("cancelled"))
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    throw new Exception("GenericBDEError") { Source = "eXtend" };
                }
            }
        }

        /// <summary>
        /// This method is called to save the other lines records.
        /// </summary>
        /// <param name="company">String attribute to hold the name of the company.</param>
        /// <param name="serviceOrder">String attribute to hold the service order number.</param>
        /// <param name="segmentno">String attribute to hold the service order segment number.</param>
        /// <param name="costcomp">String attribute to hold the cost comp code.</param>
        /// <param name="estimatemiles">Estimated miles done.</param>
        /// <param name="actualmiles">Actual miles done.</param>
        /// <param name="employeeNo">String attribute to hold the employee number.</param>
        /// <returns>Int per se.</returns>
        public int SaveOtherlines(string company, string serviceOrder, string segmentno, string costcomp, decimal estimatemiles, decimal actualmiles, string employeeNo)
        {
            string sMethodName = className + ".SaveOtherlines";
            string sTraceParam = string.Empty;
            string otherLines = string.Empty;
            try
            {
                bool getTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (getTraceLog)
                {
                    sTraceParam = "Parameters - employeeno:" + employeeNo + Environment.NewLine +
                                  "ServiceOrderNo:" + serviceOrder + Environment.NewLine +
                                  "ServiceOrderSegmentNo:" + segmentno + Environment.NewLine +
                                  "companyName:" + company ;
                    LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, sTraceParam, "", "", "");
                }

                TaskDAL objTaskDAL = new TaskDAL();
                // The data layer returns the new other-line number as a string.
                otherLines = objTaskDAL.SaveOtherLines(company, serviceOrder, segmentno, costcomp, estimatemiles, actualmiles, employeeNo);

                if (getTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                // A reply that is not numeric makes Convert.ToInt32 throw. That exception is
                // caught below, so the method returns 0.
                return Convert.ToInt32(otherLines);

            }
            catch (Exception ex)
            {
                if (sTraceParam == string.Empty)
                {
                    sTraceParam = "Parameters - employeeno:" + employeeNo + Environment.NewLine +
                                   "ServiceOrderNo:" + serviceOrder + Environment.NewLine +
                                   "ServiceOrderSegmentNo:" + segmentno + Environment.NewLine +
                                   "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, sTraceParam, "", ex.Message, ex.StackTrace);
                // Failures are logged and reported as 0 instead of thrown, so ending travel
                // continues without a mileage line.
                return 0;

            }
        }

        /// <summary>
        /// This method is used to delete the other lines records.
        /// </summary>
        /// <param name="company">String attribute to hold the name of the company.</param>
        /// <param name="serviceOrder">String attribute to hold the service order number.</param>
        /// <param name="segmentno">String attribute to hold the service order segment number.</param>
        /// <param name="lineno">String attribute to hold the line number.</param>
        /// <param name="employeeNo">String attribute to hold the employee number.</param>
        public void DeleteOtherlines(string company, string serviceOrder, string segmentno, string lineno, string employeeNo)
        {
            //DeleteOtherlines Method start
            string sMethodName = className + ".DeleteOtherlines";
            string sTraceParam = string.Empty;

            try
            {
                bool getTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (getTraceLog)
                {
                    sTraceParam = "Parameters - employeeno:employee" + Environment.NewLine +
                                  "ServiceOrderNo:" + serviceOrder + Environment.NewLine +
                                  "ServiceOrderSegmentNo:" + segmentno + Environment.NewLine +
                                  "companyName:" + company + Environment.NewLine +
                                  "lineNo:" + lineno;
                    LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, sTraceParam, "", "", "");
                }

                TaskDAL objTaskDAL = new TaskDAL();

                // Only the single line identified by lineno is removed.
                objTaskDAL.DeleteOtherLines(company, serviceOrder, segmentno, lineno, employeeNo);

                if (getTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (sTraceParam == string.Empty)
                {
                    sTraceParam = "Parameters - employeeno:employee" + Environment.NewLine +
                                  "ServiceOrderNo:" + serviceOrder + Environment.NewLine +
                                  "ServiceOrderSegmentNo:" + segmentno + Environment.NewLine +
                                  "companyName:" + company + Environment.NewLine +
                                  "lineNo:" + lineno;
                }
                LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, sTraceParam, "", ex.Message, ex.StackTrace);
                // The original exception is rethrown unchanged, keeping its stack trace.
                throw;

            }
        }

        /// <summary>
        /// This method is called to send a segment for approval.
        /// </summary>
        /// <param name="employee">Employee object.</param>
        /// <param name="approvedfrom">Stiring attribute for approvedfrom.</param>
        /// <param name="objServiceOrder">ServiceOrder object.</param>
        /// <param name="generictask">Task object.</param>
        /// <param name="companyName">String attribute to hold the name of the company.</param>
        /// <param name="applicationCenterName">String attribute to hold the name of the service center.</param>
        /// <param name="computerName">String attribute to hold the name of the computer.</param>
        /// <param name="createdBy">String attribute to hold the creator information.</param>
        /// <returns></returns>
        public SegmentTask SendSegmentForApproval(Employee employee, string approvedfrom, ServiceOrder objServiceOrder, Task generictask, string companyName, string applicationCenterName, string computerName, string createdBy)
        {
            //SendSegmentForApproval method Start
            string sMethodName = className + ".SendSegmentForApproval";
            string sTraceParam = string.Empty;
            SegmentTask segmentApproved = new SegmentTask();
            try
            {
                bool getTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (getTraceLog)
                {
                    sTraceParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                  "approvedfrom:" + approvedfrom + Environment.NewLine +
                                  "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                  "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                  "companyName:" + companyName + Environment.NewLine +
                                  "applicationCenterName:" + applicationCenterName + Environment.NewLine +
                                  "computerName:" + computerName;

                    LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, sTraceParam, "", "", "");
                }

                //Get the generic task data to save the LabourTime.
                if (generictask == null)
                    generictask = TaskManager.GetGenericTask(employee, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, ServiceSettings.GeneralSegmentID, companyName, applicationCenterName);

                //Call the SendForApproval method.
                SendForApproval(employee, generictask, approvedfrom, objServiceOrder, companyName, applicationCenterName, computerName, employee.ClockInServiceCenter,"1", createdBy, null);

                //Set the objServiceOrder object attribute values.
                objServiceOrder.IsPending = false;
                // After approval the segment is neither started, completed nor pending, so it can
                // be worked again.
                objServiceOrder.issegmentstarted = false;
                objServiceOrder.issegmentcompleted = false;

                //Update the values of the tasks as needed and set the values in SegmentTask object.
                generictask.IsApproved = true;
                segmentApproved.ServiceOrder = objServiceOrder;
                segmentApproved.Task = generictask;

                if (getTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return segmentApproved;
            }
            catch (Exception ex)
            {
                if (sTraceParam == string.Empty)
                {
                    sTraceParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                  "approvedfrom:" + approvedfrom + Environment.NewLine +
                                  "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                  "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                  "companyName:" + companyName + Environment.NewLine +
                                  "applicationCenterName:" + applicationCenterName + Environment.NewLine +
                                  "computerName:" + computerName;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, sTraceParam, "", ex.Message, ex.StackTrace);
                // The original exception is rethrown unchanged after logging.
                throw;
            }
        }
    }
}

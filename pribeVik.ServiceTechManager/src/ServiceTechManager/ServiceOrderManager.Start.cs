/*
 * Starts work for a technician on a service order segment and returns the task together with its
 * order as a SegmentTask. StartTask checks the segment and task against the data layer and looks
 * the order up again for work segments. It then writes a "start" time-log row through ManageTask,
 * records the Started action and locks the segment. After that it sends customer and foreman SMS
 * and saves a notification, skipping both when the class's Source field contains "addlabor".
 * StartTravel builds a travel task, can first save a map image and travel details, and hands the
 * task to StartTask along with the travel time-log id it got back. Both methods log entry and exit
 * only when tracing is enabled for the employee, and log then rethrow any exception raised inside
 * their try blocks.
 */
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.NotificationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using pribeVik.Common.Core;
using pribeVik.Settings;
using System.Timers;
using pribeVik.Common;
using NReco.VideoConverter;
using System.Drawing.Imaging;
using System.ServiceModel;
using pribeVik.ServiceTextBOI;




namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {








        #region Methods

        /// <summary>
        /// Starts the task.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="starttask">The starttask.</param>
        /// <param name="starttime">The starttime.</param>
        /// <param name="endTime">The end time.</param>
        /// <param name="objServiceOrder">The object service order.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <param name="TravelId">The travel time log id.</param>
        /// <param name="loadImageCount">if set to <c>true</c> [load image count].</param>
        /// <param name="loadTPOCount">if set to <c>true</c> [load TPO count].</param>
        /// <returns></returns>
        public SegmentTask StartTask(Employee employee, Task starttask, DateTime starttime, DateTime endTime, ServiceOrder objServiceOrder, string companyName,
            int TravelId, bool loadImageCount, bool loadTPOCount)
        {
            // The method name is prefixed with the class's className field so log entries from
            // both methods can be told apart.
            string methodName = className + ".StartTask";
            // Stays empty unless tracing is on; the catch block tests for emptiness to decide
            // whether it still has to build the parameter text.
            string stringparameters = string.Empty;
            // Created up front and filled only on success, so a failed start never returns a
            // partly built result, because the catch rethrows.
            SegmentTask startSegTask = new SegmentTask();
            bool eServicesendSMS=false;
            try
            {
                // Evaluated once and reused for both the start and end log entries; if an
                // exception escapes, the end entry is never written and the catch logs instead.
                bool isLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isLog)
                {
                    stringparameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine
                        + "TaskCode:" + starttask.TaskCode + Environment.NewLine
                        + "Source:" + Source + Environment.NewLine
                        + "starttime:" + starttime.ToString() + Environment.NewLine
                        + "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine
                        + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "employeeTimezone:" + employee.EmployeeTimeZone; //Added for timezone

                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, stringparameters);
                }
                // Used only at the end of the method, after the time log, action and locks are
                // written, to save a TravelStarted or PerformTask notification.
                SaveNotificationManager saveNotificationObj = new SaveNotificationManager();
                // Defaults to true, which blocks the TaskStarted SMS further down. Clock-in/out
                // and lunch segments never query, so they never send it. For other segments it
                // takes the value from GetIsTaskStartedEarlier; when that returns false, flag1
                // becomes false and the TaskStarted messages may go out.
                bool flag1 = true;
                ServiceOrderDAL objServiceOrderDal = new ServiceOrderDAL();

                ServiceOrder result = null;
                // Clock-in/out and lunch segments skip both the earlier-start lookup and the task
                // existence check.
                if (starttask.SegmentID != ServiceSettings.ClockInOutSegmentID && starttask.SegmentID != ServiceSettings.LunchSegmentID)
                {
                    flag1 = objServiceOrderDal.GetIsTaskStartedEarlier(companyName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo,
                        objServiceOrder.ServiceOrderSegmentNo, starttask.SegmentID);
                    // General and travel segments are not tied to a specific task row, so only the
                    // remaining segments must find the task code for this order, segment and
                    // employee.
                    if ((starttask.SegmentID != ServiceSettings.GeneralSegmentID) && (starttask.SegmentID != ServiceSettings.TravelSegmentID))
                    {
                        if (!objServiceOrderDal.GetIsTaskExists(companyName, objServiceOrder.ServiceOrderNo,
                        objServiceOrder.ServiceOrderSegmentNo, starttask.SegmentID, starttask.TaskCode, employee.EmployeeNo))
                        {
                            // Message and Source carry the same literal, so the condition can be
                            // recognised from either property by whoever catches it.
                            throw new Exception("TaskDoesnotExits") { Source = "TaskDoesnotExits" };
                        }

                    }
                }

                //added for Split-settings
                string SC = starttask.TaskStartedServiceCenter != null && starttask.TaskStartedServiceCenter != "" ?
                              starttask.TaskStartedServiceCenter : objServiceOrder.ServiceCenter;
                // SC, set just above, is the service center the task was started in when that is
                // non-empty, otherwise the order's own center. It is used for every lookup and
                // write below and written back to the task and order. Work segments, meaning
                // anything other than lunch, clock-in/out, idle and travel, reload the order here.
                if ((starttask.SegmentID != ServiceSettings.LunchSegmentID) && (starttask.SegmentID != ServiceSettings.ClockInOutSegmentID) && (starttask.SegmentID != ServiceSettings.IdleSegmentID) && (starttask.SegmentID != ServiceSettings.TravelSegmentID))
                {
                    // Looks the order up with its own estimated start and end times. A null result
                    // means the order is not available to this employee, and the else branch near
                    // the end then throws.
                    result = GetServiceOrder(employee, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo,
                        objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime, companyName, SC, loadImageCount, loadTPOCount);
                }

                //Avoid starting a deallocated SO
                if ((starttask.SegmentID == ServiceSettings.LunchSegmentID) || (starttask.SegmentID == ServiceSettings.ClockInOutSegmentID) || (starttask.SegmentID == ServiceSettings.IdleSegmentID) || (starttask.SegmentID == ServiceSettings.TravelSegmentID) || result != null)
                {

                    // Reached only for lunch, clock-in/out, idle or travel segments, or when the
                    // reload above returned an order. writeAction decides whether a Started
                    // employee action is recorded below.
                    bool writeAction = true;
                    // Returns the tasks this employee currently has started in center SC; null or
                    // empty leaves writeAction true.
                    Task[] tasks = TaskManager.GetStartedTasks(employee, companyName, SC);
                    if (tasks != null && tasks.Length > 0)
                    {
                        // A started task counts as the same order only when number, segment and
                        // both estimated times all match. The stored numbers are trimmed; the
                        // incoming order numbers are compared as given.
                        if (tasks.Where(tasks1 => tasks1.SONumber.Trim() == objServiceOrder.ServiceOrderNo
                            && tasks1.SOSNumber.Trim() == objServiceOrder.ServiceOrderSegmentNo
                            && tasks1.EstimatedStartTime == objServiceOrder.EstimatedStartTime
                            && tasks1.EstimatedEndTime == objServiceOrder.EstimatedEndTime).Count() > 0)
                        {
                            // The order already has a running task for this employee, so a second
                            // Started action is not written, although the time log below is still
                            // written.
                            writeAction = false;
                        }
                    }

                    // Writes the "start" row for this segment and returns the time-log id kept on
                    // the task. TravelId is passed through unchanged; StartTravel supplies the id
                    // from SaveTravelDetails, or 0 when it had no travel info.
                    int TimeLogID = objServiceOrderDal.ManageTask(employee, objServiceOrder.ServiceOrderNo,
                        objServiceOrder.ServiceOrderSegmentNo, starttask.SegmentID,
                        1, starttime, endTime, "start", "",
                        objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime,
                        SC, -1, companyName, TravelId);

                    // The Started action is considered only when the estimated start is later than
                    // the fixed threshold parsed here; orders carrying an earlier default time
                    // record no action.
                    if (objServiceOrder.EstimatedStartTime > Convert.ToDateTime("1/2/1970 23:59:59") && objServiceOrder.EstimatedStartTime > Convert.ToDateTime("1/2/1970 23:59:59"))
                    {
                        // Travel segments are excluded because StartTravel records TravelStarted
                        // itself, and only for assigned orders.
                        if (writeAction && starttask.SegmentID != ServiceSettings.TravelSegmentID)
                            objServiceOrderDal.SaveEmployeeAction(companyName, employee.EmployeeNo,
                                objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo,
                                objServiceOrder.LineNo.ToString(),
                                (int)EmployeeAction.Started);
                    }

                    // Every segment except lunch and clock-in/out locks the order segment for this
                    // employee and task code.
                    if (starttask.SegmentID != ServiceSettings.LunchSegmentID && starttask.SegmentID != ServiceSettings.ClockInOutSegmentID)
                    {
                        objServiceOrderDal.LockSOS(companyName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo,
                            objServiceOrder.ServiceOrderSegmentNo, starttask.TaskCode, "1", Convert.ToString(starttask.SegmentID));
                    }


                    // When travel info names a different order from the one being started, that
                    // travel order is locked as well.
                    if (starttask.travelinfo != null && starttask.travelinfo.TravelSONumber != null && starttask.travelinfo.TravelSONumber != objServiceOrder.ServiceOrderNo)
                    {
                        objServiceOrderDal.LockSOS(companyName, employee.EmployeeNo, starttask.travelinfo.TravelSONumber,
                    starttask.travelinfo.TravelSOSNumber, starttask.TaskCode, "1", Convert.ToString(objServiceOrder.LineNo));
                    }


                    // The caller's Task object is changed in place. StartTravel depends on this,
                    // because it ignores the returned SegmentTask and keeps using its own task
                    // instance.
                    starttask.TaskStart = starttime;
                    starttask.IsCompleted = false;
                    starttask.IsApproved = false;
                    starttask.EstimatedStartTime = objServiceOrder.EstimatedStartTime;
                    starttask.EstimatedEndTime = objServiceOrder.EstimatedEndTime;
                    starttask.TimeLogID = TimeLogID;
                    starttask.TaskStartedServiceCenter = SC;
                    // The caller's ServiceOrder is also changed in place: it is marked pending and
                    // given the started service center.
                    objServiceOrder.IsPending = true;
                    //Added for Split-settings
                    objServiceOrder.TaskStartedServiceCenter = SC;

                    // Runs after TaskStart, the estimated times and TimeLogID have been set on the
                    // task, so the duration sees the values just written.
                    starttask.TimeSpent = CalculateDuration(starttask, employee);

                    startSegTask.ServiceOrder = objServiceOrder;

                    startSegTask.Task = starttask;



                    // The integration setting chooses between two message sources: a dictionary of
                    // configured bodies when set, and the older DataSet templates when not.
                    if (ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia)
                    {
                        eServicesendSMS = true;
                    }
                    else
                    {
                        eServicesendSMS = false;
                    }
                    // Travel starts send TravelStarted messages without the flag1 check, so a
                    // repeated travel start sends them again. Sources containing "addlabor" send
                    // nothing.
                    if (starttask.SegmentID == ServiceSettings.TravelSegmentID && !Source.Contains("addlabor"))
                    {
                        if (eServicesendSMS)
                        {
                            //techcus-347_eservice+_bodyconstructionfromnotifyconfiguration_integrationwith_eservicebackoffice
                            bool Tocustomer = false;
                            Dictionary<string, string> getSMS = null;
                            // The dictionary path asks separately for a customer body and a
                            // foreman body; a null or empty dictionary skips that recipient.
                            getSMS = objServiceOrderDal.GetePriroRiaSMSBody("TravelStarted", employee.CultureID, employee.Company, employee.ServiceCenter, employee.EmployeeNo, "customer");
                            if (getSMS != null && getSMS.Count > 0)
                            {
                                // The dictionary indexer throws KeyNotFoundException if any of the
                                // four keys is missing, and that exception aborts the whole start
                                // after the time log was written.
                                string SMSBody = Convert.ToString(getSMS["SMSBody"]);
                                string SMSBodyGeneralToCC = Convert.ToString(getSMS["SMSBodyGeneralToCC"]);
                                string GeneralToSMS = Convert.ToString(getSMS["GeneralToSMS"]);
                                string GeneralToCCSMS = Convert.ToString(getSMS["GeneralToCCSMS"]);
                                sendSMSCustomer(objServiceOrder.CustomerCode, objServiceOrder.Company, SMSBody,
                          employee.EmployeeName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, startSegTask.Task.Description, objServiceOrder.SerialNo, objServiceOrder.UnitNo,
                          true, SMSBodyGeneralToCC, GeneralToSMS, GeneralToCCSMS);
                                // Records that the general and CC recipients were already served
                                // by the customer message.
                                Tocustomer = true;
                            }
                            Dictionary<string, string> getSMSFrmn = null;
                            getSMSFrmn = objServiceOrderDal.GetePriroRiaSMSBody("TravelStarted", employee.CultureID, employee.Company, employee.ServiceCenter, employee.EmployeeNo, "foreman");
                            if (getSMSFrmn != null && getSMSFrmn.Count > 0)
                            {
                                string SMSBodyForeman = Convert.ToString(getSMSFrmn["SMSBody"]);
                                string SMSBodyGeneralToCCForeman = "";
                                string GeneralToSMSForeman = "";
                                string GeneralToCCSMSForeman = "";
                                // The general and CC fields go with only one of the two messages.
                                // For example, if the customer body was found and sent, the
                                // foreman call gets three empty strings; if the customer
                                // dictionary was empty, the foreman call carries the foreman
                                // dictionary's general and CC values.
                                if (!Tocustomer)
                                {
                                    SMSBodyGeneralToCCForeman = Convert.ToString(getSMSFrmn["SMSBodyGeneralToCC"]);
                                    GeneralToSMSForeman = Convert.ToString(getSMSFrmn["GeneralToSMS"]);
                                    GeneralToCCSMSForeman = Convert.ToString(getSMSFrmn["GeneralToCCSMS"]);
                                }
                                sendSMSForeman(SMSBodyForeman, objServiceOrder.Company,
                        employee.EmployeeForeman, employee.EmployeeName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, startSegTask.Task.Description,
                        objServiceOrder.SerialNo, objServiceOrder.UnitNo, employee.ERPDataLang, true, SMSBodyGeneralToCCForeman, GeneralToSMSForeman, GeneralToCCSMSForeman);
                            }
                            //techcus-347
                        }
                        else
                        //old condition
                        { 
                            // The older template path reads one template per recipient. Only the
                            // first row of the first table is used, and it needs a true SendMail
                            // flag and a Body column.
                            DataSet sendMail;
                            sendMail = objServiceOrderDal.GetSMSBody("TravelStratedSMSCustomerTemplate", employee.CultureID,
                                                        employee.Company, employee.ServiceCenter, employee.EmployeeNo);
                            // Tables[0] is read without checking the table count, so the DataSet
                            // must contain at least one table whenever it is non-null.
                            if (sendMail != null && sendMail.Tables[0].Rows.Count > 0 && Convert.ToBoolean(sendMail.Tables[0].Rows[0]["SendMail"]) == true)
                            {
                                string body = sendMail.Tables[0].Rows[0]["Body"].ToString();
                                // The customer message needs both the customer code and the
                                // company; if either is null, the message is silently skipped.
                                if (objServiceOrder.CustomerCode != null && objServiceOrder.Company != null)
                                    sendSMSCustomer(objServiceOrder.CustomerCode, objServiceOrder.Company, body,
                              employee.EmployeeName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, startSegTask.Task.Description, objServiceOrder.SerialNo, objServiceOrder.UnitNo, false, "", "", "");
                            }

                            // The same DataSet variable is reused for the foreman template,
                            // replacing the customer template.
                            sendMail = objServiceOrderDal.GetSMSBody("TravelStratedSMSForemanTemplate", employee.CultureID,
                                                      employee.Company, employee.ServiceCenter, employee.EmployeeNo);

                            if (sendMail != null && sendMail.Tables[0].Rows.Count > 0 && Convert.ToBoolean(sendMail.Tables[0].Rows[0]["SendMail"]) == true)
                            {
                                string body = sendMail.Tables[0].Rows[0]["Body"].ToString();
                                // The foreman message needs a foreman number that is not blank
                                // once trimmed, plus a company.
                                if (employee.EmployeeForeman != null && employee.EmployeeForeman.Trim() != "" && objServiceOrder.Company != null)
                                    sendSMSForeman(body, objServiceOrder.Company,
                                    employee.EmployeeForeman, employee.EmployeeName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, startSegTask.Task.Description, objServiceOrder.SerialNo, objServiceOrder.UnitNo, employee.ERPDataLang, false,"","","");
                            }
                        }
                    }
                    else if (!Source.Contains("addlabor")) //Added no need to send SMS in case of addlabours
                    {
                        // Non-travel starts send TaskStarted messages through the same two paths
                        // as travel, but each send also requires flag1 to be false, that is, a
                        // segment not started earlier.
                        if (eServicesendSMS)
                        {
                            //techcus-347_eservice+_bodyconstructionfromnotifyconfiguration_integrationwith_eservicebackoffice
                            bool Tocustomer = false;
                            Dictionary<string, string> getSMS = null;
                            getSMS = objServiceOrderDal.GetePriroRiaSMSBody("TaskStarted", employee.CultureID, employee.Company, employee.ServiceCenter, employee.EmployeeNo, "customer");
                            // The dictionary is fetched even when flag1 is true; only the send is
                            // skipped.
                            if (!flag1 && getSMS != null && getSMS.Count > 0)
                            {
                                string SMSBody = Convert.ToString(getSMS["SMSBody"]);
                                string SMSBodyGeneralToCC = Convert.ToString(getSMS["SMSBodyGeneralToCC"]);
                                string GeneralToSMS = Convert.ToString(getSMS["GeneralToSMS"]);
                                string GeneralToCCSMS = Convert.ToString(getSMS["GeneralToCCSMS"]);
                                sendSMSCustomer(objServiceOrder.CustomerCode, objServiceOrder.Company, SMSBody,
                          employee.EmployeeName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, startSegTask.Task.Description, objServiceOrder.SerialNo, objServiceOrder.UnitNo,
                          true, SMSBodyGeneralToCC, GeneralToSMS, GeneralToCCSMS);
                                // As in the travel branch, a sent customer message keeps the
                                // general and CC fields off the foreman message.
                                Tocustomer = true;
                            }
                            Dictionary<string, string> getSMSFrmn = null;
                            getSMSFrmn = objServiceOrderDal.GetePriroRiaSMSBody("TaskStarted", employee.CultureID, employee.Company, employee.ServiceCenter, employee.EmployeeNo, "foreman");
                            // Same flag1 gate for the foreman; with flag1 true neither recipient
                            // gets a TaskStarted message.
                            if (!flag1 && getSMSFrmn != null && getSMSFrmn.Count > 0)
                            {
                                string SMSBodyForeman = Convert.ToString(getSMSFrmn["SMSBody"]);
                                string SMSBodyGeneralToCCForeman = "";
                                string GeneralToSMSForeman = "";
                                string GeneralToCCSMSForeman = "";
                                if (!Tocustomer)
                                {
                                    SMSBodyGeneralToCCForeman = Convert.ToString(getSMSFrmn["SMSBodyGeneralToCC"]);
                                    GeneralToSMSForeman = Convert.ToString(getSMSFrmn["GeneralToSMS"]);
                                    GeneralToCCSMSForeman = Convert.ToString(getSMSFrmn["GeneralToCCSMS"]);
                                }
                                sendSMSForeman(SMSBodyForeman, objServiceOrder.Company,
                        employee.EmployeeForeman, employee.EmployeeName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, startSegTask.Task.Description,
                        objServiceOrder.SerialNo, objServiceOrder.UnitNo, employee.ERPDataLang, true, SMSBodyGeneralToCCForeman, GeneralToSMSForeman, GeneralToCCSMSForeman);
                            }
                            //techcus-347
                        }
                        else
                        {
                            DataSet sendMail;

                            // Template path for task starts, using the task-start customer and
                            // foreman templates.
                            sendMail = objServiceOrderDal.GetSMSBody("TaskStartedTemplateSMS", employee.CultureID,
                                                        employee.Company, employee.ServiceCenter, employee.EmployeeNo);
                            // All four conditions must hold, so a template whose SendMail flag is
                            // false turns the message off without changing code.
                            if (!flag1 && sendMail != null && sendMail.Tables[0].Rows.Count > 0 && Convert.ToBoolean(sendMail.Tables[0].Rows[0]["SendMail"]) == true)
                            {
                                string body = sendMail.Tables[0].Rows[0]["Body"].ToString();
                                if (objServiceOrder.CustomerCode != null && objServiceOrder.Company != null)
                                    sendSMSCustomer(objServiceOrder.CustomerCode, objServiceOrder.Company, body,
                              employee.EmployeeName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, startSegTask.Task.Description, objServiceOrder.SerialNo, objServiceOrder.UnitNo, false, "", "", "");
                            }
                            sendMail = objServiceOrderDal.GetSMSBody("TaskStartedTemplateForemanSMS", employee.CultureID,
                                                      employee.Company, employee.ServiceCenter, employee.EmployeeNo);

                            // The foreman template is gated on flag1 exactly like the customer
                            // one.
                            if (!flag1 && sendMail != null && sendMail.Tables[0].Rows.Count > 0 && Convert.ToBoolean(sendMail.Tables[0].Rows[0]["SendMail"]) == true)
                            {
                                string body = sendMail.Tables[0].Rows[0]["Body"].ToString();
                                if (employee.EmployeeForeman != null && employee.EmployeeForeman.Trim() != "" && objServiceOrder.Company != null)
                                    sendSMSForeman(body, objServiceOrder.Company,
                                    employee.EmployeeForeman, employee.EmployeeName, employee.EmployeeNo, objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, startSegTask.Task.Description, objServiceOrder.SerialNo, objServiceOrder.UnitNo, employee.ERPDataLang, false, "", "", "");
                            }
                        }
                    }



                    // The notification follows the same travel versus addlabor split as the SMS
                    // block but depends on the travel configuration, not the integration flag.
                    if (starttask.SegmentID == ServiceSettings.TravelSegmentID && !Source.Contains("addlabor"))
                    {
                        // Travel settings are loaded again here, also when StartTravel has already
                        // loaded them.
                        TravelDetails travelDetails = GetTravelDetails(companyName, employee.ERPDataLang);

                        // With travel in miles and the miles setting on, the notification goes
                        // against the travel order from travelinfo, so travelinfo must be non-null
                        // on this path.
                        if (travelDetails.IsTravelinMiles == true && travelDetails.IsMilesWOS == true)
                        {

                            // The travel estimated start time is passed in both the start and end
                            // positions.
                            saveNotificationObj.SaveNotification(companyName, SC, starttask.travelinfo.TravelSONumber,
                            starttask.travelinfo.TravelSOSNumber, starttask.travelinfo.TravelEstimatedStartTime,
                            starttask.travelinfo.TravelEstimatedStartTime, 0,
                            employee.EmployeeNo, "", NotificationType.TravelStarted.ToString());

                        }
                        else if (travelDetails.IsHoursWOS == true)
                        {
                            // With the hours setting on, the notification goes against the order
                            // being started. If neither setting applies, a travel start saves no
                            // notification.
                            saveNotificationObj.SaveNotification(companyName, SC, objServiceOrder.ServiceOrderNo,
                              objServiceOrder.ServiceOrderSegmentNo, objServiceOrder.EstimatedStartTime,
                              objServiceOrder.EstimatedEndTime, 0,
                              employee.EmployeeNo, "", NotificationType.TravelStarted.ToString());
                        }

                    }
                    else if (!Source.Contains("addlabor"))
                    {
                        // Every other non-addlabor start saves a PerformTask notification for the
                        // order.
                        saveNotificationObj.SaveNotification(companyName, SC, objServiceOrder.ServiceOrderNo,
                            objServiceOrder.ServiceOrderSegmentNo, objServiceOrder.EstimatedStartTime,
                            objServiceOrder.EstimatedEndTime, 0,
                            employee.EmployeeNo, "", NotificationType.PerformTask.ToString());
                    }
                }
                else
                {
                    // Thrown when a work segment's order reload returned null; no time log,
                    // action, lock or message is written in that case.
                    throw new Exception("Service Order has been already deallocated");
                }
                if (isLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // If tracing was off, the parameter text is built only now so the exception entry
                // still carries the inputs.
                if (stringparameters == string.Empty)
                {
                    stringparameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine
                    + "TaskCode:" + starttask.TaskCode + Environment.NewLine
                    + "Source:" + Source + Environment.NewLine
                    + "starttime:" + starttime.ToString() + Environment.NewLine
                    + "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine
                    + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                    + "companyName:" + companyName + Environment.NewLine
                    + "employeeTimezone:" + employee.EmployeeTimeZone; //Added for timezone
                }

                // The exception is logged whatever the tracing setting, with message and stack
                // trace.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, stringparameters, "", ex.Message, ex.StackTrace);
                // The bare throw rethrows the same exception with its original stack trace;
                // changes already written through the data layer stay in place.
                throw;
            }



            // Only reached on success, with the task and order both updated in place.
            return startSegTask;
        }

        /// <summary>
        /// StartTravel
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="objServiceOrder"></param>
        /// <param name="companyName"></param>
        /// <param name="applicationServiceCenter"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="map"></param>
        /// <param name="Triinfo"></param>
        /// <param name="loadImageCount"></param>
        /// <param name="loadTPOCount"></param>
        /// <returns></returns>
        public SegmentTask StartTravel(Employee employee, ServiceOrder objServiceOrder, string companyName,
            string applicationServiceCenter, DateTime startTime, DateTime endTime, FilesUserData map, Travelinfo Triinfo,
            bool loadImageCount, bool loadTPOCount)
        {
            // Same logging pattern as StartTask, under its own method name.
            string methodName = className + ".StartTravel";
            string stringparameters = string.Empty;
            // Loaded before the try block, so a failure here propagates without the exception log
            // entry.
            TravelDetails travelDetails = GetTravelDetails(companyName, employee.ERPDataLang);
            // A null order is allowed only when the hours setting for monthly orders is on; the
            // method then falls back to the monthly work order for the application's service
            // center.
            if (objServiceOrder == null && travelDetails.IsHoursMOS == true)
            {

                // Both sequences are filtered on the same service center and read at index 0, so
                // order number and segment come from the same first entry. ElementAt(0) throws
                // ArgumentOutOfRangeException when no entry matches the center.
                var MWOs = travelDetails.MonthlyWOHours.Where(item => item.ServiceCenter == applicationServiceCenter).Select(item => item.MWONo);
                var MWOsSeg = travelDetails.MonthlyWOHours.Where(item => item.ServiceCenter == applicationServiceCenter).Select(item => item.MWOSeg);
                // The same fixed time literal is passed as both estimated start and end for the
                // monthly order lookup.
                objServiceOrder = GetServiceOrder(employee,
                            (MWOs.ElementAt(0)),
                            (MWOsSeg.ElementAt(0)),
                            Convert.ToDateTime("01/01/1970 05:30:00"),
                            Convert.ToDateTime("01/01/1970 05:30:00"),
                            companyName, applicationServiceCenter, loadImageCount, loadTPOCount);
            }
            // The estimated miles read here are used only in the log text; the travel task gets
            // its miles from Triinfo directly.
            decimal estimatedMiles=0;
            if (Triinfo != null) { estimatedMiles = Triinfo.EstimatedMiles; }
            SegmentTask startSegTask = new SegmentTask();
            // Both ids stay 0 when no map is saved or no travel info is given, and 0 then flows on
            // into SaveTravelDetails and ManageTask.
            int MapTimeLogID = 0;
            int CreateTravelTimeLogId = 0;
            string TaskCode = string.Empty;
            try
            {
                bool isLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isLog)
                {
                    stringparameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine
                        + "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine
                        + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine
                        + "startTime:" + startTime.ToString() + Environment.NewLine
                        + "CostComp:" + travelDetails.CostCompCode + Environment.NewLine
                        + "map:" + Environment.NewLine
                        + "EstimatedMiles:" + estimatedMiles.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, stringparameters);
                }



                // The map is saved only when the SaveMapImage setting is present and converts to
                // true, and a map with a file name was supplied.
                if (ApplicationParameters.Instance.AppConfigs.SaveMapImage != null
                    && Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.SaveMapImage) && map != null && map.FileName != null)
                {
                    FilesUserData[] data = new FilesUserData[1];
                    // The map is filed against the order being started by default.
                    map.ServiceOrderNumber = objServiceOrder.ServiceOrderNo;
                    map.ServiceOrderSegment = objServiceOrder.ServiceOrderSegmentNo;
                    // Under the miles configuration with monthly hours, the map is refiled against
                    // the travel order named in Triinfo, provided both its numbers are present.
                    if ((travelDetails.IsTravelinMiles == true) && (travelDetails.IsHoursMOS == true) && (travelDetails.IsMilesWOS == true) && Triinfo != null && Triinfo.TravelSONumber != null && Triinfo.TravelSOSNumber != null)
                    {
                        map.ServiceOrderNumber = Triinfo.TravelSONumber;
                        map.ServiceOrderSegment = Triinfo.TravelSOSNumber;
                    }

                    data[0] = map;
                    DocumentControl docControl = new DocumentControl();
                    // The id returned by SaveAllFiles links the saved map to the travel details
                    // written next.
                    MapTimeLogID = docControl.SaveAllFiles(data);
                }

                // Travel details are saved only when travel info exists; the returned id reaches
                // StartTask as TravelId and ends up in ManageTask.
                if (Triinfo != null)
                {
                    Travelinfo[] infos = new Travelinfo[1];
                    infos[0] = Triinfo;
                    CreateTravelTimeLogId = SaveTravelDetails(infos, MapTimeLogID, employee);
                }

                // The travel task code comes from the travel settings, not from the caller.
                TaskCode = travelDetails.TravelTaskCode;
                Task startTask = null;
                // Without travel info the travel task is created with 0 estimated miles.
                if (Triinfo != null)
                {
                    startTask = CreateTravelTask(objServiceOrder, companyName, applicationServiceCenter, TaskCode, Triinfo.EstimatedMiles, employee.EmployeeNo);
                }
                else
                {
                    startTask = CreateTravelTask(objServiceOrder, companyName, applicationServiceCenter, TaskCode, 0, employee.EmployeeNo);
                }
                // Attached before StartTask, which reads travelinfo to lock a different travel
                // order and to choose the order for the miles notification.
                startTask.travelinfo = Triinfo;
                // The returned SegmentTask is discarded; StartTask's changes to startTask and
                // objServiceOrder are what this method keeps. A failure inside StartTask is logged
                // there and again by this method's catch.
                StartTask(employee, startTask, startTime, endTime, objServiceOrder, companyName, CreateTravelTimeLogId, loadImageCount, loadTPOCount);


                ServiceOrderDAL objservicedal = new ServiceOrderDAL();
                // The new order object is replaced by the lookup in the miles branch and is
                // otherwise unused.
                ServiceOrder objOrder = new ServiceOrder();
                // Under the miles configuration with monthly hours, the TravelStarted action is
                // recorded against the travel order, reloaded by its own numbers and times.
                if ((travelDetails.IsTravelinMiles == true) && (travelDetails.IsHoursMOS == true) && (travelDetails.IsMilesWOS == true) && Triinfo != null)
                {
                    objOrder = GetServiceOrder(employee, Triinfo.TravelSONumber, Triinfo.TravelSOSNumber,
                        Triinfo.TravelEstimatedStartTime, Triinfo.TravelEstimatedEndTime,
                        companyName, applicationServiceCenter, loadImageCount, loadTPOCount);

                    // The action is written only for assigned orders; other orders record no
                    // TravelStarted action.
                    if (objOrder.IsAssignedOrder)
                        objservicedal.SaveEmployeeActionAssigned(companyName, employee.EmployeeNo,
                                    objOrder.ServiceOrderNo, objOrder.ServiceOrderSegmentNo, objOrder.EstimatedStartTime, objOrder.EstimatedEndTime,
                                    (int)EmployeeAction.TravelStarted);
                }
                else
                {
                    // In every other configuration the action goes against the order passed in or
                    // found for the monthly fallback.
                    if (objServiceOrder.IsAssignedOrder)
                        objservicedal.SaveEmployeeActionAssigned(companyName, employee.EmployeeNo,
                                    objServiceOrder.ServiceOrderNo, objServiceOrder.ServiceOrderSegmentNo, objServiceOrder.EstimatedStartTime, objServiceOrder.EstimatedEndTime,
                                    (int)EmployeeAction.TravelStarted);
                }



                // Marks the order as travelling rather than working a segment; these flags are set
                // only after StartTask has succeeded.
                objServiceOrder.issegmentstarted = false;
                objServiceOrder.istravelstarted = true;
                // Duration is recalculated after StartTask has set the start time and time-log id
                // on this same task.
                startTask.TimeSpent = CalculateDuration(startTask, employee);
                startSegTask.ServiceOrder = objServiceOrder;
                startSegTask.Task = startTask;

                startSegTask.Task.travelinfo = Triinfo;

                // The returned order carries TravelStarted as its current action.
                objServiceOrder.Action = EmployeeAction.TravelStarted;

                if (isLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the parameter text when tracing was off; objServiceOrder may by now be
                // the monthly order found at the start of the method.
                if (stringparameters == string.Empty)
                {
                    stringparameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine
                        + "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine
                        + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine
                        + "startTime:" + startTime.ToString() + Environment.NewLine
                        + "CostComp:" + travelDetails.CostCompCode + Environment.NewLine
                        + "map:" + Environment.NewLine
                        + "EstimatedMiles:" + estimatedMiles.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, stringparameters, "", ex.Message, ex.StackTrace);
                // Rethrows the original exception after logging, so the caller sees the same
                // failure StartTask or the data layer raised.
                throw;
            }
            // Returns the travel task and the order, both already updated by StartTask.
            return startSegTask;
        }




        #endregion Methods

    }
}

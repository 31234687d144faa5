/*
 * Exposes service-order operations as thin wrappers over ServiceOrderManager: creating lunch,
 * clock in/out and generic orders or tasks, recording manual clock, meal and labour entries, and
 * starting or ending segment and travel time. Each public method follows the same sequence. It
 * optionally builds a parameter string and writes a start trace entry, checks the access token,
 * and stores the employee's time zone in Settings.CurrentContext. Where needed it converts a UTC
 * time to local time, then delegates to the manager, writes an end trace entry and returns. Any
 * exception is logged with parameters, message and stack trace, then rethrown unchanged. The
 * manual entry methods check the token against the logged-in user and then MayManageLaborOf, so
 * one user can record time for another.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Web;

using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceContract;
using Settings = pribeVik.Settings;
using pribeVik.Logging;
using pribeVik.LaborManager.DataContracts;
using pribeVik.CommonComponents.DataContracts;
using System.Web.SessionState;

namespace pribeVik.ServiceTechManager.Services
{
    public partial class ServiceOrderService : IServiceOrder
    {
        /// <summary>
        /// Type name used as the prefix of every methodName, so log entries read like
        /// "ServiceOrderService.CreateLunchOrder"; being static, it is computed once for the type
        /// rather than per call.
        /// </summary>
        static string className = typeof(ServiceOrderService).Name;

        /// <summary>
        /// Checks the token, stores the employee's time zone, turns the server's current UTC time
        /// into the employee's local time, and has the static ServiceOrderManager.CreateLunchOrder
        /// build a lunch order stamped with that time; the caller supplies no timestamp of its own.
        /// </summary>
        public ServiceOrder CreateLunchOrder(string accesstoken, string companyName, string ServiceCenter, string TimeZone, string employeeNo)
        {
            string methodName = className + ".CreateLunchOrder";
            // Starts empty and is filled only when tracing is on; the catch block tests for this
            // empty value to decide whether it must build the text itself.
            string parameters = string.Empty;
            try
            {
                bool blnEnableLog = false;
                // Tracing needs both the global switch and the per-employee check; blnEnableLog
                // keeps the result so the end entry is written under the same decision as the
                // start entry without asking LogUtility a second time.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    blnEnableLog = true;
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                       + "ServiceCenter:" + ServiceCenter + Environment.NewLine
                       + "TimeZone:" + TimeZone + Environment.NewLine
                       + "companyName:" + companyName + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // validate access token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    // Thrown inside the try, so an authorization failure also passes through the
                    // catch below, is written as an exception entry and reaches the caller with
                    // this message.
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // Runs only after the token check has passed, so a request with a bad token never
                // changes the time zone held in Settings.CurrentContext.
                Settings.CurrentContext.SetEmployeeTimeZone(employeeNo, companyName, ServiceCenter, TimeZone);
                // The time is taken from DateTime.UtcNow at this moment and converted with the
                // same employee, company, service center and time zone that were just stored.
                DateTime localTime = Settings.CurrentContext.GetLocaltime(System.DateTime.UtcNow, employeeNo, companyName, ServiceCenter, TimeZone);
                ServiceOrder objServiceOrder = ServiceOrderManager.CreateLunchOrder(companyName, ServiceCenter, localTime, employeeNo);
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return objServiceOrder;
            }
            catch (Exception ex)
            {
                // Builds the same parameter text when tracing was off or the failure came before
                // it was built, so the exception entry always carries the call's arguments; this
                // entry is written whether or not tracing is enabled.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "ServiceCenter:" + ServiceCenter + Environment.NewLine
                        + "TimeZone:" + TimeZone + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception type, message and stack trace, so a
                // caller sees, for example, the UnauthorizedAccessException with
                // "AUTHORIZATIONFAILED" rather than a wrapped error.
                throw;
            }
        }

        /// <summary>
        /// Adds a task to an existing order passed in by the caller; unlike CreateLunchOrder it
        /// computes no local time, and the manager gets only company, service center, the order and
        /// the employee number.
        /// </summary>
        public Task CreateLunchTask(string accesstoken, string companyName, string ServiceCenter, ServiceOrder objServiceOrder, string TimeZone, string employeeNo)
        {
            string methodName = className + ".CreateLunchTask";
            string parameters = string.Empty;
            try
            {
                bool blnEnableLog = false;
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    blnEnableLog = true;
                    // The order and segment numbers are read from objServiceOrder, so the trace
                    // shows which order the task belongs to.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                       + "ServiceCenter:" + ServiceCenter + Environment.NewLine
                       + "TimeZone:" + TimeZone + Environment.NewLine
                       + "companyName:" + companyName + Environment.NewLine
                       + "ServiceOrder:" + objServiceOrder.ServiceOrderNo + Environment.NewLine
                       + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // validate access token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                Settings.CurrentContext.SetEmployeeTimeZone(employeeNo, companyName, ServiceCenter, TimeZone);
                // Uses an instance of ServiceOrderManager here, while CreateLunchOrder calls a
                // static method on the same type.
                ServiceOrderManager objOrderLogic = new ServiceOrderManager();
                Task cApiTask = objOrderLogic.CreateLunchTask(companyName, ServiceCenter, objServiceOrder, employeeNo);
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return cApiTask;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "ServiceCenter:" + ServiceCenter + Environment.NewLine
                        + "TimeZone:" + TimeZone + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "ServiceOrder:" + objServiceOrder.ServiceOrderNo + Environment.NewLine
                        + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        #region Create Order/Task for Clock In/Clock Out

        /// <summary>
        /// Note the argument order: appServicecenter comes before company here and in the manager
        /// call, but SetEmployeeTimeZone and GetLocaltime take company first; swapping them when
        /// editing would pass the values into the wrong slots.
        /// </summary>
        public ServiceOrder CreateClockInOutOrder(string accesstoken, string appServicecenter, string company, string TimeZone, bool IsNonService, string employeeNo)
        {
            string methodName = className + ".CreateClockInOutOrder";
            string parameters = string.Empty;
            try
            {
                bool blnEnableLog = false;

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    blnEnableLog = true;
                    // IsNonService.ToString() writes "True" or "False"; this last line of the text
                    // has no trailing newline, unlike the others.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine
                        + "TimeZone:" + TimeZone + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "IsNonService:" + IsNonService.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // validate access token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                Settings.CurrentContext.SetEmployeeTimeZone(employeeNo, company, appServicecenter, TimeZone);
                // The order's time, like the lunch order's, comes from the server clock converted
                // to the employee's local time, not from the client.
                DateTime localTime = Settings.CurrentContext.GetLocaltime(System.DateTime.UtcNow, employeeNo, company, appServicecenter, TimeZone);

                // Creating Order For Clock In/Clock Out
                ServiceOrder objServiceOrder = ServiceOrderManager.CreateClockInOutOrder(appServicecenter, company, localTime, IsNonService, employeeNo);
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, className + "." + methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // returninng the Order 
                return objServiceOrder;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine
                        + "TimeZone:" + TimeZone + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "IsNonService:" + IsNonService.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// True when loggedInEmployeeNo is objEmployee, or when the role of loggedInEmployeeNo has the
        /// right to manage labour for technicians (managelaborfortech, Authorize), the right the site
        /// asks before it offers another technician.
        /// </summary>
        private static bool MayManageLaborOf(string loggedInEmployeeNo, Employee objEmployee)
        {
            // A user acting on their own record passes without any lookup. The comparison is the
            // ordinal, case-sensitive string ==, with no trimming, so "E100 " does not match
            // "E100" and falls through to the role check.
            if (loggedInEmployeeNo == objEmployee.EmployeeNo)
            {
                return true;
            }
            EmployeeManager employeeManager = new EmployeeManager();
            // The logged-in user is looked up in the target employee's company and service center;
            // an id of zero or less is treated as no match and refuses the request before any
            // employee record is loaded.
            int employeeId = employeeManager.GetTechnicianID(loggedInEmployeeNo, objEmployee.Company, objEmployee.ServiceCenter);
            if (employeeId <= 0)
            {
                return false;
            }
            // The full record is loaded only to reach RoleName for the access-right lookup below.
            Employee loggedInEmployee = employeeManager.GetEmployee(employeeId, objEmployee.Company, objEmployee.ServiceCenter, loggedInEmployeeNo);
            // The menu code is lowered before comparing, so "ManageLaborForTech" matches too, and
            // Authorize must be true as well; a role with no rights gives an empty list, for which
            // Exists returns false.
            return EmployeeManager.GetAccessRightsByRole(loggedInEmployee.RoleName).Exists(a => a.MenuCode.ToLower() == "managelaborfortech" && a.Authorize);
        }

        /// <summary>
        /// Records a clock in/out entry for objEmployee on behalf of another user. The token is
        /// checked against loggedInEmployeeNo, not against the employee whose time is recorded, so
        /// a supervisor (a role with the right to manage labour for technicians) can add entries
        /// for someone else.
        /// </summary>
        public void CreateClockInOutTaskManual(string accesstoken, Employee objEmployee, DateTime startTime, DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo)
        {
            string methodName = className + ".CreateClockInOutTaskManual";
            string parameters = string.Empty;
            try
            {
                // Start: Enable trace log feature based on LoggingConstants.EnableLog
                bool blnEnableLog = false;
                // Tracing is keyed to the employee whose time is recorded, not to
                // loggedInEmployeeNo, so turning on tracing for a supervisor does not trace
                // entries they add for others.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo))
                {
                    blnEnableLog = true;
                    // startTime and endTime are formatted with ToString() under the current
                    // culture, so the trace shows them in that culture's date format.
                    parameters = "Parameters - employeeno:" + objEmployee.EmployeeNo + Environment.NewLine + "startTime:" + startTime.ToString() + Environment.NewLine + "endTime:" + endTime.ToString()
                        + Environment.NewLine + "addedFrom:" + addedFrom + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + companyName
                        + Environment.NewLine + "computerName:" + computerName + Environment.NewLine + "createdBy:" + createdBy + Environment.NewLine
                        + "employeeTimezone:" + objEmployee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, className + "." + methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // validate access token, and the right to record time for another employee
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken) || !MayManageLaborOf(loggedInEmployeeNo, objEmployee))
                {
                    // Reached when the token fails or when the right is missing; both give the
                    // same message, and because || short-circuits, MayManageLaborOf with its
                    // employee lookups runs only after the token is valid.
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The time zone context comes from the objEmployee record, not from the
                // servicecenter and companyName arguments, which go only to the manager call
                // below.
                Settings.CurrentContext.SetEmployeeTimeZone(objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeTimeZone);
                // startTime and endTime are handed over as received, with no UTC-to-local
                // conversion, unlike StartSegment, StartTravel and EndTravel.
                ServiceOrderManager.CreateClockInOutTaskManual(objEmployee, startTime, endTime, addedFrom, servicecenter, companyName, computerName, createdBy);
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, className + "." + methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeno:" + objEmployee.EmployeeNo + Environment.NewLine + "startTime:" + startTime.ToString() + Environment.NewLine + "endTime:" + endTime.ToString()
                         + Environment.NewLine + "addedFrom:" + addedFrom + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + companyName
                         + Environment.NewLine + "computerName:" + computerName + Environment.NewLine + "createdBy:" + createdBy + Environment.NewLine
                         + "employeeTimezone:" + objEmployee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Same sequence and authorization rule as CreateClockInOutTaskManual, including the check
        /// of loggedInEmployeeNo and MayManageLaborOf; only the manager call differs.
        /// </summary>
        public void CreateMealTaskManual(string accesstoken, Employee objEmployee, DateTime startTime, DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo)
        {
            string methodName = className + ".CreateMealTaskManual";
            string parameters = string.Empty;
            try
            {
                // Start: Enable trace log feature based on LoggingConstants.EnableLog
                bool blnEnableLog = false;
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo))
                {
                    blnEnableLog = true;
                    parameters = "Parameters - employeeno:" + objEmployee.EmployeeNo + Environment.NewLine + "startTime:" + startTime.ToString() + Environment.NewLine + "endTime:" + endTime.ToString()
                        + Environment.NewLine + "addedFrom:" + addedFrom + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + companyName
                        + Environment.NewLine + "computerName:" + computerName + Environment.NewLine + "createdBy:" + createdBy + Environment.NewLine
                        + "employeeTimezone:" + objEmployee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, className + "." + methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // validate access token, and the right to record time for another employee
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken) || !MayManageLaborOf(loggedInEmployeeNo, objEmployee))
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // As in the clock in/out variant, the context uses the employee record's company,
                // service center and time zone.
                Settings.CurrentContext.SetEmployeeTimeZone(objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeTimeZone);
                // Start and end times again reach the manager without conversion to local time.
                ServiceOrderManager.CreateMealTaskManual(objEmployee, startTime, endTime, addedFrom, servicecenter, companyName, computerName, createdBy);
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, className + "." + methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeno:" + objEmployee.EmployeeNo + Environment.NewLine + "startTime:" + startTime.ToString() + Environment.NewLine + "endTime:" + endTime.ToString()
                         + Environment.NewLine + "addedFrom:" + addedFrom + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + companyName
                         + Environment.NewLine + "computerName:" + computerName + Environment.NewLine + "createdBy:" + createdBy + Environment.NewLine
                         + "employeeTimezone:" + objEmployee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Adds a labour entry for objEmployee on an existing order and task on another user's
        /// behalf, under the same token and MayManageLaborOf rule as the other manual methods.
        /// prcChanged is a string that defaults to "0" and is passed through unchanged.
        /// </summary>
        public void AddLaborManual(string accesstoken, Employee objEmployee, ServiceOrder objServiceOrder, Task objTask, DateTime startTime, DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, bool isTravelTask, decimal EstimatedMiles, string createdBy, KeyValuePair[] laborData, string loggedInEmployeeNo, string prcChanged = "0")
        {
            string methodName = className + ".AddLaborManual";
            string parameters = string.Empty;
            try
            {
                // Start: Enable trace log feature based on LoggingConstants.EnableLog
                bool blnEnableLog = false;
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo))
                {
                    blnEnableLog = true;
                    // The trace text omits the order, task, travel flag, miles and laborData, so
                    // those values do not appear in start or exception entries.
                    parameters = "Parameters - employeeno:" + objEmployee.EmployeeNo + Environment.NewLine + "startTime:" + startTime.ToString() + Environment.NewLine + "endTime:" + endTime.ToString()
                        + Environment.NewLine + "addedFrom:" + addedFrom + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + companyName
                        + Environment.NewLine + "computerName:" + computerName + Environment.NewLine + "createdBy:" + createdBy + Environment.NewLine
                        + "employeeTimezone:" + objEmployee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, className + "." + methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // validate access token, and the right to record time for another employee
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken) || !MayManageLaborOf(loggedInEmployeeNo, objEmployee))
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                Settings.CurrentContext.SetEmployeeTimeZone(objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeTimeZone);
                // isTravelTask, EstimatedMiles, laborData and prcChanged are forwarded to the
                // manager exactly as received; this method does not inspect or validate them.
                ServiceOrderManager.AddLaborManual(objEmployee, objServiceOrder, objTask, startTime, endTime, addedFrom, servicecenter, companyName, computerName, isTravelTask, EstimatedMiles, createdBy, laborData, prcChanged);
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, className + "." + methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeno:" + objEmployee.EmployeeNo + Environment.NewLine + "startTime:" + startTime.ToString() + Environment.NewLine + "endTime:" + endTime.ToString()
                         + Environment.NewLine + "addedFrom:" + addedFrom + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "companyName:" + companyName
                         + Environment.NewLine + "computerName:" + computerName + Environment.NewLine + "createdBy:" + createdBy + Environment.NewLine
                         + "employeeTimezone:" + objEmployee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        #endregion Create Order/Task for Clock In/Clock Out

        /// <summary>
        /// Creates a task on the given order through a ServiceOrderManager instance; only the token
        /// is checked, against employeeNo, with no role check, and no local time is computed.
        /// </summary>
        public Task CreateGenericTask(string accesstoken, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, string TimeZone, string employeeNo)
        {
            string methodName = className + ".CreateGenericTask";
            string parameters = string.Empty;
            try
            {
                bool blnEnableLog = false;

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    blnEnableLog = true;
                    // Note the extra space after "ServiceOrder:" in this text; log searches that
                    // match the label must allow for it.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "ServiceCenter:" + applicationServiceCenter + Environment.NewLine
                        + "TimeZone:" + TimeZone + Environment.NewLine
                        + "companyName:" + company + Environment.NewLine
                        + "ServiceOrder: " + objServiceOrder.ServiceOrderNo + Environment.NewLine
                         + "SegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // validate access token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Stores the time zone from the request arguments here, whereas the segment and
                // travel methods take it from the Employee record.
                Settings.CurrentContext.SetEmployeeTimeZone(employeeNo, company, applicationServiceCenter, TimeZone);
                ServiceOrderManager objOrderLogic = new ServiceOrderManager();
                Task cApiTask = objOrderLogic.CreateGenericTask(objServiceOrder, company, applicationServiceCenter, employeeNo);

                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return cApiTask;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "ServiceCenter:" + applicationServiceCenter + Environment.NewLine
                        + "TimeZone:" + TimeZone + Environment.NewLine
                        + "companyName:" + company + Environment.NewLine
                        + "ServiceOrder: " + objServiceOrder.ServiceOrderNo + Environment.NewLine
                         + "SegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Starts work on an order segment at a client-supplied UTC time. The time is converted to
        /// the employee's local time before the manager records it and returns the resulting
        /// SegmentTask. loadImageCount and loadTPOCount are only passed through to the manager.
        /// </summary>
        public SegmentTask StartSegment(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount, DateTime dtUTCStartTime)
        {
            string methodName = className + ".StartSegment";
            string parameters = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // Start: Enable trace log feature based on LoggingConstants.EnableLog
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo) == true)
                {
                    // Builds the full parameter text, including the order, segment, UTC start time
                    // and the employee's time zone.
                    parameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "dtUTCStartTime:" + dtUTCStartTime.ToString() + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine + "company:" + company + Environment.NewLine
                        + "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // validate access token
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The context uses the employee record's company and service center, while company
                // and applicationServiceCenter are passed separately to the manager, so the two
                // pairs may differ.
                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);


                // Converts the caller's UTC start time, not the server clock, using the same zone
                // values that were just stored.
                DateTime localTimeStartTime = Settings.CurrentContext.GetLocaltime(dtUTCStartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                ServiceOrderManager objSegmentLogic = new ServiceOrderManager();
                // new DateTime(1970, 1, 1) is midnight on 1 January 1970 with an unspecified Kind,
                // passed in the slot after the start time; StartTravel passes the same value in
                // the same position.
                SegmentTask segmentTaskTime = objSegmentLogic.StartSegment(employee, objServiceOrder, company, applicationServiceCenter, localTimeStartTime, new DateTime(1970, 1, 1), loadImageCount, loadTPOCount);
                // No flag is kept in this method, so the trace condition is evaluated again here
                // and decides on its own whether the end entry is written.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return segmentTaskTime;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // The text built here lacks the employeeTimezone line that the traced text
                    // has.
                    parameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "dtUTCStartTime:" + dtUTCStartTime.ToString() + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine + "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Works like StartSegment but also carries travel details in Triinfo and map; note that
        /// the manager receives map before Triinfo, the reverse of this method's parameter order.
        /// </summary>
        public SegmentTask StartTravel(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, pribeVik.ServiceTechManager.DataContracts.Travelinfo Triinfo, pribeVik.ServiceTechManager.DataContracts.FilesUserData map, bool loadImageCount, bool loadTPOCount, DateTime dtUTCStartTime)
        {
            string methodName = className + ".StartTravel";
            string parameters = string.Empty;
            try
            {
                bool blnEnableLog = false;
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    blnEnableLog = true;
                    parameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "dtUTCStartTime:" + dtUTCStartTime.ToString() + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine + "company:" + company + Environment.NewLine
                        + "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // validate access token
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The travel start time is the caller's UTC time converted to the employee's local
                // time, as in StartSegment.
                DateTime localTimeStartTime = Settings.CurrentContext.GetLocaltime(dtUTCStartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                ServiceOrderManager objSegmentLogic = new ServiceOrderManager();
                // The same fixed 1970-01-01 value as in StartSegment goes in the slot after the
                // start time.
                SegmentTask segmentTaskTime = objSegmentLogic.StartTravel(employee, objServiceOrder, company, applicationServiceCenter, localTimeStartTime, new DateTime(1970, 1, 1), map, Triinfo, loadImageCount, loadTPOCount);
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return segmentTaskTime;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "dtUTCStartTime:" + dtUTCStartTime.ToString() + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine + "company:" + company + Environment.NewLine
                        + "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Ends travel at a client-supplied UTC time and forwards approval and mileage details.
        /// Only the token is checked, against the employee's own number, with no role check. The
        /// manager returns the updated SegmentTask.
        /// </summary>
        public SegmentTask EndTravel(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, decimal EstimateMiles, decimal ActualMiles, bool loadImageCount, bool loadTPOCount, string createdBy, DateTime dtUTCEndTime)
        {
            string methodName = className + ".EndTravel";
            string parameters = string.Empty;
            try
            {
                bool blnEnableLog = false;
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    blnEnableLog = true;
                    parameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "dtUTCEndTime:" + dtUTCEndTime.ToString() + Environment.NewLine + "appServicecenter:" + appServicecenter + Environment.NewLine + "company:" + company + Environment.NewLine
                        + "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // validate access token
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The end time is converted with the employee record's zone, matching how
                // StartTravel converted the start time.
                DateTime localTimeEndTime = Settings.CurrentContext.GetLocaltime(dtUTCEndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                ServiceOrderManager objSegmentLogic = new ServiceOrderManager();
                // The manager's argument order differs from this method's: appServicecenter and
                // the local end time come before company, so a reordering here must be matched
                // carefully.
                SegmentTask segmentTaskTime = objSegmentLogic.EndTravel(employee, objServiceOrder, appServicecenter, localTimeEndTime, company, approvedfrom, computername, sendforapproval, EstimateMiles, ActualMiles, loadImageCount, loadTPOCount, createdBy);
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return segmentTaskTime;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine
                        + "dtUTCEndTime:" + dtUTCEndTime.ToString() + Environment.NewLine + "appServicecenter:" + appServicecenter + Environment.NewLine + "company:" + company + Environment.NewLine
                        + "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                // Exception entries are written under employee.EmployeeNo, the same key used by
                // the trace entries for this call.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}

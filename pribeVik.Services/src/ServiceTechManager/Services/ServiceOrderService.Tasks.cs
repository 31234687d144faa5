/*
 * Exposes service operations that start, end, edit and delete the tasks and segments of a service
 * order, send them for approval, and read an employee's clock-in data. Each public method follows
 * the same steps: when tracing is on for the employee it builds a parameter string and logs a
 * method-start entry, then it validates the access token, registers the employee's time zone with
 * the shared current context, hands the work to ServiceOrderManager, logs a method-end entry and
 * returns the result. The time zone is registered before any UTC-to-local conversion or manager
 * call. On any exception the parameter string is built if tracing had not already built it, an
 * exception entry is logged, and the error is rethrown or replaced by a fixed message.
 */
using pribeVik.ServiceTechManager.ServiceContract;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using pribeVik.Common.Core;


using pribeVik.ServiceTechManager.Services;
using pribeVik.Common;


using System.ServiceModel.Channels;
using pribeVik.Logging;
using pribeVik.CommonComponents.DataContracts;

namespace pribeVik.ServiceTechManager.Services
{
    public partial class ServiceOrderService : IServiceOrder
    {
        /// <summary>
        /// Starts a task for the employee. It converts the UTC start time to the employee's local
        /// time and overwrites the task's TaskEnd with the local conversion of 1 January 1900. It
        /// then passes both to ServiceOrderManager.StartTask, together with a fixed 1 January 1970
        /// date, a zero and the image/TPO load flags, and returns the SegmentTask the manager
        /// produces. The caller's starttask object is changed in place before the manager sees it.
        /// </summary>
        public SegmentTask StartTask(
            string accesstoken,
            Employee employee,
            Task starttask,
            ServiceOrder objServiceOrder,
            string company,
            bool loadImageCount,
            bool loadTPOCount,
            DateTime dtUTCStartTime)
        {
            // Labels every log entry written by this call, so start, end and exception entries can
            // be matched to one operation.
            string methodReference = className + ".StartTask";

            // Stays empty unless tracing fills it. The catch block tests for empty, so the
            // parameter text is built at most once per call, whichever path reaches it first.
            string logentries = string.Empty;

            try
            {
                // Tracing needs both the global switch and the per-employee check. The &&
                // short-circuits, so GetEmpForTraceLog is skipped when logging is off. The result
                // is kept so the end entry uses the same decision.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEmployee)
                {
                    // Dereferences employee, objServiceOrder and starttask. If any of them is
                    // null, the NullReferenceException comes back out of the catch block when it
                    // rebuilds this same text, so no exception entry is written.
                    logentries = "Parameters - employeeno:" + employee.EmployeeNo
                                    + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "SegmentID:" + starttask.SegmentID
                                    + Environment.NewLine + "TaskCode:" + starttask.TaskCode
                                    + Environment.NewLine + "dtUTCStartTime:" + dtUTCStartTime.ToString()
                                    + Environment.NewLine + "company:" + company
                                    + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                    // The start entry carries the parameter text. The last two empty arguments are
                    // the slots that exception entries fill with the message and the stack trace.
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                // The token is checked against the employee number. A failure throws with the text
                // AUTHORIZATIONFAILED, which the catch logs and rethrows unchanged. Because the
                // check comes after the start entry, a traced call with a bad token still leaves a
                // start entry.
                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Repeats the trace check with the employee number trimmed. An employee number
                // such as " 1234 " can pass here after failing the untrimmed check, and in that
                // case the entry is written with an empty logentries.
                if (LoggingConstants.EnableLog
                    && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                           LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                // Registers the employee's zone in the current context before any local-time
                // conversion below.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);
                //Convert date to user localtime

                DateTime startdate = pribeVik.Settings.CurrentContext.GetLocaltime(dtUTCStartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Because both month and day of "1/1/1900" are 1, Convert.ToDateTime gives the
                // same date whatever the culture's day/month order. The result is converted with
                // the same employee values as the start time.
                starttask.TaskEnd = pribeVik.Settings.CurrentContext.GetLocaltime(Convert.ToDateTime("1/1/1900"), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // A new manager instance is created per call. It receives the local start date,
                // not the UTC value the caller sent.
                SegmentTask startSegmenttask = new ServiceOrderManager().StartTask(employee, starttask, startdate, new DateTime(1970, 1, 1), objServiceOrder, company, 0, loadImageCount, loadTPOCount);

                // Reuses the cached decision; the end entry carries no parameter text.
                if (isTraceEmployee)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return startSegmenttask;

            }
            catch (Exception ex)
            {
                // Reached when tracing was off or the failure happened before logentries was
                // filled. The text then matches what a traced call would have logged.
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeno:" + employee.EmployeeNo
                                    + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "SegmentID:" + starttask.SegmentID
                                    + Environment.NewLine + "TaskCode:" + starttask.TaskCode
                                    + Environment.NewLine + "dtUTCStartTime:" + dtUTCStartTime.ToString()
                                    + Environment.NewLine + "company:" + company
                                    + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                // Exceptions are logged for every employee, not only traced ones, with the
                // original message and stack trace.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                // throw; rethrows the same exception object, so callers keep the original type and
                // stack trace.
                throw;
            }

        }

        /// <summary>
        /// Ends the current segment of a service order. The UTC end time is converted to local time
        /// and passed to ServiceOrderManager.EndSegment with company, computername, createdBy and
        /// the labor data. Callers never receive the original exception: failures come back as a
        /// plain Exception carrying one of two fixed messages.
        /// </summary>
        public SegmentTask EndSegment(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company,
            string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, DateTime dtUTCEndTime,
            KeyValuePair[] laborData)
        {

            string methodReference = className + ".EndSegment";

            string logentries = string.Empty;

            try
            {
                // Same trace rule as StartTask: the global switch and the per-employee check must
                // both hold.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEmployee)
                {
                    // The log text records the UTC end time as sent, before conversion.
                    logentries = "Parameters - employeeno:" + employee.EmployeeNo
                                    + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "dtUTCEndTime:" + dtUTCEndTime.ToString()
                                    + Environment.NewLine + "appServicecenter:" + appServicecenter
                                    + Environment.NewLine + "company:" + company
                                    + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                /*To resume partially completed mPad TPO*/
                if (accesstoken != "accesstoken")
                {
                    // A failure throws UnauthorizedAccessException("AUTHORIZATIONFAILED"), which
                    // the catch turns into a plain Exception with that same text.
                    if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    {
                        throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                    }
                }
                // Registers the zone before GetLocaltime converts dtUTCEndTime on the next
                // statement.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);
                //Convert date to user localtime

                DateTime enddate = pribeVik.Settings.CurrentContext.GetLocaltime(dtUTCEndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // appServicecenter fills two argument positions of the manager call, and the
                // trailing 0, "" and false are fixed for every request.
                SegmentTask returnSegmenttask = new ServiceOrderManager().EndSegment(employee, objServiceOrder, company, appServicecenter, enddate, computername, appServicecenter, createdBy, laborData, 0, "", false);
                if (isTraceEmployee)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return returnSegmenttask;

            }
            catch (Exception ex)
            {
                // Builds the parameter text only when tracing did not, so the exception entry
                // always carries the call's inputs.
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeno:" + employee.EmployeeNo
                                    + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "dtUTCEndTime:" + dtUTCEndTime.ToString()
                                    + Environment.NewLine + "appServicecenter:" + appServicecenter
                                    + Environment.NewLine + "company:" + company
                                    + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                // The original message and stack trace are kept only in this log entry, because
                // the exception thrown below replaces them.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                string strExceptionMessage = ""; //exception message returned as part of online request was not eliptical. Correcting as below. US# 386458
                // Uses a substring match. An UnauthorizedAccessException("AUTHORIZATIONFAILED")
                // from above maps to AUTHORIZATIONFAILED, while any other failure, such as a
                // database error, maps to GenericBDEError.
                if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    strExceptionMessage = "AUTHORIZATIONFAILED";
                }
                else
                { strExceptionMessage = "GenericBDEError"; }
                // The new exception has Source set to eXtend and no inner exception, so its stack
                // trace starts here.
                throw new Exception(strExceptionMessage) { Source = "eXtend" };
            }

        }

        /// <summary>
        /// Ends a task. The UTC end time is converted to local time. The task, and for a lunch
        /// order also the service order, may be replaced by the employee's currently started
        /// SegmentTask. The result is then sent to ServiceOrderManager.EndTask with the employee's
        /// ClockInServiceCenter and the fixed values -1, "0" and "". A failure whose message
        /// mentions CancelledStatusError is replaced by a new exception with only that text; any
        /// other failure is rethrown as it is.
        /// </summary>
        public SegmentTask EndTask(string accesstoken, Employee employee, Task endtask, ServiceOrder objServiceOrder,
            string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval,
            bool loadImageCount, bool loadTPOCount, string createdBy, DateTime dtUTCEndTime, KeyValuePair[] laborData)
        {

            string methodReference = className + ".EndTask";

            string logentries = string.Empty;

            try
            {
                // Same two-part trace condition; the cached flag also governs the end entry.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEmployee)
                {
                    logentries = "Parameters - employeeno:" + employee.EmployeeNo
                                    + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "dtUTCEndTime:" + dtUTCEndTime.ToString()
                                    + Environment.NewLine + "appServicecenter:" + appServicecenter
                                    + Environment.NewLine + "company:" + company
                                    + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                /*To resume partially completed mPad TPO*/
                if (accesstoken != "accesstoken")
                {
                    // Same token check and AUTHORIZATIONFAILED text as the other operations. In
                    // this method the exception is rethrown unchanged by the catch.
                    if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    {
                        throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                    }
                }

                // The zone must be registered before enddate is computed on the next statement.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);
                //Convert date to user localtime

                DateTime enddate = pribeVik.Settings.CurrentContext.GetLocaltime(dtUTCEndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Lower-casing makes the comparison ignore case, so "LunchOrder" or "LUNCHORDER"
                // also takes this branch. The ToString call turns ServiceOrderNo into a string
                // before comparing.
                if (objServiceOrder.ServiceOrderNo.ToString().ToLower() == "lunchorder")
                {
                    // Looks up the employee's currently started segment task using company,
                    // service center and the load flags.
                    SegmentTask st = ServiceOrderManager.GetStartedSegmentTask(employee, company, appServicecenter,
                                                                               loadImageCount, loadTPOCount);
                    // Both the task and the service order come from the started SegmentTask, so
                    // the caller's endtask and objServiceOrder are ignored in this branch.
                    endtask = st.Task;
                    // Later uses of objServiceOrder, including the catch block's log text, now
                    // refer to the looked-up order.
                    objServiceOrder = st.ServiceOrder;
                }
                else if (endtask.TimeLogID == -1)
                {
                    // When TimeLogID is -1, only the task is taken from the started SegmentTask;
                    // the caller's service order is kept.
                    endtask =
                        ServiceOrderManager.GetStartedSegmentTask(employee, company, appServicecenter,
                                                                  loadImageCount, loadTPOCount).
                            Task;
                }
                // Receives the possibly replaced task and order, the local end date, and the
                // employee's ClockInServiceCenter rather than the appServicecenter argument.
                SegmentTask returnSegmenttask = new ServiceOrderManager().EndTask(employee, endtask, enddate, objServiceOrder, company,
                    appServicecenter, computername, employee.ClockInServiceCenter, createdBy, laborData, -1, "0", "");
                if (sendforapproval == false)
                {
                    if (endtask.SegmentID.Trim() == pribeVik.Settings.ServiceSettings.LunchSegmentID)
                    {
                    }
                    //NOSONAR
                }
                // Logs the end entry only for traced employees, using the decision cached at the
                // start.
                if (isTraceEmployee)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return returnSegmenttask;

            }
            catch (Exception ex)
            {
                // The text is built from objServiceOrder as it stands at the time of failure,
                // which may be the order looked up for a lunch order.
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeno:" + employee.EmployeeNo
                                    + Environment.NewLine + "SO:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "SOS:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "dtUTCEndTime:" + dtUTCEndTime.ToString()
                                    + Environment.NewLine + "appServicecenter:" + appServicecenter
                                    + Environment.NewLine + "company:" + company
                                    + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                // Every failure is logged with its full message and stack trace before the type is
                // checked below.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                // Substring match: any message containing CancelledStatusError, whatever surrounds
                // it, gets the fixed replacement.
                if (ex.Message.Contains("CancelledStatusError"))
                {
                    // The new exception carries only the text CancelledStatusError, with no inner
                    // exception and no original stack trace.
                    throw new Exception("CancelledStatusError");
                }
                else
                {
                    // All other failures, including authorization failures, keep their original
                    // type and stack trace.
                    throw;
                }
            }

        }

        /// <summary>
        /// Sends a whole segment for approval. No time conversion is done here: after the token
        /// check and time-zone registration, the manager receives the employee, approvedfrom, the
        /// order, null in the fourth position, company, service center, computer name and
        /// createdBy. Its SegmentTask is returned unchanged.
        /// </summary>
        public SegmentTask SendSegmentForApproval(string accesstoken, Employee employee, string approvedfrom,
            ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy)
        {

            string methodReference = className + ".SendSegmentForApproval";

            string logentries = string.Empty;

            try
            {
                // Trace decision is taken once and reused for the end entry.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEmployee)
                {
                    // Unlike the task operations, this log text ends with a trailing newline.
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                    + Environment.NewLine + "ServiceCenter:" + appServicecenter
                                    + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                    + Environment.NewLine + "companyName:" + company
                                    + Environment.NewLine + "approvedfrom:" + approvedfrom
                                    + Environment.NewLine + "ServiceOrder:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                // Authorization failures are rethrown unchanged by the catch.
                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Registered even though this method does no local-time conversion itself.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);

                // The fourth argument is always null from this operation.
                SegmentTask endSegmenttask = new ServiceOrderManager().SendSegmentForApproval(employee,
                    approvedfrom, objServiceOrder, null, company, appServicecenter, computername, createdBy);
                if (isTraceEmployee)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return endSegmenttask;
            }
            catch (Exception ex)
            {
                // Rebuilds the same text a traced call would have produced, so exception entries
                // look alike whether or not tracing was on.
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                        + Environment.NewLine + "ServiceCenter:" + appServicecenter
                                    + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                    + Environment.NewLine + "companyName:" + company
                                    + Environment.NewLine + "approvedfrom:" + approvedfrom
                                    + Environment.NewLine + "ServiceOrder:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                // throw; keeps the original exception and stack trace for the caller.
                throw;
            }

        }

        /// <summary>
        /// Sends one task for approval. The manager receives the task, the order, the employee's
        /// ClockInServiceCenter, a fixed "1", createdBy, null, "0" and "", and its SegmentTask is
        /// returned as it is.
        /// </summary>
        public SegmentTask SendForApproval(string accesstoken, Employee employee, Task approvetask, string approvedfrom, ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy)
        {

            string methodReference = className + ".SendSegmentForApproval";

            string logentries = string.Empty;

            try
            {
                // The same per-employee trace rule decides both the start and the end entries.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEmployee)
                {
                    // Adds CreatedBy to the fields that SendSegmentForApproval logs.
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                        + Environment.NewLine + "ServiceCenter:" + appServicecenter
                                    + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                    + Environment.NewLine + "companyName:" + company
                                    + Environment.NewLine + "approvedfrom:" + approvedfrom
                                    + Environment.NewLine + "ServiceOrder:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "CreatedBy:" + createdBy
                                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                // A bad token stops the call before the time zone or the manager is touched.
                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Registers the zone for the employee whose task is being approved.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);

                // ClockInServiceCenter comes from the Employee object, not from the
                // appServicecenter argument, which is passed separately.
                SegmentTask approveSegmenttask = new ServiceOrderManager().SendForApproval(employee, approvetask,
                    approvedfrom, objServiceOrder, company, appServicecenter, computername, employee.ClockInServiceCenter,
                    "1",
                    createdBy, null, "0", "");
                if (isTraceEmployee)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return approveSegmenttask;

            }
            catch (Exception ex)
            {
                // Builds the text only if tracing did not, so each exception entry carries the
                // parameters exactly once.
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                        + Environment.NewLine + "ServiceCenter:" + appServicecenter
                                    + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                    + Environment.NewLine + "companyName:" + company
                                    + Environment.NewLine + "approvedfrom:" + approvedfrom
                                    + Environment.NewLine + "ServiceOrder:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "CreatedBy:" + createdBy
                                    + Environment.NewLine;
                }
                // Logged for every employee before the rethrow.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                // Preserves the original type, so UnauthorizedAccessException reaches the caller
                // as itself.
                throw;
            }

        }

        /// <summary>
        /// Changes a task's start and end times. Two employees are involved: loggedInEmployeeNo
        /// decides tracing, token validation and the end and exception entries, while the edited
        /// employee supplies the start entry, the time zone and the manager arguments. starttime
        /// and endtime go to the manager as received, without UTC conversion. Nothing is returned.
        /// </summary>
        public void EditTask(string accesstoken, Employee employee, Task edittask, DateTime starttime,
            DateTime endtime, ServiceOrder objServiceOrder, string company, string loggedInEmployeeNo)
        {

            string methodReference = className + ".EditTask";

            string logentries = string.Empty;

            try
            {
                // Tracing is keyed on the logged-in employee, not on the employee whose task is
                // edited.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (isTraceEmployee)
                {
                    // The entry labelled Timezone records ServiceOrderSegmentNo.
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                                    + Environment.NewLine + "ServiceOrder:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "Timezone:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "Task:" + edittask.TaskID.ToString()
                                    + Environment.NewLine + "StartTime" + Convert.ToString(starttime)
                                    + Environment.NewLine + "EndTime" + Convert.ToString(endtime)
                                    + Environment.NewLine;
                    // The start entry is filed under the edited employee's number, while the end
                    // and exception entries use loggedInEmployeeNo.
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                // The token is validated only for loggedInEmployeeNo, so a valid token of the
                // logged-in employee lets the call proceed for whatever employee object is passed.
                if (!pribeVik.Common.Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The time zone registered is the edited employee's, not the logged-in employee's.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);

                // Times are passed through unchanged; any conversion they need happens outside
                // this method.
                new ServiceOrderManager().EditTask(employee, edittask, starttime, endtime, objServiceOrder, company);
                if (isTraceEmployee)
                {
                    // Filed under the logged-in employee, matching the key used for the trace
                    // decision.
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                                    + Environment.NewLine + "ServiceOrder:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "Timezone:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "Task:" + edittask.TaskID.ToString()
                                    + Environment.NewLine + "StartTime" + Convert.ToString(starttime)
                                    + Environment.NewLine + "EndTime" + Convert.ToString(endtime)
                                    + Environment.NewLine;
                }
                // The exception entry also goes under loggedInEmployeeNo before the rethrow.
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Deletes a task through the static ServiceOrderManager.DeleteTask after the token check
        /// and time-zone registration, and returns the SegmentTask it gives back.
        /// </summary>
        public SegmentTask DeleteTask(string accesstoken, Employee employee, Task deltask, ServiceOrder objServiceOrder, string company)
        {

            string methodReference = className + ".DeleteTask";

            string logentries = string.Empty;

            try
            {
                // The flag computed here also controls the end entry.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEmployee)
                {
                    // Records only identifiers, with TaskID converted to text.
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                                    + Environment.NewLine + "ServiceOrder:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "Timezone:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "Task:" + deltask.TaskID.ToString()
                                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                // Rejects the call before any deletion when the token does not match the employee.
                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Registered before the delete so the manager runs with the employee's zone in
                // place.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);

                // A static call, so no manager instance is created for this operation.
                SegmentTask resultTask = ServiceOrderManager.DeleteTask(employee, deltask, objServiceOrder, company);
                if (isTraceEmployee)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return resultTask;
            }
            catch (Exception ex)
            {
                // Only taken when tracing was off or failed before building the text.
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                                    + Environment.NewLine + "ServiceOrder:" + objServiceOrder.ServiceOrderNo
                                    + Environment.NewLine + "ServiceOrderSegment:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "Timezone:" + objServiceOrder.ServiceOrderSegmentNo
                                    + Environment.NewLine + "Task:" + deltask.TaskID.ToString()
                                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                // Rethrows the original exception unchanged.
                throw;
            }

        }

        /// <summary>
        /// Returns the employee's current clock-in time as computed by ServiceOrderManager for the
        /// given dateTime. dateTime is forwarded without conversion. The manager takes company
        /// first, then employee, service center and date.
        /// </summary>
        public DateTime GetCurrentClockInTime(string accesstoken, Employee employee, string company, string appServicecenter, DateTime dateTime)
        {

            string methodReference = className + ".GetCurrentClockInTime";

            string logentries = string.Empty;

            try
            {
                // Per-employee trace decision, evaluated once per call.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEmployee)
                {
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                    + Environment.NewLine + "ServiceCenter:" + appServicecenter
                                    + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                    + Environment.NewLine + "companyName:" + company
                                    + Environment.NewLine + "DateTime:" + dateTime.ToString()
                                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                // A token failure ends the call with UnauthorizedAccessException before the
                // clock-in lookup runs.
                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The zone is set before the lookup, which receives the raw dateTime argument.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);

                // The result is returned as the manager produced it, with no conversion back to
                // UTC.
                DateTime currentClockInTime = ServiceOrderManager.GetCurrentClockInTime(company, employee, appServicecenter, dateTime);
                if (isTraceEmployee)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return currentClockInTime;
            }
            catch (Exception ex)
            {
                // Builds the same parameter text a traced call would have produced.
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                    + Environment.NewLine + "ServiceCenter:" + appServicecenter
                                    + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                    + Environment.NewLine + "companyName:" + company
                                    + Environment.NewLine + "DateTime:" + dateTime.ToString()
                                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                // Callers see the original exception type and stack trace.
                throw;
            }

        }

        /// <summary>
        /// Returns the employee's clock-in and clock-out records for a date by delegating to the
        /// static ServiceOrderManager.GetEmployeeClockInOutTimes after the usual token check and
        /// time-zone registration. The list is returned as the manager built it.
        /// </summary>
        public List<ClockInOut> GetEmployeeClockInOutTimes(string accesstoken, Employee employee, DateTime date, string company)
        {

            string methodReference = className + ".GetEmployeeClockInOutTimes";

            string logentries = string.Empty;

            try
            {
                // Trace decision for both the start and the end entries.
                bool isTraceEmployee = LoggingConstants.EnableLog
                                        && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEmployee)
                {
                    // With no service-center argument, the log records the employee's own
                    // ServiceCenter.
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                    + Environment.NewLine + "Emp ServiceCenter:" + employee.ServiceCenter
                                    + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                    + Environment.NewLine + "companyName:" + company
                                    + Environment.NewLine + "DateTime:" + date.ToString()
                                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_START, logentries, "", "", "");
                }

                // Same authorization rule as the other operations: the token must match the
                // employee's number.
                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The zone is registered before the query; the date itself is passed unchanged.
                pribeVik.Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                                         employee.ServiceCenter,
                                                                         employee.EmployeeTimeZone);
                // The manager receives the employee, the date and the company only.
                List<ClockInOut> clockInOutlist = ServiceOrderManager.GetEmployeeClockInOutTimes(employee, date, company);


                if (isTraceEmployee)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return clockInOutlist;

            }
            catch (Exception ex)
            {
                // Exception entries get the same fields as traced start entries.
                if (logentries == string.Empty)
                {
                    logentries = "Parameters - employeeNo:" + employee.EmployeeNo
                    + Environment.NewLine + "Emp ServiceCenter:" + employee.ServiceCenter
                                    + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                    + Environment.NewLine + "companyName:" + company
                                    + Environment.NewLine + "DateTime:" + date.ToString()
                                    + Environment.NewLine;
                }
                // Logged unconditionally, then rethrown with the original stack trace.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodReference,
                    LoggingConstants.MSG_METHOD_EXCEPTION, logentries, "", ex.Message, ex.StackTrace);
                throw;
            }

        }

    }
}

/*
 * Exposes task lookups, task saves and task-line edits as a per-call WCF service, and each
 * operation wraps exactly one TaskManager call in the same sequence. An operation first decides
 * whether to trace. Tracing needs both the global LoggingConstants.EnableLog switch and a
 * per-employee check; when on, the operation writes a start entry holding its parameters as text.
 * It then validates the access token against an employee number, throwing
 * UnauthorizedAccessException on failure. Most employee-based lookups also store that employee's
 * time zone on Settings.CurrentContext before calling the manager. Failures are logged with
 * parameters, message and stack trace, then rethrown or replaced.
 */
using pribeVik.Common;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using System;
using System.Linq;
using System.ServiceModel;

namespace pribeVik.ServiceTechManager.Services
{
    /// <summary>
    /// PerCall creates a new TaskService for every incoming call, so nothing kept on instance
    /// fields could survive between requests; the class keeps no instance state and only reads its
    /// single static field.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class TaskService : ServiceContract.ITask
    {

        /// <summary>
        /// Prefix for every methodname below, giving log entries such as "TaskService.GetTask"; it
        /// is static and only read, so all per-call instances share this one value.
        /// </summary>
        static string className = "TaskService";
        /// <summary>
        /// Wraps TaskManager.GetSegmentEstimatedlines for one service order segment between
        /// eststarttime and estendtime. Unlike most operations here, tracing, token validation and
        /// every log entry use loggedInEmployeeNo, while employee only supplies the time zone and
        /// the query owner. The token must therefore belong to loggedInEmployeeNo, which need not
        /// equal employee.EmployeeNo.
        /// </summary>
        public DataContracts.Task[] GetEstimatedTasksForSegment(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter, string loggedInEmployeeNo)
        {
            // Built once per call and passed to every log entry of this call, so the start, end
            // and exception entries of one operation carry the same name and can be matched.
            string methodname = className + ".GetEstimatedTasksForSegment";
            // The empty string marks the parameter text as not yet built. It stays empty when
            // tracing is off, and the catch block tests it to decide whether it must build the
            // text itself.
            string paramValues = string.Empty;
            try
            {
                // The && short-circuits, so GetEmpForTraceLog is only consulted when the global
                // EnableLog switch is on. The result is kept in a local so the start and end
                // entries are written or skipped together for the whole call.
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(loggedInEmployeeNo));
                if (blnEnableLog)
                {
                    // Formats each parameter as "name:value" followed by Environment.NewLine; for
                    // instance SONumber "SO5" and SOSegmentNo "01" add "SONumber:SO5" and
                    // "SOSegmentNo:01" on separate lines. DateTime.ToString() uses the current
                    // thread culture, so dates appear in the log in that culture's format.
                    paramValues = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine
                            + "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine
                            + "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine
                            + "SONumber:" + SONumber + Environment.NewLine
                            + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                            + "eststarttime:" + eststarttime.ToString() + Environment.NewLine
                            + "estendtime:" + estendtime.ToString() + Environment.NewLine;
                    // The start entry is written before the token check, so when tracing is on,
                    // the parameters of calls that are later rejected are still recorded.
                    Logging.LogUtility.AddLogDetails(loggedInEmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                // Validation runs before any time zone is set or data is read. A false result
                // throws into this method's own catch, which logs it as an exception entry and
                // rethrows it.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    // The exception carries only the fixed text AUTHORIZATIONFAILED, with no
                    // employee number or token in it.
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Stores the employee's number, company, service center and time zone on the
                // shared current context. It comes after validation and before the manager call,
                // so a rejected token never changes the context, and the context already holds
                // this employee's zone when the query runs.
                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Both DateTime bounds are passed on exactly as received, with no conversion here.
                // companyName and applicationServiceCenter are request values separate from
                // employee.Company and employee.ServiceCenter, so the two pairs can differ.
                DataContracts.Task[] resultTask = TaskManager.GetSegmentEstimatedlines( employee, SONumber, SOSegmentNo,
                                                                                    eststarttime, estendtime, companyName, applicationServiceCenter);
                // return result.
                if (blnEnableLog)
                {
                    // The end entry is written only on the success path and only when a start
                    // entry was, so a start entry without a matching end points to a call that
                    // finished in the catch.
                    Logging.LogUtility.AddLogDetails(loggedInEmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // The array is returned exactly as the manager built it; no sorting or null check
                // happens here.
                return resultTask;
            }
            catch (Exception ex)
            {
                // The text is built here only while it is still empty: either tracing was off, or
                // the failure came before the start text was built. When tracing already built it,
                // the earlier text is reused.
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine
                            + "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine
                            + "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine
                            + "SONumber:" + SONumber + Environment.NewLine
                            + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                            + "eststarttime:" + eststarttime.ToString() + Environment.NewLine
                            + "estendtime:" + estendtime.ToString() + Environment.NewLine;
                }

                // Writes the exception message and stack trace together with the parameters.
                // Unlike the start and end entries, this call is not guarded by blnEnableLog, so
                // failures are logged whatever the trace setting.
                Logging.LogUtility.AddLogDetails(loggedInEmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception object with its original stack trace.
                // The caller sees the manager's exception or the authorization exception
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// This method gets all tasks for the Employee with associated SO.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="Employee"></param>
        /// <returns></returns>
        public DataContracts.Task[] GetStartedTasks(string accesstoken, Employee employee, string companyName, string applicationServiceCenter, string loggedInEmployeeNo)
        {
            // Wraps TaskManager.GetStartedTasks. As in GetEstimatedTasksForSegment, tracing and
            // validation key on loggedInEmployeeNo, while employee drives the query and the time
            // zone.
            string methodname = className + ".GetStartedTasks";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(loggedInEmployeeNo));
                if (blnEnableLog)
                {
                    // This text records the request's companyName and applicationServiceCenter
                    // rather than the employee's own company and service center. It ends without a
                    // trailing newline.
                    paramValues = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                                + "companyName:" + companyName + Environment.NewLine
                                + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine
                                + "employeeTimezone:" + employee.EmployeeTimeZone;
                    Logging.LogUtility.AddLogDetails(loggedInEmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                // The token must match loggedInEmployeeNo, not employee.EmployeeNo, so one
                // employee's token can query the started tasks of the employee passed in.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Set after validation, so a rejected call leaves the current context untouched.
                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // companyName and applicationServiceCenter come from the request, not from
                // employee, and are handed on unchanged.
                DataContracts.Task[] tasks = TaskManager.GetStartedTasks(employee, companyName, applicationServiceCenter);

                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(loggedInEmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return tasks;
            }
            catch (Exception ex)
            {
                // This catch builds the parameter text without testing for the empty marker. The
                // text equals the one built at the start, so an existing value is simply replaced
                // by an identical string.
                paramValues = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                            + "companyName:" + companyName + Environment.NewLine
                            + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine
                            + "employeeTimezone:" + employee.EmployeeTimeZone;
                Logging.LogUtility.AddLogDetails(loggedInEmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets last performed task for the employee 
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="Employee"></param>
        /// <param name="fordate"></param>
        /// <returns></returns>
        public DataContracts.Task GetLastPerformedTask(string accesstoken, Employee employee, DateTime fordate, string companyName, string applicationServiceCenter)
        {
            // Wraps TaskManager.GetLastActivatedTask for a caller-given fordate. There is no
            // separate caller number here: tracing, token validation and all log entries use
            // employee.EmployeeNo, so the token must belong to the employee being queried.
            string methodname = className + ".GetLastPerformedTask";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    // All parameters are joined into one expression here. fordate is rendered with
                    // DateTime.ToString() in the current culture.
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fordate:" + fordate.ToString() + Environment.NewLine + "companyName:" + companyName + Environment.NewLine
                                + "applicationServiceCenter:" + applicationServiceCenter;
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                // Checked against the queried employee's own number, unlike GetStartedTasks, which
                // checks a separate caller.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Forwards the caller's fordate, with whatever DateTime kind it arrived with.
                // GetLastActivatedTask further down calls this same manager method with
                // DateTime.UtcNow, so the two operations differ only in where the date comes from.
                var task = TaskManager.GetLastActivatedTask(employee, fordate, companyName, applicationServiceCenter);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // The single Task is returned as the manager produced it, with no null check here.
                return task;
            }
            catch (Exception ex)
            {
                // Same empty-marker test as above: the text is built only when the tracing branch
                // did not already build it.
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fordate:" + fordate.ToString() + Environment.NewLine + "companyName:" + companyName + Environment.NewLine
                               + "applicationServiceCenter:" + applicationServiceCenter;
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This function retrieves the task by SO number, segment and taskid
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="Employee"></param>
        /// <param name="SONumber"></param>
        /// <param name="SOSegmentNo"></param>
        /// <param name="SegmentID"></param>
        /// <returns></returns>
        public DataContracts.Task GetTask(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, string SegmentID, string companyName, string applicationServiceCenter)
        {
            // Fetches one task by service order, segment and SegmentID. GetTask, GetGenericTask,
            // GetClockInOutGenericTask and GetLunchGenericTask all call TaskManager.GetGenericTask
            // with the same arguments except the segment id. Here the id is the caller's
            // SegmentID; in the other three it is read from settings.
            string methodname = className + ".GetTask";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                       + "SONumber:" + SONumber + Environment.NewLine
                       + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                       + "segmentid:" + SegmentID + Environment.NewLine
                       + "companyName:" + companyName + Environment.NewLine
                       + "applicationServiceCenter:" + applicationServiceCenter;
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                // The token is checked against employee.EmployeeNo, the owner of the requested
                // task.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // SegmentID is passed straight through, so an empty or unknown id reaches the
                // manager unchanged.
                var task = TaskManager.GetGenericTask(employee, SONumber, SOSegmentNo, SegmentID, companyName, applicationServiceCenter);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return task;
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    // Rebuilds the same six-line text as the trace branch, including the caller's
                    // SegmentID, for the exception entry.
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                        + "SONumber:" + SONumber + Environment.NewLine
                        + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                        + "segmentid:" + SegmentID + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:" + applicationServiceCenter;
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
 
        /// <summary>
        /// Gets the generic task of the employee for given SO and SOSegmentno
        /// </summary>
        ///  <param name="accesstoken"></param>
        /// <param name="Employee"></param>
        /// <param name="SONumber"></param>
        /// <param name="SOSegmentNo"></param>
        /// <returns></returns>
        public DataContracts.Task GetGenericTask(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter)
        {
            // Follows the same flow as GetTask, but fixes the segment id to
            // Settings.ServiceSettings.GeneralSegmentID. Callers therefore name only the order and
            // segment number.
            string methodname = className + ".GetGenericTask";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    // The logged segmentid is read from settings, not from the request, so the
                    // entry shows the id this call uses.
                    paramValues = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                        + "SONumber:" + SONumber + Environment.NewLine
                        + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                        + "segmentid:" + Settings.ServiceSettings.GeneralSegmentID + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:" + applicationServiceCenter;
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // The setting is read again at call time. Both the logged value and the value
                // passed here come from GeneralSegmentID, so they agree unless the setting changes
                // between the reads.
                var task = TaskManager.GetGenericTask(employee, SONumber, SOSegmentNo, Settings.ServiceSettings.GeneralSegmentID, companyName, applicationServiceCenter);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return task;
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                        + "SONumber:" + SONumber + Environment.NewLine
                        + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                        + "segmentid:" + Settings.ServiceSettings.GeneralSegmentID + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:" + applicationServiceCenter;
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
 
        /// <summary>
        /// Gets the generic task for ClockIn/ClockOut segement for the employee
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="Employee"></param>
        /// <param name="SONumber"></param>
        /// <param name="SOSegmentNo"></param>
        /// <returns></returns>
        public DataContracts.Task GetClockInOutGenericTask(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, string companyName,string applicationServiceCenter)
        {
            // Follows the same flow as GetGenericTask, with
            // Settings.ServiceSettings.ClockInOutSegmentID as the segment id.
            string methodname = className + ".GetClockInOutGenericTask";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                        + "SONumber:" + SONumber + Environment.NewLine
                        + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                        + "segmentid:" + Settings.ServiceSettings.ClockInOutSegmentID + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:"+ applicationServiceCenter;
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Only the segment id differs from the general and lunch variants; it selects
                // which generic task the manager returns for this order and segment.
                var task = TaskManager.GetGenericTask(employee, SONumber, SOSegmentNo, Settings.ServiceSettings.ClockInOutSegmentID, companyName, applicationServiceCenter);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return task;
            }
            catch (Exception ex)
            {
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the generic task for Lunch Break segement for the employee
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="Employee"></param>
        /// <param name="SONumber"></param>
        /// <param name="SOSegmentNo"></param>
        /// <returns></returns>
        public DataContracts.Task GetLunchGenericTask(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter)
        {
            // Follows the same flow as GetGenericTask, with
            // Settings.ServiceSettings.LunchSegmentID as the segment id.
            string methodname = className + ".GetLunchGenericTask";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                        + "SONumber:" + SONumber + Environment.NewLine
                        + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                        + "segmentid:" + Settings.ServiceSettings.LunchSegmentID + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:"+ applicationServiceCenter;
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // The lunch segment id from settings selects the generic task; the other arguments
                // are the same as in the general and clock in/out variants.
                var task = TaskManager.GetGenericTask(employee, SONumber, SOSegmentNo, Settings.ServiceSettings.LunchSegmentID, companyName, applicationServiceCenter);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return task;
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    // Rebuilds the logged text with the lunch segment id read from settings,
                    // matching what the trace branch would have written.
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                        + "SONumber:" + SONumber + Environment.NewLine
                        + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                        + "segmentid:" + Settings.ServiceSettings.LunchSegmentID + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:" + applicationServiceCenter;
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// GetSegmentTasks
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="Employee"></param>
        /// <param name="SONumber"></param>
        /// <param name="SOSegmentNo"></param>
        /// <returns></returns>
        public DataContracts.Task[] GetSegmentTasks(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter)
        {
            // Wraps TaskManager.GetSegmentTasks for one segment between the estimated start and
            // end times. Tracing and validation use employee.EmployeeNo.
            string methodname = className + ".GetSegmentTasks";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                        + "SONumber:" + SONumber + Environment.NewLine
                        + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                        + "eststarttime:" + eststarttime.ToString() + Environment.NewLine
                        + "estendtime:" + estendtime.ToString() + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:" + applicationServiceCenter;
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Besides the request values, this passes employee.ERPDataLang as the last
                // argument. That value is taken from the employee record, not from a request
                // parameter, and it is not part of the logged text.
                DataContracts.Task[] taskCollection = TaskManager.GetSegmentTasks(employee, SONumber, SOSegmentNo, eststarttime, estendtime, companyName,
                                                                                        applicationServiceCenter, employee.ERPDataLang);
                // return result.
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // The manager's array is returned unsorted and unchanged.
                return taskCollection;
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters -EmployeeNo:" + employee.EmployeeNo + Environment.NewLine
                        + "SONumber:" + SONumber + Environment.NewLine
                        + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine
                        + "eststarttime:" + eststarttime.ToString() + Environment.NewLine
                        + "estendtime:" + estendtime.ToString() + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCenter:" + applicationServiceCenter;
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method will give all the tasks for Percentage Complete Segment and the associated Service Order (SONumber, SOSegmentNo).
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="objEmployee"></param>
        /// <param name="SONumber"></param>
        /// <param name="SOSegmentNo"></param>
        /// <returns></returns>
        public DataContracts.Task[] GetPercentageTasks(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter)
        {
            // Wraps TaskManager.getPercentageTaskFromeXtend for a service order segment. Its
            // logging differs from the other operations: the parameter text is always built, and
            // the start and end entries are written regardless of EnableLog or the per-employee
            // trace check.
            string methodname = className + ".GetPercentageTasks";
            // Built eagerly before the try, so the catch always has the text and needs no
            // empty-marker test. The cost is that the string is formatted on every call, traced or
            // not.
            string paramValues = "Parameters - employee:" + employee.EmployeeNo + Environment.NewLine
                        + "sonumber:" + SONumber + Environment.NewLine
                        + "sosegmentno:" + SOSegmentNo + Environment.NewLine
                        + "eststarttime:" + eststarttime.ToString() + Environment.NewLine
                        + "estendtime:" + estendtime.ToString() + Environment.NewLine
                        + "companyName:" + companyName + Environment.NewLine
                        + "applicationServiceCetner:" + applicationServiceCenter;
            try
            {
                // Validation comes before the start entry here, so a rejected call leaves only an
                // exception entry and no start entry.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Not guarded by any trace flag; every call that passes validation writes this
                // entry.
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");

                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                DataContracts.Task[] resultTask = TaskManager.getPercentageTaskFromeXtend(employee, SONumber, SOSegmentNo,
                                                                                    eststarttime, estendtime, companyName, applicationServiceCenter);
                // Also unguarded, so each validated and successful call produces a start and end
                // pair.
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                return resultTask;
            }
            catch (Exception ex)
            {
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method saves the Percentage task.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="Task"></param>
        /// <returns></returns>
        public int SavePercentageTasks(string accesstoken, Employee objEmployee, DataContracts.Task objTask)
        {
            // Passes a task to TaskManager.SavePercentageTask and returns its integer result
            // unchanged; what that number means is decided by the manager.
            string methodname = className + ".SavePercentageTasks";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo));
                if (blnEnableLog)
                {
                    // Logs the employee's own Company, ServiceCenter and TimeZone together with
                    // the task's TaskID and TaskCode, since this operation takes no separate
                    // company or service center parameters.
                    paramValues = "Parameters - employeeNo:" + objEmployee.EmployeeNo + Environment.NewLine
                                 + "ServiceCenter:" + objEmployee.ServiceCenter + Environment.NewLine
                                 + "TimeZone:" + objEmployee.EmployeeTimeZone + Environment.NewLine
                                 + "companyName:" + objEmployee.Company + Environment.NewLine
                                 + "TaskID:" + objTask.TaskID.ToString() + Environment.NewLine
                                 + "TaskCode:" + objTask.TaskCode + Environment.NewLine;
                    Logging.LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                // The token is checked against objEmployee.EmployeeNo, the employee whose task is
                // being saved.
                if (!Security.ValidateAccessToken(objEmployee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Unlike the lookups, no time zone is stored on the current context before this
                // call; the manager receives the employee and task as given.
                var result = TaskManager.SavePercentageTask(objEmployee, objTask);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + objEmployee.EmployeeNo + Environment.NewLine
                                 + "ServiceCenter:" + objEmployee.ServiceCenter + Environment.NewLine
                                 + "TimeZone:" + objEmployee.EmployeeTimeZone + Environment.NewLine
                                 + "companyName:" + objEmployee.Company + Environment.NewLine
                                 + "TaskID:" + objTask.TaskID.ToString() + Environment.NewLine
                                 + "TaskCode:" + objTask.TaskCode + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
       /// <summary>
       /// Gets last activated task for the employee 
       /// </summary>
       /// <param name="accesstoken"></param>
       /// <param name="Employee"></param>
       /// <returns></returns>
        public DataContracts.Task GetLastActivatedTask(string accesstoken, Employee employee, string companyName, string applicationServiceCenter)
        {
            // Returns the employee's last activated task as of now. It uses the same manager
            // method as GetLastPerformedTask but supplies DateTime.UtcNow as the date, so callers
            // pass no date.
            string methodname = className + ".GetLastActivatedTask";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    // The logged fordate reads the clock here, and the manager call reads it
                    // again, so the two UTC values can differ by the time spent in between. The
                    // catch reads the clock a third time.
                    paramValues = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fordate:" + DateTime.UtcNow.ToString() + Environment.NewLine + "companyName:" + companyName + Environment.NewLine
                                + "applicationServiceCenter:" + applicationServiceCenter;
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // DateTime.UtcNow has Kind Utc, whereas GetLastPerformedTask forwards whatever
                // DateTime the caller sent.
                var task = TaskManager.GetLastActivatedTask(employee, DateTime.UtcNow, companyName, applicationServiceCenter);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return task;
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fordate:" + DateTime.UtcNow.ToString() + Environment.NewLine + "companyName:" + companyName + Environment.NewLine
                                + "applicationServiceCenter:" + applicationServiceCenter;
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Updates the task object by properties set by the end user or system
        /// </summary>
        /// <param name="employee">Employee</param>
        /// <param name="objTask">Business contract containing task related information</param>
        public void Save(string accesstoken, Employee employee, DataContracts.Task objTask)
        {
            // Persists changes to a task through a TaskManager instance rather than a static call.
            // It returns nothing, so success is signalled only by the absence of an exception.
            string methodname = className + ".Save";
            string paramValues = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    paramValues = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine
                                  + "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine
                                  + "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine
                                  + "companyName:" + employee.Company + Environment.NewLine
                                  + "TaskID:" + objTask.TaskID.ToString() + Environment.NewLine
                                  + "TaskCode:" + objTask.TaskCode + Environment.NewLine;
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Stored before saving, so the save runs with this employee's zone on the current
                // context.
                Settings.CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // A fresh TaskManager is created for this call and not kept; AddTask, UpdateTask,
                // DeleteTask, GetTasksForAutoSuggest and GetTaskEstimatedHours do the same.
                new TaskManager().Save(employee, objTask);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine
                                 + "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine
                                 + "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine
                                 + "companyName:" + employee.Company + Environment.NewLine
                                 + "TaskID:" + objTask.TaskID.ToString() + Environment.NewLine
                                 + "TaskCode:" + objTask.TaskCode + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        #region Added For Task Modification
        /// <summary>
        /// This function retrieves all Task (Cost Codes)
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        public TaskCodesMaster[] GetAllTask(string accesstoken, string company, string searchText, bool excludePredefinedTasks, string employeeNo, string DataLanguage)
        {
            // Lists task codes for a company, filtered by searchText and optionally excluding
            // predefined tasks, and returns them ordered by TaskCode. employeeNo is used for
            // tracing and token validation. None of the operations in this region takes an
            // Employee object or sets a time zone.
            string methodname = className + ".GetAllTask";
            string paramValues = string.Empty;
            // Declared without a value. The compiler accepts the final return because every path
            // reaching it has assigned the variable, and the catch always ends in throw.
            TaskCodesMaster[] resultTask;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employeeNo));
                if (blnEnableLog)
                {
                    // excludePredefinedTasks and DataLanguage are passed to the manager but are
                    // not part of this logged text.
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "companyName:" + company + Environment.NewLine;
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                resultTask = TaskManager.getAllTaskFromeXtend(company, searchText, excludePredefinedTasks, employeeNo, DataLanguage);

                // A null result is returned as null rather than as an empty array; only a non-null
                // array is sorted.
                if (resultTask != null)
                {
                    // OrderBy is stable and uses the default string comparer, which compares
                    // culturally character by character. Codes "B10", "A2" and "A10" therefore
                    // come out as "A10", "A2", "B10", because '1' sorts before '2'. A null
                    // TaskCode sorts first, and ToArray produces a new array.
                    resultTask = resultTask.OrderBy(records => records.TaskCode).ToArray();
                }

                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "companyName:" + company + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
            // The return sits after the try, so it is reached only when no exception occurred.
            return resultTask;
        }
        /// <summary>
        /// This function retrieves all Cost Component Components (Cost Components)
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        public TaskCodesMaster[] GetCostComponet(string accesstoken, string company, string searchText, string employeeNo, string DataLanguage)
        {
            // Has the same shape as GetAllTask, but lists cost components through
            // getAllCostcodeFromeXtend and has no exclude flag. A non-null result is again sorted
            // by TaskCode with the same culture-based string order.
            string methodname = className + ".GetCostComponet";
            string paramValues = string.Empty;
            TaskCodesMaster[] resultTask;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employeeNo));
                if (blnEnableLog)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "companyName:" + company + Environment.NewLine;
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // searchText and DataLanguage are forwarded unchanged; any filtering is done by
                // the manager.
                resultTask = TaskManager.getAllCostcodeFromeXtend(company, searchText, employeeNo, DataLanguage);
                if (resultTask != null)
                {
                    resultTask = resultTask.OrderBy(records => records.TaskCode).ToArray();
                }
                if(blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if(paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "companyName:" + company + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
            return resultTask;
        }

        /// <summary>
        /// This function will add new task
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyNo"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="estimatedHrs"></param>
        /// <param name="taskCode"></param>
        /// <returns></returns>
        public string AddTask(string accesstoken, string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string taskCode, string employeeNo, string DataLanguage, string CultureID)
        {
            // Adds a task line with estimatedHrs and taskCode to a service order segment and
            // returns the manager's string result. Two catch blocks split failures: communication
            // failures are logged and replaced by a generic exception, and everything else is
            // logged and rethrown as it is.
            string methodname = className + ".AddTask";
            string paramValues = string.Empty;
            // Starts empty and is overwritten only by the manager's result. Both catches end in
            // throw, so the method either returns the manager's string or throws.
            string result = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employeeNo));
                if (blnEnableLog)
                {
                    // estimatedHrs.ToString() uses the current culture, so 1.5 appears as "1,5"
                    // under a culture with a comma decimal separator.
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "estimatedHrs:" + (estimatedHrs).ToString() + Environment.NewLine + "taskCode:" + taskCode + Environment.NewLine
                                    + "DataLanguage:" + DataLanguage + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine; 
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Validation has already passed here; the manager receives company, order,
                // segment, hours, task code, employee, language and culture in this order.
                result = new TaskManager().AddTask(companyNo, serviceOrder, segment, estimatedHrs, taskCode, employeeNo, DataLanguage, CultureID);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (CommunicationException cex)
            {
                // Reached only for System.ServiceModel.CommunicationException and its subclasses,
                // such as FaultException and EndpointNotFoundException. This catch comes first, so
                // the general catch below never sees them.
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "estimatedHrs:" + (estimatedHrs).ToString() + Environment.NewLine + "taskCode:" + taskCode + Environment.NewLine
                                    + "DataLanguage:" + DataLanguage + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine;
                }
                // Logs the original communication message and stack trace, which the replacement
                // exception does not carry.
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", cex.Message, cex.StackTrace);
                // The new Exception holds only the text GenericBDEError and no inner exception.
                // The caller loses the original type, message and stack, which remain only in the
                // exception log entry.
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "estimatedHrs:" + (estimatedHrs).ToString() + Environment.NewLine + "taskCode:" + taskCode + Environment.NewLine
                                    + "DataLanguage:" + DataLanguage + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                // Other failures, including the UnauthorizedAccessException from the token check,
                // are rethrown unchanged.
                throw;
            }
            return result;
        }

        /// <summary>
        /// This function will update the task
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyNo"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="estimatedHrs"></param>
        /// <param name="lineNo"></param>
        /// <returns></returns>
        public string UpdateTask(string accesstoken, string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string lineNo, string employeeNo, string DataLanguage, string CultureID)
        {
            // Follows the same flow as AddTask, for changing estimatedHrs on an existing line
            // identified by lineNo. Communication failures become GenericBDEError; other failures
            // are rethrown.
            string methodname = className + ".UpdateTask";
            string paramValues = string.Empty;
            string result = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employeeNo));
                if (blnEnableLog)
                {
                    // The logged text lists employee, company, order, segment, hours, language and
                    // culture; lineNo is passed to the manager but not written here.
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "estimatedHrs:" + (estimatedHrs).ToString() + Environment.NewLine + "DataLanguage:" + DataLanguage + Environment.NewLine 
                                    + "CultureID:" + CultureID + Environment.NewLine; 
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The manager's string result is returned as is; this method does not interpret
                // it.
                result = new TaskManager().UpdateTask(companyNo, serviceOrder, segment, estimatedHrs, lineNo, employeeNo, DataLanguage, CultureID);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (CommunicationException cex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "estimatedHrs:" + (estimatedHrs).ToString() + Environment.NewLine + "DataLanguage:" + DataLanguage
                                    + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", cex.Message, cex.StackTrace);
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "estimatedHrs:" + (estimatedHrs).ToString() + Environment.NewLine + "DataLanguage:" + DataLanguage
                                    + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// This function will delete the task
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyNo"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="lineNo"></param>
        /// <returns></returns>
        public string DeleteTask(string accesstoken, string companyNo, string serviceOrder, string segment, string lineNo, string employeeNo, string DataLanguage, string CultureID)
        {
            // Deletes line lineNo of a segment, using the same two-stage exception handling as
            // AddTask and UpdateTask.
            string methodname = className + ".DeleteTask";
            string paramValues = string.Empty;
            string result = string.Empty;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employeeNo));
                if (blnEnableLog)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "DataLanguage:" + DataLanguage + Environment.NewLine 
                                    + "CultureID:" + CultureID + Environment.NewLine; 
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // As with AddTask and UpdateTask, the returned string comes straight from the
                // manager.
                result = new TaskManager().DeleteTask(companyNo, serviceOrder, segment, lineNo, employeeNo, DataLanguage, CultureID);
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (CommunicationException cex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "DataLanguage:" + DataLanguage + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", cex.Message, cex.StackTrace);
                // Communication failures on delete are reported to the caller only as
                // GenericBDEError; the details stay in the log entry above.
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "companyNo:" + companyNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine
                                    + "segment:" + segment + Environment.NewLine + "DataLanguage:" + DataLanguage + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// This method get tasks to autosuggest for adding or updating a task
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyNo"></param>
        /// <param name="searchText"></param>
        /// <param name="IsShowAll"></param>
        /// <param name="interfaceId"></param>
        /// <param name="modelCode"></param>
        /// <param name="serialNo"></param>
        /// <param name="noOfRecords"></param>
        /// <returns></returns>
        public TaskCodesMaster[] GetTasksForAutoSuggest(string accesstoken, string searchText, bool IsShowAll, string interfaceId, string modelCode, string serialNo, int noOfRecords, string companyNo, string employeeNo, string dataLanguage, string searchDesc, string searchSeparate)
        {
            // Returns task code suggestions shaped by searchText, IsShowAll, interfaceId,
            // modelCode, serialNo and a record count noOfRecords. The call is traced and validated
            // under employeeNo.
            string methodname = className + ".GetTasksForAutoSuggest";
            string paramValues = string.Empty;
            // Starts as null and is replaced only by the manager's result, so a null from the
            // manager is passed back to the caller.
            TaskCodesMaster[] records = null;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employeeNo));
                if (blnEnableLog)
                {
                    // IsShowAll, searchDesc and searchSeparate are sent to the manager but not
                    // logged; noOfRecords is rendered with int.ToString().
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "interfaceId:" + interfaceId + Environment.NewLine + "serialNo:" + serialNo + Environment.NewLine
                                    + "modelCode:" + modelCode + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "noOfRecords:" + (noOfRecords.ToString()) + Environment.NewLine
                                    + "companyName:" + companyNo + Environment.NewLine + "DataLanguage:" + dataLanguage;
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The argument order differs from this method's own signature: the manager takes
                // companyNo, then searchDesc and searchSeparate, and only then employeeNo and
                // dataLanguage. Swapping these string arguments would still compile, so keep the
                // order when editing.
                records = new TaskManager().GetTasksForAutoSuggest(searchText,IsShowAll,interfaceId,modelCode,serialNo,noOfRecords,companyNo,searchDesc,searchSeparate,employeeNo,dataLanguage);
                if(blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "interfaceId:" + interfaceId + Environment.NewLine + "serialNo:" + serialNo + Environment.NewLine 
                                    + "modelCode:" + modelCode + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "noOfRecords:" + (noOfRecords.ToString()) + Environment.NewLine 
                                    + "companyName:" + companyNo + Environment.NewLine + "DataLanguage:" + dataLanguage;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
            // The manager's array is returned as received, without the TaskCode sorting applied in
            // GetAllTask and GetCostComponet.
            return records;
        }

        /// <summary>
        /// This function will fetch estimated hours for a task for a given segment
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="taskCode"></param>
        /// <returns></returns>
        public decimal GetTaskEstimatedHours(string accesstoken, string serviceOrder, string segment, string taskCode, string companyNo, string employeeNo, string dataLanguage, string CultureID)
        {
            // Returns the estimated hours of taskCode on a service order segment as a decimal. The
            // token is checked under employeeNo.
            string methodname = className + ".GetTaskEstimatedHours";
            string paramValues = string.Empty;
            // Declared without a value; as in GetAllTask, definite assignment holds because the
            // only path past the try goes through the manager call.
            decimal estimatedhrs;
            try
            {
                var blnEnableLog = (Logging.LoggingConstants.EnableLog && Logging.LogUtility.GetEmpForTraceLog(employeeNo));
                if (blnEnableLog)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine + "segment:" + segment + Environment.NewLine
                                    + "taskCode:" + taskCode + Environment.NewLine + "companyName:" + companyNo + Environment.NewLine + "DataLanguage:" + dataLanguage + Environment.NewLine 
                                    + "CultureID:" + CultureID;
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_START, paramValues, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The value comes straight from the manager with no rounding or range check here,
                // so zero or negative hours pass through unchanged.
                estimatedhrs = new TaskManager().GetTaskEstimatedHours(serviceOrder, segment, taskCode, companyNo, employeeNo, dataLanguage, CultureID) ;
                if (blnEnableLog)
                {
                    Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (paramValues == string.Empty)
                {
                    paramValues = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "serviceOrder:" + serviceOrder + Environment.NewLine + "segment:" + segment + Environment.NewLine
                                    + "taskCode:" + taskCode + Environment.NewLine + "companyName:" + companyNo + Environment.NewLine + "DataLanguage:" + dataLanguage + Environment.NewLine 
                                    + "CultureID:" + CultureID;
                }
                Logging.LogUtility.AddLogDetails(employeeNo, methodname, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, paramValues, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Reached only on success, since the catch always rethrows.
            return estimatedhrs;
        }
        #endregion
    }
}

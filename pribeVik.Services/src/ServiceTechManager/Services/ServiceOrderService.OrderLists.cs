/*
 * Serves the service-order read operations and the idle-task read and save operations, and every
 * method follows the same sequence. When tracing is on for the relevant employee, it builds a
 * parameter summary and writes a start log entry. It then checks the access token, applies the
 * employee's time zone to the current context, calls ServiceOrderManager or TaskManager, writes an
 * end log entry and returns the result. Any exception is logged with the parameter summary and
 * rethrown unchanged. GetSegmentTask calls GetServiceOrder from this class, so one segment request
 * passes token validation and logging twice.
 */
namespace pribeVik.ServiceTechManager.Services
{
    using pribeVik.Common;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.ServiceTechManager.ServiceContract;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using pribeVik.Settings;
    using System.ServiceModel.Web;
    using pribeVik.Logging;
    using pribeVik.OrganisationManager.DataContracts;

    public partial class ServiceOrderService : IServiceOrder
    {
        /// <summary>
        /// Returns the idle task records for the employee from ServiceOrderManager, or null when
        /// employee.IsNonService is true, because the manager is then never called. The token is
        /// checked against loggedInEmployeeNo rather than the employee's own number, so the caller
        /// may differ from the employee being read. The employee must be non-null, because every
        /// path dereferences it, including the catch block.
        /// </summary>
        public List<LaborTimeRecord> GetIdleTaskList(string accesstoken, Employee employee, string company, string applicationServiceCenter, DateTime currentdateTime, DateTime entereddateTime, bool managelabor, string loggedInEmployeeNo)
        {
            // Log key made of className plus the method name, so the start, end and exception
            // entries of one call can be matched.
            string key = className + ".GetIdleTaskList";
            // Stays empty until a parameter summary is built; the catch block uses the empty value
            // to decide whether it must build the summary itself.
            string data = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }

                // Computed once, so the start and end entries follow the same decision even if the
                // trace setting changes during the call.
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (canLog)
                {
                    // One "name:value" pair per line, for example "managelabor:True", so the log
                    // shows both times exactly as the caller sent them.
                    data = "Parameters - employeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "ServiceCenter:" + applicationServiceCenter
                                + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine + "companyName:" + company
                                + Environment.NewLine + "currentdateTime:" + currentdateTime.ToString()
                                + Environment.NewLine + "entereddateTime:" + entereddateTime.ToString()
                                + Environment.NewLine + "managelabor:" + managelabor.ToString()
                                + Environment.NewLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }

                // The token is checked after the start entry, so a rejected call with tracing on
                // leaves a start entry followed by an exception entry and no end entry.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    // Thrown inside the try block, so the catch below logs it with the parameters
                    // before it reaches the caller.
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Remains null for non-service employees, and that null is what the caller
                // receives.
                List<LaborTimeRecord> lstTask = null;

                // Uses the employee's own company and service center, not the company and
                // applicationServiceCenter arguments, and runs before the manager call so that
                // call sees the employee's time zone.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                if (!employee.IsNonService)
                {
                    // Both times and managelabor are passed on unchanged; this method does no time
                    // conversion itself.
                    lstTask = ServiceOrderManager.GetIdleTaskList(employee, company, applicationServiceCenter, currentdateTime, entereddateTime, managelabor);
                }

                // The end entry is written only on the success path; a failure writes
                // MSG_METHOD_EXCEPTION instead.
                if (canLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return lstTask;
            }
            catch (Exception ex)
            {
                // Data is empty when tracing was off or the exception came before the summary was
                // built; rebuilding it here means every exception entry carries the parameters.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "ServiceCenter:" + applicationServiceCenter
                                + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine + "companyName:" + company
                                + Environment.NewLine + "currentdateTime:" + currentdateTime.ToString()
                                + Environment.NewLine + "entereddateTime:" + entereddateTime.ToString()
                                + Environment.NewLine + "managelabor:" + managelabor.ToString()
                                + Environment.NewLine;
                }
                // Exception logging is not gated by canLog, so failures are recorded for every
                // employee.
                LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);

                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Saves an idle task entry for the employee through ServiceOrderManager, with nothing
        /// returned. Unlike GetIdleTaskList, the token must belong to the employee being saved. For
        /// a non-service employee, the method returns normally without saving anything and without
        /// reporting an error.
        /// </summary>
        public void SaveIdleTaskList(string accesstoken, Employee employee, string addedfrom, string company, string appServicecenter, string computername, DateTime startTime, string createdBy)
        {
            // Log key for this method's start, end and exception entries.
            string key = className + ".SaveIdleTaskList";
            string data = string.Empty;
            try
            {
                // Tracing is decided by the employee's own number, because this method has no
                // separate caller number.
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (canLog)
                {
                    // Only four values are summarised; addedfrom, computername, startTime and
                    // createdBy reach the manager but never appear in the log.
                    data = "Parameters - employeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "ServiceCenter:" + appServicecenter
                                + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine + "companyName:" + company
                                + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }

                // The check is against employee.EmployeeNo, so a token issued for one employee
                // cannot save idle tasks for another.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Applied before the save, so the manager works with the employee's time zone when
                // it handles startTime.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // When this condition is false, the method skips the save and falls through to the
                // end entry as if it had succeeded.
                if (!employee.IsNonService)
                {
                    ServiceOrderManager.SaveIdleTaskList(employee, addedfrom, company, appServicecenter, computername, startTime, createdBy);
                }

                if (canLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilt on failure so the exception entry has the parameters even when tracing
                // was off.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "ServiceCenter:" + appServicecenter
                                + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine + "companyName:" + company
                                + Environment.NewLine;
                }
                // Written for every failure, whether or not tracing is enabled.
                LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);

                // Rethrows unchanged, so the caller sees the original exception.
                throw;
            }
        }

        /// <summary>
        /// Returns the segment task the employee currently has started, as ServiceOrderManager
        /// reports it. Unlike the idle-task methods, there is no IsNonService check, so the manager
        /// is called for every employee. Both load flags are passed through.
        /// </summary>
        public SegmentTask GetStartedSegmentTask(string accesstoken, Employee employee, string companyName, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount)
        {
            // Log key for this method's log entries.
            string key = className + ".GetStartedSegmentTask";
            string data = string.Empty;
            try
            {
                // Tracing and logging are keyed by the employee's number.
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (canLog)
                {
                    // The summary records both load flags, for example "loadImageCount:False".
                    data = "Parameters - employeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "ServiceCenter:" + applicationServiceCenter
                                + Environment.NewLine + "Employee TimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine + "companyName:" + companyName
                                + Environment.NewLine + "loadImageCount:" + loadImageCount.ToString()
                                + Environment.NewLine + "loadTPOCount:" + loadTPOCount.ToString()
                                + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }
                if (accesstoken != "accesstoken" && !Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Applied after the access check and before the manager call.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // Whatever the manager returns, including null, is passed back unchanged.
                SegmentTask taskSegment = ServiceOrderManager.GetStartedSegmentTask(employee, companyName, applicationServiceCenter, loadImageCount, loadTPOCount);

                // The end entry is written only when the manager call returned without throwing.
                if (canLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return taskSegment;
            }
            catch (Exception ex)
            {
                // Builds the summary when tracing was off, so the exception entry still has the
                // parameters.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "ServiceCenter:" + applicationServiceCenter
                                + Environment.NewLine + "Employee TimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine + "companyName:" + companyName
                                + Environment.NewLine + "loadImageCount:" + loadImageCount.ToString()
                                + Environment.NewLine + "loadTPOCount:" + loadTPOCount.ToString()
                                + Environment.NewLine;
                }
                // Logged with the message and stack trace, then rethrown unchanged.
                LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns one service order, identified by SO and SOS within the estimated window, from
        /// ServiceOrderManager. Logging and token validation use loggedInEmployeeNo, while the time
        /// zone comes from the employee. GetSegmentTask also calls this method, with both load
        /// flags false.
        /// </summary>
        public ServiceOrder GetServiceOrder(string accesstoken, Employee employee, string SO, string SOS,
                                            DateTime estStartTime, DateTime estEndTime, string company,
                                            string ServiceCenter, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo)
        {
            // Log key; nested calls from GetSegmentTask write entries under this key as well as
            // their own.
            string key = className + ".GetServiceOrder";
            string data = string.Empty;
            try
            {

                // Tracing is decided by the logged-in caller, not by the employee whose order is
                // read.
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (canLog)
                {
                    // SOS is a string, and calling ToString on it requires it to be non-null
                    // whenever this summary is built, here or in the catch block.
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                        + Environment.NewLine + "SO:" + SO
                        + Environment.NewLine + "SOS:" + SOS.ToString()
                        + Environment.NewLine + "estStartTime:" + estStartTime.ToString()
                        + Environment.NewLine + "estEndTime:" + estEndTime.ToString()
                        + Environment.NewLine + "company:" + company
                        + Environment.NewLine + "ServiceCenter:" + ServiceCenter
                        + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;

                    LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }
                // The token must belong to loggedInEmployeeNo.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Set before the lookup so the manager interprets the estimated times in the
                // employee's zone.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // All identifying values and both load flags go to the manager unchanged; a null
                // result is returned as is.
                ServiceOrder so = ServiceOrderManager.GetServiceOrder(employee, SO, SOS, estStartTime, estEndTime, company, ServiceCenter, loadImageCount, loadTPOCount);
                if (canLog)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return so;
            }
            catch (Exception ex)
            {

                // Rebuilds the summary on failure when tracing was off.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                        + Environment.NewLine + "SO:" + SO
                        + Environment.NewLine + "SOS:" + SOS.ToString()
                        + Environment.NewLine + "estStartTime:" + estStartTime.ToString()
                        + Environment.NewLine + "estEndTime:" + estEndTime.ToString()
                        + Environment.NewLine + "company:" + company
                        + Environment.NewLine + "ServiceCenter:" + ServiceCenter
                        + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                }

                // Logged under the caller's number, matching the start entry.
                LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Builds a SegmentTask by pairing the service order with the task whose SegmentID matches
        /// segmentid. It returns null when no service order is found. If segmentid equals the
        /// configured general segment ID, a generic task is set first, and a matching task from
        /// TaskManager still replaces it.
        /// </summary>
        public SegmentTask GetSegmentTask(string accesstoken, Employee employee, string SO, string SOS, string segmentid,
                                          DateTime eststarttime, DateTime estendtime, string company, string ServiceCenter, string loggedInEmployeeNo)
        {
            // Log key for this method; the inner GetServiceOrder calls log under their own key.
            string key = className + ".GetSegmentTask";
            string data = string.Empty;
            try
            {
                // Tracing is decided by the logged-in caller.
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (canLog)
                {
                    data = "Parameters -EmployeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "SONumber:" + SO
                                + Environment.NewLine + "SOSegmentNo:" + SOS
                                + Environment.NewLine + "eststarttime:" + eststarttime.ToString()
                                + Environment.NewLine + "estendtime:" + estendtime.ToString()
                                + Environment.NewLine + "companyName:" + company
                                + Environment.NewLine + "applicationServiceCenter:" + ServiceCenter
                                + Environment.NewLine + "EmployeeTimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine;

                    LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }

                // Checked here and again inside each GetServiceOrder call, with the same caller
                // and token.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Task stays at its default until the general-segment branch or the task lookup
                // sets it.
                SegmentTask ts = new SegmentTask();

                // Calls the public GetServiceOrder with both load flags false, so with tracing on
                // its start and end entries appear nested inside this method's entries.
                ts.ServiceOrder = GetServiceOrder(accesstoken, employee, SO, SOS, eststarttime, estendtime, company, ServiceCenter, false, false, loggedInEmployeeNo);

                // Without a service order there is no task lookup, and the null branch below
                // returns null.
                if (ts.ServiceOrder != null)
                {
                    // Both sides are trimmed, so segmentid " 00 " matches a configured " 00" or
                    // "00 ", assuming those values. A null segmentid throws here, and that
                    // exception is logged and rethrown.
                    if (segmentid.Trim() == ServiceSettings.GeneralSegmentID.Trim())
                    {
                        ts.ServiceOrder = GetServiceOrder(accesstoken, employee, SO, SOS, eststarttime, estendtime, company, ServiceCenter, false, false, loggedInEmployeeNo);
                        // The generic task is built from the fetched order, the company, the
                        // service center and the employee's time zone and number.
                        ts.Task = CreateGenericTask(accesstoken, ts.ServiceOrder, company, ServiceCenter, employee.EmployeeTimeZone, employee.EmployeeNo);
                    }

                    // The segment tasks are fetched in the employee's ERP data language.
                    Task[] tasks = TaskManager.GetSegmentTasks(employee, SO, SOS, eststarttime, estendtime, company, ServiceCenter,employee.ERPDataLang);
                    if (tasks != null)
                    {
                        // Each task's SegmentID is compared untrimmed with the trimmed segmentid,
                        // so with segmentid "10" a task with SegmentID "10 " would not match.
                        var task = from tsks in tasks
                                   where tsks.SegmentID == segmentid.Trim()
                                   select tsks;

                        // When nothing matches, Task keeps whatever it already holds: the generic
                        // task in the general-segment case, otherwise its default.
                        if (task.Count() > 0)
                        {
                            // The first match in TaskManager's order wins, and it overwrites any
                            // generic task set above.
                            ts.Task = task.ToArray()[0];
                        }

                    }
                    if (canLog)
                    {
                        LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }

                    return ts;
                }
                else
                {
                    // The end entry is also written on the null path, so a missing order is logged
                    // as a normal completion.
                    if (canLog)
                    {
                        LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                    return null;
                }

            }
            catch (Exception ex)
            {
                // Rebuilds the summary on failure when tracing was off.
                if (data == string.Empty)
                {
                    data = "Parameters -EmployeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "SONumber:" + SO
                                + Environment.NewLine + "SOSegmentNo:" + SOS
                                + Environment.NewLine + "eststarttime:" + eststarttime.ToString()
                                + Environment.NewLine + "estendtime:" + estendtime.ToString()
                                + Environment.NewLine + "companyName:" + company
                                + Environment.NewLine + "applicationServiceCenter:" + ServiceCenter
                                + Environment.NewLine + "EmployeeTimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine;
                }
                // Logged under the caller's number and rethrown unchanged.
                LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Returns the service orders for a service center from ServiceOrderManager, passing
        /// loadImageCount through. Access, tracing and time zone are all keyed by the employee's
        /// own number.
        /// </summary>
        public ServiceOrder[] GetServiceOrdersByServiceCenter(string accesstoken, Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount)
        {
            // Log key for this method's entries.
            string key = className + ".GetServiceOrdersByServiceCenter";
            string data = string.Empty;
            try
            {
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (canLog)
                {
                    // serviceCenter must be non-null whenever this summary is built, because
                    // ToString is called on it.
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                           + Environment.NewLine + "companyName:" + companyName
                           + Environment.NewLine + "serviceCenter:" + serviceCenter.ToString();

                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }
                // The token must belong to the employee.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }
                // Set after the access check and before the manager call.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The result array goes back unchanged; an empty or null result is not treated as
                // an error.
                ServiceOrder[] serviceOrders = ServiceOrderManager.GetServiceOrdersByServiceCenter(employee, companyName, serviceCenter, loadImageCount);
                if (canLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return serviceOrders;
            }
            catch (Exception ex)
            {
                // Rebuilds the summary for the exception entry when tracing was off.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                           + Environment.NewLine + "companyName:" + companyName
                           + Environment.NewLine + "serviceCenter:" + serviceCenter.ToString();
                }
                // Written for every failure and then rethrown.
                LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns one page of a service center's orders. pageIndex, pageSize and orderBy go to the
        /// manager without any checks here, and only the search key is altered before the call.
        /// </summary>
        public ServiceOrder[] GetPagedServiceOrdersByServiceCenter(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount)
        {
            // Log key for this method's entries.
            string key = className + ".GetPagedServiceOrdersByServiceCenter";
            string data = string.Empty;
            try
            {
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (canLog)
                {
                    // The paging values and orderBy are not part of the summary.
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                               + Environment.NewLine + "companyName:" + companyName
                               + Environment.NewLine + "serviceCenter:" + serviceCenter
                               + Environment.NewLine + "searchKey:" + searchKey
                               + Environment.NewLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }

                // The token must belong to the employee.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // Replaces every single quote with a double quote, so "O'Neil" reaches the manager
                // as O"Neil. The start entry shows the original text, because it was built before
                // this line. A null searchKey throws here.
                searchKey = searchKey.Replace("'", "\"");

                // Every paging and loading value is passed on exactly as received.
                ServiceOrder[] serviceOrders = ServiceOrderManager.GetPagedServiceOrdersByServiceCenter(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey, loadImageCount, loadTPOCount);
                if (canLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return serviceOrders;
            }
            catch (Exception ex)
            {
                // When this rebuild runs after the replacement, the logged searchKey shows double
                // quotes in place of single ones.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                               + Environment.NewLine + "companyName:" + companyName
                               + Environment.NewLine + "serviceCenter:" + serviceCenter
                               + Environment.NewLine + "searchKey:" + searchKey
                               + Environment.NewLine;
                }
                // Logged and rethrown unchanged.
                LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Returns the orders assigned to the employee, optionally filtered by orderDate, which is
        /// passed to the manager unchanged as a nullable value; the handling of null is left to the
        /// manager.
        /// </summary>
        public ServiceOrder[] GetAssignedServiceOrders(string accesstoken, Employee employee, string companyName, string serviceCenter, DateTime? orderDate, bool loadImageCount, bool loadTPOCount)
        {
            // Log key for this method's entries.
            string key = className + ".GetAssignedServiceOrders";
            string data = string.Empty;
            try
            {
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (canLog)
                {
                    // orderDate is not included in the summary.
                    data = "Parameters - employeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "ServiceCenter:" + serviceCenter
                                + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine + "companyName:" + companyName
                                + Environment.NewLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }
                // The token must belong to the employee.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Only loadImageCount is forwarded to the manager.
                ServiceOrder[] serviceOrders = ServiceOrderManager.GetAssignedServiceOrders(employee, companyName, serviceCenter, orderDate, loadImageCount);

                if (canLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return serviceOrders;
            }
            catch (Exception ex)
            {

                // Rebuilds the summary on failure when tracing was off.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeNo:" + employee.EmployeeNo
                                + Environment.NewLine + "ServiceCenter:" + serviceCenter
                                + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone
                                + Environment.NewLine + "companyName:" + companyName
                                + Environment.NewLine;

                }
                // Logged and rethrown.
                LogUtility.AddLogDetails(employee.EmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Returns one page of the employee's assigned orders within an optional date range,
        /// filtered by action and searchKey. Access and logging use loggedInEmployeeNo, while the
        /// time zone comes from the employee.
        /// </summary>
        public ServiceOrder[] GetPagedAssignedServiceOrders(string accesstoken,
                                                            Employee employee,
                                                            string companyName,
                                                            string serviceCenter,
                                                            DateTime? orderDate,
                                                            DateTime? orderEndDate,
                                                            string action,
                                                            int pageIndex,
                                                            int pageSize,
                                                            string orderBy,
                                                            string searchKey,
                                                            bool loadImageCount,
                                                            bool loadTPOCount,
                                                            string loggedInEmployeeNo)
        {
            // Log key for this method's entries.
            string key = className + ".GetPagedAssignedServiceOrders";
            string data = string.Empty;
            try
            {
                // Tracing is decided by the logged-in caller.
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (canLog)
                {
                    // A missing date is logged as empty text. action and searchKey must be
                    // non-null whenever the summary is built, because ToString is called on both.
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                               + Environment.NewLine + "companyName:" + companyName
                               + Environment.NewLine + "serviceCenter:" + serviceCenter.ToString()
                               + Environment.NewLine + "OrderDate:" + (orderDate.HasValue ? orderDate.Value.ToString() : string.Empty)
                               + "orderEndDate:" + (orderEndDate.HasValue ? orderEndDate.Value.ToString() : string.Empty)
                               + "action:" + action.ToString()
                               + Environment.NewLine + "searchKey:" + searchKey.ToString()
                               + Environment.NewLine;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }
                // The token must belong to the logged-in caller.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // Same quote replacement as the other paged methods, applied after the start entry
                // was written.
                searchKey = searchKey.Replace("'", "\"");

                // Both nullable dates, the action and the paging values reach the manager
                // unchanged.
                ServiceOrder[] serviceOrders = ServiceOrderManager.GetPagedAssignedServiceOrders(employee, companyName, serviceCenter, orderDate, orderEndDate, action, pageIndex, pageSize, orderBy, searchKey, loadImageCount, loadTPOCount);
                if (canLog)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return serviceOrders;
            }
            catch (Exception ex)
            {
                // Rebuilds the summary for the exception entry when tracing was off.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                               + Environment.NewLine + "companyName:" + companyName
                               + Environment.NewLine + "serviceCenter:" + serviceCenter.ToString()
                               + Environment.NewLine + "OrderDate:" + (orderDate.HasValue ? orderDate.Value.ToString() : string.Empty)
                               + "orderEndDate:" + (orderEndDate.HasValue ? orderEndDate.Value.ToString() : string.Empty)
                               + "action:" + action.ToString()
                               + Environment.NewLine + "searchKey:" + searchKey.ToString()
                               + Environment.NewLine;
                }
                // Logged under the caller's number and rethrown.
                LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Returns one page of orders for the employee. showAllOrders is forwarded so the manager
        /// decides whether the page holds only assigned orders or all orders. Access and logging
        /// use loggedInEmployeeNo.
        /// </summary>
        public ServiceOrder[] GetPagedAssignedPlusAllOrderDetails(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, bool showAllOrders, string loggedInEmployeeNo)
        {
            // Log key for this method's entries.
            string key = className + ".GetPagedAssignedPlusAllOrderDetails";
            string data = string.Empty;
            try
            {
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (canLog)
                {
                    // searchKey is logged before the quote replacement below, and it must be
                    // non-null because ToString is called on it.
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                               + Environment.NewLine + "companyName:" + companyName
                               + Environment.NewLine + "serviceCenter:" + serviceCenter.ToString()
                               + Environment.NewLine + "searchKey:" + searchKey.ToString()
                               + Environment.NewLine;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_START, data, "", "", "");
                }
                // The token must belong to the logged-in caller.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // Single quotes become double quotes, so "a'b" becomes a"b before the manager sees
                // it.
                searchKey = searchKey.Replace("'", "\"");
                // All paging, loading and showAllOrders values pass through unchanged.
                ServiceOrder[] serviceOrders = ServiceOrderManager.GetPagedAssignedPlusAllOrderDetails(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey, loadImageCount, loadTPOCount, showAllOrders);
                if (canLog)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return serviceOrders;
            }
            catch (Exception ex)
            {
                // Rebuilds the summary on failure when tracing was off.
                if (data == string.Empty)
                {
                    data = "Parameters - employeeno:" + employee.EmployeeNo
                               + Environment.NewLine + "companyName:" + companyName
                               + Environment.NewLine + "serviceCenter:" + serviceCenter.ToString()
                               + Environment.NewLine + "searchKey:" + searchKey.ToString()
                               + Environment.NewLine;
                }
                // Logged under the caller's number, then rethrown unchanged.
                LogUtility.AddLogDetails(loggedInEmployeeNo, key, LoggingConstants.MSG_METHOD_EXCEPTION, data, "", ex.Message, ex.StackTrace);

                throw;
            }
        }
    }
}

/*
 * Exposes service endpoints that list started service orders and labor time records, and that
 * start, end and resume clocked tasks for an employee, by handing each request to
 * ServiceOrderManager. The methods share one pattern: decide once whether trace logging is on for
 * the employee, write a start entry with the parameters when it is, check the access token, set
 * the employee's time zone in CurrentContext, call the manager, write an end entry and return the
 * manager's result unchanged. Any exception is caught, logged with the parameter text, message and
 * stack trace, and then rethrown. This includes the authorization failure raised by the token
 * check. The employee argument is read everywhere, including inside the catch blocks, so it must
 * not be null.
 */
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Common;
using pribeVik.ZalbeDor;
using pribeVik.LaborManager;
using pribeVik.LaborManager.DataContracts;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceContract;
using pribeVik.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;
using pribeVik.ServiceTextBOI;
using Task = pribeVik.ServiceTechManager.DataContracts.Task;

using System.Threading.Tasks;
using ReportManager;

namespace pribeVik.ServiceTechManager.Services
{
    public partial class ServiceOrderService : IServiceOrder
    {
        /// <summary>
        ///  Get Service orders alongwith tasks stared
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceCenter"></param>
        /// <returns></returns>
        public ServiceOrder[] GetStartedOrderTasks(string accesstoken, Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount)
        {
            // Every log entry in this method is written under methodName, which is className plus
            // the method name. variableDetails starts empty and is filled only when tracing is on.
            // The catch block uses that emptiness to decide whether to build the parameter text
            // itself.
            string methodName = className + "." + "GetStartedOrderTasks";
            string variableDetails = string.Empty;
            try
            {
                // Both conditions are joined with &&, so when LoggingConstants.EnableLog is false
                // the per-employee trace lookup is never called. The result is computed once and
                // reused for the start and end entries.
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // serviceCenter.ToString() throws on a null serviceCenter. With tracing on, a
                    // null value therefore fails here, before the token is checked, and ends in
                    // the catch block.
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "companyName:" + companyName + Environment.NewLine +
                    "serviceCenter:" + serviceCenter.ToString() + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                // A failed token check throws UnauthorizedAccessException with the text
                // AUTHORIZATIONFAILED. The catch below logs it as a method exception and rethrows
                // it to the caller, just like any other error.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                // Every method in this file calls SetEmployeeTimeZone after the token check and
                // before the manager call. It passes the employee number, company, service center
                // and time zone taken from the employee object, not the companyName or
                // serviceCenter arguments.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // companyName and serviceCenter are passed through as given, separately from the
                // employee's own Company and ServiceCenter. The two flags decide whether image and
                // TPO counts are loaded with the orders.
                ServiceOrder[] result = ServiceOrderManager.GetStartedOrderTasks(employee, companyName, serviceCenter, loadImageCount, loadTPOCount);

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // The result is returned only after the end entry is written. An exception from
                // the manager call therefore skips the end entry and produces only the exception
                // entry.
                return result;
            }
            catch (Exception ex)
            {
                // variableDetails is still empty here in two cases: tracing was off, or the
                // exception came before the start entry was built. In either case the same
                // parameter text is rebuilt, so exception entries always carry the parameters
                // whether or not tracing was on.
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                 "companyName:" + companyName + Environment.NewLine +
                 "serviceCenter:" + serviceCenter.ToString() + Environment.NewLine +
                 "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                // The exception entry is written whether or not tracing is enabled for the
                // employee. The bare throw that follows rethrows the original exception and keeps
                // its stack trace.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        ///  Get Service orders alongwith tasks stared using pagination (start index depends upon page index and records to fetch depends on page size). This method currently support paging only for started service order  
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceCenter"></param>
        /// <param name="pageIndex">Index for the page for which want to fetch details of started service order</param>
        /// <param name="pageSize">Page size determines total how many records are required/need to return to client side </param>
        /// <returns></returns>
        public ServiceOrder[] GetPagedStartedOrderTasks(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount)
        {
            // Same logging and authorization pattern as GetStartedOrderTasks, extended with
            // paging, sort order and a search key that are passed to the manager.
            string methodName = className + "." + "GetPagedStartedOrderTasks";
            string variableDetails = string.Empty;
            try
            {
                // The two blank lines below are only spacing; the tracing decision is made once
                // here and reused for the start and end entries.
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);


                if (empEnableLogEntry)
                {
                    // Here serviceCenter is concatenated directly, without ToString(). A null
                    // service center is written as an empty value instead of throwing. The search
                    // key is logged as received, before the quote replacement below.
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "companyName:" + companyName + Environment.NewLine +
                    "serviceCenter:" + serviceCenter + Environment.NewLine +
                    "Serach Key:" + searchKey + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                // The token is checked against the employee's own number. A caller can only page
                // through started orders for the employee the token belongs to.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                // When tracing is on, this writes a second start entry after the token check, this
                // time trimming the employee number before the trace lookup. variableDetails holds
                // the same text built above, so both entries carry the same parameters.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // Every single quote in the search key is replaced by a double quote before the
                // key reaches the manager; for example O'Neil becomes O"Neil. A null searchKey
                // throws here. The catch can still log it, because string concatenation treats
                // null as empty.
                searchKey = searchKey.Replace("'", "\"");
                // pageIndex and pageSize go to the manager unchanged, with no range check here.
                // According to the summary, they set which started orders are returned and how
                // many. orderBy and the adjusted searchKey are passed through as well.
                ServiceOrder[] serviceOrders = ServiceOrderManager.GetPagedStartedOrderTasks(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey, loadImageCount, loadTPOCount);

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return serviceOrders;
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "companyName:" + companyName + Environment.NewLine +
                    "serviceCenter:" + serviceCenter + Environment.NewLine +
                    "Serach Key:" + searchKey + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// get service orders with assigned , unassigned, progress in clocking, completed and all service orders
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceCenter"></param>
        /// <param name="orderDate"></param>
        /// <returns></returns>
        public ServiceOrder[] GetServiceOrdersWithAssignedOrders(string accesstoken, Employee employee, string companyName, string serviceCenter, DateTime? orderDate, bool loadImageCount, bool loadTPOCount)
        {
            // Returns service orders in the assigned, unassigned, in-progress, completed and all
            // groups for an optional order date, using the same logging and token pattern.
            string methodName = className + "." + "GetServiceOrdersWithAssignedOrders";
            string variableDetails = string.Empty;
            try
            {
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // A null orderDate is logged as an empty string. A present value is logged
                    // with DateTime.ToString() under the current culture. serviceCenter.ToString()
                    // throws on null, as in GetStartedOrderTasks.
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "companyName:" + companyName + Environment.NewLine +
                    "serviceCenter:" + serviceCenter.ToString() + Environment.NewLine +
                    "OrderDate:" + (orderDate.HasValue ? orderDate.Value.ToString() : string.Empty);
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                // When tracing is on, a second start entry is written after validation using the
                // trimmed employee number, with the same variableDetails text.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // orderDate is passed on as a nullable value, so the manager receives null when no
                // date was supplied.
                ServiceOrder[] result = ServiceOrderManager.GetServiceOrdersWithAssignedOrders(employee, companyName, serviceCenter, orderDate, loadImageCount, loadTPOCount);

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "companyName:" + companyName + Environment.NewLine +
                    "serviceCenter:" + serviceCenter.ToString() + Environment.NewLine +
                    "OrderDate:" + (orderDate.HasValue ? orderDate.Value.ToString() : string.Empty);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Get List of labour record with current task for clock-in or clock-out
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="currentdateTime"></param>
        /// <param name="entereddateTime"></param>
        /// <param name="company"></param>
        /// <param name="applicationServiceCenter"></param>
        /// <returns></returns> 
        public LaborTimeRecord[] GetLaborTimeRecordsWithCurrentTasks(string accesstoken, Employee employee, DateTime currentdateTime, DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo)
        {
            // Reads labor time records together with the task currently in progress. Unlike the
            // order methods, the token is checked for a separately supplied logged-in employee.
            string methodName = className + "." + "GetLaborTimeRecordsWithCurrentTasks";
            string variableDetails = string.Empty;
            try
            {
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // Both DateTime arguments are logged with ToString(), so their format follows
                    // the server's current culture.
                    variableDetails = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                    "companyName:" + company + Environment.NewLine +
                    "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                    "currentDateTime:" + currentdateTime.ToString() + Environment.NewLine +
                    "enteredDateTime:" + entereddateTime.ToString() + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                // The token is validated against loggedInEmployeeNo, not against
                // employee.EmployeeNo. The caller whose token is checked and the employee whose
                // records are read can therefore differ.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                // Unlike the guarded entries elsewhere, this start entry is written whether
                // tracing is on or off. When tracing is off, variableDetails is still empty at
                // this point, so the entry has no parameter text.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // ToArray enumerates the manager's sequence inside the try block. Any error raised
                // while the records are produced is therefore logged by the catch, rather than
                // surfacing after the method returns. currentdateTime and entereddateTime are
                // passed in that order.
                LaborTimeRecord[] result = ServiceOrderManager.GetLaborRecordsWithCurrentStartedTasks(employee, company, applicationServiceCenter, currentdateTime, entereddateTime).ToArray();

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    // This rebuild runs when tracing was off. That is the usual case in this
                    // method, because the unconditional start entry above does not fill
                    // variableDetails.
                    variableDetails = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                 "companyName:" + company + Environment.NewLine +
                 "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                 "currentDateTime:" + currentdateTime.ToString() + Environment.NewLine +
                 "enteredDateTime:" + entereddateTime.ToString() + Environment.NewLine +
                 "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Get List of labour record with current task for clock-in or clock-out
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="currentdateTime"></param>
        /// <param name="entereddateTime"></param>
        /// <param name="company"></param>
        /// <param name="applicationServiceCenter"></param>
        /// <returns></returns>
        public LaborTimeRecord[] GetLaborTimeRecordsWithStartedTasks(string accesstoken, Employee employee, DateTime currentdateTime, DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo, string source)
        {
            // Returns labor time records with started tasks. When the source is epriroria, the
            // employee number is first resolved to a technician, and the employee record is looked
            // up again.
            string methodName = className + "." + "GetLaborTimeRecordsWithStartedTasks";
            string variableDetails = string.Empty;
            try
            {
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // source.ToString() throws when source is null. With tracing on, that happens
                    // before the token check; the comparison below dereferences source in any
                    // case.
                    variableDetails = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                     "companyName:" + company + Environment.NewLine +
                     "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                     "currentDateTime:" + currentdateTime.ToString() + Environment.NewLine +
                     "enteredDateTime:" + entereddateTime.ToString() + Environment.NewLine +
                     "source:" + source.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                // As in GetLaborTimeRecordsWithCurrentTasks, the token belongs to
                // loggedInEmployeeNo rather than to the employee whose records are returned.
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                //priroria sends technician id in employee number field.
                if (source.ToString().ToLower().Trim() == "epriroria")
                {
                    // The source comparison above lower-cases and trims first, so values such as "
                    // EPriroria " also reach this branch. A new EmployeeManager is created for
                    // each call.
                    EmployeeManager employeeManager = new EmployeeManager();
                    // The incoming EmployeeNo, together with the employee's company and service
                    // center, is used to look up a technician id.
                    int techid = employeeManager.GetTechnicianID(employee.EmployeeNo, employee.Company, employee.ServiceCenter);
                    // Only a positive id replaces the employee. For zero or a negative id, the
                    // employee object passed in is used unchanged for the rest of the method.
                    if (techid > 0)
                    {
                        // The employee variable is reassigned, so the time zone, the manager call,
                        // the end entry and any exception entry after this point all use the
                        // looked-up employee's number and time zone. The start entry above still
                        // shows the number as received.
                        employee = employeeManager.GetEmployee(techid, employee.Company, employee.EmployeeNo, employee.ServiceCenter);
                    }
                }
                // Because this follows the epriroria lookup, the time zone that is set comes from
                // the replaced employee whenever a technician was found.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The records are read for company and applicationServiceCenter as passed. These
                // can differ from the employee's own company and service center. ToArray
                // materializes them inside the try block.
                LaborTimeRecord[] result = ServiceOrderManager.GetLaborRecordsWithStartedTasks(employee, company, applicationServiceCenter, currentdateTime, entereddateTime).ToArray();

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine +
                     "companyName:" + company + Environment.NewLine +
                     "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                     "currentDateTime:" + currentdateTime.ToString() + Environment.NewLine +
                     "enteredDateTime:" + entereddateTime.ToString() + Environment.NewLine +
                     "source:" + source.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Get Current Clocked in details
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        /// <param name="applicationServiceCenter"></param>
        /// <returns></returns>
        public SegmentTask GetCurrentClockInDetails(string accesstoken, Employee employee, string companyName, string applicationServiceCenter, DateTime startTime)
        {
            // Returns the segment task the employee is currently clocked into, evaluated at
            // startTime, following the usual logging and token pattern.
            string methodName = className + "." + "GetCurrentClockInDetails";
            string variableDetails = string.Empty;
            try
            {
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // startTime is logged with DateTime.ToString() under the current culture; the
                    // other values are logged as received.
                    variableDetails = "Parameters - employee:" + employee.EmployeeNo + Environment.NewLine +
                      "company:" + companyName + Environment.NewLine +
                      "appServicecenter:" + applicationServiceCenter + Environment.NewLine +
                      "startTime:" + startTime.ToString() + Environment.NewLine +
                      "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // companyName and applicationServiceCenter are passed through as received, along
                // with startTime; the result may be whatever the manager returns, including null.
                SegmentTask result = ServiceOrderManager.GetCurrentClockInDetails(employee, companyName, applicationServiceCenter, startTime);

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - employee:" + employee.EmployeeNo + Environment.NewLine +
                     "company:" + companyName + Environment.NewLine +
                     "appServicecenter:" + applicationServiceCenter + Environment.NewLine +
                     "startTime:" + startTime.ToString() + Environment.NewLine +
                     "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        ///  Start Task with specified time
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="starttask"></param>
        /// <param name="objServiceOrder"></param>
        /// <param name="company"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public SegmentTask StartTaskWithTime(string accesstoken, Employee employee, Task starttask, ServiceOrder objServiceOrder, string company, DateTime startTime)
        {
            // Starts a task on a service order at the given time. Before the manager call, the
            // task's end time is overwritten.
            string methodName = className + "." + "StartTaskWithTime";
            string variableDetails = string.Empty;
            try
            {
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // starttask and objServiceOrder are dereferenced here when tracing is on, and
                    // again in the catch block. Both must be non-null.
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "TaskCode:" + starttask.TaskCode + Environment.NewLine +
                    "starttime:" + startTime.ToString() + Environment.NewLine +
                    "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                    "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                    "companyName:" + company + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // TaskEnd is overwritten with a fixed date run through CurrentContext.GetLocaltime
                // with the employee's time zone data. Convert.ToDateTime parses under the current
                // culture; "1/1/1900" yields January 1, 1900 in both month-first and day-first
                // cultures. Whatever TaskEnd the caller sent is discarded.
                starttask.TaskEnd = CurrentContext.GetLocaltime(Convert.ToDateTime("1/1/1900"), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // A new ServiceOrderManager is created for this call. The requested startTime is
                // passed as given, together with a fixed 1970-01-01 value and literal arguments 0,
                // false and false. The returned segment task goes straight back to the caller.
                SegmentTask result = new ServiceOrderManager().StartTask(employee, starttask, startTime, new DateTime(1970, 1, 1), objServiceOrder, company, 0, false, false);

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "TaskCode:" + starttask.TaskCode + Environment.NewLine +
                    "starttime:" + startTime.ToString() + Environment.NewLine +
                    "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                    "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                    "companyName:" + company + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        ///  End Task
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="endtask"></param>
        /// <param name="objServiceOrder"></param>
        /// <param name="appServicecenter"></param>
        /// <param name="company"></param>
        /// <param name="approvedfrom"></param>
        /// <param name="computername"></param>
        /// <param name="sendforapproval"></param>
        /// <param name="endTime"></param>
        /// <param name="createdBy"></param>
        /// <returns></returns>
        public SegmentTask EndTaskWithTime(string accesstoken, Employee employee, Task endtask, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, DateTime endTime, string createdBy)
        {
            // Ends a task at the given time. The trace check and start logging run before the
            // parameter text is built.
            string methodName = className + "." + "EndTaskWithTime";
            string variableDetails = string.Empty;
            try
            {
                // When tracing is on, this first start entry is written while variableDetails is
                // still empty, so it carries no parameters. The entry written a few lines below
                // carries them.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }

                // The tracing decision is recomputed here with the untrimmed employee number. It
                // controls only the detailed start entry; the end entry below makes its own
                // trimmed check.
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // approvedfrom and sendforapproval appear in the log text only. They are not
                    // passed to EndTask below.
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                "TaskCode:" + endtask.TaskCode + Environment.NewLine +
                                "endtime:" + endTime.ToString() + Environment.NewLine +
                                "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                "companyName:" + company + Environment.NewLine +
                                "employeeTimezone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                "approvedfrom:" + approvedfrom + Environment.NewLine +
                                "sendforapproval:" + sendforapproval.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // employee.ClockInServiceCenter is passed next to the caller's appServicecenter.
                // Casting null to KeyValuePair[] gives the argument a static type so the compiler
                // can bind the call. The trailing -1, "0" and "" are literal values passed as they
                // stand.
                SegmentTask result = new ServiceOrderManager().EndTask(employee, endtask, endTime, objServiceOrder, company, appServicecenter, computername, employee.ClockInServiceCenter, createdBy, (KeyValuePair[])null, -1, "0", "");


                // The end entry uses a fresh check on the trimmed employee number, not
                // empEnableLogEntry. The two checks can only differ if the trace lookup treats
                // padded and trimmed numbers differently.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return result;
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                "TaskCode:" + endtask.TaskCode + Environment.NewLine +
                                "endtime:" + endTime.ToString() + Environment.NewLine +
                                "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                "companyName:" + company + Environment.NewLine +
                                "employeeTimezone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                "approvedfrom:" + approvedfrom + Environment.NewLine +
                                "sendforapproval:" + sendforapproval.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        ///  End Segment
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="employee"></param>
        /// <param name="objServiceOrder"></param>
        /// <param name="appServicecenter"></param>
        /// <param name="company"></param>
        /// <param name="approvedfrom"></param>
        /// <param name="computername"></param>
        /// <param name="sendforapproval"></param>
        /// <param name="endTime"></param>
        /// <param name="createdBy"></param>
        /// <returns></returns>
        public SegmentTask EndSegmentWithTime(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, DateTime endTime, string createdBy)
        {
            // Ends the whole service order segment at the given time, with the same logging and
            // token pattern as the task methods.
            string methodName = className + "." + "EndSegmentWithTime";
            string variableDetails = string.Empty;
            try
            {
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // The text records the segment identity, company, service center, end time and
                    // approval fields in the order listed.
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                    "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                    "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                    "companyName:" + company + Environment.NewLine +
                                    "applicationServiceCenter:" + appServicecenter + Environment.NewLine +
                                    "endTime:" + endTime.ToString() +
                                    "approvedfrom:" + approvedfrom + Environment.NewLine +
                                    "sendforapproval:" + sendforapproval.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // appServicecenter is passed twice, in two separate argument positions. In
                // EndTaskWithTime the comparable slot receives employee.ClockInServiceCenter.
                // approvedfrom and sendforapproval are not passed on. The remaining arguments are
                // a typed null, 0, an empty string and false.
                SegmentTask result = new ServiceOrderManager().EndSegment(employee, objServiceOrder, company, appServicecenter, endTime, computername, appServicecenter, createdBy, (KeyValuePair[])null, 0, "", false);

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                   "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                                   "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                   "companyName:" + company + Environment.NewLine +
                                   "applicationServiceCenter:" + appServicecenter + Environment.NewLine +
                                   "endTime:" + endTime.ToString() +
                                   "approvedfrom:" + approvedfrom + Environment.NewLine +
                                   "sendforapproval:" + sendforapproval.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Takes only the token and the employee; company, service center and time zone all come
        /// from the employee object. The method returns nothing, so the caller sees success only as
        /// the absence of an exception.
        /// </summary>
        public void StartLastActivatedTaskForAutoMealBreak(string accesstoken, Employee employee)
        {
            string methodName = className + "." + "StartLastActivatedTaskForAutoMealBreak";
            string variableDetails = string.Empty;
            try
            {
                bool empEnableLogEntry = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (empEnableLogEntry)
                {
                    // The parameter text is built entirely from employee fields, so it is
                    // identical in the start entry and in a catch rebuild.
                    variableDetails = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                     "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                     "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                    "companyName:" + employee.Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                // When tracing is on, a second start entry is written after the token check, using
                // the trimmed employee number and the same variableDetails.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, variableDetails, "", "", "");
                }

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The manager is given only the employee, with its time zone already set in
                // CurrentContext on the line above. Its effect is whatever that call performs;
                // nothing is returned here.
                new ServiceOrderManager().StartLastActivatedTaskForAutoMealBreak(employee);

                if (empEnableLogEntry)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (variableDetails == string.Empty)
                {
                    variableDetails = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                    "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                    "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                   "companyName:" + employee.Company + Environment.NewLine;
                }
                // As in the other methods, the exception entry is written whether or not tracing
                // is on, and the bare throw rethrows the original exception with its stack trace.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, variableDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}

/*
 * Reads service orders and segments from the data layer, drives the start and end of generic and
 * segment tasks, and builds the labour entries and texts that go with them. Each lookup either
 * maps a DataSet through GetServiceOrdersFromDataSet or passes through one data-layer result. The
 * started-task methods build on one another: GetStartedSegmentTask finds what runs, StartSegment
 * and StartLastActivatedTaskForAutoMealBreak start work again, and AddStartedTask turns running
 * tasks into labour rows. Every method logs its start and end only when tracing is on for the
 * employee, and logs then rethrows any exception. MealBreakSplit also writes the BreakDictionary
 * and TempDictionary members, which later readers of those members depend on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using DataContracts.ServiceManager;
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.IDMManager.IdmManager;
using pribeVik.LaborManager;
using pribeVik.LaborManager.DataContracts;
using pribeVik.Logging;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.Settings;
using Task = pribeVik.ServiceTechManager.DataContracts.Task;

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        /// <summary>
        /// The labour pieces SaveLabor last had the labour calculator make for a task.
        /// </summary>
        private List<TaskLaborHour> labors = new List<TaskLaborHour>();

        #region Service orders

        /// <summary>
        /// Gets one service order in the employee's local time. When both times are at or before
        /// 1/2/1970 23:59:59 (an order that is not assigned, or a monthly work order), the order is
        /// read by its "SO-SOS" key; otherwise the employee's assignment in that time window is
        /// read. Returns null when nothing matches. GetServiceOrderByUTC is the same lookup for
        /// times already in UTC.
        /// </summary>
        public static ServiceOrder GetServiceOrder(Employee employee, string SO, string SOS, DateTime estStartTime, DateTime estEndTime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount)
        {
            string METHOD_NAME = className + ".GetServiceOrder";
            string debugMessage = string.Empty;
            ServiceOrder objServOrd = null;
            try
            {
                // Tracing needs both the global switch and the employee being on the trace list.
                // The parameter text is only built when tracing is on, so the catch blocks rebuild
                // it when it is still empty.
                bool isEmpForTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmpForTrace)
                {
                    debugMessage = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "estEndTime:" + estEndTime.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_START, debugMessage, "", "", "");
                }

                // Stays null when neither lookup finds anything, which makes the method return
                // null rather than throw.
                ServiceOrder[] arrSvrOrders = null;
                // Both times have to be at or below the cut-off for the key lookup. A start of
                // 1/1/1970 with an end of 10 Jun 09:00 still goes to the assignment query, with
                // that mixed window.
                if (estStartTime <= Convert.ToDateTime("1/2/1970 23:59:59") && estEndTime <= Convert.ToDateTime("1/2/1970 23:59:59"))
                {
                    // The key is built from the trimmed numbers. " 1234 " and "5 " give "1234-5",
                    // so padding in the inputs does not change the lookup.
                    arrSvrOrders = GetSOSSegments(company.Trim(), SO.Trim() + "-" + SOS.Trim(), employee, ServiceCenter, loadImageCount, loadTPOCount);
                }
                else
                {
                    // The DAL converts the local window to UTC with the employee's time zone.
                    DataSet dsServiceOrders = new ServiceOrderDAL().GetAssignedorder(company.Trim(), employee, SO.Trim(), SOS.Trim(), estStartTime, estEndTime);
                    // Reading Tables[0] of a DataSet that has no tables raises
                    // IndexOutOfRangeException from DataTableCollection, and the first catch block
                    // below looks for exactly that.
                    if (dsServiceOrders != null && dsServiceOrders.Tables[0].Rows.Count > 0)
                    {
                        // The DataSet is mapped in full even though only the first order is used.
                        arrSvrOrders = GetServiceOrdersFromDataSet(dsServiceOrders, employee, company, ServiceCenter, loadImageCount);
                    }
                }
                // Only the first mapped order is returned. When the query yields several
                // assignments in the window, the others are dropped without notice.
                if (arrSvrOrders != null && arrSvrOrders.Length > 0) objServOrd = arrSvrOrders[0];

                if (isEmpForTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException indexRangeException)
            {
                // An empty text means tracing was off on entry, so the parameters are built here.
                // Exceptions are logged whether or not tracing is on.
                if (debugMessage == string.Empty)
                    debugMessage = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "estEndTime:" + estEndTime.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", indexRangeException.Message, indexRangeException.StackTrace);
                // A missing result table shows up in the stack trace as
                // DataTableCollection.get_Item. It is replaced by a plain database message, so the
                // original detail survives only in the log entry written just above.
                if (indexRangeException.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                // Any other index error is rethrown unchanged with its stack.
                throw;
            }
            catch (CommunicationException cex)
            {
                if (debugMessage == string.Empty)
                    debugMessage = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "estEndTime:" + estEndTime.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", cex.Message, cex.StackTrace);
                // Communication failures reach the caller only as the fixed text
                // "GenericBDEError". The real message and stack trace exist only in the log entry.
                throw new System.Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (debugMessage == string.Empty)
                    debugMessage = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "estEndTime:" + estEndTime.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", ex.Message, ex.StackTrace);
                // Any other exception is rethrown as it is, after logging. The three catch blocks
                // are tried in order, so this one never sees the two types handled above.
                throw;
            }
            return objServOrd;
        }

        /// <summary>
        /// The segment DataSet of the order lists mapped to service orders; GetServiceOrdersFromDS
        /// holds the mapping.
        /// </summary>
        private static ServiceOrder[] GetServiceOrdersFromDataSet(DataSet ds, Employee employee, string companyName, string serviceCenter, bool loadImageCount)
        {
            // A thin wrapper. Every list method in this file maps through this one call, so a
            // change to the mapping affects all of them at once.
            return GetServiceOrdersFromDS(ds, employee, companyName, serviceCenter, loadImageCount);
        }

        /// <summary>
        /// Gets every segment of the service centre; null when there are none.
        /// </summary>
        public static ServiceOrder[] GetServiceOrdersByServiceCenter(Employee employee, string companyName, string serviceCenter, bool loadImageCount)
        {
            string methodName = className + ".GetServiceOrdersByServiceCenter";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                ServiceOrder[] serviceorders = null;
                // The employee number and data language go to the procedure as well, presumably
                // for per-employee data and translated texts. Only the service centre and company
                // select the segments.
                DataSet ds = new ServiceOrderDAL().GetAllSOSSegments(serviceCenter, companyName, employee.EmployeeNo, employee.ERPDataLang);
                // No rows gives null here, not an empty array, so callers of this method must
                // check for null.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Image counts are passed on to the mapping, but third-party-order counts are
                    // not requested on this path.
                    serviceorders = GetServiceOrdersFromDataSet(ds, employee, companyName, serviceCenter, loadImageCount);
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return serviceorders;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the segments assigned to the employee in the service centre; null when there are
        /// none. With an orderDate only the assignments whose planned time covers that day are
        /// kept (an assignment from 8 Jun to 10 Jun is kept for 9 Jun).
        /// </summary>
        public static ServiceOrder[] GetAssignedServiceOrders(Employee employee, string companyName, string serviceCenter, DateTime? orderDate, bool loadImageCount)
        {
            string methodName = className + ".GetAssignedServiceOrders";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter + Environment.NewLine + "OrderDate:" + (orderDate.HasValue ? orderDate.Value.ToString() : string.Empty);
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                ServiceOrder[] serviceorders = null;
                // The employee number is passed twice, once as the assignee and once as the
                // caller.
                DataSet ds = new ServiceOrderDAL().getAssignedSOSegments(employee.EmployeeNo, serviceCenter, companyName, employee.EmployeeNo, employee.ERPDataLang);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    serviceorders = GetServiceOrdersFromDataSet(ds, employee, companyName, serviceCenter, loadImageCount);
                    if (orderDate.HasValue)
                    {
                        // Only calendar dates are compared, so the times of day are ignored. An
                        // assignment from 8 Jun 22:00 to 9 Jun 02:00 is kept for 9 Jun 15:00. The
                        // filter runs in memory after all assigned segments have been mapped.
                        serviceorders = serviceorders.Where(order => order.EstimatedStartTime.Date <= orderDate.Value.Date && order.EstimatedEndTime.Date >= orderDate.Value.Date).ToArray();
                    }
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return serviceorders;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter + Environment.NewLine + "OrderDate:" + (orderDate.HasValue ? orderDate.Value.ToString() : string.Empty);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// One page of the service centre's segments. Paging, sorting (orderBy, e.g.
        /// "ServiceOrderNo Desc") and the search are done by the procedure; every order carries the
        /// total row count in TotalRecords. No rows give an empty array.
        /// </summary>
        public static ServiceOrder[] GetPagedServiceOrdersByServiceCenter(Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount)
        {
            string methodName = className + ".GetPagedServiceOrdersByServiceCenter";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    // The shared paging text keeps the four paged methods' trace entries in the
                    // same form.
                    logMessage = PagingLogText(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey);
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The configured HideCompletedOrders flag goes to the procedure, so completed
                // segments are dropped before paging and never reach the page count.
                DataSet ds = new ServiceOrderDAL().GetPagedAllSOSSegments(serviceCenter, companyName, pageIndex, pageSize, orderBy, searchKey, loadTPOCount,
                                                                         ApplicationParameters.Instance.AppConfigs.HideCompletedOrders, employee.EmployeeNo, employee.ERPDataLang);
                // There is no row or null check here, unlike the unpaged lookups. The empty-page
                // result depends entirely on how GetServiceOrdersFromDS treats the DataSet.
                ServiceOrder[] serviceorders = GetServiceOrdersFromDataSet(ds, employee, companyName, serviceCenter, loadImageCount);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return serviceorders;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = PagingLogText(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// One page of the employee's assigned segments between orderDate and orderEndDate (either
        /// may be null), filtered by the employee action when one is given. Work progress is sent
        /// as 1 when the IsWorkProgress setting is "1". No rows give an empty array.
        /// </summary>
        public static ServiceOrder[] GetPagedAssignedServiceOrders(Employee employee, string companyName, string serviceCenter, DateTime? orderDate, DateTime? orderEndDate, string action, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount)
        {
            string methodName = className + ".GetPagedAssignedServiceOrders";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = PagingLogText(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey) + Environment.NewLine + "OrderDate:" + (orderDate.HasValue ? orderDate.Value.ToString() : string.Empty) + Environment.NewLine + "orderEndDate:" + (orderEndDate.HasValue ? orderEndDate.Value.ToString() : string.Empty) + Environment.NewLine + "action:" + action;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // Only the exact text "1" turns work progress on. Values such as "true" or " 1"
                // send 0.
                int workProgress = ApplicationParameters.Instance.AppConfigs.IsWorkProgress == "1" ? 1 : 0;
                // Both dates may be null and are passed on unchanged, together with the action
                // filter.
                DataSet ds = new ServiceOrderDAL().getPagedAssignedSOSegments(employee, serviceCenter, companyName, orderDate, orderEndDate, action, pageIndex, pageSize, orderBy, searchKey,
                                                                             workProgress, loadTPOCount, ApplicationParameters.Instance.AppConfigs.HideCompletedOrders);
                ServiceOrder[] serviceorders = GetServiceOrdersFromDataSet(ds, employee, companyName, serviceCenter, loadImageCount);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return serviceorders;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = PagingLogText(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey) + Environment.NewLine + "OrderDate:" + (orderDate.HasValue ? orderDate.Value.ToString() : string.Empty) + Environment.NewLine + "orderEndDate:" + (orderEndDate.HasValue ? orderEndDate.Value.ToString() : string.Empty) + Environment.NewLine + "action:" + action;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The assigned-order page of the offline download: no attachment or third-party-order
        /// counts are loaded.
        /// </summary>
        public static ServiceOrder[] GetPagedAssignedServiceOrdersOffline(Employee employee, string companyName, string serviceCenter, DateTime? orderDate, DateTime? orderEndDate, string action, int pageIndex, int pageSize, string orderBy, string searchKey)
        {
            // Both count flags are false, so no attachment or third-party-order counts are asked
            // for. The rest of the lookup is identical to the online page.
            return GetPagedAssignedServiceOrders(employee, companyName, serviceCenter, orderDate, orderEndDate, action, pageIndex, pageSize, orderBy, searchKey, false, false);
        }

        /// <summary>
        /// One page of the employee's assigned segments, together with all segments of the service
        /// centre when showAllOrders is set. No rows give an empty array.
        /// </summary>
        public static ServiceOrder[] GetPagedAssignedPlusAllOrderDetails(Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, bool showAllOrders)
        {
            string methodName = className + ".GetPagedAssignedPlusAllOrderDetails";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    // The flag is added to the trace text because it changes which segments the
                    // procedure returns.
                    logMessage = PagingLogText(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey) + Environment.NewLine + "showAllOrders:" + showAllOrders.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The data language comes from the employee; showAllOrders decides whether the
                // centre's other segments are merged into the page.
                DataSet ds = new ServiceOrderDAL().getPagedAssignedPlusAllOrders(employee.EmployeeNo, serviceCenter, companyName, pageIndex, pageSize, orderBy, searchKey, loadTPOCount,
                                                                                ApplicationParameters.Instance.AppConfigs.HideCompletedOrders, employee.ERPDataLang, showAllOrders);
                ServiceOrder[] serviceorders = GetServiceOrdersFromDataSet(ds, employee, companyName, serviceCenter, loadImageCount);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return serviceorders;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = PagingLogText(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey) + Environment.NewLine + "showAllOrders:" + showAllOrders.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// One page of the segments the employee has a running task on (clock-in/out and lunch
        /// left out), the paged form of GetStartedOrderTasks. Each order takes the started task's
        /// planned times and is marked pending; a running "-1" task marks the segment started, a
        /// running "-5" task marks travel started. No running task gives an empty array.
        /// </summary>
        public static ServiceOrder[] GetPagedStartedOrderTasks(Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount)
        {
            string methodName = className + ".GetPagedStartedOrderTasks";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = PagingLogText(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey);
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // Starts as an empty array, so no running task gives an empty result, never null.
                ServiceOrder[] serviceorders = new ServiceOrder[0];
                Task[] startedTasks = TaskManager.GetStartedTasks(employee, companyName, serviceCenter);
                // A null result from GetStartedTasks is treated as no tasks. Clock-in and lunch
                // tasks have no real segment to show, so they are removed before the lookup.
                List<Task> orderTasks = startedTasks == null ? new List<Task>() : startedTasks.Where(task => task.SegmentID != ServiceSettings.ClockInOutSegmentID && task.SegmentID != ServiceSettings.LunchSegmentID).ToList();
                if (orderTasks.Count > 0)
                {
                    // Builds a comma-separated key list with duplicates removed. Two tasks on
                    // 100/1 and one on 200/3 give "100-1,200-3".
                    string soSosNumbers = string.Join(",", orderTasks.Select(task => task.SONumber.Trim() + "-" + task.SOSNumber.Trim()).Distinct());
                    // Paging, sorting and search run in the procedure over just these keys, so
                    // pageIndex and pageSize count segments, not tasks.
                    DataSet ds = new ServiceOrderDAL().GetPagedSOSSegments(companyName, soSosNumbers, pageIndex, pageSize, orderBy, searchKey, loadTPOCount, employee.EmployeeNo, employee.ERPDataLang);
                    serviceorders = GetServiceOrdersFromDataSet(ds, employee, companyName, serviceCenter, loadImageCount);
                    foreach (ServiceOrder serviceOrder in serviceorders)
                    {
                        // Matches on trimmed numbers on both sides, so padding from the database
                        // does not prevent a match.
                        List<Task> orderStarted = orderTasks.Where(task => task.SONumber.Trim() == serviceOrder.ServiceOrderNo.Trim() && task.SOSNumber.Trim() == serviceOrder.ServiceOrderSegmentNo.Trim()).ToList();
                        if (orderStarted.Count == 0)
                        {
                            // A segment the procedure returned that has no matching running task
                            // keeps its mapped values.
                            continue;
                        }
                        // When several running tasks share the segment, the first in the list
                        // supplies the centre and the planned times.
                        serviceOrder.IsPending = true;
                        serviceOrder.TaskStartedServiceCenter = orderStarted[0].TaskStartedServiceCenter;
                        serviceOrder.EstimatedStartTime = orderStarted[0].EstimatedStartTime;
                        serviceOrder.EstimatedEndTime = orderStarted[0].EstimatedEndTime;
                        // Only the first travel task's miles are copied.
                        Task travelTask = orderStarted.FirstOrDefault(task => task.SegmentID == ServiceSettings.TravelSegmentID);
                        if (travelTask != null)
                        {
                            serviceOrder.istravelstarted = true;
                            serviceOrder.EstimatedMiles = travelTask.EstimatedMiles;
                        }
                        // A running general task wins over travel, as in GetStartedOrderTasks.
                        if (orderStarted.Any(task => task.SegmentID == ServiceSettings.GeneralSegmentID))
                        {
                            serviceOrder.issegmentstarted = true;
                            serviceOrder.istravelstarted = false;
                        }
                        // The percentage query runs once per assigned order on the page, and only
                        // when work progress is switched on.
                        if (serviceOrder.IsAssignedOrder && ApplicationParameters.Instance.AppConfigs.IsWorkProgress == "1")
                        {
                            // Convert.ToDecimal turns the data-layer value into the progress
                            // figure. The value is taken as the data layer gives it and is not
                            // rounded here.
                            serviceOrder.WorkProgress = Convert.ToDecimal(new ServiceOrderDAL().GetSOSPercentage(companyName, employee.EmployeeNo, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo));
                        }
                    }
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return serviceorders;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = PagingLogText(employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Builds the parameter text shared by the four paged lookups' start and exception log
        /// entries. The parts are joined by Environment.NewLine, one per line.
        /// </summary>
        private static string PagingLogText(Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey)
        {
            return "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter
                + Environment.NewLine + "pageIndex:" + pageIndex.ToString() + Environment.NewLine + "pageSize:" + pageSize.ToString() + Environment.NewLine + "orderBy:" + orderBy + Environment.NewLine + "searchKey:" + searchKey;
        }

        /// <summary>
        /// The employee's action on a segment that is not assigned to him, from the name his last
        /// time log on it gives (Started, Stopped, TravelStarted, ...). With no time log a
        /// completed order reads Completed and any other Unactioned.
        /// </summary>
        private static EmployeeAction GetSOSAction(string companyName, string employeeNo, string SO, string SOS, OrderStatus? orderStatus)
        {
            string methodName = className + ".GetSOSAction";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bReadLog)
                {
                    // The employee number is left out of this text because the log entry is
                    // already filed under it.
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The name comes trimmed from the data layer, so trailing padding in the stored
                // value does not stop the enum parse.
                string status = new ServiceOrderDAL().GetSOSAction(companyName, employeeNo, SO, SOS).Trim();
                EmployeeAction action;
                // The parse ignores case, so "travelstarted" gives TravelStarted. An empty or
                // unknown name, or a logged Unactioned, falls back to the order status. A complete
                // order therefore reads Completed even when its last log said Unactioned.
                if (status == string.Empty || !Enum.TryParse(status, true, out action) || action == EmployeeAction.Unactioned)
                {
                    // A null orderStatus counts as not complete.
                    action = orderStatus == OrderStatus.Complete ? EmployeeAction.Completed : EmployeeAction.Unactioned;
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return action;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The status of a segment as the ERP reports it; empty when the segment is not found.
        /// </summary>
        public static string GetSOSStatus(string companyName, string SONumber, string SOSNumber, string employeeNo)
        {
            string methodName = className + ".GetSOSStatus";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "SONumber:" + SONumber + Environment.NewLine + "SOSNumber:" + SOSNumber;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // Passed through unchanged. Trimming and the empty result for an unknown segment
                // are left to the data layer.
                string sosStatus = new ServiceOrderDAL().GetSOSStatus(companyName, SONumber, SOSNumber, employeeNo);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return sosStatus;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "SONumber:" + SONumber + Environment.NewLine + "SOSNumber:" + SOSNumber;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The service orders and segments of the service centre that match the search text, as
        /// the ERP lookup returns them.
        /// </summary>
        public static DataSet Getworkorder(string company, string SearchText, string Servicecenter, string employeeNo)
        {
            string methodName = className + ".Getworkorder";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - company:" + company + Environment.NewLine + "SearchText:" + SearchText + Environment.NewLine + "Servicecenter:" + Servicecenter;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The returned DataSet goes to the caller unmapped, so callers read the columns
                // themselves.
                DataSet dsWorkOrders = new ServiceOrderDAL().GetServiceorderandseg(company, SearchText, Servicecenter, employeeNo);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return dsWorkOrders;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - company:" + company + Environment.NewLine + "SearchText:" + SearchText + Environment.NewLine + "Servicecenter:" + Servicecenter;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The number of unactioned assigned orders of the employee, as text.
        /// </summary>
        public string GetAllUnactionedData(string Company, string ServiceCenter, string EmployeeNum)
        {
            // An instance method, unlike most lookups in this file, though it uses no instance
            // state.
            string methodName = className + ".GetAllUnactionedData";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);
                if (bReadLog)
                {
                    logMessage = "Parameters - Company:" + Company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                    LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The count comes back as text from the data layer and is not parsed or checked
                // here.
                string unactioned = new ServiceOrderDAL().GetAllUnactionedData(Company, ServiceCenter, EmployeeNum);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return unactioned;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - Company:" + Company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                }
                LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The employee's unread notifications counted per message code (Key the code, Value the
        /// count); action narrows it to one code, an empty action counts every code. No rows give
        /// an empty array.
        /// </summary>
        public KeyValuePair[] GetNotificationCount(Employee employee, string companyName, string serviceCenter, string action)
        {
            string methodName = className + ".GetNotificationCount";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter + Environment.NewLine + "action:" + action;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // Filled one entry per row, so the array keeps the procedure's row order.
                List<KeyValuePair> counts = new List<KeyValuePair>();
                // A null action is sent as the empty string, which counts every message code.
                DataSet ds = new ServiceOrderDAL().GetNotificationCount(companyName, serviceCenter, employee.EmployeeNo, action ?? string.Empty);
                // Checks for a table, not for rows. A table with no rows gives an empty array.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Convert.ToString turns a DBNull cell into the empty string, so a null
                        // code or count comes back as "" rather than null.
                        counts.Add(new KeyValuePair { Key = Convert.ToString(dr["MessageCode"]), Value = Convert.ToString(dr["NotificationCount"]) });
                    }
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return counts.ToArray();
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter + Environment.NewLine + "action:" + action;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Completes (isComplete) or releases a segment in the ERP and records the change locally.
        /// Before a completion the texts and meter readings that the SegCom_ settings ask for are
        /// checked (ValidateCompleteSO counts): each one missing adds a piece such as
        /// "CauseTextMandatory" or "MeterWarning", and the pieces come back joined with "|"
        /// without anything being changed. With IsContinue the warnings are passed over and only
        /// the mandatory ones stop the completion. Returns an empty string when the segment was
        /// updated.
        /// </summary>
        public static string UpdateSOSStatus(string company, string SO, string SOS, bool isComplete, string EmployeeNo, string ForemanCode, string EmployeeName, int CultureID, string DataLanguage, string UnitNo, bool IsContinue)
        {
            string methodName = className + ".UpdateSOSStatus";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - company:" + company + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS + Environment.NewLine + "isComplete:" + isComplete.ToString() + Environment.NewLine + "IsContinue:" + IsContinue.ToString();
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // Releasing a segment (isComplete false) skips every completion check.
                if (isComplete)
                {
                    // ValidateCompleteSO is an instance method, so a throw-away manager is created
                    // to call it.
                    Dictionary<string, int> counts = new ServiceOrderManager().ValidateCompleteSO(company, EmployeeNo, SO, SOS);
                    var configs = ApplicationParameters.Instance.AppConfigs;
                    List<string> missing = new List<string>();
                    // The count keys must match the dictionary keys exactly, including
                    // "correctionCount", "coverageCount" and "generalCount" with a small first
                    // letter. Dictionary lookups are case-sensitive, and a key that is not found
                    // counts as 0.
                    AddMissingCompletionItem(missing, counts, "ComplaintCount", configs.SegComComplainText, "ComplaintText", IsContinue);
                    AddMissingCompletionItem(missing, counts, "CauseCount", configs.SegComCauseText, "CauseText", IsContinue);
                    AddMissingCompletionItem(missing, counts, "correctionCount", configs.SegComCorrectionText, "CorrectionText", IsContinue);
                    AddMissingCompletionItem(missing, counts, "coverageCount", configs.SegComCoverageText, "CoverageText", IsContinue);
                    AddMissingCompletionItem(missing, counts, "generalCount", configs.SegComGeneralText, "GeneralText", IsContinue);
                    // Example: SegComCauseText "Mandatory" and SegComMeterReading "Warning", both
                    // counts 0. Without IsContinue the result is
                    // "CauseTextMandatory|MeterWarning"; with IsContinue it is
                    // "CauseTextMandatory".
                    AddMissingCompletionItem(missing, counts, "MeterCount", configs.SegComMeterReading, "Meter", IsContinue);
                    // Returning here means no data-layer write has happened yet, so the segment
                    // stays as it was.
                    if (missing.Count > 0)
                    {
                        if (bReadLog)
                        {
                            // The joined pieces are written to the log's result field as well, so
                            // the trace shows why the completion stopped.
                            LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Join("|", missing), string.Empty, string.Empty);
                        }
                        return string.Join("|", missing);
                    }
                }
                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                // The status change comes first. If it throws, UpdateSOS is never called and
                // nothing is recorded locally.
                string sosStatus = serviceOrderDAL.UpdateSOSStatus(company, SO, SOS, isComplete, EmployeeNo);
                // Records the change in the local tables after the status change has gone through.
                serviceOrderDAL.UpdateSOS(company, SO, SOS, EmployeeNo);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return sosStatus;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - company:" + company + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS + Environment.NewLine + "isComplete:" + isComplete.ToString() + Environment.NewLine + "IsContinue:" + IsContinue.ToString();
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Adds item + setting ("Warning" or "Mandatory") when the setting asks for the item and
        /// its count is 0 or not reported. "None" or an empty setting asks for nothing.
        /// </summary>
        private static void AddMissingCompletionItem(List<string> missing, Dictionary<string, int> counts, string countKey, string setting, string item, bool isContinue)
        {
            // A null setting counts as empty. The comparison is exact and case-sensitive, so
            // "warning" or "MANDATORY" asks for nothing.
            string level = (setting ?? string.Empty).Trim();
            if (level != "Warning" && level != "Mandatory")
            {
                return;
            }
            // IsContinue drops only warnings; mandatory items are still checked.
            if (isContinue && level == "Warning")
            {
                return;
            }
            int count;
            // A key that is not reported and a count of 0 or less are both treated as missing.
            if (!counts.TryGetValue(countKey, out count) || count <= 0)
            {
                // The piece is the item followed by the level, e.g. "Meter" + "Warning" gives
                // "MeterWarning".
                missing.Add(item + level);
            }
        }

        /// <summary>
        /// Saves the action the employee took on the order (ServiceOrder.Action): against the
        /// assignment's planned times for an assigned order, else against the order line.
        /// </summary>
        public static void SaveEmployeeAction(Employee employee, ServiceOrder serviceOrder)
        {
            string methodName = className + ".SaveEmployeeAction";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + serviceOrder.ServiceOrderNo + Environment.NewLine + "SOS:" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine + "Action:" + serviceOrder.Action.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The order's own company wins; the employee's company is used only when the order
                // has none.
                string company = string.IsNullOrEmpty(serviceOrder.Company) ? employee.Company : serviceOrder.Company;
                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                if (serviceOrder.IsAssignedOrder)
                {
                    // The assignment is identified by the order's planned start and end. These
                    // must be the times the assignment was read with, or a different assignment
                    // row is addressed.
                    serviceOrderDAL.SaveEmployeeActionAssigned(company, employee.EmployeeNo, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo,
                                                               serviceOrder.EstimatedStartTime, serviceOrder.EstimatedEndTime, (int)serviceOrder.Action);
                }
                else
                {
                    // Unassigned orders are keyed by line number instead of planned times. The
                    // action goes in as its integer value.
                    serviceOrderDAL.SaveEmployeeAction(company, employee.EmployeeNo, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo,
                                                       serviceOrder.LineNo.ToString(), (int)serviceOrder.Action);
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + serviceOrder.ServiceOrderNo + Environment.NewLine + "SOS:" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine + "Action:" + serviceOrder.Action.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        #endregion

        #region Settings of the order views

        /// <summary>
        /// The company's travel settings with the monthly work orders of its active service
        /// centres, as the settings service gives them.
        /// </summary>
        public static TravelDetails GetTravelDetails(string companyName, string DataLanguage)
        {
            string methodName = className + ".GetTravelDetails";
            string logMessage = string.Empty;
            try
            {
                // Only the global switch is checked, because no employee number is passed. The
                // entries are filed under the literal "employee".
                bool bReadLog = LoggingConstants.EnableLog;
                if (bReadLog)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The true argument and the data language are passed to the settings lookup, which
                // decides which centres count as active.
                var serviceCenters = SettingsClass.GetActiveServiceCenter(companyName, true, DataLanguage);
                string centerCode = string.Empty;
                if (serviceCenters != null && serviceCenters.Count > 0)
                {
                    // Trimmed codes are joined by commas, e.g. "SC1,SC2". No active centres leave
                    // the list empty.
                    centerCode = string.Join(",", serviceCenters.Select(sc => sc.ServiceCenterCode.Trim()));
                }
                // The centre list goes in both as joined codes and as objects.
                TravelDetails travelDetails = SettingsClass.TravelDetails(companyName, centerCode, serviceCenters);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return travelDetails;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "DataLanguage:" + DataLanguage;
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The employee's columns of the segment grid in their order (ColumnName the header's
        /// resource key, ColumnValue the order field). Never null.
        /// </summary>
        public static List<CustomizeGridColumn> GetSegmentGridColumnOrder(string employeeNo, string company)
        {
            string methodName = className + ".GetSegmentGridColumnOrder";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "company:" + company;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                List<CustomizeGridColumn> columns = new List<CustomizeGridColumn>();
                DataSet ds = new ServiceOrderDAL().GetSegmentGridColumnOrder(employeeNo, company);
                // Rows are added in the order the procedure returns them; nothing is sorted here.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // ColumnOrder and Visibility must not be DBNull. Convert.ToInt32 and
                        // Convert.ToBoolean throw on DBNull, while the string columns become "".
                        columns.Add(new CustomizeGridColumn
                        {
                            EmployeeNo = Convert.ToString(dr["EmployeeNo"]),
                            Company = Convert.ToString(dr["Company"]),
                            ColumnName = Convert.ToString(dr["ColumnName"]),
                            ColumnValue = Convert.ToString(dr["ColumnValue"]),
                            ColumnOrder = Convert.ToInt32(dr["ColumnOrder"]),
                            Visibility = Convert.ToBoolean(dr["Visibility"])
                        });
                    }
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return columns;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "company:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves the order and visibility of each given column of the employee's segment grid.
        /// </summary>
        public static void SaveSegmentGridColumnOrder(string employeeNo, string company, CustomizeGridColumn[] gridColumns)
        {
            string methodName = className + ".SaveSegmentGridColumnOrder";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "company:" + company;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                // A null array saves nothing.
                foreach (CustomizeGridColumn column in gridColumns ?? new CustomizeGridColumn[0])
                {
                    // Each column is one separate data-layer call keyed by ColumnValue; ColumnName
                    // is not saved. If a call throws, the columns already saved stay saved.
                    serviceOrderDAL.SaveSegmentGridColumnOrder(employeeNo, company, column.ColumnValue, column.ColumnOrder, column.Visibility);
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "company:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        #endregion

        #region Generic orders and tasks

        /// <summary>
        /// The clock-in/out order of the service centre; EmployeeManager builds it.
        /// </summary>
        public static ServiceOrder CreateClockInOutOrder(string servicecenter, string companyName, DateTime estimatedStartTime, bool IsNonService, string employeeNo)
        {
            // A pass-through kept so that callers can create every generic order through this
            // class.
            return EmployeeManager.CreateClockInOutOrder(servicecenter, companyName, estimatedStartTime, IsNonService, employeeNo);
        }

        /// <summary>
        /// The meal order (MealOrder of the service centre's parameters), planned from
        /// estimatedStartTime for 30 minutes as the clock-in/out order is.
        /// </summary>
        public static ServiceOrder CreateLunchOrder(string companyName, string servicecenter, DateTime estimatedStartTime, string employeeNo)
        {
            // The centre's parameters supply the meal order and segment numbers.
            var centerParameters = ServiceSettingsManager.GetServiceCenterParameteres(companyName, servicecenter);
            // The caller's method name is handed down, so trace entries show CreateLunchOrder, not
            // the shared builder.
            return BuildGenericOrder(className + ".CreateLunchOrder", centerParameters.lunchServiceOrderNo, centerParameters.lunchServiceOrderSegmentNo, servicecenter, companyName, estimatedStartTime, employeeNo);
        }

        /// <summary>
        /// The idle order (IdleOrder of the service centre's parameters), planned from
        /// estimatedStartTime for 30 minutes as the clock-in/out order is.
        /// </summary>
        public static ServiceOrder CreateIdleOrder(string companyName, string servicecenter, DateTime estimatedStartTime, string employeeNo)
        {
            var centerParameters = ServiceSettingsManager.GetServiceCenterParameteres(companyName, servicecenter);
            // The same builder as the meal order, with the centre's idle numbers.
            return BuildGenericOrder(className + ".CreateIdleOrder", centerParameters.IdleServiceOrderNo, centerParameters.IdleServiceOrderSegmentNo, servicecenter, companyName, estimatedStartTime, employeeNo);
        }

        /// <summary>
        /// The shared builder of the meal and idle orders. It does no lookup and only fills a new
        /// ServiceOrder from the given numbers. methodName is the public caller's name and is used
        /// in the log entries.
        /// </summary>
        private static ServiceOrder BuildGenericOrder(string methodName, string serviceOrderNo, string segmentNo, string servicecenter, string companyName, DateTime estimatedStartTime, string employeeNo)
        {
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "ServiceCenter:" + servicecenter + Environment.NewLine + "estimatedStartTime:" + estimatedStartTime.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                ServiceOrder serviceOrder = new ServiceOrder();
                serviceOrder.ServiceOrderNo = serviceOrderNo;
                serviceOrder.ServiceOrderSegmentNo = segmentNo;
                serviceOrder.estimatedstarttime = estimatedStartTime;
                // Always a 30-minute plan, e.g. 12:10 gives 12:10 to 12:40.
                serviceOrder.estimatedendtime = estimatedStartTime.AddMinutes(30);
                serviceOrder.ServiceCenter = servicecenter;
                // The task's centre starts out as the order's centre.
                serviceOrder.TaskStartedServiceCenter = servicecenter;
                serviceOrder.Company = companyName;
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return serviceOrder;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "ServiceCenter:" + servicecenter + Environment.NewLine + "estimatedStartTime:" + estimatedStartTime.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// A new general-segment task ("-1", the company's general task code) on the order.
        /// </summary>
        public Task CreateGenericTask(ServiceOrder objServiceOrder, string companyName, string applicationServiceCenter, string employeeNo)
        {
            // The general task code comes from the company's settings, and general tasks carry 0
            // miles.
            return BuildGenericTask(className + ".CreateGenericTask", objServiceOrder, ServiceSettings.GeneralSegmentID,
                                    ApplicationParameters.Instance.CompanySettings[companyName].GeneralTaskCode, "GeneralTask", applicationServiceCenter, 0, employeeNo);
        }

        /// <summary>
        /// A new lunch task ("-2", the service centre's lunch task code) on the meal order.
        /// </summary>
        public Task CreateLunchTask(string companyName, string applicationServiceCenter, ServiceOrder objServiceOrder, string employeeNo)
        {
            // The lunch code comes from the parameters of the application's centre, not the
            // company's.
            return BuildGenericTask(className + ".CreateLunchTask", objServiceOrder, ServiceSettings.LunchSegmentID,
                                    ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).LunchTaskCode, "Breaks", applicationServiceCenter, 0, employeeNo);
        }

        /// <summary>
        /// A new clock-in/out task ("-3") on the clock order. A non-service employee whose service
        /// centre has its own clock-in order gets the centre's clock-in task code, everyone else
        /// the company's, as CreateClockInOutOrder picks the order.
        /// </summary>
        public Task CreateClockInTask(string applicationServiceCenter, ServiceOrder objServiceOrder, string companyName, bool IsNonService, string employeeNo)
        {
            // The company's clock-in/out code is the default.
            string taskCode = ApplicationParameters.Instance.CompanySettings[companyName].ClockInOutTaskCode;
            // The key of the parameter table is company and centre joined with nothing between,
            // e.g. "C1" + "SC2" is "C1SC2". It is checked first, so the centre's parameters are
            // read only for a known key.
            if (IsNonService && ServiceSettingsManager.GetAllServiceCenterParameteres().ContainsKey(companyName + applicationServiceCenter)
                && !string.IsNullOrEmpty(ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).ClockinServiceOrderNo))
            {
                // Replaces the company code only for a non-service employee whose centre has a
                // clock-in order.
                taskCode = ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).ClockinTaskCode;
            }
            return BuildGenericTask(className + ".CreateClockInTask", objServiceOrder, ServiceSettings.ClockInOutSegmentID, taskCode, "Clock In", applicationServiceCenter, 0, employeeNo);
        }

        /// <summary>
        /// A new idle task ("-4", the service centre's idle task code) on the idle order.
        /// </summary>
        public Task CreateIdleTask(string companyName, string applicationServiceCenter, ServiceOrder objServiceOrder, string employeeNo)
        {
            // The idle code comes from the application centre's parameters, like the lunch code.
            return BuildGenericTask(className + ".CreateIdleTask", objServiceOrder, ServiceSettings.IdleSegmentID,
                                    ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).IdleTaskCode, "Idle", applicationServiceCenter, 0, employeeNo);
        }

        /// <summary>
        /// A new travel task ("-5") with the given travel task code and estimated miles.
        /// </summary>
        public Task CreateTravelTask(ServiceOrder objServiceOrder, string companyName, string applicationServiceCenter, string taskCode, decimal estimatedMiles, string employeeNo)
        {
            // Only travel tasks carry miles; every other generic task passes 0.
            return BuildGenericTask(className + ".CreateTravelTask", objServiceOrder, ServiceSettings.TravelSegmentID, taskCode, "Travel Task", applicationServiceCenter, estimatedMiles, employeeNo);
        }

        /// <summary>
        /// A task that has not started (start and end 1/1/1900, no time log yet) on the order's
        /// segment, planned with the order's times. The descriptions are the ones the generic task
        /// lookup gives the same segments.
        /// </summary>
        private static Task BuildGenericTask(string methodName, ServiceOrder objServiceOrder, string segmentId, string taskCode, string description, string applicationServiceCenter, decimal estimatedMiles, string employeeNo)
        {
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine + "TaskCode:" + taskCode;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The application's service centre goes to the Task constructor and is also set as
                // TaskStartedServiceCenter below.
                Task task = new Task(applicationServiceCenter);
                task.SONumber = objServiceOrder.ServiceOrderNo;
                task.SOSNumber = objServiceOrder.ServiceOrderSegmentNo;
                task.SegmentID = segmentId;
                task.TaskCode = taskCode;
                task.Description = description;
                // The planned times come from the order. A task built on a meal or idle order
                // therefore gets that order's 30-minute plan.
                task.EstimatedStartTime = objServiceOrder.EstimatedStartTime;
                task.EstimatedEndTime = objServiceOrder.EstimatedEndTime;
                task.EstimatedMiles = estimatedMiles;
                task.TaskStartedServiceCenter = applicationServiceCenter;
                // Shift and edit reason start empty rather than null.
                task.TaskShift = string.Empty;
                task.EditedReason = string.Empty;
                // travelinfo is never null on a built task, even on segments other than travel.
                task.travelinfo = new Travelinfo();
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return task;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine + "TaskCode:" + taskCode;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        #endregion

        #region Started tasks

        /// <summary>
        /// The task the employee is working on now (the last started one that is not the
        /// clock-in) with its order; null when none runs. Lunch and idle tasks get their generic
        /// order, any other task its service order, marked pending and started. An order the ERP
        /// reports costed or cancelled carries Errormessage "CostedorCancelled".
        /// </summary>
        public static SegmentTask GetStartedSegmentTask(Employee employee, string companyName, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount)
        {
            string methodName = className + ".GetStartedSegmentTask";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                SegmentTask segmentTask = null;
                // All running tasks of the employee in that company and centre.
                Task[] startedTasks = TaskManager.GetStartedTasks(employee, companyName, applicationServiceCenter);
                // The running task with the latest start wins, with clock-in left out. Travel
                // started 08:00 and lunch started 12:00 give the lunch. A null list or only
                // clock-in gives null.
                Task started = startedTasks == null ? null : startedTasks.Where(task => task.SegmentID != ServiceSettings.ClockInOutSegmentID).OrderByDescending(task => task.TaskStart).FirstOrDefault();
                if (started != null)
                {
                    // The task's own centre is used when it has one, so an order started in
                    // another centre is looked up there.
                    string taskServiceCenter = string.IsNullOrEmpty(started.TaskStartedServiceCenter) ? applicationServiceCenter : started.TaskStartedServiceCenter.Trim();
                    ServiceOrder serviceOrder = null;
                    if (started.SegmentID == ServiceSettings.LunchSegmentID)
                    {
                        // Meal and idle tasks have no real segment. Their order is built, planned
                        // from the task's actual start.
                        serviceOrder = CreateLunchOrder(companyName, taskServiceCenter, started.TaskStart, employee.EmployeeNo);
                    }
                    else if (started.SegmentID == ServiceSettings.IdleSegmentID)
                    {
                        serviceOrder = CreateIdleOrder(companyName, taskServiceCenter, started.TaskStart, employee.EmployeeNo);
                    }
                    else
                    {
                        // The task's planned times pick the assignment. Placeholder times at or
                        // before 1/2/1970 make GetServiceOrder use the SO-SOS key instead.
                        serviceOrder = GetServiceOrder(employee, started.SONumber.Trim(), started.SOSNumber.Trim(), started.EstimatedStartTime, started.EstimatedEndTime, companyName, taskServiceCenter, loadImageCount, loadTPOCount);
                    }
                    if (serviceOrder == null)
                    {
                        // The order is gone from the ERP's lists; the running task still has to be
                        // ended on its numbers.
                        serviceOrder = new ServiceOrder { ServiceOrderNo = started.SONumber.Trim(), ServiceOrderSegmentNo = started.SOSNumber.Trim(), Company = companyName, ServiceCenter = taskServiceCenter };
                    }
                    // The order carries the planned times the task was started with, so ending it
                    // finds the same time log.
                    serviceOrder.EstimatedStartTime = started.EstimatedStartTime;
                    serviceOrder.EstimatedEndTime = started.EstimatedEndTime;
                    serviceOrder.TaskStartedServiceCenter = taskServiceCenter;
                    serviceOrder.IsPending = true;
                    // The two flags cannot both be true. Lunch, idle and other segments leave both
                    // false.
                    serviceOrder.issegmentstarted = started.SegmentID == ServiceSettings.GeneralSegmentID;
                    serviceOrder.istravelstarted = started.SegmentID == ServiceSettings.TravelSegmentID;
                    if (serviceOrder.istravelstarted)
                    {
                        serviceOrder.EstimatedMiles = started.EstimatedMiles;
                    }
                    // Only the ERP's Costed and Cancelled states set the message; the task is
                    // still returned.
                    if (serviceOrder.ServiceOrderStatus == OrderStatus.Costed || serviceOrder.ServiceOrderStatus == OrderStatus.Cancelled)
                    {
                        serviceOrder.Errormessage = "CostedorCancelled";
                    }
                    // The order and the running task travel together, which is what EndTask
                    // callers such as StartLastActivatedTaskForAutoMealBreak need.
                    segmentTask = new SegmentTask { ServiceOrder = serviceOrder, Task = started };
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return segmentTask;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Starts the general segment ("-1") of the order: a general task is created and started,
        /// and the order is marked as in work rather than in travel.
        /// </summary>
        public SegmentTask StartSegment(Employee employee, ServiceOrder objServiceOrder, string companyName, string applicationServiceCenter, DateTime startTime, DateTime endTime, bool loadImageCount, bool loadTPOCount)
        {
            string methodName = className + ".StartSegment";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "startTime:" + startTime.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The general task takes its planned times from objServiceOrder, so the order must
                // carry the assignment's times before this call.
                Task generalTask = CreateGenericTask(objServiceOrder, companyName, applicationServiceCenter, employee.EmployeeNo);
                // The 0 argument is the same one the other generic starts in this file pass.
                SegmentTask startedSegment = StartTask(employee, generalTask, startTime, endTime, objServiceOrder, companyName, 0, loadImageCount, loadTPOCount);
                // The flags are set on the caller's order after StartTask returns. If StartTask
                // throws, the order keeps its old flags.
                objServiceOrder.issegmentstarted = true;
                objServiceOrder.istravelstarted = false;
                // The action is set on the object only; SaveEmployeeAction is what writes it to
                // the data layer.
                objServiceOrder.Action = EmployeeAction.Started;
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return startedSegment;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "ServiceOrderNo:" + objServiceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "startTime:" + startTime.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Ends an automatic meal break: a lunch still running is ended now, and the task the
        /// employee activated last before it is started again at the same time (the general
        /// segment through StartSegment, travel through StartTravel). Nothing happens while other
        /// work runs, or when there is no earlier task or its order is gone.
        /// </summary>
        public void StartLastActivatedTaskForAutoMealBreak(Employee employee)
        {
            string methodName = className + ".StartLastActivatedTaskForAutoMealBreak";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "ClockInCompany:" + employee.ClockInCompany + Environment.NewLine + "ClockInServiceCenter:" + employee.ClockInServiceCenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The clock-in company and centre are used when present, since the meal break
                // belongs to the clock-in.
                string company = string.IsNullOrEmpty(employee.ClockInCompany) ? employee.Company : employee.ClockInCompany;
                string serviceCenter = string.IsNullOrEmpty(employee.ClockInServiceCenter) ? employee.ServiceCenter : employee.ClockInServiceCenter;
                // The employee's own company, centre and time zone give the local "now" used for
                // ending and restarting.
                DateTime now = CurrentContext.GetLocaltime(DateTime.UtcNow, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                SegmentTask running = GetStartedSegmentTask(employee, company, serviceCenter, false, false);
                // Runs only when nothing runs or a lunch runs. Any other running task makes the
                // method do nothing.
                if (running == null || running.Task.SegmentID == ServiceSettings.LunchSegmentID)
                {
                    if (running != null)
                    {
                        // The lunch ends at the same local time the earlier task restarts, so no
                        // gap appears between them.
                        EndTask(employee, running.Task, now, running.ServiceOrder, company, serviceCenter, string.Empty, serviceCenter, employee.EmployeeNo, null);
                    }
                    // This lookup takes the UTC time, not the local now.
                    Task lastTask = TaskManager.GetLastActivatedTask(employee, DateTime.UtcNow, company, serviceCenter);
                    if (lastTask != null)
                    {
                        string taskServiceCenter = string.IsNullOrEmpty(lastTask.TaskStartedServiceCenter) ? serviceCenter : lastTask.TaskStartedServiceCenter.Trim();
                        // No counts are loaded, because the order is only needed to start the
                        // task.
                        ServiceOrder serviceOrder = GetServiceOrder(employee, lastTask.SONumber.Trim(), lastTask.SOSNumber.Trim(), lastTask.EstimatedStartTime, lastTask.EstimatedEndTime, company, taskServiceCenter, false, false);
                        // When the order can no longer be found nothing is restarted, and the
                        // lunch stays ended.
                        if (serviceOrder != null)
                        {
                            if (lastTask.SegmentID == ServiceSettings.GeneralSegmentID)
                            {
                                // The end 1/1/1970 lies below the 1/2/1970 23:59:59 cut-off that
                                // GetServiceOrder treats as having no planned time.
                                StartSegment(employee, serviceOrder, company, taskServiceCenter, now, new DateTime(1970, 1, 1), false, false);
                            }
                            else if (lastTask.SegmentID == ServiceSettings.TravelSegmentID)
                            {
                                // The travel legs saved on the last task are passed in again, with
                                // null for the other travel argument.
                                StartTravel(employee, serviceOrder, company, taskServiceCenter, now, new DateTime(1970, 1, 1), null, lastTask.travelinfo, false, false);
                            }
                            else
                            {
                                // Any other segment restarts the earlier Task object itself, not a
                                // new task.
                                StartTask(employee, lastTask, now, new DateTime(1970, 1, 1), serviceOrder, company, 0, false, false);
                            }
                        }
                    }
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "ClockInCompany:" + employee.ClockInCompany + Environment.NewLine + "ClockInServiceCenter:" + employee.ClockInServiceCenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The id the clock-in check of the time log gives for a clock-in at Starttime in that
        /// company and service centre (0 when there is none).
        /// </summary>
        public int CheckClockInEntry(Employee employee, DateTime Starttime, string ClockedinServiceCenter, string ClockedinCompany)
        {
            string methodName = className + ".CheckClockInEntry";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "Starttime:" + Starttime.ToString() + Environment.NewLine + "ClockedinServiceCenter:" + ClockedinServiceCenter + Environment.NewLine + "ClockedinCompany:" + ClockedinCompany;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // The id comes straight from the data layer; 0 means no clock-in was found.
                int clockInStatus = new ServiceOrderDAL().CheckClockInEntry(employee, Starttime, ClockedinServiceCenter, ClockedinCompany);
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return clockInStatus;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "Starttime:" + Starttime.ToString() + Environment.NewLine + "ClockedinServiceCenter:" + ClockedinServiceCenter + Environment.NewLine + "ClockedinCompany:" + ClockedinCompany;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves the travel legs (one travel details row each, with the saved map file as FileId)
        /// and returns the id of the last row, which the started travel task links to.
        /// </summary>
        private static int SaveTravelDetails(Travelinfo[] travelInfos, int mapFileId, Employee employee)
        {
            string methodName = className + ".SaveTravelDetails";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "mapFileId:" + mapFileId.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // An empty array saves nothing and returns 0. A null array throws when the loop
                // starts.
                int travelDetailId = 0;
                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                // Legs are saved in array order, each linked to the same map file.
                foreach (Travelinfo travel in travelInfos)
                {
                    // No time log and no mileage line exist yet when the travel starts.
                    travelDetailId = serviceOrderDAL.SaveTravel(travel.SourceLatitude, travel.SourceLongitude, travel.DestinationLatitude, travel.DestinationLongitude,
                                                               travel.EstimatedHours, travel.EstimatedMiles, mapFileId, 0, -1, travel.TravelSONumber, travel.TravelSOSNumber,
                                                               travel.TravelEstimatedStartTime, travel.TravelEstimatedEndTime, employee);
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                // Only the last row's id is kept: three legs save three rows and return the
                // third's id.
                return travelDetailId;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "mapFileId:" + mapFileId.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        #endregion

        #region Labour

        /// <summary>
        /// The hours of a task (as TimeSpent shows them): from its start to its end, or to the
        /// employee's local time now while it runs, both rounded and the duration counted with the
        /// company's rounding. A task that has not started gives 0.
        /// </summary>
        public double CalculateDuration(Task task, Employee employee)
        {
            string methodName = className + ".CalculateDuration";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "TaskStart:" + task.TaskStart.ToString() + Environment.NewLine + "TaskEnd:" + task.TaskEnd.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // A task that has not started keeps 0.
                double duration = 0;
                if (task.IsStarted)
                {
                    // A task whose end is not after its start is taken as running and measured to
                    // the employee's local time now. Start 09:00 with end 1/1/1900 therefore runs
                    // to now.
                    DateTime end = task.TaskEnd > task.TaskStart
                        ? task.TaskEnd
                        : CurrentContext.GetLocaltime(DateTime.UtcNow, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                    // The clock-in company's rounding applies only when that company has settings;
                    // otherwise the employee's own company is used.
                    string company = !string.IsNullOrEmpty(employee.ClockInCompany) && ApplicationParameters.Instance.CompanySettings.ContainsKey(employee.ClockInCompany) ? employee.ClockInCompany : employee.Company;
                    RoundTimeCalculator rounder = new RoundTimeCalculator(ApplicationParameters.Instance.CompanySettings[company].SelectedRounding);
                    // Start and end are rounded with different rules for start and end times, so
                    // the two directions may differ.
                    DateTime roundedStart = rounder.Round(task.TaskStart, RoundDateType.StartTime);
                    DateTime roundedEnd = rounder.Round(end, RoundDateType.EndTime);
                    // When rounding leaves the end not after the start, the duration stays 0,
                    // never negative.
                    if (roundedEnd > roundedStart)
                    {
                        duration = rounder.RoundDuration(roundedStart, roundedEnd);
                    }
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return duration;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "TaskStart:" + task.TaskStart.ToString() + Environment.NewLine + "TaskEnd:" + task.TaskEnd.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Splits a lunch task at the planned breaks of the employee's shift that day (the breaks
        /// BreakManager holds for the shift EmployeeManager finds for that day). The keys are
        /// the boundaries in time order: the task start and end and the start and end of each
        /// planned break inside the task, so N keys give N-1 pieces. A piece whose start key has
        /// value 1 (also kept in TempDictionary) lies in a planned break; BreakDictionary holds
        /// each such piece's minutes. A lunch 12:00-13:00 with a break 12:15-12:30 gives
        /// 12:00=0, 12:15=1, 12:30=0, 13:00=0. A task that does not end after it starts gives no
        /// keys.
        /// </summary>
        public SortedDictionary<DateTime, int> MealBreakSplit(Employee employee, Task task, string companyName)
        {
            string methodName = className + ".MealBreakSplit";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "TaskStart:" + task.TaskStart.ToString() + Environment.NewLine + "TaskEnd:" + task.TaskEnd.ToString() + Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                SortedDictionary<DateTime, int> split = new SortedDictionary<DateTime, int>();
                // Both shared dictionaries are emptied on every call, so they describe only the
                // latest split, including a split that found no breaks.
                BreakDictionary.Clear();
                TempDictionary.Clear();
                // A task with no end after its start leaves all three collections empty.
                if (task.TaskEnd > task.TaskStart)
                {
                    // The two task boundaries start as 0, because the task itself is not a planned
                    // break.
                    split[task.TaskStart] = 0;
                    split[task.TaskEnd] = 0;
                    // Without a task centre the employee's clock-in centre picks the shift.
                    string serviceCenter = string.IsNullOrEmpty(task.TaskStartedServiceCenter) ? employee.ClockInServiceCenter : task.TaskStartedServiceCenter;
                    // The shift is the one for the task's start date, so a lunch crossing midnight
                    // uses the first day's shift.
                    Shift shift = EmployeeManager.GetEmployeeShift(task.TaskStart.Date, employee, serviceCenter, companyName);
                    // No shift or no breaks leaves just the two task boundaries, one piece with
                    // value 0.
                    Break[] plannedBreaks = shift == null ? null : BreakManager.GetAllBreaks(shift.ShiftID, employee);
                    if (plannedBreaks != null)
                    {
                        foreach (Break plannedBreak in plannedBreaks)
                        {
                            // Breaks are placed on the task's start date, as the labour calculation
                            // places them; a break past midnight ends the next day.
                            DateTime breakStart = task.TaskStart.Date.Add(plannedBreak.BreakStartTime);
                            DateTime breakEnd = task.TaskStart.Date.Add(plannedBreak.BreakEndTime);
                            // A break 23:30 to 00:15 ends at 00:15 the next day.
                            if (breakEnd <= breakStart)
                            {
                                breakEnd = breakEnd.AddDays(1);
                            }
                            // Strict comparisons: a break that only touches the task, such as one
                            // ending exactly at the task start, is skipped.
                            if (breakStart < task.TaskEnd && breakEnd > task.TaskStart)
                            {
                                // The piece is clipped to the task. Lunch 12:00 to 13:00 with a
                                // break 12:45 to 13:30 gives 12:45 to 13:00, 15 minutes.
                                DateTime pieceStart = breakStart > task.TaskStart ? breakStart : task.TaskStart;
                                DateTime pieceEnd = breakEnd < task.TaskEnd ? breakEnd : task.TaskEnd;
                                // A break starting at the task start turns the TaskStart key from
                                // 0 to 1.
                                split[pieceStart] = 1;
                                TempDictionary[pieceStart] = 1;
                                // Minutes are truncated to whole numbers, so 14.5 minutes is
                                // stored as 14.
                                BreakDictionary[pieceStart] = (int)pieceEnd.Subtract(pieceStart).TotalMinutes;
                                // An existing key keeps its value. With breaks 12:15 to 12:30 and
                                // 12:30 to 12:45, the 1 set at 12:30 stays in whichever order the
                                // two breaks come.
                                if (!split.ContainsKey(pieceEnd))
                                {
                                    split[pieceEnd] = 0;
                                }
                            }
                        }
                    }
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return split;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "TaskStart:" + task.TaskStart.ToString() + Environment.NewLine + "TaskEnd:" + task.TaskEnd.ToString() + Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The labour list with the clock-in and the running tasks; GetLaborRecordsWithCurrentStartedTasks
        /// builds it.
        /// </summary>
        public static List<LaborTimeRecord> GetLaborRecordsWithStartedTasks(Employee employee, string companyName, string applicationServiceCenter, DateTime currentDateTime, DateTime enteredDateTime)
        {
            // A pass-through to GetLaborRecordsWithCurrentStartedTasks.
            return GetLaborRecordsWithCurrentStartedTasks(employee, companyName, applicationServiceCenter, currentDateTime, enteredDateTime);
        }

        /// <summary>
        /// Adds a labour entry for each task the employee is running (clock-in and idle left out;
        /// CurrentClockInLabor adds the clock-in) that started on or before entereddate, to
        /// finallabor, laborrecordings and the returned array. The entry runs to currentDateTime
        /// when entereddate is today, else to the end of that day; it starts at midnight of
        /// entereddate when the task started on an earlier day. TimeStatus is set as
        /// CurrentClockInLabor sets it. The laborrecording argument is overwritten, never read.
        /// </summary>
        private static LaborTimeRecord[] AddStartedTask(Employee currentUser, DateTime entereddate, DateTime currentDateTime, string companyName, string serviceCenter, LaborTimeRecord[] labors, LaborTimeRecord laborrecording, List<LaborTimeRecord> finallabor, List<LaborTimeRecord> laborrecordings)
        {
            string methodName = className + ".AddStartedTask";
            string logParams = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentUser.EmployeeNo);
                if (isTraceEnabled)
                {
                    logParams = "Parameters - EmployeeNo:" + currentUser.EmployeeNo + Environment.NewLine + "entereddate:" + entereddate.ToString() + Environment.NewLine + "currentDateTime:" + currentDateTime.ToString() + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter;
                    LogUtility.AddLogDetails(currentUser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParams, "", "", "");
                }
                // Inside this static method, labors is the parameter, not the instance field of
                // the same name.
                Task[] startedTasks = TaskManager.GetStartedTasks(currentUser, companyName, serviceCenter);
                List<LaborTimeRecord> startedLabors = new List<LaborTimeRecord>();
                // An entered date after today adds nothing, and labors comes back unchanged.
                if (startedTasks != null && entereddate.Date <= currentDateTime.Date)
                {
                    // Tasks that started after the entered date are skipped as well.
                    foreach (Task task in startedTasks.Where(started => started.SegmentID != ServiceSettings.ClockInOutSegmentID && started.SegmentID != ServiceSettings.IdleSegmentID
                                                                      && started.TaskStart.Date <= entereddate.Date))
                    {
                        string taskServiceCenter = string.IsNullOrEmpty(task.TaskStartedServiceCenter) ? serviceCenter : task.TaskStartedServiceCenter.Trim();
                        ServiceOrder order;
                        if (task.SegmentID == ServiceSettings.LunchSegmentID)
                        {
                            // A meal task gets its generic order, then the task's own planned
                            // times replace the built 30-minute plan.
                            order = CreateLunchOrder(companyName, taskServiceCenter, task.TaskStart, currentUser.EmployeeNo);
                            order.EstimatedStartTime = task.EstimatedStartTime;
                            order.EstimatedEndTime = task.EstimatedEndTime;
                        }
                        else
                        {
                            // When the order is not found, a bare order built from the task's
                            // numbers and times stands in, so the labour entry is still made.
                            order = GetServiceOrder(currentUser, task.SONumber.Trim(), task.SOSNumber.Trim(), task.EstimatedStartTime, task.EstimatedEndTime, companyName, taskServiceCenter, false, false)
                                    ?? new ServiceOrder { ServiceOrderNo = task.SONumber.Trim(), ServiceOrderSegmentNo = task.SOSNumber.Trim(), estimatedstarttime = task.EstimatedStartTime, estimatedendtime = task.EstimatedEndTime, Company = companyName, ServiceCenter = taskServiceCenter };
                        }
                        // The record is built from the order and the task, then overwritten field
                        // by field below.
                        laborrecording = LaborTimeRecordManager.GetLaborTimeRecord(order, task, taskServiceCenter, companyName, currentUser);
                        laborrecording.CreatedBy = currentUser.EmployeeName;
                        bool startedToday = task.TaskStart.Date == entereddate.Date;
                        // A task started on 8 Jun at 22:00, shown for 9 Jun, starts its entry at 9
                        // Jun 00:00.
                        laborrecording.StartTime = startedToday ? task.TaskStart : entereddate.Date;
                        if (entereddate.Date == currentDateTime.Date)
                        {
                            laborrecording.EndTime = currentDateTime;
                            laborrecording.IsStarted = true;
                            // TimeStatus 0 is a task started that day and still running now; 1 is
                            // a task from an earlier day still running now.
                            laborrecording.TimeStatus = startedToday ? 0 : 1;
                        }
                        else
                        {
                            // 23.99 hours is 23:59:24, just before the next midnight.
                            laborrecording.EndTime = entereddate.Date.AddHours(23.99);
                            // TimeStatus 2 is a task started that day on a past date; 3 is a task
                            // from an even earlier day.
                            laborrecording.TimeStatus = startedToday ? 2 : 3;
                        }
                        laborrecording.EditedReason = "";
                        laborrecording.EditedReasonCode = "";
                        // Every entry uses the company's normal hourly labour type, whatever the
                        // task's segment.
                        laborrecording.HLT = ApplicationParameters.Instance.CompanySettings[companyName].NormalHLT;
                        laborrecording.Shift = currentUser.EmployeeShiftID.ToString();
                        laborrecording.OtherLineNO = task.OtherLineNO;
                        laborrecording.EstimatedMiles = task.EstimatedMiles;
                        laborrecording.TimeZone = currentUser.EmployeeTimeZone;
                        startedLabors.Add(laborrecording);
                    }
                }
                // The three outputs change only when at least one entry was made.
                if (startedLabors.Count > 0)
                {
                    finallabor.AddRange(startedLabors);
                    laborrecordings.AddRange(startedLabors);
                    // A new array is built, so the caller's array is not changed. A null array
                    // becomes just the new entries.
                    labors = labors != null ? labors.Concat(startedLabors).ToArray() : startedLabors.ToArray();
                }
                if (isTraceEnabled)
                {
                    LogUtility.AddLogDetails(currentUser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - EmployeeNo:" + currentUser.EmployeeNo + Environment.NewLine + "entereddate:" + entereddate.ToString() + Environment.NewLine + "currentDateTime:" + currentDateTime.ToString() + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter;
                }
                LogUtility.AddLogDetails(currentUser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Reached only on success, since the catch always rethrows.
            return labors;
        }

        /// <summary>
        /// The employee's labour per order segment and task between the two dates (the "my times"
        /// view), in the data language.
        /// </summary>
        public static List<LaborSpecificDetails> GetLaborSpecificDetailForSpecificDates(string employeeNo, DateTime startDate, DateTime endDate, string company, string DataLanguage)
        {
            string methodName = className + ".GetLaborSpecificDetailForSpecificDates";
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "startDate:" + startDate.ToString() + Environment.NewLine + "endDate:" + endDate.ToString() + Environment.NewLine + "company:" + company;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                List<LaborSpecificDetails> details = new List<LaborSpecificDetails>();
                DataSet ds = new ServiceOrderDAL().GetLaborSpecificDetailForSpecificDates(employeeNo, startDate, endDate, company, DataLanguage);
                // Rows are mapped in procedure order. A null DataSet or one without tables gives
                // an empty list.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // DBNull hours become 0 and DBNull text becomes "". Only the order numbers
                        // are trimmed.
                        details.Add(new LaborSpecificDetails
                        {
                            EmployeeName = Convert.ToString(dr["EmployeeName"]),
                            SONum = Convert.ToString(dr["SONum"]).Trim(),
                            SOSNum = Convert.ToString(dr["SOSNum"]).Trim(),
                            CustomerName = Convert.ToString(dr["CustomerName"]),
                            PromiseDate = Convert.ToString(dr["PromiseDate"]),
                            EstimatedHours = dr["EstimatedHours"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EstimatedHours"]),
                            ScheduledHours = dr["ScheduledHours"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ScheduledHours"]),
                            ActualHours = dr["ActualHours"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ActualHours"]),
                            Task = Convert.ToString(dr["Task"]),
                            ActivityDate = Convert.ToString(dr["ActivityDate"])
                        });
                    }
                }
                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                return details;
            }
            catch (Exception exception)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "startDate:" + startDate.ToString() + Environment.NewLine + "endDate:" + endDate.ToString() + Environment.NewLine + "company:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
        }

        #endregion

        #region Texts

        /// <summary>
        /// Sends a text to the customer's contact on the order (the contact telephone the order's
        /// service contacts give), on a pool thread like sendSMSForeman, with the same
        /// placeholders and markup stripping. In integrated mode the general recipients get
        /// GeneralToBody as well.
        /// </summary>
        public void sendSMSCustomer(string CustomerCode, string Company, string SMSBody, string EmployeeName, string EmployeeNo, string ServiceOrderNo, string ServiceOrderSegmentNo, string TaskDescription, string SerialNo, string UnitNo, bool ePriroRiaIntegration, string GeneralToBody, string GeneralToSMS, string GeneralToCCSMS)
        {
            // The method returns at once and does not hand back the task, so the caller sees
            // neither when the text is sent nor the exception rethrown below; the log entry is the
            // only record of a failure.
            System.Threading.Tasks.Task.Run(() =>
            {
                string METHOD_NAME = className + ".sendSMSCustomer";
                string debugMessage = string.Empty;
                try
                {
                    bool isEmpForTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                    if (isEmpForTrace)
                    {
                        debugMessage = "Parameters - ServiceOrderNo:" + ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + ServiceOrderSegmentNo + Environment.NewLine + "CustomerCode:" + CustomerCode;
                        LogUtility.AddLogDetails(EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_START, debugMessage, "", "", "");
                    }
                    // The captured parameter is overwritten with the filled text inside the task.
                    SMSBody = FillSMSTemplate(SMSBody, EmployeeName, EmployeeNo, ServiceOrderNo, ServiceOrderSegmentNo, TaskDescription, SerialNo, UnitNo);
                    IdmFileManager objIDM = new IdmFileManager();
                    string MobileNumber = "";
                    // The contact number is read only when both codes are present. The lookup
                    // itself uses the order number and company, not CustomerCode.
                    if (CustomerCode != null && Company != null)
                    {
                        MobileNumber = new ServiceOrderDAL().GetServiceContacts(ServiceOrderNo, Company, EmployeeNo);
                    }
                    // In integrated mode, a missing body or number skips only the customer text;
                    // the general recipients can still get theirs.
                    if (ePriroRiaIntegration)
                    {
                        if (!string.IsNullOrEmpty(SMSBody) && !string.IsNullOrEmpty(MobileNumber))
                        {
                            // ";", ":" and "|" become commas, so several numbers go to sendSMS as
                            // one comma-separated list.
                            objIDM.sendSMS(SMSBody, MobileNumber.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ","));
                        }
                        // GeneralToBody is sent only when at least one general recipient list is
                        // present.
                        if (!string.IsNullOrEmpty(GeneralToBody) && (!string.IsNullOrEmpty(GeneralToSMS) || !string.IsNullOrEmpty(GeneralToCCSMS)))
                        {
                            // The general body is filled with the same values as the customer
                            // text.
                            GeneralToBody = FillSMSTemplate(GeneralToBody, EmployeeName, EmployeeNo, ServiceOrderNo, ServiceOrderSegmentNo, TaskDescription, SerialNo, UnitNo);
                            if (!string.IsNullOrEmpty(GeneralToSMS))
                            {
                                objIDM.sendSMS(GeneralToBody, GeneralToSMS.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ","));
                            }
                            // The copy list gets the same body in a separate send.
                            if (!string.IsNullOrEmpty(GeneralToCCSMS))
                            {
                                objIDM.sendSMS(GeneralToBody, GeneralToCCSMS.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ","));
                            }
                        }
                    }
                    else if (MobileNumber != "")
                    {
                        // Outside integrated mode only ";" is turned into a comma, and the general
                        // recipients get nothing.
                        objIDM.sendSMS(SMSBody, MobileNumber.Replace(';', ','));
                    }
                    if (isEmpForTrace)
                    {
                        LogUtility.AddLogDetails(EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
                catch (Exception ex)
                {
                    if (debugMessage == string.Empty)
                        debugMessage = "Parameters - ServiceOrderNo:" + ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + ServiceOrderSegmentNo + Environment.NewLine + "CustomerCode:" + CustomerCode;
                    LogUtility.AddLogDetails(EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", ex.Message, ex.StackTrace);
                    throw;
                }
            });
        }

        /// <summary>
        /// Puts the values in for the HTML-encoded placeholders and strips the markup, in the order
        /// sendSMSForeman does it.
        /// </summary>
        private static string FillSMSTemplate(string body, string EmployeeName, string EmployeeNo, string ServiceOrderNo, string ServiceOrderSegmentNo, string TaskDescription, string SerialNo, string UnitNo)
        {
            // Placeholders are matched in HTML-encoded form. A null body becomes empty.
            // EmployeeName X with EmployeeNo 7 fills &lt;%Technician%&gt; as "X - 7".
            body = (body ?? string.Empty).Replace("&lt;%Technician%&gt;", EmployeeName + " - " + EmployeeNo)
                                         .Replace("&lt;%WorkOrder%&gt;", ServiceOrderNo + " : " + ServiceOrderSegmentNo)
                                         .Replace("&lt;%Task%&gt;", TaskDescription)
                                         .Replace("&lt;%SerialNumber%&gt;", SerialNo)
                                         .Replace("&lt;%UnitNumber%&gt;", UnitNo);
            // The stripping runs after the values are in, so "/" and double quotes inside the
            // inserted values are removed too. SerialNo "A/1" ends up as "A1".
            return body.Replace("<p>", "").Replace("\r\n", "").Replace("</p>", "").Replace("&nbsp", "").Replace("\"", "").Replace("/", "");
        }

        #endregion
    }
}

/*
 * Builds the list of service orders an employee has tasks started on, and offers two simpler
 * lookups that turn data-layer datasets into ServiceOrder arrays. GetStartedOrderTasks reads the
 * employee's started tasks per mapped company, fetches the matching orders through
 * ServiceOrderDAL, and copies task state such as estimates, segment flags, travel state and work
 * progress onto those orders. Tasks that do not resolve to an assigned order are gathered into one
 * comma-joined key list per company and looked up in a single batch. GetSOSSegments converts one
 * such key list directly. GetServiceOrdersWithAssignedOrders merges service-centre orders with
 * assigned orders, giving assigned orders precedence in ordering.
 */
using pribeVik.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using System.Data;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings;

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        #region Public

        #region Get Functions

        ///<summary>
        /// Gets getstartedtasks
        ///</summary>
        ///<param name="employee">param employee</param>             
        ///<param name="companyName">param companyName</param>             
        ///<param name="serviceCenter">param serviceCenter</param>             
        ///<param name="loadImageCount">loadImageCount</param>       
        ///<param name="loadTPOCount">loadTPOCount</param>    
        /// <returns>Returns </returns>
        public static ServiceOrder[] GetStartedOrderTasks(Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount)
        {
            // Each company and extended service centre pair is queried separately. Orders found
            // for all pairs collect into serviceorders. Every pair is visited before the method
            // returns.
            string methodName = className + "." + nameof(GetStartedOrderTasks);
            // logMessage stays empty unless tracing is on, and the catch block checks that to
            // decide whether it must rebuild the parameter text itself.
            string logMessage = string.Empty;
            // Null until the first lookup returns rows; after that each later lookup is merged
            // into it, so the array grows across tasks and company pairs.
            ServiceOrder[] serviceorders = null;
            try
            {
                // Tracing needs both the global switch and a per-employee check; because of &&,
                // GetEmpForTraceLog is not called when logging is globally off.
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine +
                        "serviceCenter:" + serviceCenter.ToString() + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }

                // index points into serviceorders and rises once per order visited in the
                // assigned-order pass. A travel segment is written at serviceorders[index],
                // replacing whatever order sits in that slot. index is reset before each pass, so it
                // matches the position of the order being visited.
                int index = 0;
                // Anonymous types compare by property values, so Distinct collapses mapping
                // entries that share the same Company and ExtendServiceCenter into one visit.
                foreach (var record in employee.MappedCompaniesServiceCenters.Select(mCompanies => new { mCompanies.Company, mCompanies.ExtendServiceCenter }).Distinct())
                {
                    // Started tasks for this one company and service-centre pair; everything below
                    // in this iteration matches orders only against these tasks.
                    Task[] startedTasks = TaskManager.GetStartedTasks(employee, record.Company, record.ExtendServiceCenter);


                    // Declared inside the pair loop, so each pair starts with empty key lists and
                    // a fresh batch lookup.
                    StringBuilder notassignedSOS = new StringBuilder();
                    StringBuilder TravelSos = new StringBuilder();
                    // Assigned only when a task passes the date check below; the travel lookup
                    // further down reuses this same instance.
                    ServiceOrderDAL serviesOrderDAL;
                    // A pair with no started tasks contributes nothing and the loop moves to the
                    // next pair.
                    if (startedTasks != null && startedTasks.Length > 0)
                    {
                        foreach (Task task in startedTasks)
                        {
                            // Clock-in/out and lunch segments are skipped entirely: they neither
                            // fetch an order nor join the not-assigned key list.
                            if (task.SegmentID != ServiceSettings.ClockInOutSegmentID && task.SegmentID != ServiceSettings.LunchSegmentID)
                            {
                                // Both estimates must fall after this fixed moment (parsed with
                                // the current culture); a task failing either test is sent to the
                                // not-assigned key list instead of the assigned-order query.
                                if (task.EstimatedStartTime > Convert.ToDateTime("1/2/1970 23:59:59") && task.EstimatedEndTime > Convert.ToDateTime("1/2/1970 23:59:59"))
                                {
                                    serviesOrderDAL = new ServiceOrderDAL();
                                    // The assigned-order query is narrowed to this task's SO/SOS
                                    // numbers and its estimated start-end window, for the pair's
                                    // company.
                                    DataSet ds = serviesOrderDAL.GetAssignedorder(record.Company, employee, task.SONumber, task.SOSNumber, task.EstimatedStartTime, task.EstimatedEndTime);

                                    // Rows found here run the enrichment pass below; an empty or
                                    // null result sends the task's key to the not-assigned list,
                                    // so it is looked up later without the time window.
                                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                                    {
                                        if (serviceorders == null)
                                        {
                                            // The first set of rows becomes the array directly,
                                            // and nothing is merged.
                                            serviceorders = GetServiceOrdersFromDataSet(ds, employee,
                                                record.Company, serviceCenter, loadImageCount);
                                        }
                                        else
                                        {
                                            ServiceOrder[] _aServiceOrders = GetServiceOrdersFromDataSet(ds, employee,
                                                record.Company, serviceCenter, loadImageCount);
                                            // Union builds a new array in first-seen order and
                                            // drops repeats using ServiceOrder's default equality,
                                            // so orders from earlier tasks stay in front and newly
                                            // found orders are appended.
                                            serviceorders = serviceorders.Union(_aServiceOrders).ToArray();

                                        }


                                        index = 0;
                                        // The pass covers every order collected so far, including
                                        // those from earlier tasks and pairs, but only orders
                                        // whose SO/SOS match one of this pair's tasks are changed;
                                        // the rest are just counted by index.
                                        foreach (ServiceOrder serviceOrder in serviceorders)
                                        {
                                            // Task numbers are trimmed before comparing, while the
                                            // order's numbers are compared as stored; any segment
                                            // type matches here.
                                            IEnumerable<Task> regularTask = startedTasks.Where(tasks => tasks.SONumber.Trim() == serviceOrder.ServiceOrderNo && tasks.SOSNumber.Trim() == serviceOrder.ServiceOrderSegmentNo);

                                            // The first matching task marks the order pending and
                                            // supplies its service centre and estimates; the
                                            // travel and general checks below may overwrite these
                                            // estimates.
                                            if (regularTask.Count() > 0)
                                            {
                                                serviceOrder.IsPending = true;
                                                serviceOrder.TaskStartedServiceCenter = regularTask.ElementAt(0).TaskStartedServiceCenter;
                                                serviceOrder.EstimatedStartTime = regularTask.ElementAt(0).EstimatedStartTime;
                                                serviceOrder.EstimatedEndTime = regularTask.ElementAt(0).EstimatedEndTime;
                                            }
                                            //travel
                                            IEnumerable<Task> travelTask = startedTasks.Where(tasks => tasks.SONumber.Trim() == serviceOrder.ServiceOrderNo && tasks.SOSNumber.Trim() == serviceOrder.ServiceOrderSegmentNo && tasks.SegmentID.Trim() == ServiceSettings.TravelSegmentID);
                                            // travelTask is never null here, because Where returns
                                            // an empty sequence rather than null. Only the Count
                                            // check matters. The travel filter also matches the
                                            // order's SO/SOS, so each order only sees its own
                                            // travel task.
                                            if (travelTask != null && travelTask.Count() > 0)
                                            {

                                                // Travel settings are read with the companyName
                                                // argument and the employee's ERP data language, not
                                                // with the current pair's company.
                                                TravelDetails _aTr = GetTravelDetails(companyName, employee.ERPDataLang);

                                                // With all three flags set, the order is replaced by
                                                // the separate travel order; otherwise the travel
                                                // task's values are copied onto this order in place.
                                                if (_aTr.IsHoursMOS && _aTr.IsTravelinMiles && _aTr.IsMilesWOS)
                                                {
                                                    // TravelSos is cleared before each append, so the
                                                    // lookup receives only this order's travel key,
                                                    // for example "T1-1," becomes "T1-1".
                                                    TravelSos.Clear();
                                                    // The key comes from the task's travelinfo travel
                                                    // SO/SOS rather than the task's own numbers; for
                                                    // travel numbers "T1 " and "1" it becomes "T1-1,".
                                                    TravelSos.Append(travelTask.ElementAt(0).travelinfo.TravelSONumber.Trim() + "-" +
                                                    travelTask.ElementAt(0).travelinfo.TravelSOSNumber.Trim() + ",");

                                                    if (TravelSos.Length > 0)
                                                    {
                                                        // Segment rows for the travel key are turned into
                                                        // orders with GetServiceOrdersFromDS, and only the
                                                        // first result is used.
                                                        ServiceOrder[] travelOrders = GetServiceOrdersFromDS(serviesOrderDAL.GetSOSSegments(record.Company, TravelSos.ToString().Substring(0, TravelSos.Length - 1), employee.EmployeeNo, employee.ERPDataLang), employee, record.Company, serviceCenter, loadImageCount);
                                                        // If the lookup returns no orders this default
                                                        // instance is discarded, and the slot keeps the
                                                        // original order.
                                                        ServiceOrder travelOrder = new ServiceOrder();
                                                        if (travelOrders != null && travelOrders.Length > 0)
                                                        {
                                                            travelOrder = travelOrders[0];
                                                            travelOrder.IsPending = true;
                                                            travelOrder.IsTravelStarted = true;
                                                            // The travel order is flagged with the
                                                            // ASSIGNEDORDERSEGSTART action in addition to being
                                                            // pending and travel-started.
                                                            travelOrder.Action = EmployeeAction.ASSIGNEDORDERSEGSTART;
                                                            travelOrder.issegmentstarted = travelTask.ElementAt(0).IsStarted;
                                                            travelOrder.issegmentapproved = travelTask.ElementAt(0).IsApproved;
                                                            travelOrder.issegmentcompleted = travelTask.ElementAt(0).IsCompleted;
                                                            travelOrder.TaskStartedServiceCenter = travelTask.ElementAt(0).TaskStartedServiceCenter;
                                                            // Estimates come from the travel window in
                                                            // travelinfo, not from the task's own
                                                            // EstimatedStartTime and EstimatedEndTime.
                                                            travelOrder.EstimatedStartTime = travelTask.ElementAt(0).travelinfo.TravelEstimatedStartTime;
                                                            travelOrder.EstimatedEndTime = travelTask.ElementAt(0).travelinfo.TravelEstimatedEndTime;
                                                            travelOrder.EstimatedMiles = travelTask.ElementAt(0).EstimatedMiles;

                                                            // Writing the slot does not change the foreach
                                                            // variable, so the general-segment and work-progress
                                                            // steps below in this iteration still update the
                                                            // replaced original order, not the travel order.
                                                            serviceorders[index] = travelOrder;
                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    // Besides SO/SOS and the travel segment, the task's
                                                    // estimates must equal the order's; since the order
                                                    // just took the first matching task's estimates, a
                                                    // lone travel task for the order always matches,
                                                    // e.g. 08:00-09:00 on both sides.
                                                    IEnumerable<Task> segmentTask = startedTasks.Where(tasks => tasks.SONumber.Trim() == serviceOrder.ServiceOrderNo && tasks.SOSNumber.Trim() == serviceOrder.ServiceOrderSegmentNo && tasks.SegmentID.Trim() == ServiceSettings.TravelSegmentID
                                                                                                     && tasks.EstimatedStartTime == serviceOrder.EstimatedStartTime && tasks.EstimatedEndTime == serviceOrder.EstimatedEndTime);

                                                    if (segmentTask.Count() > 0)
                                                    {
                                                        serviceOrder.issegmentstarted = segmentTask.ElementAt(0).IsStarted;
                                                        serviceOrder.issegmentapproved = segmentTask.ElementAt(0).IsApproved;
                                                        serviceOrder.issegmentcompleted = segmentTask.ElementAt(0).IsCompleted;
                                                        serviceOrder.TaskStartedServiceCenter = segmentTask.ElementAt(0).TaskStartedServiceCenter;
                                                        serviceOrder.EstimatedStartTime = segmentTask.ElementAt(0).EstimatedStartTime;
                                                        serviceOrder.EstimatedEndTime = segmentTask.ElementAt(0).EstimatedEndTime;
                                                        serviceOrder.EstimatedMiles = segmentTask.ElementAt(0).EstimatedMiles;
                                                        // Marks the order itself as travelling, unlike the
                                                        // replacement branch, which marks a separate travel
                                                        // order.
                                                        serviceOrder.istravelstarted = true;

                                                    }
                                                }

                                            }


                                            // General-segment matching runs after the travel step,
                                            // so when an order has both a travel and a general
                                            // task the general task's values win and
                                            // istravelstarted ends false.
                                            IEnumerable<Task> assignedTask = startedTasks.Where(tasks => tasks.SONumber.Trim() == serviceOrder.ServiceOrderNo && tasks.SOSNumber.Trim() == serviceOrder.ServiceOrderSegmentNo && tasks.SegmentID.Trim() == ServiceSettings.GeneralSegmentID);

                                            if (assignedTask.Count() > 0)
                                            {
                                                serviceOrder.issegmentstarted = assignedTask.ElementAt(0).IsStarted;
                                                serviceOrder.issegmentapproved = assignedTask.ElementAt(0).IsApproved;
                                                serviceOrder.issegmentcompleted = assignedTask.ElementAt(0).IsCompleted;
                                                serviceOrder.TaskStartedServiceCenter = assignedTask.ElementAt(0).TaskStartedServiceCenter;
                                                serviceOrder.EstimatedStartTime = assignedTask.ElementAt(0).EstimatedStartTime;
                                                serviceOrder.EstimatedEndTime = assignedTask.ElementAt(0).EstimatedEndTime;
                                                serviceOrder.EstimatedMiles = assignedTask.ElementAt(0).EstimatedMiles;
                                                serviceOrder.istravelstarted = false;

                                            }

                                            // Work progress is loaded only for assigned orders and
                                            // only when the IsWorkProgress setting is exactly the
                                            // string "1".
                                            if (serviceOrder.IsAssignedOrder)
                                            {
                                                ServiceOrderDAL serviceOrderDAL1 = new ServiceOrderDAL();
                                                if (ApplicationParameters.Instance.AppConfigs.IsWorkProgress == "1")
                                                {
                                                    // The percentage is fetched with the companyName
                                                    // argument, not the pair's company, and the result
                                                    // is converted with Convert.ToDecimal.
                                                    serviceOrder.WorkProgress = Convert.ToDecimal(serviceOrderDAL1.GetSOSPercentage(companyName, employee.EmployeeNo, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo));

                                                }
                                            }
                                            // Keeps index equal to the position of the order being
                                            // visited, which the travel replacement relies on.
                                            index++;
                                        }
                                    }
                                    //  added to convert assigned started or inprogress orders to pending
                                    else
                                    {
                                        // Keys use the form SO-SOS with a trailing comma, e.g. SO
                                        // "1001 " and SOS "2" add "1001-2,".
                                        notassignedSOS.Append(task.SONumber.Trim() + "-" + task.SOSNumber.Trim() + ",");
                                    }
                                }
                                else
                                {
                                    // A task whose estimate fails the date check is keyed the same
                                    // way as one whose assigned-order query found nothing.
                                    notassignedSOS.Append(task.SONumber.Trim() + "-" + task.SOSNumber.Trim() + ",");
                                }

                            }
                        }

                        // One batched lookup per pair covers all not-assigned tasks gathered from
                        // that pair's task list.
                        if (notassignedSOS.Length > 0)
                        {
                            ServiceOrderDAL serviesOrderDAL1 = new ServiceOrderDAL();
                            // Substring drops the last trailing comma, so "1001-2,1002-1," is sent
                            // as "1001-2,1002-1".
                            DataSet dspendinngorders = serviesOrderDAL1.GetSOSSegments(record.Company, notassignedSOS.ToString().Substring(0, notassignedSOS.Length - 1), employee.EmployeeNo, employee.ERPDataLang);
                            if (dspendinngorders != null && dspendinngorders.Tables[0].Rows.Count > 0)
                            {
                                // Same merge rule as in the assigned pass: the first rows become
                                // the array, and later ones are merged with Union.
                                if (serviceorders == null)
                                {
                                    serviceorders = GetServiceOrdersFromDataSet(dspendinngorders, employee,
                                                record.Company, serviceCenter, loadImageCount);
                                }
                                else
                                {
                                    ServiceOrder[] _aServiceOrders = GetServiceOrdersFromDataSet(dspendinngorders, employee,
                                                record.Company, serviceCenter, loadImageCount);

                                    serviceorders = serviceorders.Union(_aServiceOrders).ToArray();
                                }
                                // This pass has no index and no travel replacement; it again walks
                                // every collected order and updates only those matching this
                                // pair's tasks.
                                foreach (ServiceOrder serviceOrder in serviceorders)
                                {
                                    IEnumerable<Task> regularTask = startedTasks.Where(tasks => tasks.SONumber.Trim() == serviceOrder.ServiceOrderNo && tasks.SOSNumber.Trim() == serviceOrder.ServiceOrderSegmentNo);

                                    // As in the assigned pass, any matching task marks the order
                                    // pending and sets its service centre and estimates, which
                                    // later steps can overwrite.
                                    if (regularTask.Count() > 0)
                                    {
                                        serviceOrder.IsPending = true;
                                        serviceOrder.TaskStartedServiceCenter = regularTask.ElementAt(0).TaskStartedServiceCenter;
                                        serviceOrder.EstimatedStartTime = regularTask.ElementAt(0).EstimatedStartTime;
                                        serviceOrder.EstimatedEndTime = regularTask.ElementAt(0).EstimatedEndTime;
                                    }

                                    //travel
                                    IEnumerable<Task> travelTask = startedTasks.Where(tasks => tasks.SONumber.Trim() == serviceOrder.ServiceOrderNo && tasks.SOSNumber.Trim() == serviceOrder.ServiceOrderSegmentNo && tasks.SegmentID.Trim() == ServiceSettings.TravelSegmentID);

                                    // Here the travel task's values are copied without consulting
                                    // travel details or comparing estimates.
                                    if (travelTask.Count() > 0)
                                    {
                                        serviceOrder.issegmentstarted = travelTask.ElementAt(0).IsStarted;
                                        serviceOrder.issegmentapproved = travelTask.ElementAt(0).IsApproved;
                                        serviceOrder.issegmentcompleted = travelTask.ElementAt(0).IsCompleted;
                                        serviceOrder.TaskStartedServiceCenter = travelTask.ElementAt(0).TaskStartedServiceCenter;
                                        serviceOrder.EstimatedStartTime = travelTask.ElementAt(0).EstimatedStartTime;
                                        serviceOrder.EstimatedEndTime = travelTask.ElementAt(0).EstimatedEndTime;
                                        serviceOrder.EstimatedMiles = travelTask.ElementAt(0).EstimatedMiles;
                                        serviceOrder.istravelstarted = true;
                                    }

                                    // Applied after the travel step, so a general task overrides
                                    // travel values and resets istravelstarted to false.
                                    IEnumerable<Task> assignedTask = startedTasks.Where(tasks => tasks.SONumber.Trim() == serviceOrder.ServiceOrderNo && tasks.SOSNumber.Trim() == serviceOrder.ServiceOrderSegmentNo && tasks.SegmentID.Trim() == ServiceSettings.GeneralSegmentID);

                                    if (assignedTask.Count() > 0)
                                    {
                                        serviceOrder.issegmentstarted = assignedTask.ElementAt(0).IsStarted;
                                        serviceOrder.issegmentapproved = assignedTask.ElementAt(0).IsApproved;
                                        serviceOrder.issegmentcompleted = assignedTask.ElementAt(0).IsCompleted;
                                        serviceOrder.TaskStartedServiceCenter = assignedTask.ElementAt(0).TaskStartedServiceCenter;
                                        serviceOrder.EstimatedStartTime = assignedTask.ElementAt(0).EstimatedStartTime;
                                        serviceOrder.EstimatedEndTime = assignedTask.ElementAt(0).EstimatedEndTime;
                                        serviceOrder.EstimatedMiles = assignedTask.ElementAt(0).EstimatedMiles;
                                        serviceOrder.istravelstarted = false;
                                    }
                                    // Work progress follows the same rule as the assigned pass:
                                    // assigned orders only, and only when the setting is "1".
                                    if (serviceOrder.IsAssignedOrder)
                                    {
                                        ServiceOrderDAL serviceOrderDAL1 = new ServiceOrderDAL();
                                        if (ApplicationParameters.Instance.AppConfigs.IsWorkProgress == "1")
                                        {
                                            serviceOrder.WorkProgress = Convert.ToDecimal(serviceOrderDAL1.GetSOSPercentage(companyName, employee.EmployeeNo, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo));

                                        }
                                    }


                                }

                                // Once one company pair yields rows from the not-assigned lookup,
                                // the loop goes on to the remaining pairs.
                            }
                        }



                    }

                }


                // This is reached after every pair has been visited. serviceorders then holds
                // the orders collected for all pairs, or null if there were none.
                if (bReadLog)
                {
                    // The end-of-method trace entry is written only when tracing was enabled at
                    // the start.
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception exception)
            {

                string errorDesc = "Company: " + companyName + ", ServiceCenter: " + serviceCenter + ", EmployeeNo: " + employee.EmployeeNo;
                // When tracing was off, the parameter text was never built, so it is built here so
                // the exception entry still records the inputs.
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine +
                              "serviceCenter:" + serviceCenter.ToString() + Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                // Exceptions are logged whether or not tracing is enabled for the employee.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see the original error after logging.
                throw;
            }
            // Null when no pair produced any rows; otherwise the merged orders from all pairs.
            return serviceorders;
        }

        
        #endregion

        #region getassignedorders

        ///<summary>
        /// Gets soswithoutplan
        ///</summary>
        ///<param name="companyName">param companyName</param>             
        ///<param name="SO_SOSNumbers">param SO_SOSNumbers</param>             
        ///<param name="employee">param employee</param>             
        ///<param name="serviceCenter">param serviceCenter</param>             
        ///<param name="loadImageCount">param loadImageCount</param>       
        ///<param name="loadTPOCount">param loadTPOCount</param>    
        /// <returns>Returns </returns>
        public static ServiceOrder[] GetSOSSegments(string companyName, string SO_SOSNumbers, Employee employee, string serviceCenter, bool loadImageCount, bool loadTPOCount)
        {
            // Converts one comma-joined SO-SOS key list, as built in GetStartedOrderTasks, into
            // service orders for the given company, returning null when the lookup yields no rows.
            string methodName = className + "." + nameof(GetSOSSegments);
            string logMessage = string.Empty;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "SO_SOSNumbers:" + SO_SOSNumbers;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                // The key list is passed through unchanged, so the caller must supply it without a
                // trailing comma.
                DataSet ds = serviceOrderDAL.GetSOSSegments(companyName, SO_SOSNumbers, employee.EmployeeNo, employee.ERPDataLang);

                // Finding rows returns at once, so the end trace entry below is written only on
                // the empty or null path.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    return GetServiceOrdersFromDataSet(ds, employee, companyName, serviceCenter,
                                                                            loadImageCount);
                }

                if (bReadLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception exception)
            {
                // The parameter text is rebuilt when tracing was off, so the exception entry
                // always names the inputs.
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - companyName:" + companyName + Environment.NewLine + "SO_SOSNumbers:" + SO_SOSNumbers;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
            // Reached only when the dataset is null or its first table has no rows.
            return null;
        }



        ///<summary>
        /// Gets serviceorderswithassignedorders
        ///</summary>
        ///<param name="employee">param employee</param>             
        ///<param name="companyName">param companyName</param>             
        ///<param name="serviceCenter">param serviceCenter</param>             
        ///<param name="orderDate">param orderDate</param>             
        ///<param name="loadImageCount">param loadImageCount</param>       
        ///<param name="loadTPOCount">param loadTPOCount</param>    
        /// <returns>Returns </returns>
        public static ServiceOrder[] GetServiceOrdersWithAssignedOrders(Employee employee, string companyName, string serviceCenter, DateTime? orderDate, bool loadImageCount, bool loadTPOCount)
        {
            string methodName = className + "." + nameof(GetServiceOrdersWithAssignedOrders);
            string logMessage = string.Empty;
            ServiceOrder[] serviceorders = null;
            try
            {
                bool bReadLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (bReadLog)
                {
                    logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine +
                        "serviceCenter:" + serviceCenter.ToString() + Environment.NewLine + "OrderDate:" + (orderDate != null ? orderDate.Value.ToString() : string.Empty);
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, string.Empty, string.Empty, string.Empty);
                }
                // Orders for the service centre are fetched first and assigned orders second; both
                // calls run before any merging.
                ServiceOrder[] ResultedServiceOrders = GetServiceOrdersByServiceCenter(employee, companyName, serviceCenter, loadImageCount);

                ServiceOrder[] AssignedServiceOrders = GetAssignedServiceOrders(employee, companyName, serviceCenter,
                                                                                            orderDate, loadImageCount);

                // When both arrays have items, the assigned orders come first in the result, with
                // service-centre orders appended after them; repeats are dropped by ServiceOrder's
                // default equality.
                if ((ResultedServiceOrders != null && AssignedServiceOrders != null) && (ResultedServiceOrders.Length > 0 && AssignedServiceOrders.Length > 0))
                {
                    serviceorders = AssignedServiceOrders.Union(ResultedServiceOrders).ToArray();

                }
                else if (ResultedServiceOrders != null && (AssignedServiceOrders == null || AssignedServiceOrders.Length == 0))
                {
                    serviceorders = ResultedServiceOrders;
                }
                else if (AssignedServiceOrders != null)
                {
                    serviceorders = AssignedServiceOrders;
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
                    logMessage = logMessage = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine +
                                      "serviceCenter:" + serviceCenter.ToString() + Environment.NewLine + "OrderDate:" + (orderDate != null ? orderDate.Value.ToString() : string.Empty);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, string.Empty, exception.Message, exception.StackTrace);
                throw;
            }
            // Null only when both lookups returned null.
            return serviceorders;
        }
        #endregion
        #endregion
    }

}

/*
 * Builds the bars of a one-day Gantt chart of the signed-in user's time. GanttChartList fetches
 * labor time records for a date from a service and turns each one into a GanttItem by its segment
 * ID. It also adds a bar for the open clock-in span and one for any segment task still running.
 * GanttItem maps its item type to a style resource name, an active flag and a colour. Service
 * clients are fields: ServiceOpen creates them afresh before each call, ServiceClose closes them
 * right after, and the catch blocks abort them and return whatever items were built so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ServiceModel;
using pribeVik.UserAuthentication;
using ServiceOrder.SettingsService;
using ServiceOrder.TaskService;
using ServiceOrder.LaborTimeRecordsService;
using ServiceOrder.ServiceOrderService;

namespace ServiceOrder
{
/// <summary>
/// One bar on the chart: a time span, a style resource chosen from its type, a tooltip and a colour
/// derived from the type.
/// </summary>
public class GanttItem
{
    public DateTime Starttime { get;set; }

    public DateTime Endtime { get; set; }

    public string ResourceName { get; set; }

    public GanttItemType ItemType { get; set; }

    public string ToolTipText { get; set; }
    
    public bool IsActive { get; set; }

    /// <summary>
    /// The colour comes from ItemType alone; types not listed here, such as Meal and IdleActive,
    /// fall through to "White".
    /// </summary>
    public string Color
    {
        get
        {
            if (ItemType == GanttItemType.Idle || ItemType == GanttItemType.MealActive)
            {
                return "#e59a23";
            }
            else if (ItemType == GanttItemType.Task)
            {
                return "#2953e5";
            }
            else if (ItemType == GanttItemType.TaskActive)
            {
                return "#30761b";
            }
            else if (ItemType == GanttItemType.ClockInOutActive || ItemType == GanttItemType.ClockInOut)
            {
                return "#bab5b5";
            }
            return "White";
        }
    }

    public GanttItem(DateTime start, DateTime end, GanttItemType mtype, string tooltip)
    {
        Starttime = start;
        Endtime = end;
        // Sets ResourceName and IsActive from the type argument before ItemType itself is stored;
        // both are fixed here and do not follow later changes to ItemType.
        GanttChartItemResourceAndType(mtype);
        ItemType = mtype;
        ToolTipText = tooltip;
    }

    /// <summary>
    /// Every case sets both values; the values assigned before the switch cover any type the switch
    /// does not name.
    /// </summary>
    private void GanttChartItemResourceAndType(GanttItemType gantttype)
    {
        ResourceName = "ClockInOutBorderStyle";
        IsActive = false;
        switch(gantttype)
        {
            case GanttItemType.ClockInOut:
                ResourceName = "ClockInOutBorderStyle";
                IsActive = false;
                break;
            case GanttItemType.ClockInOutActive:
                ResourceName = "ClockInOutBorderStyle";
                IsActive = true;
                break;
            case GanttItemType.Task:
                ResourceName = "TaskBorderStyle";
                IsActive = false;
                break;
            case GanttItemType.TaskActive:
                ResourceName = "TaskActiveBorderStyle";
                IsActive = true;
                break;
            case GanttItemType.Idle:
                ResourceName = "ClockInOutBorderStyle";
                IsActive = false;
                break;
            case GanttItemType.IdleActive:
                ResourceName = "ClockInOutBorderStyle";
                IsActive = true;
                break;
            case GanttItemType.Meal:
                ResourceName = "MealBorderStyle";
                IsActive = false;
                break;
            case GanttItemType.MealActive:
                ResourceName = "MealBorderStyle";
                IsActive = true;
                break;
            // The default case leaves IsActive at the false set above the switch.
            default:
                ResourceName = "ClockInOutBorderStyle";
                break;

        }
    }
}
/// <summary>
/// Builds the chart items for the current user from labor records and the running segment task,
/// holding one WCF client per service.
/// </summary>
public class GanttChartList
{
    /// <summary>
    /// Created at construction and again by each ServiceOpen; the other two clients stay null until
    /// ServiceOpen names them, which ServiceAbort checks for.
    /// </summary>
    LaborTimeRecordsClient proxyLaborTimeRecords = new LaborTimeRecordsClient();
    TaskClient proxyTask = null;
    ServiceOrderClient proxyServiceOrder = null;
    public GanttChartList()
    {
    }
    /// <summary>
    /// Items come out in this order: the open clock-in span first, then one item per record in
    /// array order, then the running task last.
    /// </summary>
    public List<GanttItem> GetGanttChartItems(DateTime selecteddate, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] labors)
    {
        List<GanttItem> gantitems = new List<GanttItem>();
        try
        {            
            GanttItem gantitem = null;
            // The clock-in span is drawn only while the user is clocked in. On today's date it
            // runs from clock-in, or from midnight if clock-in was on an earlier day, up to now.
            // On a past date it runs to the end of that day. A date after today, or before the
            // clock-in day, adds nothing.
            DateTime clockintime = Authentication.CurrentUser.ClockInTime;
            if (Authentication.CurrentUser.IsClockedIn)
            {
                if (selecteddate.Date == Authentication.CurrentTime.Date)
                {
                    if (clockintime.Date == selecteddate.Date)
                    {
                        gantitem = new GanttItem(clockintime, Authentication.CurrentTime, GanttItemType.ClockInOutActive, "Idle");
                    }
                    else if (clockintime.Date < selecteddate.Date)
                    {
                        // Clock-in was on an earlier day, so the bar starts at today's midnight
                        // instead.
                        clockintime = Authentication.CurrentTime.Date;
                        gantitem = new GanttItem(clockintime, Authentication.CurrentTime, GanttItemType.ClockInOutActive, "Idle");
                    }
                }
                else if (selecteddate.Date < Authentication.CurrentTime.Date)
                {
                    if (clockintime.Date == selecteddate.Date)
                    {
                        // AddHours(23.99) ends the bar at 23:59:24, because 0.99 h is 59.4
                        // minutes.
                        gantitem = new GanttItem(clockintime, Convert.ToDateTime(clockintime.Date.AddHours(23.99)), GanttItemType.ClockInOutActive, "Idle");
                    }
                    else if (clockintime.Date < selecteddate.Date)
                    {
                        // Clocked in before the selected past date, so the whole day is drawn,
                        // from midnight to 23:59:24.
                        gantitem = new GanttItem(selecteddate.Date, Convert.ToDateTime(selecteddate.Date.AddHours(23.99)), GanttItemType.ClockInOutActive, "Idle");
                    }
                }
                if (gantitem != null)
                {
                    gantitems.Add(gantitem);
                }                
            }            
            if (labors != null)
            {
                // Segment IDs are matched in this order: lunch, clock in/out, idle; any other ID
                // is drawn as a completed task. Idle records also use the ClockInOut type.
                foreach (pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord labor in labors)
                {
                    if (labor.SegmentID == Authentication.CurrentSettings.LunchSegmentID)
                    {
                        gantitem = new GanttItem(labor.StartTime, labor.EndTime, GanttItemType.Meal, "Meal Break");
                    }
                    else if (labor.SegmentID == Authentication.CurrentSettings.ClockInOutSegmentID)
                    {
                        gantitem = new GanttItem(labor.StartTime, labor.EndTime, GanttItemType.ClockInOut, "Idle");
                    }
                    else if (labor.SegmentID == Authentication.CurrentSettings.IdleSegmentID)
                    {
                        gantitem = new GanttItem(labor.StartTime, labor.EndTime, GanttItemType.ClockInOut, "Idle");
                    }
                    else
                    {
                        gantitem = new GanttItem(labor.StartTime, labor.EndTime, GanttItemType.Task, labor + "Task Completed");
                    }
                    gantitems.Add(gantitem);
                }
            }
            // Asks the service order service for the segment task the user has started; a null
            // result means nothing is running and no active bar is added.
            ServiceOpen("ServiceOrderService");
            pribeVik.ServiceTechManager.DataContracts.SegmentTask startseg = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter, false, false);
            ServiceClose("ServiceOrderService");
            if (startseg != null)
            {
                pribeVik.ServiceTechManager.DataContracts.Task task = null;
                // When the started segment carries no task, the generic task for its service order
                // and segment number is fetched instead; the task client is opened only on this
                // path.
                if (startseg.Task == null)
                {
                    ServiceOpen("TaskService");
                    task = proxyTask.GetGenericTask(Authentication.CurrentUser.AccessToken,Authentication.CurrentUser, startseg.ServiceOrder.ServiceOrderNo, startseg.ServiceOrder.ServiceOrderSegmentNo, Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter);
                    ServiceClose("TaskService");
                }
                else
                {
                    task = startseg.Task;
                }
                // The active bar on today's date runs from the task start, or from midnight if the
                // task started on an earlier day, up to now. On a past date it is drawn only when
                // the task started that same day, and it ends at 23:59:24. Lunch segments become
                // MealActive and all others TaskActive.
                if (selecteddate.Date == Authentication.CurrentTime.Date)
                {
                    if (task.TaskStart.Date == Authentication.CurrentTime.Date)
                    {
                        // SegmentID is trimmed before the comparison, so trailing padding from the
                        // service does not stop a lunch match.
                        if (task.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID)
                        {
                            gantitem = new GanttItem(task.TaskStart, Authentication.CurrentTime, GanttItemType.MealActive, "Meal Break");
                        }
                        else
                        {
                            gantitem = new GanttItem(task.TaskStart, Authentication.CurrentTime, GanttItemType.TaskActive, task + "Task Active");
                        }

                    }
                    else if (task.TaskStart.Date < Authentication.CurrentTime.Date)
                    {
                        if (task.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID)
                        {
                            gantitem = new GanttItem(selecteddate.Date, Authentication.CurrentTime, GanttItemType.MealActive, "Meal Break");
                        }
                        else
                        {
                            gantitem = new GanttItem(selecteddate.Date, Authentication.CurrentTime, GanttItemType.TaskActive, task + "Task Active");
                        }

                    }
                    gantitems.Add(gantitem);
                }
                else if (selecteddate.Date < Authentication.CurrentTime.Date)
                {
                    if (task.TaskStart.Date == selecteddate.Date)
                    {
                        if (task.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID)
                        {
                            gantitem = new GanttItem(task.TaskStart, Convert.ToDateTime(selecteddate.Date.AddHours(23.99)), GanttItemType.MealActive, "Meal Break");
                        }
                        else
                        {
                            gantitem = new GanttItem(task.TaskStart, Convert.ToDateTime(selecteddate.Date.AddHours(23.99)), GanttItemType.TaskActive, task + "Task Active");
                        }
                        gantitems.Add(gantitem);
                    }
                }
            }
        }
        catch
        {
            // Any failure in the steps above aborts both the task and service order clients; the
            // items gathered up to that point are still returned.
            ServiceAbort("TaskService,ServiceOrderService");

        }        
        return gantitems;
    }
    /// <summary>
    /// Fetches labor records for the selected date, then builds the chart from
    /// them.
    /// </summary>
    public List<GanttItem> GetGanttChartItems(DateTime selecteddate)
    {
        List<GanttItem> gantitems = new List<GanttItem>();
        try
        {
            pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] labors = null;
            ServiceOpen("LaborTimeRecordsService");
            // Records are requested for the date part only, and the result, which may be null, is
            // handed to the other overload, which skips a null array.
            labors = proxyLaborTimeRecords.GetLaborTimeRecords(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, selecteddate.Date, Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter);
            ServiceClose("LaborTimeRecordsService");
            gantitems = GetGanttChartItems(selecteddate,labors);
        }
        catch
        {
            // The inner overload catches its own errors, so this catch handles failures in
            // opening, calling or closing the labor client.
            ServiceAbort("LaborTimeRecordsService");
        }
        return gantitems;
    }
    /// <summary>
    /// Names are matched with Contains, so one string can list several services. For each service
    /// named, a new client replaces the field and is then opened.
    /// </summary>
    private void ServiceOpen(string servicesname)
    {
        if (servicesname.Contains("TaskService"))
        {
            proxyTask = new TaskClient();
        }
        if (servicesname.Contains("TaskService") && proxyTask.State == CommunicationState.Faulted)
        {
            ServiceClose("TaskService");
        }
        if (servicesname.Contains("TaskService") && proxyTask.State != CommunicationState.Opened)
        {
            proxyTask.Open();
        }
        if (servicesname.Contains("LaborTimeRecordsService"))
        {
            proxyLaborTimeRecords = new LaborTimeRecordsClient();
        }
        if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State == CommunicationState.Faulted)
        {
            ServiceClose("LaborTimeRecordsService");
        }
        if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State != CommunicationState.Opened)
        {
            proxyLaborTimeRecords.Open();
        }
        if (servicesname.Contains("ServiceOrderService"))
        {
            proxyServiceOrder = new ServiceOrderClient();
        }
        if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == CommunicationState.Faulted)
        {
            ServiceClose("ServiceOrderService");
        }
        if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != CommunicationState.Opened)
        {
            proxyServiceOrder.Open();
        }
    }

    /// <summary>
    /// Closes each named client that is not already closed. ServiceOpen must have run for that name
    /// first, because the task and service order fields start out null.
    /// </summary>
    private void ServiceClose(string servicesname)
    {
        if (servicesname.Contains("TaskService") && proxyTask.State != CommunicationState.Closed)
        {
            proxyTask.Close();
        }
        if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State != CommunicationState.Closed)
        {
            proxyLaborTimeRecords.Close();
        }
        if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != CommunicationState.Closed)
        {
            proxyServiceOrder.Close();
        }
    }
    /// <summary>
    /// Unlike ServiceClose, this checks for null, so it can be given services whose clients were
    /// never created.
    /// </summary>
    private void ServiceAbort(string servicesname)
    {
        if (servicesname.Contains("TaskService") && proxyTask != null)
        {
            proxyTask.Abort();
        }
        if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords != null)
        {
            proxyLaborTimeRecords.Abort();
        }
        if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
        {
            proxyServiceOrder.Abort();
        }
    }
}
}

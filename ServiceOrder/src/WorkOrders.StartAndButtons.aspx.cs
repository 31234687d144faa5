/*
 * Handles the start actions of the work orders page: starting the selected segment, starting a
 * task, and starting travel without a map. It also fills the last activity panel and switches
 * button states. Each start path parses the browser time from hdnLocalTime into UTC, checks the
 * segment status with the order service, and stops with a jAlert when the status is costed or
 * cancelled. Every remote call is bracketed by ServiceOpen and ServiceClose with the service name.
 * Session state passes orders, travel info and a one-shot LaborTime between postbacks and
 * client-side popups. The ActivateDeactivate helpers pair each button's Enabled flag with an
 * enabled or disabled CSS class.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Linq;

using System.Web;

using System.Web.UI;

using System.Web.UI.WebControls;

using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using System.Data;
using System.Web.Security;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Drawing;
using CheckBox = System.Web.UI.WebControls.CheckBox;
using TextBox = System.Web.UI.WebControls.TextBox;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Runtime.Remoting.Messaging;
using Task = pribeVik.ServiceTechManager.DataContracts.Task;
using ImageProcessor;

namespace ServiceOrder
{
    using ServiceOrder = pribeVik.ServiceTechManager.DataContracts.ServiceOrder;

    public partial class WorkOrders : ParentPage
    {
        /// <summary>
        /// Fills the last activity panel from a task, but only when the task's SegmentID differs
        /// from the configured lunch segment; for the lunch segment the panel is hidden instead.
        /// Times use a 12-hour pattern when DisplayDateTimeFormat contains "12 hr", otherwise the
        /// CommonFunctions.TwentyFourHr format.
        /// </summary>
        public void ShowLastActivity(Task selectedtask)
        {
            try
            {
                if (selectedtask.SegmentID != Authentication.CurrentSettings.LunchSegmentID)
                {
                    // The panel control may be absent, so the labels are filled only when it
                    // exists.
                    if (tdlstperformactivity != null)
                    {
                        tdlstperformactivity.Visible = true;
                        lblsov.Text = selectedtask.SONumber;
                        lblsegv.Text = selectedtask.SOSNumber;
                        // The 12-hour pattern appends " hh:mm tt" to the configured date format.
                        // For example, a DateFormat of "dd/MM/yyyy" gives "dd/MM/yyyy hh:mm tt",
                        // so 14:05 shows as 02:05 PM after the date.
                        if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                        {
                            string dateformat = Authentication.CurrentSettings.DateFormat;

                            var taskstart = Convert.ToDateTime(selectedtask.TaskStart).ToString(dateformat + " " + "hh:mm tt");
                            var taskend = Convert.ToDateTime(selectedtask.TaskEnd).ToString(dateformat + " " + "hh:mm tt");
                           
                            // taskstart is already a string, so the g specifier leaves the text
                            // unchanged.
                            lblsttimev.Text = string.Format("{0:g}", taskstart);
                            lblettimev.Text = string.Format("{0:g}", taskend);
                        }
                        else
                        {
                            var taskstart = Convert.ToDateTime(selectedtask.TaskStart).ToString(CommonFunctions.TwentyFourHr);
                            var taskend = Convert.ToDateTime(selectedtask.TaskEnd).ToString(CommonFunctions.TwentyFourHr);
                            lblsttimev.Text = string.Format("{0:g}", taskstart);
                            lblettimev.Text = string.Format("{0:g}", taskend);
                        }
                        lbltaskcodev.Text = selectedtask.TaskCode;
                        // TimeSpent is shown in its default ToString form, with no culture or date
                        // settings applied.
                        lbldurationv.Text = selectedtask.TimeSpent.ToString();
                    }
                }
                else
                {
                    tdlstperformactivity.Visible = false;
                }
            }
            catch
            {
                // Rethrows unchanged, so callers get the original exception and stack trace.
                throw;
            }
        }

        /// <summary>
        /// Starts the segment selected in SegmentGrid. It works out the event time, calls
        /// ClockOutClockIn when the order's company differs from the user's ClockInCompany, and
        /// checks the segment status before asking the order service to start the segment. Known
        /// service error texts become alerts or a redirect to the login page; any other error is
        /// rethrown.
        /// </summary>
        public void StartSelectedSegment()
        {
            DateTime eventDate;
            DateTime SystemTime;
            DateTime LaborTime;
            try
            {
                // hdnLocalTime carries the browser's local time as text. It is parsed on the
                // server and converted to UTC, so text that does not parse throws here and lands
                // in the catch below.
                SystemTime = DateTime.Parse(hdnLocalTime.Value).ToUniversalTime();

                // When SendLaborData is true and a LaborTime is waiting in session, the later of
                // the two times is used. Example: SystemTime 14:05 UTC and LaborTime 14:10 give
                // eventDate 14:10; with LaborTime 14:00, 14:05 is used.
                if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData) && Session["LaborTime"] != null)
                {
                    LaborTime = (DateTime)Session["LaborTime"];
                    // The session value is cleared as soon as it is read, so at most one start
                    // call uses it.
                    Session["LaborTime"] = null;
                    if (SystemTime > LaborTime)
                        eventDate = SystemTime;
                    else
                        eventDate = LaborTime;
                }
                else
                {
                    eventDate = SystemTime;
                }

                // Re-reads the full order from the service using the DataKeys of the selected row.
                // With no selection or an empty grid, a new empty ServiceOrder comes back instead.
                ServiceOrder someServiceOrder = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);

                // The clock-in company is checked before the status check, so ClockOutClockIn runs
                // even when the start is later refused.
                if (someServiceOrder.Company != Authentication.CurrentUser.ClockInCompany)
                    ClockOutClockIn();

                //Checking the SOS Status

                ServiceOpen("ServiceOrderService");
                // The returned status string decides whether the start may go on; it is compared
                // in lower case, so "Costed" and "COSTED" both count.
                string EventAllowedResult = proxyServiceOrder.GetSOSStatus(
                    Authentication.CurrentUser.AccessToken,
                    Authentication.CurrentUser.Company, someServiceOrder.ServiceOrderNo.Trim(), someServiceOrder.ServiceOrderSegmentNo.Trim(), Authentication.CurrentUser.EmployeeNo);
                ServiceClose("ServiceOrderService");
                // For a costed or cancelled segment, the message template's <%SERVICE_ORDER%> and
                // <%SERVICE_ORDER_STATUS%> placeholders are filled and the alert is registered.
                // The orders are refreshed, ActivateDeactivateSegmentWorkflow gets only its first
                // flag set, and the method returns without starting anything.
                if (EventAllowedResult.ToLower() == "costed" || EventAllowedResult.ToLower() == "cancelled")
                {
                    StringBuilder msgDuringStart = new StringBuilder();
                    msgDuringStart.AppendLine(I18NResources.GetContMappByKey("Costed&CancelledMsg"));
                    msgDuringStart.Replace("<%SERVICE_ORDER%>", someServiceOrder.ServiceOrderNo.Trim());
                    msgDuringStart.Replace("<%SERVICE_ORDER_STATUS%>", someServiceOrder.ServiceOrderStatus.ToString().Trim());
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(),
                                                                    "Alert", "<script>jAlert('" + msgDuringStart.ToString().Trim() + "','" +
                                               I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);

                    UpdateOrders(someServiceOrder);
                    ActivateDeactivateSegmentWorkflow(true, false, false, false, false);
                    return;
                }
                else
                {

                    ServiceOpen("ServiceOrderService");
                    // StartSegment returns a SegmentTask whose ServiceOrder carries the updated
                    // state; that order, not the one read from the grid, is passed to
                    // UpdateOrders.
                    SegmentTask st = proxyServiceOrder.StartSegment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, someServiceOrder, someServiceOrder.Company, someServiceOrder.ServiceCenter, false, false, eventDate);
                    ServiceClose("ServiceOrderService");

                    // After a successful start only the second workflow flag is set, the reverse
                    // of the refusal path above.
                    ActivateDeactivateSegmentWorkflow(false, true, false, false, false);

                    UpdateOrders(st.ServiceOrder);

                    // The action buttons and the row tooltip are updated only when pressedbutton
                    // equals "todayorders".
                    if (pressedbutton == "todayorders")
                    {
                        DisplayActionButtons(true);
                        ActivateDeactivateActionWorkflow(false, false);
                        // The tooltip goes on the row still selected in SegmentGrid and is marked
                        // EmployeeAction.Started.
                        UpdateSegmentRowStatusTooltip(SegmentGrid.SelectedIndex, pribeVik.ServiceTechManager.DataContracts.EmployeeAction.Started);
                    }
                }
            }
            catch (Exception e)
            {
                // ServiceAbort is called with the order service name before the error is sorted by
                // its message.
                ServiceAbort("ServiceOrderService"); //SERVICE ABORT
                // Errors are told apart by text in the exception message, tested in order, so a
                // message containing several tokens takes the first matching branch.
                // SOMETHINGWRONG must equal the whole message, while the other tokens only need to
                // appear in it.
                if (e.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(),
                    I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" +
                    I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }

                else if (e.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string redirectURL = FormsAuthentication.LoginUrl;
                    // Response.Redirect with endResponse true ends the request by throwing
                    // ThreadAbortException, so nothing after this line runs.
                    Response.Redirect(redirectURL, true);
                }
                else if (e.Message.Contains("CancelledStatusError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(),
                    I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_CancelledStatusOrderMsg_") + "','" +
                    I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (e.Message == "SOMETHINGWRONG")
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(),
                   "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("SOMETHINGWRONG") + "','" +
                   I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }
                else
                {
                    // Any message that matches none of the known tokens is rethrown to the caller.
                    throw;
                }
            }

        }

        /// <summary>
        /// Starts one task of the given order and returns the SegmentTask from the service, or null
        /// when the segment is costed or cancelled and nothing was started. The event time,
        /// clock-in and status steps follow the same rules as StartSelectedSegment, but exceptions
        /// are rethrown here without being sorted into alerts.
        /// </summary>
        private SegmentTask StartSelectedTask(ServiceOrder startServiceOrder, Task startTask)
        {
            SegmentTask st = null;
            DateTime eventDate = new DateTime();
            DateTime SystemTime = new DateTime();
            DateTime LaborTime = new DateTime();
            try
            {
                SystemTime = DateTime.Parse(hdnLocalTime.Value).ToUniversalTime();
                // The event time is the later of the browser UTC time and a one-shot session
                // LaborTime; LaborTime is considered only when SendLaborData is true.
                if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData) && Session["LaborTime"] != null)
                {
                    LaborTime = (DateTime)Session["LaborTime"];
                    Session["LaborTime"] = null;
                    if (SystemTime > LaborTime)
                        eventDate = SystemTime;
                    else
                        eventDate = LaborTime;
                }
                else
                {
                    eventDate = SystemTime;
                }

                if (startServiceOrder.Company != Authentication.CurrentUser.ClockInCompany)
                    ClockOutClockIn();

                //Checking the SOS Status
                ServiceOpen("ServiceOrderService");
                string EventAllowedResult = proxyServiceOrder.GetSOSStatus(
                    Authentication.CurrentUser.AccessToken,
                    Authentication.CurrentUser.Company, startServiceOrder.ServiceOrderNo.Trim(), startServiceOrder.ServiceOrderSegmentNo.Trim(), Authentication.CurrentUser.EmployeeNo);
                ServiceClose("ServiceOrderService");

                // On refusal this path uses the CostedorCancelledMsg template with the
                // <%SERVICE_ORDER%> and <%EXTEND_STATUS%> placeholders. It then falls through to
                // return null.
                if (EventAllowedResult.ToLower() == "costed" || EventAllowedResult.ToLower() == "cancelled")
                {
                    StringBuilder msgDuringStart = new StringBuilder();
                    msgDuringStart.AppendLine(I18NResources.GetContMappByKey("CostedorCancelledMsg"));
                    msgDuringStart.Replace("<%SERVICE_ORDER%>", startServiceOrder.ServiceOrderNo.ToString());
                    msgDuringStart.Replace("<%EXTEND_STATUS%>", startServiceOrder.ServiceOrderStatus.ToString());
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(),
                                                                    "Alert", "<script>jAlert('" + msgDuringStart.ToString().Trim() + "','" +
                                               I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    UpdateOrders(startServiceOrder);
                    ActivateDeactivateSegmentWorkflow(true, false, false, false, false);
                }
                else
                {
                    ServiceOpen("ServiceOrderService");
                    // StartTask receives both the task and its order, and the company passed is
                    // the order's own company rather than the user's.
                    st = proxyServiceOrder.StartTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, startTask, startServiceOrder,
                    startServiceOrder.Company, false, false, eventDate);
                    ServiceClose("ServiceOrderService");

                    // After a task start all segment workflow flags are cleared and only the task
                    // stop button is enabled. ActivateDeactivateTaskButton also runs
                    // ShowSegmentTask.
                    ActivateDeactivateSegmentWorkflow(false, false, false, false, false);
                    ActivateDeactivateTaskButton(false, true, false, false, false, false);

                    UpdateOrders(st.ServiceOrder);

                    if (pressedbutton == "todayorders")
                    {
                        DisplayActionButtons(true);
                        ActivateDeactivateActionWorkflow(false, false);
                        UpdateSegmentRowStatusTooltip(SegmentGrid.SelectedIndex, pribeVik.ServiceTechManager.DataContracts.EmployeeAction.Started);
                    }
                }
            }
            catch
            {
                throw;
            }
            // st stays null when the start was refused, so callers have to check it before use.
            return st;
        }

        /// <summary>
        /// Starts travel for an order without the map page. The order is the one passed in, or the
        /// selected grid row when null, and is replaced by a monthly work order when the
        /// MWOforHours flag is set. Work already running is handled first. Running travel is ended
        /// on the server, or handed to the client through TravelEndnew for mileage travel. Other
        /// running work goes to the labor details popup or is ended through EndActiveTask. Only
        /// then is StartTravel called and the grid rebound.
        /// </summary>
        public void StartTravelWithoutMap(ServiceOrder objSelectedOrder)
        {
            try
            {
                Travelinfo trvInfo = new Travelinfo();
                DateTime myLocalTime = DateTime.Parse(hdnLocalTime.Value);
                // This single UTC value serves the auto clock-in, the travel end and the travel
                // start; no LaborTime adjustment is made on this path.
                DateTime eventDate = myLocalTime.ToUniversalTime(); //This is the time with the Device's offset. used for labor creation

                if (objSelectedOrder == null)
                {
                    objSelectedOrder = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                }

                // Clocks the user in automatically when AutoClockIn is on and the user is not
                // clocked in. The returned user replaces Authentication.CurrentUser, so later
                // calls carry the new clock-in state.
                if (!Authentication.CurrentUser.IsClockedIn && Authentication.CurrentSettings.AutoClockIn)
                {
                    ServiceOpen("AuthenticationService");
                    Authentication.CurrentUser = proxyAuthentication.ClockIn(Authentication.CurrentUser.AccessToken,
                                                                             Authentication.CurrentUser,
                                                                             Authentication.CurrentUser.Company,
                                                                             Authentication.CurrentUser.ServiceCenter, eventDate);
                    ServiceClose("AuthenticationService");
                }

                string strSONumber = string.Empty, strSOSNumber = string.Empty;

                // With the MWOforHours flag set, travel hours are booked on the monthly work order
                // of the user's service center rather than on the selected order.
                if ((MWOforHours))
                {
                    #region MWOforHours

                    // Each entry whose ServiceCenterName matches overwrites both numbers, so with
                    // several matches the last one wins; with none, both stay empty.
                    foreach (MWOforHours objmwo in travelDetails.MonthlyWOHours)
                    {
                        if (objmwo.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                        {
                            strSONumber = objmwo.MWONo;
                            strSOSNumber = objmwo.MWOSeg;
                        }
                    }

                    DateTime dt, mwoT;
                    // The same fixed timestamp is used as both times of this lookup and as the
                    // travel estimates below.
                    dt = System.Convert.ToDateTime("01/01/1970 05:30:00");
                    mwoT = System.Convert.ToDateTime("01/01/1970 05:30:00");

                    // For hours travel the travel record points at the matching monthly work
                    // order. For mileage travel it is set further down from the miles list.
                    if (!IsTravelMiles)
                    {
                        foreach (MWOforHours objmwoh in travelDetails.MonthlyWOHours)
                        {
                            if (objmwoh.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                            {
                                trvInfo.TravelSONumber = objmwoh.MWONo;
                                trvInfo.TravelSOSNumber = objmwoh.MWOSeg;
                            }
                        }
                        trvInfo.TravelEstimatedStartTime = Convert.ToDateTime("01/01/1970 05:30:00");
                        trvInfo.TravelEstimatedEndTime = Convert.ToDateTime("01/01/1970 05:30:00");
                    }
                    ServiceOpen("ServiceOrderService");

                    // The monthly work order replaces the caller's order from here on, so the
                    // status check, the session copy and StartTravel all act on it.
                    objSelectedOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken,
                        Authentication.CurrentUser,
                        strSONumber, strSOSNumber,
                        dt, mwoT,
                        Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);

                    ServiceClose("ServiceOrderService");

                    #endregion
                }
                else if (WOSforHours)
                {
                    // With WOSforHours the travel numbers come from the selected order itself.
                    // When neither flag is set, both numbers stay empty.
                    strSONumber = objSelectedOrder.ServiceOrderNo;
                    strSOSNumber = objSelectedOrder.ServiceOrderSegmentNo;
                    //Similar to Start Travel button on the Segments Screen
                }

                if (objSelectedOrder.Company != Authentication.CurrentUser.ClockInCompany)
                    ClockOutClockIn();

                // The status check runs only when the order and its number are present.
                if (objSelectedOrder != null && objSelectedOrder.ServiceOrderNo != null)
                {
                    //Checking the SOS Status
                    ServiceOpen("ServiceOrderService");
                    string EventAllowedResult = proxyServiceOrder.GetSOSStatus(
                        Authentication.CurrentUser.AccessToken,
                        Authentication.CurrentUser.Company,
                        objSelectedOrder.ServiceOrderNo.Trim(), objSelectedOrder.ServiceOrderSegmentNo.Trim(),
                        Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ServiceOrderService");

                    // A costed or cancelled order triggers the alert here, and nothing is ended or
                    // started.
                    if (EventAllowedResult.ToLower() == "costed" || EventAllowedResult.ToLower() == "cancelled")
                    {
                        StringBuilder msgDuringStart = new StringBuilder();
                        msgDuringStart.AppendLine(I18NResources.GetContMappByKey("Costed&CancelledMsg"));
                        msgDuringStart.Replace("<%SERVICE_ORDER%>", objSelectedOrder.ServiceOrderNo.Trim());
                        msgDuringStart.Replace("<%SERVICE_ORDER_STATUS%>", objSelectedOrder.ServiceOrderStatus.ToString().Trim());
                        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(),
                                                                    "Alert", "<script>jAlert('" + msgDuringStart.ToString().Trim() + "','" +
                                               I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        return;
                    }
                }

                // Mileage travel with a monthly work order for miles takes its numbers from the
                // miles list, where again the last matching service center wins. Every other case
                // uses the numbers chosen above.
                if ((MWOforMiles) && (IsTravelMiles))
                {//T-Miles & MWO for miles
                    foreach (MWOforMiles objmwom in travelDetails.MonthlyWOMiles)
                    {
                        if (objmwom.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                        {
                            trvInfo.TravelSONumber = objmwom.MWONo;
                            trvInfo.TravelSOSNumber = objmwom.MWOSeg;
                        }
                    }
                    trvInfo.TravelEstimatedStartTime = Convert.ToDateTime("01/01/1970 05:30:00");
                    trvInfo.TravelEstimatedEndTime = Convert.ToDateTime("01/01/1970 05:30:00");
                }
                else
                {
                    trvInfo.TravelSONumber = strSONumber;
                    trvInfo.TravelSOSNumber = strSOSNumber;
                    trvInfo.TravelEstimatedStartTime = Convert.ToDateTime("01/01/1970 05:30:00");
                    trvInfo.TravelEstimatedEndTime = Convert.ToDateTime("01/01/1970 05:30:00");
                }

                // No map is used, so all coordinates and estimates are sent as zero.
                trvInfo.SourceLatitude = 0.0;
                trvInfo.SourceLongitude = 0.0;
                trvInfo.DestinationLatitude = 0.0;
                trvInfo.DestinationLongitude = 0.0;
                trvInfo.EstimatedHours = 0.00M;
                trvInfo.EstimatedMiles = 0.00M;

                // The order and travel info are kept in session for the client-side flows that may
                // carry on this start.
                Session["SelectedOrder"] = objSelectedOrder;
                Session["TriInfo"] = trvInfo;

                SegmentTask starttravel;
                ServiceOpen("ServiceOrderService");
                // Looks up the segment task the user has running, if any. Null means nothing is
                // running, and travel starts straight away.
                starttravel = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company,
                             Authentication.CurrentUser.ServiceCenter, false, false);
                ServiceClose("ServiceOrderService");

                if (starttravel != null)
                {
                    // Travel that is already running has to be ended before the new travel starts.
                    if (starttravel.ServiceOrder.IsTravelStarted)
                    {
                        // Travel details are reloaded from the settings service only when the
                        // session holds none; SetTravelData then applies them.
                        if (Session["TravelDetails"] == null)
                        {
                            ServiceOpen("SettingsService");
                            travelDetails = proxySettings.GetTravelDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);
                            ServiceClose("SettingsService");
                        }

                        SetTravelData();

                        // For mileage travel the end is completed on the client. TravelEndnew is
                        // registered as a startup script, the running task, the new order and the
                        // travel info are stored in session for it, and the method returns without
                        // starting the new travel.
                        if (IsTravelMiles)
                        {
                            //to segment map page
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "script", "TravelEndnew();", true);
                            Session["Travel2Travel"] = starttravel;
                            Session["EndTravel2Travel"] = 1;
                            Session["ResumeTravel"] = objSelectedOrder;
                            Session["Triinfo"] = trvInfo;
                            Session["Image"] = null;
                            return;
                        }
                        else
                        {
                            //Stop tiny time spent 
                            ServiceOrder ESO;

                            string strSONumberW = string.Empty, strSOSNumberW = string.Empty;
                            // For hours travel, the running travel is ended on the monthly work
                            // order of the user's service center when MWOforHours is set.
                            // Otherwise it is ended on the order of the running task.
                            if ((MWOforHours))
                            {
                                #region MWOforHours
                                foreach (MWOforHours objmwoh in travelDetails.MonthlyWOHours)
                                {
                                    if (objmwoh.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                                    {
                                        strSONumberW = objmwoh.MWONo;
                                        strSOSNumberW = objmwoh.MWOSeg;
                                    }
                                }
                                DateTime dtW, mwoTW;
                                // This lookup uses its own fixed pair of timestamps, which differ
                                // from the pair used earlier.
                                dtW = System.Convert.ToDateTime("01/02/1970 05:30:00");
                                mwoTW = System.Convert.ToDateTime("01/02/1970 07:30:00");


                                ServiceOpen("ServiceOrderService");

                                ESO = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken,
                                    Authentication.CurrentUser,
                                    strSONumberW, strSOSNumberW,
                                    dtW, mwoTW,
                                    Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);

                                ServiceClose("ServiceOrderService");

                                #endregion
                            }
                            else
                            {
                                ESO = starttravel.ServiceOrder;
                            }

                            ServiceOpen("ServiceOrderService");
                            // Distances are sent as zero and the approval flag is the negation of
                            // the company's SendForApproval parameter. The source text joins the
                            // user's IP address and the page type name with a space.
                            proxyServiceOrder.EndTravel(Authentication.CurrentUser.AccessToken,
                                               Authentication.CurrentUser, ESO,
                                               ESO.ServiceCenter, ESO.Company, Authentication.CurrentUserIPAddress + " " + this.GetType().Name, Authentication.CurrentUserIPAddress,
                                               !Authentication.CurrentCompanyParameters(ESO.Company).SendForApproval, 0.0M, 0.0M, false, false, Authentication.CurrentUser.EmployeeName, eventDate);
                            ServiceClose("ServiceOrderService");
                        }
                    }
                    else
                    {
                        // Other running work is checked for labor by reading the task's SegmentID
                        // as an integer, with 0 when there is no task. Example: "-1" or "12" count
                        // as labor to record, while "0" does not.
                        int LaborExist;
                        if (starttravel.Task != null)
                        {
                            LaborExist = Convert.ToInt32(starttravel.Task.SegmentID);
                        }
                        else
                        {
                            LaborExist = 0;
                        }

                        if (LaborExist == -1 || LaborExist > 0)
                        {
                            // With labor data sent, the labor session keys are cleared,
                            // LaborDetailsPopup is opened and the running task is stored under
                            // LaborTravelStart. The method then returns, so travel does not start
                            // in this request.
                            if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                            {
                                Session["AddLaborWithDetails"] = null;
                                Session["EditLabor"] = null;
                                Session["TaskLBR"] = null;
                                Session["SegmentLBR"] = null;
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "LaborDetailsPopup();", true);
                                Session["LaborTravelStart"] = starttravel;
                                return;
                            }
                        }
                        // With no labor to record, the running task is ended directly before the
                        // travel starts.
                        EndActiveTask(starttravel);
                    }
                }
                ServiceOpen("ServiceOrderService");
                // StartTravel gets the user's company and service center, not the order's, and
                // null for the argument after the travel info.
                proxyServiceOrder.StartTravel(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser,
                                        objSelectedOrder, Authentication.CurrentUser.Company,
                                        Authentication.CurrentUser.ServiceCenter,
                                        trvInfo, null, false, false, eventDate);
                ServiceClose("ServiceOrderService");

                // Address and position values left from a map flow are cleared.
                Session["workaddress"] = "";
                Session["EquipmentAddress"] = "";
                Session["EquipmentLat"] = "";
                Session["EquipmentLong"] = "";
                ActivateDeactivateTravelButtons(true, false);
                ActivateDeactivateSegmentWorkflow(true, false, false, false, false);

                // The grid is rebound and the selection handler is called directly with null
                // arguments, so the detail area reflects the new state.
                BindSegmentGrid();
                SegmentGrid_SelectedIndexChanged(null, null);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Builds a ServiceOrder from SegmentGrid row index. It reads the order number, segment
        /// number, estimated times, service center and company from the row's DataKeys and fetches
        /// the full order from the service. An index of -1, an empty grid, or a row whose key value
        /// is null yields a new empty ServiceOrder without any service call.
        /// </summary>
        private ServiceOrder GetServiceOrderFromGridRowIndex(int index)
        {
            try
            {
                ServiceOrder serviceOrder;
                if (index != -1 && SegmentGrid.Rows.Count > 0)
                {
                    if ((SegmentGrid.DataKeys[index].Value) != null)
                    {
                        string serviceOrderNo = ((IDictionary)SegmentGrid.DataKeys[index].Values)["ServiceOrderNo"].ToString();
                        string serviceOrderSegNo = ((IDictionary)SegmentGrid.DataKeys[index].Values)["ServiceOrderSegmentNo"].ToString();
                        // The estimated times go through ToString and Convert.ToDateTime, so they
                        // are parsed with the current culture.
                        DateTime estimatedStartTime = Convert.ToDateTime(((IDictionary)SegmentGrid.DataKeys[index].Values)["EstimatedStartTime"].ToString());
                        DateTime estimatedEndTime = Convert.ToDateTime(((IDictionary)SegmentGrid.DataKeys[index].Values)["EstimatedEndTime"].ToString());
                        string serviceCenter = ((IDictionary)SegmentGrid.DataKeys[index].Values)["ServiceCenter"].ToString();
                        string company = ((IDictionary)SegmentGrid.DataKeys[index].Values)["Company"].ToString();


                        ServiceOpen("ServiceOrderService");
                        serviceOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, serviceOrderNo, serviceOrderSegNo, estimatedStartTime, estimatedEndTime, company, serviceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("ServiceOrderService");
                    }
                    else
                    {
                        serviceOrder = new ServiceOrder();
                    }
                    return serviceOrder;
                }
                else
                {
                    serviceOrder = new ServiceOrder();
                    return serviceOrder;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the task shown in TaskGrid row index. It reloads every estimated task of the
        /// selected segment and keeps the first whose SegmentID equals the row's SegmentID string;
        /// it returns null when none match. A started task also gets TaskStartedServiceCenter set
        /// to the order's service center.
        /// </summary>
        public Task GetTaskFromGridRowIndex(int index)
        {
            try
            {
                Task task = null;
                string SegmentID = ((IDictionary)TaskGrid.DataKeys[index].Values)["SegmentID"].ToString();
                ServiceOrder serviceOrder = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                if (serviceOrder != null)
                {
                    ServiceOpen("TaskService");
                    pribeVik.ServiceTechManager.DataContracts.Task[] taskReturn = proxyTask.GetEstimatedTasksForSegment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo, serviceOrder.EstimatedStartTime, serviceOrder.EstimatedEndTime, serviceOrder.Company, serviceOrder.ServiceCenter, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("TaskService");
                    // Matching is exact, case-sensitive string equality on SegmentID.
                    Task[] tasks = taskReturn.Where(item => item.SegmentID == SegmentID).ToArray();
                    if (tasks != null && tasks.Length > 0)
                    {
                        if (tasks[0].IsStarted)
                            tasks[0].TaskStartedServiceCenter = serviceOrder.ServiceCenter;
                        task = tasks[0];
                    }
                }
                return task;
            }
            catch
            {
                throw;
            }
        }

        #region Supporting Functions
        /// <summary>
        /// Enables or disables the segment text and segment detail buttons. Each flag sets Enabled
        /// and the matching enabled or disabled CSS class, so the look always follows the state.
        /// </summary>
        private void ActivateDeactivateSegmentButton(bool segementext, bool segementdetails)
        {
            try
            {
                btnSegmentText.Enabled = segementext;
                if (segementext)
                {
                    btnSegmentText.CssClass = "buttonStyle medium btnSegmentText CommonHeight";
                }
                else
                {
                    btnSegmentText.CssClass = "btnCommonStyleDisabled medium  btnSegmentTextDisabled CommonHeight";
                }
                btnSegmentDetail.Enabled = segementdetails;
                if (segementdetails)
                {
                    btnSegmentDetail.CssClass = "buttonStyle medium btnSegmentDetail CommonHeight";
                }
                else
                {
                    btnSegmentDetail.CssClass = "btnCommonStyleDisabled medium  btnSegmentDetailDisabled CommonHeight";
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same Enabled and CSS pairing for six segment buttons, in parameter order:
        /// parts, tasks, equipment details, sign-off report, others and pro forma invoice.
        /// </summary>
        private void ActivateDeactivateSegmentButtons(bool parts, bool tasks, bool equipmentdetails, bool signoffreport, bool others, bool proformaInvoice)
        {
            try
            {
                btnParts.Enabled = parts;
                if (parts)
                {
                    btnParts.CssClass = "buttonStyle medium btnParts CommonHeight";
                }
                else
                {
                    btnParts.CssClass = "btnCommonStyleDisabled medium btnPartsDisabled CommonHeight";
                }
                btnTasks.Enabled = tasks;
                if (tasks)
                {
                    btnTasks.CssClass = "buttonStyle medium btnTasks CommonHeight";
                }
                else
                {
                    btnTasks.CssClass = "btnCommonStyleDisabled medium btnTasksDisabled CommonHeight";
                }
                btnEquipmentDetails.Enabled = equipmentdetails;
                if (equipmentdetails)
                {
                    btnEquipmentDetails.CssClass = "buttonStyle medium btnEquipmentDetails CommonHeight";
                }
                else
                {
                    btnEquipmentDetails.CssClass = "btnCommonStyleDisabled medium btnEquipmentDetailsDisabled CommonHeight";
                }
                btnSignOffReport.Enabled = signoffreport;
                if (signoffreport)
                {
                    btnSignOffReport.CssClass = "buttonStyle medium btnSignOffReport CommonHeight";
                }
                else
                {
                    btnSignOffReport.CssClass = "btnCommonStyleDisabled medium btnSignOffReportDisabled CommonHeight";
                }
                btnOthers.Enabled = others;
                if (others)
                {
                    btnOthers.CssClass = "buttonStyle medium btnOthers CommonHeight";
                }
                else
                {
                    btnOthers.CssClass = "btnCommonStyleDisabled medium btnOthersDisabled CommonHeight";
                }
                btnProformaInvoice.Enabled = proformaInvoice;
                if (proformaInvoice)
                {
                    btnProformaInvoice.CssClass = "buttonStyle medium btnProformaInvoice CommonHeight";
                }
                else
                {
                    btnProformaInvoice.CssClass = "btnCommonStyleDisabled medium btnProformaInvoiceDisabled CommonHeight";
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the task start, stop, approve, edit and delete buttons, then calls ShowSegmentTask,
        /// so every call also runs that step.
        /// </summary>
        private void ActivateDeactivateTaskButton(bool start, bool end, bool approve, bool edit, bool delete, bool deletetask)
        {
            try
            {
                btnTaskStart.Enabled = start;
                if (start)
                {
                    btnTaskStart.CssClass = "buttonStyle medium btnTaskStart CommonHeight";
                }
                else
                {
                    btnTaskStart.CssClass = "btnCommonStyleDisabled medium  btnTaskStartDisabled CommonHeight";
                }
                btnTaskStop.Enabled = end;
                if (end)
                {
                    btnTaskStop.CssClass = "buttonStyle medium btnTaskStop CommonHeight";
                }
                else
                {
                    btnTaskStop.CssClass = "btnCommonStyleDisabled medium  btnTaskStopDisabled CommonHeight";
                }
                btnTaskApprove.Enabled = approve;
                if (approve)
                {
                    // The approve, edit and delete buttons reuse the segment button CSS class
                    // names.
                    btnTaskApprove.CssClass = "buttonStyle medium btnSegmentApprove CommonHeight";
                }
                else
                {
                    btnTaskApprove.CssClass = "btnCommonStyleDisabled medium btnSegmentApproveDisabled CommonHeight";
                }
                btnTaskEdit.Enabled = edit;
                if (edit)
                {
                    btnTaskEdit.CssClass = "buttonStyle medium btnSegmentEdit CommonHeight";
                }
                else
                {
                    btnTaskEdit.CssClass = "btnCommonStyleDisabled medium btnSegmentEditDisabled CommonHeight";
                }
                btnTaskDelete.Enabled = delete;
                if (delete)
                {
                    btnTaskDelete.CssClass = "buttonStyle medium btnSegmentDelete CommonHeight";
                }
                else
                {
                    btnTaskDelete.CssClass = "btnCommonStyleDisabled medium btnSegmentDeleteDisabled CommonHeight";
                }

                ShowSegmentTask();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The add segment button is enabled only when hdnSOSAllowed holds "true" in any letter
        /// case, socreation is true, and the user is not in mobile view. In every other case it is
        /// disabled.
        /// </summary>
        private void ActivateDeactivateSOButtons(bool socreation)
        {
            try
            {
                // & on booleans evaluates both sides but gives the same result as &&.
                if (hdnSOSAllowed.Value.ToLower() == "true" & socreation && !Authentication.CurrentUser.MobileView)
                {
                    btnAddSegment.Enabled = true;
                    btnAddSegment.CssClass = "buttonStyle medium btnAddSegment CommonHeight";
                }
                else
                {
                    btnAddSegment.CssClass = "btnCommonStyleDisabled medium btnAddSegmentDisabled CommonHeight";
                    btnAddSegment.Enabled = false;
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}

/*
 * Drives the work-orders page: each request first rejects a missing user, pushes user and company
 * settings into hidden fields for client script, and wires the pager. On the first load it
 * refreshes company parameters, shows one-time session alerts, sets the default date range from
 * settings or the query string, and lists the orders through the search handler. On postbacks it
 * reads one event argument and dispatches on it to start or stop segments, tasks and travel, open
 * the labour popup, update statuses, or redirect. Many Session keys carry state between these
 * postbacks and the client popups that post back later (LaborData, EndTravelDetails,
 * LaborTravelStart). Failures become client alerts chosen by the exception message, and the pager
 * handler rebinds the grid and reselects its first row.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using pribeVik.ServiceTechManager.DataContracts;
using ServiceOrder.UserControls;
using pribeVik.UserAuthentication;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
namespace ServiceOrder
{
    public partial class WorkOrders : ParentPage
    {
        #region Event Handling

        protected void Page_Load(object sender, EventArgs e)
        {
            // These three stay empty unless the first load finds non-empty query-string values; an
            // empty string is how later checks tell that a value was not given.
            string SOCode = string.Empty;
            string SOStartDate = string.Empty;
            string SOEndDate = string.Empty;

            // Every failure in the block below lands in the catch, which turns it into a client
            // alert or a login redirect; only the early returns inside the try skip the
            // pager-width script registered after it.
            try
            {
                // With no current user the page asks the client to close and reload, then returns
                // at once, so no settings, grids or the final pager-width script are set up.
                if (Authentication.CurrentUser == null)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "closeandReload();", true);
                    return;
                }

                // These hidden fields are refilled on every request, postbacks included, so client
                // script always sees the current user and company settings; booleans are
                // lowercased so the script can compare them with "true" and "false".
                hdnMobileView.Value = Authentication.CurrentUser.MobileView.ToString();
                // On the first load this reads the company parameters stored before the refresh
                // from the settings service further down, so the new values reach this field only
                // on the next request.
                hdnSOCreationSetInERP.Value = Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).AllowSOCreation.ToString().ToLower();
                hdnHideCompletedOrder.Value = Authentication.CurrentSettings.HideCompletedOrders.ToString().ToLower();
                // The menu code is matched case-insensitively by lowercasing it; when no right
                // matches, DefaultIfEmpty supplies a new AccessRights object, so Single returns
                // that default's Authorize value, while two matching entries make Single throw and
                // end in the generic alert.
                hdnChangeUnitNoFromEquipmentDetails.Value = Authentication.AccessRights.Where(a => a.MenuCode.ToLower() == "changeunitnofromequipmentdetails").DefaultIfEmpty(new pribeVik.OrganisationManager.DataContracts.AccessRights()).Single().Authorize.ToString();
                // When the user's CultureID equals 4, the culture of the page that holds both date
                // pickers is set to ja-JP.
                if (Authentication.CurrentUser.CultureID == 4)
                {
                    ucWorkOrderSelectDate.Page.Culture = "ja-JP";
                    ucWorkOrderEndDate.Page.Culture = "ja-JP";
                }
                // The pager's handler is assigned on every request before control events run, so a
                // page change posted back reaches SegmentGrid_PageIndexChanging.
                ucPaging.PageIndexChanged = new EventHandler<PageChangedEventArgs>(SegmentGrid_PageIndexChanging);

                (this.Master as SiteMaster).ShowButtons();
                // Culture-specific names are applied on every request, not only on the first load.
                ApplyCultureSpecificNames();

                // Everything in this block runs only on the first GET of the page; postbacks keep
                // the state held by the controls and the Session.
                if (!IsPostBack)
                {
                    pribeVik.Settings.DataContracts.CompanyParameters compparam = null;

                    // ServiceOpen and ServiceClose bracket each proxy call; if the call throws,
                    // ServiceClose is not reached and the catch handles the error.
                    ServiceOpen("SettingsService");
                    compparam = proxySettings.GetCompanySettings(Authentication.CurrentUser.Company);
                    ServiceClose("SettingsService");
                    // The fresh company parameters are stored in Authentication so later reads of
                    // CurrentCompanyParameters get them.
                    Authentication.SetCurrentCompanyParameters(Authentication.CurrentUser.Company, compparam);

                    SegmentGrid.ShowHeader = true;

                    // A message left in the Session by another page is shown once and then
                    // cleared, so a reload does not repeat it.
                    if (Session["OtherStatusMessage"] != null)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Alert", "<script>jAlert('" + (string)Session["OtherStatusMessage"] + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        Session["OtherStatusMessage"] = null;
                    }

                    //Display the message if eXtend company is not mapped and session value equal to null
                    if (!String.IsNullOrEmpty(Authentication.CurrentUser.eXtendServiceCenterNotMapped) && Session["eXtendServiceCenterNotMapped"] == null)
                    {
                        // The company shown is the first run of digits in the value: splitting on
                        // runs of non-digits leaves an empty first piece when the value starts
                        // with a non-digit, and that piece is skipped; "SC 12, 34" gives "", "12",
                        // "34" and so company "12"; a value without digits leaves company empty.
                        string company = string.Empty;
                        foreach (string s in Regex.Split(Authentication.CurrentUser.eXtendServiceCenterNotMapped.ToString(), @"\D+"))
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                company = s;
                                break;
                            }
                        }
                        // The localized template holds a <%COMPANY%> placeholder that Replace
                        // fills; AppendLine adds a line break, which Trim removes before the text
                        // goes into the script.
                        StringBuilder appointMessage = new StringBuilder();
                        appointMessage.AppendLine(I18NResources.GetContMappByKey("eXtendServiceCenterNotMapped"));
                        appointMessage.Replace(@"<%COMPANY%>", company.ToString());
                        // The script key here is the localized alert header text itself.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), I18NResources.GetContMappByKey("AlertHdr"), "<script>jAlert('" + appointMessage.ToString().Trim() + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        // The Session flag checked in the condition above makes this alert appear
                        // only once per session.
                        Session["eXtendServiceCenterNotMapped"] = 1;
                    }

                    // The flag must be the exact string "true"; parts are then validated and the
                    // add-part popup opens on the client, and the flag is not cleared here.
                    if (Session["IXBERIA_REQUEST"] != null && Session["IXBERIA_REQUEST"].ToString() == "true")
                    {
                        ValidateIxberiaParts();
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "loaddata", "AddPartPopup();", true);
                    }

                    // ModeMessage only has to be non-null; since it is set here, both the
                    // mobile-mode alert and the MobileView call happen only on the first load of
                    // each session.
                    if (Authentication.CurrentUser.MobileView && Session["ModeMessage"] == null)
                    {
                        Session["ModeMessage"] = '1';
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("MobileModeMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        MobileView();
                    }
                    // Only dates are chosen in the pickers, so their time parts are hidden.
                    ucWorkOrderSelectDate.TimeVisible = false;
                    ucWorkOrderEndDate.TimeVisible = false;

                    // The cache key joins the trimmed employee number, company and service centre
                    // with a fixed suffix; "E1", "C1", "S1" give "E1C1S1AllServiceOrder", so each
                    // employee, company and centre triple gets its own cached list.
                    cacheKey = Authentication.CurrentUser.EmployeeNo.Trim() + Authentication.CurrentUser.Company.Trim() + Authentication.CurrentUser.ServiceCenter.Trim() + "AllServiceOrder";

                    tdlstperformactivity.Visible = false;

                    // The setting holds "days back|days ahead"; with "7|14" and current day D the
                    // pickers show D-7 to D+14, while fewer than two parts or a non-number throw
                    // and end in the generic alert.
                    string[] arrdt = Authentication.CurrentSettings.DefaultDateRangeSetup.Split('|');

                    // StartDate and EndDate both start from Authentication.CurrentTime, and only
                    // the picker values are moved by the offsets.
                    StartDate = Authentication.CurrentTime;
                    EndDate = Authentication.CurrentTime;
                    DateTime resultStartDate = StartDate.AddDays(-Convert.ToInt32(arrdt[0]));
                    DateTime resultEndDate = EndDate.AddDays(Convert.ToInt32(arrdt[1]));
                    ucWorkOrderSelectDate.SelectedDate = resultStartDate;
                    ucWorkOrderEndDate.SelectedDate = resultEndDate;
                    // The "id" query value chooses the view; for "allorders" column 15 of the task
                    // grid is hidden.
                    pressedbutton = Request.QueryString["id"];
                    if (pressedbutton == "allorders")
                    {
                        TaskGrid.Columns[15].Visible = false;
                    }
                    pressedFileterButton = string.Empty;
                    // The rights on the page's buttons and the grid's columns as the employee set them.
                    CheckRights();
                    // The grids are bound only after CheckRights, so the bound columns and buttons
                    // follow the rights just applied.
                    BindOrderAndVisibilitySpecificGrid();

                    // A date kept in the Session replaces the default start date; Convert.ToString
                    // turns a missing key into an empty string, so the check also covers the key
                    // being absent.
                    if (!string.IsNullOrEmpty(Convert.ToString(Session["SelectedDate"])))
                    {
                        ucWorkOrderSelectDate.SelectedDate = CommonFunctions.parseStringToDate(Session["SelectedDate"].ToString());
                    }

                    // Travel details kept in the Session are reused; otherwise they are fetched
                    // from the settings service, and the fetched value is not written back to the
                    // Session here.
                    if (Session["TravelDetails"] != null)
                    {
                        travelDetails = (TravelDetails)Session["TravelDetails"];
                    }
                    else
                    {
                        ServiceOpen("SettingsService");
                        travelDetails = proxySettings.GetTravelDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("SettingsService");
                    }
                    // The travel settings (hours/miles, work order or monthly order) and the travel buttons that go with them.
                    SetTravelData();
                    // Returning the result of OpenCustomiseGridPage lets that client function
                    // decide whether the button posts back.
                    btnWorkOrderGridColOrder.Attributes.Add("onclick", "return OpenCustomiseGridPage();");
                    // Single quotes in the localized texts are escaped as \' because they are
                    // placed inside single-quoted script arguments; "Don't" becomes "Don\'t".
                    btnSignOffReport.Attributes.Add("onclick", "DisplaySignOffConfirmMessageBox('" + I18NResources.GetContMappByKey("msg_signoff_cnf").Trim().Replace("'", @"\'") + "','" + I18NResources.GetContMappByKey("_Confirmation_").Trim().Replace("'", @"\'") + "');");
                    // Each query value is taken only when present and non-empty, so an empty
                    // parameter counts as not given.
                    if (Request.QueryString["soNumber"] != null && Request.QueryString["soNumber"] != string.Empty)
                    {
                        SOCode = Request.QueryString["soNumber"];
                    }

                    if (Request.QueryString["startDate"] != null && Request.QueryString["startDate"] != string.Empty)
                    {
                        SOStartDate = Request.QueryString["startDate"];
                    }

                    if (Request.QueryString["endDate"] != null && Request.QueryString["endDate"] != string.Empty)
                    {
                        SOEndDate = Request.QueryString["endDate"];
                    }

                    // Query dates are applied only together with an order number; they are parsed
                    // as UTC and converted to the employee's time zone, so 00:00 UTC becomes 09:00
                    // for a UTC+9 employee, and an unknown zone ID throws into the catch.
                    if (SOCode != string.Empty)
                    {
                        txtSearch.Text = SOCode;
                        if (SOStartDate != string.Empty) ucWorkOrderSelectDate.SelectedDate = TimeZoneInfo.ConvertTimeFromUtc(DateTime.Parse(SOStartDate), TimeZoneInfo.FindSystemTimeZoneById(Authentication.CurrentUser.EmployeeTimeZone));
                        if (SOEndDate != string.Empty) ucWorkOrderEndDate.SelectedDate = TimeZoneInfo.ConvertTimeFromUtc(DateTime.Parse(SOEndDate), TimeZoneInfo.FindSystemTimeZoneById(Authentication.CurrentUser.EmployeeTimeZone));
                    }
                    // The orders of the view are listed when the page opens.
                    imgbtnSearch_Click(null, null);
                }

                // The event argument is read on every request, the first load included; null or
                // empty means no custom event, and the branches below compare it exactly or by
                // substring.
                string eventId = Request[postEventArgumentID];
                if (eventId != string.Empty && eventId != null)
                {
                    SegmentTask segmentTask = null;
                    // Only these five events need the segment or task now running, so it is
                    // fetched once here; for every other event segmentTask stays null.
                    if (eventId == "SegmentStart" || eventId == "TaskStart" || eventId == "TravelStart" || eventId == "SegmentStop" || eventId == "TaskStop")
                    {
                        ServiceOpen("ServiceOrderService");
                        segmentTask = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                        ServiceClose("ServiceOrderService");
                    }

                    // The order and task come from the rows now selected in the two grids, so the
                    // task being started is the one the user picked.
                    if (eventId == "TaskStart")
                    {
                        pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceorder = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                        pribeVik.ServiceTechManager.DataContracts.Task task = GetTaskFromGridRowIndex(TaskGrid.SelectedIndex);
                        // A running order that carries an error message gets an alert with its
                        // number and status filled into the template, but the start still goes on
                        // below.
                        if (segmentTask != null && !string.IsNullOrEmpty(segmentTask.ServiceOrder.Errormessage))
                        {
                            StringBuilder orderstatus = new StringBuilder();
                            orderstatus.AppendLine(I18NResources.GetContMappByKey("CostedorCancelledMsg"));
                            orderstatus.Replace(@"<%SERVICE_ORDER%>", segmentTask.ServiceOrder.ServiceOrderNo.ToString()).Replace(@"<%EXTEND_STATUS%>", segmentTask.ServiceOrder.ServiceOrderStatus.ToString());
                            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + orderstatus.ToString().Trim() + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        }

                        // If travel is running it has to end before the task starts.
                        if (segmentTask != null && segmentTask.ServiceOrder.IsTravelStarted)
                        {

                            // With travel measured in miles the client must collect the end of the
                            // trip, so TravelEnd runs there and the Session flags let the later
                            // EndTravelDetails postback start the task; returning here stops the
                            // start for now.
                            if (IsTravelMiles)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "TravelEnd();", true);
                                Session["StartSelectedSegment"] = 1;
                                Session["StartedTravel"] = segmentTask;
                                Session["TaskStart"] = 1;
                                return;
                            }
                            else
                            {
                                // Otherwise travel is ended on the server at once, with
                                // Session["End"] set first, and then the task starts and the
                                // travel data and segment selection are refreshed.
                                Session["End"] = 1;
                                btnTravelEnd_Click(null, null);
                                StartSelectedTask(serviceorder, task);
                                SetTravelData();
                                SegmentGrid_SelectedIndexChanged(null, null);
                            }
                        }
                        else if (segmentTask == null)
                        {
                            // Nothing runs: there is nothing to end before the start.
                            shouldEnd = true;
                        }
                        else
                        {
                            // SegmentID is compared as a string: "-2" ends the running item
                            // directly, with no labour entry.
                            if (segmentTask.Task.SegmentID == "-2")
                            {
                                EndActiveTask(segmentTask);
                            }
                            else
                            {
                                // Any other ID is parsed as an int; -1 or a positive value, such
                                // as "5", can need labour data, while "0" ends the item directly,
                                // and a non-numeric ID throws into the catch.
                                int segmentTaskID = 0;
                                if (segmentTask != null && segmentTask.Task != null)
                                {
                                    segmentTaskID = Convert.ToInt32(segmentTask.Task.SegmentID);
                                }
                                if (segmentTaskID == -1 || segmentTaskID > 0)
                                {

                                    // When labour data is sent, the running item is stored as
                                    // TaskLBR with LBRShouldEnd set, and the popup's later
                                    // LaborData postback starts the selected task; returning here
                                    // defers that start.
                                    if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                                    {
                                        Session["AddLaborWithDetails"] = null;
                                        Session["EditLabor"] = null;
                                        Session["SegmentLBR"] = null;
                                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "LaborDetailsPopup();", true);
                                        Session["TaskLBR"] = segmentTask;
                                        Session["LBRShouldEnd"] = true;
                                        return;
                                    }
                                }
                                EndActiveTask(segmentTask);
                            }
                        }
                        // shouldEnd is read after the branches; only the nothing-running branch
                        // sets it here, so the other paths start the task only if shouldEnd is
                        // true by then.
                        if (shouldEnd)
                        {
                            StartSelectedTask(serviceorder, task);
                        }
                    }
                    else if ((eventId == "SegmentStop" || eventId == "TaskStop") && segmentTask != null)
                    {
                        // The running segment or task ends, through the labour popup when labour
                        // data is asked for (the popup then posts LaborData back).
                        int segmentTaskID = Convert.ToInt32(segmentTask.Task.SegmentID);
                        // The labour popup opens only for an ID of -1 or above 0 with labour data
                        // on; LBRShouldEnd is cleared, so the LaborData postback records the
                        // activity without starting anything new.
                        if ((segmentTaskID == -1 || segmentTaskID > 0) && Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                        {
                            Session["AddLaborWithDetails"] = null;
                            Session["EditLabor"] = null;
                            Session["LBRShouldEnd"] = null;
                            // The running item is kept under TaskLBR for TaskStop and SegmentLBR
                            // for SegmentStop, so the popup knows which kind it ends.
                            Session[eventId == "TaskStop" ? "TaskLBR" : "SegmentLBR"] = segmentTask;
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "LaborDetailsPopup();", true);
                            return;
                        }
                        // With no running item a stop event matches none of the later branches, so
                        // nothing happens.
                        EndActiveTask(segmentTask);
                    }
                    else if (eventId == "DeleteTask")
                    {
                        DeleteTask();
                    }
                    else if (eventId == "SegmentStart")
                    {
                        // This mirrors TaskStart but starts the selected segment; SegStart instead
                        // of TaskStart tells EndTravelDetails which one to resume.
                        if (segmentTask != null && segmentTask.ServiceOrder.IsTravelStarted)
                        {
                            if (IsTravelMiles)
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "TravelEnd();", true);
                                Session["StartSelectedSegment"] = 1;
                                Session["StartedTravel"] = segmentTask;
                                Session["SegStart"] = 1;
                                return;
                            }
                            else
                            {
                                Session["End"] = 1;
                                btnTravelEnd_Click(null, null);
                                StartSelectedSegment();
                                SetTravelData();
                                SegmentGrid_SelectedIndexChanged(null, null);
                            }
                        }
                        else if (segmentTask == null)
                        {
                            // Nothing runs: there is nothing to end before the start.
                            shouldEnd = true;
                        }
                        else
                        {
                            // The same ID rules as for TaskStart apply: "-2" ends directly, while
                            // -1 or a positive ID may go through the labour popup.
                            if (segmentTask.Task.SegmentID == "-2")
                            {
                                EndActiveTask(segmentTask);
                            }
                            else
                            {
                                int segtaskid = 0;
                                if (segmentTask != null && segmentTask.Task != null)
                                {
                                    segtaskid = Convert.ToInt32(segmentTask.Task.SegmentID);
                                }
                                if (segtaskid == -1 || segtaskid > 0) 
                                {

                                    if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                                    {
                                        // All labour keys are cleared before the running item is
                                        // stored as SegmentLBR with LBRShouldEnd, so the LaborData
                                        // postback starts the segment afterwards.
                                        Session["AddLaborWithDetails"] = null;
                                        Session["EditLabor"] = null;
                                        Session["TaskLBR"] = null;
                                        Session["SegmentLBR"] = null;
                                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "LaborDetailsPopup();", true);
                                        Session["SegmentLBR"] = segmentTask;
                                        Session["LBRShouldEnd"] = true;
                                        return;
                                    }
                                }
                                EndActiveTask(segmentTask);
                            }
                        }
                        if (shouldEnd)
                        {
                            StartSelectedSegment();
                        }
                    }
                    else if (eventId == "DeleteSegment")
                    {
                        DeleteSegmentTask();
                    }
                    else if (eventId.Contains("UpdateStatus"))
                    {
                        // The argument is pipe-separated with the tag first;
                        // "UpdateStatus|a|b|c|Complete|3|true" calls UpdateStatus("a", "b", "c",
                        // false, 3, true), since only "Complete" gives false, and fewer than seven
                        // parts throw into the catch.
                        string[] param = eventId.Split('|');
                        bool showComplete = param[4] == "Complete" ? false : true;
                        UpdateStatus(param[1], param[2], param[3], showComplete, Convert.ToInt32(param[5]), Convert.ToBoolean(param[6]));
                    }
                    else if (eventId.Contains("Warning"))
                    {
                        // Same layout as UpdateStatus but with six parts; an argument that
                        // contains "UpdateStatus" is matched by the earlier branch first.
                        string[] param = eventId.Split('|');
                        bool showComplete = param[4] == "Complete" ? false : true;

                        UpdateStatusWithWarning(param[1], param[2], param[3], showComplete, Convert.ToInt32(param[5]));
                    }
                    else if (eventId.Contains("Accept"))
                    {
                        // Accept and Reject both carry the int in the second part; Accept is
                        // tested first, so an argument containing both words counts as Accept.
                        string[] param = eventId.Split('|');
                        EmployeeAction(true, Convert.ToInt32(param[1]));
                    }
                    else if (eventId.Contains("Reject"))
                    {
                        string[] param = eventId.Split('|');
                        EmployeeAction(false, Convert.ToInt32(param[1]));
                    }
                    else if (eventId.Contains("Filter") && !eventId.Contains("ReportFilter"))
                    {
                        // Any argument containing "Filter" goes to the sign-off report, except
                        // ReportFilter, which the next branch handles.
                        Response.Redirect("SignOffReport.aspx");
                    }
                    else if (eventId.Contains("ReportFilter"))
                    {
                        string[] param = eventId.Split('|');
                        // The order, status and unit number are URL-encoded into the query string;
                        // passing false lets the current request finish instead of ending it at
                        // once.
                        Response.Redirect("ReportFilter.aspx?SO=" + HttpUtility.UrlEncode(param[1]) + "&SOS=" + HttpUtility.UrlEncode(param[2]) + "&UnitNo=" + HttpUtility.UrlEncode(param[3]), false);
                    }
                    else if (eventId.Contains("CameraImageLoad"))
                    {
                        // After a camera image loads the segment grid is rebound, and the default
                        // selection is applied again when rows exist and a row was selected.
                        BindSegmentGrid();
                        if (SegmentGrid.Rows.Count > 0)
                        {
                            if (SegmentGrid.SelectedIndex >= 0)
                            {
                                SetGridDefaultSelection(SegmentGrid, null);
                            }
                        }

                    }
                    else if (eventId.Contains("TaskBind"))
                    {
                        BindSegmentGrid();
                        if (SegmentGrid.Rows.Count > 0)
                        {
                            // The order to show tasks for comes from the row index kept in
                            // Session["SegmentIndex"]; if that key is missing the cast throws into
                            // the catch.
                            pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = GetServiceOrderFromGridRowIndex((int)Session["SegmentIndex"]);
                            BindTaskGrid(order);
                        }
                    }
                    else if (eventId == "TravelStart")
                    {
                        // segmentTaskID is computed only to decide on the labour popup when travel
                        // is already running.
                        int segmentTaskID = 0;
                        if (segmentTask != null)
                        {
                            if (segmentTask.Task != null)
                            {
                                segmentTaskID = Convert.ToInt32(segmentTask.Task.SegmentID);
                            }

                            if (segmentTask.ServiceOrder.IsTravelStarted)
                            {
                                // With the travel map hidden, travel starts on the server without
                                // the map.
                                if (Convert.ToBoolean(Authentication.CurrentSettings.HideTravelMap))
                                {
                                    StartTravelWithoutMap(null);
                                }
                                else
                                {
                                    // With the map shown, the labour popup comes first for an ID
                                    // of -1 or above 0 when labour data is sent; the running item
                                    // is kept as LaborTravelStartWithMap and the method returns.
                                    if(segmentTaskID == -1 || segmentTaskID > 0)
                                    {  
                                        if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                                        {
                                            Session["AddLaborWithDetails"] = null;
                                            Session["EditLabor"] = null;
                                            Session["TaskLBR"] = null;
                                            Session["SegmentLBR"] = null;
                                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "LaborDetailsPopup();", true);
                                            Session["LaborTravelStartWithMap"] = segmentTask;
                                            return;
                                        }
                                    }

                                    // Otherwise the client opens the travel map.
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "Travelmap();", true);
                                }
                            }
                            else
                            {
                                // When no travel is running, or nothing runs at all, only the
                                // HideTravelMap setting chooses between a server start and the
                                // client map.
                                if (Convert.ToBoolean(Authentication.CurrentSettings.HideTravelMap))
                                {
                                    StartTravelWithoutMap(null);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "Travelmap();", true);
                                }
                            }
                        }
                        else
                        {
                            if (Convert.ToBoolean(Authentication.CurrentSettings.HideTravelMap))
                            {
                                StartTravelWithoutMap(null);
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "Travelmap();", true);
                            }
                        }
                    }
                    else if (eventId == "TravelData")
                    {
                        // Travel data counts only when a start is recorded in the Session and the
                        // request URL contains workorders.aspx; the travel and segment buttons are
                        // then switched and the grid is rebound.
                        if (Session["Started"] != null && Request.Url.ToString().ToLower().Contains("workorders.aspx"))
                        {
                            ActivateDeactivateTravelButtons(false, true);
                            ActivateDeactivateSegmentWorkflow(true, false, false, false, false);
                            BindSegmentGrid();
                        }
                    }
                    else if (eventId == "EndTravelDetails")
                    {
                        // This postback comes after the client ends travel; nothing happens unless
                        // Session["TravelEnd"] is set, and that flag is not cleared here.
                        if (Session["TravelEnd"] != null)
                        {
                            // StartedTravel is set only by the miles-based TaskStart and
                            // SegmentStart paths, so here the start that was put off is done.
                            if (Session["StartedTravel"] != null)
                            {
                                // TaskStart tells a deferred task from a deferred segment; after
                                // the start all three flags are cleared so a later travel end does
                                // not start it again.
                                if (Session["TaskStart"] != null)
                                {
                                    pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceorder = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                                    pribeVik.ServiceTechManager.DataContracts.Task task = GetTaskFromGridRowIndex(TaskGrid.SelectedIndex);
                                    StartSelectedTask(serviceorder, task);
                                    Session["StartedTravel"] = null;
                                    Session["StartSelectedSegment"] = null;
                                    Session["TaskStart"] = null;
                                    // The master page's travel button is shown only when both
                                    // MWOforHours and MWOforMiles are true.
                                    if (MWOforHours && MWOforMiles)
                                    {
                                        (this.Master as SiteMaster).ShowTravelButon();
                                    }
                                }
                                else
                                {
                                    StartSelectedSegment();
                                    Session["StartedTravel"] = null;
                                    Session["StartSelectedSegment"] = null;
                                    Session["SegStart"] = null;
                                    if (MWOforHours && MWOforMiles)
                                    {
                                        (this.Master as SiteMaster).ShowTravelButon();
                                    }
                                }
                            }
                            else
                            {
                                // With no deferred start, a Travel2TravelComplete flag reopens the
                                // travel map once and is then cleared.
                                if (Session["Travel2TravelComplete"] != null)
                                {
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "Travelmap();", true);
                                    Session["Travel2TravelComplete"] = null;
                                    return;
                                }
                                else
                                {
                                    // Otherwise travel buttons and the segment workflow return to
                                    // their idle state and the grid is rebound.
                                    ActivateDeactivateTravelButtons(true, false);
                                    ActivateDeactivateSegmentWorkflow(true, false, false, false, false);
                                    BindSegmentGrid();
                                }
                            }
                        }
                    }
                    else if (eventId.Contains("Showbutton"))
                    {
                        (this.Master as SiteMaster).setStopEndBreak = Convert.ToBoolean(Authentication.CurrentSettings.ShowStopButton);
                        (this.Master as SiteMaster).ShowButtons();
                    }
                    else if (eventId.Contains("SearchOrder"))
                    {
                        // The layout is "SearchOrder|text|start|end|view"; unlike the query-string
                        // path, these dates are parsed without any time-zone conversion, and at
                        // least five parts are needed.
                        string[] param = eventId.Split('|');
                        txtSearch.Text = param[1];
                        if (param[2] != string.Empty) ucWorkOrderSelectDate.SelectedDate = DateTime.Parse(param[2]);
                        if (param[3] != string.Empty) ucWorkOrderEndDate.SelectedDate = DateTime.Parse(param[3]);

                        // A view part containing "all" gives the all-orders view; anything else
                        // gives today's orders, and both set the title before the search runs.
                        if (param[4].Contains("all"))
                        {
                            pressedbutton = "allorders";
                            this.Page.Header.Title = I18NResources.GetContMappByKey("_AllOrder_");
                        }
                        else
                        {
                            pressedbutton = "todayorders";
                            this.Page.Header.Title = I18NResources.GetContMappByKey("_AssignedOrder_");
                        }
                        imgbtnSearch_Click(null, null);
                    }
                    else if (eventId == "LaborData")
                    {
                        // LBRShouldEnd set to true means a start was put off until the labour
                        // popup finished.
                        bool LBRShouldEnd = Session["LBRShouldEnd"] != null ? Convert.ToBoolean(Session["LBRShouldEnd"]) : false;
                        if (Request.Url.ToString().ToLower().Contains("workorders.aspx"))
                        {
                            // Only requests to workorders.aspx update the grids, while the Session
                            // keys at the end are cleared in either case.
                            pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                            SegmentTask segTask = (SegmentTask)Session["segmentTask"];
                            pribeVik.ServiceTechManager.DataContracts.Task task = new pribeVik.ServiceTechManager.DataContracts.Task();
                            // With a task row selected the labour relates to a task; without one
                            // it relates to the segment.
                            if (TaskGrid.SelectedIndex >= 0)
                            {
                                task = GetTaskFromGridRowIndex(TaskGrid.SelectedIndex);
                                // For a deferred start the selected task starts and the ended
                                // item's last activity is shown; returning here skips the order
                                // update and action buttons, and Session["LaborTime"] keeps its
                                // value.
                                if (LBRShouldEnd)
                                {
                                    StartSelectedTask(order, task);
                                    if (segTask != null && segTask.Task != null)
                                    {
                                        ShowLastActivity(segTask.Task);
                                    }
                                    Session["LBRShouldEnd"] = null;
                                    return;
                                }
                                else
                                {
                                    if (task != null)
                                    {
                                        if (segTask != null)
                                        {
                                            // The start and end times of the ended item are copied
                                            // onto the selected task so ShowLastActivity shows
                                            // them.
                                            task.TaskEnd = segTask.Task.TaskEnd;
                                            task.TaskStart = segTask.Task.TaskStart;
                                        }

                                        ShowLastActivity(task);
                                    }
                                }
                            }
                            else
                            {
                                // Without a selected task the deferred start, if any, is of the
                                // segment.
                                if (LBRShouldEnd)
                                {
                                    StartSelectedSegment();
                                }
                                if (segTask != null && segTask.Task != null)
                                    ShowLastActivity(segTask.Task);
                                Session["LBRShouldEnd"] = null;
                            }
                            // The order held in the Session item is written back into the order
                            // list.
                            if (segTask != null)
                                UpdateOrders(segTask.ServiceOrder);
                            // Action buttons are refreshed only in today's-orders view, and the
                            // order's action decides which of the two action buttons stay active.
                            if (pressedbutton == "todayorders")
                            {
                                DisplayActionButtons(true);
                                if (order.Action == pribeVik.ServiceTechManager.DataContracts.EmployeeAction.Accepted)
                                {
                                    ActivateDeactivateActionWorkflow(true, false);
                                }
                                else if (order.Action == pribeVik.ServiceTechManager.DataContracts.EmployeeAction.Assign)
                                {
                                    ActivateDeactivateActionWorkflow(true, true);
                                }
                                else if (order.Action == pribeVik.ServiceTechManager.DataContracts.EmployeeAction.Busy)
                                {
                                    ActivateDeactivateActionWorkflow(false, true);
                                }
                                else if (order.Action == pribeVik.ServiceTechManager.DataContracts.EmployeeAction.Rejected)
                                {
                                    ActivateDeactivateActionWorkflow(false, false);
                                }
                                // A cancelled order's row gets the Rejected tooltip; any other
                                // gets InProgress.
                                if (order.ServiceOrderStatus == OrderStatus.Cancelled)
                                {
                                    UpdateSegmentRowStatusTooltip(SegmentGrid.SelectedIndex, pribeVik.ServiceTechManager.DataContracts.EmployeeAction.Rejected);
                                }
                                else
                                {
                                    UpdateSegmentRowStatusTooltip(SegmentGrid.SelectedIndex, pribeVik.ServiceTechManager.DataContracts.EmployeeAction.InProgress);
                                }
                            }
                        }
                        // Both keys are cleared so the next LaborData postback starts from a clean
                        // state.
                        Session["LaborTime"] = null;
                        Session["LBRShouldEnd"] = null;
                    }
                    else if (eventId == "LaborTravelStart")
                    {
                        // Order and travel info come from the Session, set before the labour popup
                        // opened; missing keys pass null to StartTravel.
                        pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = (pribeVik.ServiceTechManager.DataContracts.ServiceOrder)Session["SelectedOrder"];
                        Travelinfo travelinfo = (Travelinfo)Session["TriInfo"];
                        StartTravel(order, travelinfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are mapped by message text: substring checks for the ERP-connection,
                // authorization and cancelled-status cases, and an exact match for SOMETHINGWRONG.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string LoginURL = FormsAuthentication.LoginUrl;
                    // Failed authorization sends the user to the forms login page and ends the
                    // response.
                    Response.Redirect(LoginURL, true);
                }
                else if (ex.Message == "SOMETHINGWRONG")
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("SOMETHINGWRONG") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }
                else if (ex.Message.Contains("CancelledStatusError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_CancelledStatusOrderMsg_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else
                {
                    // Any other message is JavaScript-encoded before it goes into the
                    // single-quoted alert argument; ScriptManager keeps one block per type and
                    // key, so a second "Alert" block in the same request is not added.
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }
            }
            // This runs after the try and catch on every path except the early returns and any
            // redirect that ends the response.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "setwidth", "SetGridPagerWidth();", true);
        }
        #endregion
        /// <summary>
        /// this is the page's paging control's PageIndexChange event handler.
        /// </summary>
        #region Paging

        protected void SegmentGrid_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            try
            {
                // The pager's current page and section are copied back to ucPaging so the pager
                // keeps them when it renders again.
                int index = (sender as GridPagingControl).CurrentPage;
                ucPaging.CurrentPage = index;
                int section = (sender as GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = section;
                // The pager counts pages from 1 and the grid from 0, so pager page 3 becomes
                // PageIndex 2.
                SegmentGrid.PageIndex = e.NewPageIndex - 1;
                // The selection is reset before binding so the new page opens on its first row.
                SegmentGrid.SelectedIndex = 0;
                BindSegmentGrid();
                // When the new page has rows, the selection handler runs as if the user picked the
                // first row, refreshing what depends on the selected order; an empty page leaves
                // it uncalled.
                if (SegmentGrid.Rows.Count > 0)
                {
                    SegmentGrid.SelectedIndex = 0;
                    SegmentGrid_SelectedIndexChanged(null, null);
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

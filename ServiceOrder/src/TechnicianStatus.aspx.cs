/*
 * Shows a paged grid of technicians' clock-in and task status, filtered by company, service
 * centers, foremen, employee, service order and status, and lets a user who holds the techclockout
 * right clock a technician out. Page_Load checks the login and applies localized labels. On first
 * load it binds the company list, the service-center and foreman checkbox lists, and the grid; on
 * later postbacks it copies the posted checkbox selections into Session. Clock-out runs
 * btnClockOut_Click, then ClockOutTechnician, which either clocks out at once or asks the browser
 * to confirm; a postback carrying "ClockOutConfirm" resumes in ClockOutConfirm from values kept in
 * Session. Service clients live in fields and are opened and closed around each call by
 * ServiceOpen and ServiceClose, while sort state lives in ViewState.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings;
using pribeVik.Settings.DataContracts;
using pribeVik.UserAuthentication;
using Microsoft.Owin.Security.Cookies;
using ServiceOrder.AuthenticationService;
using ServiceOrder.EmployeeService;
using ServiceOrder.ServiceOrderService;
using ServiceOrder.SettingsService;
using ServiceOrder.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    public partial class TechnicianStatus : ParentPage
    {
        /// <summary>
        /// Employee service client; null until ServiceOpen("EmployeeService") creates a new
        /// instance, which it does on every such call.
        /// </summary>
        EmployeeClient proxyEmployee;
        /// <summary>
        /// Rows from the last GetTechnicianStatus or GetTechnicianFilterStatus call; these become
        /// the grid's data source.
        /// </summary>
        pribeVik.OrganisationManager.DataContracts.TechnicianStatus[] statusarray;
        /// <summary>
        /// Foremen loaded by BindForeman for the selected company; they feed the foreman checkbox
        /// markup.
        /// </summary>
        pribeVik.OrganisationManager.DataContracts.Employee[] foremans;
        /// <summary>
        /// Created with the page. ServiceOpen replaces it only when its state is Closed, so a call
        /// that follows a ServiceClose("ServiceOrderService") gets a fresh client.
        /// </summary>
        ServiceOrderService.ServiceOrderClient proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
        /// <summary>
        /// Replaced by a new client on every ServiceOpen whose name list contains
        /// AuthenticationService.
        /// </summary>
        AuthenticationClient proxyAuthentication = new AuthenticationClient();
        /// <summary>
        /// Settings service client; null until ServiceOpen("SettingsService") creates it.
        /// </summary>
        SettingsClient proxySettings;
        /// <summary>
        /// Working copy of the order array read from CacheManager under the master page's cacheKey;
        /// UpdateOrders patches it and writes it back.
        /// </summary>
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] Orders;

        /// <summary>
        /// Active service centers of the selected company, cached in Session.
        /// lstCompany_SelectedIndexChanged and BtnReset_Click null the key, so the next read
        /// reloads the list for the company selected at that moment.
        /// </summary>
        public List<pribeVik.ServiceTechManager.DataContracts.ServiceCenter> serviceCenters
        {
            get
            {
                // A stored List's ToString returns its type name, never an empty string, so any
                // non-null Session value is returned as is.
                if ((Session["ALTechStatusServiceCenters"] != null) && (Session["ALTechStatusServiceCenters"].ToString() != String.Empty))
                {
                    return (List<pribeVik.ServiceTechManager.DataContracts.ServiceCenter>)Session["ALTechStatusServiceCenters"];
                }
                else
                {
                    ServiceOpen("SettingsService");
                    // Reads lstCompany.SelectedValue, so the first read must come after the
                    // company list has a selection. BindCompanies sets SelectedValue before it
                    // calls BindActiveServiceCenter.
                    List<pribeVik.ServiceTechManager.DataContracts.ServiceCenter> lstTemp = proxySettings.GetActiveServiceCenter(lstCompany.SelectedValue, true, pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang).ToList<pribeVik.ServiceTechManager.DataContracts.ServiceCenter>();
                    ServiceClose("SettingsService");
                    Session["ALTechStatusServiceCenters"] = lstTemp;
                    return lstTemp;
                }
            }
        }

        /// <summary>
        /// Sort direction kept in ViewState. The default is chosen on the first read and then
        /// stored: Descending when the sort column is ServiceOrderNo at that moment, Ascending
        /// otherwise.
        /// </summary>
        public SortDirection dir
        {
            get
            {
                if (ViewState["dirState"] == null)
                {
                    if (ViewState["Column"] != null && ViewState["Column"].ToString() == "ServiceOrderNo")
                    {
                        ViewState["dirState"] = SortDirection.Descending;
                    }
                    else
                    {
                        ViewState["dirState"] = SortDirection.Ascending;
                    }
                }
                return (SortDirection)ViewState["dirState"];
            }
            set
            {
                ViewState["dirState"] = value;
            }
        }

        /// <summary>
        /// Sort column kept in ViewState, defaulting to "EMP.t_emno". BindTechnicianFilterStatus
        /// puts the value into the sort expression text sent to the service.
        /// </summary>
        public string SortingColumnName
        {
            get
            {
                if (ViewState["Column"] == null)
                {
                    ViewState["Column"] = "EMP.t_emno";
                }
                return ViewState["Column"].ToString();
            }
            set { ViewState["Column"] = value; }
        }

        /// <summary>
        /// Runs on every request. A confirm postback goes straight to ClockOutConfirm; any other
        /// request wires paging, restores checkbox state on postback, and binds all lists on first
        /// load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string eventArg;
            // With no logged-in user the page redirects to the forms login page without ending the
            // response, so the return is what stops the rest of the load.
            if (Authentication.CurrentUser == null)
            {
                string redirectUrl = FormsAuthentication.LoginUrl;
                Response.Redirect(redirectUrl, false);
                return;
            }
            ((SiteMaster)Master).ShowButtons();

            // Labels are localized on every request, including the confirm postback.
            ApplyCultureSpecificNames();

            // The postback argument is compared with "ClockOutConfirm", the same string
            // ClockOutTechnician passes to DisplayClockOutConfirmMessage.
            eventArg = Request[postEventArgumentID];

            // The confirm path skips the pager wiring and checkbox-state handling and only
            // finishes the clock-out.
            if (eventArg != null && eventArg != String.Empty && eventArg == "ClockOutConfirm")
            {
                this.ClockOutConfirm();
            }
            else
            {
                // A delegate set in code is not kept between requests, so the pager handler is
                // assigned again on each non-confirm request.
                ucPaging.PageIndexChanged = TechStatusGrid_PageIndexChanging;
                if (IsPostBack)
                {
                    string eventTarget = this.Page.Request.Params[postEventSourceID].ToString();
                    Control ctrl = GetPostBackControl(this.Page);
                    // Copies the posted service-center and foreman checkboxes into Session before
                    // any click handler binds the grid. The Reset button is left out because
                    // BtnReset_Click calls MaintainCheckBoxState(true) itself.
                    if (ctrl == null || ctrl.ID != "BtnReset")
                    { MaintainCheckBoxState(false); }
                }
                if (!IsPostBack)
                {
                    try
                    {
                        List<pribeVik.OrganisationManager.DataContracts.AccessRights> AccessRightList = pribeVik.UserAuthentication.Authentication.AccessRights;
                        bool IsDisplay = false;
                        try
                        {
                            // FirstOrDefault gives null when the user has no techclockout entry,
                            // so reading Authorize throws. The empty catch then leaves IsDisplay
                            // false, which also happens when the list itself is null.
                            IsDisplay = (AccessRightList.Where(t => t.MenuCode.ToLower() == "techclockout")).FirstOrDefault().Authorize;
                        }
                        catch (Exception)
                        {
                        }

                        if (IsDisplay)
                        {
                            // Grid column 0 is shown only when the user holds the techclockout
                            // right.
                            TechStatusGrid.Columns[0].Visible = true;
                        }
                        else
                        {
                            TechStatusGrid.Columns[0].Visible = false;
                        }

                        // The service-center selection defaults to the user's own service center
                        // when Session holds none.
                        if ((Session["selectedTechStatusSC"] == null) || (Convert.ToString(Session["selectedTechStatusSC"]) == ""))
                        {
                            Session["selectedTechStatusSC"] = Authentication.CurrentUser.ServiceCenter;
                        }

                        // Order matters here. BindCompanies sets the selected company and builds
                        // the service-center list, BindForeman uses that company, and
                        // BindTechnicianFilterStatus reads the Session selection set above.
                        SetDefaultFilterParameters();
                        BindCompanies();
                        BindForeman();
                        BindTechnicianFilterStatus();
                        // Asks the browser script to re-check the boxes for the Session service
                        // centers. Apostrophes are removed and the text is JavaScript-encoded
                        // before it is put inside the quoted argument.
                        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ResetCheckboxState", "MaintainCheckboxState('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedTechStatusSC"]).Replace("'", "")) + "');", true);
                    }
                    catch
                    {
                        // Aborts the employee client on any first-load failure, then rethrows.
                        this.ServiceAbort("EmployeeService");
                        throw;
                    }
                }
            }
            ((SiteMaster)Master).setStopEndBreak = Convert.ToBoolean(pribeVik.UserAuthentication.Authentication.CurrentSettings.ShowStopButton);
            ((SiteMaster)Master).ShowButtons();
        }
        /// <summary>
        /// Unfiltered binding used by RefreshPage and by the GridView's own paging event. It
        /// queries the current user's company, service center and time zone. Because selectedkey is
        /// fixed to "All", the foreman test always passes, so the only row dropped is the current
        /// user's own.
        /// </summary>
        private void BindTechnicianStatus()
        {
            try
            {
                ServiceOpen("EmployeeService");
                statusarray = proxyEmployee.GetTechnicianStatus(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                                                                pribeVik.UserAuthentication.Authentication.CurrentUser.Company, 
                                                                pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter,
                                                                pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeTimeZone,
                                                                pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo,
                                                                pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang);
                ServiceClose("EmployeeService");
                if (statusarray != null)
                {
                    // The foreman list is rebuilt only when this runs on a first load.
                    if (!IsPostBack)
                    {
                        BindForeman();
                    }
                    string selectedkey = "All";
                    IEnumerable<pribeVik.OrganisationManager.DataContracts.TechnicianStatus> statuslist = statusarray.Where(status => status.EmployeeNo != pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo &&
                                                                                                      ((status.Foreman == selectedkey || selectedkey == "All")));

                    TechStatusGrid.DataSource = statuslist.ToList();
                    TechStatusGrid.DataBind();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sets the page title and filter captions from the localization store.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            this.Page.Header.Title = I18NResources.GetContMappByKey("_TechnicianStatus_");
            lblCompany.Text = I18NResources.GetContMappByKey("_Company_");
            lblServiceCenter.Text = I18NResources.GetContMappByKey("_ServiceCenter_");
            lblSelectSC.Text = I18NResources.GetContMappByKey("SelectServiceCenters");
            lblEmployee.Text = I18NResources.GetContMappByKey("_Employee1_");
            lblForeman.Text = I18NResources.GetContMappByKey("_Foreman_");
            lblSelectForeman.Text = I18NResources.GetContMappByKey("_SelectForeman_");
            lblServiceOrder.Text = I18NResources.GetContMappByKey("_ServiceOrder_");
            lblStatus.Text = I18NResources.GetContMappByKey("_Status_");
            BtnSubmit.Text = I18NResources.GetContMappByKey("_lblSubmit_");
            BtnSubmit.ToolTip = I18NResources.GetContMappByKey("_lblSubmit_");
            BtnReset.Text = I18NResources.GetContMappByKey("Reset");
            BtnReset.ToolTip = I18NResources.GetContMappByKey("Reset");

            // Hidden fields that pass the localized clock-out confirm text and alert caption to
            // client script.
            hdnClockOutConfirmMsg.Value = I18NResources.GetContMappByKey("_ClockoutConfirm_");
            hdnClockOutAlert.Value = I18NResources.GetContMappByKey("_ClockOut_");
        }

        /// <summary>
        /// Called only for the header row. Each label is found by ID and cast, so a header template
        /// without one of these IDs causes a NullReferenceException.
        /// </summary>
        private void ApplyGridCultureSpecificNames(GridViewRowEventArgs e)
        {
            ((Label)e.Row.FindControl("lblEmployeeNoHdr")).Text = I18NResources.GetContMappByKey("_EmployeeNo_");
            ((Label)e.Row.FindControl("lblEmployeeNameHdr")).Text = I18NResources.GetContMappByKey("_EmployeeName_");
            ((Label)e.Row.FindControl("lblClockInTimeHdr")).Text = I18NResources.GetContMappByKey("_ClockInTime_");
            ((Label)e.Row.FindControl("lblSONumberHdr")).Text = I18NResources.GetContMappByKey("_SONumber_");
            ((Label)e.Row.FindControl("lblSOSNumberHdr")).Text = I18NResources.GetContMappByKey("_SegmentNo_");
            ((Label)e.Row.FindControl("lblTaskCodeHdr")).Text = I18NResources.GetContMappByKey("_TaskCode_");
            ((Label)e.Row.FindControl("lblTaskDecriptionHdr")).Text = I18NResources.GetContMappByKey("_TaskDescription_");
            ((Label)e.Row.FindControl("lblTaskStartHdr")).Text = I18NResources.GetContMappByKey("_TaskStart_");
            ((Label)e.Row.FindControl("lblStatusHdr")).Text = I18NResources.GetContMappByKey("_Status_");
            ((Label)e.Row.FindControl("lblForemanHdr")).Text = I18NResources.GetContMappByKey("_Foreman_");
            ((Label)e.Row.FindControl("lblClockOutHdr")).Text = I18NResources.GetContMappByKey("_ClockOut_");
            ((Label)e.Row.FindControl("lblSCHdr")).Text = I18NResources.GetContMappByKey("_ServiceCenter_");
        }
        /// <summary>
        /// First step of a clock-out. It blocks inside an auto meal break window, then asks the
        /// service-order service for the employee's started task. With no started task it clocks
        /// out at once; with a task it either shows an order-error message and clocks out, or asks
        /// the browser to confirm. Exception messages are matched by substring to choose the
        /// response.
        /// </summary>
        private void ClockOutTechnician(pribeVik.OrganisationManager.DataContracts.Employee clockOutEmp, string SC)
        {
            try
            {
                // ValidateAutoMealBreak returns false only inside the break window. In that case a
                // warning is shown and nothing is clocked out.
                if (!ValidateAutoMealBreak(clockOutEmp))
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("MainScreen.btn_clockout_Click.AutoMealBreakmsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("MainScreen.btn_clockout_Click.ClockInhdr").Replace("'", "\\'") + "');</script>", false);
                    return;
                }
                ServiceOpen("ServiceOrderService");
                pribeVik.ServiceTechManager.DataContracts.SegmentTask StartedSegmentTask;
                // Uses the company from the dropdown and the service center taken from the
                // button's argument.
                StartedSegmentTask = proxyServiceOrder.GetStartedSegmentTask("accesstoken",clockOutEmp, lstCompany.SelectedValue, SC, false,false);
                ServiceClose("ServiceOrderService");

                if (StartedSegmentTask != null)
                {
                    // A non-empty Errormessage on the started task's order makes the code refresh
                    // the cached order, clock out without confirmation, and alert with
                    // CostedorCancelledMsg. The order number and status replace the
                    // <%SERVICE_ORDER%> and <%EXTEND_STATUS%> tokens in that message.
                    if (!string.IsNullOrEmpty(StartedSegmentTask.ServiceOrder.Errormessage))
                    {
                        UpdateOrders(StartedSegmentTask.ServiceOrder);
                        ClockOut(clockOutEmp, SC);
                        StringBuilder sb = new StringBuilder();
                        sb.Append(I18NResources.GetContMappByKey("CostedorCancelledMsg"));
                        sb.Replace("<%SERVICE_ORDER%>", StartedSegmentTask.ServiceOrder.ServiceOrderNo.ToString());
                        sb.Replace("<%EXTEND_STATUS%>", StartedSegmentTask.ServiceOrder.ServiceOrderStatus.ToString());
                        ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + sb.ToString() + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    }
                    else if (StartedSegmentTask.Task != null && StartedSegmentTask.Task.SegmentID == "-2")
                    {
                        // A started task with SegmentID "-2" gets the active-meal-task text in the
                        // confirm dialog. The clock-out itself waits for the ClockOutConfirm
                        // postback.
                        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Confirm", "<script>DisplayClockOutConfirmMessage('" + I18NResources.GetContMappByKey("MainScreen.btn_ClockOut_Click.ActiveMealTaskMessage").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("_ActiveTask_") + "','ClockOutConfirm');</script>", false);
                    }
                    else
                    {
                        // Any other started task gets the stop-current-task text. ClockOutConfirm
                        // later reads the employee, service center and company that
                        // btnClockOut_Click put in Session.
                        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Confirm", "<script>DisplayClockOutConfirmMessage('" + I18NResources.GetContMappByKey("MainScreen.btn_ClockOut_Click.StopCurrentTaskMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("_ActiveTask_") + "','ClockOutConfirm');</script>", false);
                    }
                }
                else
                {
                    // No started task, so the clock-out happens at once. The page is reloaded only
                    // when the request URL contains ManageLabor.aspx.
                    ClockOut(clockOutEmp, SC);
                    if (Request.Url.ToString().Contains("ManageLabor.aspx"))
                    {
                        Response.Redirect(Request.Url.ToString(), false);
                    }
                }

            }
            catch (Exception ex)
            {
                // Runs before the message checks, so it runs on every failure, including the ones
                // shown as alerts.
                this.ServiceAbort("ServiceOrderService,AuthenticationService");
                // GenericBDEError shows an ERP connection warning; AUTHORIZATIONFAILED redirects
                // to login and ends the response; CancelledStatusError shows a cancelled-order
                // warning; any other exception is rethrown.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string redirectUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(redirectUrl, true);
                }
                else if (ex.Message.Contains("CancelledStatusError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_CancelledStatusOrderMsg_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    return;
                }
                else
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Second step of a clock-out, run on the confirm postback. Travel in progress is ended, or
        /// a follow-up popup is opened for travel in miles. Otherwise the started task is ended, or
        /// the labor popup is opened when labor data must be sent. The technician is clocked out
        /// only when no popup took over and the task could be ended.
        /// </summary>
        private void ClockOutConfirm()
        {
            try
            {
                // These Session values come from btnClockOut_Click. DeleteAccessToken clears them
                // after a successful clock-out.
                pribeVik.OrganisationManager.DataContracts.Employee clockOutEmployee = (pribeVik.OrganisationManager.DataContracts.Employee)Session["TechStatusClockOutEmp"];
                string SC = Convert.ToString(Session["TechStatusClockOutSC"]);
                string Company = Convert.ToString(Session["TechStatusClockOutCompany"]);
                pribeVik.ServiceTechManager.DataContracts.SegmentTask StartedSegmentTask = proxyServiceOrder.GetStartedSegmentTask("accesstoken", clockOutEmployee, Company, SC, false,false);
                // Starts as a non-null empty task, so only a null return from EndActiveTask can
                // make result null further down.
                pribeVik.ServiceTechManager.DataContracts.SegmentTask result = new pribeVik.ServiceTechManager.DataContracts.SegmentTask();
                if (StartedSegmentTask != null)
                {
                    
                    if (StartedSegmentTask != null && StartedSegmentTask.ServiceOrder.IsTravelStarted)
                    {

                        ServiceOpen("SettingsService");
                        pribeVik.ServiceTechManager.DataContracts.TravelDetails objTravelDetails = proxySettings.GetTravelDetails("accesstoken", Company, clockOutEmployee.ERPDataLang, clockOutEmployee.EmployeeNo);
                        ServiceClose("SettingsService");
                        // Travel in miles needs more input. The client TravelEnd popup is started,
                        // the task is kept in Session["TravelClockOut"], and the method returns
                        // without clocking out.
                        if (objTravelDetails.IsTravelinMiles)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "TravelEnd('true');", true);
                            Session["TravelClockOut"] = StartedSegmentTask;
                            return;
                        }
                        pribeVik.ServiceTechManager.DataContracts.ServiceOrder endtravelorder = null;
                        string Mwonumber = string.Empty;
                        string Mwsegnumber = string.Empty;
                        // With monthly work orders for hours, travel is closed against the entry
                        // whose ServiceCenterName matches the employee's. A later match overwrites
                        // an earlier one, and with no match the two numbers stay empty strings.
                        if (((SiteMaster)Master).MWOforHours)
                        {
                            foreach (pribeVik.ServiceTechManager.DataContracts.MWOforHours item in objTravelDetails.MonthlyWOHours)
                            {
                                if (item.ServiceCenterName == clockOutEmployee.ServiceCenterName)
                                {
                                    Mwonumber = item.MWONo;
                                    Mwsegnumber = item.MWOSeg;
                                }
                            }
                            // Fixed estimated start and end times are passed. Convert.ToDateTime
                            // parses them with the current culture, so the day and month order
                            // follows that culture.
                            DateTime estimatedstarttime = Convert.ToDateTime("01/02/1970 05:30:00");
                            DateTime estimatedendtime = Convert.ToDateTime("01/02/1970 07:30:00");
                            ServiceOpen("ServiceOrderService");
                            endtravelorder = proxyServiceOrder.GetServiceOrder("accesstoken", clockOutEmployee, Mwonumber, Mwsegnumber, estimatedstarttime, estimatedendtime, Company, SC, false, false, Authentication.CurrentUser.EmployeeNo);
                            ServiceClose("ServiceOrderService");
                        }
                        else
                        {
                            endtravelorder = proxyServiceOrder.GetServiceOrder("accesstoken", clockOutEmployee,
                                                                    StartedSegmentTask.ServiceOrder.ServiceOrderNo,
                                                                    StartedSegmentTask.ServiceOrder.ServiceOrderSegmentNo,
                                                                    StartedSegmentTask.ServiceOrder.estimatedstarttime,
                                                                    StartedSegmentTask.ServiceOrder.estimatedendtime, Company,
                                                                    SC, false, false, Authentication.CurrentUser.EmployeeNo);
                        }
                        ServiceOpen("ServiceOrderService");
                        // The send-for-approval flag is the inverse of the company's
                        // SendForApproval setting. The browser's local time from
                        // hdnMstLocalTimeVal is converted to UTC and passed along, and after
                        // ending travel the technician is clocked out.
                        proxyServiceOrder.EndTravel("accesstoken", clockOutEmployee, endtravelorder, endtravelorder.ServiceCenter, endtravelorder.Company,
                                                              Authentication.CurrentUserIPAddress + " " + this.GetType().Name,
                                                              Authentication.CurrentUserIPAddress,
                                                              !Authentication.CurrentCompanyParameters(endtravelorder.Company).SendForApproval,
                                                              0, 0,false,false, Authentication.CurrentUser.EmployeeName,
                                                              DateTime.Parse(hdnMstLocalTimeVal.Value).ToUniversalTime());
                        ServiceClose("ServiceOrderService");
                        this.ClockOut(clockOutEmployee, SC);
                        return;
                    }
                    else
                    {
                        // SegmentID stays 0 when there is no task. Convert.ToInt32 throws on a
                        // non-numeric SegmentID.
                        int SegmentID = 0;
                        if (StartedSegmentTask.Task != null)
                        {
                            SegmentID = Convert.ToInt32(StartedSegmentTask.Task.SegmentID);
                        }

                        // Same costed or cancelled order alert as in ClockOutTechnician. result
                        // stays the empty task here, so the check at 406 still clocks the
                        // technician out.
                        if (!string.IsNullOrEmpty(StartedSegmentTask.ServiceOrder.Errormessage))
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(I18NResources.GetContMappByKey("CostedorCancelledMsg"));
                            sb.Replace("<%SERVICE_ORDER%>", StartedSegmentTask.ServiceOrder.ServiceOrderNo.ToString());
                            sb.Replace("<%EXTEND_STATUS%>", StartedSegmentTask.ServiceOrder.ServiceOrderStatus.ToString());
                            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + sb.ToString() + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        }
                        else
                        {
                            // For SegmentID -1 or a positive value, when labor data must be sent,
                            // the old labor Session keys are cleared and the labor popup is
                            // opened. The task is kept in Session["LaborClockOut"], and the method
                            // returns before any clock-out.
                            if (SegmentID == -1 || SegmentID > 0)
                            {
                                if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                                {
                                    Session["AddLaborWithDetails"] = null;
                                    Session["EditLabor"] = null;
                                    Session["TaskLBR"] = null;
                                    Session["SegmentLBR"] = null;
                                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "LaborDetailsPopup('true');", true);
                                    Session["LaborClockOut"] = StartedSegmentTask;
                                    return;
                                }
                            }

                            // Returns null when the task may not be stopped from this service
                            // center. That skips the ClockOut call below.
                            result = this.EndActiveTask(StartedSegmentTask, SC, clockOutEmployee);
                        }

                    }
                }
                // On the work-orders page, the end time and time spent from the service are copied
                // onto the started task. The host page's public ShowLastActivity is then invoked
                // by reflection with that task.
                if ((Request.Url.ToString().ToLower().Contains("workorders.aspx")) && result != null)
                {
                    StartedSegmentTask.Task.TaskEnd = result.Task.TaskEnd;
                    StartedSegmentTask.Task.TimeSpent = result.Task.TimeSpent;
                    ContentPlaceHolder objMaster = (ContentPlaceHolder)this.FindControl("MainContent");
                    MethodInfo method = objMaster.Page.GetType().GetMethod("ShowLastActivity");
                    object[] parametersArray = new object[] { StartedSegmentTask.Task };
                    method.Invoke(objMaster.Page, parametersArray);
                }
                // The condition reduces to "no started task, or result is not null". For example,
                // EndActiveTask refusing gives result null, and no clock-out happens.
                if ((StartedSegmentTask == null) || (!(StartedSegmentTask == null) && (result != null)))
                {
                    ClockOut(clockOutEmployee, SC);
                }
                // Redirect with the default endResponse of true, so the rest of the request is
                // stopped after the reload is sent.
                if (Request.Url.ToString().ToLower().Contains("managelabor.aspx"))
                {
                    Response.Redirect(Request.Url.ToString());
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true when auto meal break is off. When it is on, returns false while
        /// Authentication.CurrentTime lies inside the break window, ends included. With a
        /// 12:00–12:30 window, 12:15 and 12:30 give false and 12:31 gives true.
        /// </summary>
        private bool ValidateAutoMealBreak(pribeVik.OrganisationManager.DataContracts.Employee clockOutEmp)
        {
            bool isValid = false;
            try
            {
                if (clockOutEmp.AutoMealBreakEnabled)
                {
                    if ((Authentication.CurrentTime >= clockOutEmp.AutoMealBreakStartTime) && (Authentication.CurrentTime <= clockOutEmp.AutoMealBreakEndTime))
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {

                throw;
            }
            return isValid;
        }

        /// <summary>
        /// Pushes a changed order back to whoever holds the order list. On the work-orders page,
        /// the page's public UpdateOrders and UpdateWorkFlowButton are invoked by reflection.
        /// Elsewhere, the matching entry in the session-cached order array is replaced.
        /// </summary>
        private void UpdateOrders(pribeVik.ServiceTechManager.DataContracts.ServiceOrder updatedorder)
        {
            try
            {
                if (Request.Url.ToString().ToLower().Contains("workorders.aspx"))
                {
                    ContentPlaceHolder objMaster = (ContentPlaceHolder)this.FindControl("MainContent");
                    object objType = objMaster.Page.GetType();
                    MethodInfo method = ((Type)objType).GetMethod("UpdateOrders");
                    object[] parametersArray = new object[] { updatedorder };
                    method.Invoke(objMaster.Page, parametersArray);
                    MethodInfo method1 = ((Type)objType).GetMethod("UpdateWorkFlowButton");
                    parametersArray = null;
                    method1.Invoke(objMaster.Page, parametersArray);
                }
                else
                {
                    Orders = (pribeVik.ServiceTechManager.DataContracts.ServiceOrder[])CacheManager.GetSession(((SiteMaster)Master).cacheKey);
                    if (Orders != null)
                    {
                        // An order matches on order number, segment number, assigned flag and
                        // service center together.
                        IEnumerable<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> result = Orders.Where(orders => orders.ServiceOrderNo == updatedorder.ServiceOrderNo
                                                                   && orders.ServiceOrderSegmentNo == updatedorder.ServiceOrderSegmentNo
                                                                   && orders.IsAssignedOrder == updatedorder.IsAssignedOrder
                                                                   && orders.ServiceCenter == updatedorder.ServiceCenter);

                        if (result.Count() > 0)
                        {
                            // Replaces the first match in place, then stores the array again under
                            // the same key by removing it and setting it. With no match the cache
                            // is left as it was.
                            int orderIndex = Array.IndexOf(Orders, result.ElementAt(0));
                            Orders[orderIndex] = updatedorder;
                            CacheManager.RemoveSession(((SiteMaster)Master).cacheKey);
                            CacheManager.SetSession(((SiteMaster)Master).cacheKey, Orders);
                        }
                    }

                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Clocks the employee out through the authentication service. It uses the browser's local
        /// time converted to UTC, the dropdown company, and that company's meal idle service
        /// center, trimmed. It then removes the employee's token and sessions and rebinds the
        /// filtered grid so the row shows the new status.
        /// </summary>
        private void ClockOut(pribeVik.OrganisationManager.DataContracts.Employee clockOutEmployee, string SC)
        {
            try
            {
                DateTime CurrentLocalTimeUTC = DateTime.Parse(hdnMstLocalTimeVal.Value).ToUniversalTime();
                ServiceOpen("AuthenticationService");
                proxyAuthentication.ClockOut("accesstoken",this.GetType().Name, clockOutEmployee, lstCompany.SelectedValue, SC, Authentication.CurrentUserIPAddress, Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).MealIdleServiceCenter.Trim(), Authentication.CurrentUser.EmployeeName, CurrentLocalTimeUTC);
                ServiceClose("AuthenticationService");
                DeleteAccessToken(clockOutEmployee);
                BindTechnicianFilterStatus();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes the clocked-out employee's access token and logs that employee out of "Web". If
        /// Azure AD is in use and the employee is the current user, it also signs this browser out
        /// of OpenIdConnect and cookie authentication. It finally clears the clock-out Session
        /// keys. Any exception is swallowed, and in that case the keys after the failing step stay
        /// set.
        /// </summary>
        public void DeleteAccessToken(pribeVik.OrganisationManager.DataContracts.Employee clockOutEmployee)
        {
            try
            {
                ServiceOpen("EmployeeService");
                proxyEmployee.DeleteAccessTokenTechStatusClockOut(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, clockOutEmployee.EmployeeNo, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                ServiceClose("EmployeeService");
                if (clockOutEmployee != null)
                {
                    ServiceOpen("AuthenticationService");
                    proxyAuthentication.Logout(clockOutEmployee.EmployeeNo, clockOutEmployee.Company, clockOutEmployee.ServiceCenter, "Web");
                    ServiceClose("AuthenticationService");
                }
                // The sign-out happens only when the ADCheck setting equals "azuread" and the
                // clocked-out employee is the logged-in user.
                if (pribeVik.Settings.Settings.ADUserDetails.ADCheck == "azuread" && clockOutEmployee.EmployeeNo == pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo)
                {
                    HttpContext.Current.Response.AppendHeader("Access-Control-Allow-Origin", "*");
                    HttpContext.Current.Response.AppendHeader("Access-Control-Allow-Methods", "Get");
                    HttpContext.Current.Response.AppendHeader("Access-Control-Allow-Headers", "Content-Type");
                    HttpContext.Current.GetOwinContext().Authentication.SignOut("OpenIdConnect", CookieAuthenticationDefaults.AuthenticationType);
                }
                Session["TechStatusClockOutEmp"] = null;
                Session["TechStatusClockOutSC"] = null;
                Session["TechStatusClockOutCompany"] = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ends the started work for a clock-out and returns the service's result, or null when it
        /// is refused. Stopping is allowed when the company lets work from other service centers be
        /// started, or when the task's starting service center equals SC, or when the task is the
        /// lunch segment.
        /// </summary>
        private pribeVik.ServiceTechManager.DataContracts.SegmentTask EndActiveTask(pribeVik.ServiceTechManager.DataContracts.SegmentTask StartedSegmentTask, string SC, pribeVik.OrganisationManager.DataContracts.Employee clockOutEmp)
        {
            try
            {
                DateTime CurrentLocalTimeUTC = DateTime.Parse(hdnMstLocalTimeVal.Value).ToUniversalTime();
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceorder = StartedSegmentTask.ServiceOrder;
                pribeVik.ServiceTechManager.DataContracts.Task tasks = StartedSegmentTask.Task;
                pribeVik.ServiceTechManager.DataContracts.SegmentTask result = null;
                // Service centers are compared after Trim, so "SC1 " and "SC1" count as equal. The
                // starting service center comes from the task when there is one, otherwise from
                // the order.
                if ((Authentication.CurrentCompanyParameters(serviceorder.Company).AllowStartOtherServiceCenterOrder)
                    || (!Authentication.CurrentCompanyParameters(serviceorder.Company).AllowStartOtherServiceCenterOrder && ((((tasks == null) ? serviceorder.TaskStartedServiceCenter : StartedSegmentTask.Task.TaskStartedServiceCenter).Trim() == SC.Trim()) || ((tasks != null) && (tasks.SegmentID.Trim() == pribeVik.UserAuthentication.Authentication.CurrentSettings.LunchSegmentID.Trim())))))
                {
                    // With no task, or a task in the general segment, the whole segment is ended;
                    // any other task is ended on its own. SegmentID is trimmed here but
                    // GeneralSegmentID is not.
                    if ((tasks == null) || tasks.SegmentID.Trim() == pribeVik.UserAuthentication.Authentication.CurrentSettings.GeneralSegmentID)
                    {
                        result = proxyServiceOrder.EndSegment("accesstoken",
                            clockOutEmp, serviceorder, serviceorder.TaskStartedServiceCenter.Trim(), serviceorder.Company,
                            this.GetType().Name, Authentication.CurrentUserIPAddress, true, false, false, Authentication.CurrentUser.EmployeeName, CurrentLocalTimeUTC, null);
                        ServiceClose("ServiceOrderService");
                    }
                    else
                    {
                        ServiceOpen("ServiceOrderService");
                        result = proxyServiceOrder.EndTask("accesstoken",
                            clockOutEmp, tasks, serviceorder, serviceorder.TaskStartedServiceCenter,
                            serviceorder.Company, this.GetType().Name,
                             Authentication.CurrentUserIPAddress, true, false, false, Authentication.CurrentUser.EmployeeName, CurrentLocalTimeUTC, null);
                        ServiceClose("ServiceOrderService");
                    }
                    // The returned order replaces the cached one, so the work-orders page or the
                    // order cache shows the ended task.
                    UpdateOrders(result.ServiceOrder);
                }
                else
                {
                    ServiceOpen("SettingsService");
                    // Refused stop: an alert is shown, and result stays null so the caller does
                    // not clock out.
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Error", "<script>jAlert('" + I18NResources.GetContMappByKey("MainScreen.EndActivetask.CannotStopMessage") + "','" + I18NResources.GetContMappByKey("MainScreen.EndActivetask.CannotStopHeader") + "');</script>", false);
                    ServiceClose("SettingsService");
                }
                return result;
            }
            catch (Exception)
            {
                ServiceAbort("ServiceOrderService,SettingsService");
                throw;
            }
        }

        /// <summary>
        /// Finds the control that caused the postback. It first looks up the control named in the
        /// event-source field. Failing that, it scans the form keys for the first Button or
        /// ImageButton, and returns null when there is none.
        /// </summary>
        public static Control GetPostBackControl(Page page)
        {
            Control control = null;
            string ctrlName = page.Request.Params[postEventSourceID];
            if (ctrlName != null && ctrlName != String.Empty)
            { control = page.FindControl(ctrlName); }
            else
            {
                string ctrlStr = String.Empty;
                Control c = null;
                foreach (string ctl in page.Request.Form)
                {
                    // An image button posts its click position as "name.x" and "name.y", so the
                    // two-character suffix is removed before the control lookup.
                    if (ctl.EndsWith(".x") || ctl.EndsWith(".y"))
                    {
                        ctrlStr = ctl.Substring(0, ctl.Length - 2);
                        c = page.FindControl(ctrlStr);
                    }
                    else
                    {
                        c = page.FindControl(ctl);
                    }
                    if (c is Button || c is ImageButton)
                    {
                        control = c;
                        break;
                    }
                }
            }
            return control;
        }

        /// <summary>
        /// Formats each grid row as it binds. It sets the empty-data text, hides or shows the
        /// clock-out button, makes the row clickable, reformats the time labels, and localizes the
        /// header.
        /// </summary>
        protected void TechStatusGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType.Equals(DataControlRowType.EmptyDataRow))
                {
                    Label lblNoData = e.Row.FindControl("lblNoData") as Label;
                    if (lblNoData != null)
                    {
                        lblNoData.Text = I18NResources.GetContMappByKey("_NoDataForTimeCard_");
                    }
                }
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    string status = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "Status"));
                    Button btnclockout = (Button)e.Row.FindControl("btnClockOut");
                    // The clock-out button is hidden when the status is empty or "not clocked in",
                    // compared without regard to case or surrounding spaces.
                    if ((status.ToLower().Trim()) == "" || (status.ToLower().Trim() == "not clocked in"))
                    {
                        btnclockout.Visible = false;
                    }
                    else
                    {
                        btnclockout.Visible = true;
                    }
                    btnclockout.Text = I18NResources.GetContMappByKey("_ClockOut_");
                    // A click anywhere on the row posts the grid's "Select$" command with the row
                    // index.
                    e.Row.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(TechStatusGrid, "Select$" + e.Row.RowIndex.ToString());
                    Label clockInTime = (Label)e.Row.FindControl("lblClockInTime");
                    Label TaskStart = (Label)e.Row.FindControl("lblTaskStart");
                    string sessionDF = "";
                    // The date format is kept in Session after the first lookup. The static
                    // CommonFunctions formats are set from it on every data row.
                    if (System.Web.HttpContext.Current.Session["SavedDateFormat"] != null && System.Convert.ToString(System.Web.HttpContext.Current.Session["SavedDateFormat"]) != "")
                        sessionDF = System.Web.HttpContext.Current.Session["SavedDateFormat"].ToString();

                    else
                    {
                        sessionDF = CommonFunctions.getDateFormat();
                        System.Web.HttpContext.Current.Session["SavedDateFormat"] = sessionDF;
                    }
                    CommonFunctions.DateFormat = sessionDF;
                    // With date format "dd/MM/yyyy", the 12-hour pattern is "dd/MM/yyyy hh:mm tt"
                    // and the 24-hour pattern is "dd/MM/yyyy HH:mm".
                    CommonFunctions.TwelveHr = sessionDF + " " + "hh:mm tt";
                    CommonFunctions.TwentyFourHr = sessionDF + " " + "HH:mm";
                    // The label texts are parsed with the current culture and written back in the
                    // chosen pattern. CultureID 4 formats 12-hour times with the "ja" culture;
                    // every other culture uses the current one.
                    if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                    {
                        if (TaskStart.Text != "")
                        {
                            string timeTaskStart = string.Empty;
                            if (Authentication.CurrentUser.CultureID == 4)
                            {
                                timeTaskStart = Convert.ToDateTime(TaskStart.Text).ToString(CommonFunctions.TwelveHr, new System.Globalization.CultureInfo("ja"));
                            }
                            else
                            {
                                timeTaskStart = Convert.ToDateTime(TaskStart.Text).ToString(CommonFunctions.TwelveHr);
                            }
                            ((Label)e.Row.FindControl("lblTaskStart")).Text = timeTaskStart;
                        }
                        if (clockInTime.Text != "")
                        {
                            string timeClockInTime = string.Empty;
                            if (Authentication.CurrentUser.CultureID == 4)
                            {
                                timeClockInTime = Convert.ToDateTime(clockInTime.Text).ToString(CommonFunctions.TwelveHr, new System.Globalization.CultureInfo("ja"));
                            }
                            else
                            {
                                timeClockInTime = Convert.ToDateTime(clockInTime.Text).ToString(CommonFunctions.TwelveHr);
                            }
                            ((Label)e.Row.FindControl("lblClockInTime")).Text = timeClockInTime;
                        }
                    }
                    else
                    {
                        if (TaskStart.Text != "")
                        {
                            string timeClockInTime = Convert.ToDateTime(TaskStart.Text).ToString(CommonFunctions.TwentyFourHr);
                            ((Label)e.Row.FindControl("lblTaskStart")).Text = timeClockInTime;
                        }
                        if (clockInTime.Text != "")
                        {
                            string timeClockInTime = Convert.ToDateTime(clockInTime.Text).ToString(CommonFunctions.TwentyFourHr);
                            ((Label)e.Row.FindControl("lblClockInTime")).Text = timeClockInTime;
                        }
                    }
                }
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    ApplyGridCultureSpecificNames(e);
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// The GridView's built-in paging event. It clears the selection and rebinds through the
        /// unfiltered BindTechnicianStatus.
        /// </summary>
        protected void TechStatusGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                TechStatusGrid.SelectedIndex = -1;
                TechStatusGrid.PageIndex = e.NewPageIndex;
                BindTechnicianStatus();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The button's CommandArgument holds "serviceCenter|employeeNo"; any other number of parts
        /// is ignored. For example, "SC01 | 1234" gives clockedSC "SC01" and empNo "1234".
        /// </summary>
        protected void btnClockOut_Click(object sender, EventArgs e)
        {
            try
            {
                string textvalue = ((Button)sender).CommandArgument;
                string[] argsClockOut = textvalue.Split('|');
                if (argsClockOut != null)
                {
                    if (argsClockOut.Length == 2)
                    {

                        string clockedSC = argsClockOut[0].Trim();
                        string empNo = argsClockOut[1].Trim();
                        ServiceOpen("EmployeeService");
                        pribeVik.OrganisationManager.DataContracts.Employee employee = proxyEmployee.GetEmployeeByEmployeeCode(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, empNo, lstCompany.SelectedValue, clockedSC, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("EmployeeService");
                        // Kept in Session so that ClockOutConfirm can finish the same clock-out on
                        // the confirm postback.
                        Session["TechStatusClockOutEmp"] = employee;
                        Session["TechStatusClockOutSC"] = clockedSC;
                        Session["TechStatusClockOutCompany"] = lstCompany.SelectedValue;
                        this.ClockOutTechnician(employee, clockedSC);

                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Refresh rebinds through the unfiltered BindTechnicianStatus, not the filtered query.
        /// </summary>
        public override void RefreshPage()
        {
            try
            {
                this.BindTechnicianStatus();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Binds the configured companies and selects the one from the "Company" query string, or
        /// the user's own company when it is absent. It then builds the service-center checkboxes
        /// for that company.
        /// </summary>
        private void BindCompanies()
        {
            try
            {
                ServiceOpen("SettingsService");
                string[] companies = proxySettings.GetConfiguredCompanies();
                ServiceClose("SettingsService");
                lstCompany.DataSource = companies;
                lstCompany.DataBind();
                lstCompany.SelectedValue = Request.QueryString["Company"] == null && Request.QueryString["Company"] == null
                ? Authentication.CurrentUser.Company : Request.QueryString["Company"].ToString();
                BindActiveServiceCenter();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the foreman checkbox list as HTML: an "All" box, then one box per foreman, with
        /// the foreman code as id and value. When no foremen come back, the previous markup is left
        /// in place.
        /// </summary>
        private void BindForeman()
        {
            try
            {
                string company = lstCompany.SelectedValue;
                ServiceOpen("EmployeeService");
                foremans = proxyEmployee.GetAllForeman(company, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang);
                ServiceClose("EmployeeService");
                StringBuilder foremanloadcheckbox = new StringBuilder();
                if (foremans != null && foremans.Count() > 0)
                {
                    foremanloadcheckbox.Append("<li id=checkAllForemanMulti><label><input type=checkbox name=chkForemanMutliAll value=All onchange=ChkAllMultiForeman(this)>  All<span></span></label></li>");
                    foreach (pribeVik.OrganisationManager.DataContracts.Employee obj in foremans)
                    {
                        foremanloadcheckbox.Append("<li><label><input type=checkbox onchange=ChkSingleForeman(this) name=techViewForeman  id=" + Convert.ToString(obj.EmployeeForeman) + " value=" + Convert.ToString(obj.EmployeeForeman) + "> " + obj.EmployeeForemanName + " (" + Convert.ToString(obj.EmployeeForeman) + ")</label></li>");
                    }

                    filterbyForemanid.InnerHtml = foremanloadcheckbox.ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the service-center checkbox list in the same way, with the service-center code as
        /// id and value. When the list is empty, the markup is not replaced.
        /// </summary>
        private void BindActiveServiceCenter()
        {
            try
            {
                StringBuilder SCloadcheckbox = new StringBuilder();
                if (serviceCenters.Count > 0)
                {
                    SCloadcheckbox.Append("<li id=checkAllSCMulti><label><input type=checkbox onchange=ChkAllMulti(this) name=chkcenterMultiAll value=All> All<span></span></label></li>");
                    foreach (pribeVik.ServiceTechManager.DataContracts.ServiceCenter obj in serviceCenters)
                    {
                        SCloadcheckbox.Append("<li><label><input type=checkbox  name=techViewSC onchange=ChkSingle(this) id=" + Convert.ToString(obj.ServiceCenterCode) + " value=" + Convert.ToString(obj.ServiceCenterCode) + "> " + obj.ServiceCenterName + "</label></li>");
                    }
                    filterbyservicecenterid.InnerHtml = SCloadcheckbox.ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        //reset parameters to default 
        public void SetDefaultFilterParameters()
        {
            // These hidden "false" values mean "not all service centers" and "not all foremen".
            // BindTechnicianFilterStatus and ValidateForm read them with Convert.ToBoolean, so
            // they must stay "true" or "false".
            divFilter.Attributes.Add("disabled", "false");
            hdnViewAllSC.Value = "false";
            divForemanFilter.Attributes.Add("disabled", "false");
            hdnViewForeman.Value = "false";
            hdnEmpId.Value = "";
            hdnEmployee.Value = "";
            txtEmployee.Value = "";
            txtServiceOrder.Text = "";
            // Selects the first status entry.
            ddlStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// Saves the service-center and foreman selections to Session and registers client scripts
        /// that re-check those boxes. Without reset, posted checkbox values win over Session; a
        /// reset selects the user's own service center and no foreman. Any exception is swallowed.
        /// </summary>
        public void MaintainCheckBoxState(bool isReset)
        {
            try
            {
                string selectedSC = "";
                string selectedForeman = "";
                if ((Session["selectedTechStatusSC"] == null) || (Convert.ToString(Session["selectedTechStatusSC"]) == ""))
                {
                    Session["selectedTechStatusSC"] = Authentication.CurrentUser.ServiceCenter;

                }
                if (!isReset)
                {

                    if (Request.Form["techViewSC"] != null)
                    {
                        // When several boxes share a name, ASP.NET joins their posted values with
                        // commas, so "SC1,SC2" arrives as a single string.
                        selectedSC = Request.Form["techViewSC"];
                    }
                    else
                    {
                        if ((Session["selectedTechStatusSC"] != null) && (Convert.ToString(Session["selectedTechStatusSC"]) != ""))
                        {
                            selectedSC = Session["selectedTechStatusSC"].ToString();
                        }
                    }
                    if (Request.Form["techViewForeman"] != null)
                    {
                        selectedForeman = Request.Form["techViewForeman"];
                    }
                    else if ((Session["selectedTechStatusForeman"] != null) && (Convert.ToString(Session["selectedTechStatusForeman"]) != ""))
                    {
                        selectedForeman = Session["selectedTechStatusForeman"].ToString();
                    }
                }
                else
                {
                    selectedSC = Authentication.CurrentUser.ServiceCenter;
                    Session["selectedTechStatusSC"] = selectedSC;
                    selectedForeman = "";
                    Session["selectedTechStatusForeman"] = selectedForeman;
                }
                // Writing again after both branches keeps Session equal to what was chosen above.
                Session["selectedTechStatusSC"] = selectedSC;
                Session["selectedTechStatusForeman"] = selectedForeman;
                // Apostrophes are removed before JavaScript encoding, as in Page_Load.
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "MaintainCheckboxState", "MaintainCheckboxState('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedTechStatusSC"]).Replace("'", "")) + "');", true);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "MaintainCheckboxStateForeman", "MaintainCheckboxStateForeman('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedTechStatusForeman"]).Replace("'", "")) + "');", true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On a company change, the company's settings are loaded into Authentication. The cached
        /// service centers and both Session selections are dropped, and the foreman and
        /// service-center lists are rebuilt. The grid is not rebound until Submit.
        /// </summary>
        protected void lstCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ServiceOpen("SettingsService");
            CompanyParameters spc = proxySettings.GetCompanySettings(lstCompany.SelectedValue);
            Authentication.SetCurrentCompanyParameters(lstCompany.SelectedValue, spc);
            hdnEmpId.Value = "";
            this.ServiceClose("SettingsService");
            Session["ALTechStatusServiceCenters"] = null;
            Session["selectedTechStatusForeman"] = null;
            Session["selectedTechStatusSC"] = null;
            BindForeman();
            BindActiveServiceCenter();
        }

        /// <summary>
        /// Page method for the employee search box. It creates a throwaway page instance only to
        /// use its employee client, and sends the search text lowercased and trimmed.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static pribeVik.OrganisationManager.DataContracts.Employee[] GetTechnician(string searchText, string company)
        {
            pribeVik.OrganisationManager.DataContracts.Employee[] proxyemp = null;
            try
            {
                TechnicianStatus objEmpStatus = new TechnicianStatus();
                objEmpStatus.ServiceOpen("EmployeeService");
                proxyemp = objEmpStatus.proxyEmployee.GetAllTechician(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, company, "", pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo.Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.RoleName, searchText.ToLower().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang);
                objEmpStatus.ServiceClose("EmployeeService");
            }
            catch
            {
                throw;
            }
            return proxyemp;
        }
        /// <summary>
        /// Each service name is matched by substring, so a comma-separated list opens several
        /// clients. The authentication, settings and employee clients are recreated each time and
        /// opened explicitly. The service-order client is only recreated when Closed and is not
        /// opened here.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new AuthenticationClient();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    proxyAuthentication.Open();
                }

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsClient();
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }

                if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxySettings.Open();
                }

                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new EmployeeClient();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("EmployeeService");
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == System.ServiceModel.CommunicationState.Closed)
                {
                    proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                }

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Closes each named client that exists and is not already Closed. Any exception raised
        /// while closing is rethrown.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                
                if (servicesname.Contains("EmployeeService"))
                {
                    if (proxyEmployee != null)
                    {
                        if (proxyEmployee.State != System.ServiceModel.CommunicationState.Closed)
                        {
                            proxyEmployee.Close();
                        }
                    }
                }
                if (servicesname.Contains("SettingsService"))
                {
                    if (proxySettings != null && proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        proxySettings.Close();
                    }
                }
                if (servicesname.Contains("AuthenticationService"))
                {
                    if (proxyAuthentication != null && proxyAuthentication.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        proxyAuthentication.Close();
                    }
                }
                if (servicesname.Contains("ServiceOrderService"))
                {
                    if (proxyServiceOrder != null && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        proxyServiceOrder.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Aborts the employee client when the list contains EmployeeService; the other names in
        /// the list are not acted on in this method.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("EmployeeService"))
                {
                    if (proxyEmployee != null)
                    {
                        proxyEmployee.Abort();
                    }
                }
                
              
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Validates the selection, moves the pager back to page 1, and binds the filtered grid.
        /// Session selections are cleared only after binding. Page_Load refills them from the
        /// posted checkboxes on the next postback.
        /// </summary>
        protected void BtnSubmit_Click(object sender, EventArgs e)
        {
            try
            {

                if (!ValidateForm())
                    return;

                ucPaging.ResetPaging();
                ucPaging.CurrentPage = 1;
                BindTechnicianFilterStatus();
                Session["selectedTechStatusForeman"] = null;
                Session["selectedTechStatusSC"] = null;

                if (txtEmployee.Value.ToLower().Trim() == "")
                {
                    hdnEmpId.Value = "";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unless all service centers are chosen, Session must hold at least one selected service
        /// center; otherwise a warning is shown and false is returned. Convert.ToString turns a
        /// null Session value into an empty string.
        /// </summary>
        private bool ValidateForm()
        {
            bool result = true;
            string selectedSCs = System.Convert.ToString(Session["selectedTechStatusSC"]);
            if (!System.Convert.ToBoolean(hdnViewAllSC.Value))
            {
                if (selectedSCs == null || System.Convert.ToString(selectedSCs).Length == 0)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("ApproveLabor_ServiceCenterValidation").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_InformationHdr_").Replace("'", "\\'") + "');</script>", false);
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the filtered status query and binds the grid and pager. Selected service centers
        /// and foremen become quoted, comma-separated lists with apostrophes doubled. Session
        /// "SC1,O'K" becomes "'SC1','O''K'", while "All" or an empty foreman list is passed
        /// unchanged.
        /// </summary>
        public void BindTechnicianFilterStatus()
        {
            try
            {
                // Keeps the pager's page size equal to the grid's.
                ucPaging.PageSize = TechStatusGrid.PageSize;

                string empId = "";
                string selectedSCs = "";
                string selectedForemans = "";
                // An employee id held in hdnEmpId wins over the typed text.
                if (hdnEmpId != null && hdnEmpId.Value != "")
                {
                    empId = hdnEmpId.Value;
                }
                else
                {
                    if (txtEmployee.Value.Trim() != "")
                        empId = txtEmployee.Value.Trim();
                }
                if (System.Convert.ToBoolean(hdnViewAllSC.Value))
                {
                    selectedSCs = "All";
                }
                else
                {
                    selectedSCs = System.Convert.ToString(Session["selectedTechStatusSC"]);
                }
                if (selectedSCs != "All")
                {
                    string[] scs = selectedSCs.Split(',');
                    StringBuilder scBuilder = new StringBuilder();
                    for (int i = 0; i < scs.Count(); i++)
                    {
                        string tempsc = "'" + scs[i].ToString().Replace("'", "''") + "',";
                        scBuilder.Append(tempsc);
                    }
                    selectedSCs = scBuilder.ToString().TrimEnd(',');
                }
                selectedForemans = "";
                if (System.Convert.ToBoolean(hdnViewForeman.Value))
                {
                    selectedForemans = "All";
                }
                else
                {
                    selectedForemans = System.Convert.ToString(Session["selectedTechStatusForeman"]);
                }

                if (selectedForemans != null && selectedForemans != "" && selectedForemans != "All")
                {
                    string[] foremans = selectedForemans.Split(',');
                    StringBuilder foremanBuilder = new StringBuilder();
                    for (int i = 0; i < foremans.Count(); i++)
                    {
                        string tempForeman = "'" + foremans[i].ToString().Replace("'", "''") + "',";
                        foremanBuilder.Append(tempForeman);
                    }
                    selectedForemans = foremanBuilder.ToString().TrimEnd(',');
                }
                string orderStatus = ddlStatus.SelectedValue.ToString();
                // Sorting by ServiceOrderNo descending gives "ServiceOrderNo DESC,
                // ServiceOrderSegmentNo DESC".
                string sortExpression = this.SortingColumnName + " " + ((this.dir == SortDirection.Ascending ? "ASC" : "DESC"));
                if (sortExpression.Contains("ServiceOrderNo"))
                {
                    sortExpression = sortExpression + ", ServiceOrderSegmentNo DESC";
                }
                string serviceOrder = "";
                if (!string.IsNullOrEmpty(txtServiceOrder.Text.Trim()))
                {
                    // Apostrophes are removed from the order number before it is sent.
                    serviceOrder = txtServiceOrder.Text.Replace("'","").Trim();
                }
                ServiceOpen("EmployeeService");
                // An empty service-center string sends the user's own company and quoted service
                // center instead of the dropdown company.
                if (string.IsNullOrEmpty(selectedSCs))
                {
                    statusarray = proxyEmployee.GetTechnicianFilterStatus(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser.Company,
                                                                    "'" + pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter + "'",
                                                                    pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeTimeZone,
                                                                    pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo,
                                                                    pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang,
                                                                    empId, selectedForemans, serviceOrder, orderStatus, TechStatusGrid.PageIndex, TechStatusGrid.PageSize, sortExpression);
                }
                else
                {
                    statusarray = proxyEmployee.GetTechnicianFilterStatus(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, lstCompany.SelectedValue, selectedSCs,
                                                                    pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeTimeZone,
                                                                    pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo,
                                                                    pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang,
                                                                    empId, selectedForemans, serviceOrder, orderStatus, TechStatusGrid.PageIndex, TechStatusGrid.PageSize, sortExpression);
                }
                ServiceClose("EmployeeService");
                if (statusarray != null)
                {

                    if (statusarray != null && statusarray.Length > 0)
                    {
                        // The first row's TotalRecords is used as the total row count across all
                        // pages.
                        ucPaging.TotalCount = statusarray[0].TotalRecords;
                    }
                    else
                    {
                        ucPaging.TotalCount = 0;
                    }

                    TechStatusGrid.DataSource = statusarray.ToList<pribeVik.OrganisationManager.DataContracts.TechnicianStatus>();
                    TechStatusGrid.DataBind();
                }
                else
                {
                    ucPaging.TotalCount = 0;
                    TechStatusGrid.DataSource = null;
                    TechStatusGrid.DataBind();
                }
            }
            catch (Exception Ex)
            {
                // AUTHORIZATIONFAILED sends the user to login and ends the response; any other
                // error is rethrown.
                if (Ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string redirectUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(redirectUrl, true);
                }
                else
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// Handler for the custom pager, which is wired in Page_Load. The pager counts pages from 1
        /// and the grid from 0, so NewPageIndex 3 sets PageIndex 2.
        /// </summary>
        protected void TechStatusGrid_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            try
            {
                int iCurPage = (sender as GridPagingControl).CurrentPage;
                ucPaging.CurrentPage = iCurPage;
                int iSection = (sender as GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = iSection;
                TechStatusGrid.PageIndex = e.NewPageIndex - 1;

                BindTechnicianFilterStatus();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Clicking the current sort column flips the direction, and clicking another column starts
        /// it Ascending. For example, EMP.t_emno Ascending clicked again becomes Descending. Once
        /// set, the direction no longer uses the ServiceOrderNo default in dir.
        /// </summary>
        protected void TechStatusGrid_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                if (this.SortingColumnName.ToString().CompareTo(e.SortExpression) == 0)
                {
                    if (this.dir == SortDirection.Ascending)
                    {
                        this.dir = SortDirection.Descending;
                    }
                    else
                    {
                        this.dir = SortDirection.Ascending;
                    }
                }
                else
                {
                    this.dir = SortDirection.Ascending;
                }

                this.SortingColumnName = e.SortExpression;
                this.BindTechnicianFilterStatus();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Restores the user's company and rebuilds its lists, resets the filter fields, and puts
        /// the user's own service center back in Session. It then runs Submit, which validates and
        /// binds with that selection.
        /// </summary>
        protected void BtnReset_Click(object sender, EventArgs e)
        {
            lstCompany.SelectedValue = Authentication.CurrentUser.Company;
            lstCompany_SelectedIndexChanged(sender, e);
            SetDefaultFilterParameters();
            Session["ALTechStatusServiceCenters"] = null;
            Session["selectedTechStatusForeman"] = null;
            Session["selectedTechStatusSC"] = null;
            MaintainCheckBoxState(true);
            BtnSubmit_Click(sender, e);
        }
    }
}

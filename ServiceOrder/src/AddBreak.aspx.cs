/*
 * Backs a popup page that adds or edits a break inside a shift. On the first request, Page_Load
 * reads the company, service center and shift ID from the query string. It loads the shift into
 * session, either directly or from the extended shift list when MaintainExtendShift is on, and in
 * edit mode it prefills the form from the query string. btnSave_Click validates the duration, name
 * and times, moves the times of an overnight shift to the next day, checks the break fits inside
 * the shift, saves it through the break service and asks the parent window to close. ServiceOpen,
 * ServiceClose and ServiceAbort manage the WCF clients by service name.
 */
using pribeVik.UserAuthentication;
using pribeVik.OrganisationManager.DataContracts;
using ServiceOrder.UserControls;
using System;
using System.Web.Services;
using System.Data;
using ServiceOrder.SettingsService;
using ServiceOrder.ShiftService;
using ServiceOrder.BreakService;
using ServiceOrder.EmployeeService;
using System.Web.UI.WebControls;
using System.Linq;
using ServiceOrder.AuthenticationService;
using System.Web;
using System.Web.UI;
using System.Text.RegularExpressions;

namespace ServiceOrder
{
    public partial class AddBreak : ParentPage
    {
        /// <summary>
        /// WCF client proxies held per page instance, so each request builds its own; ServiceOpen
        /// creates them, and the finally blocks abort them.
        /// </summary>
        SettingsClient proxySettings;
        EmployeeClient proxyEmployee;
        AuthenticationClient proxyAuthentication;
        ShiftClient proxyShift;
        BreakClient proxyBreak;

        /// <summary>
        /// Kept in session because it is loaded only on the first request, while btnSave_Click
        /// reads it on the later postback; null means no shift was found or loaded.
        /// </summary>
        Shift selectedShift
        {
            get
            {
                return Session["selectedShift"] == null ? null : (Shift)Session["selectedShift"];
            }
            set
            {
                Session["selectedShift"] = value;
            }
        }

        

        /// <summary>
        /// Session-backed so the value from the first request's query string is still available
        /// when Save posts back; an unset key reads as an empty string.
        /// </summary>
        private string selectedServiceCenter
        {
            get
            {
                return Session["selectedServiceCenter"] == null ? "" : Session["selectedServiceCenter"].ToString();
            }
            set
            {
                Session["selectedServiceCenter"] = value;
            }
        }

        /// <summary>
        /// Same session pattern as selectedServiceCenter; passed to the extended shift and break
        /// calls and to the parent close script.
        /// </summary>
        private string selectedCompany
        {
            get
            {
                return Session["selectedCompany"] == null ? "" : Session["selectedCompany"].ToString();
            }
            set
            {
                Session["selectedCompany"] = value;
            }
        }
        #region EventHandling methods

        /// <summary>
        /// On every load, labels are localized; the query-string, shift and time-control setup runs
        /// only on the first request, and the finally block aborts the shift client even after the
        /// early return in edit mode.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before the IsPostBack check, so labels are reset on every request,
                // including the postback from Save.
                ApplyCultureSpecificNames();
                _ = Authentication.CurrentUser.CultureID;

                if (!IsPostBack)
                {
                    // Only non-empty values overwrite the session, so a request without company
                    // keeps the value stored by an earlier request.
                    if (Request.QueryString["company"] != null && Request.QueryString["company"].ToString() != String.Empty)
                    {
                        this.selectedCompany = Request.QueryString["company"].ToString();
                    }

                    if (Request.QueryString["servicecenter"] != null && Request.QueryString["servicecenter"].ToString() != String.Empty)
                    {
                        this.selectedServiceCenter = Request.QueryString["servicecenter"].ToString();
                    }
                    ucStartTime.DateVisible = false;
                    ucEndTime.DateVisible = false;
                    ucStartTime.TimeLabelVisible = true;
                    ucEndTime.TimeLabelVisible = true;
                    // Either control outside 12-hour mode switches both to the jap* properties;
                    // only when both are in 12-hour mode are SelectedTime values set.
                    if (ucStartTime.is12hr != true || ucEndTime.is12hr != true)
                    {
                        ucStartTime.japSelectedTime = Authentication.CurrentTime;
                        ucEndTime.japSelectedTime = Authentication.CurrentTime;
                    }
                    else
                    {
                        ucStartTime.SelectedTime = Authentication.CurrentTime;
                        ucEndTime.SelectedTime = Authentication.CurrentTime;
                    }
                    // A missing shiftId gives 0 through Convert.ToInt32(null); a non-numeric value
                    // throws FormatException.
                    int shiftID = Convert.ToInt32(Request.QueryString["shiftId"]);
                    

                    // The shift client must be opened before either lookup below and closed right
                    // after, because the rest of Page_Load does not use it.
                    this.ServiceOpen("ShiftService");
                    if ((Authentication.CurrentSettings.MaintainExtendShift) == true)
                    {
                        // Filters the whole extended shift list down to the requested ID; if
                        // nothing matches, selectedShift keeps whatever the session already held.
                        var shifts = proxyShift.GetShiftsFromExtend(Authentication.CurrentUser.AccessToken, selectedServiceCenter, Authentication.CurrentUser, selectedCompany).Where(record => record.ShiftID == shiftID);
                        if (shifts != null && shifts.FirstOrDefault() != null)
                        {
                            selectedShift = shifts.First();
                        }
                    }
                    else
                    {
                        selectedShift = proxyShift.GetShiftByID(Authentication.CurrentUser.AccessToken, shiftID, selectedServiceCenter, Authentication.CurrentUser);
                    }
                    this.ServiceClose("ShiftService");
                    
                    // Applied after the 12/24-hour branch above, so a "24 hr" display format
                    // forces both controls to 24-hour mode whatever they were before.
                    if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("24 hr"))
                    {
                        ucStartTime.is12hr = false;
                        ucEndTime.is12hr = false;
                        ucStartTime.japSelectedTime = Authentication.CurrentTime;
                        ucEndTime.japSelectedDateTime = Authentication.CurrentTime;
                    }
                    // Edit mode needs breakName, breaktype, duration, startTime and endTime in the
                    // query string, because each is trimmed directly.
                    if (Request.QueryString["type"] == "Edit")
                    {
                        // A shift ID of -1 shows the not-found alert and stops before any field is
                        // filled.
                        if (shiftID == -1)
                        {
                            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.Window_Load.BrkNtFoundMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.Window_Load.BrkNtFoundHdr") + "');", true);
                            return;
                        }
                        txtBreakName.Text = Request.QueryString["breakName"].Trim();
                        ddlBreakType.SelectedValue = Request.QueryString["breaktype"].Trim();
                        txtduration.Text = Request.QueryString["duration"].Trim();

                        lblHeader.Text = I18NResources.GetContMappByKey("_EditBreak_");

                        // The date part comes from today, and the query string supplies only the
                        // time; for example, a startTime of "13:30" becomes today at 13:30, parsed
                        // with the current culture.
                        DateTime startTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + Request.QueryString["startTime"]);
                        DateTime endTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + Request.QueryString["endTime"]);

                        if (ucStartTime.is12hr != true || ucEndTime.is12hr != true)
                        {
                            ucStartTime.japSelectedTime = startTime;
                            ucEndTime.japSelectedTime = endTime;

                        }

                        else
                        {
                            ucStartTime.SelectedTime = startTime;
                            ucEndTime.SelectedTime = endTime;
                        }

                        // Repeats the 24-hour override from the first-load block so the edited
                        // times, not the current time, end up in the controls.
                        if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("24 hr"))
                        {
                            ucStartTime.is12hr = false;
                            ucEndTime.is12hr = false;
                            ucStartTime.japSelectedTime = startTime;
                            ucEndTime.japSelectedDateTime = endTime;
                        }
                    }

                }
            }
            catch
            {
                throw;
            }
            finally
            {
                this.ServiceAbort("ShiftService");
            }
        }

        /// <summary>
        /// Validates in a fixed order: duration format, non-zero duration, empty duration, time
        /// validity, name, start, end, shift membership and duration fit. The first failure shows
        /// an alert and returns without saving.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Anchored to one or two digits, so "45" passes while "120", "-5" or "4.5" fail;
                // the highest duration the pattern allows is 99 minutes.
                Regex rx = new Regex("^[\\d]{1,2}?$");
                string extDurationValue = txtduration.Text;

                // Alerts built with their own script tags pass false to RegisterClientScriptBlock;
                // the ones without tags pass true so ASP.NET adds them.
                if (!string.IsNullOrEmpty(txtduration.Text) && !rx.IsMatch(extDurationValue))
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("MealBreakNumericDurationMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    txtduration.Text = "";
                    return;
                }

                // Only reached with one or two digits, so Convert.ToDecimal cannot fail; "0" and
                // "00" both count as zero.
                if (!string.IsNullOrEmpty(txtduration.Text) && rx.IsMatch(extDurationValue))
                    if (Convert.ToDecimal(txtduration.Text) == 0)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("MealBreakDurgreaterthanMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                        txtduration.Text = "";
                        return;
                    }

                // Catches empty or whitespace-only input, which the two checks above skip because
                // of their IsNullOrEmpty guard.
                if (txtduration.Text.Trim() == string.Empty)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("MealBreakEmptyDurationMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    return;
                }


                Break @break = new Break();

                // Mirrors Page_Load: the jap* validation and values are used unless both controls
                // are in 12-hour mode.
                if (ucStartTime.is12hr != true || ucEndTime.is12hr != true)
                {
                    if (ucStartTime.japisValidDateTime() == false || ucEndTime.japisValidDateTime() == false)
                    {
                        // Single quotes in the localized text are escaped so the message stays
                        // inside the JavaScript string literal.
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("DataTime_InvalidFormatMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("DataTime_InvalidFormatHdr").Replace("'", "\\'") + "');</script>", false);
                        return;
                    }
                    if (txtBreakName.Text.Trim() == string.Empty)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.EnterBrkNmMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.EnterBrkNmHdr") + "');", true);
                        return;
                    }

                    if (ucStartTime.japSelectedTime.HasValue == true)
                    {
                        @break.BreakStart = ucStartTime.japSelectedTime.Value;
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.StartTimeNtNullMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.StartTimeNtNullHdr") + "');", true);
                        return;
                    }

                    if (ucEndTime.japSelectedTime.HasValue == true)
                    {
                        @break.BreakEnd = ucEndTime.japSelectedTime.Value;
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.EndTimeNtNullMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.EndTimeNtNullHdr") + "');", true);
                        return;
                    }

                }
                else
                {
                    if (ucStartTime.isValidDateTime() == false || ucEndTime.isValidDateTime() == false)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("DataTime_InvalidFormatMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("DataTime_InvalidFormatHdr").Replace("'", "\\'") + "');</script>", false);
                        return;
                    }
                    if (txtBreakName.Text.Trim() == string.Empty)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.EnterBrkNmMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.EnterBrkNmHdr") + "');", true);
                        return;
                    }

                    if (ucStartTime.SelectedTime.HasValue == true)
                    {
                        @break.BreakStart = ucStartTime.SelectedTime.Value;
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.StartTimeNtNullMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.StartTimeNtNullHdr") + "');", true);
                        return;
                    }

                    if (ucEndTime.SelectedTime.HasValue == true)
                    {
                        @break.BreakEnd = ucEndTime.SelectedTime.Value;
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.EndTimeNtNullMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.EndTimeNtNullHdr") + "');", true);
                        return;
                    }
                }

                @break.BreakName = txtBreakName.Text.Trim();
                if (Request.QueryString["breakId"] != null) @break.BreakID = Convert.ToInt32(Request.QueryString["breakId"]);
                // A null shift means Page_Load found none for the ID, so the break is rejected
                // with the invalid-time alert.
                if (selectedShift == null)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidBreakTime", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.InvalidBreakTimeMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.InvalidBreakTimeHdr") + "');", true);
                    return;
                }
               
                // For a shift whose end date is later than its start date, any break time before
                // noon is moved one day forward. For example, with a shift from 22:00 to 06:00 the
                // next day, a 02:00 break start with the shift's start date becomes 02:00 on the
                // end date.
                if (selectedShift.ShiftStart.Date < selectedShift.ShiftEnd.Date)
                {
                    if (@break.BreakStart.Hour < 12)
                    {
                        @break.BreakStart= @break.BreakStart.AddDays(1);
                    }
                }
                if (selectedShift.ShiftStart.Date < selectedShift.ShiftEnd.Date)
                {
                    if (@break.BreakEnd.Hour <12)
                    {
                        @break.BreakEnd = @break.BreakEnd.AddDays(1);
                    }
                }
                // The break start and end must both lie within the shift, bounds included; a break
                // exactly at ShiftStart or ShiftEnd is accepted.
                if (@break.BreakStart < selectedShift.ShiftStart || @break.BreakStart > selectedShift.ShiftEnd || @break.BreakEnd < selectedShift.ShiftStart || @break.BreakEnd > selectedShift.ShiftEnd)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidBreakTime", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.InvalidBreakTimeMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageBreaks.btn_save_click.InvalidBreakTimeHdr") + "');", true);
                    return;
                }
                // The window length in whole minutes after any day shift; for example, 12:00 to
                // 12:30 gives 30, so an entered duration of 45 is rejected while 30 is allowed.
                TimeSpan ts = @break.BreakEnd - @break.BreakStart;
                int dur = (int)ts.TotalMinutes;

                if (Convert.ToInt32(txtduration.Text) > dur)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "InvalidBreakduration", "jAlert('" + I18NResources.GetContMappByKey("MealBreakDurationMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');", true);
                    return;
                }

                // Set before the service call, so it stays set even when the save below fails or
                // is refused.
                Session["TAB"] = "2";
                
                this.ServiceOpen("BreakService");
                // ServiceOpen has no BreakService branch, so the break client is created here when
                // it is null.
                if (proxyBreak == null)
                {
                    proxyBreak = new BreakClient();
                }
                // The extended path first asks the settings service for the task status; true lets
                // the save go ahead, and false shows the in-progress warning and returns without
                // saving.
                if ((Authentication.CurrentSettings.MaintainExtendShift) == true)
                {

                    ServiceOpen("SettingsService");
                    bool isTaskRunning = proxySettings.CheckTaskRunningStatus();
                    ServiceClose("SettingsService");
                    if (isTaskRunning == true)
                    {
                        // The extended path takes the shift ID from the query string, while the
                        // other path uses the ID of the shift loaded into session.
                        @break.ShiftID = Convert.ToInt32(Request.QueryString["shiftId"]);
                        @break.BreakTyp = Convert.ToInt32(ddlBreakType.SelectedItem.Value);
                        @break.BreakDuration = Convert.ToInt32(txtduration.Text);
                        proxyBreak.SaveBreakIneXtend(Authentication.CurrentUser.AccessToken, @break, Authentication.CurrentUser, selectedServiceCenter, selectedCompany);
                    }
                    else
                    {

                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("InProgressMsgForBreak") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                        return;
                    }
                }
                else
                {

                    @break.ShiftID = selectedShift.ShiftID;
                    @break.BreakTyp = Convert.ToInt32(ddlBreakType.SelectedItem.Value);
                    @break.BreakDuration = Convert.ToInt32(txtduration.Text);
                    proxyBreak.SaveBreak(Authentication.CurrentUser.AccessToken, @break, Authentication.CurrentUser);
                }
                this.ServiceClose("BreakService");
                // Runs only after a successful save; the session values are JavaScript-encoded
                // before they are passed to the parent window's closeLoadPath.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "ClosePopup", "parent.closeLoadPath('" + HttpUtility.JavaScriptStringEncode(selectedServiceCenter) + "','" + HttpUtility.JavaScriptStringEncode(selectedCompany) + "');", true);
            }
            catch (Exception er)
            {
                // A service error whose message is exactly RECORDWITHTIMEFRAMEEXISTS becomes a
                // duplicate-break warning; any other exception is rethrown after the finally block
                // runs.
                if (er.Message == "RECORDWITHTIMEFRAMEEXISTS")
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("BreakAllReadyExistMsg").Replace("'", "\\'")
                        + "' , '" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.AlreadyExistsHdr").Replace("'", "\\'") + "');</script>", false);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Runs on every exit, including validation returns, so the break client is aborted
                // whether or not it was opened or closed.
                this.ServiceAbort("BreakService");
            }
        }




        #endregion

        #region Private Methods

        /// <summary>
        /// Fills every visible label and button from the resource lookup. It relabels the first
        /// break-type item, so the dropdown must have at least one item. Users with culture ID 4
        /// get the break start and end captions instead of the generic time captions.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_AddBreak_");
            lblBreakNameHdr.Text = I18NResources.GetContMappByKey("_BreakName_");
            ucStartTime.TimeLabelText = I18NResources.GetContMappByKey("_StartTime_");
            ucEndTime.TimeLabelText = I18NResources.GetContMappByKey("_EndTime_");
            btnSave.Text = I18NResources.GetContMappByKey("_Save_");
            btnClose.Text = I18NResources.GetContMappByKey("_Close_");
            lblbreaktypename.Text = I18NResources.GetContMappByKey("_BreaKTypelbl_");
            ddlBreakType.Items[0].Text = I18NResources.GetContMappByKey("_PaidBreaklbl_");
            lblduration.Text = I18NResources.GetContMappByKey("_BreakDurlbl_");
            lblMinutes.Text = I18NResources.GetContMappByKey("_Minuteslbl_");
            if (Authentication.CurrentUser.CultureID == 4)
            {
                ucStartTime.TimeLabelText = I18NResources.GetContMappByKey("_BreakStart_");
                ucEndTime.TimeLabelText = I18NResources.GetContMappByKey("_BreakEnd_");
            }
        }

        /// <summary>
        /// The name is matched with Contains, so a string naming several services opens each of
        /// them. A matching client is always created anew, closed if it is faulted, and opened if
        /// it is not already open.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsClient();
                }
                if ((servicesname.Contains("SettingsService")) && (proxySettings.State == System.ServiceModel.CommunicationState.Faulted))
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxySettings.Open();
                }

                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new AuthenticationClient();
                }
                if ((servicesname.Contains("AuthenticationService")) && (proxyAuthentication.State == System.ServiceModel.CommunicationState.Faulted))
                {
                    ServiceClose("AuthenticationService");
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }

                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new EmployeeClient();
                }
                if ((servicesname.Contains("EmployeeService")) && (proxyEmployee.State == System.ServiceModel.CommunicationState.Faulted))
                {
                    ServiceClose("EmployeeService");
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }

                if (servicesname.Contains("ShiftService"))
                {
                    proxyShift = new ShiftClient();
                }
                if ((servicesname.Contains("ShiftService")) && (proxyShift.State == System.ServiceModel.CommunicationState.Faulted))
                {
                    ServiceClose("ShiftService");
                }
                if (servicesname.Contains("ShiftService") && proxyShift.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyShift.Open();
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates any missing settings, authentication, employee or shift client first, so the
        /// state checks below never meet null. It then closes each named client that is not already
        /// closed; the break client is not created here, so only a non-null one is closed.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (proxySettings == null)
                {
                    proxySettings = new SettingsClient();
                }
                if (proxyAuthentication == null)
                {
                    proxyAuthentication = new AuthenticationClient();
                }
                if (proxyEmployee == null)
                {
                    proxyEmployee = new EmployeeClient();
                }
                if (proxyShift == null)
                {
                    proxyShift = new ShiftClient();
                }
                if (servicesname.Contains("SettingsService") && proxySettings != null && (proxySettings.State != System.ServiceModel.CommunicationState.Closed))
                {
                    proxySettings.Close();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null && (proxyAuthentication.State != System.ServiceModel.CommunicationState.Closed))
                {
                    proxyAuthentication.Close();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null && (proxyEmployee.State != System.ServiceModel.CommunicationState.Closed))
                {
                    proxyEmployee.Close();
                }
                if (servicesname.Contains("ShiftService") && proxyShift != null && (proxyShift.State != System.ServiceModel.CommunicationState.Closed))
                {
                    proxyShift.Close();
                }
                if (servicesname.Contains("BreakService") && proxyBreak != null && (proxyBreak.State != System.ServiceModel.CommunicationState.Closed))
                {
                    proxyBreak.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Aborts each named client that exists; the finally blocks call it so a client left open
        /// by an early return or an exception is still torn down.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                
                if (servicesname.Contains("SettingsService") && proxySettings != null)
                proxySettings.Abort();
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null)
                    proxyAuthentication.Abort();
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null)
                    proxyEmployee.Abort();
                if (servicesname.Contains("ShiftService") && proxyShift != null)
                    proxyShift.Abort();
                if (servicesname.Contains("BreakService") && proxyBreak != null)
                    proxyBreak.Abort();

            }
            catch
            {
                throw;
            }
        }

        #endregion

    }
}

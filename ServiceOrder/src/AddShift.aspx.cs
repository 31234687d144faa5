/*
 * Code-behind for a popup page that adds or edits one work shift for a service center and company
 * held in session. Page_Load runs only on the first request and branches on the "type" query
 * value. In add mode it lists the master shift names that the center does not have yet. In other
 * modes it shows the shift and times passed in the query string. btnSave_Click checks the two time
 * pickers, builds a Shift, rolls an overnight end time into the next day and saves through the
 * shift service. It then asks the parent window to close the popup. Every service call is wrapped
 * in ServiceOpen("ShiftService") and ServiceClose("ShiftService"), which share the proxy fields.
 */
using System;
using pribeVik.UserAuthentication;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Button = System.Web.UI.WebControls.Button;
using CheckBoxList = System.Web.UI.WebControls.CheckBoxList;
using DropDownList = System.Web.UI.WebControls.DropDownList;
using pribeVik.OrganisationManager.DataContracts;
using System.ServiceModel;
using CISServices = ServiceOrder.SettingsService;
using CISEmployeeServices = ServiceOrder.EmployeeService;
using CISAuthenticationServices = ServiceOrder.AuthenticationService;
using CISShiftServices = ServiceOrder.ShiftService;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace ServiceOrder
{
    public partial class AddShift : ParentPage
    {
        /// <summary>
        /// WCF client proxies stay null until ServiceOpen or ServiceClose creates them; each is
        /// created again on every ServiceOpen call that names its service.
        /// </summary>
        CISServices.SettingsClient proxySettings = null;
        CISEmployeeServices.EmployeeClient proxyEmployee = null;
        CISAuthenticationServices.AuthenticationClient proxyAuthentication = null;
        CISShiftServices.ShiftClient proxyShift = null;
        /// <summary>
        /// Session-backed service center; reads as an empty string when no value has been stored,
        /// so callers never see null.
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
        /// Session-backed company, with the same empty-string default as selectedServiceCenter; it
        /// is passed only to the extend variants of the shift service.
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

        /// <summary>
        /// Shifts already defined for the service center, fetched only in add mode on the first
        /// request; in add mode btnSave_Click reads it for its duplicate-name check.
        /// </summary>
        public Shift[] allShifts;
        /// <summary>
        /// Names taken from allShifts, used to subtract existing shifts from the master list.
        /// </summary>
        List<string> shifts;

        /// <summary>
        /// All setup happens on the first request only; a postback keeps the dropdown and pickers
        /// as the browser sent them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                string culture = pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID.ToString();
                if (!IsPostBack)
                {
                    ApplyCultureSpecificNames();
                    // Company and service center are copied to session only when the query value
                    // is present and non-empty, so an earlier session value survives a missing
                    // parameter.
                    if (Request.QueryString["company"] != null && Request.QueryString["company"].ToString() != string.Empty)
                    {
                        selectedCompany = Request.QueryString["company"];
                    }
                    if (Request.QueryString["servicecenter"] != null && Request.QueryString["servicecenter"].ToString() != string.Empty)
                    {
                        selectedServiceCenter = Request.QueryString["servicecenter"];
                    }
                    ucStartTime.DateVisible = false;
                    ucEndTime.DateVisible = false;
                    ucStartTime.TimeLabelVisible = true;
                    ucEndTime.TimeLabelVisible = true;
                    // The picker mode decides where the current time goes: japSelectedTime in
                    // 24-hour mode, SelectedTime in 12-hour mode.
                    if ((!ucStartTime.is12hr || !ucEndTime.is12hr))
                    {
                        ucStartTime.japSelectedTime = Authentication.CurrentTime;
                        ucEndTime.japSelectedTime = Authentication.CurrentTime;
                    }
                    else
                    {
                        ucStartTime.SelectedTime = Authentication.CurrentTime;
                        ucEndTime.SelectedTime = Authentication.CurrentTime;
                    }
                    // The shift proxy must be open before the GetMasterShifts and GetShifts calls
                    // below; it is closed at the end of the add branch.
                    ServiceOpen("ShiftService");



                    if (Request.QueryString["type"] == "Add")
                    {
                        string[] masterShifts = proxyShift.GetMasterShifts(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo);

                        // The display format setting decides the final picker mode: a format
                        // containing "12 hr" keeps 12-hour input, and any other format forces both
                        // pickers to 24-hour and loads japSelectedTime.
                        if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                        {
                            ucStartTime.SelectedTime = Authentication.CurrentTime;
                            ucEndTime.SelectedTime = Authentication.CurrentTime;
                        }
                        else
                        {
                            ucStartTime.is12hr = false;
                            ucEndTime.is12hr = false;
                            ucStartTime.japSelectedTime = Authentication.CurrentTime;
                            ucEndTime.japSelectedTime = Authentication.CurrentTime;
                        }     
                        // With MaintainExtendShift on, existing shifts come from the extend
                        // variant, which also takes the company.
                        if (Authentication.CurrentSettings.MaintainExtendShift)
                        {
                            allShifts = proxyShift.GetShiftsFromExtend(Authentication.CurrentUser.AccessToken,
                                selectedServiceCenter, Authentication.CurrentUser, selectedCompany);
                        }
                        else
                        {
                            allShifts = proxyShift.GetShifts(Authentication.CurrentUser.AccessToken, selectedServiceCenter,
                                Authentication.CurrentUser);
                        }
                       
                        ServiceClose("ShiftService");
                        var shiftsRemaining = new List<string>();
                        // Offers only master names not yet used, e.g. master {Day, Night, Late}
                        // minus existing {Day} leaves {Night, Late}; Except also drops duplicate
                        // names.
                        if (allShifts != null)
                        {
                            shifts = allShifts.Select(s => s.ShiftName).ToList();
                            shiftsRemaining = masterShifts.Except(shifts).ToList();
                        }
                        else
                        {
                            shiftsRemaining = masterShifts.ToList();
                        }
                        
                        // With no names left, nothing can be added, so a client script shows the
                        // "shift added" message and closes the popup instead of filling the
                        // dropdown.
                        if (shiftsRemaining.Count == 0)
                        {
                            ScriptManager.RegisterClientScriptBlock(this, GetType(), "Javascript", "CloseAddShiftPopup('" + I18NResources.GetContMappByKey("Admin_ManageShift.Window_Load.ShiftAddedMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageShift.Window_Load.ShiftAddedHdr") + "');", true);
                        }
                        else
                        {
                            lblHeader.Text = I18NResources.GetContMappByKey("_AddShift_");
                            ddlShift.DataSource = shiftsRemaining;
                            ddlShift.DataBind();
                        }

                    }
                    else
                    {
                        // Edit path: the dropdown holds only the shift name from the query string
                        // and is locked, so the name cannot change.
                        ddlShift.Items.Clear();
                        ddlShift.Items.Add(Request.QueryString["shift"]);
                        ddlShift.Enabled = false;
                        // A shiftId of -1 shows a not-found alert, but the page still goes on to
                        // load the header and times.
                        if (Convert.ToInt32(Request.QueryString["shiftId"]) == -1)
                        {
                            ScriptManager.RegisterClientScriptBlock(this, GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageShift.Window_Load.ShiftNtFoundMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageShift.Window_Load.ShiftNtFoundHdr") + "');", true);
                        }

                        lblHeader.Text = I18NResources.GetContMappByKey("_EditShift_");
                        // The query time is joined to today's short date and parsed in the current
                        // culture, e.g. "22:00" becomes today at 22:00; only the time of day is
                        // used later.
                        DateTime startTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + ' ' + Request.QueryString["startTime"]);
                        DateTime endTime = Convert.ToDateTime(DateTime.Now.ToShortDateString() + ' ' + Request.QueryString["endTime"]);
                        if ((!ucStartTime.is12hr || !ucEndTime.is12hr))
                        {
                            ucStartTime.japSelectedTime = startTime;
                            ucEndTime.japSelectedTime = endTime;
                        }
                        else
                        {                         
                            ucStartTime.SelectedTime = startTime;
                            ucEndTime.SelectedTime = endTime;
                        }
                        // As in add mode, the display format setting is applied last and decides
                        // which property holds the times.
                        if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                        {
                            ucStartTime.SelectedTime = startTime;
                            ucEndTime.SelectedTime = endTime;
                        }
                        else
                        {
                            ucStartTime.is12hr = false;
                            ucEndTime.is12hr = false;
                            ucStartTime.japSelectedTime = startTime;
                            ucEndTime.japSelectedTime = endTime;
                        }                                              
                    }
                }
            }
            catch
            {
                // Rethrows the original exception unchanged, so errors reach the normal ASP.NET
                // handling.
                throw;
            }

        }

        /// <summary>
        /// Validates the pickers, builds the Shift and saves it. Each failed check registers an
        /// alert and returns before any service call.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The constructor receives the session service center; ShiftName and
                // ServiceCentername are filled in later, after validation.
                Shift shift = new Shift(selectedServiceCenter);
                // Validation uses the 24-hour API (japisValidDateTime, japSelectedTime) if either
                // picker is not in 12-hour mode, otherwise the 12-hour API.
                if ((!ucStartTime.is12hr || !ucEndTime.is12hr))
                {

                    if (!ucStartTime.japisValidDateTime() || !ucEndTime.japisValidDateTime())
                    {
                        // This alert passes false for addScriptTags, so it writes its own script
                        // tags and escapes apostrophes in the resource texts.
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("DataTime_InvalidFormatMsg").Replace("'", @"\'") + "' , '" + I18NResources.GetContMappByKey("DataTime_InvalidFormatHdr").Replace("'", @"\'") + "');</script>", false);
                        return;
                    }
                    if (ucStartTime.japSelectedTime != null)
                    {
                        shift.ShiftStart = ucStartTime.japSelectedTime.Value;

                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_update_click.StartTimeNtNullMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_update_click.StartTimeNtNullHdr") + "');", true);
                        return;
                    }
                    if (ucEndTime.japSelectedTime != null)
                    {
                        shift.ShiftEnd = ucEndTime.japSelectedTime.Value;
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_update_click.EndTimeNtNullMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_update_click.EndTimeNtNullHdr") + "');", true);
                        return;
                    }
                }
                else
                {
                    // 12-hour branch: the same three checks as above, but on isValidDateTime and
                    // SelectedTime.
                    if (!ucStartTime.isValidDateTime() || !ucEndTime.isValidDateTime())
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("DataTime_InvalidFormatMsg").Replace("'", @"\'") + "' , '" + I18NResources.GetContMappByKey("DataTime_InvalidFormatHdr").Replace("'", @"\'") + "');</script>", false);
                        return;
                    }
                    if (ucStartTime.SelectedTime != null)
                    {
                        shift.ShiftStart = ucStartTime.SelectedTime.Value;

                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_update_click.StartTimeNtNullMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_update_click.StartTimeNtNullHdr") + "');", true);
                        return;
                    }
                    if (ucEndTime.SelectedTime != null)
                    {
                        shift.ShiftEnd = ucEndTime.SelectedTime.Value;
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_update_click.EndTimeNtNullMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_update_click.EndTimeNtNullHdr") + "');", true);
                        return;
                    }
                }

                // In add mode with loaded shifts, a name already present among them stops the save
                // with a "shift present" alert.
                if (Request.QueryString["type"] == "Add" && allShifts != null)
                {
                    var shiftst = (from shifts in allShifts where shifts.ShiftName == ddlShift.Text select shifts).Count();
                    if (shiftst > 0)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "InvalidFile", "jAlert('" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_save_click.ShiftPresentMsg") + "','" + I18NResources.GetContMappByKey("Admin_ManageShift.btn_save_click.ShiftPresentHdr") + "');", true);
                        return;
                    }
                }
                // The pickers are compared by time of day on the same date. If the start is not
                // before the end, the shift crosses midnight and its end moves one day forward.
                // E.g. 22:00 to 06:00 ends at 06:00 the next day, and equal times such as 08:00 to
                // 08:00 give a 24-hour shift.
                if (!ucStartTime.is12hr || !ucEndTime.is12hr)
                {
                    if (Convert.ToDateTime(Authentication.CurrentTime.ToShortDateString() + ' ' + (Convert.ToDateTime(ucStartTime.japSelectedTime.Value)).TimeOfDay.ToString()) >= Convert.ToDateTime(Authentication.CurrentTime.ToShortDateString() + ' ' + Convert.ToDateTime(ucEndTime.japSelectedTime.Value).TimeOfDay.ToString()))
                    {
                        shift.ShiftEnd = shift.ShiftEnd.AddDays(1);
                    }
                }
                else
                {
                    if (Convert.ToDateTime(Authentication.CurrentTime.ToShortDateString() + ' ' + (Convert.ToDateTime(ucStartTime.SelectedTime.Value)).TimeOfDay.ToString()) >= Convert.ToDateTime(Authentication.CurrentTime.ToShortDateString() + ' ' + Convert.ToDateTime(ucEndTime.SelectedTime.Value).TimeOfDay.ToString()))
                    {
                        shift.ShiftEnd = shift.ShiftEnd.AddDays(1);
                    }
                }

                // The ID is taken only when the query string has one; otherwise ShiftID keeps
                // whatever the Shift constructor set.
                if (Request.QueryString["shiftId"] != null)
                {
                    shift.ShiftID = Convert.ToInt32(Request.QueryString["shiftId"]);
                }
                // The name is trimmed dropdown text: the chosen master name in add mode, or the
                // locked query name in edit mode.
                shift.ShiftName = ddlShift.Text.Trim();
                shift.ServiceCentername = selectedServiceCenter;
                ServiceOpen("ShiftService");
                // The same MaintainExtendShift setting that chose the read source chooses the save
                // target, so reads and saves use the same store.
                if (Convert.ToBoolean(Authentication.CurrentSettings.MaintainExtendShift))
                {
                    proxyShift.SaveShiftInExtend(Authentication.CurrentUser.AccessToken, shift, Authentication.CurrentUser, selectedServiceCenter, selectedCompany);
                }
                else
                {
                    proxyShift.SaveShift(Authentication.CurrentUser.AccessToken, shift, Authentication.CurrentUser);
                }

                ServiceClose("ShiftService");
                // Session["TAB"] is set to "2" for other pages to read.
                Session["TAB"] = "2";
                // The parent reload script is registered only when both company and service center
                // came in the query string. The values are JavaScript-string-encoded because they
                // are placed inside quoted script literals.
                if (Request.QueryString["company"] != null && Request.QueryString["company"].ToString() != string.Empty && Request.QueryString["servicecenter"] != null && Request.QueryString["servicecenter"].ToString() != string.Empty)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "ClosePopup", "parent.closeLoadPath('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["company"].ToString()) + "');", true);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Takes a name string matched by substring, so one call can name several services. For
        /// each named service it builds a fresh client and opens it unless it is already open.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new CISServices.SettingsClient();
                }

                // A faulted client is passed to ServiceClose before the open attempt below.
                if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != CommunicationState.Opened)
                {
                    proxySettings.Open();
                }

                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new CISAuthenticationServices.AuthenticationClient();
                }

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == CommunicationState.Faulted)
                {
                    ServiceClose("AuthenticationService");
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }

                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new CISEmployeeServices.EmployeeClient();
                }

                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == CommunicationState.Faulted)
                {
                    ServiceClose("EmployeeService");
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }

                if (servicesname.Contains("ShiftService"))
                {
                    proxyShift = new CISShiftServices.ShiftClient();
                }

                if (servicesname.Contains("ShiftService") && proxyShift.State == CommunicationState.Faulted)
                {
                    ServiceClose("ShiftService");
                }
                if (servicesname.Contains("ShiftService") && proxyShift.State != CommunicationState.Opened)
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
        /// Closes each named client whose state is not Closed. It first creates any client that is
        /// still null, so the close checks below never work on a null proxy.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (proxySettings == null)
                {
                    proxySettings = new CISServices.SettingsClient();
                }
                if (proxyAuthentication == null)
                {
                    proxyAuthentication = new CISAuthenticationServices.AuthenticationClient();
                }
                if (proxyEmployee == null)
                {
                    proxyEmployee = new CISEmployeeServices.EmployeeClient();
                }
                if (proxyShift == null)
                {
                    proxyShift = new CISShiftServices.ShiftClient();
                }
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null && proxyAuthentication.State != CommunicationState.Closed)
                {
                    proxyAuthentication.Close();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null && proxyEmployee.State != CommunicationState.Closed)
                {
                    proxyEmployee.Close();
                }
                if (servicesname.Contains("ShiftService") && proxyShift != null && proxyShift.State != CommunicationState.Closed)
                {
                    proxyShift.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Aborts each named client that exists, without creating any missing one.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    proxySettings.Abort();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null)
                {
                    proxyAuthentication.Abort();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null)
                {
                    proxyEmployee.Abort();
                }
                if (servicesname.Contains("ShiftService") && proxyShift != null)
                {
                    proxyShift.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the page's fixed texts from localized resources, keyed by the resource names; it
        /// is called once on the first request.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            lblShiftName.Text = I18NResources.GetContMappByKey("_ShiftName_");
            ucStartTime.TimeLabelText = I18NResources.GetContMappByKey("_StartTime_");
            ucEndTime.TimeLabelText = I18NResources.GetContMappByKey("_EndTime_");
            btnSave.Text = I18NResources.GetContMappByKey("_Save_");
            btnClose.Text = I18NResources.GetContMappByKey("_Close_");
        }
    }
}

/*
 * Lets a user record a manual clock-in/out or meal-break span for a technician, shown as a popup
 * whose close action calls back into the parent window. On the first request, Page_Load applies
 * culture texts, picks the company and technician, optionally fills the service centre list, and
 * presets both date/time pickers. The button handler parses the technician chosen on the client,
 * checks the times, and sends one create call to the service order service. It then registers a
 * script that closes the popup. The technician is kept in session through TechAuth, and
 * IsLocalChange is kept in view state, so both survive postbacks. Service clients are opened and
 * closed around each call by name-matching helpers that GetTechnician also uses through a separate
 * page instance.
 */
using ExtensionTypeExtensionMethods;
using pribeVik;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using ImageProcessor.Imaging.Formats;
using Microsoft.Owin.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    public partial class AddClock : ParentPage
    {

        /// <summary>
        /// Service client proxies live on the page instance only. ServiceOpen creates a fresh one
        /// each time its name is requested, and ServiceClose or ServiceAbort releases it, so they
        /// never carry over between requests.
        /// </summary>
        SettingsService.SettingsClient proxySettings;
        ServiceOrderService.ServiceOrderClient proxyServiceOrder;
        AuthenticationService.AuthenticationClient proxyAuthentication;
        LaborTimeRecordsService.LaborTimeRecordsClient proxyLaborTimeRecords;
        EmployeeService.EmployeeClient proxyEmployee;
        public int matchresult;
        /// <summary>
        /// Filled from Session["TechDetails"] only in the IsLocalChange branches, where its
        /// EmployeeID goes into the parent close script.
        /// </summary>
        Employee localTech;
        List<ServiceCenter> serviceCenters = null;
        /// <summary>
        /// Maps service centre code to display name, and is bound to lstServiceCenter by
        /// BindActiveServiceCenter.
        /// </summary>
        Dictionary<string, string> serviceCentersList;
        String _buttonID = String.Empty;
        public string SegmentID = "";
        string showServiceCentre = string.Empty;
        private SettingsService.ERPCultureInfo[] objCulture;
        string cultureCode = string.Empty;
        DateTimeFormatInfo dateFormate;
        /// <summary>
        /// Kept in ViewState, so it lasts across postbacks of this page but not across new loads.
        /// The getter stores false on the first read when nothing is set. The button handler sets
        /// it to true once a technician has been parsed from the hidden field.
        /// </summary>
        public bool IsLocalChange
        {
            get
            {
                if (ViewState["IsLocal"] == null)
                {
                    ViewState["IsLocal"] = false;
                }

                return Convert.ToBoolean(ViewState["IsLocal"]);
            }
            set
            {
                ViewState["IsLocal"] = value;
            }

        }
        /// <summary>
        /// Session-scoped under "TechAuth", so every request in the same session sees the same
        /// value, and it is null when unset. Page_Load replaces it on each first load, and the
        /// button handler replaces it with the technician picked on the client.
        /// </summary>
        public Employee TechAuth
        {
            get
            {
                if (Session["TechAuth"] != null)
                {
                    return (Employee)Session["TechAuth"];
                }
                else
                {
                    return null;
                }
            }
            set { Session["TechAuth"] = value; }
        }


        /// <summary>
        /// Setup runs only on the first request. ApplyCultureSpecificNames runs before the postback
        /// check, so it reassigns the texts on postbacks too. Any exception is rethrown unchanged.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ApplyCultureSpecificNames();
                if (!IsPostBack)
                {
                    
                        // When the user's culture ID is 4, both pickers get the ja-JP culture
                        // before any date or time is assigned to them.
                        if (Authentication.CurrentUser.CultureID == 4)
                        {
                            ucEndDate.Page.Culture = "ja-JP";
                            ucStartDate.Page.Culture = "ja-JP";
                        }
                    // A non-empty company query value overrides the user's own company. An empty
                    // value is treated the same as a missing one.
                    if (Request.QueryString["company"] != null && Request.QueryString["company"].ToString() != string.Empty)
                        hdnCompany.Value = Request.QueryString["company"].ToString();
                    else
                        hdnCompany.Value = Authentication.CurrentUser.Company;

                    // Only turns the technician field on. Whether it is hidden by default depends
                    // on the markup.
                    CheckRights();

                    // Picks the technician in order: the session "TechDetails" employee first,
                    // then none when ShowSC is true (the user must choose one), otherwise the
                    // signed-in user. A ShowSC value other than "true" or "false" makes
                    // Convert.ToBoolean throw, and the outer catch rethrows it.
                    if (Session["TechDetails"] != null)
                    {
                        TechAuth = (Employee)Session["TechDetails"];
                    }
                    else if (Request.QueryString["ShowSC"] != null && Convert.ToBoolean(Request.QueryString["ShowSC"]))
                    {
                        TechAuth = null;
                    }
                    else
                    {
                        TechAuth = Authentication.CurrentUser;
                    }

                    if (TechAuth != null)
                    {
                        // Shows the technician as trimmed number and name joined by " - ", for
                        // example "E17 - Tech A".
                        txtTechnician.Value = TechAuth.EmployeeNo.Trim() + " - " + TechAuth.EmployeeName.Trim();
                    }

                    if (Request.QueryString["ShowSC"] != null)
                    {
                        showServiceCentre = Convert.ToString(Request.QueryString["ShowSC"]);
                    }
                    // With ShowSC true, the service centre row is shown and filled, and
                    // Session["Postback"] is reset to "0". The button handler checks the row's
                    // visibility before overriding the service centre.
                    if (!string.IsNullOrEmpty(showServiceCentre) && Convert.ToBoolean(showServiceCentre))
                    {
                        showSC.Visible = true;
                        Session["Postback"] = "0";
                        BindActiveServiceCenter();
                    }

                    // The day defaults to the current time from Authentication. A SelectedDate
                    // query value is parsed with CommonFunctions first, then exactly as
                    // day/month/four-digit year. If both fail, the FormatException propagates.
                    DateTime selectedDate = Authentication.CurrentTime;
                    if (Request.QueryString["SelectedDate"] != null)
                    {
                        try
                        {
                            selectedDate = CommonFunctions.parseStringToDate(Request.QueryString["SelectedDate"]);
                        }
                        catch
                        {
                            selectedDate = DateTime.ParseExact(Request.QueryString["SelectedDate"], "dd/MM/yyyy", null);
                        }
                    }

                    // Both pickers start on the same day with the time part cut off. Their times
                    // are set separately below.
                    ucStartDate.SelectedDate = selectedDate.Date;
                    ucEndDate.SelectedDate = selectedDate.Date;
                    lblAddClockDateV.Text = CommonFunctions.convertDateToString(selectedDate.Date, false);
                    
                    // The 24-hour/culture-4 mode fills the japSelectedTime pair, and other users
                    // get SelectedTime. The button handler reads back the matching pair, chosen by
                    // is12hr.
                    if (Authentication.CurrentUser.CultureID == 4 || Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("24 hr"))
                    {
                        ucStartDate.japSelectedTime = Authentication.CurrentTime;
                        ucEndDate.japSelectedTime = Authentication.CurrentTime;
                    }
                    else
                    {
                        ucStartDate.SelectedTime = Authentication.CurrentTime;
                        ucEndDate.SelectedTime = Authentication.CurrentTime;
                    }
                        

                    // Both close controls call parent.closeLoadPath with an empty index, the
                    // JavaScript-encoded SelectedDate and the technician's EmployeeID. When
                    // IsLocalChange is set, the ID comes from the session "TechDetails" employee.
                    if (IsLocalChange)
                    {
                        if (Session["TechDetails"] != null)
                        {
                            localTech = (Employee)Session["TechDetails"];
                        }
                        btnMPClose.Attributes.Add("onClick", "parent.closeLoadPath('','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["SelectedDate"]) + "','" + localTech.EmployeeID.ToString().Trim() + "');");
                        imgClose.Attributes.Add("onClick", "parent.closeLoadPath('','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["SelectedDate"]) + "','" + localTech.EmployeeID.ToString().Trim() + "');");

                    }
                    else if (TechAuth != null)
                    {
                        btnMPClose.Attributes.Add("onClick", "parent.closeLoadPath('','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["SelectedDate"]) + "','" + TechAuth.EmployeeID.ToString().Trim() + "');");
                        imgClose.Attributes.Add("onClick", "parent.closeLoadPath('','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["SelectedDate"]) + "','" + TechAuth.EmployeeID.ToString().Trim() + "');");

                    }

                    // A "24 hr" display format turns off 12-hour mode on both pickers, which also
                    // sends the button handler down its jap* branch. The times are set again to
                    // the current time.
                    if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("24 hr"))
                    {
                        ucStartDate.is12hr = false;
                        ucEndDate.is12hr = false;
                        ucStartDate.japSelectedTime =   Authentication.CurrentTime;
                        ucEndDate.japSelectedTime  =   Authentication.CurrentTime;
                    }

                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs in this order: take the technician from the client, read and check the start/end
        /// times, require a technician, send one create call, then close the popup. Each failed
        /// check registers a localized jAlert and returns before any service call. Service errors
        /// are mapped to alerts or rethrown in the catch block.
        /// </summary>
        protected void btnAddClock_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime dtStartTime;
                DateTime dtEndTime;
                if (hdnEmployee != null)
                {
                    // Marked "true" whenever the hidden field control exists, even if its value is
                    // empty.
                    hdnValidEmployee.Value = "true";
                    var TechStr = hdnEmployee.Value;
                    // An empty hidden value leaves the session technician as it is, and
                    // IsLocalChange unchanged.
                    if (!string.IsNullOrEmpty(TechStr))
                    {
                        // Strips every "shiftstarttime" and "shiftendtime" property at any depth,
                        // matched case-insensitively, so the deserialized Employee gets no shift
                        // times from the client JSON. ToList collects the matches first, because
                        // removing them while walking Descendants would change the sequence being
                        // enumerated.
                        JObject parent = JObject.Parse(TechStr);
                        parent.Descendants()
                       .OfType<JProperty>()
                       .Where(p => p.Name.ToLower() == "shiftstarttime" || p.Name.ToLower() == "shiftendtime")
                       .ToList()
                       .ForEach(att => att.Remove());
                       
                        TechStr = parent.ToString();
                        // Date strings are read as ISO values into DateTimeOffset and converted to
                        // local time when assigned to DateTime members.
                        var settings = new JsonSerializerSettings
                        {
                            DateFormatHandling = DateFormatHandling.IsoDateFormat,
                            DateTimeZoneHandling = DateTimeZoneHandling.Local,
                            DateParseHandling = DateParseHandling.DateTimeOffset,
                        };
                        // Replaces the session technician with the client's choice and sets
                        // IsLocalChange, so the close script below uses this employee's ID.
                        TechAuth = JsonConvert.DeserializeObject<Employee>(TechStr, settings);
                        IsLocalChange = true;
                    }
                }
                // Uses the jap* pair when either picker is in 24-hour mode. Only culture 4 also
                // runs the format check first, so other 24-hour users go straight to the HasValue
                // checks.
                if (!ucStartDate.is12hr || !ucEndDate.is12hr)
                {
                    if (Authentication.CurrentUser.CultureID == 4)
                    {
                        if (!ucStartDate.japisValidDateTime() || !ucEndDate.japisValidDateTime())
                        {
                            // Single quotes in the localized text are escaped with a backslash, so
                            // the message stays inside the quoted jAlert arguments.
                            ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("DataTime_InvalidFormatMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("DataTime_InvalidFormatHdr").Replace("'", "\\'") + "');</script>", false);
                            return;
                        }
                    }

                    if (!ucStartDate.japSelectedDateTime.HasValue)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.StartTimeManditatoryMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.StartTimeManditatoryHdr").Replace("'", "\\'") + "');</script>", false);
                        return;
                    }
                    if (!ucEndDate.japSelectedDateTime.HasValue)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.EndTimeManditatoryMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.EndTimeManditatoryHdr").Replace("'", "\\'") + "');</script>", false);
                        return;
                    }
                    dtStartTime = ucStartDate.japSelectedDateTime.Value;
                    dtEndTime = ucEndDate.japSelectedDateTime.Value;
                }
                else
                {
                    if (!ucStartDate.isValidDateTime() || !ucEndDate.isValidDateTime())
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("DataTime_InvalidFormatMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("DataTime_InvalidFormatHdr").Replace("'", "\\'") + "');</script>", false);
                        return;
                    }
                    if (!ucStartDate.SelectedDateTime.HasValue)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.StartTimeManditatoryMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.StartTimeManditatoryHdr").Replace("'", "\\'") + "');</script>", false);
                        return;
                    }
                    if (!ucEndDate.SelectedDateTime.HasValue)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.EndTimeManditatoryMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.EndTimeManditatoryHdr").Replace("'", "\\'") + "');</script>", false);
                        return;
                    }
                    dtStartTime = ucStartDate.SelectedDateTime.Value;
                    dtEndTime = ucEndDate.SelectedDateTime.Value;
                }


                // Start must be strictly before end, so a 09:00 start with a 09:00 end is
                // rejected, as is any reversed span.
                if (dtStartTime >= dtEndTime)
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.StartTimeGreaterMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.StartTimeGreaterHdr").Replace("'", "\\'") + "');</script>", false);
                    return;
                }
                // The end may not be later than Authentication.CurrentTime. Together with the
                // check above, this also keeps the start in the past.
                if (dtEndTime > Authentication.CurrentTime)
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.StartEndTimeGreaterMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.StartEndTimeGreaterHdr").Replace("'", "\\'") + "');</script>", false);
                    return;
                }

                // TechAuth is still null here when ShowSC cleared it and no technician came from
                // the hidden field.
                if (TechAuth == null)
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("EnterTechnicianMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("AlertHdr").Replace("'", "\\'") + "');</script>", false);
                    return;
                }
                // Works on a copy so that the service centre override below does not change the
                // TechAuth employee kept in session.
                var techDetails = TechAuth.DeepClone();

                // When the service centre row is visible, the dropdown's selected code replaces
                // the clone's ServiceCenter. That value is passed to the create call.
                if (showSC.Visible && techDetails != null)
                {
                    techDetails.ServiceCenter = lstServiceCenter.SelectedValue;
                }

                // Selected value "1" creates a meal task and "0" a clock-in/out task. Any other
                // value creates nothing, but the close script below is still registered.
                if (rd.SelectedValue == "1")
                {
                    ServiceOpen("ServiceOrderService");
                    // Passes the access token, the cloned technician, both times, the page type
                    // name as the source, the service centre and company, the client IP, and the
                    // acting user's name and number.
                    proxyServiceOrder.CreateMealTaskManual(Authentication.CurrentUser.AccessToken,
                     techDetails, dtStartTime,
                     dtEndTime, this.GetType().Name, techDetails.ServiceCenter,
                     techDetails.Company, Authentication.CurrentUserIPAddress, Authentication.CurrentUser.EmployeeName,
                     Authentication.CurrentUser.EmployeeNo);
                    // Runs only when the call returns. When the call throws, the catch block
                    // aborts the proxy instead.
                    ServiceClose("ServiceOrderService");
                }
                else if (rd.SelectedValue == "0")
                {
                    ServiceOpen("ServiceOrderService");
                    proxyServiceOrder.CreateClockInOutTaskManual(Authentication.CurrentUser.AccessToken,
                     techDetails, dtStartTime,
                     dtEndTime, this.GetType().Name, techDetails.ServiceCenter,
                     techDetails.Company, Authentication.CurrentUserIPAddress, Authentication.CurrentUser.EmployeeName,
                     Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ServiceOrderService");
                }

                // The close script carries the index and SelectedDate from the query, both
                // JavaScript-encoded, plus an employee ID. That ID is the session "TechDetails"
                // employee if present, otherwise the TechAuth just parsed.
                if (IsLocalChange)
                {
                    if (Session["TechDetails"] != null)
                    {
                        localTech = (Employee)Session["TechDetails"];
                    }
                    // The final true makes ScriptManager add the script tags, and a startup script
                    // runs after the page's markup has rendered on the client.
                    ScriptManager.RegisterStartupScript(this, GetType(), "ClosePopUp", "parent.closeLoadPath('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["indx"]) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["SelectedDate"]) + "','" + (localTech ?? TechAuth).EmployeeID.ToString().Trim() + "');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "ClosePopUp", "parent.closeLoadPath('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["indx"]) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["SelectedDate"]) + "','" + TechAuth.EmployeeID.ToString().Trim() + "');", true);
                }



            }
            catch (Exception ex)
            {

                // Aborts the named proxies before the message is inspected, so none stays open
                // whichever branch follows. Null proxies are skipped.
                ServiceAbort("LaborTimeRecordsService,ServiceOrderService");
                // Service failures are told apart by message text: exact matches for the first
                // three codes, and substring matches for the rest.
                if (ex.Message == "RECORDWITHTIMEFRAMEEXISTS")
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.AlreadyExistsMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.AlreadyExistsHdr").Replace("'", "\\'") + "');</script>", false);
                }
                else if (ex.Message == "NOTCLOCKEDIN")
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.NotClockedInMsg") + "' , '" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.NotClockedInHdr") + "');</script>", false);
                }
                else if (ex.Message == "CURRENTLYCLOCKEDIN")
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.CurrentlyClockedInMsg") + "' , '" + I18NResources.GetContMappByKey("LaborTime_AddClockMealTime.btn_add_Click.CurrentlyClockedInHdr") + "');</script>", false);
                }
                else if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("CancelledStatusError"))
                {
                    ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "MealBreakError", "<script>jAlert('" + I18NResources.GetContMappByKey("_CancelledStatusOrderMsg_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);

                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // Sends the user to the forms login page. Passing true ends the response,
                    // which in ASP.NET raises ThreadAbortException.
                    string loginUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(loginUrl, true);
                }
                else
                {
                    // Any unrecognized message is rethrown with its original stack trace.
                    throw;
                }

            }

        }

        /// <summary>
        /// Checks each known service name as a substring of the argument, so one comma-separated
        /// string can name several services. For every match it creates a new client, closes it if
        /// faulted, and opens it unless it is already open. The proxy fields are replaced on each
        /// call.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {

                if (servicesname.Contains("AuthenticationService"))
                    proxyAuthentication = new AuthenticationService.AuthenticationClient();

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == CommunicationState.Faulted)
                {
                    ServiceClose("AuthenticationService");
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }

                if (servicesname.Contains("ServiceOrderService"))
                    proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();

                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }

                if (servicesname.Contains("LaborTimeRecordsService"))
                    proxyLaborTimeRecords = new LaborTimeRecordsService.LaborTimeRecordsClient();

                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State == CommunicationState.Faulted)
                {
                    ServiceClose("LaborTimeRecordsService");
                }
                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State != CommunicationState.Opened)
                {
                    proxyLaborTimeRecords.Open();
                }
                if (servicesname.Contains("SettingsService"))
                    proxySettings = new SettingsService.SettingsClient();

                if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != CommunicationState.Opened)
                {
                    proxySettings.Open();
                }
                if (servicesname.Contains("EmployeeService"))
                    proxyEmployee = new EmployeeService.EmployeeClient();

                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == CommunicationState.Faulted)
                {
                    ServiceClose("EmployeeService");
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }


            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// Closes every named proxy that exists and is not already Closed. Names are matched by
        /// substring, the same way as in ServiceOpen.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {

                if ((servicesname.Contains("AuthenticationService") && proxyAuthentication != null && proxyAuthentication.State != CommunicationState.Closed))
                {
                    proxyAuthentication.Close();
                }

                if ((servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed))
                {
                    proxyServiceOrder.Close();
                }
                if ((servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords != null && proxyLaborTimeRecords.State != CommunicationState.Closed))
                {
                    proxyLaborTimeRecords.Close();
                }
                if ((servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed))
                {
                    proxySettings.Close();
                }
                if ((servicesname.Contains("EmployeeService") && proxyEmployee != null && proxyEmployee.State != CommunicationState.Closed))
                {
                    proxyEmployee.Close();
                }



            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// Abort tears the channel down at once without a graceful close. Only ServiceOrderService,
        /// LaborTimeRecordsService and EmployeeService are handled, and other names in the string
        /// are ignored.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {

                if ((servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null))
                {
                    proxyServiceOrder.Abort();
                }
                if ((servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords != null))
                {
                    proxyLaborTimeRecords.Abort();
                }
                if ((servicesname.Contains("EmployeeService") && proxyEmployee != null))
                {
                    proxyEmployee.Abort();
                }


            }
            catch
            {

                throw;
            }
        }
        /// <summary>
        /// A static page method, so it has no page state. It builds a separate AddClock instance
        /// only to use that instance's proxy field and the open/close helpers. The search text is
        /// lowercased and trimmed, and the current user's number, role and data language are passed
        /// with the company. The returned array is whatever GetAllTechician gives back.
        /// </summary>
        [WebMethod]
        public static Employee[] GetTechnician(String searchText, String company)
        {
            Employee[] techtList = null;
            try
            {
                AddClock addClock = new AddClock();
                addClock.ServiceOpen("EmployeeService");
                techtList = addClock.proxyEmployee.GetAllTechician(Authentication.CurrentUser.AccessToken,
                       company, "", Authentication.CurrentUser.EmployeeNo.Trim(), Authentication.CurrentUser.RoleName,
                       searchText.ToLower().Trim(), Authentication.CurrentUser.ERPDataLang);

                addClock.ServiceClose("EmployeeService");

            }
            catch
            {
                throw;
            }

            return techtList;
        }

        #region UIMethods
        /// <summary>
        /// Method to Apply Culture specific text.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            // Assumes the radio list has at least two items: index 0 gets the clock-in text and
            // index 1 the meal-break text. The hidden fields carry localized messages for
            // client-side technician validation.
            lblHeader.Text = I18NResources.GetContMappByKey("_AddClockMealTime_");
            lblAddClockDateK.Text = I18NResources.GetContMappByKey("_SelectedDate_");
            rd.Items[0].Text = I18NResources.GetContMappByKey("_ClockIn_");
            rd.Items[1].Text = I18NResources.GetContMappByKey("_MealBreak_");
            ucStartDate.DateLabelText = I18NResources.GetContMappByKey("_StartTime_");
            ucEndDate.DateLabelText = I18NResources.GetContMappByKey("_EndTime_");
            btnMPAddClock.Text = I18NResources.GetContMappByKey("_Add_");
            btnMPClose.Text = I18NResources.GetContMappByKey("_Close_");
            lblTechnician.Text = I18NResources.GetContMappByKey("_Technicianlbl_");
            hdnvalidEmp.Value = I18NResources.GetContMappByKey("EnterValidTechnicianMsg");
            hdnenterEmp.Value = I18NResources.GetContMappByKey("EnterTechnicianMsg");
            hdnalert.Value = I18NResources.GetContMappByKey("AlertHdr");
            lblServiceCenter.Text=I18NResources.GetContMappByKey("_ServiceCenter_");
          

        }

        /// <summary>
        /// Method to Check user\Technician has Manage Add Clock rights to show the Technician field.
        /// </summary>
        private void CheckRights()
        {
            // Shows the technician field if any right has MenuCode "managelaborfortech"
            // (case-insensitive) with Authorize set. It never hides the field.
            try
            {
                foreach (AccessRights accessRight in Authentication.AccessRights)
                {
                    if (accessRight.MenuCode.ToLower() == "managelaborfortech" && accessRight.Authorize)
                    {
                        txtTechnician.Visible = true;
                        lblTechnician.Visible = true;
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion

        /// <summary>
        /// Chooses the company with the same query-first rule as Page_Load. With
        /// ShowAllServiceCenter set, it loads every active centre from the settings service.
        /// Otherwise it loads the technician's centres from the authentication service, and only
        /// when TechAuth is set. If neither branch runs, the list stays null and binds as empty. A
        /// duplicate ServiceCenterCode makes ToDictionary throw.
        /// </summary>
        private void BindActiveServiceCenter()
        {
            try
            {
                string company;
                if (Request.QueryString["company"] != null && Request.QueryString["company"].ToString() != string.Empty)
                    company = Request.QueryString["company"];
                else
                    company = Authentication.CurrentUser.Company;
                if (Convert.ToBoolean(Authentication.CurrentSettings.ShowAllServiceCenter))
                {
                    ServiceOpen("SettingsService");
                    serviceCentersList = proxySettings.GetActiveServiceCenter(company, true, Authentication.CurrentUser.ERPDataLang).ToDictionary(item => item.ServiceCenterCode, item => item.ServiceCenterName);
                    ServiceClose("SettingsService");
                }
                else if (TechAuth != null)
                {
                    ServiceOpen("AuthenticationService");
                    serviceCentersList = proxyAuthentication.GetServiceCenterwithEmployeeNoandCompany(TechAuth.EmployeeNo, company, "localdb");
                    ServiceClose("AuthenticationService");
                }

                // Binds each dictionary entry with Key (the centre code) as the item value and
                // Value (the name) as the shown text.
                lstServiceCenter.DataSource = serviceCentersList;
                lstServiceCenter.DataTextField = "Value";
                lstServiceCenter.DataValueField = "Key";
                lstServiceCenter.DataBind();
                if (TechAuth != null)
                {
                    // Preselects the technician's ExtendServiceCenter. The value must match one of
                    // the bound codes.
                    lstServiceCenter.SelectedValue = TechAuth.ExtendServiceCenter;
                }


            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}

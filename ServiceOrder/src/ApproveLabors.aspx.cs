/*
 * Runs the labour approval screen. A supervisor picks a company, service centers, a technician or
 * all technicians, a status and a date range. The page fetches the matching labour time records,
 * shows them in three paged grids and totals clock, labour, break, paid break, idle and
 * consolidated hours. First-load setup runs in dummyTimer_Tick. Later work comes from button
 * clicks or from event arguments posted by the page's script, and edits and additions are handed
 * to LaborDetails.aspx through session keys. BindLabors saves the last search in
 * Session["AllData"], which the timer and the paging handler read back, and every remote call is
 * wrapped in ServiceOpen, ServiceClose and, on errors, ServiceAbort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ServiceModel;
using pribeVik.UserAuthentication;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Settings.DataContracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceOrder
{
    public partial class ApproveLabors : ParentPage
    {

        #region Properties
        /// <summary>
        /// Service Proxy Object creation
        /// </summary>
        SettingsService.SettingsClient proxySettings;
        /// <summary>
        /// ServiceOpen assigns a new client to the matching field on every call, so each field
        /// holds only the proxy of the latest call for that service. Each field is null until the
        /// first ServiceOpen for its service, which is why ServiceClose and ServiceAbort check for
        /// null before touching it.
        /// </summary>
        EmployeeService.EmployeeClient proxyEmployee;
        LaborTimeRecordsService.LaborTimeRecordsClient proxyLaborTimeRecords;
        ServiceOrderService.ServiceOrderClient proxyServiceOrder;

        /// <summary>
        /// Gets property which returns paid break code.
        /// </summary>
        public string PaidBreakCode
        {
            get
            {
                // The break code is cached in ViewState, so it lasts across postbacks of this
                // page. An empty cached value counts as missing, so if the settings service
                // returns an empty code, every read asks the service again.
                if (ViewState["PaidBreakCode"] != null && ViewState["PaidBreakCode"].ToString() != string.Empty)
                    return ViewState["PaidBreakCode"].ToString();

                ServiceOpen("SettingsService");
                // Trim runs before caching, so a code returned with padding is stored and compared
                // without the spaces.
                ViewState["PaidBreakCode"] = proxySettings.Getbreakcode(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo).Trim();
                ServiceClose("SettingsService");

                return ViewState["PaidBreakCode"].ToString();
            }
        }

        /// <summary>
        /// Returns Service center details
        /// </summary>
        public List<ServiceCenter> serviceCenters
        {
            get
            {
                // The list is cached in Session, so it outlives this page instance and is reused
                // on every postback. Code that changes the company sets this key to null first
                // (lstCompany_SelectedIndexChanged, BindCompanies, SetDefaultFilterParameters). A
                // cached empty list still counts as present, because a list's ToString is its type
                // name and is never empty.
                if (Session["ALServiceCenters"] != null && Session["ALServiceCenters"].ToString() != string.Empty)
                    return (List<ServiceCenter>)Session["ALServiceCenters"];

                // The fetch uses the company selected at the first read after the cache is
                // cleared, so lstCompany must already hold the wanted value when this property is
                // first read.
                ServiceOpen("SettingsService");
                //Gets only active servicecenters
                List<ServiceCenter> lstSC = proxySettings.GetActiveServiceCenter(lstCompany.SelectedValue, true, Authentication.CurrentUser.ERPDataLang).ToList();
                ServiceClose("SettingsService");

                Session["ALServiceCenters"] = lstSC;

                return lstSC;
            }

        }

        #endregion

        #region Events
        /// <summary>
        /// Methd called on page load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This is the name of the control that raised the postback. It is empty on a plain
            // load or when the script posts without naming a control, and it decides below which
            // way MaintainCheckboxState is registered.
            string strPostbackControlId = Request.Params.Get(postEventSourceID);
            // With no signed-in user, the code below would dereference CurrentUser, so the request
            // is sent to the login page. Passing false lets the response carry on instead of
            // ending at once, and the return stops this handler from running further.
            if (Authentication.CurrentUser == null)
            {
                Response.Redirect(FormsAuthentication.LoginUrl, false);
                return;
            }
            (Master as SiteMaster).ShowButtons();

            #region Special Case-Culture based calender switch Action needed.
            // Culture id 4 switches both date pickers' page culture to ja-JP, and it does so only
            // on the first request.
            if (!IsPostBack && Authentication.CurrentUser.CultureID == 4)
            {
                this.ucFromDate.Page.Culture = "ja-JP";
                this.ucToDate.Page.Culture = "ja-JP";
            }
            #endregion
            // The hidden field receives, as text, the Authorize flag of the managelabortask right.
            // When no right has that menu code, a newly constructed AccessRights supplies the
            // flag. If two entries match, Single throws.
            hdnAuthorizedToManageTask.Value = Authentication.AccessRights.Where(a => a.MenuCode.ToLower() == "managelabortask").DefaultIfEmpty(new AccessRights()).Single().Authorize.ToString();
            // Labels, button texts and script messages are set on every request, postback or not,
            // so they always follow the current culture.
            ApplyCultureSpecificNames();
            if (IsPostBack)
            {
                hdnSendLaborData.Value = Authentication.CurrentSettings.SendLaborData ? "true" : "false"; //To get send labour data flag in hidden field
                string SC = string.Empty;
                // techViewSC is the group of checkboxes built by BindActiveServiceCenter. Several
                // ticked boxes with the same name arrive as one comma-joined string, for example
                // "SC1,SC2". When no box is posted, the selection last kept in Session is reused,
                // and either way the result is written back to Session for the binds below.
                if (Request.Form["techViewSC"] != null)
                {
                    SC = Request.Form["techViewSC"];
                }
                else if (Session["selectedSC"] != null)
                {
                    SC = Session["selectedSC"].ToString();
                }
                Session["selectedSC"] = SC;

                if (string.IsNullOrEmpty(strPostbackControlId) || strPostbackControlId == "ctl00$MainContent$dummyTimer")
                {
                    // If Called from dummyTimer_Tick() than ClientScriptBlock else StartupScript to maintain the UpdatePanel functionality and 'ctl00$MainContent$dummyTimer'
                    // FOR FROZEN SCREEN ISSUE: StartupScript works before UpdatePanel partialPageLoad is Load so if we call 'MaintainCheckboxState()' method in StartupScript then frozen occurred.
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "MaintainCheckboxState", "MaintainCheckboxState('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedSC"]).Replace("'", "")) + "');", true);
                }
                else
                {
                    // Quotes are removed and the value is JavaScript-encoded before it goes inside
                    // the quoted script argument, so a code with a quote does not end the literal
                    // early.
                    System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "MaintainCheckboxState", "MaintainCheckboxState('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedSC"]).Replace("'", "")) + "');", true);
                }
                // The view-all-technicians checkbox keeps its state through hidden fields. It is
                // ticked again only when the user holds the view-all right (hdnAccessViewAllTech,
                // set by CheckRights) and the last state was on (hdnViewAllTech). The technician
                // text box is editable only while the right is held and view-all is off; without
                // the right it is always disabled.
                if (hdnAccessViewAllTech.Value.ToLower().Trim() == "true" && hdnViewAllTech.Value == "true")
                    chkViewAllTech.Attributes.Add("checked", "true");

                if (hdnAccessViewAllTech.Value.ToLower().Trim() == "true")
                {
                    chkViewAllTech.Attributes.Remove("disabled");
                    if (hdnViewAllTech.Value == "false")
                        txtTechnician.Disabled = false;
                    else
                        txtTechnician.Disabled = true;
                }
                else
                    txtTechnician.Disabled = true;
            }
            else
            {
                //Page is not working properly while scrolling around, due to that reset and paging is included.
                ucPaging.ResetPaging();
                // ResetPaging runs before CurrentPage is set, so a first load always starts on
                // page 1.
                ucPaging.CurrentPage = 1;
            }
            //if page size is 0 than Don't show paging control
            if (!Authentication.CurrentSettings.ApproveLaborPageSize.Equals("0"))
            {
                // A page size of "0" turns paging off: the control is hidden, and BindLabors then
                // asks the service for page 0. Any other value must be a whole number, or
                // Convert.ToInt32 throws. The page-change handler is attached on every request
                // because a delegate set from code is not kept across postbacks.
                ucPaging.PageIndexChanged = LaborGrid_PageIndexChanging;
                ucPaging.PageSize = Convert.ToInt32(Authentication.CurrentSettings.ApproveLaborPageSize);
                ucPaging.Visible = true;
            }
            else
            {
                ucPaging.Visible = false;
            }
            // The event argument is posted by the page's script. Any value containing "BindLabors"
            // rebinds for the technician in hdnEmployee, while "EditLabor", "DeleteLabor" and
            // "AddLabor" must match exactly. An empty or absent argument does nothing here.
            string eventArgument = Request[postEventArgumentID];
            if (eventArgument != string.Empty && eventArgument != null && eventArgument.Contains("BindLabors"))
            {
                // hdnEmployee holds the chosen technician as JSON. JObject.Parse throws when it is
                // empty or not valid JSON, and nothing in Page_Load catches that.
                JObject jsonObj = JObject.Parse(hdnEmployee.Value);
                // Every property named ShiftStartTime or ShiftEndTime, in any letter case and at
                // any depth, is removed before deserializing, so Employee never receives them.
                // ToList collects the matches first, because removing properties while Descendants
                // is still walking the tree would disturb the walk.
                jsonObj.Descendants()
                    .OfType<JProperty>().Where(p => p.Name.ToLower() == "shiftstarttime" || p.Name.ToLower() == "shiftendtime").ToList()
                    .ForEach(att => att.Remove()); // Create New JSON With Removed Two Properties: ShiftStartTime and ShiftEndTime

                string strJSONResult = jsonObj.ToString();
                // btnSubmit_Click and ChosenTechnician build the same serializer settings, so the
                // technician JSON is read the same way on every path that parses it.
                var DzSerializerSettings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.IsoDateFormat, DateTimeZoneHandling = DateTimeZoneHandling.Local, DateParseHandling = DateParseHandling.DateTimeOffset };
                Employee objEmployee = JsonConvert.DeserializeObject<Employee>(strJSONResult, DzSerializerSettings);

                // Binds with the service-center selection written to Session earlier in this
                // method. On a postback that key has just been set, so ToString does not meet a
                // null value.
                BindLabors(objEmployee.EmployeeNo, Session["selectedSC"].ToString());
                hdnValidEmployee.Value = "true";
            }
            if (eventArgument == "EditLabor" || eventArgument == "DeleteLabor")
            {
                // Edit and delete share EditDeleteLabor, and the boolean picks edit (true) or
                // delete (false). Both read the record from the posted labourEdit form field.
                EditDeleteLabor(eventArgument == "EditLabor");
            }
            if (eventArgument == "AddLabor")
            {
                AddLabor();
            }
            (Master as SiteMaster).setStopEndBreak = Convert.ToBoolean(Authentication.CurrentSettings.ShowStopButton);
            (Master as SiteMaster).ShowButtons();
            // ShowButtons runs again after the stop-button flag is set from the current settings,
            // so the master's buttons reflect it. The labour-info button is shown only while
            // SendLaborData is true.
            if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                btnLaborInfo.Visible = true;
            else
                btnLaborInfo.Visible = false;
        }

        /// <summary>
        ///  Called on Tick() of dummyTimer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dummyTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // First-load setup runs on this timer tick, not in Page_Load. The timer switches
                // itself off first, so a later postback does not repeat the setup.
                dummyTimer.Enabled = false;
                // Order matters here. BindCompanies selects the company and rebuilds the
                // service-center list, and the company parameters loaded next are read below for
                // WorkDays and the edit flags passed to the buttons' scripts.
                BindCompanies();

                #region Set Current Company Parameters List of selected Company
                ServiceOpen("SettingsService");
                pribeVik.Settings.DataContracts.CompanyParameters objCompanyParameters = proxySettings.GetCompanySettings(lstCompany.SelectedValue);
                // The parameters are stored under the company code. CurrentCompanyParameters with
                // the same code reads them back here, in BindLabors, in ClearGrid and in
                // SetDefaultFilterParameters.
                Authentication.SetCurrentCompanyParameters(lstCompany.SelectedValue, objCompanyParameters);
                ServiceClose("SettingsService");

                #endregion
                // CheckRights makes the action buttons visible and sets hdnAccessViewAllTech. The
                // view-all checks below depend on that flag, so it has to run before them.
                CheckRights();
                // The default range ends today and starts WorkDays earlier. With WorkDays 7, the
                // from-date is seven days before the to-date. WorkDays must convert to a whole
                // number, or Convert.ToInt32 throws into the catch below.
                ucToDate.SelectedDate = CommonFunctions.convertStringToDate(CommonFunctions.convertDateToString(Authentication.CurrentTime, false), false);
                ucFromDate.SelectedDate = CommonFunctions.convertStringToDate(CommonFunctions.convertDateToString(Authentication.CurrentTime.AddDays(-Convert.ToInt32(Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).WorkDays)), false), false);

                // The same range is also kept as strings in hidden fields, next to the date
                // pickers.
                hdnFromDate.Value = CommonFunctions.convertDateToString(Authentication.CurrentTime.AddDays(-Convert.ToInt32(Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).WorkDays)), false);
                hdnToDate.Value = CommonFunctions.convertDateToString(Authentication.CurrentTime, false);
                // When no service center has been chosen yet, the signed-in user's own center is
                // used.
                if (Session["selectedSC"] == null || Convert.ToString(Session["selectedSC"]) == "")
                {
                    Session["selectedSC"] = Authentication.CurrentUser.ServiceCenter;
                }

                // The technician box starts disabled. Users with the view-all right start with
                // view-all technicians ticked, and the service-center view-all is always reset to
                // off on first load.
                txtTechnician.Attributes.Add("disabled", "true");
                if (hdnAccessViewAllTech.Value.ToLower().Trim() == "true")
                {
                    chkViewAllTech.Attributes.Add("checked", "true");
                    chkViewAllTech.Attributes.Remove("disabled");
                    hdnViewAllTech.Value = "true";
                }

                chkViewAllSC.Attributes.Remove("checked");
                divFilter.Attributes.Add("disabled", "false");
                hdnViewAllSC.Value = "false";
                // This ticks the boxes of the selected service centers in the list that
                // BindCompanies has just rebuilt.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "ResetCheckboxState", "MaintainCheckboxState('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedSC"]).Replace("'", "")) + "');", true);

                // These client handlers open popups or check the selection before any postback.
                // When a handler returns false, the postback does not happen.
                btnAddClock.Attributes.Add("onClick", "return AddClockPopup();");
                btnAddLabor.Attributes.Add("onClick", "return AddLaborPopup();");
                // The client EditDeleteLabor receives thirteen arguments in a fixed order: eight
                // localized message and header texts, the company's AllowClockEdit and
                // AllowLunchEdit flags, the no-rights message and header, and a final '1' for
                // edit. Single quotes in each text are escaped with a backslash so every text
                // stays inside its JavaScript literal.
                btnEditLabor.Attributes.Add("onClick", "return EditDeleteLabor('" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btnAddLabor_Click.EditIdleTaskMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btnAddLabor_Click.EditIdleTaskHdr").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_editlaborentry_Click.RecApprovedMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_editlaborentry_Click.RecApprovedHdr").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_editlaborentry_Click.SelectRecToEditMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_editlaborentry_Click.SelectRecToEditHdr").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_deletelaborentry_Click.CantDeleteIdleTimeMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_deletelaborentry_Click.CantDeleteIdleTimeHdr").Replace("'", "\\'") + "','" + Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).AllowClockEdit + "','" + Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).AllowLunchEdit + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_editlaborentry_Click.NoRightsToEditMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_editlaborentry_Click.NoRightsToEditHdr").Replace("'", "\\'") + "','1');");
                // The delete button calls the same function with the same argument layout. Slots
                // three to six take the delete approval and selection texts, the other texts match
                // the edit button, and the last argument is '0'.
                btnDeleteLabor.Attributes.Add("onClick", "return EditDeleteLabor('" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btnAddLabor_Click.EditIdleTaskMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btnAddLabor_Click.EditIdleTaskHdr").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_deletelaborentry_Click.RecApprovedMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_deletelaborentry_Click.RecApprovedHdr").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_deletelaborentry_Click.SelectRecToDeleteMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_deletelaborentry_Click.SelectRecToDeleteHdr").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_deletelaborentry_Click.CantDeleteIdleTimeMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_deletelaborentry_Click.CantDeleteIdleTimeHdr").Replace("'", "\\'") + "','" + Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).AllowClockEdit + "','" + Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).AllowLunchEdit + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_editlaborentry_Click.NoRightsToEditMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("LaborTimeRecordMain.btn_editlaborentry_Click.NoRightsToEditHdr").Replace("'", "\\'") + "','0');");

                #region "LoadFilterData"
                string techId;
                // Saved filters are restored only when Session "Postback" holds "0". The key is
                // set to 1 straight away, so a later tick in the same session skips this branch
                // and falls through to the default binding.
                if (Convert.ToString(Session["Postback"]) == "0")
                {
                    Session["Postback"] = 1;

                    // AllData is the dictionary BindLabors writes. The keys read here must match
                    // the ones it adds, or the indexer throws KeyNotFoundException, which the
                    // catch below turns into an alert.
                    Dictionary<string, string> lstSearch = (Dictionary<string, string>)Session["AllData"];

                    if (lstSearch != null && lstSearch.Count > 0)
                    {
                        lstCompany.SelectedValue = lstSearch["Selectedcompany"];
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "SetCheckboxState", "MaintainCheckboxState('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedSC"]).Replace("'", "")) + "');", true);
                        // SelectedSc holds "All" or the raw comma-joined codes, saved before
                        // BindLabors quotes them. SelectedTech holds "All" or an employee number,
                        // and both go straight back into BindLabors below.
                        string selectedScrvalue = lstSearch["SelectedSc"];
                        string selectedTechvalue = lstSearch["SelectedTech"];
                        ddlStatus.SelectedValue = lstSearch["Selectedstatus"];
                        string selectedfromDatevalue = lstSearch["SelectedfromDate"];
                        string selectedtoDatevalue = lstSearch["SelectedtoDate"];
                        // The saved dates were written with Convert.ToString of the pickers'
                        // values and are parsed back here with convertStringToDate.
                        ucFromDate.SelectedDate = CommonFunctions.convertStringToDate(selectedfromDatevalue, false);
                        ucToDate.SelectedDate = CommonFunctions.convertStringToDate(selectedtoDatevalue, false);

                        txtTechnician.Value = lstSearch["txtTechnician"];
                        txtServiceOrder.Text = lstSearch["apserviceorder"];

                        // A saved "All" service-center choice ticks the view-all box, marks the
                        // filter list disabled and sets hdnViewAllSC to true. Any other choice
                        // reverses all three.
                        if (selectedScrvalue == "All")
                        {
                            chkViewAllSC.Attributes.Add("checked", "true");
                            divFilter.Attributes.Add("disabled", "true");
                            hdnViewAllSC.Value = "true";
                        }
                        else
                        {
                            chkViewAllSC.Attributes.Remove("checked");
                            divFilter.Attributes.Add("disabled", "false");
                            hdnViewAllSC.Value = "false";
                        }

                        if (selectedTechvalue == "All")
                        {
                            // If a last selected employee is waiting in Session, it becomes the
                            // technician in the text box and in TechDetails. The key is then
                            // cleared, so this takeover happens only once.
                            if (Session["LastSelectedEmployee"] != null)
                            {
                                Employee objLastSelEmployee;
                                objLastSelEmployee = (Employee)Session["LastSelectedEmployee"];

                                txtTechnician.Value = objLastSelEmployee.EmployeeNo.Trim() + " - " + objLastSelEmployee.EmployeeName.Trim();
                                Session["Technician"] = txtTechnician.Value;
                                Session["TechDetails"] = objLastSelEmployee;
                                Session["LastSelectedEmployee"] = null;
                            }

                            chkViewAllTech.Attributes.Add("checked", "true");
                            chkViewAllTech.Attributes.Remove("disabled");
                            hdnViewAllTech.Value = "true";
                            txtTechnician.Disabled = true;
                            txtTechnician.Attributes.Add("disabled", "true");
                        }
                        else
                        {
                            chkViewAllTech.Attributes.Remove("checked");
                            txtTechnician.Attributes.Add("disabled", "true");
                            hdnViewAllTech.Value = "false";
                            txtTechnician.Disabled = false;
                        }
                        // Rebinding with the saved values and returning skips the default
                        // technician binding and the mobile-view step at the end of this method.
                        BindLabors(selectedTechvalue, selectedScrvalue);
                        return;


                    }
                }
                #endregion

                // Without a TechId query value, the signed-in user becomes the technician. With
                // one, that technician is loaded from the employee service.
                techId = Request.QueryString["TechId"] != null ? Request.QueryString["TechId"].ToString() : string.Empty;
                if (string.IsNullOrEmpty(techId))
                {
                    txtTechnician.Value = Authentication.CurrentUser.EmployeeNo.Trim() + " - " + Authentication.CurrentUser.EmployeeName.Trim();
                    Session["Technician"] = txtTechnician.Value;
                    Session["TechDetails"] = Authentication.CurrentUser;

                    string emp = string.Empty;
                    if (Session["TechDetails"] != null)
                    {
                        emp = ((Employee)Session["TechDetails"]).EmployeeNo;
                    }
                    // With view-all on, "All" is sent instead of an employee number, and
                    // BindLabors passes it to the labour service unchanged.
                    if (hdnViewAllTech.Value.ToLower().Trim() == "true")
                    {
                        BindLabors("All", Session["selectedSC"].ToString());
                    }
                    else
                    {
                        BindLabors(emp, Session["selectedSC"].ToString());
                    }
                }
                else
                {
                    ServiceOpen("EmployeeService");
                    // The lookup must return an employee, because the lines after it write to the
                    // result.
                    Employee empDetails = proxyEmployee.GetTechician(Authentication.CurrentUser.AccessToken, techId, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("EmployeeService");
                    // The fetched technician takes the signed-in user's service center, company
                    // and center name, so later calls that pass tech.ServiceCenter use the user's
                    // center. The text box still shows the signed-in user, while TechDetails holds
                    // the fetched technician.
                    empDetails.ServiceCenter = Authentication.CurrentUser.ServiceCenter;
                    empDetails.Company = Authentication.CurrentUser.Company;
                    empDetails.ServiceCenterName = Authentication.CurrentUser.ServiceCenterName;
                    String sc = Request.Form["techViewSC"];

                    txtTechnician.Value = Authentication.CurrentUser.EmployeeNo.Trim() + " - " + Authentication.CurrentUser.EmployeeName.Trim();
                    Session["Technician"] = txtTechnician.Value;
                    Session["TechDetails"] = empDetails;
                    if (hdnViewAllTech.Value.ToLower().Trim() == "true")
                    {
                        BindLabors("All", Session["selectedSC"].ToString());
                    }
                    else
                    {
                        string emp = string.Empty;
                        if (Session["TechDetails"] != null)
                        {
                            emp = ((Employee)Session["TechDetails"]).EmployeeNo;
                        }
                        BindLabors(emp, Session["selectedSC"].ToString());
                    }
                }

                Employee empLabor;
                if (Session["TechDetails"] != null)
                {
                    empLabor = (Employee)Session["TechDetails"];

                }
                // For a mobile view, MobileView disables the action buttons, and hdnMobileView
                // records the flag in the page either way.
                if (Authentication.CurrentUser.MobileView)
                {
                    hdnMobileView.Value = "true";
                    MobileView();
                }
                else
                {
                    hdnMobileView.Value = "false";
                }

            }
            catch (Exception ex)
            {
                // Any failure during setup shows the exception text in a jAlert. Single quotes in
                // the message are escaped so the text stays inside the script string.
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Error", "<script>jAlert('" + ex.Message.ToString().Replace("'", "\\'") + "');</script>", false);
            }

        }

        /// <summary>
        /// Called on SelectedIndexChanged() of Dropdown COMPANY
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lstCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Set Current Company Parameters List of selected Company
            // A company change reloads that company's parameters before anything below reads them.
            ServiceOpen("SettingsService");
            pribeVik.Settings.DataContracts.CompanyParameters objCompanyParameters = proxySettings.GetCompanySettings(lstCompany.SelectedValue);
            Authentication.SetCurrentCompanyParameters(lstCompany.SelectedValue, objCompanyParameters);
            ServiceClose("SettingsService");
            #endregion

            // The shown-record count goes to zero, and recordSelectionLabel refreshes the
            // selection text on the client.
            hdnTotalCount.Value = "0";
            System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "recordSelectionLabel", "recordSelectionLabel();", true);

            Session["ALServiceCenters"] = null; // Becz: When Selected Company is changed than We have to Bind Servicecenter of Selected Company only
            // This rebuilds the service-center checkboxes from a fresh fetch for the new company.
            BindActiveServiceCenter();

            // The chosen technician is cleared and the grids are emptied. No labour is fetched for
            // the new company until the user submits a search.
            Session["Technician"] = "";
            Session["TechDetails"] = null;
            txtTechnician.Value = string.Empty;
            ClearGrid();
        }

        /// <summary>
        /// RowDataBound() method Of ApproveLaborGrid 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ApproveLaborGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header rows get localized captions; data rows are formatted below.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                ApplyLaborGridHeader(e);
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ApproveLaborDetails objDataItem = (ApproveLaborDetails)e.Row.DataItem;
                // A row without a service-order number is the blank row that BindLabors and
                // ClearGrid bind when there are no records. Hiding it leaves only the header on
                // screen.
                if (objDataItem.SONum == null || objDataItem.SONum == string.Empty)
                    e.Row.Visible = false;
                else
                {
                    Label lblStartTimeData = (Label)e.Row.FindControl("lblStartTimeData");
                    Label lblEndDateData = (Label)e.Row.FindControl("lblEndDateData");
                    Label lblWorkDateData = (Label)e.Row.FindControl("lblWorkDateData");

                    Label lblDurationInTimeData = (Label)e.Row.FindControl("lblDurationInTimeData");

                    if (objDataItem != null)
                    {
                        lblWorkDateData.Text = CommonFunctions.convertDateToString(objDataItem.Workdate, false);
                        // The work date is formatted without time (false), while the start and end
                        // are formatted with time (true).
                        lblStartTimeData.Text = CommonFunctions.convertDateToString(objDataItem.StartTime, true);
                        lblEndDateData.Text = CommonFunctions.convertDateToString(objDataItem.EndTime, true);
                    }
                    CheckBox chkIsApprooved = (CheckBox)e.Row.FindControl("chkIsApprooved");
                    // Unticked rows are enabled so they can be ticked. btnApprove_Click collects
                    // only rows whose box is both checked and enabled.
                    if (!chkIsApprooved.Checked)
                    {
                        chkIsApprooved.Enabled = true;
                    }

                    // With ShowDurationInTime on, the decimal duration is also written as hours
                    // and minutes. For example, 2.75 becomes 02 and 45 with the localized hour and
                    // minute units.
                    if (Convert.ToBoolean(Authentication.CurrentSettings.ShowDurationInTime))
                    {
                        lblDurationInTimeData.Text = ConvertToTimeDuration(objDataItem.Duration);
                    }
                }
            }
        }

        /// <summary>
        /// RowDataBound() method Of MoreInfoGrid 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MoreInfoGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                ApplyMoreInfoGridHeader(e);
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ApproveLaborDetails objDataItem = (ApproveLaborDetails)e.Row.DataItem;
                if (objDataItem.SONum == null || objDataItem.SONum == string.Empty)
                    e.Row.Visible = false;
                else
                {
                    Label lblRoundedStartTimeData = (Label)e.Row.FindControl("lblRoundedStartTimeData");
                    Label lblRoundedEndTimeData = (Label)e.Row.FindControl("lblRoundedEndTimeData");
                    Label lblApprovedDateData = (Label)e.Row.FindControl("lblApprovedDateData");

                    string dateformat = "";
                    // The date format is looked up once per session and kept under
                    // SavedDateFormat. Later rows and requests reuse it instead of asking
                    // getDateFormat again.
                    if (System.Web.HttpContext.Current.Session["SavedDateFormat"] != null && Convert.ToString(System.Web.HttpContext.Current.Session["SavedDateFormat"]) != "")
                    {
                        dateformat = System.Web.HttpContext.Current.Session["SavedDateFormat"].ToString();
                    }
                    else
                    {
                        dateformat = CommonFunctions.getDateFormat();
                        System.Web.HttpContext.Current.Session["SavedDateFormat"] = dateformat;
                    }
                    // These are members of the CommonFunctions type itself, so the new patterns
                    // are not limited to this row or this grid. Twelve-hour times use the date
                    // pattern plus "hh:mm tt", and twenty-four-hour times use it plus "HH:mm".
                    CommonFunctions.DateFormat = dateformat;
                    CommonFunctions.TwelveHr = dateformat + " hh:mm tt";
                    CommonFunctions.TwentyFourHr = dateformat + " HH:mm";

                    #region For showing blank date in case of 0 jan 1900
                    // Any approved date on or before the cut-off built here counts as not approved
                    // and shows blank, which includes a default DateTime value.
                    if (objDataItem.ApprovedDate <= new DateTime(1970, 1, 2))
                        lblApprovedDateData.Text = string.Empty;
                    else
                        lblApprovedDateData.Text = CommonFunctions.convertDateToString(objDataItem.ApprovedDate, false);
                    #endregion
                    // Rounded start and end times are shown with their time part.
                    lblRoundedStartTimeData.Text = CommonFunctions.convertDateToString(objDataItem.RoundedStartTime, true);
                    lblRoundedEndTimeData.Text = CommonFunctions.convertDateToString(objDataItem.RoundedEndTime, true);
                }
            }
        }

        /// <summary>
        /// Called when the page index of the paging control changes.
        /// </summary>
        protected void LaborGrid_PageIndexChanging(object sender, UserControls.PageChangedEventArgs e)
        {
            try
            {
                //Gets the Current Page from the userControl:
                int newPageNo = (sender as UserControls.GridPagingControl).CurrentPage;
                // The paging control's page and section are copied onto ucPaging, because
                // BindLabors reads ucPaging.CurrentPage to choose the page to fetch.
                ucPaging.CurrentPage = newPageNo;

                //Get Current Section from the Usercontrol:
                int section = (sender as UserControls.GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = section;
                //Sets the New PageIndex
                ApproveLaborGrid.PageIndex = e.NewPageIndex - 1;
                // The paging control counts pages from 1 and GridView from 0, so page 3 becomes
                // PageIndex 2 on both grids.
                MoreInfoGrid.PageIndex = e.NewPageIndex - 1;
                #region "LoadFilterData"
                // The search saved by the last BindLabors is replayed for the new page. With no
                // saved search, the grids are not rebound at all.
                Dictionary<string, string> lstSearch = (Dictionary<string, string>)Session["AllData"];

                if (lstSearch != null && lstSearch.Count > 0)
                {
                    lstCompany.SelectedValue = lstSearch["Selectedcompany"];
                    System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "PageChangedCheckboxState", "MaintainCheckboxState('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedSC"]).Replace("'", "")) + "');", true);
                    string selectedScrvalue = lstSearch["SelectedSc"];
                    string selectedTechvalue = lstSearch["SelectedTech"];
                    ddlStatus.SelectedValue = lstSearch["Selectedstatus"];
                    string selectedfromDatevalue = lstSearch["SelectedfromDate"];
                    string selectedtoDatevalue = lstSearch["SelectedtoDate"];
                    ucFromDate.SelectedDate = CommonFunctions.convertStringToDate(selectedfromDatevalue, false);
                    ucToDate.SelectedDate = CommonFunctions.convertStringToDate(selectedtoDatevalue, false);

                    txtTechnician.Value = lstSearch["txtTechnician"];
                    txtServiceOrder.Text = lstSearch["apserviceorder"];

                    if (selectedScrvalue == "All")
                    {
                        chkViewAllSC.Attributes.Add("checked", "true");
                        divFilter.Attributes.Add("disabled", "true");
                        hdnViewAllSC.Value = "true";
                    }
                    else
                    {
                        chkViewAllSC.Attributes.Remove("checked");
                        divFilter.Attributes.Add("disabled", "false");
                        hdnViewAllSC.Value = "false";
                    }

                    // Unlike the first-load restore, a single-technician search here leaves the
                    // technician box enabled only for users holding the view-all right.
                    if (selectedTechvalue == "All")
                    {
                        chkViewAllTech.Attributes.Add("checked", "true");
                        txtTechnician.Attributes.Add("disabled", "true");
                        hdnViewAllTech.Value = "true";
                        chkViewAllTech.Attributes.Remove("disabled");
                    }
                    else
                    {
                        chkViewAllTech.Attributes.Remove("checked");
                        hdnViewAllTech.Value = "false";
                        if (hdnAccessViewAllTech.Value.ToLower().Trim() == "true")
                            txtTechnician.Attributes.Add("disabled", "false");
                        else
                            txtTechnician.Attributes.Add("disabled", "true");
                    }
                    // BindLabors writes these same values back to AllData, so the saved search
                    // stays in step with the page shown.
                    BindLabors(selectedTechvalue, selectedScrvalue);
                }
                #endregion
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// RowDataBound() method Of LaborInfoGrid 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LaborInfoGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // LaborInfoGrid needs only its header localized in this handler.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                ApplyLaborInfoGridGridHeader(e);
            }
        }

        /// <summary>
        /// Called on Click() of SUBMIT Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateForm shows its own alert and stops the search when the service-center
                // selection or the dates fail.
                if (!ValidateForm())
                    return;

                // A new search always starts again at page 1.
                ucPaging.ResetPaging();
                ucPaging.CurrentPage = 1;

                Session["SelectedSC"] = null;

                string emp = null, sc = null;
                // The technician is chosen in this order: "All" when view-all is on; the JSON in
                // hdnEmployee when the lookup has filled it; the technician already in Session;
                // and last the signed-in user. hdnViewAllTech must hold true or false, because
                // other text makes Convert.ToBoolean throw into the alert below.
                if (Convert.ToBoolean(hdnViewAllTech.Value))
                {
                    emp = "All";
                }
                else if (hdnEmployee != null && hdnEmployee.Value != "")
                {
                    hdnValidEmployee.Value = "true";

                    //Convert JSON to JSONObejct for ShiftStartTime&ShiftEndTime removal from employee
                    JObject jsonObj = JObject.Parse(hdnEmployee.Value);
                    jsonObj.Descendants()
                        .OfType<JProperty>().Where(p => p.Name.ToLower() == "shiftstarttime" || p.Name.ToLower() == "shiftendtime").ToList()
                        .ForEach(att => att.Remove()); // Create New JSON With Removed Two Properties: ShiftStartTime and ShiftEndTime

                    string strJSONResult = jsonObj.ToString();
                    var DzSerializerSettings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.IsoDateFormat, DateTimeZoneHandling = DateTimeZoneHandling.Local, DateParseHandling = DateParseHandling.DateTimeOffset };
                    //Cast JSON String from Employee To-> Employee Object
                    Employee objEmployee = JsonConvert.DeserializeObject<Employee>(strJSONResult, DzSerializerSettings);



                    // The parsed technician replaces TechDetails, so the hour totals and later
                    // approvals that read it work on this technician.
                    Session["TechDetails"] = objEmployee;
                    emp = objEmployee.EmployeeNo;
                }
                else if (Session["TechDetails"] != null)
                {
                    emp = ((Employee)Session["TechDetails"]).EmployeeNo;
                }
                else
                {
                    emp = Authentication.CurrentUser.EmployeeNo;

                }

                // With view-all service centers on, "All" is sent, and BindLabors expands it to
                // every active center of the company. Otherwise the ticked codes posted in
                // techViewSC are sent.
                if (Convert.ToBoolean(hdnViewAllSC.Value))
                {
                    sc = "All";
                }
                else
                {
                    sc = Request.Form["techViewSC"];
                }

                BindLabors(emp, sc);

                // The view-all-technicians checkbox is enabled again for users who hold the
                // view-all right.
                if (hdnAccessViewAllTech.Value.ToLower().Trim() == "true")
                    chkViewAllTech.Attributes.Remove("disabled");
            }

            catch (Exception ex)
            {
                // The exception message is looked up as a resource key and shown under the
                // localized Error header.
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey(ex.Message.Replace("'", "\\'")) + "' , '" + I18NResources.GetContMappByKey("Error").Replace("'", "\\'") + "');</script>", false);
            }

        }

        /// <summary>
        /// Called on Click() of RESET button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            //Paging worked fine if resetting the grid.
            if (!Authentication.CurrentSettings.ApproveLaborPageSize.Equals("0"))
            {
                // Paging is reset only while it is on. With a page size of "0" the control is
                // hidden and its page is not used.
                ucPaging.ResetPaging();
                ucPaging.CurrentPage = 1;
            }
            // The default filters are restored first, and the Session values they set (selectedSC
            // and TechDetails) feed the rebind below.
            SetDefaultFilterParameters();
            if (hdnViewAllTech.Value.ToLower().Trim() == "true")
            {
                // SetDefaultFilterParameters turns view-all on for users holding the right, so
                // they see all technicians after a reset. Other users see their own records.
                BindLabors("All", Session["selectedSC"].ToString());
            }
            else
            {
                BindLabors(Authentication.CurrentUser.EmployeeNo, Session["selectedSC"].ToString());
            }
        }

        /// <summary>
        /// Called on Click() of btnApprove Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnApprove_Click(object sender, EventArgs e)
        {
            string emp = string.Empty;
            string sc = string.Empty;
            try
            {
                // Labour ids come from the hidden field of each row on the current grid page whose
                // approve box is checked and still enabled. A non-numeric id makes Convert.ToInt32
                // throw into the handler below.
                List<int> listAllData = new List<int>();
                foreach (GridViewRow e1 in ApproveLaborGrid.Rows)
                {
                    CheckBox chkIsApprooved = (CheckBox)e1.FindControl("chkIsApprooved");
                    if (chkIsApprooved != null && chkIsApprooved.Checked && chkIsApprooved.Enabled)
                    {
                        HiddenField hdnlaborid = (HiddenField)e1.FindControl("hdnlaborid");
                        listAllData.Add(Convert.ToInt32(hdnlaborid.Value));
                    }
                }

                // The id list is sent to the service even when it is empty.
                ApproveLaborLines(listAllData);

                // The rebind reads the filter from the controls again, so approved rows come back
                // with their new status. With view-all off and no technician in Session, emp stays
                // an empty string, not null, so BindLabors still runs.
                if (Convert.ToBoolean(hdnViewAllTech.Value))
                {
                    emp = "All";
                }
                else if (Session["TechDetails"] != null)
                    emp = ((Employee)Session["TechDetails"]).EmployeeNo;

                if (Convert.ToBoolean(hdnViewAllSC.Value))
                {
                    sc = "All";
                }
                else
                {
                    sc = Request.Form["techViewSC"];
                }

                BindLabors(emp, sc);
            }
            catch (Exception ex)
            {
                #region Error handel for GenericBDEError
                // Service failures are told apart by text in the message. GenericBDEError shows
                // the connection-failure text, AUTHORIZATIONFAILED sends the user to the login
                // page, and InactiveRecordsForApproval rebinds and warns that nothing matched. Any
                // other message is looked up as a resource key.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    return;
                }
                #endregion
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // Passing true ends the response at once, so the return after it is not
                    // reached.
                    Response.Redirect(FormsAuthentication.LoginUrl, true);
                    return;
                }
                else if (ex.Message.Contains("InactiveRecordsForApproval"))
                {
                    #region Error handel for InactiveRecordsForApproval
                    // The grid is rebound before the warning, so the page shows the records'
                    // current state when the warning appears.
                    if (Convert.ToBoolean(hdnViewAllTech.Value))
                    {
                        emp = "All";
                    }
                    else if (Session["TechDetails"] != null)
                        emp = ((Employee)Session["TechDetails"]).EmployeeNo;

                    if (Convert.ToBoolean(hdnViewAllSC.Value))
                    {
                        sc = "All";
                    }
                    else
                    {
                        sc = Request.Form["techViewSC"];
                    }

                    BindLabors(emp, sc);
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_MsgNoMatchingRecord_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    #endregion
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey(ex.Message.Replace("'", "\\'")) + "' , '" + I18NResources.GetContMappByKey("Error").Replace("'", "\\'") + "');</script>", false);
                }
            }
        }

        /// <summary>
        /// Edits or deletes the labour record ticked in the grid for the chosen technician (hdnEmployee):
        /// the page's script posts the record, its day, the new times and task and the reason (labourEdit).
        /// A deletion is sent at once; an edit goes on in the labour details popup (LaborDetails), which sends it.
        /// </summary>
        private void EditDeleteLabor(bool edit)
        {
            try
            {
                // labourEdit is JSON posted by the page's script with the keys id, date, reason,
                // task, start and end. A key that is missing reads as null.
                JObject entry = JObject.Parse(Request.Form["labourEdit"]);
                // ChosenTechnician parses hdnEmployee, so a technician must be chosen on the page
                // before editing or deleting, or the parse fails into the catch below.
                Employee tech = ChosenTechnician();
                DateTime workDate = CommonFunctions.convertStringToDate((string)entry["date"], false);

                ServiceOpen("LaborTimeRecordsService");
                // The record is fetched by id for the technician, work date, selected company and
                // the technician's service center. The posted reason is set on it for both delete
                // and edit.
                LaborTimeRecord record = proxyLaborTimeRecords.GetMatchingLaborTimeRecord(Authentication.CurrentUser.AccessToken, tech, workDate, lstCompany.SelectedValue, tech.ServiceCenter, (int)entry["id"], Authentication.CurrentUser.EmployeeNo);
                record.EditedReason = (string)entry["reason"];
                if (!edit)
                {
                    // A delete is sent at once, and the grid is rebound for this technician with
                    // the service centers saved in Session.
                    proxyLaborTimeRecords.Delete(Authentication.CurrentUser.AccessToken, tech, GetType().Name, record, lstCompany.SelectedValue, Authentication.CurrentUser.EmployeeName, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("LaborTimeRecordsService");
                    BindLabors(tech.EmployeeNo, Session["selectedSC"].ToString());
                    return;
                }
                ServiceClose("LaborTimeRecordsService");

                // Another task of the record's segment: its code and line.
                bool isTaskChanged = (string)entry["task"] != record.TaskCode.Trim();
                // A task change is judged against the stored code after trimming, so a posted
                // "T10" against a stored "T10  " counts as no change.
                if (isTaskChanged)
                {
                    TaskService.TaskClient proxyTask = new TaskService.TaskClient();
                    // First throws when the segment has no estimated task with the posted code on
                    // that work date, and the catch below reports it.
                    pribeVik.ServiceTechManager.DataContracts.Task task = proxyTask.GetEstimatedTasksForSegment(Authentication.CurrentUser.AccessToken, tech, record.ServiceOrderNo, record.ServiceOrderSegmentNo, workDate, workDate, lstCompany.SelectedValue, tech.ServiceCenter, Authentication.CurrentUser.EmployeeNo)
                        .First(t => t.TaskCode.Trim() == (string)entry["task"]);
                    proxyTask.Close();
                    // The new task's code and segment id replace the record's own values, so the
                    // popup works on the chosen task.
                    record.TaskCode = task.TaskCode;
                    record.SegmentID = task.SegmentID;
                }
                // These session keys hand the record to LaborDetails.aspx, which showDialog opens
                // next. The change markers prcChangedLBR, isHLTChanged and isPremiumCodeChanged
                // start as unchanged, and EditedSegmentTask is cleared.
                Session["EditLabor"] = record;
                Session["startDateLBR"] = CommonFunctions.convertStringToDate((string)entry["start"], true);
                Session["endDateLBR"] = CommonFunctions.convertStringToDate((string)entry["end"], true);
                Session["milesLBR"] = record.EstimatedMiles;
                Session["IsTravelMilesLBR"] = false;
                Session["isTaskChanged"] = isTaskChanged;
                Session["prcChangedLBR"] = 0;
                Session["EditedSegmentTask"] = null;
                // Technician holds the Employee object here, while other paths in this page store
                // the display text under the same key.
                Session["Technician"] = tech;
                Session["isHLTChanged"] = false;
                Session["isPremiumCodeChanged"] = false;
                Session["recordTaskCode"] = record.TaskCode;
                Session["SegmentID"] = record.SegmentID;
                Session["SelectedDateLBR"] = (string)entry["date"];
                ScriptManager.RegisterStartupScript(this, GetType(), "EditLabor", "showDialog('LaborDetails.aspx');", true);
            }
            catch (Exception ex)
            {
                // On any failure the labour-records proxy is aborted, and the message is shown
                // after being looked up as a resource key.
                ServiceAbort("LaborTimeRecordsService");
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey(ex.Message.Replace("'", "\\'")) + "' , '" + I18NResources.GetContMappByKey("Error").Replace("'", "\\'") + "');</script>", false);
            }
        }

        /// <summary>
        /// Adds labour of a task (order, segment, task code, times and day posted by the page's script in
        /// labourEdit) for the chosen technician: it goes on in the labour details popup (LaborDetails), which adds it.
        /// </summary>
        private void AddLabor()
        {
            try
            {
                // For an addition, labourEdit carries order, segment, task, start and end. Start
                // and end are parsed with their time part (true).
                JObject entry = JObject.Parse(Request.Form["labourEdit"]);
                Employee tech = ChosenTechnician();
                DateTime start = CommonFunctions.convertStringToDate((string)entry["start"], true);
                DateTime end = CommonFunctions.convertStringToDate((string)entry["end"], true);

                ServiceOpen("ServiceOrderService");
                // The service order is fetched for the posted order and segment over the
                // start-to-end span, for the technician's service center.
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, tech, (string)entry["order"], (string)entry["segment"], start, end, lstCompany.SelectedValue, tech.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                ServiceClose("ServiceOrderService");
                TaskService.TaskClient proxyTask = new TaskService.TaskClient();
                // The task must be one of the segment's estimated tasks in that span, matched on
                // the trimmed code. Otherwise First throws, and the catch reports it.
                pribeVik.ServiceTechManager.DataContracts.Task task = proxyTask.GetEstimatedTasksForSegment(Authentication.CurrentUser.AccessToken, tech, (string)entry["order"], (string)entry["segment"], start, end, lstCompany.SelectedValue, tech.ServiceCenter, Authentication.CurrentUser.EmployeeNo)
                    .First(t => t.TaskCode.Trim() == (string)entry["task"]);
                proxyTask.Close();

                // These session keys hand the order, task, times and technician to
                // LaborDetails.aspx. Start and end each go under two keys, and the selected day is
                // the start's date without time.
                Session["AddLaborWithDetails"] = true;
                Session["TechAuth"] = tech;
                Session["SelectedOrderLBR"] = order;
                Session["SelectedTaskLBR"] = new SegmentTask { ServiceOrder = order, Task = task };
                Session["startTimeLBR"] = Session["startDateLBR"] = start;
                Session["endTimeLBR"] = Session["endDateLBR"] = end;
                Session["prcChangedLBR"] = 0;
                Session["SelectedDateLBR"] = CommonFunctions.convertDateToString(start, false);
                ScriptManager.RegisterStartupScript(this, GetType(), "AddLabor", "showDialog('LaborDetails.aspx');", true);
            }
            catch (Exception ex)
            {
                // On failure the service-order proxy is aborted, and the message is shown after
                // being looked up as a resource key.
                ServiceAbort("ServiceOrderService");
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey(ex.Message.Replace("'", "\\'")) + "' , '" + I18NResources.GetContMappByKey("Error").Replace("'", "\\'") + "');</script>", false);
            }
        }

        /// <summary>
        /// The technician chosen on the page (hdnEmployee, as the technician lookup keeps him).
        /// </summary>
        private Employee ChosenTechnician()
        {
            // The parsing matches Page_Load and btnSubmit_Click: shift times are removed at any
            // depth before deserializing. An empty or non-JSON hdnEmployee makes Parse throw, and
            // the catch blocks of EditDeleteLabor and AddLabor report it.
            JObject jsonObj = JObject.Parse(hdnEmployee.Value);
            jsonObj.Descendants().OfType<JProperty>().Where(p => p.Name.ToLower() == "shiftstarttime" || p.Name.ToLower() == "shiftendtime").ToList().ForEach(att => att.Remove());
            return JsonConvert.DeserializeObject<Employee>(jsonObj.ToString(), new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.IsoDateFormat, DateTimeZoneHandling = DateTimeZoneHandling.Local, DateParseHandling = DateParseHandling.DateTimeOffset });
        }

        #endregion

        #region WebMethods

        /// <summary>
        /// Web Method for getting all technicians
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Employee[] GetTechnician(string searchText, string company)
        {

            // Web methods are static, so a new page object is made only to reach its proxy fields
            // and ServiceOpen and ServiceClose; its controls are not used.
            Employee[] objTechnician = null;
            try
            {
                ApproveLabors objContextRef = new ApproveLabors();
                objContextRef.ServiceOpen("EmployeeService");
                // The search text is lowercased and trimmed before it is sent, and the
                // service-center argument is empty. A null search text throws here, and the
                // rethrow passes it to the caller.
                objTechnician = objContextRef.proxyEmployee.GetAllTechician(Authentication.CurrentUser.AccessToken, company, string.Empty, Authentication.CurrentUser.EmployeeNo.Trim(), Authentication.CurrentUser.RoleName, searchText.ToLower().Trim(), Authentication.CurrentUser.ERPDataLang);
                objContextRef.ServiceClose("EmployeeService");
            }
            catch
            { throw; }

            return objTechnician;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Binds all the configured companies
        /// </summary>
        private void BindCompanies()
        {


            try
            {
                ServiceOpen("SettingsService");
               // The company list is filled with the configured companies. A company query value,
               // when present, wins over the user's own company.
               string[] list = proxySettings.GetConfiguredCompanies(); //Get all configured companies
                ServiceClose("SettingsService");

                lstCompany.DataSource = list;
                lstCompany.DataBind();
                //Sets the company which is coming from Service Technician page as query string
                lstCompany.SelectedValue = Request.QueryString["company"] != null && Request.QueryString["company"] != null ? Request.QueryString["company"].ToString() : Authentication.CurrentUser.Company;

                Session["ALServiceCenters"] = null; // Becz: When Page Fresh load for Selected Company, We have to Bind Servicecenter of Selected Company only
                BindActiveServiceCenter();
            }
            catch
            {
                throw;
            }
        }

        #region ManageCheckbox
        /// <summary>
        /// This method is to bind active service centers in UI checkbox dropdown.
        /// </summary>
        private void BindActiveServiceCenter()
        {
            try
            {
                StringBuilder strServiceCenter = new StringBuilder();

                // With no active centers, the list's HTML is left as it was, so the previous
                // company's boxes stay on screen.
                if (serviceCenters.Count > 0)
                {

                    // The first item is an "All" box. Each center then gets a checkbox named
                    // techViewSC, with its code as both id and value. That name is how the ticked
                    // codes reach Page_Load, btnSubmit_Click, btnApprove_Click and ValidateForm
                    // through Request.Form.
                    strServiceCenter.Append("<li id=checkAllSCMulti><label>" + "<input type=checkbox onchange=ChkAllMulti(this) name=chkcenterMultiAll value=All> All" + "<span></span></label></li>");
                    foreach (ServiceCenter item in serviceCenters)
                    {
                        strServiceCenter.Append("<li>" + "<label>" + "<input type=checkbox  name=techViewSC onchange=ChkSingle(this) id=" + Convert.ToString(item.ServiceCenterCode) + " value=" + Convert.ToString(item.ServiceCenterCode) + "> " + item.ServiceCenterName + "</label>" + "</li>");
                    }
                    filterbyservicecenterid.InnerHtml = strServiceCenter.ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Binds the labors
        /// </summary>
        public void BindLabors(string employee, string sc)
        {
            try
            {

                // A null employee binds nothing and leaves the grids and totals as they were.
                // "All" or an employee number is passed to the service as given.
                if (employee != null)
                {

                    ApproveLaborDetails[] objAllLaborDetails;
                    string fromDate = Convert.ToString(ucFromDate.SelectedDate);
                    string toDate = Convert.ToString(ucToDate.SelectedDate);


                    #region Checkin the values in session
                    // The search is saved before the service call, with sc still in its raw form,
                    // so dummyTimer_Tick and the paging handler can replay it exactly.
                    Dictionary<string, string> lstSearch = new Dictionary<string, string>();
                    lstSearch.Add("Selectedcompany", lstCompany.SelectedValue);
                    lstSearch.Add("SelectedSc", sc);
                    lstSearch.Add("SelectedTech", employee);
                    lstSearch.Add("Selectedstatus", ddlStatus.SelectedValue);
                    lstSearch.Add("SelectedfromDate", fromDate);
                    lstSearch.Add("SelectedtoDate", toDate);


                    lstSearch.Add("txtTechnician", txtTechnician.Value);
                    lstSearch.Add("apserviceorder", txtServiceOrder.Text);

                    // The technician box is disabled when all technicians are shown or when the
                    // user lacks the view-all right.
                    if (employee == "All" || hdnAccessViewAllTech.Value.ToLower().Trim() == "false")
                    {
                        txtTechnician.Disabled = true;
                    }

                    Session["AllData"] = lstSearch;

                    Session["selectedSC"] = sc;
                    #endregion

                    string[] serviceCenterList = null;
                    string strQueryStringSC = string.Empty;

                    #region logic For seleted service Centers
                    // The codes are turned into a quoted list for the service. "A,B" becomes
                    // "'A','B'", and a quote inside a code is doubled, so "O'K" becomes "'O''K'".
                    // "All" is replaced by every active center of the selected company from the
                    // serviceCenters cache.
                    if (sc != "All")
                    {
                        serviceCenterList = sc.Split(',');
                        StringBuilder strBuild = new StringBuilder();
                        for (int i = 0; i < serviceCenterList.Count(); i++)
                        {
                            string Value = string.Format("{0}{1}{2},", "'", serviceCenterList[i].ToString().Replace("'", "''"), "'");
                            strBuild.Append(Value);
                        }
                        sc = strBuild.ToString().TrimEnd(',');

                    }
                    else
                    {
                        sc = string.Join(",", serviceCenters.Select(x => string.Format("'{0}'", x.ServiceCenterCode.Replace("'", "''"))).ToArray()).TrimEnd(',');
                    }
                    #endregion

                    // Page 0 is sent when paging is off, along with ucPaging.PageSize. Otherwise
                    // the paging control's current page is sent.
                    int pageNo = 0;
                    if (!Authentication.CurrentSettings.ApproveLaborPageSize.Equals("0"))
                    {
                        pageNo = ucPaging.CurrentPage;
                    }

                    // The user's ERP data language is passed when it is set, and an empty string
                    // otherwise.
                    string DefaultLang = "";
                    if (Authentication.CurrentUser != null)
                        if (!string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                            DefaultLang = Authentication.CurrentUser.ERPDataLang;

                    ServiceOpen("LaborTimeRecordsService");
                    objAllLaborDetails = proxyLaborTimeRecords.GetALLLaborTimeRecordsForApproveLabor(Authentication.CurrentUser.AccessToken, employee, Convert.ToDateTime(ucFromDate.SelectedDate), Convert.ToDateTime(ucToDate.SelectedDate), lstCompany.SelectedValue, sc, ddlStatus.SelectedValue, txtServiceOrder.Text, pageNo, ucPaging.PageSize, DefaultLang, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("LaborTimeRecordsService");

                    // hdnTotalCount holds the number of rows returned for this page, while the
                    // paging control's total is the RecordCount of the first row. For example, 25
                    // records with page size 10 on page 3 give 5 and 25.
                    if (objAllLaborDetails != null && objAllLaborDetails.Count() > 0)
                    {
                        ApproveLaborGrid.DataSource = objAllLaborDetails;
                        ApproveLaborGrid.DataBind();

                        #region More Info Grid
                        MoreInfoGrid.DataSource = objAllLaborDetails;
                        MoreInfoGrid.DataBind();
                        #endregion

                        #region Labor Info Grid
                        LaborInfoGrid.DataSource = objAllLaborDetails;
                        LaborInfoGrid.DataBind();
                        #endregion

                        hdnTotalCount.Value = Convert.ToString(objAllLaborDetails.Length);
                        ucPaging.TotalCount = objAllLaborDetails[0].RecordCount;
                    }
                    else
                    {
                        // With no records, a single empty row is bound so all three grids still
                        // render their headers. The RowDataBound handlers hide that row because
                        // its SONum is empty.
                        ApproveLaborDetails obj = new ApproveLaborDetails();
                        List<ApproveLaborDetails> lstData = new List<ApproveLaborDetails>();
                        lstData.Add(obj);
                        ApproveLaborGrid.DataSource = lstData;
                        ApproveLaborGrid.DataBind();

                        #region More Info Grid
                        MoreInfoGrid.DataSource = lstData;
                        MoreInfoGrid.DataBind();
                        #endregion

                        #region Labor Info Grid
                        LaborInfoGrid.DataSource = lstData;
                        LaborInfoGrid.DataBind();
                        #endregion

                        hdnTotalCount.Value = "0";
                        ucPaging.TotalCount = 0;
                    }

                    // Totals use rounded durations when the company approves on rounded times, and
                    // raw durations otherwise. With a null or empty result, every total shows
                    // 0.00.
                    if ((Authentication.CurrentCompanyParameters(lstCompany.SelectedValue) != null && Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).RoundedTimesApproval))
                    {
                        CalculateRoundedHours(objAllLaborDetails);
                    }
                    else
                    {
                        CalculateHours(objAllLaborDetails);
                    }
                    // recordSelectionLabel refreshes the selection text on the client after each
                    // bind.
                    System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "recordSelectionLabel", "recordSelectionLabel();", true);
                }
            }
            catch (Exception)
            {
                ServiceAbort("ServiceOrderService");
                throw;
            }
        }

        /// <summary>
        /// Sets the default filter parameters.
        /// </summary>
        public void SetDefaultFilterParameters()
        {
            //Sets the company which is comming from Service Technician page as query string
            lstCompany.SelectedValue = Request.QueryString["company"] != null && Request.QueryString["company"] != null ? Request.QueryString["company"].ToString() : Authentication.CurrentUser.Company;

            Session["ALServiceCenters"] = null; // Becz: When reset clicked then We have to refresh Sessoin that contain Bind Service Center
            BindActiveServiceCenter();
            // The service-center selection goes back to the user's own center, and the client
            // script then ticks that center in the rebuilt list.
            Session["selectedSC"] = Authentication.CurrentUser.ServiceCenter;

            chkViewAllSC.Attributes.Remove("checked"); // To Unchecked the "View all for Servie Center Checkbox"
            divFilter.Attributes.Add("disabled", "false");
            hdnViewAllSC.Value = "false";

            System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "ResetCheckboxState", "MaintainCheckboxState('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(Session["selectedSC"]).Replace("'", "")) + "');", true);

            txtTechnician.Attributes.Add("disabled", "true");
            // View-all technicians is turned on only for users with the right. Other users keep
            // the technician box disabled and see only their own records.
            if (hdnAccessViewAllTech.Value.ToLower().Trim() == "true")
            {
                chkViewAllTech.Attributes.Add("checked", "true");
                chkViewAllTech.Attributes.Remove("disabled");
                hdnViewAllTech.Value = "true";
            }
            // The signed-in user becomes the technician, both in the text box and in TechDetails.
            txtTechnician.Value = Authentication.CurrentUser.EmployeeNo.Trim() + " - " + Authentication.CurrentUser.EmployeeName.Trim();
            Session["Technician"] = txtTechnician.Value;
            Session["TechDetails"] = Authentication.CurrentUser;



            // Status returns to its first entry. The dates return to the first-load range, from
            // WorkDays before today up to today.
            ddlStatus.SelectedIndex = 0;
            ucToDate.SelectedDate = CommonFunctions.convertStringToDate(Authentication.CurrentTime.ToString(), false);
            ucFromDate.SelectedDate = CommonFunctions.convertStringToDate(Authentication.CurrentTime.AddDays(-Convert.ToInt32(Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).WorkDays)).ToString(), false);

            hdnFromDate.Value = CommonFunctions.convertDateToString(Authentication.CurrentTime.AddDays(-Convert.ToInt32(Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).WorkDays)), false);
            hdnToDate.Value = CommonFunctions.convertDateToString(Authentication.CurrentTime, false);
            txtServiceOrder.Text = string.Empty;
        }

        /// <summary>
        /// Clears the grid data to null value
        /// </summary>
        public void ClearGrid()
        {
            // This binds the same single blank row that BindLabors uses when there are no results,
            // so the headers stay and the row is hidden. The paging total is set to zero.
            ApproveLaborDetails obj = new ApproveLaborDetails();

            List<ApproveLaborDetails> lstData = new List<ApproveLaborDetails>();
            lstData.Add(obj);
            ApproveLaborGrid.DataSource = lstData;
            ApproveLaborGrid.DataBind();

            #region More Info Grid
            MoreInfoGrid.DataSource = lstData;
            MoreInfoGrid.DataBind();
            #endregion

            #region Labor Info Grid
            LaborInfoGrid.DataSource = lstData;
            LaborInfoGrid.DataBind();
            #endregion

            ucPaging.TotalCount = 0;
            // Passing null skips every sum and the break-code lookup, so all totals show 0.00.
            if ((Authentication.CurrentCompanyParameters(lstCompany.SelectedValue) != null && Authentication.CurrentCompanyParameters(lstCompany.SelectedValue).RoundedTimesApproval))
            {
                CalculateRoundedHours(null);
            }
            else
            {
                CalculateHours(null);
            }
        }

        /// <summary>
        /// Approves selected Labor Lines.
        /// </summary>
        private void ApproveLaborLines(List<int> listAllData)
        {
            try
            {
                ServiceOpen("LaborTimeRecordsService");
                // The ids are sent with the company, the approver's name and number, a fixed
                // source text and the user's culture id. Failures are rethrown to
                // btnApprove_Click, which tells them apart by message.
                proxyLaborTimeRecords.ApproveLabors(Authentication.CurrentUser.AccessToken, this.lstCompany.SelectedValue, Authentication.CurrentUser.EmployeeName, "pribeVikWeb", Authentication.CurrentUser.CultureID.ToString(), listAllData.ToArray(), Authentication.CurrentUser.EmployeeNo);
                ServiceClose("LaborTimeRecordsService");
            }
            catch
            {
                ServiceAbort("ServiceOrderService");
                throw;
            }
        }

        /// <summary>
        /// Calculates sum of hours for filter criteria.
        /// </summary>
        private void CalculateHours(ApproveLaborDetails[] labor)
        {
            try
            {
                // All eighteen totals start at zero, so each shows 0.00 when labor is null.
                double clkinHours, laborHours, breakHours, paidBreakHours, idleHours, clkApproved, laborApproved, breakApproved, paidBreakApproved, idleApproved, clkUnapproved, laborUnapproved, breakUnapproved, paidBreakUnapproved, idleUnapproved, consolidatedHours, consolidatedolApproved, consolidatedolUnapproved;
                clkinHours = laborHours = breakHours = paidBreakHours = idleHours = clkApproved = laborApproved = breakApproved = paidBreakApproved = idleApproved = clkUnapproved = laborUnapproved = breakUnapproved = paidBreakUnapproved = idleUnapproved = consolidatedHours = consolidatedolApproved = consolidatedolUnapproved = 0;
                string Breakcode = string.Empty;
                bool addBreakInConsolHrs = Convert.ToBoolean(Authentication.CurrentSettings.AddBreakInConsolidatedTime);

                if (labor != null)
                {
                    // Records are grouped by segment id. Clock records match ClockInOutSegmentID,
                    // break records match LunchSegmentID, idle records match IdleSegmentID, and
                    // labour is every record in none of those groups. Each group is split by the
                    // Approved flag, and each sum is rounded to two decimals before the totals are
                    // added.
                    clkApproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.ClockInOutSegmentID && a.Approved).Sum(s => s.Duration);
                    clkApproved = Math.Round(clkApproved, 2);
                    clkUnapproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.ClockInOutSegmentID && a.Approved == false).Sum(s => s.Duration);
                    clkUnapproved = Math.Round(clkUnapproved, 2);

                    clkinHours = clkApproved + clkUnapproved;

                    laborApproved = labor.Where(a => a.SegmentID.Trim() != Authentication.CurrentSettings.ClockInOutSegmentID.Trim() && a.SegmentID.Trim() != Authentication.CurrentSettings.IdleSegmentID.Trim() && a.SegmentID.Trim() != Authentication.CurrentSettings.LunchSegmentID.Trim() && a.Approved).Sum(s => s.Duration);
                    laborApproved = Math.Round(laborApproved, 2);
                    laborUnapproved = labor.Where(a => a.SegmentID.Trim() != Authentication.CurrentSettings.ClockInOutSegmentID.Trim() && a.SegmentID.Trim() != Authentication.CurrentSettings.IdleSegmentID.Trim() && a.SegmentID.Trim() != Authentication.CurrentSettings.LunchSegmentID.Trim() && a.Approved == false).Sum(s => s.Duration);
                    laborUnapproved = Math.Round(laborUnapproved, 2);
                    laborHours = laborApproved + laborUnapproved;

                    breakApproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim() && a.Approved).Sum(s => s.Duration);
                    breakApproved = Math.Round(breakApproved, 2);

                    breakUnapproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim() && a.Approved == false).Sum(s => s.Duration);
                    breakUnapproved = Math.Round(breakUnapproved, 2);

                    breakHours = breakApproved + breakUnapproved;

                    // The break code is fetched from the settings service on each calculation. An
                    // empty code means no paid break is split out.
                    ServiceOpen("SettingsService");
                    Breakcode = proxySettings.Getbreakcode(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo).Trim();
                    ServiceClose("SettingsService");

                    // Paid break is the part of break time whose task code equals the break code,
                    // and it is taken out of break time. For example, approved break rows of 0.50
                    // with the break code and 0.75 with another code give paid break 0.50 and
                    // break 0.75.
                    if (Breakcode != string.Empty)
                    {
                        paidBreakApproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim() && a.TaskCode != null && a.TaskCode.Trim() == Breakcode && a.Approved).Sum(s => s.Duration);
                        paidBreakApproved = Math.Round(paidBreakApproved, 2);
                        paidBreakUnapproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim() && a.TaskCode != null && a.TaskCode.Trim() == Breakcode && a.Approved == false).Sum(s => s.Duration);
                        paidBreakUnapproved = Math.Round(paidBreakUnapproved, 2);
                        paidBreakHours = paidBreakApproved + paidBreakUnapproved;
                        breakApproved = breakApproved - paidBreakApproved;
                        breakUnapproved = breakUnapproved - paidBreakUnapproved;
                        breakHours = breakApproved + breakUnapproved;
                    }

                    idleApproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.IdleSegmentID.Trim() && a.Approved).Sum(s => s.Duration);
                    idleApproved = Math.Round(idleApproved, 2);
                    idleUnapproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.IdleSegmentID.Trim() && a.Approved == false).Sum(s => s.Duration);
                    idleUnapproved = Math.Round(idleUnapproved, 2);
                    idleHours = idleApproved + idleUnapproved;
                }

                // Each total is printed with two decimals, so 7.5 shows as 7.50.
                lblTotalClockinHrs.Text = clkinHours.ToString("#0.00");
                lblTotalClockinAppHrs.Text = clkApproved.ToString("#0.00");
                lblTotalClockinUnappHr.Text = clkUnapproved.ToString("#0.00");

                lblTotalLaborHrs.Text = laborHours.ToString("#0.00");
                lblAppLaborHrs.Text = laborApproved.ToString("#0.00");
                lblUnappLaborHrs.Text = laborUnapproved.ToString("#0.00");

                lblTotalBreakHrs.Text = breakHours.ToString("#0.00");
                lblAppBreakHrs.Text = breakApproved.ToString("#0.00");
                lblUnappBreakHrs.Text = breakUnapproved.ToString("#0.00");

                lblTotalPaidBreakHrs.Text = paidBreakHours.ToString("#0.00");
                lblAppPaidBreakHrs.Text = paidBreakApproved.ToString("#0.00");
                lblUnappPaidBreakHrs.Text = paidBreakUnapproved.ToString("#0.00");

                lblTotalIdleHrs.Text = idleHours.ToString("#0.00");
                lblAppIdleHrs.Text = idleApproved.ToString("#0.00");
                lblUnappIdleHrs.Text = idleUnapproved.ToString("0.00");

                string formula = string.Empty;
                // The formula label is cleared first. The text built next always names labour,
                // idle and paid break, and it adds break only when AddBreakInConsolidatedTime is
                // on.
                lblConsolidatedHrFormula.Text = formula;
                formula += I18NResources.GetContMappByKey("_LaborHrs_") + " + " + I18NResources.GetContMappByKey("_IdleHrs_") + " + " + I18NResources.GetContMappByKey("_PaidBreakHrs_");

                // TechDetails decides whether paid break counts. It is added only for a technician
                // in Session who is not IsNonService, and only when a break code exists.
                Employee empDetails = (Employee)Session["TechDetails"];

                // Consolidated hours are labour plus idle, plus paid break when allowed, plus
                // break when the setting is on. For example, labour 6.00, idle 0.50, paid break
                // 0.50 and break 0.75 with both conditions met give 7.75.
                consolidatedHours = laborHours + idleHours;
                consolidatedolApproved = laborApproved + idleApproved;
                consolidatedolUnapproved = laborUnapproved + idleUnapproved;

                if (empDetails != null && !empDetails.IsNonService && Breakcode != string.Empty)
                {
                    consolidatedHours = consolidatedHours + paidBreakHours;
                    consolidatedolApproved = consolidatedolApproved + paidBreakApproved;
                    consolidatedolUnapproved = consolidatedolUnapproved + paidBreakUnapproved;
                }

                // By this point break time already excludes paid break, so turning the setting on
                // does not count paid break twice.
                consolidatedHours = consolidatedHours + (addBreakInConsolHrs ? breakHours : 0);
                consolidatedolApproved = consolidatedolApproved + (addBreakInConsolHrs ? breakApproved : 0);
                consolidatedolUnapproved = consolidatedolUnapproved + (addBreakInConsolHrs ? breakUnapproved : 0);

                lblTotalConsolidatedHrs.Text = consolidatedHours.ToString("#0.00");
                lblAppConsolidatedHrs.Text = consolidatedolApproved.ToString("#0.00");
                lblUnappConsolidatedHrs.Text = consolidatedolUnapproved.ToString("#0.00");

                // The separator is added only when the break term follows it.
                if (formula != string.Empty & addBreakInConsolHrs)
                    formula += " + ";

                formula += (addBreakInConsolHrs ? I18NResources.GetContMappByKey("_BreakHrs_") : string.Empty);
                if (formula != string.Empty)
                    lblConsolidatedHrFormula.Text = I18NResources.GetContMappByKey("_ConsolidatedHrs_") + " = " + formula;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Calculates sum of rounded hours for filter criteria.
        /// </summary>
        private void CalculateRoundedHours(ApproveLaborDetails[] labor)
        {
            try
            {
                // Uses the same grouping, rounding and formulas as CalculateHours, with
                // RoundedDuration in place of Duration. CalculateHours has the worked totals.
                double clkinHours, laborHours, breakHours, paidBreakHours, idleHours, clkApproved, laborApproved, breakApproved, paidBreakApproved, idleApproved, clkUnapproved, laborUnapproved, breakUnapproved, paidBreakUnapproved, idleUnapproved, consolidatedHours, consolidatedolApproved, consolidatedolUnapproved;
                clkinHours = laborHours = breakHours = paidBreakHours = idleHours = clkApproved = laborApproved = breakApproved = paidBreakApproved = idleApproved = clkUnapproved = laborUnapproved = breakUnapproved = paidBreakUnapproved = idleUnapproved = consolidatedHours = consolidatedolApproved = consolidatedolUnapproved = 0;
                string Breakcode = string.Empty;
                bool addBreakInConsolHrs = Convert.ToBoolean(Authentication.CurrentSettings.AddBreakInConsolidatedTime);

                if (labor != null)
                {
                    clkApproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.ClockInOutSegmentID && a.Approved).Sum(s => s.RoundedDuration);
                    clkApproved = Math.Round(clkApproved, 2);
                    clkUnapproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.ClockInOutSegmentID && a.Approved == false).Sum(s => s.RoundedDuration);
                    clkUnapproved = Math.Round(clkUnapproved, 2);

                    clkinHours = clkApproved + clkUnapproved;

                    laborApproved = labor.Where(a => a.SegmentID.Trim() != Authentication.CurrentSettings.ClockInOutSegmentID.Trim() && a.SegmentID.Trim() != Authentication.CurrentSettings.IdleSegmentID.Trim() && a.SegmentID.Trim() != Authentication.CurrentSettings.LunchSegmentID.Trim() && a.Approved).Sum(s => s.RoundedDuration);
                    laborApproved = Math.Round(laborApproved, 2);
                    laborUnapproved = labor.Where(a => a.SegmentID.Trim() != Authentication.CurrentSettings.ClockInOutSegmentID.Trim() && a.SegmentID.Trim() != Authentication.CurrentSettings.IdleSegmentID.Trim() && a.SegmentID.Trim() != Authentication.CurrentSettings.LunchSegmentID.Trim() && a.Approved == false).Sum(s => s.RoundedDuration);
                    laborUnapproved = Math.Round(laborUnapproved, 2);
                    laborHours = laborApproved + laborUnapproved;

                    breakApproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim() && a.Approved).Sum(s => s.RoundedDuration);
                    breakApproved = Math.Round(breakApproved, 2);

                    breakUnapproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim() && a.Approved == false).Sum(s => s.RoundedDuration);
                    breakUnapproved = Math.Round(breakUnapproved, 2);

                    breakHours = breakApproved + breakUnapproved;

                    ServiceOpen("SettingsService");
                    Breakcode = proxySettings.Getbreakcode(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo).Trim();
                    ServiceClose("SettingsService");

                    if (Breakcode != string.Empty)
                    {
                        paidBreakApproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim() && a.TaskCode != null && a.TaskCode.Trim() == Breakcode && a.Approved).Sum(s => s.RoundedDuration);
                        paidBreakApproved = Math.Round(paidBreakApproved, 2);
                        paidBreakUnapproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim() && a.TaskCode != null && a.TaskCode.Trim() == Breakcode && a.Approved == false).Sum(s => s.RoundedDuration);
                        paidBreakUnapproved = Math.Round(paidBreakUnapproved, 2);
                        paidBreakHours = paidBreakApproved + paidBreakUnapproved;
                        breakApproved = breakApproved - paidBreakApproved;
                        breakUnapproved = breakUnapproved - paidBreakUnapproved;
                        breakHours = breakApproved + breakUnapproved;
                    }

                    idleApproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.IdleSegmentID.Trim() && a.Approved).Sum(s => s.RoundedDuration);
                    idleApproved = Math.Round(idleApproved, 2);
                    idleUnapproved = labor.Where(a => a.SegmentID.Trim() == Authentication.CurrentSettings.IdleSegmentID.Trim() && a.Approved == false).Sum(s => s.RoundedDuration);
                    idleUnapproved = Math.Round(idleUnapproved, 2);
                    idleHours = idleApproved + idleUnapproved;
                }

                lblTotalClockinHrs.Text = clkinHours.ToString("#0.00");
                lblTotalClockinAppHrs.Text = clkApproved.ToString("#0.00");
                lblTotalClockinUnappHr.Text = clkUnapproved.ToString("#0.00");

                lblTotalLaborHrs.Text = laborHours.ToString("#0.00");
                lblAppLaborHrs.Text = laborApproved.ToString("#0.00");
                lblUnappLaborHrs.Text = laborUnapproved.ToString("#0.00");

                lblTotalBreakHrs.Text = breakHours.ToString("#0.00");
                lblAppBreakHrs.Text = breakApproved.ToString("#0.00");
                lblUnappBreakHrs.Text = breakUnapproved.ToString("#0.00");

                lblTotalPaidBreakHrs.Text = paidBreakHours.ToString("#0.00");
                lblAppPaidBreakHrs.Text = paidBreakApproved.ToString("#0.00");
                lblUnappPaidBreakHrs.Text = paidBreakUnapproved.ToString("#0.00");

                lblTotalIdleHrs.Text = idleHours.ToString("#0.00");
                lblAppIdleHrs.Text = idleApproved.ToString("#0.00");
                lblUnappIdleHrs.Text = idleUnapproved.ToString("0.00");

                string formula = string.Empty;
                lblConsolidatedHrFormula.Text = formula;
                formula += I18NResources.GetContMappByKey("_LaborHrs_") + " + " + I18NResources.GetContMappByKey("_IdleHrs_") + " + " + I18NResources.GetContMappByKey("_PaidBreakHrs_");

                Employee empDetails = (Employee)Session["TechDetails"];

                consolidatedHours = laborHours + idleHours;
                consolidatedolApproved = laborApproved + idleApproved;
                consolidatedolUnapproved = laborUnapproved + idleUnapproved;

                // The paid-break rule differs from CalculateHours. With the view-all-technicians
                // box checked, paid break is added whenever a break code exists; otherwise the
                // IsNonService rule applies. With no TechDetails in Session, it is not added.
                if (empDetails != null)
                {
                    //On click of select all technicians, this check is required to include paid break hours in consolidated hours
                    if (chkViewAllTech.Checked)
                    {
                        if (Breakcode != string.Empty)
                        {
                            consolidatedHours = consolidatedHours + paidBreakHours;
                            consolidatedolApproved = consolidatedolApproved + paidBreakApproved;
                            consolidatedolUnapproved = consolidatedolUnapproved + paidBreakUnapproved;
                        }
                    }
                    else if (!empDetails.IsNonService && Breakcode != string.Empty)
                    {
                        consolidatedHours = consolidatedHours + paidBreakHours;
                        consolidatedolApproved = consolidatedolApproved + paidBreakApproved;
                        consolidatedolUnapproved = consolidatedolUnapproved + paidBreakUnapproved;
                    }
                }

                consolidatedHours = consolidatedHours + (addBreakInConsolHrs ? breakHours : 0);
                consolidatedolApproved = consolidatedolApproved + (addBreakInConsolHrs ? breakApproved : 0);
                consolidatedolUnapproved = consolidatedolUnapproved + (addBreakInConsolHrs ? breakUnapproved : 0);

                lblTotalConsolidatedHrs.Text = consolidatedHours.ToString("#0.00");
                lblAppConsolidatedHrs.Text = consolidatedolApproved.ToString("#0.00");
                lblUnappConsolidatedHrs.Text = consolidatedolUnapproved.ToString("#0.00");

                if (formula != string.Empty & addBreakInConsolHrs)
                    formula += " + ";

                formula += (addBreakInConsolHrs ? I18NResources.GetContMappByKey("_BreakHrs_") : string.Empty);
                if (formula != string.Empty)
                    lblConsolidatedHrFormula.Text = I18NResources.GetContMappByKey("_ConsolidatedHrs_") + " = " + formula;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Validates the form.
        /// </summary>
        private bool ValidateForm()
        {
            bool isValid = true;
            // The checks run in order, and the first failure shows its alert and returns false.
            // They fail when no service center is ticked while view-all is off, when the from-date
            // is after the to-date, or when either date is after today.
            String sc = Request.Form["techViewSC"];
            if (!Convert.ToBoolean(hdnViewAllSC.Value))
            {
                if ((sc == null) || (sc.Length == 0))
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("ApproveLabor_ServiceCenterValidation").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_InformationHdr_").Replace("'", "\\'") + "');</script>", false);
                    return false;
                }
            }
            // Both pickers must hold a date, because Value throws on an empty one. btnSubmit_Click
            // then reports that as a message.
            DateTime fromdate = ucFromDate.SelectedDate.Value;
            DateTime toDate = ucToDate.SelectedDate.Value;
            if (fromdate > toDate)
            {
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("ApproveLabor_DatesValidation").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_InformationHdr_").Replace("'", "\\'") + "');</script>", false);
                return false;
            }

            // Only the date part of the current time is compared, so a range ending today passes.
            if (fromdate > Authentication.CurrentTime.Date || toDate > Authentication.CurrentTime.Date)
            {
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("ApproveLabor_FromToDate_ValMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_InformationHdr_").Replace("'", "\\'") + "');</script>", false);
                return false;
            }

            return isValid;
        }

        /// <summary>
        /// Service Rights for Approve Labors
        /// </summary>
        private void CheckRights()
        {
            try
            {
                // This method only turns things on. Approve needs Authorize, add clock and add
                // labour need New, edit needs Edit, and delete needs Delete.
                foreach (AccessRights item in Authentication.AccessRights)
                {
                    if (item.MenuCode.ToLower() == "approvelabor")
                    {
                        if (item.Authorize == true)
                        {
                            btnApprove.Visible = true;
                        }
                        if (item.New == true)
                        {
                            btnAddClock.Visible = true;
                            btnAddLabor.Visible = true;
                        }
                        if (item.Edit == true)
                        {
                            btnEditLabor.Visible = true;
                        }
                        if (item.Delete == true)
                        {
                            btnDeleteLabor.Visible = true;
                        }
                        // The loop stops at the approvelabor entry, so a managelaborfortech entry
                        // listed after it is never read and the view-all flag is not set.
                        break;
                    }
                    else if (item.MenuCode.ToLower() == "managelaborfortech")
                    {
                        // managelaborfortech with Authorize sets hdnAccessViewAllTech to true,
                        // which every view-all check in the page reads.
                        if (item.Authorize == true)
                        {
                            hdnAccessViewAllTech.Value = "true";
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Applies the culture specific(I18N) names. to all dynamic labels.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            try
            {
                // Runs on every request from Page_Load, and each text is read from the resources
                // by key.
                lblViewAllSC.Text = I18NResources.GetContMappByKey("_lblViewAllSC_");
                lblViewAllTech.Text = I18NResources.GetContMappByKey("_lblViewAllTech_");
                lblCompany.Text = I18NResources.GetContMappByKey("_Company_");
                lblFromDate.Text = I18NResources.GetContMappByKey("_FromDate_");
                ucToDate.DateLabelText = I18NResources.GetContMappByKey("_ToDate_");

                btnAddClock.Text = I18NResources.GetContMappByKey("_AddClockMeal_");
                btnAddLabor.Text = I18NResources.GetContMappByKey("_AddLabor_");
                btnEditLabor.Text = I18NResources.GetContMappByKey("_EditLabor_");
                btnDeleteLabor.Text = I18NResources.GetContMappByKey("_DeleteLabor_");

                btnReset.Text = I18NResources.GetContMappByKey("Reset"); ;
                lblServiceCenter.Text = I18NResources.GetContMappByKey("_ServiceCenter_");
                lblTechnician.Text = I18NResources.GetContMappByKey("_Technician_");
                Page.Header.Title = I18NResources.GetContMappByKey("ApproveLabor");
                hdnvalidEmp.Value = I18NResources.GetContMappByKey("EnterValidTechnicianMsg");
                hdnenterEmp.Value = I18NResources.GetContMappByKey("EnterTechnicianMsg");
                hdnalert.Value = I18NResources.GetContMappByKey("AlertHdr");
                hdnSelectOne.Value = I18NResources.GetContMappByKey("_pls_sel_rec_app_");

                lblAppHrs.Text = I18NResources.GetContMappByKey("_Approved_");
                lblUnappHrs.Text = I18NResources.GetContMappByKey("_Unapproved_");
                lblTotalHrs.Text = I18NResources.GetContMappByKey("_Total_");
                lblTotalTime.Text = I18NResources.GetContMappByKey("_ClkInOutHrs_");
                lblIdleHours.Text = I18NResources.GetContMappByKey("_IdleHrs_");
                lblBreakHours.Text = I18NResources.GetContMappByKey("_BreakHrs_");
                lblPaidBreakHours.Text = I18NResources.GetContMappByKey("_PaidBreakHrs_");

                lblApprove.Text = I18NResources.GetContMappByKey("_Status_");
                lblServiceOrder.Text = I18NResources.GetContMappByKey("_ServiceOrder_");
                btnSubmit.Text = I18NResources.GetContMappByKey("_lblSubmit_");
                btnApprove.Text = I18NResources.GetContMappByKey("ApproveLaborTitle");
                chkViewAllSC.Attributes["title"] = I18NResources.GetContMappByKey("_lblViewAllSC_");
                chkViewAllTech.Attributes["title"] = I18NResources.GetContMappByKey("_lblViewAllTech_");
                btnMoreInfo.Text = I18NResources.GetContMappByKey("_lblMoreInfo_");
                btnLaborData.Text = I18NResources.GetContMappByKey("_lblLaborData_");
                lblSelectSC.Text = I18NResources.GetContMappByKey("SelectServiceCenters");
                lblLaborHrs.Text = I18NResources.GetContMappByKey("_LaborHrs_");

                hdnAddLabor.Value = I18NResources.GetContMappByKey("_AddLabor_");
                hdnEditTask.Value = I18NResources.GetContMappByKey("_EditTask_");
                hdnSelectedEntriesLabel.Value = I18NResources.GetContMappByKey("_selected_entries_");

                lblConsolidatedHrs.Text = I18NResources.GetContMappByKey("_ConsolidatedHrs_");
                hdnCancel.Value = I18NResources.GetContMappByKey("_Cancel_");
                btnLaborInfo.Text = I18NResources.GetContMappByKey("_LaborDetails_");

                StringBuilder strmsg = new StringBuilder();
                // Four messages become properties of JSMessage.prototype on the client.
                // Carriage-return line feeds are removed and single quotes escaped, so each text
                // fits in one quoted literal.
                strmsg.Append("<script> " + "JSMessage.prototype.RecAdminEditDel = '" + I18NResources.GetContMappByKey("_RecAdminEditDel_").Replace("\r\n", "").Replace("'", "\\'") + "';");
                strmsg.Append("JSMessage.prototype.RecRewEditDel = '" + I18NResources.GetContMappByKey("_RecRewEditDel_").Replace("\r\n", "").Replace("'", "\\'") + "';");
                strmsg.Append("JSMessage.prototype.RecPrcEditDel = '" + I18NResources.GetContMappByKey("_RecPrcEditDel_").Replace("\r\n", "").Replace("'", "\\'") + "';");
                strmsg.Append("JSMessage.prototype.InformationHdr = '" + I18NResources.GetContMappByKey("_InformationHdr_").Replace("\r\n", "").Replace("'", "\\'") + "';</script>");

                // The script is registered under the key "Msg", so a second registration with the
                // same key in the same request is ignored.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Msg", strmsg.ToString());

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Applies the labor grid header.
        /// </summary>
        /// <param name="e">The <see cref="GridViewRowEventArgs"/> instance containing the event data.</param>
        private void ApplyLaborGridHeader(GridViewRowEventArgs e)
        {
            ((Label)e.Row.FindControl("lblApprovedHdr")).Text = I18NResources.GetContMappByKey("_Approved_");
            ((Label)e.Row.FindControl("lblTechHdr")).Text = I18NResources.GetContMappByKey("_Technician_");
            ((Label)e.Row.FindControl("lblSONoHdr")).Text = I18NResources.GetContMappByKey("_SONumber_");
            ((Label)e.Row.FindControl("lblSOSNoHdr")).Text = I18NResources.GetContMappByKey("_SegNo_");
            ((Label)e.Row.FindControl("lblTaskHdr")).Text = I18NResources.GetContMappByKey("_Task_");
            ((Label)e.Row.FindControl("lblWorkDateHdr")).Text = I18NResources.GetContMappByKey("lblWorkDate");
            ((Label)e.Row.FindControl("lblStartTimeHdr")).Text = I18NResources.GetContMappByKey("_StartTime_");
            ((Label)e.Row.FindControl("lblEndDateHdr")).Text = I18NResources.GetContMappByKey("_EndTime_");
            ((Label)e.Row.FindControl("lblDurationHdr")).Text = I18NResources.GetContMappByKey("_Duration_");
            ((Label)e.Row.FindControl("lblRoundedDurationHdr")).Text = I18NResources.GetContMappByKey("_RoundedDuration_");
            ((Label)e.Row.FindControl("lblCustomerHdr")).Text = I18NResources.GetContMappByKey("_CCustomer_");
            ((Label)e.Row.FindControl("lblSCHdr")).Text = I18NResources.GetContMappByKey("_ServiceCenter_");
            ((Label)e.Row.FindControl("lblHLTHdr")).Text = I18NResources.GetContMappByKey("_HourlyLaborType_");
            ((Label)e.Row.FindControl("lblSegmentDescriptionHdr")).Text = I18NResources.GetContMappByKey("_SegmentDescription_");
            ((Label)e.Row.FindControl("lblBatchCodeHdr")).Text = I18NResources.GetContMappByKey("_BatchCode_");
            ((Label)e.Row.FindControl("lblBatchSeqHdr")).Text = I18NResources.GetContMappByKey("_BatchSequence_");
            ((Label)e.Row.FindControl("lblLineNoHdr")).Text = I18NResources.GetContMappByKey("_LineNo_");
            ((Label)e.Row.FindControl("lblComponentHdr")).Text = I18NResources.GetContMappByKey("Component");
            ((Label)e.Row.FindControl("lblErrorDescriptionHdr")).Text = I18NResources.GetContMappByKey("_ErrorDescription_");
            ((Label)e.Row.FindControl("lblCreatedByHdr")).Text = I18NResources.GetContMappByKey("_CreatedBy_");
            ((Label)e.Row.FindControl("lblDurationInTimesHdr")).Text = I18NResources.GetContMappByKey("_lblDurationInTime_");
        }

        /// <summary>
        /// Applies the more information grid header.
        /// </summary>
        /// <param name="e">The <see cref="GridViewRowEventArgs"/> instance containing the event data.</param>
        private void ApplyMoreInfoGridHeader(GridViewRowEventArgs e)
        {
            ((Label)e.Row.FindControl("lblSequenceNoHdr")).Text = I18NResources.GetContMappByKey("_SequenceNo_");
            ((Label)e.Row.FindControl("lblUnitNoHdr")).Text = I18NResources.GetContMappByKey("_UnitNumber_");
            ((Label)e.Row.FindControl("lblSerialNoHdr")).Text = I18NResources.GetContMappByKey("_SerialNo_");
            ((Label)e.Row.FindControl("lblModelHdr")).Text = I18NResources.GetContMappByKey("_Model_");
            ((Label)e.Row.FindControl("lblRoundedStartTimeHdr")).Text = I18NResources.GetContMappByKey("_RoundedStartTime_");
            ((Label)e.Row.FindControl("lblRoundedEndTimeHdr")).Text = I18NResources.GetContMappByKey("_RoundedEndTime_");
            ((Label)e.Row.FindControl("lblApprovedByHdr")).Text = I18NResources.GetContMappByKey("_ApprovedBy_");
            ((Label)e.Row.FindControl("lblApprovedDateHdr")).Text = I18NResources.GetContMappByKey("_ApprovedDate_");
            ((Label)e.Row.FindControl("lblApprovedSourceHdr")).Text = I18NResources.GetContMappByKey("_ApprovedSource_");
            ((Label)e.Row.FindControl("lbSourceHdr")).Text = I18NResources.GetContMappByKey("_Source_");
            ((Label)e.Row.FindControl("lblTimeLogIDHdr")).Text = I18NResources.GetContMappByKey("_TimeLogID_");
            ((Label)e.Row.FindControl("lblPremiumCode1Hdr")).Text = I18NResources.GetContMappByKey("_PremiumCode1_");
            ((Label)e.Row.FindControl("lblPremiumCode2Hdr")).Text = I18NResources.GetContMappByKey("_PremiumCode2_");
            ((Label)e.Row.FindControl("lblPremiumCode3Hdr")).Text = I18NResources.GetContMappByKey("_PremiumCode3_");
            ((Label)e.Row.FindControl("lblPremiumCode4Hdr")).Text = I18NResources.GetContMappByKey("_PremiumCode4_");
            ((Label)e.Row.FindControl("lblPremiumCode5Hdr")).Text = I18NResources.GetContMappByKey("_PremiumCode5_");

        }

        /// <summary>
        /// Applies the labor information grid header.
        /// </summary>
        /// <param name="e">The <see cref="GridViewRowEventArgs"/> instance containing the event data.</param>
        private void ApplyLaborInfoGridGridHeader(GridViewRowEventArgs e)
        {
            ((Label)e.Row.FindControl("lblShift")).Text = I18NResources.GetContMappByKey("_Shift_");
            ((Label)e.Row.FindControl("lblField")).Text = I18NResources.GetContMappByKey("_Field_");
            ((Label)e.Row.FindControl("lblTravel")).Text = I18NResources.GetContMappByKey("_Travel_");
            ((Label)e.Row.FindControl("lblDstTrvl")).Text = I18NResources.GetContMappByKey("_DistanceTravelled_");
            ((Label)e.Row.FindControl("lblDistUnitHdr")).Text = I18NResources.GetContMappByKey("DistanceUnit");
            ((Label)e.Row.FindControl("lblPerDeim")).Text = I18NResources.GetContMappByKey("_PerDiem_");
            ((Label)e.Row.FindControl("lblLivingOut")).Text = I18NResources.GetContMappByKey("_LivingOutAllowance_");
            ((Label)e.Row.FindControl("lblCustTrans")).Text = I18NResources.GetContMappByKey("_FieldWithCustomerTransport_");
            ((Label)e.Row.FindControl("lblLeadHand")).Text = I18NResources.GetContMappByKey("_LeadHand_");
            ((Label)e.Row.FindControl("lblChargeHand")).Text = I18NResources.GetContMappByKey("_ChargeHand_");
            ((Label)e.Row.FindControl("lblFirstAid")).Text = I18NResources.GetContMappByKey("_FirstAid_");
            ((Label)e.Row.FindControl("lblConfinedSpace")).Text = I18NResources.GetContMappByKey("_ConfinedSpace_");
            ((Label)e.Row.FindControl("lblPainter")).Text = I18NResources.GetContMappByKey("_Painter_");
            ((Label)e.Row.FindControl("lblIncidentFree")).Text = I18NResources.GetContMappByKey("_IncidentFree_");
            ((Label)e.Row.FindControl("lblInjuryFreeHdr")).Text = I18NResources.GetContMappByKey("_InjuryFree_");
            ((Label)e.Row.FindControl("lblBankedTime")).Text = I18NResources.GetContMappByKey("_BankedTime_");
            ((Label)e.Row.FindControl("lblToolCrib")).Text = I18NResources.GetContMappByKey("_ToolCrib_");
            ((Label)e.Row.FindControl("lblWarehouse")).Text = I18NResources.GetContMappByKey("_Warehouse_");
        }

        /// <summary>
        /// Mobiles view.
        /// </summary>
        private void MobileView()
        {
            // Disables the five action buttons and gives each the disabled style; the buttons stay
            // visible.
            btnApprove.Enabled = false;
            btnAddClock.Enabled = false;
            btnAddLabor.Enabled = false;
            btnEditLabor.Enabled = false;
            btnDeleteLabor.Enabled = false;

            btnApprove.CssClass = "buttonStyle medium btnDisabled";
            btnAddClock.CssClass = "buttonStyle medium btnDisabled";
            btnAddLabor.CssClass = "buttonStyle medium btnDisabled";
            btnEditLabor.CssClass = "buttonStyle medium btnDisabled";
            btnDeleteLabor.CssClass = "buttonStyle medium btnDisabled";
        }

        /// <summary>
        /// Services the open.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // Each service named in the string is handled in turn, and matching is by
                // substring, so one string can name several services. A new client replaces the
                // field on every call and is opened unless it is already open.
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsService.SettingsClient();
                }

                // A faulted client is closed before the open attempt.
                if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != CommunicationState.Opened)
                {
                    proxySettings.Open();
                }
                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new EmployeeService.EmployeeClient();
                }

                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == CommunicationState.Faulted)
                {
                    ServiceClose("EmployeeService");
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }
                if (servicesname.Contains("LaborTimeRecordsService"))
                {
                    proxyLaborTimeRecords = new LaborTimeRecordsService.LaborTimeRecordsClient();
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
                    proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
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
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Services the abort.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Abort drops each named proxy at once, without a graceful close. Proxies that
                // were never created are null and are skipped.
                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    proxySettings.Abort();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null)
                {
                    proxyEmployee.Abort();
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
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Services the close.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Closes each named proxy unless it is already closed. An error during close is
                // rethrown to the caller.
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null && proxyEmployee.State != CommunicationState.Closed)
                {
                    proxyEmployee.Close();
                }
                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords != null && proxyLaborTimeRecords.State != CommunicationState.Closed)
                {
                    proxyLaborTimeRecords.Close();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// MoreInfoGrids the row created.
        /// </summary>
        protected void MoreInfoGrid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Runs for every row created. Without an Authorize flag on
                // managehltandpremiumcode, the columns whose AccessibleHeaderText contains
                // PremiumCode are hidden. Cast needs every column to be a TemplateField, or it
                // throws.
                if (!Authentication.AccessRights.Where(a => a.MenuCode.ToLower() == "managehltandpremiumcode").DefaultIfEmpty(new AccessRights()).Single().Authorize)
                {
                    MoreInfoGrid.Columns.Cast<TemplateField>().Where(@field => @field.AccessibleHeaderText.Contains("PremiumCode"))
                                                            .ToList()
                                                            .ForEach(col => col.Visible = false);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Converts the duration from decimal to HH:Mm.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <returns></returns>
        private string ConvertToTimeDuration(double duration)
        {
            // Whole hours come from truncation. Minutes come from the fraction times 60, rounded
            // with Math.Round's default banker's rounding. For example, 2.75 gives 2 and 45.
            int hh = (int)(duration);
            double mm = Math.Round(((duration % 1) * 60));

            // Both parts are padded to two digits, each followed by its localized unit, and hours
            // above 99 keep all their digits.
            string retHrsMinute = string.Format("{0:00}" + I18NResources.GetContMappByKey("_lblhr_") + " ", hh) + string.Format("{0:00}" + I18NResources.GetContMappByKey("_lblmin_"), mm);
            return retHrsMinute;
        }

        /// <summary>
        /// ApproveLabor Grid Row Created.
        /// </summary>
        protected void ApproveLaborGrid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // With ShowDurationInTime on, the duration-in-time columns are made visible on
                // each row creation. This handler only shows them and never hides them.
                if (Convert.ToBoolean(Authentication.CurrentSettings.ShowDurationInTime))
                {
                    ApproveLaborGrid.Columns.Cast<TemplateField>().Where(@field => @field.AccessibleHeaderText.Contains("DurationInTime"))
                                                                  .ToList()
                                                                  .ForEach(col => col.Visible = true);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

    }

}

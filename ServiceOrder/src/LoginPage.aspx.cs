/*
 * Runs the login page and signs the user in. On first load it checks master data, chooses whether
 * the user box takes an AD user or an employee number, and fills the company and service center
 * drop-downs from the settings service; with a UserSession query value and an SODetails cookie it
 * can also sign in by itself. The login button authenticates through the authentication service,
 * stores the employee, settings, time and culture resources in the shared Authentication state,
 * then redirects by ReturnUrl, pending orders or access rights. Every remote call goes through
 * ServiceOpen, ServiceClose and ServiceAbort, which take a name string and act on each proxy whose
 * name it contains; each ServiceOpen replaces the named proxy field with a new client. A static
 * web method returns an employee's default service center.
 */
namespace ServiceOrder
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using pribeVik.OrganisationManager.DataContracts;
    using pribeVik.UserAuthentication;
    using pribeVik.Settings.DataContracts;
    using System.IO;
    using System.ServiceModel;
    using pribeVik.Settings;
    using pribeVik.ServiceTechManager.DataContracts;
    using ServiceOrder.SettingsService;


    /// <summary>
    /// This is login page
    /// </summary>
    public partial class LoginPage : Page
    {
        string settingsMessagem = string.Empty;
        string settingsMessageh = string.Empty;

        /// <summary>
        /// Object for SettingsClient
        /// </summary>
        SettingsClient proxySettings;

        /// <summary>
        /// Object for Authentication service
        /// </summary>
        ServiceOrder.AuthenticationService.AuthenticationClient proxyAuthentication;

        /// <summary>
        /// Object for Service Order service
        /// </summary>
        ServiceOrder.ServiceOrderService.ServiceOrderClient proxyServiceOrder;

        /// <summary>
        /// Object for Employee Service
        /// </summary>
        ServiceOrder.EmployeeService.EmployeeClient proxyEmployee;

        /// <summary>
        /// Object for ServiceText Service
        /// </summary>
        ServiceOrder.ServiceTextService.ServiceTextClient proxyServiceText = new ServiceTextService.ServiceTextClient();

        /// <summary>
        /// Object for Ixberia Service
        /// </summary>
        ServiceOrder.IxberiaService.IxberiaClient proxyIxberia;

        /// <summary>
        /// Declare delegate for executing API
        /// </summary>
        private delegate void SaveConfigSettings();

        /// <summary>
        /// Flag variable for checking AD User
        /// </summary>
        private static bool ADCheckStatus;

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception shows an alert with its message and is rethrown. The finally closes
            // the settings proxy on every path, including the early return.
            try
            {
                // A null BrowserClosed value is mapped to empty, so only an explicit "Y" with a
                // signed-in user triggers the logout. That logout runs before the first-load setup
                // below, so the page then renders as a fresh login.
                if ((Request["BrowserClosed"] == null ? string.Empty : Request["BrowserClosed"]) == "Y" && Authentication.CurrentUser != null)
                {
                    ServiceOpen("AuthenticationService");
                    // The company and application service center come from the current settings,
                    // so they must have been stored at login.
                    this.proxyAuthentication.Logout(Authentication.CurrentUser.EmployeeNo, Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter, "Web");
                    ServiceClose("AuthenticationService");
                    Authentication.CurrentUser = null;

                    // The session ends once this request completes; the clearing of the current
                    // user just above does not wait for that.
                    Session.Abandon();
                }

                // Postbacks from the company drop-down or the login button skip this block and are
                // handled by their own event handlers.
                if (!this.IsPostBack)
                {
                    // CheckMasterData returns a string that Convert.ToInt16 parses. "0" (or a null
                    // string, which converts to 0) sends the user to Configuration.aspx. Any other
                    // number continues, and a non-numeric string throws a FormatException that the
                    // catch below reports.
                    if (Convert.ToInt16(this.CheckMasterData()) == 0)
                    {
                        // With false the thread is not ended, so control falls through to the
                        // return and the finally.
                        Response.Redirect("Configuration.aspx", false);
                    }
                    else
                    {
                        // ADCheckStatus is static, so the value is shared by every request in the
                        // application and is also read later by getDefaultServiceCenter.
                        ADCheckStatus = this.CheckADUser();

                        // The flag is copied into the settings' ADUserDetails so other code can
                        // read it as well.
                        pribeVik.Settings.Settings.ADUserDetails.ADCheck = ADCheckStatus;
                        lblUser.Text = ADCheckStatus ? "AD User" : "Employee Number";

                        //binding content to control
                        ServiceOpen("SettingsService");

                        // Each configured company name is wrapped in a CompanyNames item. The
                        // drop-down is bound only when at least one exists; with none it keeps
                        // whatever items it had.
                        string[] value = proxySettings.GetConfiguredCompanies();
                        List<CompanyNames> compnames = new List<CompanyNames>();
                        foreach (string companyname in value)
                        {
                            compnames.Add(new CompanyNames(companyname));
                        }

                        if (compnames.Count > 0)
                        {
                            this.ddlCompany.DataSource = compnames;
                            this.ddlCompany.DataBind();
                        }

                        // Service centers are loaded for the currently selected company, which
                        // after binding is the first item.
                        if (this.ddlCompany != null)
                        {
                            ServiceOpen("SettingsService");
                            // The selection is reset to the first entry before the list is
                            // rebound.
                            ddlServiceCenter.SelectedIndex = 0;
                            this.ddlServiceCenter.DataSource = proxySettings.GetServiceCenters(this.ddlCompany.SelectedValue);
                            this.ddlServiceCenter.DataBind();
                            ServiceClose("SettingsService");

                            // xmlID will hold the name of the posted form field that carries the
                            // XML.
                            string xmlID = string.Empty;

                            // Commonly used for redirect flags
                            bool redirect = false;
                            string xmlString = string.Empty;

                            // Only the presence of UserSession decides the path; its value is not
                            // checked here.
                            if (Request.QueryString["UserSession"] == null)
                            {
                                redirect = false;
                            }
                            else
                            {
                                redirect = true;
                            }

                            // Without UserSession the four session keys are reset, so later pages
                            // see an ordinary login with the request flag "false".
                            if (redirect == false)
                            {
                                Session["IXBERIA_SESSION"] = "";
                                Session["IXBERIA_USER"] = "";
                                Session["XML"] = "";
                                Session["IXBERIA_REQUEST"] = "false";
                            }
                            else
                            {
                                ddlServiceCenter.SelectedIndex = 0;
                                ServiceOpen("IxberiaService");
                                // GetUser maps the UserSession value to a dictionary. Only its
                                // first entry is used: the key is taken as user id and the value
                                // as password, both trimmed.
                                Dictionary<string, string> userlists = proxyIxberia.GetUser(Request.QueryString["UserSession"].ToString());
                                ServiceClose("IxberiaService");

                                if ((userlists != null) && (userlists.Count > 0))
                                {
                                    string userId = userlists.ElementAt(0).Key.Trim();
                                    string pwd = userlists.ElementAt(0).Value.Trim();

                                    // The automatic sign-in needs the SODetails cookie for company
                                    // and service center. Without it no one is signed in here, but
                                    // the session keys below are still set.
                                    if (HttpContext.Current.Request.Cookies["SODetails"] != null)
                                    {
                                        // GetUserInfoForIxberia authenticates, fills the shared
                                        // state and may redirect or transfer on its own.
                                        GetUserInfoForIxberia(userId, pwd, HttpContext.Current.Request.Cookies["SODetails"]["company"].ToString(), HttpContext.Current.Request.Cookies["SODetails"]["servicecenter"].ToString());
                                    }

                                    Session["IXBERIA_SESSION"] = Request.QueryString["UserSession"].ToString();
                                    Session["IXBERIA_USER"] = userId;
                                    Session["IXBERIA_REQUEST"] = "true";

                                    // The settings name the form field that holds the posted XML.
                                    xmlID = Authentication.CurrentSettings.IxberiaViewStateID;
                                    if (!string.IsNullOrEmpty(Request.Form[xmlID]))
                                    {
                                        xmlString = Request.Form[xmlID].ToString();
                                    }
                                    else
                                    {
                                        xmlString = "";
                                    }

                                    // Non-empty XML is kept in session and the page stays. Empty
                                    // XML sends the user on to WorkOrders.aspx.
                                    if (xmlString != string.Empty)
                                    {
                                        Session["XML"] = xmlString;
                                    }
                                    else
                                    {
                                        // The target is built from the cookie's pageType, so and
                                        // sos values. For example, "allorders", "123" and "2" give
                                        // ~/WorkOrders.aspx?id=allorders&so=123&sos=2.
                                        Session["XML"] = "";
                                        // Redirect to the page.
                                        Response.Redirect("~/WorkOrders.aspx?id=" + HttpContext.Current.Request.Cookies["SODetails"]["pageType"].ToString() + "&so=" + HttpContext.Current.Request.Cookies["SODetails"]["so"].ToString() + "&sos=" + HttpContext.Current.Request.Cookies["SODetails"]["sos"].ToString(), false);
                                    }
                                }
                                else
                                {
                                    // A null or empty user list resets the session keys exactly as
                                    // when no UserSession is given.
                                    Session["IXBERIA_SESSION"] = "";
                                    Session["IXBERIA_USER"] = "";
                                    Session["XML"] = "";
                                    Session["IXBERIA_REQUEST"] = "false";
                                }
                            }
                        }
                    }
                }
                // The finally block still runs after this return.
                return;
            }
            catch (Exception ex)
            {
                // After Abort the proxy's state is Closed, so the ServiceClose in finally does
                // nothing more to it.
                ServiceAbort("SettingsService");
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + ex.Message + "','Error');</script>", false);
                throw;
            }
            finally
            {
                ServiceClose("SettingsService");
            }
        }

        /// <summary>
        /// Event Handler for Company dropdownlist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike Page_Load, errors here are shown as an alert and not rethrown.
            try
            {
                //binding value to combobox
                if(this.ddlCompany != null)
                {
                    // The service center list is rebuilt for the newly chosen company, then the
                    // client function getDefaultServiceCenter is queued to run when the page
                    // renders.
                    ServiceOpen("SettingsService");
                    this.ddlServiceCenter.DataSource = proxySettings.GetServiceCenters(this.ddlCompany.SelectedValue);
                    this.ddlServiceCenter.DataBind();
                    ServiceClose("SettingsService");
                    //ERP Change - Default user is set to logging in country
                    ScriptManager.RegisterStartupScript((System.Web.UI.Page)this, this.GetType(), "CallJavascript", "getDefaultServiceCenter();", true);
                }

                return;
            }
            catch (Exception ex)
            {
                ServiceAbort("SettingsService");
                // The alert header is the localized text for key "ErrorHdr".
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + ex.Message + "','" + I18NResources.GetContMappByKey("ErrorHdr") + "');</script>", false);
            }
            finally
            {
                // If the proxy was aborted in the catch, its state is already Closed and this
                // close does nothing.
                ServiceClose("SettingsService");
            }
        }

        /// <summary>
        /// Event Handler for Login button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            // Known rejection codes arrive as exception messages and are turned into localized
            // texts in the catch below.
            try
            {
                // An empty or whitespace password only shows an alert and makes no service call;
                // the employee number is not checked here.
                if (this.txtPassword.Text.Trim() != string.Empty)
                {
                    //get user IP address
                    Authentication.CurrentUserIPAddress = Request.ServerVariables["HTTP_X_FORWARDED_FOR"] ?? Request.ServerVariables["REMOTE_ADDR"];

                    // One call opens both proxies, because ServiceOpen tests the string for each
                    // name.
                    ServiceOpen("SettingsService,AuthenticationService");

                    // Settings are fetched for the client IP, company and service center and
                    // stored before Authenticate. Authenticate receives
                    // TechnicianAcrossTheCompanies and the lower-cased LicenseType from these
                    // settings.
                    Authentication.CurrentSettings = proxySettings.GetSettings(Authentication.CurrentUserIPAddress, this.ddlCompany.SelectedValue, this.ddlServiceCenter.SelectedValue);

                    //authenticate user
                    Employee user = proxyAuthentication.Authenticate(this.txtEmpno.Text, this.txtPassword.Text, this.ddlCompany.SelectedValue, this.ddlServiceCenter.SelectedValue, Authentication.CurrentUserIPAddress, Authentication.CurrentTime, Authentication.CurrentSettings.TechnicianAcrossTheCompanies, Authentication.CurrentSettings.LicenseType.ToLower());

                    // The order of names does not matter; ServiceClose checks each name with
                    // Contains.
                    ServiceClose("AuthenticationService,SettingsService");
                    // A null user leaves the page as it is, with no message set here.
                    if (user != null)
                    {
                        // LoadServiceTextConfig runs on a thread-pool thread through the
                        // delegate's BeginInvoke. Login continues without waiting for it.
                        new SaveConfigSettings(this.LoadServiceTextConfig).BeginInvoke(null, null);

                        // The stored employee takes its service center and company from the
                        // settings rather than the input, and its image is cleared.
                        Authentication.CurrentUser = user;
                        Authentication.CurrentUser.ServiceCenter = Authentication.CurrentSettings.ApplicationServiceCenter;
                        Authentication.CurrentUser.EmployeeImage = null;
                        Authentication.CurrentUser.Company = Authentication.CurrentSettings.CompanyName;
                        //Ixberia 
                        Session["IXBERIA_DISTRIBUTERID"] = user.IxberiaDistributerid;
                        // Both Ixberia ids from the employee are kept in session for later pages.
                        Session["IXBERIA_USERID"] = user.IxberiaUserId;

                        ServiceOpen("SettingsService");
                        // CurrentTime is recomputed in the employee's time zone. Authenticate
                        // above received the earlier CurrentTime value.
                        Authentication.CurrentTime = proxySettings.GetCurrentTimeEmployeeTimeZone(Authentication.CurrentUser.EmployeeTimeZone, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter);

                        //Get Culture Info
                        CustomeCultureInfo[] customeCultureInfo = null;

                        // The resources fetched depend on the user's CultureID.
                        customeCultureInfo = proxySettings.GetAllCultureInfo(Authentication.CurrentUser.CultureID);

                        if (customeCultureInfo != null)
                        {
                            // The shared table is filled only while it is empty, so the first
                            // culture loaded stays for everyone. Keys are "CultureID|ResourceKey":
                            // CultureID c with key "ErrorHdr" becomes "c|ErrorHdr". Repeated keys
                            // in the array are skipped by ContainsKey.
                            if (I18NResources.I18NResourceHashTable.Count == 0)
                            {
                                foreach (CustomeCultureInfo resources in customeCultureInfo)
                                {
                                    if (!I18NResources.I18NResourceHashTable.ContainsKey(Authentication.CurrentUser.CultureID + "|" + resources.ResourceKey))
                                        I18NResources.I18NResourceHashTable.Add(Authentication.CurrentUser.CultureID + "|" + resources.ResourceKey, resources.ResourceValue);
                                }
                            }
                        }
                        //End Getting Culture Info

                        ServiceClose("SettingsService");

                        //Redirect user to the page he was trying to access before login
                        if (Request.QueryString["ReturnUrl"] != null && Request.QueryString["ReturnUrl"] != string.Empty)
                            {
                                // Server.Transfer runs the ReturnUrl page on the server within
                                // this request, so the browser's address does not change.
                                string redirectUrl = Request.QueryString["ReturnUrl"].ToString();
                                Server.Transfer(redirectUrl);
                            }

                            //if redirection url is not present, redirect user according to his role
                            else
                            {
                                //get pending orders, if any
                                ServiceOpen("ServiceOrderService");
                                // Any started order task returned sends the user to the
                                // "pendingorders" view.
                                ServiceOrder[] pendingorders = proxyServiceOrder.GetStartedOrderTasks(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false,false);
                                ServiceClose("ServiceOrderService");

                                string uri = string.Empty;

                                if (pendingorders != null && pendingorders.Length > 0)
                                {
                                    uri = "pendingorders";
                                }
                                else
                                {
                                    //check for view assigned orders privilege
                                    var viewAssigned = Authentication.AccessRights.Where(page => page.MenuCode == "assignedorders");
                                    // The first access right with MenuCode "assignedorders"
                                    // decides; if there is none the right counts as false.
                                    bool canViewAssigned = (viewAssigned != null && viewAssigned.Any() ? viewAssigned.ToList()[0].View : false);

                                    var viewAll = Authentication.AccessRights.Where(page => page.MenuCode == "allorders");
                                    bool canViewAll = (viewAll != null && viewAll.Any() ? viewAll.ToList()[0].View : false);

                                    // Precedence: pending orders first, then "allorders" when
                                    // DefaultMainScreen is "1" and the user may view all. Next
                                    // comes "todayorders" for assigned rights, then "allorders".
                                    // For example, DefaultMainScreen "0" with both rights gives
                                    // "todayorders". With neither right uri stays empty and the
                                    // redirect is WorkOrders.aspx?id=.
                                    if ((Authentication.CurrentSettings.DefaultMainScreen == "1") & canViewAll)
                                    {
                                        uri = "allorders";
                                    }
                                    else if (canViewAssigned)
                                    {
                                        uri = "todayorders";
                                    }
                                    else if (canViewAll)
                                    {
                                        uri = "allorders";
                                    }
                                }

                                // The typed employee number picks a folder under ~/PDF/.
                                // IsWithinFolder lets deletion happen only at or below that root;
                                // a number such as "..\x" resolves outside it and is skipped.
                                string pdfRoot = Server.MapPath("~/PDF/");
                                string path = Server.MapPath("~/PDF/" + txtEmpno.Text.Trim());
                                string path1 = path;

                                if (IsWithinFolder(path1, pdfRoot) && Directory.Exists(path1))
                                {
                                    // Only files directly inside the folder are deleted;
                                    // subfolders are left.
                                    Array.ForEach(Directory.GetFiles(path1), File.Delete);
                                }

                                // Redirect to the page.
                                Response.Redirect("WorkOrders.aspx?id=" + uri, false);
                            }
                    }
                }
                else
                {
                    // The empty-password alert uses localized message and header keys.
                    ScriptManager.RegisterStartupScript((System.Web.UI.Page)this, this.GetType(), "alert", "<script>jAlert('" + I18NResources.GetContMappByKey("Login_User.btn_login_Click.EnterPwdMsg") + "','" + I18NResources.GetContMappByKey("Login_User.btn_login_Click.EnterPwdHdr") + "');</script>", false);
                }
            }
            catch (Exception ex)
            {
                // For the four known codes the password box is cleared and a localized message is
                // shown. Any other message is shown as it is, and the password is kept.
                if (ex.Message == "INVALID")
                {
                    this.txtPassword.Text = "";
                    this.lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.AuthMsg");
                }
                else if (ex.Message == "ALREADYLOGGEDIN")
                {
                    this.txtPassword.Text = "";
                    this.lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.AlreadyLoggedInMsg");

                }
                else if (ex.Message == "SERVICECENTERNOTASSIGNED")
                {
                    this.txtPassword.Text = "";
                    this.lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.ServiceCenterNotAssignedMsg");

                }
                else if (ex.Message == "SHIFTNOTASSIGNED")
                {
                    this.txtPassword.Text = "";
                    this.lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.ShiftNotAssignedMsg");

                }
                else
                {
                    this.lblErrorMsg.Text = ex.Message;
                }
                // Both login proxies are aborted, so they end in the Closed state whatever went
                // wrong.
                ServiceAbort("SettingsService,AuthenticationService");
            }
        }

        /// <summary>
        /// Static method for fetching default service center based on the employee
        /// </summary>
        /// <param name="EmpNo">Employee Number</param>
        /// <param name="Company">Company</param>
        /// <returns>string</returns>
        [System.Web.Services.WebMethod]
        public static string getDefaultServiceCenter(string EmpNo, string Company)
        {
            // A static page method has no page instance, so a separate LoginPage is built only to
            // use its proxy helpers and employee proxy field.
            string strDefServiceCenter = string.Empty;

            LoginPage Login_page = new LoginPage();
            try
            {
                string eRPDataLang = "";
                // The ERP data language is taken from a signed-in user when set; otherwise it is
                // empty.
                if (Authentication.CurrentUser != null && !string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                {
                    eRPDataLang = Authentication.CurrentUser.ERPDataLang;
                }
                Login_page.ServiceOpen("EmployeeService");
                // Without a signed-in user the access token passed is null. ADCheckStatus is the
                // static value from the last first-load of this page.
                strDefServiceCenter = Login_page.proxyEmployee.GetDefaultServiceCenterForEmployeeFromExtend(Authentication.CurrentUser != null ? Authentication.CurrentUser.AccessToken : null, Company, EmpNo, ADCheckStatus, eRPDataLang);
            }
            catch (Exception)
            {
                // The proxy is aborted and the exception rethrown. Its state is then Closed, so
                // the finally's close does nothing more.
                Login_page.ServiceAbort("EmployeeService");
                throw;
            }
            finally
            {
                Login_page.ServiceClose("EmployeeService");
            }
            // Returns the default service center, or an empty string if the service returned none.
            return strDefServiceCenter;
        }

        /// <summary>
        /// Method for checking master data
        /// </summary>
        /// <returns>string</returns>
        private string CheckMasterData()
        {
            string status;
            try
            {
                // The status string goes back to Page_Load. On failure the exception is rethrown
                // there, and Page_Load's catch aborts the settings proxy.
                ServiceOpen("SettingsService");
                status = proxySettings.CheckMasterData();
                ServiceClose("SettingsService");
            }
            catch
            {
                ServiceAbort("ServiceTextService");
                throw;
            }
            return status;
        }

        /// <summary>
        /// Method to void LoadServiceTextConfig
        /// </summary>
        private void LoadServiceTextConfig()
        {
            // Called only through BeginInvoke after a successful login, so this runs off the
            // request thread.
            try
            {
                // Opening creates a new text service client, replacing the one created with the
                // page, before SaveConfigForText is called.
                ServiceOpen("ServiceTextService");
                this.proxyServiceText.SaveConfigForText();
            }
            catch
            {
                ServiceAbort("ServiceTextService");
                throw;
            }
        }

        /// <summary>
        /// Method to void GetUserInfoForIxberia
        /// </summary>
        /// <param name="userId">userId</param>
        /// <param name="password">password</param>
        /// <param name="company">company</param>
        /// <param name="serviceCenter"> service center</param>
        public void GetUserInfoForIxberia(string userId, string password, string company, string serviceCenter)
        {
            // Follows btnLogin_Click's success path, but the credentials come from the caller and
            // company and service center from the cookie. Errors are not turned into messages;
            // they are rethrown to Page_Load.
            try
            {
                Employee user = null;

                // An empty or whitespace password leaves user null, so nothing below runs and no
                // one is signed in.
                if (password.Trim() != string.Empty)
                {
                    //get user IP address
                    Authentication.CurrentUserIPAddress = Request.ServerVariables["HTTP_X_FORWARDED_FOR"] ?? Request.ServerVariables["REMOTE_ADDR"];


                    ServiceOpen("SettingsService,AuthenticationService");

                    // Authenticate below receives the company and service center as resolved by
                    // these settings, not the raw cookie values.
                    Authentication.CurrentSettings = proxySettings.GetSettings(Authentication.CurrentUserIPAddress, company, serviceCenter);

                    //authenticate user
                    user = proxyAuthentication.Authenticate(userId, password, Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter, Authentication.CurrentUserIPAddress, Authentication.CurrentTime, Authentication.CurrentSettings.TechnicianAcrossTheCompanies, Authentication.CurrentSettings.LicenseType.ToLower());
                    // Both proxies are closed before any redirect.
                    ServiceClose("AuthenticationService,SettingsService");
                }

                // The same session and state updates as the login button follow.
                if (user != null)
                {
                    //Update configuration table service texts

                    new SaveConfigSettings(this.LoadServiceTextConfig).BeginInvoke(null, null);


                    // The shared current user gets the settings' service center and company, and
                    // the image is cleared.
                    Authentication.CurrentUser = user;
                    Authentication.CurrentUser.ServiceCenter = Authentication.CurrentSettings.ApplicationServiceCenter;
                    Authentication.CurrentUser.EmployeeImage = null;
                    Authentication.CurrentUser.Company = Authentication.CurrentSettings.CompanyName;
                    //Ixberia 
                    Session["IXBERIA_DISTRIBUTERID"] = user.IxberiaDistributerid;
                    // Both Ixberia ids from the employee are stored in session for later pages.
                    Session["IXBERIA_USERID"] = user.IxberiaUserId;

                    ServiceOpen("SettingsService");
                    // The time is recomputed in the employee's time zone after authentication.
                    Authentication.CurrentTime = proxySettings.GetCurrentTimeEmployeeTimeZone(Authentication.CurrentUser.EmployeeTimeZone, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter);

                    //Get Culture Info
                    CustomeCultureInfo[] customeCultureInfo = null;
                    // The resources fetched depend on the user's CultureID.
                    customeCultureInfo = proxySettings.GetAllCultureInfo(Authentication.CurrentUser.CultureID);

                    if (customeCultureInfo != null)
                    {
                        // The table is filled only while it is empty, with keys of the form
                        // "CultureID|ResourceKey".
                        if (I18NResources.I18NResourceHashTable.Count == 0)
                        {
                            foreach (CustomeCultureInfo resources in customeCultureInfo)
                            {
                                if (!I18NResources.I18NResourceHashTable.ContainsKey(Authentication.CurrentUser.CultureID + "|" + resources.ResourceKey))
                                    I18NResources.I18NResourceHashTable.Add(Authentication.CurrentUser.CultureID + "|" + resources.ResourceKey, resources.ResourceValue);
                            }
                        }
                    }
                    //End Getting Culture Info

                    ServiceClose("SettingsService");

                    //Redirect user to the page he was trying to access before login
                    if (Request.QueryString["ReturnUrl"] != null && Request.QueryString["ReturnUrl"] != string.Empty)
                    {
                        // Server.Transfer runs the ReturnUrl page within this request.
                        Server.Transfer(Request.QueryString["ReturnUrl"]);
                    }

                    //if redirection url is not present, redirect user according to his role
                    else
                    {
                        // Without a ReturnUrl the target comes from the SODetails cookie, in the
                        // same form as in Page_Load.
                        Response.Redirect("~/WorkOrders.aspx?id=" + HttpContext.Current.Request.Cookies["SODetails"]["pageType"].ToString() + "&so=" + HttpContext.Current.Request.Cookies["SODetails"]["so"].ToString() + "&sos=" + HttpContext.Current.Request.Cookies["SODetails"]["sos"].ToString(), false);
                    }
                }


            }
            catch (Exception)
            {
                // Rethrown unchanged to Page_Load.
                throw;
            }
        }

        /// <summary>
        /// Checks whether a folder is the given base folder or lies below it
        /// </summary>
        /// <param name="folder">folder to check</param>
        /// <param name="baseFolder">base folder</param>
        /// <returns>bool</returns>
        private static bool IsWithinFolder(string folder, string baseFolder)
        {
            // A null or empty argument is never treated as inside.
            if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(baseFolder))
            {
                return false;
            }

            // Both paths are resolved with GetFullPath and trailing separators are removed before
            // comparing, ignoring case.
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // The separator appended to root prevents prefix matches between sibling folders. For
            // example, with root C:\site\PDF, the folder C:\site\PDF\123 is inside and
            // C:\site\PDF2 is not.
            return full.Equals(root, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Method to check the whether the user available in AD or not
        /// </summary>
        /// <returns>bool</returns>
        private bool CheckADUser()
        {
            // Returns true only when the ADCheck entry exists and, trimmed and lower-cased, equals
            // "true". For example, " True " gives true and "yes" gives false.
            Dictionary<string, string> Configuration = new Dictionary<string, string>();
            bool jumpToAD = false;
            try
            {
                ServiceOpen("SettingsService");
                // The settings service supplies the AD configuration as a dictionary of string
                // pairs.
                Configuration = proxySettings.GetADData();
                ServiceClose("SettingsService");
                if (Configuration.ContainsKey("ADCheck") && Configuration["ADCheck"].ToString() != "" && (Configuration["ADCheck"].ToString().Trim().ToLower() == "true"))
                {
                    jumpToAD = true;
                }
            }
            catch (Exception ex)
            {
                // The error is shown as an alert and rethrown to Page_Load.
                ServiceAbort("SettingsService");
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + ex.Message + "','" + I18NResources.GetContMappByKey("ErrorHdr") + "');</script>", false);
                throw;
            }
            return jumpToAD;
        }

        #region proxy management

        /// <summary>
        /// Method to open the service
        /// </summary>
        /// <param name="servicesname">servicesname</param>
        private void ServiceOpen(string servicesname)
        {
            // For each of the six names found in the string, a new client is created, closed if
            // faulted, and opened unless already open. Clients are handled in the fixed order of
            // the code, not the order in the string.
            try
            {

                if (servicesname.Contains("SettingsService"))
                    this.proxySettings = new SettingsClient();
                if (servicesname.Contains("SettingsService") && this.proxySettings.State == CommunicationState.Faulted)
                    this.ServiceClose("SettingsService");
                if (servicesname.Contains("SettingsService") && this.proxySettings.State != CommunicationState.Opened)
                    this.proxySettings.Open();

                if (servicesname.Contains("AuthenticationService"))
                    this.proxyAuthentication = new ServiceOrder.AuthenticationService.AuthenticationClient();
                if (servicesname.Contains("AuthenticationService") && this.proxyAuthentication.State == CommunicationState.Faulted)
                    this.ServiceClose("AuthenticationService");
                if (servicesname.Contains("AuthenticationService") && this.proxyAuthentication.State != CommunicationState.Opened)
                    this.proxyAuthentication.Open();

                if (servicesname.Contains("ServiceOrderService"))
                    this.proxyServiceOrder = new ServiceOrder.ServiceOrderService.ServiceOrderClient();
                if (servicesname.Contains("ServiceOrderService") && this.proxyServiceOrder.State == CommunicationState.Faulted)
                    this.ServiceClose("ServiceOrderService");
                if (servicesname.Contains("ServiceOrderService") && this.proxyServiceOrder.State != CommunicationState.Opened)
                    this.proxyServiceOrder.Open();

                if (servicesname.Contains("ServiceTextService"))
                    this.proxyServiceText = new ServiceOrder.ServiceTextService.ServiceTextClient();
                if (servicesname.Contains("ServiceTextService") && this.proxyServiceText.State == CommunicationState.Faulted)
                    this.ServiceClose("ServiceTextService");
                if (servicesname.Contains("ServiceTextService") && this.proxyServiceText.State != CommunicationState.Opened)
                    this.proxyServiceText.Open();

                if (servicesname.Contains("EmployeeService"))
                    this.proxyEmployee = new ServiceOrder.EmployeeService.EmployeeClient();
                if (servicesname.Contains("EmployeeService") && this.proxyEmployee.State == CommunicationState.Faulted)
                    this.ServiceClose("EmployeeService");
                if (servicesname.Contains("EmployeeService") && this.proxyEmployee.State != CommunicationState.Opened)
                    this.proxyEmployee.Open();

                if (servicesname.Contains("IxberiaService"))
                    this.proxyIxberia = new ServiceOrder.IxberiaService.IxberiaClient();
                if (servicesname.Contains("IxberiaService") && this.proxyIxberia.State == CommunicationState.Faulted)
                    this.ServiceClose("IxberiaService");
                if (servicesname.Contains("IxberiaService") && this.proxyIxberia.State != CommunicationState.Opened)
                    this.proxyIxberia.Open();
            }
            catch
            {
                // Open failures reach the caller unchanged.
                throw;
            }
        }
        /// <summary>
        /// Method to close the service
        /// </summary>
        /// <param name="servicesname">servicesname</param>
        private void ServiceClose(string servicesname)
        {
            // Each named proxy that exists and is not already Closed is closed. Closing a faulted
            // WCF client throws, which is why the catch paths use ServiceAbort instead.
            try
            {

                if (servicesname.Contains("SettingsService") && this.proxySettings != null && this.proxySettings.State != CommunicationState.Closed)
                    this.proxySettings.Close();
                if (servicesname.Contains("AuthenticationService") && this.proxyAuthentication != null && this.proxyAuthentication.State != CommunicationState.Closed)
                    this.proxyAuthentication.Close();
                if (servicesname.Contains("ServiceOrderService") && this.proxyServiceOrder != null && this.proxyServiceOrder.State != CommunicationState.Closed)
                    this.proxyServiceOrder.Close();
                if (servicesname.Contains("ServiceTextService") && this.proxyServiceText != null && this.proxyServiceText.State != CommunicationState.Closed)
                    this.proxyServiceText.Close();
                if (servicesname.Contains("EmployeeService") && this.proxyEmployee != null && this.proxyEmployee.State != CommunicationState.Closed)
                    this.proxyEmployee.Close();
                if (servicesname.Contains("IxberiaService") && this.proxyIxberia != null && this.proxyIxberia.State != CommunicationState.Closed)
                    this.proxyIxberia.Close();


            }
            catch
            {
                // Close failures reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Method to abort the service
        /// </summary>
        /// <param name="servicesname">servicesname</param>
        private void ServiceAbort(string servicesname)
        {
            // Abort runs on each named, non-null proxy whatever its state and leaves it Closed, so
            // a later ServiceClose skips it.
            try
            {
                if (servicesname.Contains("SettingsService") && this.proxySettings != null)
                    this.proxySettings.Abort();
                if (servicesname.Contains("AuthenticationService") && this.proxyAuthentication != null)
                    this.proxyAuthentication.Abort();
                if (servicesname.Contains("ServiceOrderService") && this.proxyServiceOrder != null)
                    this.proxyServiceOrder.Abort();
                if (servicesname.Contains("ServiceTextService") && this.proxyServiceText != null)
                    this.proxyServiceText.Abort();
                if (servicesname.Contains("EmployeeService") && this.proxyEmployee != null)
                    this.proxyEmployee.Abort();
                if (servicesname.Contains("IxberiaService") && this.proxyIxberia != null)
                    this.proxyIxberia.Abort();
            }
            catch
            {
                // Abort failures reach the caller unchanged.
                throw;
            }
        }

        #endregion
    }
}

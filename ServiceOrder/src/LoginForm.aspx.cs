using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings;
using pribeVik.Settings.DataContracts;
using Settings = pribeVik.Settings.Settings;
using pribeVik.UserAuthentication;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.OpenIdConnect;
using ServiceOrder.IxberiaService;
namespace ServiceOrder
{
    public partial class LoginForm : System.Web.UI.Page
    {
        /// <summary>
        /// Created together with the page, unlike the other proxies, which stay null until
        /// ServiceOpen names them. ServiceOpen still replaces this client with a new one whenever
        /// "ServiceTextService" is named.
        /// </summary>
        private ServiceOrder.ServiceTextService.ServiceTextClient proxyServiceText = new ServiceOrder.ServiceTextService.ServiceTextClient();
        string EmpName = string.Empty;
        /// <summary>
        /// Company, ServiceCenter and ServiceCenterName are per-request copies of the company, the
        /// service-center code and its decoded display name. They are filled from the
        /// ServiceCenterInfo cookie or, on the directory sign-in path, from the authenticated
        /// employee, and the search and clear handlers read them to rebuild the heading.
        /// </summary>
        string Company = string.Empty;
        string ServiceCenter = string.Empty;
        string ServiceCenterName = string.Empty;
        /// <summary>
        /// ServiceOpen assigns a fresh client to these fields on every call that names them, so a
        /// proxy is only usable between a ServiceOpen and the matching ServiceClose or ServiceAbort
        /// that use the same name.
        /// </summary>
        ServiceOrder.SettingsService.SettingsClient proxySettings = null;
        ServiceOrder.AuthenticationService.AuthenticationClient proxyAuthentication = null;
        ServiceOrder.IxberiaService.IxberiaClient proxyIxberia = null;
        ServiceOrder.ServiceOrderService.ServiceOrderClient proxyServiceOrder = null;
        ServiceOrder.EmployeeService.EmployeeClient proxyEmployee = null;
        /// <summary>
        /// Holds the active service centers of the cookie's company. Page_Load loads it only to
        /// confirm that the cookie's service-center code is one of them.
        /// </summary>
        List<ServiceCenter> serviceCenters = null;
        /// <summary>
        /// Set when any configured company name contains the cookie's trimmed company. This is a
        /// substring test, so a cookie company of "AB" also passes against a configured "ABC".
        /// </summary>
        bool CompanyCheck = false;

        /// <summary>
        /// Matches the signature of LoadServiceTextConfig, so GetUserInfoForIxberia can start that
        /// method with BeginInvoke and carry on with the login without waiting for it.
        /// </summary>
        private delegate void SaveConfigSettings();

        /// <summary>
        /// Holds the placeholder text of the technician search box in ViewState so that it survives
        /// postbacks. The first read stores an empty string, so the getter never returns null.
        /// </summary>
        public string SearchKey
        {
            get
            {
                if (this.ViewState["SearchKey"] == null)
                {
                    this.ViewState["SearchKey"] = "";
                }
                return (string)this.ViewState["SearchKey"].ToString();
            }
            set
            {
                this.ViewState["SearchKey"] = value;
            }
        }
        /// <summary>
        /// Holds the travel settings of the signed-in employee in session state. The getter creates
        /// an empty TravelDetails on first access, and RedirectValidUser replaces it with the
        /// service's values before it reads the mile and hour flags.
        /// </summary>
        public TravelDetails travelDetails
        {
            get
            {
                if (this.Session["TravelDetails"] == null)
                {
                    this.Session["TravelDetails"] = new TravelDetails();
                }
                return (TravelDetails)this.Session["TravelDetails"];
            }
            set
            {
                this.Session["TravelDetails"] = value;
            }
        }
        /// <summary>
        /// Runs before Page_Load, so the ADCheck value loaded here drives the stylesheet choice
        /// below as well as every branch on ADCheck in Page_Load and in the event handlers. The
        /// "azuread" mode gets three header links, and every other mode gets the DefaultStyle and
        /// LoginStyle sheets.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // The directory login settings (ADCheck and the rest) for the page, before anyone signs in.
            ServiceOpen("SettingsService");
            CommonFunctions.LoadADDetails(proxySettings.GetSettings());
            ServiceClose("SettingsService");
            HtmlLink Link1 = new HtmlLink();
            HtmlLink Link2 = new HtmlLink();
            HtmlLink Link3 = new HtmlLink();
            if (Settings.ADUserDetails.ADCheck == "azuread")
            {
                Link1 = new HtmlLink();
                Link1.Href = "~/Styles/style.css";
                Link1.Attributes.Add("rel", "stylesheet");
                Link1.Attributes.Add("type", "text/css");
                Page.Header.Controls.Add(Link1);
                Link2 = new HtmlLink();
                Link2.Href = "~/Styles/bootstrap.min.css";
                Link2.Attributes.Add("rel", "stylesheet");
                Link2.Attributes.Add("type", "text/css");
                Page.Header.Controls.Add(Link2);
                Link3 = new HtmlLink();
                Link3.Href = "https://fonts.googleapis.com/css?family=Open+Sans&display=swap";
                Link3.Attributes.Add("rel", "stylesheet");
                Link3.Attributes.Add("type", "text/css");
                Page.Header.Controls.Add(Link3);
            }
            else
            {
                Link1 = new HtmlLink();
                Link1.Href = "~/Styles/DefaultStyle.css";
                Link1.Attributes.Add("rel", "stylesheet");
                Link1.Attributes.Add("type", "text/css");
                Page.Header.Controls.Add(Link1);
                Link2 = new HtmlLink();
                Link2.Href = "~/Styles/LoginStyle.css";
                Link2.Attributes.Add("rel", "stylesheet");
                Link2.Attributes.Add("type", "text/css");
                Page.Header.Controls.Add(Link2);
            }

        }
        /// <summary>
        /// On a first request there are three outcomes. A CheckMasterData result of 0 redirects to
        /// Configuration.aspx. The "localdb" and "ad" modes build the cookie-driven technician
        /// list, with the Ixberia handoff on top. Any other mode shows the sign-in panel and signs
        /// in automatically when the identity already holds an access token. Every request that is
        /// not cut short then reapplies the localized texts and handles the "ChangeServiceReload"
        /// postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // Takes the X-Forwarded-For header when one is present, and REMOTE_ADDR otherwise.
                // The value goes into the shared Authentication state and is passed to every
                // Authenticate call on this page.
                Authentication.CurrentUserIPAddress = Request.ServerVariables["HTTP_X_FORWARDED_FOR"] ?? Request.ServerVariables["REMOTE_ADDR"];

                HttpCookie ServiceCookies = Request.Cookies["ServiceCenterInfo"];
                pnlSearch.Visible = true;
                string CultureBrowserLang = string.Empty;
                // Sets the language for the service-center query. Only "fr-CA" is kept, rewritten
                // as "fr_CA"; any other current culture, for example "de-DE" or "fr-FR", becomes
                // "en_US".
                CultureBrowserLang = System.Globalization.CultureInfo.CurrentCulture.Name.ToString();
                if (CultureBrowserLang == "fr-CA")
                {
                    CultureBrowserLang = CultureBrowserLang.Replace("-", "_");
                }
                else
                {
                    CultureBrowserLang = "en_US";
                }

                if (!IsPostBack)
                {
                    GetCultureDetails();

                    // A master-data result that converts to 0 sends the user to configuration. The
                    // false argument means the response is not ended, so execution still reaches
                    // ApplyCultureSpecificNames below.
                    if (Convert.ToInt16(CheckMasterData()) == 0)
                    {
                        Response.Redirect("Configuration.aspx", false);
                    }
                    else if (Settings.ADUserDetails.ADCheck == "localdb" || Settings.ADUserDetails.ADCheck == "ad")
                    {
                        // The "localdb" and "ad" modes use the old layout: the header and the
                        // technician list are shown and the sign-in panel is hidden.
                        divHeader.Attributes.Add("class", "oldTemplate");
                        newTemplate.Attributes.Add("class", "oldTemplate");
                        divAAD.Visible = false;
                        divHeader.Visible = true;
                        divNonAAD.Visible = true;
                        lblVersion.Text = I18NResources.GetContMappByKey("_Version_") + " " + System.Configuration.ConfigurationManager.AppSettings["Version"].ToString();
                        //Get the values from cookies and bind.
                        if (ServiceCookies != null)
                        {

                            // The cookie carries Company, ServiceCenter and a URL-encoded
                            // ServiceCenterName. The name is decoded here because it is shown as
                            // the heading.
                            Company = ServiceCookies["Company"];
                            ServiceCenter = ServiceCookies["ServiceCenter"];
                            ServiceCenterName = Server.UrlDecode(ServiceCookies["ServiceCenterName"]);

                            ServiceOpen("SettingsService");
                            string[] strCompaniesList = proxySettings.GetConfiguredCompanies();
                            ServiceClose("SettingsService");
                            List<string> lstCompany = new List<string>();
                            // Walks every configured company and sets CompanyCheck when one
                            // contains the cookie's company.
                            foreach (string strCompany in strCompaniesList)
                            {
                                lstCompany.Add(strCompany);
                                if (strCompany.Contains(Company.Trim()))
                                {
                                    CompanyCheck = true;
                                }
                            }
                            // When no configured company matches, the cookie is expired, the
                            // search panel is hidden, a message is shown and the
                            // ChangeCompanyOrServiceCenter() startup call is registered. The
                            // return then skips the rest of Page_Load, including
                            // ApplyCultureSpecificNames.
                            if (!CompanyCheck)
                            {
                                ClearCookies();
                                pnlSearch.Visible = false;
                                lblServiceCenter.Text = I18NResources.GetContMappByKey("BlankServiceCenterMsg");
                                lblServiceCenter.ForeColor = Color.Red;
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "ShowServiceCenter", "ChangeCompanyOrServiceCenter();", true);
                                return;

                            }
                            lblServiceCenter.Text = ServiceCenterName;
                            lblServiceCenter.ForeColor = Color.Black;

                            ServiceOpen("SettingsService");
                            // Loads the company's active service centers in the browser language
                            // worked out above. They are used only in the membership test further
                            // down.
                            serviceCenters = proxySettings.GetActiveServiceCenter(Company, true, CultureBrowserLang).ToList();
                            ServiceClose("SettingsService");

                            String IxberiaXML = string.Empty;
                            bool flag = false;
                            String UserXML = string.Empty;
                            //Add ixberia request
                            if (Request.QueryString["UserSession"] == null)
                            {
                                flag = false;
                            }
                            else
                            {
                                flag = true;
                            }
                            // Without a UserSession query value, the four Ixberia session keys are
                            // reset to empty strings and "false". This leaves nothing from an
                            // earlier handoff in the session.
                            if (!flag)
                            {
                                Session["IXBERIA_SESSION"] = "";
                                Session["IXBERIA_USER"] = "";
                                Session["XML"] = "";
                                Session["IXBERIA_REQUEST"] = "false";
                            }
                            else
                            {
                                ServiceOpen("IxberiaService");
                                // Only the first dictionary entry is read: its trimmed key is used
                                // as the user name and its trimmed value as the password. A null
                                // or empty dictionary resets the session keys just as a missing
                                // UserSession does.
                                Dictionary<string, string> oDictionary = proxyIxberia.GetUser(Request.QueryString["UserSession"].ToString());
                                ServiceClose("IxberiaService");

                                if (oDictionary != null && oDictionary.Count > 0)
                                {
                                    String UserName = oDictionary.ElementAt(0).Key.Trim();
                                    String password = oDictionary.ElementAt(0).Value.Trim();
                                    // Signing in only happens when the SODetails cookie exists,
                                    // because the company and service-center arguments are read
                                    // from it.
                                    if (HttpContext.Current.Request.Cookies["SODetails"] != null)
                                    {
                                        GetUserInfoForIxberia(UserName, password, HttpContext.Current.Request.Cookies["SODetails"]["company"].ToString(), HttpContext.Current.Request.Cookies["SODetails"]["servicecenter"].ToString());

                                    }
                                    Session["IXBERIA_SESSION"] = Request.QueryString["UserSession"].ToString();
                                    Session["IXBERIA_USER"] = UserName;
                                    Session["IXBERIA_REQUEST"] = "true";

                                    // The form field whose name is configured as
                                    // IxberiaViewStateID carries posted XML. When that field is
                                    // non-empty, the XML is kept in Session["XML"]. When it is
                                    // empty, the user goes straight to WorkOrders.aspx, with the
                                    // SODetails cookie's pageType, so and sos values passed as id,
                                    // so and sos.
                                    string IxberiaViewStateId = Authentication.CurrentSettings.IxberiaViewStateID;
                                    if (!string.IsNullOrEmpty(Request.Form[IxberiaViewStateId]))
                                    {
                                        IxberiaXML = Request.Form[IxberiaViewStateId].ToString();
                                    }
                                    else
                                    {
                                        IxberiaXML = "";
                                    }
                                    if (IxberiaXML != string.Empty)
                                    {
                                        Session["XML"] = IxberiaXML;
                                    }
                                    else
                                    {
                                        Session["XML"] = "";
                                        Response.Redirect("~/WorkOrders.aspx?id=" + HttpContext.Current.Request.Cookies["SODetails"]["pageType"].ToString() + "&so=" + HttpContext.Current.Request.Cookies["SODetails"]["so"].ToString() + "&sos=" + HttpContext.Current.Request.Cookies["SODetails"]["sos"].ToString(), false);
                                    }
                                }
                                else
                                {
                                    Session["IXBERIA_SESSION"] = "";
                                    Session["IXBERIA_USER"] = "";
                                    Session["XML"] = "";
                                    Session["IXBERIA_REQUEST"] = "false";
                                }
                            }
                        // An unknown service-center code expires the cookie and prompts for a new
                        // choice. A known code binds the technician list. More than one service
                        // center with the same code makes SingleOrDefault throw.
                        if (serviceCenters.SingleOrDefault(p => p.ServiceCenterCode == ServiceCenter) == null)
                        {
                            pnlSearch.Visible = false;
                            lblServiceCenter.Text = "Company or Service center not found..!";
                            lblServiceCenter.ForeColor = Color.Red;
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "ShowServiceCenter", "ChangeCompanyOrServiceCenter();", true);
                            // An expiry date in the past, sent back through Response.Cookies,
                            // makes the browser drop the cookie.
                            ServiceCookies.Expires = DateTime.Now.AddDays(-1d);
                            Response.Cookies.Add(ServiceCookies);
                        }
                        else
                        {
                            BindData(Company, ServiceCenter, CultureBrowserLang);
                        }
                        }

                        else
                        {
                            // No ServiceCenterInfo cookie has been set yet, so no list is built.
                            // The page shows the blank-service-center message and registers the
                            // picker call instead.
                            pnlSearch.Visible = false;
                            lblServiceCenter.Text = I18NResources.GetContMappByKey("BlankServiceCenterMsg");
                            lblServiceCenter.ForeColor = Color.Red;
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "ShowServiceCenter", "ChangeCompanyOrServiceCenter();", true);
                        }
                    }

                    else
                    {
                        // Any ADCheck value other than "localdb" or "ad" gets the new layout,
                        // which shows only the sign-in panel.
                        newTemplate.Attributes.Add("class", "newTemplate");
                        divHeader.Visible = false;
                        divNonAAD.Visible = false;
                        divAAD.Visible = true;
                        lblAppVersion.Text = I18NResources.GetContMappByKey("_Version_") + " " + System.Configuration.ConfigurationManager.AppSettings["Version"].ToString();

                        // Requests that are not authenticated stop here and wait for
                        // btnAzureLogin_Click or btnAdminLogin_Click.
                        if (Request.IsAuthenticated)
                        {
                            ClaimsIdentity claimsIdentity = User.Identity as ClaimsIdentity;
                            string username = claimsIdentity?.Claims.FirstOrDefault(c => c.Type == ClaimTypes.Name)?.Value;
                            string accessToken = claimsIdentity?.Claims.FirstOrDefault(c => c.Type == "access_token")?.Value;

                            // With an "access_token" claim, the employee is signed in by
                            // AzureLoginSuccess under User.Identity.Name, which replaces the Name
                            // claim read above. An authenticated identity without that claim gets
                            // a new OpenID Connect challenge, with TLS 1.2 set for the whole
                            // process and a return address of /LoginForm.aspx.
                            if (!string.IsNullOrEmpty(accessToken))
                            {
                                username = User.Identity.Name; AzureLoginSuccess(username, accessToken);
                            }
                            else
                            {
                                // Start OpenID Connect sign-in. 
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                var redirectUri = "/LoginForm.aspx";
                                HttpContext.Current.GetOwinContext().Authentication.Challenge(
                                    new AuthenticationProperties { RedirectUri = redirectUri },
                                    OpenIdConnectAuthenticationDefaults.AuthenticationType);
                            }
                        }

                    }
                }
                // Runs on postbacks as well as first loads, so the localized texts are set on
                // every request that reaches this point. The early return for an unknown company
                // skips it.
                ApplyCultureSpecificNames();
                // When the value posted under postEventArgumentID is "ChangeServiceReload", the
                // list is rebound from the current cookie and the heading is restored. Nothing
                // happens when either the company or the service center is missing from the
                // cookie.
                string param = Request[postEventArgumentID];

                if (param != string.Empty && param != null && param == "ChangeServiceReload")
                {
                    Company = ServiceCookies["Company"];
                    ServiceCenter = ServiceCookies["ServiceCenter"];
                    ServiceCenterName = Server.UrlDecode(ServiceCookies["ServiceCenterName"]);
                    if (Company != null && ServiceCenter != null)
                    {
                        BindData(Company, ServiceCenter, CultureBrowserLang);
                        lblServiceCenter.Text = ServiceCenterName;
                        lblServiceCenter.ForeColor = Color.Black;
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Stores the ERP culture ID from the settings service in Session["CultureInfo"] and
        /// returns it as a string. Page_Load calls it once, on the first request only.
        /// </summary>
        public string GetCultureDetails()
        {
            ServiceOpen("SettingsService");
            Session["CultureInfo"] = proxySettings.GetERPCultureID();
            ServiceClose("SettingsService");
            return Session["CultureInfo"].ToString();
        }

        /// <summary>
        /// Loads the login employees for the company, service center, directory mode and language.
        /// "azuread" and "ad" use the AD search placeholder and all other modes the normal one. A
        /// non-empty list is bound and cached in Session["Users"] for the search and clear
        /// handlers. An empty result binds an empty list, hides the search panel and shows the
        /// no-mapped-technician label.
        /// </summary>
        private void BindData(string Company, string ServiceCenter, string BrowserLang)
        {
            try
            {
                ServiceOpen("EmployeeService");
                pribeVik.OrganisationManager.DataContracts.LoginEmployee[] list = proxyEmployee.GetEmployeesForLogin(Company, ServiceCenter, Settings.ADUserDetails.ADCheck, BrowserLang);
                ServiceClose("EmployeeService");
                if (Settings.ADUserDetails.ADCheck == "azuread" || Settings.ADUserDetails.ADCheck == "ad")
                {
                    SearchKey = I18NResources.GetContMappByKey("LoginSearch_ADPlaceHolder");
                }
                else
                {
                    SearchKey = I18NResources.GetContMappByKey("LoginSearch_NormalPlaceHolder");
                }
                txtUser.Attributes["placeholder"] = SearchKey;
                if (list != null && list.Length > 0)
                {
                    dlEmployee.DataSource = list;
                    dlEmployee.DataBind();

                    Session["Users"] = list;
                    lblMappedTech.Visible = false;
                }
                else
                {
                    dlEmployee.DataSource = list;
                    dlEmployee.DataBind();
                    pnlSearch.Visible = false;
                    lblMappedTech.Visible = true;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }


        #region Service Calls


        /// <summary>
        /// Returns the service's master-data answer as a string, which Page_Load converts to a
        /// number. After a failure the proxy is aborted rather than closed, because closing a
        /// faulted WCF channel throws.
        /// </summary>
        private string CheckMasterData()
        {
            string masterdata = string.Empty;
            try
            {
                ServiceOpen("SettingsService");
                masterdata = proxySettings.CheckMasterData();
                ServiceClose("SettingsService");
            }
            catch
            {
                ServiceAbort("SettingsService");
                throw;
            }
            return masterdata;
        }
        /// <summary>
        /// Runs on a thread-pool thread through SaveConfigSettings.BeginInvoke. A failure aborts
        /// the text-service proxy and is rethrown on that thread, not on the request thread.
        /// </summary>
        private void LoadServiceTextConfig()
        {
            try
            {
                ServiceOpen("ServiceTextService");
                proxyServiceText.SaveConfigForText();

            }
            catch
            {
                ServiceAbort("ServiceTextService");
                throw;
            }
        }
        /// <summary>
        /// Sends the ServiceCenterInfo request cookie back already expired. The cookie must exist;
        /// Page_Load calls this only inside its ServiceCookies != null branch.
        /// </summary>
        private void ClearCookies()
        {
            HttpCookie ServiceCookies = Request.Cookies["ServiceCenterInfo"];
            ServiceCookies.Expires = DateTime.Now.AddDays(-1d);
            Response.Cookies.Add(ServiceCookies);
        }
        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url.Any(c => char.IsControl(c))) return false;
            if (url.StartsWith("~/")) url = url.Substring(1);
            return url[0] == '/' && (url.Length == 1 || (url[1] != '/' && url[1] != '\\'));
        }
        /// <summary>
        /// Resolves the employee's folder under ~/PDF and returns null when the path leaves that
        /// base. "E100" gives the base folder plus E100, while "..\\x" or a rooted path resolve
        /// outside the base and give null. The trailing separator on the base stops a sibling
        /// folder such as "PDF2" from passing the prefix test.
        /// </summary>
        private string GetEmployeePdfFolder(string employeeNo)
        {
            string baseFolder = Path.GetFullPath(Server.MapPath("~/PDF")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string folder = Path.GetFullPath(Path.Combine(baseFolder, employeeNo));
            return folder.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) ? folder : null;
        }
        /// <summary>
        /// Sets the tooltip, labels, button texts, password placeholder and page title from
        /// I18NResources keys. The values are set on every request because Page_Load calls this
        /// after both first loads and postbacks.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            imgServiceCenter.ToolTip = I18NResources.GetContMappByKey("ChangeCompanyandServiceCenter");
            lblUser.Text = I18NResources.GetContMappByKey("Login_Technician");
            btnSearch.Text = I18NResources.GetContMappByKey("_LoginSearch_").Replace(@"'", @"\'");
            btnClear.Text = I18NResources.GetContMappByKey("_LoginClear_").Replace(@"'", @"\'");
            lblMappedTech.Text = I18NResources.GetContMappByKey("Login_NoMappedTechnician");
            lblWelcome.Text = I18NResources.GetContMappByKey("Login_Welcome");
            lblPassword.Text = I18NResources.GetContMappByKey("Login_Password");
            txtPassword.Attributes["placeholder"] = I18NResources.GetContMappByKey("Login_Password_Placeholder");
            Page.Header.Title = I18NResources.GetContMappByKey("lblLoginpage"); ;
        }

        /// <summary>
        /// Signs in a user passed over from Ixberia. With a non-blank password it takes the company
        /// and service center from the ServiceCenterInfo cookie, authenticates and caches every
        /// company's parameters. It then fills the shared Authentication state, starts the
        /// service-text configuration in the background, loads the time and culture strings and
        /// redirects. Page_Load calls it with the user name and password from the Ixberia
        /// dictionary.
        /// </summary>
        public void GetUserInfoForIxberia(string userId, string password, string company, string serviceCenter)
        {

            CompanyParameters companyParameters = null;
            Employee empLogin = new Employee();
            String strClientIP = Dns.GetHostAddresses(HttpContext.Current.Request.UserHostAddress.ToString()).GetValue(0).ToString();

            //Collect Browser Details
            HttpBrowserCapabilities myBrowser = Request.Browser;
            var strB = "Type = " + myBrowser.Type + " Name = " + myBrowser.Browser
                    + " Version = " + myBrowser.Version + " Major Version = "
                    + myBrowser.MajorVersion.ToString() + " Minor Version = "
                    + myBrowser.MinorVersion.ToString() + " Platform = " + myBrowser.Platform + " Is Beta = "
                    + myBrowser.Beta.ToString() + " Is Crawler = " + myBrowser.Crawler.ToString() +
                    " Is AOL = " + myBrowser.AOL.ToString() + " Is Win16 = " + myBrowser.Win16.ToString() +
                    " Is Win32 = " + myBrowser.Win32.ToString() + " Supports Frames = "
                    + myBrowser.Frames.ToString() + " Supports Tables = " + myBrowser.Tables.ToString() +
                    " Supports Cookies = " + myBrowser.Cookies.ToString() +
                    " Supports VBScript = " + myBrowser.VBScript.ToString() +
                    " Supports JavaScript = " +
                        myBrowser.EcmaScriptVersion.ToString() +
                    " Supports Java Applets = " + myBrowser.JavaApplets.ToString() +
                    " Supports ActiveX Controls = " + myBrowser.ActiveXControls.ToString()
                    + " ";

            // Authentication and the company cache are only refreshed when a non-blank password is
            // supplied.
            if (password.Trim() != string.Empty)
            {
                HttpCookie ServiceCookies = Request.Cookies["ServiceCenterInfo"];
                if (ServiceCookies != null)
                {
                    Company = ServiceCookies["Company"];
                    ServiceCenter = ServiceCookies["ServiceCenter"];
                    ServiceCenterName = Server.UrlDecode(ServiceCookies["ServiceCenterName"]);
                }
                Authentication.CurrentUserIPAddress = Request.ServerVariables["HTTP_X_FORWARDED_FOR"] ?? Request.ServerVariables["REMOTE_ADDR"];
                // Both named services are opened together. Authenticate receives the company and
                // service center from the freshly loaded settings, and those two settings are only
                // replaced by the cookie's values afterwards.
                ServiceOpen("SettingsService,AuthenticationService");
                Authentication.CurrentSettings = proxySettings.GetSettings();
            
                empLogin = proxyAuthentication.Authenticate(userId, password,
                    Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter,
                    Authentication.CurrentUserIPAddress, Authentication.CurrentTime, Authentication.CurrentSettings.TechnicianAcrossTheCompanies, Authentication.CurrentSettings.LicenseType.ToLower(),"Web","");
                ServiceClose("AuthenticationService,SettingsService");
                Authentication.CurrentSettings.ApplicationServiceCenter = ServiceCenter;
                Authentication.CurrentSettings.CompanyName = Company;
                ServiceOpen("SettingsService");
                // Caches the parameters of every configured company in Authentication.
                // CurrentCompanyParameters later reads them, for example the DefaultMainScreen
                // value in RedirectValidUser.
                string[] strCompaniesList = proxySettings.GetConfiguredCompanies();
                foreach (string strCompany in strCompaniesList)
                {
                    companyParameters = proxySettings.GetCompanySettings(strCompany);
                    Authentication.SetCurrentCompanyParameters(strCompany, companyParameters);
                }
                ServiceClose("SettingsService");
            }

            if (empLogin != null)
            {
                ServiceOpen("EmployeeService");
                // Loads the rights of the employee's role using the token returned by
                // Authenticate. RedirectValidUser reads them by MenuCode.
                Authentication.AccessRights = proxyEmployee.GetAccessRightsByRole(empLogin.AccessToken, empLogin.RoleName, empLogin.EmployeeNo).ToList();
                ServiceClose("EmployeeService");
                // Starts LoadServiceTextConfig asynchronously. The redirect below does not wait
                // for it, and any exception it raises stays on the background thread.
                SaveConfigSettings saveConfigSettings = new SaveConfigSettings(LoadServiceTextConfig);
                saveConfigSettings.BeginInvoke(null, null);

                // CurrentUser takes its service center and company from the settings just
                // overwritten with the cookie values, and its image is cleared.
                Authentication.CurrentUser = empLogin;
                Authentication.CurrentUser.ServiceCenter = Authentication.CurrentSettings.ApplicationServiceCenter;
                Authentication.CurrentUser.EmployeeImage = null;
                Authentication.CurrentUser.Company = Authentication.CurrentSettings.CompanyName;
                
                Session["IXBERIA_DISTRIBUTERID"] = empLogin.IxberiaDistributerid;
                Session["IXBERIA_USERID"] = empLogin.IxberiaUserId;
                ServiceOpen("SettingsService");
                // Sets Authentication.CurrentTime to the current time in the employee's own time
                // zone, as reported by the settings service.
                Authentication.CurrentTime = proxySettings.GetCurrentTimeEmployeeTimeZone(Authentication.CurrentUser.EmployeeTimeZone, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter);

                CustomeCultureInfo[] lstCulture = null;
                // Resource strings are added only while the shared table is empty, keyed as
                // CultureID, a pipe and the resource key. Culture 3 with key "Login_Welcome" gives
                // "3|Login_Welcome". Once the table holds any entry, the strings of a later
                // culture are not added.
                lstCulture = proxySettings.GetAllCultureInfo(Authentication.CurrentUser.CultureID);
                if (lstCulture != null)
                {
                    if (I18NResources.I18NResourceHashTable.Count == 0)
                    {
                        foreach (CustomeCultureInfo oCustomeCultureInfo in lstCulture)
                        {
                            if (!I18NResources.I18NResourceHashTable.ContainsKey(Authentication.CurrentUser.CultureID + "|" + oCustomeCultureInfo.ResourceKey))
                            {
                                I18NResources.I18NResourceHashTable.Add(Authentication.CurrentUser.CultureID + "|" + oCustomeCultureInfo.ResourceKey, oCustomeCultureInfo.ResourceValue);
                            }

                        }
                    }
                }

                ServiceClose("SettingsService");

                // ReturnUrl is followed only when IsLocalUrl accepts it. Otherwise the user goes
                // to WorkOrders.aspx with the SODetails cookie's pageType, so and sos values.
                if (IsLocalUrl(Request.QueryString["ReturnUrl"]))
                {
                    Response.Redirect(Request.QueryString["ReturnUrl"], false);
                }
                else
                {
                    Response.Redirect("~/WorkOrders.aspx?id=" + HttpContext.Current.Request.Cookies["SODetails"]["pageType"].ToString() + "&so=" + HttpContext.Current.Request.Cookies["SODetails"]["so"].ToString() + "&sos=" + HttpContext.Current.Request.Cookies["SODetails"]["sos"].ToString(), false);
                }
            }
        }
        /// <summary>
        /// Signs in with an OpenID Connect access token. Settings are loaded only if the shared
        /// state has none yet. The company and service center come from the returned employee,
        /// every company's parameters are cached, and control passes to RedirectValidUser.
        /// Failures, including those thrown by RedirectValidUser, are shown in lblErrorMessage, and
        /// the employee or null is returned.
        /// </summary>
        private Employee AzureLoginSuccess(string username, string accessToken)
        {
            Employee empLogin = null;

            CompanyParameters companyParameters = null;

            try
            {
                if (Authentication.CurrentSettings == null)
                {
                    ServiceOpen("SettingsService");
                    Authentication.CurrentSettings = proxySettings.GetSettings();
                    ServiceClose("SettingsService");
                }
                ServiceOpen("AuthenticationService");
                // The password, company and service-center arguments are empty, and the token goes
                // in the last argument. The authentication service decides from the token and user
                // name alone.
                empLogin = proxyAuthentication.Authenticate(username,
                           string.Empty,
                           string.Empty,
                           string.Empty,
                           Authentication.CurrentUserIPAddress, Authentication.CurrentTime, Authentication.CurrentSettings.TechnicianAcrossTheCompanies,
                            Authentication.CurrentSettings.LicenseType.ToLower(), "Web", accessToken);
                ServiceClose("AuthenticationService");

                if (empLogin != null)
                {
                    // The returned employee supplies the company and service center. They are
                    // copied into the shared settings so that RedirectValidUser and CurrentUser
                    // use them.
                    Company = empLogin.Company;
                    ServiceCenter = empLogin.ServiceCenter;
                    ServiceOpen("SettingsService");
                    string[] strCompaniesList = proxySettings.GetConfiguredCompanies();
                    foreach (string strCompany in strCompaniesList)
                    {
                        companyParameters = proxySettings.GetCompanySettings(strCompany);
                        Authentication.SetCurrentCompanyParameters(strCompany, companyParameters);
                    }
                    ServiceClose("SettingsService");
                    Authentication.CurrentSettings.ApplicationServiceCenter = ServiceCenter;
                    Authentication.CurrentSettings.CompanyName = Company;
                }

                RedirectValidUser(empLogin);
            }

            catch (Exception ex)
            {
                // Known service codes are mapped to localized messages; for example "NOLICAVAIL"
                // shows the _NotAuthForLicense_ text.
                if (ex.Message == "INVALID")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.AuthMsg");
                }
                else if (ex.Message == "ALREADYLOGGEDIN")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.AlreadyLoggedInMsg");
                }
                else if (ex.Message == "SERVICECENTERNOTASSIGNED")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.ServiceCenterNotAssignedMsg");
                }
                else if (ex.Message == "SHIFTNOTASSIGNED")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.ShiftNotAssignedMsg");
                }
                else if (ex.Message == "ROLENOTMAPPED")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.RoleNotMappedMsg");
                }

                else if (ex.Message == "Invalid AD Password")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("_InvalidADMsg_");
                }
                else if (ex.Message == "NOLICAVAIL")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("_NotAuthForLicense_");
                }
                else if (ex.Message == "AZTOKENVAFAIL")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("_AZTOKENVAFAIL_");
                }
                else if (ex.Message == "USERNOTFOUND")
                {
                    lblErrorMessage.Text = I18NResources.GetContMappByKey("_USERNOTFOUND_");
                }
                else
                {
                    // Any unrecognized message is shown verbatim. This includes the localized
                    // license message thrown by RedirectValidUser.
                    lblErrorMessage.Text = ex.Message;
                }

                // Only the authentication proxy is aborted here, whichever call actually failed.
                ServiceAbort("AuthenticationService");

            }

            return empLogin;
        }
        /// <summary>
        /// Completes a sign-in for a non-null employee. It loads access rights, rejects inactive or
        /// unknown licenses under "lms" or "quicklms", and fills CurrentUser, the session IDs, the
        /// time and the culture strings. It then honours a local ReturnUrl or picks a landing page
        /// from the rights, started orders and travel settings. A null employee does nothing. Every
        /// exception is rethrown as a plain Exception carrying only the original message, and
        /// callers match on that message.
        /// </summary>
        private void RedirectValidUser(Employee authEmployee)
        {
            try
            {

                if (authEmployee != null)
                {
                    ServiceOpen("EmployeeService");
                    Authentication.AccessRights = proxyEmployee.GetAccessRightsByRole(authEmployee.AccessToken, authEmployee.RoleName, authEmployee.EmployeeNo).ToList();
                    // The license test applies only when the configured license type is "lms" (in
                    // any letter case) or exactly "quicklms". An employee license of Inactive or
                    // Unknown throws the localized _NotAuthForLicense_ text.
                    if (Authentication.CurrentSettings.LicenseType.ToLower() == "lms" || Authentication.CurrentSettings.LicenseType == "quicklms")
                    {
                        if (authEmployee.LicenseType == Employee.licenseType.Inactive || authEmployee.LicenseType == Employee.licenseType.Unknown)
                        {
                            throw new Exception(I18NResources.GetContMappByKey("_NotAuthForLicense_"));
                        }
                    }
                    ServiceClose("EmployeeService");
                    // CurrentUser takes its service center and company from the shared settings,
                    // which every caller fills before calling this method.
                    Authentication.CurrentUser = authEmployee;
                    Authentication.CurrentUser.ServiceCenter = Authentication.CurrentSettings.ApplicationServiceCenter;
                    Authentication.CurrentUser.EmployeeImage = null;
                    Authentication.CurrentUser.Company = Authentication.CurrentSettings.CompanyName;


                    Session["IXBERIA_DISTRIBUTERID"] = authEmployee.IxberiaDistributerid;
                    Session["IXBERIA_USERID"] = authEmployee.IxberiaUserId;
                    ServiceOpen("SettingsService");
                    Authentication.CurrentTime = proxySettings.GetCurrentTimeEmployeeTimeZone(Authentication.CurrentUser.EmployeeTimeZone, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter);
                    CustomeCultureInfo[] lstCulture = null;
                    lstCulture = proxySettings.GetAllCultureInfo(Authentication.CurrentUser.CultureID);
                    if (lstCulture != null)
                    {
                        if (I18NResources.I18NResourceHashTable.Count == 0)
                        {
                            foreach (CustomeCultureInfo oCustomeCultureInfo in lstCulture)
                            {
                                if (!I18NResources.I18NResourceHashTable.ContainsKey(Authentication.CurrentUser.CultureID + "|" + oCustomeCultureInfo.ResourceKey))
                                {
                                    I18NResources.I18NResourceHashTable.Add(Authentication.CurrentUser.CultureID + "|" + oCustomeCultureInfo.ResourceKey, oCustomeCultureInfo.ResourceValue);
                                }

                            }
                        }
                    }

                    ServiceClose("SettingsService");

                    // A local ReturnUrl takes priority over the landing-page choice below.
                    if (IsLocalUrl(Request.QueryString["ReturnUrl"]))
                    {
                        Response.Redirect(Request.QueryString["ReturnUrl"], false);
                    }
                    else
                    {

                        // Each flag is the View value of the first access-right entry with the
                        // given MenuCode, or false when that menu code is missing. For example,
                        // with no "managelabor" entry, managelaborcheck is false.
                        bool isWebworkorder = Authentication.CurrentSettings.IsWebAppEnabled;
                       
                        var startedtask = Authentication.AccessRights.Where(page => page.MenuCode == "startedtask");
                        var startedorders = startedtask.Any() ? startedtask.ToList()[0].View : false;

                        var allorders = Authentication.AccessRights.Where(page => page.MenuCode == "allorders");
                        var allorderscheck = allorders.Any() ? allorders.ToList()[0].View : false;

                        var assignedorders = Authentication.AccessRights.Where(page => page.MenuCode == "assignedorders");
                        var assignedorderscheck = assignedorders.Any() ? assignedorders.ToList()[0].View : false;

                        var administration = Authentication.AccessRights.Where(page => page.MenuCode == "administration");
                        var administrationcheck = administration.Any() ? administration.ToList()[0].View : false;

                        var managelabor = Authentication.AccessRights.Where(page => page.MenuCode == "managelabor");
                        var managelaborcheck = managelabor.Any() ? managelabor.ToList()[0].View : false;

                        ServiceOpen("ServiceOrderService");

                        // Stays true unless the travel settings mark hours as MOS; in miles mode
                        // both hours and miles must be MOS. In miles mode with only hours MOS it
                        // stays true, and in hours mode with hours MOS it turns false. When false,
                        // the "pendingorders" page is skipped.
                        bool isstarted = true;
                        // The settings proxy is opened and closed while the service-order proxy is
                        // still open. The service-order proxy is closed only after the landing
                        // page has been chosen.
                        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] serviceOrders = proxyServiceOrder.GetStartedOrderTasks(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                        ServiceOpen("SettingsService");
                        travelDetails = proxySettings.GetTravelDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("SettingsService");
                        if (travelDetails.IsTravelinMiles)
                        {
                            if (travelDetails.IsHoursMOS && travelDetails.IsMilesMOS)
                            {
                                isstarted = false;
                            }
                        }
                        else
                        {
                            if (travelDetails.IsHoursMOS)
                            {
                                isstarted = false;
                            }
                        }
                        string redirect = string.Empty;
                        // With started orders, the landing page is chosen in this order. First
                        // "pendingorders", when started orders are viewable, isstarted is true and
                        // the web app is enabled. Then "todayorders", then "allorders", both only
                        // with the web app. Without the web app the order is the administration
                        // page, then labor management. "blank" is the fallback.
                        if ((serviceOrders != null) && (serviceOrders.Length > 0))
                        {
                            pribeVik.ServiceTechManager.DataContracts.SegmentTask segmentTask = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                            // A started segment whose service order carries an error message
                            // stores a localized notice in Session["OtherStatusMessage"]. The
                            // order number and status are substituted for the two placeholders.
                            if ((segmentTask != null) && (segmentTask.ServiceOrder != null && !string.IsNullOrEmpty(segmentTask.ServiceOrder.Errormessage)))
                            {
                                StringBuilder statusMessage = new StringBuilder();
                                statusMessage.AppendLine(I18NResources.GetContMappByKey("CostedorCancelledMsg"));
                                statusMessage.Replace("<%SERVICE_ORDER%>", segmentTask.ServiceOrder.ServiceOrderNo.ToString());
                                statusMessage.Replace("<%EXTEND_STATUS%>", segmentTask.ServiceOrder.ServiceOrderStatus.ToString());
                                Session["OtherStatusMessage"] = statusMessage.ToString().Trim();
                            }
                            if ((startedorders) && (isstarted) && (isWebworkorder))
                            {
                                redirect = "pendingorders";
                            }
                            else if ((assignedorderscheck) && (isWebworkorder))
                            {
                                redirect = "todayorders";
                            }
                            else if ((allorderscheck) && (isWebworkorder))
                            {
                                redirect = "allorders";
                            }
                            else if ((!isWebworkorder) && (administrationcheck))
                            {
                                redirect = "Admin_ManageEmployee.aspx";
                            }
                            else if ((!isWebworkorder) && (managelaborcheck))
                            {
                                redirect = "ManageLabor.aspx";
                            }
                            else
                            {
                                redirect = "blank";
                            }
                        }
                        else if ((Authentication.CurrentCompanyParameters(Authentication.CurrentSettings.CompanyName).DefaultMainScreen == "1" & allorderscheck) && (isWebworkorder))
                        {
                            redirect = "allorders";
                        }
                        else if ((assignedorderscheck) && (isWebworkorder))
                        {
                            redirect = "todayorders";
                        }
                        else if ((allorderscheck) && (isWebworkorder))
                        {
                            redirect = "allorders";
                        }
                        else if ((!isWebworkorder) && (administrationcheck))
                        {
                            redirect = "Admin_ManageEmployee.aspx";
                        }
                        else if ((!isWebworkorder) && (managelaborcheck))
                        {
                            redirect = "ManageLabor.aspx";
                        }
                        else
                        {
                            redirect = "blank";
                        }
                        ServiceClose("ServiceOrderService");
                        
                        // Deletes every file in the selected employee's PDF folder. This is
                        // skipped when the folder resolves outside ~/PDF or does not exist.
                        string pdfFolder = GetEmployeePdfFolder(hdnEmployeeNo.Value.Trim());
                        if (pdfFolder != null && Directory.Exists(pdfFolder)) Array.ForEach(Directory.GetFiles(pdfFolder), File.Delete);
                        // Web-app pages and "blank" are values passed to WorkOrders.aspx as id;
                        // for example, "todayorders" gives WorkOrders.aspx?id=todayorders. The two
                        // non-web choices are page names and are redirected to directly.
                        if ((isWebworkorder) || (redirect == "blank"))
                        {
                            Response.Redirect("WorkOrders.aspx?id=" + redirect, false);
                        }
                        else
                        {
                            Response.Redirect(redirect, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Filters the technician list cached in Session["Users"] with a case-insensitive substring
        /// match of the trimmed input against the employee name, number and AD user. For example,
        /// "smi" matches both name "Smith" and AD user "jsmith". Matches are ordered by EmployeeNo
        /// and bound, and the heading shows the name and code. No match raises a client alert and
        /// keeps the current list. Blank input shows a prompt instead.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {

                if (!string.IsNullOrEmpty(txtUser.Text.Trim()))
                {
                    pribeVik.OrganisationManager.DataContracts.LoginEmployee[] list = (pribeVik.OrganisationManager.DataContracts.LoginEmployee[])Session["Users"];
                    if (list != null)
                    {
                        if (list.Any(x => (x.EmployeeName.Trim().ToLower().Contains(txtUser.Text.ToLower().Trim())) || (x.EmployeeNo.Trim().ToLower().Contains(txtUser.Text.ToLower().Trim())) || (x.ADUser.Trim().ToLower().Contains(txtUser.Text.ToLower().Trim()))))
                        {
                            var filteredList = list.Where(p => (p.EmployeeName.Trim().ToLower().Contains(txtUser.Text.ToLower().Trim())
                                                                                 || (p.EmployeeNo.Trim().ToLower().Contains(txtUser.Text.ToLower().Trim()))
                                                                                 || (p.ADUser.Trim().ToLower().Contains(txtUser.Text.ToLower().Trim())))
                                                                                 ).OrderBy("EmployeeNo Ascending").ToList();
                            dlEmployee.DataSource = filteredList;
                            dlEmployee.DataBind();
                            lblServiceCenter.Text = ServiceCenterName + "(" + ServiceCenter + ")";
                            lblServiceCenter.ForeColor = Color.Black;
                        }
                        else
                        {
                            // The localized message and title are placed inside single-quoted
                            // script strings passed to jAlert.
                            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning",
                               "<script>jAlert('" + I18NResources.GetContMappByKey("LoginForm.btn_Search_Click.InvalidMsg") + "' , '" + I18NResources.GetContMappByKey("_LoginSearch_") + "');</script>", false);
                            return;
                        }
                    }
                }
                else
                {
                    // After the alert is closed, the callback refocuses the search box and empties
                    // it.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning",
                           "<script>jAlert('" + I18NResources.GetContMappByKey("WorkOrders.btn_Search_Click.SearchMsg") + "' , '" + I18NResources.GetContMappByKey("WorkOrders.btn_Search_Click.SearchHdr") + "', function () {$('#txtUser').focus();$('#txtUser').val('')});</script>", false);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Empties the search box and rebinds the full list cached in Session["Users"]. The heading
        /// is rebuilt from the Company and ServiceCenter fields, which are empty unless Page_Load
        /// set them on this request.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                txtUser.Text = "";
                LoginEmployee[] list = (LoginEmployee[])Session["Users"];
                dlEmployee.DataSource = list;
                dlEmployee.DataBind();
                lblServiceCenter.Text = ServiceCenterName + "(" + ServiceCenter + ")";
                lblServiceCenter.ForeColor = Color.Black;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Checks the password typed in the modal against hdnEmployeeNo, which
        /// dlEmployee_ItemCommand filled. The company and service center come from the cookie.
        /// Every company's parameters are cached, and the employee goes to RedirectValidUser. On
        /// failure, known codes clear the password box and show a localized message, while others,
        /// such as the blank-password message, are shown as they are. The proxies are aborted and
        /// the modal is reopened.
        /// </summary>
        protected void imgLogin_Click(object sender, ImageClickEventArgs e)
        {
            CompanyParameters companyParameters = null;
            try
            {
                if (txtPassword.Text.Trim() != string.Empty)
                {
                    HttpCookie ServiceCookies = Request.Cookies["ServiceCenterInfo"];
                    if (ServiceCookies != null)
                    {
                        ServiceCenter = ServiceCookies["ServiceCenter"];
                        Company = ServiceCookies["Company"];
                    }
                    ServiceOpen("SettingsService,AuthenticationService");
                    Authentication.CurrentSettings = proxySettings.GetSettings();
                    Employee empLogin = proxyAuthentication.Authenticate(hdnEmployeeNo.Value, txtPassword.Text, Company, ServiceCenter, Authentication.CurrentUserIPAddress, Authentication.CurrentTime, Authentication.CurrentSettings.TechnicianAcrossTheCompanies
                        , Authentication.CurrentSettings.LicenseType.ToLower(),"Web","");
                    ServiceClose("AuthenticationService,SettingsService");
                    Authentication.CurrentSettings.ApplicationServiceCenter = ServiceCenter;
                    Authentication.CurrentSettings.CompanyName = Company;
                    ServiceOpen("SettingsService");
                    string[] strCompaniesList = proxySettings.GetConfiguredCompanies();
                    foreach (string strCompany in strCompaniesList)
                    {
                        companyParameters = proxySettings.GetCompanySettings(strCompany);
                        Authentication.SetCurrentCompanyParameters(strCompany, companyParameters);
                    }
                    ServiceClose("SettingsService");

                    RedirectValidUser(empLogin);

                }
                else
                {
                    // A blank password raises the localized prompt. It is shown through the
                    // generic branch of the catch, so the password box is not cleared.
                    throw new Exception(I18NResources.GetContMappByKey("Login_User.btn_login_Click.EnterPwdMsg"));
                }
            }
            catch (Exception ex)
            {
                if (ex.Message == "INVALID")
                {
                    txtPassword.Text = "";
                    lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.AuthMsg");
                }
                else if (ex.Message == "ALREADYLOGGEDIN")
                {
                    txtPassword.Text = "";
                    lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.AlreadyLoggedInMsg");
                }
                else if (ex.Message == "SERVICECENTERNOTASSIGNED")
                {
                    txtPassword.Text = "";
                    lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.ServiceCenterNotAssignedMsg");
                }
                else if (ex.Message == "SHIFTNOTASSIGNED")
                {
                    txtPassword.Text = "";
                    lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.ShiftNotAssignedMsg");
                }
                else if (ex.Message == "ROLENOTMAPPED")
                {
                    txtPassword.Text = "";
                    lblErrorMsg.Text = I18NResources.GetContMappByKey("Login_User.btn_login_Click.RoleNotMappedMsg");
                }

                else if (ex.Message == "Invalid AD Password")
                {
                    txtPassword.Text = "";
                    lblErrorMsg.Text = I18NResources.GetContMappByKey("_InvalidADMsg_");
                }
                else if (ex.Message == "NOLICAVAIL")
                {
                    txtPassword.Text = "";
                    lblErrorMsg.Text = I18NResources.GetContMappByKey("_NotAuthForLicense_");
                }
                else
                {
                    lblErrorMsg.Text = ex.Message;
                }

                // ModalPopupExtender1.Show() keeps the dialog open after the postback, so the user
                // can retry in place.
                ServiceAbort("SettingsService,AuthenticationService");
                lblErrorMsg.ForeColor = Color.Red;
                txtPassword.Focus();
                ModalPopupExtender1.Show();

            }
        }
        /// <summary>
        /// Handles the "click" command from a technician tile by copying that tile's login ID into
        /// hdnEmployeeNo and opening the modal. In "ad" mode the ID is the tile's hdnADUser. An
        /// empty value hides the password inputs and shows the AD mapping message. Every other mode
        /// uses hdnEmpNo, shows the inputs and puts the tile's name in lblName.
        /// </summary>
        protected void dlEmployee_ItemCommand(object source, DataListCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "click")
                {
                    txtPassword.Focus();
                    string User = string.Empty;
                    string EmpNo = string.Empty;
                    lblErrorMsg.Text = "";
                    if (Settings.ADUserDetails.ADCheck == "ad")
                    {
                        HiddenField hdnEmployeeno = (HiddenField)(e.Item.FindControl("hdnADUser"));
                        hdnEmployeeNo.Value = hdnEmployeeno.Value;
                        if (string.IsNullOrEmpty(hdnEmployeeno.Value))
                        {
                            lblName.Visible = false;
                            lblPassword.Visible = false;
                            txtPassword.Visible = false;
                            imgLogin.Visible = false;
                            lblErrorMsg.Text = I18NResources.GetContMappByKey("ADMappingValidationMsg");
                            lblErrorMsg.Font.Bold = true;
                            lblErrorMsg.Font.Size = FontUnit.Medium;
                            lblErrorMsg.ForeColor = Color.Red;
                        }
                    }

                    else
                    {
                        HiddenField hdnEmployeeno = (HiddenField)(e.Item.FindControl("hdnEmpNo"));
                        hdnEmployeeNo.Value = hdnEmployeeno.Value;
                        lblName.Visible = true;
                        lblPassword.Visible = true;
                        txtPassword.Visible = true;
                        imgLogin.Visible = true;
                        Label lblEmployeeName = (Label)(e.Item.FindControl("lblEmpName"));
                        lblName.Text = lblEmployeeName.Text.ToString();
                    }

                    ModalPopupExtender1.Show();
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Starts an OpenID Connect challenge that returns to the configured AzRedirectUriWeb
        /// address. TLS 1.2 is set for the whole process first. Any exception is swallowed, so the
        /// page simply re-renders.
        /// </summary>
        protected void btnAzureLogin_Click(object sender, EventArgs e)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpContext.Current.GetOwinContext().Authentication.Challenge(
                   new AuthenticationProperties { RedirectUri = Settings.ADUserDetails.AzRedirectUriWeb },
                    OpenIdConnectAuthenticationDefaults.AuthenticationType);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Signs in from the typed employee code, password, company and service-center code using
        /// the "WebNonAZ" channel and the server's DateTime.Now. The returned employee's company
        /// and service center go into the shared settings, every company's parameters are cached,
        /// and control passes to RedirectValidUser. Any failure shows its message as it is in
        /// lblErrorMessage.
        /// </summary>
        protected void btnAdminLogin_Click(object sender, EventArgs e)
        {
            CompanyParameters companyParameters = null;
            try
            {
                ServiceOpen("SettingsService");
                Authentication.CurrentSettings = proxySettings.GetSettings();
                ServiceClose("SettingsService");
                ServiceOpen("AuthenticationService");
                Employee empLogin = proxyAuthentication.Authenticate(txtEmployeeCode.Text, txtUserPassword.Text, txtCompany.Text, txtServiceCenterCode.Text, Authentication.CurrentUserIPAddress, DateTime.Now, Authentication.CurrentSettings.TechnicianAcrossTheCompanies
                       , Authentication.CurrentSettings.LicenseType.ToLower(), "WebNonAZ","");
                ServiceClose("AuthenticationService");
                Authentication.CurrentSettings.ApplicationServiceCenter = empLogin.ServiceCenter;
                Authentication.CurrentSettings.CompanyName = empLogin.Company;
                ServiceOpen("SettingsService");
                string[] strCompaniesList = proxySettings.GetConfiguredCompanies();
                foreach (string strCompany in strCompaniesList)
                {
                    companyParameters = proxySettings.GetCompanySettings(strCompany);
                    Authentication.SetCurrentCompanyParameters(strCompany, companyParameters);
                }
                ServiceClose("SettingsService");

                RedirectValidUser(empLogin);
            }
            catch (Exception ex)
            {
                lblErrorMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Tests servicesname with Contains, so one comma-joined string such as
        /// "SettingsService,AuthenticationService" opens both services. For each named service a
        /// new client is assigned to its field and opened. The order of names in the string does
        /// not matter, but every later call on that proxy uses the new client.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new ServiceOrder.SettingsService.SettingsClient();
                }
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
                    proxyAuthentication = new ServiceOrder.AuthenticationService.AuthenticationClient();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == CommunicationState.Faulted)
                {
                    ServiceClose("AuthenticationService");
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrder.ServiceOrderService.ServiceOrderClient();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == CommunicationState.Faulted)
                {
                    ServiceClose("ServiceOrderService");
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }
                if (servicesname.Contains("ServiceTextService"))
                {
                    proxyServiceText = new ServiceOrder.ServiceTextService.ServiceTextClient();
                }
                if (servicesname.Contains("ServiceTextService") && proxyServiceText.State == CommunicationState.Faulted)
                {
                    ServiceClose("ServiceTextService");
                }
                if (servicesname.Contains("ServiceTextService") && proxyServiceText.State != CommunicationState.Opened)
                {
                    proxyServiceText.Open();
                }
                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new ServiceOrder.EmployeeService.EmployeeClient();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == CommunicationState.Faulted)
                {
                    ServiceClose("EmployeeService");
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }
                if (servicesname.Contains("IxberiaService"))
                {
                    proxyIxberia = new ServiceOrder.IxberiaService.IxberiaClient();
                }
                if (servicesname.Contains("IxberiaService") && proxyIxberia.State == CommunicationState.Faulted)
                {
                    ServiceClose("IxberiaService");
                }
                if (servicesname.Contains("IxberiaService") && proxyIxberia.State != CommunicationState.Opened)
                {
                    proxyIxberia.Open();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Closes each named proxy that exists and is not already closed. It uses the same Contains
        /// matching as ServiceOpen, so "AuthenticationService,SettingsService" closes both.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null && proxyAuthentication.State != CommunicationState.Closed)
                {
                    proxyAuthentication.Close();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }
                if (servicesname.Contains("ServiceTextService") && proxyServiceText != null && proxyServiceText.State != CommunicationState.Closed)
                {
                    proxyServiceText.Close();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null && proxyEmployee.State != CommunicationState.Closed)
                {
                    proxyEmployee.Close();
                }
                if (servicesname.Contains("IxberiaService") && proxyIxberia != null && proxyIxberia.State != CommunicationState.Closed)
                {
                    proxyIxberia.Close();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Aborts each named proxy that exists, whatever its state. The catch blocks use this after
        /// a failure because Abort, unlike Close, does not throw on a faulted channel.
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
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
                {
                    proxyServiceOrder.Abort();
                }
                if (servicesname.Contains("ServiceTextService") && proxyServiceText != null)
                {
                    proxyServiceText.Abort();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null)
                {
                    proxyEmployee.Abort();
                }
                if (servicesname.Contains("IxberiaService") && proxyIxberia != null)
                {
                    proxyIxberia.Abort();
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

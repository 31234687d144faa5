/*
 * Backs a popup page that adds a task to one service order segment through a WCF task service.
 * Page_Load localizes the controls, copies the order, segment, customer and product context from
 * the query string into labels and hidden fields, and sets up the show-all checkbox. Browser
 * script can call the static GetTasks and GetTaskEstimatedHours page methods for task suggestions
 * and hours. The Save and Close and Save and New handlers both go through AddTaskToSegement and
 * then report the outcome by emitting calls to the client functions closeWindow, closeWindowNew or
 * jAlert. Each service call is preceded by ServiceOpen and followed by ServiceClose, which create,
 * open and close the client held in the proxyTaskService field.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.ServiceModel;
using System.Web.Security;

namespace ServiceOrder
{
    // <summary>
    // Name of the form : AddTask Popup
    // Purpose          : To add Task to segment
    // </summary>
    public partial class AddTasks : Page
    {
        /// <summary>
        /// Client for the task service. ServiceOpen replaces it with a new client on each call, so
        /// it is only meaningful between a ServiceOpen and the matching ServiceClose. The static
        /// page methods reach it through a separate AddTasks instance rather than the page serving
        /// the request.
        /// </summary>
        private TaskService.TaskClient proxyTaskService;

        /// <summary>
        /// To Load event for task.
        /// </summary>
        /// <param name="sender"> Variable</param>
        /// <param name="e"> Variable Page Load Method </param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included. The labels, hidden context fields and
            // hdnQueryString are rebuilt each time, while state the user may change is set only
            // inside the IsPostBack check. Any exception is rethrown unchanged to the ASP.NET
            // pipeline.
            try
            {
                //Fetching Language specific values and assigning to controls.
                ApplyCultureSpecificNames();

                // Both the service order and the segment must be present before either is shown or
                // stored. If one is missing, the label and both hidden fields keep whatever value
                // they had.
                if (Request.QueryString["so"] != null && Request.QueryString["sos"] != null)
                {
                    // Shown as 'order - segment', so so=1001 and sos=02 gives '1001 - 02'.
                    // HtmlEncode keeps query string text from being rendered as markup.
                    lblSOSegment.Text = Server.HtmlEncode(Request.QueryString["so"].ToString() + " - " + Request.QueryString["sos"].ToString());

                    // The raw, unencoded values go to hidden fields so client script can read them
                    // back.
                    hdnServiceOrder.Value = Request.QueryString["so"].ToString();
                    hdnServiceOrderSegment.Value = Request.QueryString["sos"].ToString();
                }

                // The customer name is optional for the label and is HTML-encoded the same way as
                // the order and segment.
                if (Request.QueryString["customer"] != null)
                {
                    lblCustomerName.Text = Server.HtmlEncode(Request.QueryString["customer"].ToString());
                }

                // First load only. On postbacks these controls keep the state posted by the
                // browser, including any change the user made to the show-all checkbox.
                if (!IsPostBack)
                {
                    // This company setting decides whether task code and description are searched
                    // separately. The string is kept in a hidden field for client script and also
                    // parsed here, where Convert.ToBoolean accepts only 'true' or 'false' in any
                    // letter case and treats null as false.
                    string searchSeparate = Authentication.CurrentSettings.SeparateTaskSearch;
                    hdnSearchSeparate.Value = searchSeparate;
                    // In separate-search mode the description box is enabled so it can take search
                    // text; otherwise it keeps its markup state.
                    if (Convert.ToBoolean(searchSeparate))
                        txtDescription.Enabled = true;

                    //Segment Task Rights
                    CheckRights();

                    // The interface ID, serial number, model code and service center are copied
                    // into hidden fields for client script. The interface ID value is also tested
                    // below to decide whether the show-all option is offered.
                    hdnInterfaceID.Value = Request.QueryString["interfaceID"];
                    hdnSerialNo.Value = Request.QueryString["serialNo"];
                    hdnModelCode.Value = Request.QueryString["modelCode"];
                    hdnservicecenter.Value = Request.QueryString["servicecenter"];

                    //Legacy- Oilfield- Parameter for ERP integration is not available in Back Office for all product lines.
                    hdnIsSRTImplemented.Value = Convert.ToString(Authentication.CurrentCompanyParameters(Authentication.CurrentSettings.CompanyName).IsSRTImplemented);

                    // Session 'isShowAll' is written by btnSaveNew_Click. When present, it takes
                    // precedence over the default rule below, is applied once, and is then cleared
                    // so later fresh loads fall back to the default. This branch sets only
                    // Checked; Visible keeps its current value.
                    if (Session["isShowAll"] != null)
                    {
                        // Any stored value other than 'false' (case-insensitive) checks the box. A
                        // stored bool becomes 'True' or 'False' through ToString, so both cases
                        // are covered.
                        if (Session["isShowAll"].ToString().ToLower() == "false")
                            chkShowAll.Checked = false;
                        else
                        {
                            chkShowAll.Checked = true;
                        }

                        Session["isShowAll"] = null;
                    }
                    else if (hdnIsSRTImplemented.Value.ToLower() == "true" && !string.IsNullOrEmpty(hdnInterfaceID.Value))
                    {
                        // This is the default when no choice is stored. The option is shown and
                        // checked only when the company parameter reads 'true' (case-insensitive)
                        // and an interface ID arrived in the query string. For example,
                        // IsSRTImplemented true with an empty interfaceID falls through to the
                        // else branch and hides it.
                        chkShowAll.Visible = true;
                        chkShowAll.Checked = true;
                    }
                    else
                    {
                        chkShowAll.Visible = false;
                        chkShowAll.Checked = false;
                    }
                }

                // The localized warning header and the ERP connection-failure text are put in
                // hidden fields so client script can show them without a round trip.
                hdnErrorHeader.Value = I18NResources.GetContMappByKey("_Warning_").ToString();
                HdnErrorMsg.Value = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");
                // Rebuilt on every request so it reflects the current query string. The company
                // comes from the signed-in user rather than the request, and only the customer
                // name is URL-encoded; the other values are appended as received.
                hdnQueryString.Value = "?so=" + Request.QueryString["so"].ToString() + "&sos=" + Request.QueryString["sos"].ToString() + "&company=" + Authentication.CurrentUser.Company + "&customer=" + Server.UrlEncode(Request.QueryString["customer"].ToString()) + "&customercode=" + Request.QueryString["customercode"].ToString() + "&customercurrency=" + Request.QueryString["customercurrency"].ToString() + "&status=" + Request.QueryString["status"].ToString() + "&servicecenter=" + Request.QueryString["servicecenter"].ToString() + "&interfaceID=" + Request.QueryString["interfaceID"].ToString() + "&modelCode=" + Request.QueryString["modelCode"].ToString();
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Method to execute on mouse click event of "Save and Close" button.
        /// </summary>
        /// <param name="sender"> Variable</param>
        /// <param name="e"> Variable Save and Close Click Method generting Segment Task </param>
        protected void btnSaveClose_Click(object sender, EventArgs e)
        {
            // res ends up empty when the task was added; any other text is the message to show.
            // type holds the localized header for the client dialog.
            string res = string.Empty;
            string type = string.Empty;

            try
            {
                res = AddTaskToSegement();
                // An empty result means success, so the localized success message is passed to
                // closeWindow. That function receives the ten order and customer context values
                // first, then the message and header, always in that order.
                if (res.Equals(string.Empty))
                {
                    type = I18NResources.GetContMappByKey("_Hdr_Succ_");

                    // Query string values are JavaScript-string-encoded because each sits inside a
                    // single-quoted argument. For the localized message, line breaks are removed
                    // and single quotes are backslash-escaped instead, so the script stays one
                    // statement.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + I18NResources.GetContMappByKey("_TaskAddedSuccessMsg_").Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
                else
                {
                    type = I18NResources.GetContMappByKey("_Warning_");

                    // On failure, the text returned by AddTaskToSegement is shown under the
                    // warning header through the same closeWindow call. That text is either a
                    // service message or 'Invalid Task Code'.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + res.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
            }
            catch (CommunicationException cEx)
            {
                // Service faults are classified by text in the message. 'GenericBDEError' is
                // replaced with the localized ERP connection-failure message,
                // 'AUTHORIZATIONFAILED' sends the user to the login page, and anything else is
                // shown verbatim under the information header. This catch comes before the general
                // one because CommunicationException is the more specific type.
                if (cEx.Message.Contains("GenericBDEError"))
                {
                    type = I18NResources.GetContMappByKey("_Warning_");
                    res = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");

                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + res.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
                else if (cEx.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // Redirects to the forms-authentication login URL from configuration and ends
                    // the response, so no closeWindow script is emitted in this case.
                    string loginUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(loginUrl, true);
                }
                else
                {
                    // The raw exception message becomes the dialog text here, with the same
                    // line-break and quote handling as the other messages.
                    type = I18NResources.GetContMappByKey("_InformationHdr_");

                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + cEx.Message.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
            }
            catch (Exception ex)
            {
                // Other errors get the same three-way handling by message text. One example is a
                // FormatException raised while AddTaskToSegement parses the hours text.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    type = I18NResources.GetContMappByKey("_Warning_");
                    res = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");

                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + res.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string loginUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(loginUrl, true);
                }
                else
                {
                    type = I18NResources.GetContMappByKey("_InformationHdr_");

                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + ex.Message.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
            }
        }

        /// <summary>
        /// Page method called from browser script. Being static, it has no page controls, so it
        /// reads the user from Authentication and works only with its parameters.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static TaskCodesMaster[] GetTasks(string searchText, string searchDesc, string searchSeparate, bool isShowAll, string interfaceId, string modelCode, string serialNo)
        {
            // Stays null if the call fails, but any exception is rethrown. Callers therefore get
            // either the service's array or an error.
            TaskCodesMaster[] _objResult = null;

            try
            {
                // This new AddTasks object only holds proxyTaskService, so the instance methods
                // ServiceOpen and ServiceClose can be reused from a static method. Its page
                // lifecycle is never run.
                AddTasks _objAddTasks = new AddTasks();
                String _strCompany = "";
                String _strERPDataLang = "";
                string _empNo = "";
                // Company, employee number and ERP data language default to empty strings when no
                // user is signed in. The ERP language also stays empty when the user has none set.
                if (Authentication.CurrentUser != null)
                {
                    _strCompany = Authentication.CurrentUser.Company;
                    _empNo = Authentication.CurrentUser.EmployeeNo;
                    if (!string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                        _strERPDataLang = Authentication.CurrentUser.ERPDataLang;
                }
                // ServiceOpen must run first because it creates the client on this instance.
                _objAddTasks.ServiceOpen("TaskService");
                // Argument order matters here: searchDesc and searchSeparate come after the user
                // context values, not next to searchText.
                _objResult = _objAddTasks.proxyTaskService.GetTasksForAutoSuggest(Authentication.CurrentUser.AccessToken, searchText, isShowAll, interfaceId, modelCode, serialNo, 10, _strCompany,_empNo, _strERPDataLang, searchDesc, searchSeparate);

                // Reached only after a successful call. The client belongs to the separate
                // instance, so nothing carries over to the next request.
                _objAddTasks.ServiceClose("TaskService");
            }
            catch (Exception)
            {
                throw;
            }
            return _objResult;
        }

        /// <summary>
        /// Page method that returns the service's estimated hours for one task code on one service
        /// order segment.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static decimal GetTaskEstimatedHours(string serviceOrder, string segment, string taskCode)
        {
            // The zero default is replaced by the service result. On any failure the exception is
            // rethrown, so this zero is not returned as an error value.
            decimal _Result = 0.00m;

            try
            {
                AddTasks _objAddTasks = new AddTasks();
                String _strCompany = "";
                String _strERPDataLang = "";
                string _strCulture = "";
                string _empNo = "";
                if (Authentication.CurrentUser != null)
                {
                    _strCompany = Authentication.CurrentUser.Company;
                    _empNo = Authentication.CurrentUser.EmployeeNo;
                    if (!string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                        _strERPDataLang = Authentication.CurrentUser.ERPDataLang;
                    // Unlike GetTasks, this call also sends the user's culture ID, converted to a
                    // string.
                    _strCulture = Authentication.CurrentUser.CultureID.ToString();
                }
                _objAddTasks.ServiceOpen("TaskService");
                // The service's decimal is returned as is; no rounding happens here.
                _Result = _objAddTasks.proxyTaskService.GetTaskEstimatedHours(Authentication.CurrentUser.AccessToken, serviceOrder, segment, taskCode,_strCompany, _empNo, _strERPDataLang, _strCulture);

                _objAddTasks.ServiceClose("TaskService");
            }
            catch (Exception e)
            {
                // Before rethrowing, a jAlert script with the localized ERP connection-failure
                // text and warning header is registered on the current request's handler, whatever
                // the message was. Handler as Page yields null when that handler is not a Page.
                if (e.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(System.Web.HttpContext.Current.Handler as Page, typeof(Page), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(System.Web.HttpContext.Current.Handler as Page, typeof(Page), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }

                // Rethrowing lets the page-method caller receive the failure too.
                throw;
            }
            return _Result;
        }

        /// <summary>
        /// Method to execute on mouse click event of "Save and New" button.
        /// </summary>
        /// <param name="sender"> Variable</param>
        /// <param name="e"> Variable Save and New Click Method </param>
        protected void btnSaveNew_Click(object sender, EventArgs e)
        {
            // Uses the same result convention as btnSaveClose_Click: an empty res means the task
            // was added.
            string res = string.Empty;
            string type = string.Empty;

            try
            {
                res = AddTaskToSegement();

                // The inputs are cleared as soon as the add returns, whether it succeeded or
                // returned a message, so the form is ready for the next task. If AddTaskToSegement
                // throws, they are left as typed.
                txtTaskCode.Text = string.Empty;
                txtDescription.Text = string.Empty;
                txtEstimatedHours.Text = string.Empty;

                // The show-all choice goes to session only when the checkbox is visible. Page_Load
                // restores it on the next initial load and then clears it.
                if (chkShowAll.Visible == true)
                    Session["isShowAll"] = chkShowAll.Checked;

                // Refreshed here with the same content as in Page_Load.
                hdnQueryString.Value = "?so=" + Request.QueryString["so"].ToString() + "&sos=" + Request.QueryString["sos"].ToString() + "&company=" + Authentication.CurrentUser.Company + "&customer=" + Server.UrlEncode(Request.QueryString["customer"].ToString()) + "&customercode=" + Request.QueryString["customercode"].ToString() + "&customercurrency=" + Request.QueryString["customercurrency"].ToString() + "&status=" + Request.QueryString["status"].ToString() + "&servicecenter=" + Request.QueryString["servicecenter"].ToString() + "&interfaceID=" + Request.QueryString["interfaceID"].ToString() + "&modelCode=" + Request.QueryString["modelCode"].ToString();

                // Success keeps the popup open and shows only a jAlert with the success message. A
                // failure message goes to closeWindowNew with the full context, in the same
                // argument order as closeWindow.
                if (res.Equals(string.Empty))
                {
                    type = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("_TaskAddedSuccessMsg_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + type + "');</script>", false);
                }
                else
                {
                    type = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindowNew('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + res.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
            }
            catch (CommunicationException cEx)
            {
                // Exception handling matches btnSaveClose_Click, including the use of closeWindow
                // rather than closeWindowNew.
                if (cEx.Message.Contains("GenericBDEError"))
                {
                    type = I18NResources.GetContMappByKey("_Warning_");
                    res = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");

                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + res.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
                else if (cEx.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string loginUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(loginUrl, true);
                }
                else
                {
                    type = I18NResources.GetContMappByKey("_InformationHdr_");

                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + cEx.Message.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
            }
            catch (Exception ex)
            {
                // Non-communication errors are sorted by the same message texts as in
                // btnSaveClose_Click.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    type = I18NResources.GetContMappByKey("_Warning_");
                    res = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");

                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + res.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string loginUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(loginUrl, true);
                }
                else
                {
                    type = I18NResources.GetContMappByKey("_InformationHdr_");

                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["interfaceID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["modelCode"].ToString()) + "','" + ex.Message.Replace("\r\n", "").Replace("'", "\\'") + "','" + type + "');</script>", false);
                }
            }
        }

        /// <summary>
        /// To change Culture based Label and Text values in Tasks Control.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            // Captions, button texts and hidden success strings are filled from localized
            // resources. This runs first in every Page_Load, so the texts are present on postbacks
            // as well.
            lblHeader.Text = I18NResources.GetContMappByKey("_AddTasksHeader_");
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSOSegmentHeader.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            // A trailing ' :' is appended to the localized customer caption.
            lblCustomerNameHeader.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            lblTaskCode.Text = I18NResources.GetContMappByKey("_TaskCode_");
            lblDescription.Text = I18NResources.GetContMappByKey("_TaskDescription_");
            lblEstimatedHours.Text = I18NResources.GetContMappByKey("_EstHours_");
            btnSaveNew.Text = I18NResources.GetContMappByKey("_SaveAndNew_");
            btnSaveClose.Text = I18NResources.GetContMappByKey("_SaveAndClose_");
            chkShowAll.Text = I18NResources.GetContMappByKey("_ShowAllSrt_");
            hdntaskaddedSuccess.Value = I18NResources.GetContMappByKey("_TaskAddedSuccessMsg_");
            hdnSuccessHdr.Value = I18NResources.GetContMappByKey("_Hdr_Succ_");
            // Placeholders follow the same separate-search setting read in Page_Load. In separate
            // mode both boxes get their own hint; otherwise only the task code box gets one, and
            // none is set here for the description box.
            if (Convert.ToBoolean(Authentication.CurrentSettings.SeparateTaskSearch))
            {
                txtTaskCode.Attributes.Add("Placeholder", I18NResources.GetContMappByKey("_TaskPlaceHldr_"));
                txtDescription.Attributes.Add("Placeholder", I18NResources.GetContMappByKey("_TaskDescPdr_"));
            }
            else
            {
                txtTaskCode.Attributes.Add("Placeholder", I18NResources.GetContMappByKey("_TaskCodePdr_"));
            }

            // Builds a script block that stores localized validation messages on
            // JSMessage.prototype. JSMessage must therefore already be defined when this startup
            // script runs.
            StringBuilder sb_JScript = new StringBuilder();

            sb_JScript.Append("<script> JSMessage.prototype.InvalidTaskHdr = '" + I18NResources.GetContMappByKey("_InvalidTaskHdr_") + "';");

            // These messages lose line breaks and have single quotes escaped because they sit
            // inside single-quoted JavaScript strings. The header values are inserted as returned.
            sb_JScript.Append("JSMessage.prototype.InvalidTaskMsg = '" + I18NResources.GetContMappByKey("_InvalidTaskMsg_").Replace("\r\n", "").Replace("'", "\\'") + "';");

            sb_JScript.Append("JSMessage.prototype.InvalidEstimatedHoursHdr = '" + I18NResources.GetContMappByKey("AlertHdr") + "';");

            sb_JScript.Append("JSMessage.prototype.InvalidEstimatedHoursMsg = '" + I18NResources.GetContMappByKey("_InvalidEstimatedHoursMsg_").Replace("\r\n", "").Replace("'", "\\'") + "';");

            sb_JScript.Append("JSMessage.prototype.TaskEstimatedHoursMsg = '" + I18NResources.GetContMappByKey("_TaskEstimatedHoursMsg_") + "';</script>");
            // Registered as a startup script under the key 'Msg', so it runs after the form is
            // rendered. Registering the same type and key again in one request has no further
            // effect.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Msg", sb_JScript.ToString());
        }

        /// <summary>
        /// Method to add Task to Segment. 
        /// </summary>
        /// <returns> string indicating the success or failure. </returns>
        private string AddTaskToSegement()
        {
            // An empty string is the success signal that both button handlers test for. Any
            // non-empty text is shown to the user.
            string _Result = string.Empty;

            try
            {
                // hdnIsSelected must read 'true' (any case) for the add to go ahead. With 'false',
                // no service call is made and a fixed message is returned.
                if (Convert.ToBoolean(hdnIsSelected.Value))
                {
                    string _strCompany = "";
                    string _strERPLang = "";
                    string _cultureId = "";
                    string taskCode = "";
                    string _empNo = "";
                    if (Authentication.CurrentUser != null)
                    {
                        _strCompany = Authentication.CurrentUser.Company;
                        _empNo = Authentication.CurrentUser.EmployeeNo;
                        if (!string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                            _strERPLang = Authentication.CurrentUser.ERPDataLang;
                        _cultureId = Authentication.CurrentUser.CultureID.ToString();
                    }

                    // The task code is taken exactly as typed, without trimming.
                    taskCode = txtTaskCode.Text;
                    // Parsed with the current culture. Text that is not a number throws
                    // FormatException, which reaches the caller's general catch and is shown under
                    // the information header.
                    decimal estHours = Convert.ToDecimal(txtEstimatedHours.Text);

                    // A new client is opened just for this AddTask call and closed after it
                    // returns.
                    ServiceOpen("TaskService");
                    // The order and segment come from the query string, not the hidden fields, so
                    // the request URL decides where the task is added.
                    _Result = proxyTaskService.AddTask(Authentication.CurrentUser.AccessToken, _strCompany, Request.QueryString["so"].ToString(), Request.QueryString["sos"].ToString(), estHours, taskCode, _empNo, _strERPLang, _cultureId);
                    ServiceClose("TaskService");
                }
                else
                {
                    // Literal text returned when no task was selected. Callers show it unchanged
                    // under the warning header.
                    _Result = "Invalid Task Code";
                }
            }
            catch
            {
                throw;
            }

            return _Result;
        }

        /// <summary>
        /// Initializes the proxy objects.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            // Only names containing 'TaskService' have any effect; any other name leaves
            // proxyTaskService as it was.
            try
            {
                // A new client replaces any earlier one on every call. The faulted-state check
                // that follows therefore looks at the client just created, and Open is called only
                // when it is not already open.
                if (servicesname.Contains("TaskService"))
                    proxyTaskService = new TaskService.TaskClient();

                //to check faulted state
                if (servicesname.Contains("TaskService") && proxyTaskService.State == CommunicationState.Faulted)
                    ServiceClose("TaskService");

                //Open the communication
                if (servicesname.Contains("TaskService") && proxyTaskService.State != CommunicationState.Opened)
                    proxyTaskService.Open();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Closes the proxy objects.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Closes only when the name matches, a client exists and it is not already closed.
                // Calling this with no client does nothing.
                if (servicesname.Contains("TaskService") && proxyTaskService != null && proxyTaskService.State != CommunicationState.Closed)
                    proxyTaskService.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Check Access Rights
        /// </summary>
        private void CheckRights()
        {
            try
            {
                // Looks for access rights whose menu code is 'managetask', compared
                // case-insensitively. If several match, the last one's Edit value remains in
                // hdnCanIsEdit; if none match, the field is left unchanged.
                foreach (var item in Authentication.AccessRights.Where((s) => s.MenuCode.ToLower() == "managetask"))
                {
                    hdnCanIsEdit.Value = item.Edit.ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

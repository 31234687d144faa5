/*
 * Shows one service order segment and lets an authorized user change its segment type, service
 * type, warranty code and OEM code. On first load, Page_Load reads the order keys from the query
 * string and fetches the order through the ServiceOrderService proxy. It then fills labels and
 * hidden fields, and CheckRights unlocks editing according to the user's access rights. On
 * postbacks, ddlSegTypeV_Change toggles the warranty and OEM inputs, and btnSaveClose_Click reads
 * values back from the controls, validates them and calls UpdateSegmentDetails. Three static page
 * methods serve autocomplete lookups; every service call is wrapped by ServiceOpen, then
 * ServiceClose, or ServiceAbort on failure.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;
using System.Globalization;
using pribeVik;
using System.ServiceModel;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.UserAuthentication;
using pribeVik.ServiceTechManager.DataContracts;
using DataContracts.ServiceManager;
using ServiceOrder.ServiceOrderService;
using ServiceOrder.SettingsService;

namespace ServiceOrder
{
    public partial class SegmentDetails : ParentPage
    {
        /// <summary>
        /// Filled only during the first load. On a postback the page is a new instance, so this is
        /// an empty order and the save path reads from controls instead.
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder SelectedOrder = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
        /// <summary>
        /// Replaced by a new client on every ServiceOpen call and shared with ServiceClose and
        /// ServiceAbort, which act on whichever instance was created last.
        /// </summary>
        private ServiceOrderService.ServiceOrderClient proxyServiceOrder;
        private SettingsService.SettingsClient proxySettings;
        private string so;
        private string sos;
        private string _buttonID;
        private string company;
        private string serviceCenter;
        /// <summary>
        /// The employee whose view of the order is requested; it comes from session "TechDetails"
        /// when present, otherwise from the logged-in user.
        /// </summary>
        private Employee Technician;
        SettingsService.ERPCultureInfo[] objCulture;

        /// <summary>
        /// Builds the whole page once per GET. Later postbacks depend on the control values and
        /// hidden fields set here, which are kept in view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Communication errors are split into a redirect to login or an alert. Any other
            // exception aborts the proxy and is rethrown with its stack intact.
            try
            {
                if (!IsPostBack)
                {
                    
                    // With no logged-in user, a client script asks the parent window to close and
                    // reload, and the return skips all loading.
                    if (Authentication.CurrentUser == null)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
                        return;
                    }
                    // Localized captions are set first and are kept on postbacks through view
                    // state, because they are assigned only in this first-load branch.
                    ApplyCultureSpecificNames();

                    // When session "TechDetails" is set, it replaces the logged-in user as the
                    // technician for the lookup. The access token and employee number sent with
                    // the call still come from the logged-in user.
                    if (Session["TechDetails"] == null)
                    {
                        Technician = Authentication.CurrentUser;
                    }
                    else
                    {
                        Technician = (Employee)Session["TechDetails"];
                    }

                    so = Request.QueryString["so"];
                    sos = Request.QueryString["sos"];
                    // The company and servicecenter parameters must be present: Trim on a missing
                    // value throws NullReferenceException, which reaches the generic catch and is
                    // rethrown.
                    company = Request.QueryString["company"].Trim();
                    hdnCompany.Value = company;
                    serviceCenter = Request.QueryString["servicecenter"].Trim();
                    // Page is optional and is only copied to a hidden field for client script.
                    if (Request.QueryString["Page"] != null)
                        hdnPage.Value = Request.QueryString["Page"].Trim();
                    
                    DateTime EstStartTime, EstEndTime;

                    string startime;
                    string endtime;
                    startime = Request.QueryString["eststrtime"];
                    endtime = Request.QueryString["estendtime"];
                    // Convert.ToDateTime parses with the current thread culture. A missing
                    // parameter (null) becomes DateTime.MinValue instead of throwing, while
                    // malformed text throws FormatException.
                    EstStartTime = Convert.ToDateTime(startime);
                    EstEndTime = Convert.ToDateTime(endtime);
                   
                    // If GetServiceOrder throws, ServiceClose is skipped and the catch blocks deal
                    // with the open proxy.
                    ServiceOpen("ServiceOrderService");

                    SelectedOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Technician, so, sos, EstStartTime, EstEndTime, company, serviceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ServiceOrderService");
                    // A null order leaves every value label empty. CheckRights still runs but does
                    // nothing, because it tests for null itself.
                    if (SelectedOrder != null)
                    {
                        //Get country specific dateformat from session
                        string datePattern = "";
                        // The date pattern is computed once per session and cached; an empty
                        // cached string counts as absent and is recomputed.
                        if (HttpContext.Current.Session["SavedDateFormat"] != null && Convert.ToString(HttpContext.Current.Session["SavedDateFormat"]) != "")
                        {
                            datePattern = HttpContext.Current.Session["SavedDateFormat"].ToString();
                        }
                        else
                        {
                            datePattern = CommonFunctions.getDateFormat();
                            HttpContext.Current.Session["SavedDateFormat"] = datePattern;
                        }
                        // These CommonFunctions members are static, so every request in the
                        // application shares them. For example, the pattern "dd/MM/yyyy" gives the
                        // 12-hour format "dd/MM/yyyy hh:mm tt" and the 24-hour format "dd/MM/yyyy
                        // HH:mm".
                        CommonFunctions.DateFormat = datePattern;
                        CommonFunctions.TwelveHr = datePattern + " hh:mm tt";
                        CommonFunctions.TwentyFourHr = datePattern + " HH:mm";

                        // Item values are the enum names, such as "NonChargeable", and only the
                        // display text is localized. PolicyWarranty is offered only when the order
                        // has a unit number.
                        ddlSegTypeV.Items.Insert(0, new ListItem(I18NResources.GetContMappByKey("_Chargeable_"), SegmentType.Chargeable.ToString()));
                        ddlSegTypeV.Items.Insert(1, new ListItem(I18NResources.GetContMappByKey("_NonChargeable_"), SegmentType.NonChargeable.ToString()));
                        if (!string.IsNullOrEmpty(SelectedOrder.UnitNo))
                        {
                            ddlSegTypeV.Items.Insert(2, new ListItem(I18NResources.GetContMappByKey("_PolicyWarranty_"), SegmentType.PolicyWarranty.ToString()));
                        }
                        lblSerOrdV.Text = SelectedOrder.ServiceOrderNo;
                        lblSegV.Text = SelectedOrder.ServiceOrderSegmentNo;
                        // The service reports the type as display text. Only the exact strings
                        // "Non-Chargeable" and "Policy Warranty" map to other types, and anything
                        // else, including null or empty, selects Chargeable.
                        if (SelectedOrder.SegmentType == "Non-Chargeable")
                        {
                            ddlSegTypeV.SelectedValue = SegmentType.NonChargeable.ToString();
                        }
                        else if (SelectedOrder.SegmentType == "Policy Warranty")
                        {
                            ddlSegTypeV.SelectedValue = SegmentType.PolicyWarranty.ToString();
                        }
                        else
                        {
                            ddlSegTypeV.SelectedValue = SegmentType.Chargeable.ToString();
                        }
                        // Each description is stored both in a label and in a hidden field. On
                        // save, the non-chargeable path copies the hidden values back into the
                        // labels, so after a postback the hidden fields are the source of those
                        // label texts.
                        lblServDescV.Text = SelectedOrder.ServiceDescription;
                        hdnServiceTypeDesc.Value = SelectedOrder.ServiceDescription;
                        txtServiceType.Text = SelectedOrder.ServiceType;
                        lblServiceCtrNameV.Text = SelectedOrder.ServiceCenterName;
                        lblJobCodeV.Text = SelectedOrder.JobCode;
                        lblJobDescV.Text = SelectedOrder.JobDescription;
                        lblSegDescValue.Text = SelectedOrder.ServiceOrderDescription;
                        lblWorksiteAddressValue.Text = SelectedOrder.DisplayWorksiteAddress;
                        txtWarrantyCode.Text = SelectedOrder.WarCode;
                        lblWarrantyDesc.Text = SelectedOrder.WarrantyDesc;
                        hdnWarrantyDesc.Value = SelectedOrder.WarrantyDesc;
                        txtOEM.Text = SelectedOrder.OEMCode;
                        lblOEMDesc.Text = SelectedOrder.OEMDesc;
                        hdnOEMDesc.Value = SelectedOrder.OEMDesc;
                        lblChargeableDeptV.Text = SelectedOrder.ChargeableDept;
                        // The department code, internal-partner flag and API key are not visible,
                        // but later handlers need them. The save reads the code and key, and
                        // CheckRights compares the lower-cased flag text with "true".
                        hdnChargeableDeptCode.Value = SelectedOrder.ChargeableDeptCode;
                        hdnIsInternalBP.Value = SelectedOrder.IsInternalBP.ToString();
                        hdnEEMSPAPIKey.Value = SelectedOrder.EEMSPAPIKey;

                        // The promise date string is first parsed with the current culture; if
                        // that throws, it is parsed exactly as day/month/year. If both fail, the
                        // exception reaches the generic catch and is rethrown.
                        if (SelectedOrder.PromiseDate != null && SelectedOrder.PromiseDate.Trim() != "")
                        {
                            try
                            {
                                lblPromisedDateV.Text = Convert.ToDateTime(SelectedOrder.PromiseDate).ToString(datePattern);
                            }
                            catch 
                            {
                                lblPromisedDateV.Text = DateTime.ParseExact(SelectedOrder.PromiseDate, "dd/MM/yyyy", null).ToString(datePattern);
                            }
                        }
                        // The display setting chooses the clock. Any DisplayDateTimeFormat
                        // containing "12 hr" uses the hh:mm tt format, and every other value uses
                        // HH:mm.
                        if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                        {
                            // Start and end times are written only when the start time is later
                            // than this threshold; otherwise both labels stay blank. The threshold
                            // literal is itself parsed with the current culture, and the end time
                            // is judged only by the start time.
                            if (SelectedOrder.EstimatedStartTime > Convert.ToDateTime("01/01/1970 05:30:00"))
                            {
                                // For CultureID 4, the "ja" culture formats the times, which
                                // decides the AM/PM designator text; all other users get the
                                // current thread culture.
                                if (Authentication.CurrentUser.CultureID == 4)
                                {
                                    lblStartTimeV.Text = SelectedOrder.EstimatedStartTime.ToString(CommonFunctions.TwelveHr, new CultureInfo("ja"));
                                    lblEndTimeV.Text = SelectedOrder.EstimatedEndTime.ToString(CommonFunctions.TwelveHr, new CultureInfo("ja"));
                                }
                                else
                                {
                                    lblStartTimeV.Text = SelectedOrder.EstimatedStartTime.ToString(CommonFunctions.TwelveHr);
                                    lblEndTimeV.Text = SelectedOrder.EstimatedEndTime.ToString(CommonFunctions.TwelveHr);
                                }
                            }
                        }
                        else
                        {
                            // The 24-hour branch formats the promise date again with the same
                            // pattern and fallback, so the label ends with the same text as
                            // before.
                            if (SelectedOrder.EstimatedStartTime > Convert.ToDateTime("01/01/1970 05:30:00"))
                            {
                                lblStartTimeV.Text = SelectedOrder.EstimatedStartTime.ToString(CommonFunctions.TwentyFourHr);
                                lblEndTimeV.Text = SelectedOrder.EstimatedEndTime.ToString(CommonFunctions.TwentyFourHr);
                                if (SelectedOrder.PromiseDate != null && SelectedOrder.PromiseDate.Trim() != "")
                                {
                                    try
                                    {
                                        lblPromisedDateV.Text = Convert.ToDateTime(SelectedOrder.PromiseDate).ToString(datePattern);
                                    }
                                    catch {
                                        lblPromisedDateV.Text = DateTime.ParseExact(SelectedOrder.PromiseDate, "dd/MM/yyyy", null).ToString(datePattern);
                                    }
                                }
                            }
                        }
                        // Convert.ToString turns a null duration into an empty string instead of
                        // throwing.
                        lblDurationV.Text = Convert.ToString(SelectedOrder.AssignedDuration);
                        lblModelV.Text = SelectedOrder.ModelNo;
                        lblModelDescV.Text = SelectedOrder.ModelDescription;
                        lblUnitV.Text = SelectedOrder.UnitNo;
                        lblSerialV.Text = SelectedOrder.SerialNo;
                        lblComponentCodeV.Text = SelectedOrder.ComponentCode;
                        lblComponentDescv.Text = SelectedOrder.ComponentDescription;
                        lblCustV.Text = SelectedOrder.Customer;
                        lblContactNameV.Text = SelectedOrder.ContactName;
                        lblCustContactV.Text = SelectedOrder.CustomerContact;
                        // The code is appended in parentheses only when present. For example,
                        // description "Net 30" with code "N30" shows "Net 30 (N30)", and an empty
                        // code shows just "Net 30".
                        string strPaymentTermsCode = !string.IsNullOrEmpty(SelectedOrder.PaymentTermsCode) ? " (" + SelectedOrder.PaymentTermsCode + ")":"";
                        lblPaymentTermsV.Text = SelectedOrder.PaymentTermsDesc + strPaymentTermsCode;
                        lblTotalActHrs.Text = SelectedOrder.TotalActHours;
                        lblCustomerPOV.Text = SelectedOrder.CustomerPO;
                        // The contact link calls client-side showDialog for
                        // ViewCustomerContact.aspx and passes the company, order number and
                        // customer code, each run through Security.Encrypt.
                        hlnkViewMore.NavigateUrl = "javascript:showDialog('ViewCustomerContact.aspx?company=" + Security.Encrypt(SelectedOrder.Company) + "&serviceOrder=" + Security.Encrypt(SelectedOrder.ServiceOrderNo) + "&Bpid=" + Security.Encrypt(SelectedOrder.CustomerCode) + "')";
                    }
                    // This must run after the segment type is selected, because its enable
                    // decisions read ddlSegTypeV.SelectedValue and may force it to NonChargeable.
                    CheckRights();
                }
            }
            catch (CommunicationException comEx)
            {
                // The error kind is detected only by text in the message. Response.Redirect with
                // true ends the response, and other communication failures show a localized alert
                // over whatever was already filled.
                if (comEx.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string strLogoutUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(strLogoutUrl, true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "');</script>", false);
                }
            }
            catch (Exception)
            {
                ServiceAbort("ServiceOrderService");
                throw;
            }
        }

        /// <summary>
        /// Builds the update entirely from posted control values and hidden fields, because
        /// SelectedOrder is empty on a postback.
        /// </summary>
        protected void btnSaveClose_Click(object sender, EventArgs e)
        {
            bool result = false;
            string lblMessage = string.Empty;
            try
            {
                string ServiceOrderNo, ServiceOrderSegmentNo, SegmentType, ChargeableDeptCode, EEMSPAPIKey, ServiceDescription, WarCode,OEMCode;

                // Both codes default to empty, so a Chargeable segment always sends blank warranty
                // and OEM codes even if the boxes held text.
                WarCode = "";
                OEMCode = "";
                ServiceOrderNo = lblSerOrdV.Text;
                ServiceOrderSegmentNo = lblSegV.Text;
                // This holds the enum name from the list item value, such as "PolicyWarranty", not
                // the localized display text.
                SegmentType = ddlSegTypeV.SelectedValue;
                ChargeableDeptCode = hdnChargeableDeptCode.Value;
                EEMSPAPIKey = hdnEEMSPAPIKey.Value;
                ServiceDescription = txtServiceType.Text;
                if (SegmentType != pribeVik.ServiceTechManager.DataContracts.SegmentType.Chargeable.ToString())
                {
                    WarCode = txtWarrantyCode.Text;
                    lblWarrantyDesc.Text = hdnWarrantyDesc.Value;
                    // A TextBox that is ReadOnly on the server ignores its posted value. When Text
                    // comes back empty, the raw posted field is read by UniqueID and copied back
                    // into the box.
                    if (string.IsNullOrEmpty(txtOEM.Text))
                    {
                        OEMCode = Request.Form[txtOEM.UniqueID];
                        txtOEM.Text = OEMCode;
                    }
                    else
                    {
                        OEMCode = txtOEM.Text;
                    }
                    lblOEMDesc.Text = hdnOEMDesc.Value;
                    lblServDescV.Text = hdnServiceTypeDesc.Value;
                }
               
               
                // The checks run in order: service type, then API key, then warranty code. Each
                // one shows an alert and returns before any proxy is opened, so there is nothing
                // to close; apostrophes are escaped because the text sits inside a single-quoted
                // script string.
                if (string.IsNullOrEmpty(ServiceDescription))
                {
                    lblServDescV.Text = "";
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("_SerTypBlk_").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    return;
                }
                if (string.IsNullOrEmpty(EEMSPAPIKey))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("InterfaceIdNotConfigure").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    return;
                }
                // The comparison ignores case. Only PolicyWarranty requires a warranty code, so a
                // NonChargeable segment can be saved with an empty one.
                if (SegmentType.ToLower() == pribeVik.ServiceTechManager.DataContracts.SegmentType.PolicyWarranty.ToString().ToLower() && string.IsNullOrEmpty(WarCode))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("_WarrntyCodeBlk_").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    return;
                }

                ServiceOpen("ServiceOrderService");

                // The update sends the logged-in user's company, not the company from the query
                // string used on the first load.
                result = proxyServiceOrder.UpdateSegmentDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, ServiceOrderNo, ServiceOrderSegmentNo, SegmentType, ChargeableDeptCode, ServiceDescription, WarCode, OEMCode, EEMSPAPIKey);
                // A false result shows nothing to the user; the proxy is still closed normally.
                if (result)
                {
                    lblMessage = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    string jAlertMsg = I18NResources.GetContMappByKey("_UpdateSegmentDetailsSuccessMsg_").Replace("\r\n","").Replace("'", "\\'");
                    // The success script gets the original query-string values,
                    // JavaScript-encoded, so the client can reload this segment, plus the message
                    // and header. The message has CR/LF removed and apostrophes escaped because it
                    // is inserted raw into a single-quoted string. Missing so, sos or
                    // servicecenter parameters throw here and land in the catch.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>UpdateSegmentDetailsSucess('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["eststrtime"]) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["estendtime"]) + "','" + HttpUtility.JavaScriptStringEncode(Authentication.CurrentUser.Company) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["servicecenter"].Trim()) + "','"+ jAlertMsg + "','"+lblMessage+"');</script>", false);
                }
                ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                // Abort is safe to call even when the failure happened before any proxy was
                // created, because ServiceAbort checks for null.
                ServiceAbort("ServiceOrderService");
                // Failures are classified only by substrings of the message. ERP connection errors
                // get a localized alert, authorization failure redirects to login, and any other
                // message is shown raw.
                if (ex.Message.Contains("GenericBDEError") || ex.Message.Contains("NORESPONSERECEIVED") || ex.Message.Contains("Failure"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string strLogoutUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(strLogoutUrl, true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + ex.Message.Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }
            }
        }

        /// <summary>
        /// Chargeable greys out and clears the warranty, OEM and department fields and turns off
        /// show-all. The other types unlock fields depending on the type and on whether a unit
        /// number is shown.
        /// </summary>
        protected void ddlSegTypeV_Change(object sender, EventArgs e)
        {
            if (ddlSegTypeV.SelectedValue == SegmentType.Chargeable.ToString())
            {
                chkShowAll.Enabled = false;
                chkShowAll.Checked = false;
                txtWarrantyCode.Enabled = false;
                // "#d7dbdd" marks a locked input. FromHtml("") elsewhere returns Color.Empty,
                // which restores the default background.
                txtWarrantyCode.BackColor = System.Drawing.ColorTranslator.FromHtml("#d7dbdd");
                txtWarrantyCode.Text = "";
                lblWarrantyDesc.Text = "";
                txtOEM.ReadOnly = true;
                txtOEM.BackColor = System.Drawing.ColorTranslator.FromHtml("#d7dbdd");
                txtOEM.Text = "";
                lblOEMDesc.Text = "";
                lblChargeableDeptV.Text = "";

            }
            else
            {
                // Only PolicyWarranty makes OEM editable and clears the department label.
                // NonChargeable keeps OEM read-only but does not clear its text.
                if (ddlSegTypeV.SelectedValue == SegmentType.PolicyWarranty.ToString())
                {
                    txtOEM.ReadOnly = false;
                    txtOEM.BackColor = System.Drawing.ColorTranslator.FromHtml("");
                    lblChargeableDeptV.Text = "";
                }
                else
                {
                    txtOEM.ReadOnly = true;
                    txtOEM.BackColor = System.Drawing.ColorTranslator.FromHtml("#d7dbdd");
                }
                // With no unit number the warranty box is not changed here, so it keeps whatever
                // state it had before.
                if (!string.IsNullOrEmpty(lblUnitV.Text))
                {
                    txtWarrantyCode.Enabled = true;
                    txtWarrantyCode.BackColor = System.Drawing.ColorTranslator.FromHtml("");
                }

                // Show-all depends on the visibility CheckRights granted on the first load, which
                // persists through view state, and on a unit number being present.
                if (chkShowAll.Visible && !string.IsNullOrEmpty(lblUnitV.Text))
                {
                    chkShowAll.Enabled = true;
                }

                else
                {
                    chkShowAll.Enabled = false;
                }

            }
            // Any type change re-enables Save and resets its CSS class, whatever state it had
            // before.
            btnSaveClose.Enabled = true;
            btnSaveClose.CssClass = "buttonStyle medium btnCommonStyle";
        }

        /// <summary>
        /// Names are matched with Contains, so one string naming both services opens both. Each
        /// call builds a new client, which starts in the Created state: it passes the Faulted check
        /// and is then opened.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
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
            if (servicesname.Contains("SettingsService"))
            {
                proxySettings = new SettingsService.SettingsClient();
            }
            if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
            {
                ServiceClose("SettingsService");
            }
            if (servicesname.Contains("SettingsService") && proxySettings.State != CommunicationState.Opened)
            {
                proxySettings.Open();
            }
        }

        /// <summary>
        /// Closes only an existing client that is not already Closed, so calling this twice, or
        /// before any ServiceOpen, does nothing.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed)
            {
                proxyServiceOrder.Close();
            }
            if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed)
            {
                proxySettings.Close();
            }
        }

        /// <summary>
        /// Only the order service can be aborted. The null check lets catch blocks call this before
        /// any proxy exists.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
            {
                proxyServiceOrder.Abort();
            }
        }

        /// <summary>
        /// Editing is unlocked only by matching access rights, and in mobile view none of them is
        /// applied, so the controls keep their markup defaults. Rights are processed in list order.
        /// For an internal partner, the ModifySegmentDetails right forces NonChargeable, and the
        /// show-all check sees that value only if that right came earlier in the list.
        /// </summary>
        private void CheckRights()
        {
            if (SelectedOrder != null)
            {
                foreach (AccessRights right in Authentication.AccessRights)
                {
                    if (!Authentication.CurrentUser.MobileView)
                    {
                        // Menu codes are compared in lower case. An unauthorized
                        // ModifySegmentDetails right hides Save, while having no matching right
                        // leaves Save as it is in markup.
                        if (right.MenuCode.ToLower() == "modifysegmentdetails")
                        {
                            if (right.Authorize)
                            {
                                // An internal partner is locked to NonChargeable; this overrides
                                // the type loaded from the order.
                                if (hdnIsInternalBP.Value.ToString().ToLower() == "true")
                                {
                                    ddlSegTypeV.Enabled = false;
                                    ddlSegTypeV.SelectedValue = SegmentType.NonChargeable.ToString();
                                }
                                else
                                {
                                    ddlSegTypeV.Enabled = true;
                                }
                                txtServiceType.Enabled = true;
                                txtServiceType.BackColor = System.Drawing.ColorTranslator.FromHtml("");
                                // Warranty and OEM are unlocked only when the order has a unit
                                // number. Warranty needs a non-Chargeable type, and OEM needs
                                // PolicyWarranty.
                                if (!string.IsNullOrEmpty(SelectedOrder.UnitNo))
                                {
                                    if (ddlSegTypeV.SelectedValue != SegmentType.Chargeable.ToString())
                                    {
                                        txtWarrantyCode.Enabled = true;
                                        txtWarrantyCode.BackColor = System.Drawing.ColorTranslator.FromHtml("");
                                    }
                                    if (ddlSegTypeV.SelectedValue == SegmentType.PolicyWarranty.ToString())
                                    {
                                        txtOEM.ReadOnly = false;
                                        txtOEM.BackColor = System.Drawing.ColorTranslator.FromHtml("");
                                    }
                                }
                            }
                            else
                            {
                                btnSaveClose.Visible = false;
                            }
                        }
                        // This right reveals the show-all checkbox. It is enabled at once only for
                        // a unit-linked, non-Chargeable segment, and ddlSegTypeV_Change adjusts it
                        // later.
                        if (right.MenuCode.ToLower() == "updateexpirednonlinkedwarranty" && right.Authorize)
                        {
                            chkShowAll.Visible = true;
                            lblShowAll.Visible = true;
                            if (!string.IsNullOrEmpty(SelectedOrder.UnitNo) && ddlSegTypeV.SelectedValue != SegmentType.Chargeable.ToString())
                            {
                                chkShowAll.Enabled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every caption comes from a resource key. Field captions get a " :" suffix, section
        /// headers do not, and the three lookup boxes get localized placeholders.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_SegmentDetail_");
            lblSerOrderDetail.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSerOrdK.Text = I18NResources.GetContMappByKey("_SONumber_") + " :";
            lblSegK.Text = I18NResources.GetContMappByKey("_SegNo_") + " :";
            lblSegTypeK.Text = I18NResources.GetContMappByKey("_SegmentTypeHeader_") + " :";
            lblServDescK.Text = I18NResources.GetContMappByKey("_ServiceDescrption_") + " :";
            lblServTypeK.Text = I18NResources.GetContMappByKey("_ServiceType_") + " :";
            lblServiceCtrNameK.Text = I18NResources.GetContMappByKey("_ServiceCenter_") + " :";
            lblJobCodeK.Text = I18NResources.GetContMappByKey("_JobCode_") + " :";
            lblJobDescK.Text = I18NResources.GetContMappByKey("_JobDescription_") + " :";
            lblSegDesc.Text = I18NResources.GetContMappByKey("_SegmentDescription_") + " :";
            lblTimeDetails.Text = I18NResources.GetContMappByKey("_TimeDetails_");
            lblStartTimeK.Text = I18NResources.GetContMappByKey("_EstStartTime_") + " :";
            lblEndTimeK.Text = I18NResources.GetContMappByKey("_EstEndTime_") + " :";
            lblDurationK.Text = I18NResources.GetContMappByKey("_AssignedDuration_") + " :";
            lblPromisedDateK.Text = I18NResources.GetContMappByKey("_PromiseDate_") + " :";
            lblComponentDetails.Text = I18NResources.GetContMappByKey("_ComponentDetails_");
            lblModelK.Text = I18NResources.GetContMappByKey("_Model_") + " :";
            lblModelDescK.Text = I18NResources.GetContMappByKey("_ModelDescription_") + " :";
            lblUnitK.Text = I18NResources.GetContMappByKey("_UnitNumber_") + " :";
            lblSerialK.Text = I18NResources.GetContMappByKey("_SerialNo_") + " :";
            lblComponentCodeK.Text = I18NResources.GetContMappByKey("_ComponentCode_") + " :";
            lblComponentDescK.Text = I18NResources.GetContMappByKey("_ComponentDescrpition_") + " :";
            lblCustDetails.Text = I18NResources.GetContMappByKey("_CustomerDetails_");
            lblCustK.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            lblContactNameK.Text = I18NResources.GetContMappByKey("_ContactName_") + " :";
            lblCustContactK.Text = I18NResources.GetContMappByKey("_CustomerContact_") + " :";
            btnCloseSegDetails.Text = I18NResources.GetContMappByKey("_Close_");
            hlnkViewMore.Text = I18NResources.GetContMappByKey("ViewMore_Contactlbl");
            lblWorksiteAddress.Text = I18NResources.GetContMappByKey("lblWorksiteAddress") + " :";
            lblPaymentTermsK.Text = I18NResources.GetContMappByKey("_lblPaymentTerms_") + " :";
            lblWarrantyCodeK.Text = I18NResources.GetContMappByKey("_WarrantyCode_") + " :";
            lblChargeableDeptK.Text = I18NResources.GetContMappByKey("_ChargeableDepartment_") + " :";
            txtServiceType.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_ServiceTypeOrDesc_"));
            txtWarrantyCode.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_WarrantyCodeOrDesc_"));
            txtOEM.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_OEMCodeOrDesc_"));
            lblShowAll.Text = I18NResources.GetContMappByKey("_ShowAllWarranties_");
            lblTotalActHours.Text = I18NResources.GetContMappByKey("_TotalActHours_") + " :";
            lblCustomerPOK.Text = I18NResources.GetContMappByKey("_CustomerPO_") + " :";
        }

        /// <summary>
        /// A static page method called from client script for service-type autocomplete. It creates
        /// a bare SegmentDetails only to reach the proxy helpers; its controls are never
        /// initialized and only the proxy is used. Its result is whatever the service returns, and
        /// exceptions propagate to the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static ServiceTypes[] GetServiceType(string company, string searchText)
        {
            ServiceTypes[] objTypes = null;
            try
            {
                SegmentDetails objSeg = new SegmentDetails();
                objSeg.ServiceOpen("ServiceOrderService");
                objTypes = objSeg.proxyServiceOrder.GetServiceTypes(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, company, searchText, Authentication.CurrentUser.ERPDataLang);
                objSeg.ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objTypes;
        }

        /// <summary>
        /// Warranty autocomplete, limited to "10" results passed as text. The order keys, unit
        /// number and segment type narrow the search, and showAll mirrors the show-all checkbox.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static SegmentDetailsMaster[] GetWarranties(string company, string searchText, bool showAll, string so, string sos, string unitNo, string segmentType)
        {
            SegmentDetailsMaster[] objMaster = null;
            try
            {
                SegmentDetails objSeg = new SegmentDetails();
                objSeg.ServiceOpen("ServiceOrderService");
                objMaster = objSeg.proxyServiceOrder.GetSegmentDetailsForAutoSuggest(Authentication.CurrentUser.AccessToken, searchText, "10", showAll, so, sos, unitNo, segmentType, company, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                objSeg.ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objMaster;
        }

        /// <summary>
        /// OEM autocomplete with the same "10" limit, filtered only by company and search text.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static SegmentDetailsMaster[] GetOEMForAutoSuggest(string company, string searchText)
        {
            
            SegmentDetailsMaster[] objMaster = null;
            try
            {
                
                SegmentDetails objSeg = new SegmentDetails();
                objSeg.ServiceOpen("ServiceOrderService");
                objMaster = objSeg.proxyServiceOrder.GetOEMForAutoSuggest(Authentication.CurrentUser.AccessToken, searchText, "10", company, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                objSeg.ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objMaster; 
        }
    }
}

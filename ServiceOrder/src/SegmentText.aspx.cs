/*
 * Loads, shows and saves five text blocks of one service order segment (complaint, cause,
 * correction, coverage and general text), one per tab, and sets up a button for the Service
 * Assistance (eVA) plugin. Page_Load checks the user and, on first load, copies query-string
 * values, user settings and localized strings into hidden fields; InitializeEva then rebuilds the
 * eVA button and payload on every request. dummyTimer_Tick stores the configured text size in
 * hdnlength, and that value must be set before GetSegmentTextDetails fetches a tab's text from the
 * service text client and sizes the text boxes. Tab changes fetch each tab lazily, guarded by the
 * hidden fill-up flags. The save buttons call SaveSegmentTextDetails, which sends the text through
 * SetText and then reloads the tab, while hidden data and edit fields carry snapshots and edit
 * state between postbacks.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Security;
using System.ServiceModel;

namespace ServiceOrder
{
    public partial class SegmentText : ParentPage
    {
        #region Variables
        /// <summary>
        /// Service order number from the "so" query-string value. InitializeEva and
        /// GetSegmentTextDetails fill it and pass it to the eVA plugin call and payload.
        /// </summary>
        public string so;
        /// <summary>
        /// Segment number from the "sos" query-string value, filled alongside so by the same two
        /// methods.
        /// </summary>
        public string sos;
        /// <summary>
        /// Company from the "company" query-string value. It goes to the eVA button, the payload
        /// and every GetText call.
        /// </summary>
        public string Company;
        /// <summary>
        /// Settings service client. ServiceOpen creates and opens it, and ServiceClose closes it;
        /// dummyTimer_Tick uses it between those two calls to read the text size.
        /// </summary>
        private SettingsService.SettingsClient proxySettings;
        /// <summary>
        /// These five fields hold the trimmed text that GetSegmentTextDetails loaded for each tab
        /// during the current request. The matching save-button handler compares them with the text
        /// box before saving.
        /// </summary>
        public string Complaint;
        public string Causes;
        public string Corrections;
        public string Coverage;
        public string GeneralText;
        #endregion

        #region Page Events

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only CommunicationException is handled here; any other exception from the steps
            // below leaves Page_Load unhandled.
            try
            {
                // With no signed-in user, nothing is loaded. A startup script asks the parent
                // window to close and reload this page, and the handler returns before any control
                // is populated.
                if (pribeVik.UserAuthentication.Authentication.CurrentUser == null)
                {
                    var url = System.Web.Security.FormsAuthentication.LoginUrl;
                    // Since this page runs inside a parent window, the client-side call
                    // closeandReload on parent is used instead of a server redirect.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
                    return;
                }

                // Runs on every request, before the IsPostBack gate, so the header, button
                // captions and confirmation texts are reset to their localized values each time.
                // Because of this, the header suffix added below is rebuilt only on first load.
                ApplyCultureSpecificNames();

                // Everything in this block runs once, on the first GET. Postbacks rely on the
                // hidden-field values it sets.
                if (!IsPostBack)
                {
                    if (Request.QueryString["Page"] != null)
                    {
                        // Keeps the calling page's "Page" value, trimmed, so it survives
                        // postbacks.
                        hdnPage.Value = Request.QueryString["Page"].Trim();
                    }

                    // The header gets " : so-sos" appended only when both values are present. For
                    // example, so "1001" and sos "2" give "<header> : 1001-2", with each part
                    // HTML-encoded before it is written into the label.
                    if (Request.QueryString["so"] != null && Request.QueryString["sos"] != null)
                    {
                        lblHeader.Text = lblHeader.Text + " : " + HttpUtility.HtmlEncode(Request.QueryString["so"].Trim()) + "-" + HttpUtility.HtmlEncode(Request.QueryString["sos"].Trim());
                    }

                    // Stored as the literal string "true" or "false", because the TextChanged
                    // handlers compare this hidden value to "true" exactly.
                    hdnIsSegmentTextCaps.Value = pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps ? "true" : "false";

                    // The "status" query-string value must be present on first load; Trim is
                    // called on it directly.
                    string _status = Request.QueryString["status"].Trim();
                    hdnStatus.Value = _status;

                    // The raw setting is kept as its bool string, "True" or "False", in a hidden
                    // field.
                    bool _HideCompletedOrders = pribeVik.UserAuthentication.Authentication.CurrentSettings.HideCompletedOrders;
                    hdnHideCompletedOrder.Value = _HideCompletedOrders.ToString();
                    // Save buttons are enabled when the lower-cased status contains "realese" or
                    // "release", or contains "complete" while completed orders are not hidden. For
                    // example, status "Completed" with HideCompletedOrders false enables them;
                    // with HideCompletedOrders true it does not.
                    if (_status.ToLower().Contains("realese") || (_status.ToLower().Contains("complete") && !_HideCompletedOrders) || _status.ToLower().Contains("release"))
                    {
                        // Each button is enabled and given the common style class. The null checks
                        // let the page run if a button is absent from the markup.
                        var control = this.BtnComplaint;
                        if (null != control)
                        {
                            control.Enabled = true;
                            BtnComplaint.CssClass = "buttonStyle medium btnCommonStyle";
                        }
                        control = this.BtnCause;
                        if (null != control)
                        {
                            control.Enabled = true;
                            BtnCause.CssClass = "buttonStyle medium btnCommonStyle";
                        }
                        control = this.BtnCorrection;
                        if (null != control)
                        {
                            control.Enabled = true;
                            BtnCorrection.CssClass = "buttonStyle medium btnCommonStyle";
                        }
                        control = this.BtnCoverage;
                        if (null != control)
                        {
                            control.Enabled = true;
                            BtnCoverage.CssClass = "buttonStyle medium btnCommonStyle";
                        }
                        control = this.BtnGeneralText;
                        if (null != control)
                        {
                            control.Enabled = true;
                            BtnGeneralText.CssClass = "buttonStyle medium btnCommonStyle";
                        }
                    }

                    // The confirm-before-save setting is copied as-is. Later checks compare it
                    // lower-cased against "true" or "false", so the exact casing does not matter.
                    hdnConfirmSegmentTextSave.Value = pribeVik.UserAuthentication.Authentication.CurrentSettings.ConfirmSegmentTextSave;
                    var cultureinfo = pribeVik.UserAuthentication.Authentication.CultureInfo;
                    if (cultureinfo != null)
                    {
                        // Picks the culture entries whose CultureID matches the current user. The
                        // first match supplies the display language and the ERP culture ID.
                        var language = cultureinfo.Where(x => x.CultureID == pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID);
                        if (language != null)
                        {
                            hdnLanguage.Value = language.FirstOrDefault().CultureDescription;
                            // hdnERPCultureID feeds the Language field of every GetText and
                            // SetText request, and the English-ERP check in InitializeEva, which
                            // compares it with "2".
                            hdnERPCultureID.Value = language.FirstOrDefault().ERPCultureID;
                        }
                    }
                    // The mobile view flag is stored as "true" or "false" for
                    // RefreshConfirmValidation. MobileView runs after the enabling block above, so
                    // on mobile the save buttons always end up disabled.
                    if (pribeVik.UserAuthentication.Authentication.CurrentUser.MobileView == true)
                    {
                        hdnMobileView.Value = "true";
                        this.MobileView();
                    }
                    else
                    {
                        hdnMobileView.Value = "false";
                    }

                    // All fill-up flags start at "false". tabSegement_ActiveTabChanged fetches a
                    // tab only while its flag is "false", and GetSegmentTextDetails sets the flag
                    // to "true" once that tab is loaded.
                    hdnComplaintFillup.Value = "false";
                    hdnCauseFillup.Value = "false";
                    hdnCorrectionFillup.Value = "false";
                    hdnCoverageFillup.Value = "false";
                    hdnGeneralFillup.Value = "false";

                    // Only the complaint edit flag is reset here. The data fields are the per-tab
                    // snapshots that the refresh buttons restore from and that
                    // GetSegmentTextDetails and SaveSegmentTextDetails overwrite.
                    hdnComplaintEdit.Value = "false";
                    hdnComplaintData.Value = "";
                    hdnCauseData.Value = "";
                    hdnCorrectionData.Value = "";
                    hdnCoverageData.Value = "";
                    hdnGeneralData.Value = "";
                }

                // Runs on every request, postbacks included, so the eVA button's onclick attribute
                // and the payload field are rebuilt each time from the current query string and
                // settings.
                InitializeEva();
            }
            catch (CommunicationException comException)
            {
                // A message containing "AUTHORIZATIONFAILED" sends the user to the forms login
                // URL. Passing true ends the response at once.
                if (comException.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    var url = System.Web.Security.FormsAuthentication.LoginUrl;
                    Response.Redirect(url,true);
                }
                else
                {
                    // Any other communication failure shows a localized alert through jAlert.
                    // MobileView then disables all save buttons, so nothing can be saved while the
                    // connection to the ERP failed.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "' , '" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpHdr") + "');</script>", false);
                    MobileView();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Applies the culture specific names.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            // Every label here comes from I18NResources by key. The hidden fields carry localized
            // dialog text (yes, no, confirmation messages, header) as page values alongside the
            // visible controls.
            this.lblHeader.Text = I18NResources.GetContMappByKey("_SegmentText_");

            this.BtnComplaint.Text = I18NResources.GetContMappByKey("_Save_");
            this.BtnCause.Text = I18NResources.GetContMappByKey("_Save_");
            this.BtnCorrection.Text = I18NResources.GetContMappByKey("_Save_");
            this.BtnCoverage.Text = I18NResources.GetContMappByKey("_Save_");
            this.BtnGeneralText.Text = I18NResources.GetContMappByKey("_Save_");
            hdnYesTitle.Value = I18NResources.GetContMappByKey("_Yes_");
            hdnNoTitle.Value = I18NResources.GetContMappByKey("_No_");
            this.hdnMsg.Value = I18NResources.GetContMappByKey("_confirmMsgSegmentTextSave_");
            this.hdnHeader.Value = I18NResources.GetContMappByKey("_Confirmation_");
            this.hdnMsgComplaint.Value = I18NResources.GetContMappByKey("_confirmMsgSegmentComplaintTextSave_");
            this.hdnMsgCause.Value = I18NResources.GetContMappByKey("_confirmMsgSegmentCauseTextSave_");
            this.hdnMsgCorrection.Value = I18NResources.GetContMappByKey("_confirmMsgSegmentCorrectionTextSave_");
            this.hdnMsgCoverage.Value = I18NResources.GetContMappByKey("_confirmMsgSegmentCoverageTextSave_");
            this.hdnMsgGeneral.Value = I18NResources.GetContMappByKey("_confirmMsgSegmentGeneralTextSave_");
            // Tab headers are localized on every request, like the button captions.
            this.tpGeneralText.HeaderText = I18NResources.GetContMappByKey("_GeneralText_");
            this.tpComplaint.HeaderText = I18NResources.GetContMappByKey("_Complaint_");
            this.tpCause.HeaderText = I18NResources.GetContMappByKey("_Cause_");
            this.tpCorrection.HeaderText = I18NResources.GetContMappByKey("_Correction_");
            this.tpCoverage.HeaderText = I18NResources.GetContMappByKey("_Coverage_");
        }

        /// <summary>
        /// Initializes Service Assistance / eVA  
        /// </summary>
        private void InitializeEva()
        {
            try
            {
                // Settings are read once into a local for the URL parsing. The null-checked block
                // further down reads them again.
                pribeVik.Settings.DataContracts.Settings currentSettings = pribeVik.UserAuthentication.Authentication.CurrentSettings;

                // Takes the part of ServiceAssistanceURL after the first '?' and splits it on '&'.
                // For example, "host/app?username=u1&password=p1" gives ["username=u1",
                // "password=p1"]. If the URL has no '?', indexing [1] throws, and the catch below
                // hides the button.
                string[] evaUrlData = currentSettings.ServiceAssistanceURL.Split('?').ToList()[1].Split('&');
                // Credentials are read by position, username first and password second. The
                // "username=" and "password=" prefixes are removed wherever they appear in the
                // piece.
                string evaUsername = evaUrlData[0].Replace("username=", string.Empty);
                string evaPass = evaUrlData[1].Replace("password=", string.Empty);
                // The user's employee number acts as the eVA user id in both the button call and
                // the payload.
                string sid = pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo;

                bool isSourceApplicationSet = false;

                so = Request.QueryString["so"].Trim();
                sos = Request.QueryString["sos"].Trim();
                Company = Request.QueryString["company"].Trim();
                // These defaults apply only when CurrentSettings is null; otherwise all five
                // values are taken from the eVA settings.
                string sourceApplication = "pribeVik_Web_Plugin";
                string windowStyle = "container";
                string leftOffset = "60";
                string topOffset = "";
                string width = "500";

                if (pribeVik.UserAuthentication.Authentication.CurrentSettings != null)
                {
                    sourceApplication = pribeVik.UserAuthentication.Authentication.CurrentSettings.eVASourceApplication;
                    windowStyle = pribeVik.UserAuthentication.Authentication.CurrentSettings.eVAWindowStyle;
                    leftOffset = pribeVik.UserAuthentication.Authentication.CurrentSettings.eVALeftOffset;
                    topOffset = pribeVik.UserAuthentication.Authentication.CurrentSettings.eVATopOffset;
                    width = pribeVik.UserAuthentication.Authentication.CurrentSettings.eVAWidth;
                }
                // The button's client click calls initevaplugin with ten arguments, each passed
                // through JavaScriptStringEncode so quotes and backslashes in them cannot end the
                // quoted string. txtComplaint's ClientID is passed so the plugin is tied to the
                // complaint box.
                btnGetHelp.Attributes.Add("onclick", "return initevaplugin('" + HttpUtility.JavaScriptStringEncode(sid) + "', '" + HttpUtility.JavaScriptStringEncode(txtComplaint.ClientID) + "', '" + HttpUtility.JavaScriptStringEncode(Company) + "', '" + HttpUtility.JavaScriptStringEncode(so) + "', '" + HttpUtility.JavaScriptStringEncode(sos) + "', '" + HttpUtility.JavaScriptStringEncode(sourceApplication) + "', '" + HttpUtility.JavaScriptStringEncode(leftOffset) + "', '" + HttpUtility.JavaScriptStringEncode(topOffset) + "', '" + HttpUtility.JavaScriptStringEncode(width) + "', '" + HttpUtility.JavaScriptStringEncode(windowStyle) + "');");

                // Builds the punchout payload as a hand-written JSON object with seven string
                // properties. SourceApplication here is always "pribeVik_Web", unlike the
                // configurable value given to the button.
                System.Text.StringBuilder sbPayload = new System.Text.StringBuilder();
                sbPayload.Append("{");
                sbPayload.Append("\"Company\": \"" + Company + "\", ");
                sbPayload.Append("\"EmployeeNo\": \"" + sid + "\", ");
                sbPayload.Append("\"Password\": \"" + evaPass + "\", ");
                sbPayload.Append("\"ServiceOrder\": \"" + so + "\", ");
                sbPayload.Append("\"ServiceOrderSegment\": \"" + sos + "\", ");
                sbPayload.Append("\"SourceApplication\": \"pribeVik_Web\", ");
                sbPayload.Append("\"UserName\": \"" + evaUsername + "\"");
                sbPayload.Append("}");

                // The payload goes into a hidden field so it is sent to the browser with the page.
                hdnPunchoutPayload.Value = sbPayload.ToString();

                // The button can show only when the user's CultureID is 1 and the ERP culture ID
                // from first load is "2".
                bool isEnglishCulture = (pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID == 1);
                bool isEnglishERPCulture = (hdnERPCultureID.Value == "2");
                var accessRights = pribeVik.UserAuthentication.Authentication.AccessRights;
                bool isVaisible = false;
                // If AccessRights is null or has no "serviceassistance" entry (compared
                // lower-cased), the lookup throws. The empty catch then leaves isVaisible false.
                try
                {
                    isVaisible = (accessRights.Where(t => t.MenuCode.ToLower() == "serviceassistance").FirstOrDefault()).Authorize;
                }
                catch (Exception) { }

                // All three conditions must hold. For example, with CultureID 1 and ERP culture
                // "2" but no authorized menu entry, the button is hidden.
                isSourceApplicationSet = (isEnglishCulture && isEnglishERPCulture && isVaisible);
                btnGetHelp.Text = I18NResources.GetContMappByKey("_evabutton_");
                btnGetHelp.Visible = isSourceApplicationSet;
            }
            catch (Exception)
            {
                // Any failure in the steps above, such as a malformed URL or a missing
                // query-string value, shows the fixed text "Error in eVA" and hides the button
                // instead of breaking the page.
                lbleVAFail.Text = "Error in eVA";
                btnGetHelp.Visible = false;
            }
        }

        /// <summary>
        /// Fetches one tab's text from the service and writes it into that tab's text box. It marks
        /// the tab as filled, records the loaded text in the public field and the hidden snapshot,
        /// then resizes all five boxes. ActiveTabIndex 0–4 maps to complaint, cause, correction,
        /// coverage and general text. Any other index leaves the output empty and changes no text
        /// box. It is called from the timer, the tab change, the refresh path and after each save.
        /// </summary>
        public void GetSegmentTextDetails(int ActiveTabIndex)
        {
            try
            {
                // Query-string values are reread here because this method can run on postbacks,
                // where InitializeEva's values come from the same request.
                so = Request.QueryString["so"].Trim();
                sos = Request.QueryString["sos"].Trim();
                Company = Request.QueryString["company"].Trim();

                // The request entity identifies the employee, order, segment and ERP language.
                // Language is taken from hdnERPCultureID, which was set on first load.
                pribeVik.ServiceText.DataContracts.ServiceOrderEntity soEntity = new pribeVik.ServiceText.DataContracts.ServiceOrderEntity();

                soEntity.EmployeeNo = pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo;
                soEntity.SONo = so;
                soEntity.SOSegmentNo = sos;
                soEntity.Language = hdnERPCultureID.Value;

                // A new service text client is created for each call.
                ServiceTextService.ServiceTextClient proxy = new ServiceTextService.ServiceTextClient();
                pribeVik.ServiceText.DataContracts.ServiceTextEntity output = new pribeVik.ServiceText.DataContracts.ServiceTextEntity();

                // Tab indexes map to service text codes: tab 0 → 2, 1 → 1, 2 → 3, 3 → 4, 4 → 5.
                // SaveSegmentTextDetails uses the same codes as textOrderNumber in its per-tab
                // branch. The output is a fresh empty entity when the index matches no case.
                switch (ActiveTabIndex)
                {
                    case 0:
                        output = proxy.GetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, soEntity, Company, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, 2);
                        break;
                    case 1:
                        output = proxy.GetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, soEntity, Company, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, 1);
                        break;
                    case 2:
                        output = proxy.GetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, soEntity, Company, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, 3);
                        break;
                    case 3:
                        output = proxy.GetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, soEntity, Company, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, 4);
                        break;
                    case 4:
                        output = proxy.GetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, soEntity, Company, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, 5);
                        break;
                }

                // When the setting is exactly the string "true", the loaded text gets a stamp line
                // with the current local time and the employee name, so new input goes below the
                // stamp.
                if (pribeVik.UserAuthentication.Authentication.CurrentSettings.ShowDateEmpInSegmentText == "true")
                {
                    string strdtFormat = "";
                    // The date format is taken from the Session key "SavedDateFormat" when it is
                    // non-empty. Otherwise CommonFunctions.getDateFormat supplies it and the
                    // result is cached there for later requests in the same session.
                    if (System.Web.HttpContext.Current.Session["SavedDateFormat"] != null && Convert.ToString(System.Web.HttpContext.Current.Session["SavedDateFormat"]) != "")
                    {
                        strdtFormat = System.Web.HttpContext.Current.Session["SavedDateFormat"].ToString();
                    }
                    else
                    {
                        strdtFormat = CommonFunctions.getDateFormat();
                        System.Web.HttpContext.Current.Session["SavedDateFormat"] = strdtFormat;
                    }
                    // The stamp patterns extend the date format. For example, "dd/MM/yyyy" becomes
                    // "dd/MM/yyyy hh:mm tt" for 12-hour display and "dd/MM/yyyy HH:mm" for 24-hour
                    // display.
                    CommonFunctions.DateFormat = strdtFormat;
                    CommonFunctions.TwelveHr = strdtFormat + " hh:mm tt";
                    CommonFunctions.TwentyFourHr = strdtFormat + " HH:mm";
                    string dateAndEmployeeDetail = "";
                    // The 12-hour pattern is chosen when DisplayDateTimeFormat contains "12 hr".
                    // Otherwise the 24-hour pattern is used, both applied to UtcNow converted by
                    // GetLocaltime.
                    if (pribeVik.UserAuthentication.Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                    {
                        dateAndEmployeeDetail = Convert.ToDateTime(CommonFunctions.GetLocaltime(DateTime.UtcNow)).ToString(CommonFunctions.TwelveHr) + " " + pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeName;
                    }
                    else
                    {
                        dateAndEmployeeDetail = Convert.ToDateTime(CommonFunctions.GetLocaltime(DateTime.UtcNow)).ToString(CommonFunctions.TwentyFourHr) + " " + pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeName;
                    }
                    // In caps mode the whole result, stamp included, is upper-cased before it is
                    // put into the text box.
                    if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                    {
                        switch (ActiveTabIndex)
                        {
                            case 0:
                                // With no stored text, the box holds only the stamp. With stored
                                // text "Noise" and stamp "<time> Jo", it holds "NOISE", a new
                                // line, then "<TIME> JO". The snapshot and the public field take
                                // the trimmed box text.
                                txtComplaint.Text = ((output.ComplaintText == null || output.ComplaintText == string.Empty == true) ? dateAndEmployeeDetail.ToUpper() : ((output.ComplaintText + Environment.NewLine + dateAndEmployeeDetail).ToUpper()));
                                hdnComplaintFillup.Value = "true";
                                Complaint = txtComplaint.Text.Trim();
                                hdnComplaintData.Value = txtComplaint.Text.Trim();
                                break;
                            case 1:
                                txtCause.Text = ((output.CauseText == null || output.CauseText == string.Empty == true) ? dateAndEmployeeDetail.ToUpper() : ((output.CauseText + Environment.NewLine + dateAndEmployeeDetail).ToUpper()));
                                hdnCauseFillup.Value = "true";
                                Causes = txtCause.Text.Trim();
                                hdnCauseData.Value = txtCause.Text.Trim();
                                break;
                            case 2:
                                txtCorrection.Text = ((output.CorrectionText == null || output.CorrectionText == string.Empty == true) ? dateAndEmployeeDetail.ToUpper() : ((output.CorrectionText + Environment.NewLine + dateAndEmployeeDetail).ToUpper()));
                                hdnCorrectionFillup.Value = "true";
                                Corrections = txtCorrection.Text.Trim();
                                hdnCorrectionData.Value = txtCorrection.Text.Trim();
                                break;
                            case 3:
                                txtCoverage.Text = ((output.CoverageText == null || output.CoverageText == string.Empty == true) ? dateAndEmployeeDetail.ToUpper() : ((output.CoverageText + Environment.NewLine + dateAndEmployeeDetail).ToUpper()));
                                hdnCoverageFillup.Value = "true";
                                Coverage = txtCoverage.Text.Trim();
                                hdnCoverageData.Value = txtCoverage.Text.Trim();
                                break;
                            case 4:
                                txtGeneralText.Text = ((output.GeneralText == null || output.GeneralText == string.Empty == true) ? dateAndEmployeeDetail.ToUpper() : ((output.GeneralText + Environment.NewLine + dateAndEmployeeDetail).ToUpper()));
                                hdnGeneralFillup.Value = "true";
                                GeneralText = txtGeneralText.Text.Trim();
                                hdnGeneralData.Value = txtGeneralText.Text.Trim();
                                break;

                        }
                    }
                    else
                    {
                        // The non-caps branch builds the same text as above but keeps the case of
                        // the stored text and the stamp.
                        switch (ActiveTabIndex)
                        {
                            case 0:
                                txtComplaint.Text = ((output.ComplaintText == null || output.ComplaintText == string.Empty == true) ? dateAndEmployeeDetail : (output.ComplaintText + Environment.NewLine + dateAndEmployeeDetail));
                                hdnComplaintFillup.Value = "true";
                                Complaint = txtComplaint.Text.Trim();
                                hdnComplaintData.Value = txtComplaint.Text.Trim();
                                break;
                            case 1:
                                txtCause.Text = ((output.CauseText == null || output.CauseText == string.Empty == true) ? dateAndEmployeeDetail : (output.CauseText + Environment.NewLine + dateAndEmployeeDetail));
                                hdnCauseFillup.Value = "true";
                                Causes = txtCause.Text.Trim();
                                hdnCauseData.Value = txtCause.Text.Trim();
                                break;
                            case 2:
                                txtCorrection.Text = ((output.CorrectionText == null || output.CorrectionText == string.Empty == true) ? dateAndEmployeeDetail : (output.CorrectionText + Environment.NewLine + dateAndEmployeeDetail));
                                hdnCorrectionFillup.Value = "true";
                                Corrections = txtCorrection.Text.Trim();
                                hdnCorrectionData.Value = txtCorrection.Text.Trim();
                                break;
                            case 3:
                                txtCoverage.Text = ((output.CoverageText == null || output.CoverageText == string.Empty == true) ? dateAndEmployeeDetail : (output.CoverageText + Environment.NewLine + dateAndEmployeeDetail));
                                hdnCoverageFillup.Value = "true";
                                Coverage = txtCoverage.Text.Trim();
                                hdnCoverageData.Value = txtCoverage.Text.Trim();
                                break;
                            case 4:
                                txtGeneralText.Text = ((output.GeneralText == null || output.GeneralText == string.Empty == true) ? dateAndEmployeeDetail : (output.GeneralText + Environment.NewLine + dateAndEmployeeDetail));
                                hdnGeneralFillup.Value = "true";
                                GeneralText = txtGeneralText.Text.Trim();
                                hdnGeneralData.Value = txtGeneralText.Text.Trim();
                                break;
                        }
                    }
                }
                else
                {
                    // Without a stamp, caps mode shows the stored text upper-cased. Null or empty
                    // text becomes an empty box.
                    if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                    {
                        switch (ActiveTabIndex)
                        {
                            case 0:
                                txtComplaint.Text = ((output.ComplaintText != null && output.ComplaintText != string.Empty == true) ? output.ComplaintText.ToUpper() : string.Empty);
                                hdnComplaintFillup.Value = "true";
                                Complaint = txtComplaint.Text.Trim();
                                hdnComplaintData.Value = txtComplaint.Text.Trim();
                                break;
                            case 1:
                                txtCause.Text = ((output.CauseText != null && output.CauseText != string.Empty == true) ? output.CauseText.ToUpper() : string.Empty);
                                hdnCauseFillup.Value = "true";
                                Causes = txtCause.Text.Trim();
                                hdnCauseData.Value = txtCause.Text.Trim();
                                break;
                            case 2:
                                txtCorrection.Text = ((output.CorrectionText != null && output.CorrectionText != string.Empty == true) ? output.CorrectionText.ToUpper() : string.Empty);
                                hdnCorrectionFillup.Value = "true";
                                Corrections = txtCorrection.Text.Trim();
                                hdnCorrectionData.Value = txtCorrection.Text.Trim();
                                break;
                            case 3:
                                txtCoverage.Text = ((output.CoverageText != null && output.CoverageText != string.Empty == true) ? output.CoverageText.ToUpper() : string.Empty);
                                hdnCoverageFillup.Value = "true";
                                Coverage = txtCoverage.Text.Trim();
                                hdnCoverageData.Value = txtCoverage.Text.Trim();
                                break;
                            case 4:
                                txtGeneralText.Text = ((output.GeneralText != null && output.GeneralText != string.Empty == true) ? output.GeneralText.ToUpper() : string.Empty);
                                hdnGeneralFillup.Value = "true";
                                GeneralText = txtGeneralText.Text.Trim();
                                hdnGeneralData.Value = txtGeneralText.Text.Trim();
                                break;
                        }
                    }
                    else
                    {
                        // Without a stamp or caps, the stored text is assigned unchanged.
                        switch (ActiveTabIndex)
                        {
                            case 0:
                                txtComplaint.Text = output.ComplaintText;
                                hdnComplaintFillup.Value = "true";
                                Complaint = txtComplaint.Text.Trim();
                                hdnComplaintData.Value = txtComplaint.Text.Trim();
                                break;
                            case 1:
                                txtCause.Text = output.CauseText;
                                hdnCauseFillup.Value = "true";
                                Causes = txtCause.Text.Trim();
                                hdnCauseData.Value = txtCause.Text.Trim();
                                break;
                            case 2:
                                txtCorrection.Text = output.CorrectionText;
                                hdnCorrectionFillup.Value = "true";
                                Corrections = txtCorrection.Text.Trim();
                                hdnCorrectionData.Value = txtCorrection.Text.Trim();
                                break;
                            case 3:
                                txtCoverage.Text = output.CoverageText;
                                hdnCoverageFillup.Value = "true";
                                Coverage = txtCoverage.Text.Trim();
                                hdnCoverageData.Value = txtCoverage.Text.Trim();
                                break;
                            case 4:
                                txtGeneralText.Text = output.GeneralText;
                                hdnGeneralFillup.Value = "true";
                                GeneralText = txtGeneralText.Text.Trim();
                                hdnGeneralData.Value = txtGeneralText.Text.Trim();
                                break;
                        }
                    }
                }

                Unit unit = new Unit(Convert.ToDouble(hdnlength.Value) * 8.06);
                Unit unit1 = new Unit(Convert.ToDouble(hdnlength.Value) * 8.22);
                txtCorrection.Width = unit;
                txtCause.Width = unit;
                txtComplaint.Width = unit;
                txtCoverage.Width = unit;
                txtGeneralText.Width = unit;

                // Split('\n').Length − 1 counts newline characters. For example, "a\nb\nc\nd\ne"
                // has 4, so this box gets the wider unit. The count uses the text as fetched,
                // before any stamp is added.
                if (output.CorrectionText != null && output.CorrectionText.Trim().Length > 0 && (output.CorrectionText.Split('\n').Length - 1) >= 4)
                {
                    txtCorrection.Width = unit1;
                }
                if (output.CauseText != null && output.CauseText.Trim().Length > 0 && (output.CauseText.Split('\n').Length - 1) >= 4)
                {
                    txtCause.Width = unit1;
                }
                if (output.ComplaintText != null && output.ComplaintText.Trim().Length > 0 && (output.ComplaintText.Split('\n').Length - 1) >= 4)
                {
                    txtComplaint.Width = unit1;
                }
                if (output.CoverageText != null && output.CoverageText.Trim().Length > 0 && (output.CoverageText.Split('\n').Length - 1) >= 4)
                {
                    txtCoverage.Width = unit1;
                }
                if (output.GeneralText != null && output.GeneralText.Trim().Length > 0 && (output.GeneralText.Split('\n').Length - 1) >= 4)
                {
                    txtGeneralText.Width = unit1;
                }
            }
            catch (Exception exception)
            {
                // A message containing "AUTHORIZATIONFAILED" redirects to the login URL and ends
                // the response.
                if (exception.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    var url = System.Web.Security.FormsAuthentication.LoginUrl;
                    Response.Redirect(url, true);
                }
                else
                {
                    // Other errors show the connection-failure alert and are then rethrown.
                    // Callers such as dummyTimer_Tick and SaveSegmentTextDetails decide what
                    // happens next, and the registered alert still goes out if the page renders.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "' , '" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpHdr") + "');</script>", false);

                    throw;
                }
            }
        }

        /// <summary>
        /// Prepares the settings client when the name contains "SettingsService". It creates a new
        /// client, closes it if it is faulted, and opens it unless it is already open. Callers must
        /// pair this with ServiceClose after using proxySettings.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService"))
                {
                    // A new client replaces any previous one on every call with this name.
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
            catch
            {
                // The rethrow keeps the original exception and stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Closes the settings client when the name matches and the client exists and is not
        /// already closed. Calling it twice is harmless because of the Closed check.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Disables all five save buttons and gives each the disabled style class. Page_Load calls
        /// it for mobile users and after a communication failure.
        /// </summary>
        private void MobileView()
        {
            var control = this.BtnComplaint;
            if (null != control)
            {
                control.Enabled = false;
                BtnComplaint.CssClass = "buttonStyle medium btnDisabled";
            }
            control = this.BtnCause;
            if (null != control)
            {
                control.Enabled = false;
                BtnCause.CssClass = "buttonStyle medium btnDisabled";
            }
            control = this.BtnCorrection;
            if (null != control)
            {
                control.Enabled = false;
                BtnCorrection.CssClass = "buttonStyle medium btnDisabled";
            }
            control = this.BtnCoverage;
            if (null != control)
            {
                control.Enabled = false;
                BtnCoverage.CssClass = "buttonStyle medium btnDisabled";
            }
            control = this.BtnGeneralText;
            if (null != control)
            {
                control.Enabled = false;
                BtnGeneralText.CssClass = "buttonStyle medium btnDisabled";
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles the Tick event of the dummyTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void dummyTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The first tick always loads the complaint tab, index 0.
                tabSegement.ActiveTabIndex = 0;
                ServiceOpen("SettingsService");
                // The text size for the company is read through the settings client and stored in
                // hdnlength, where GetSegmentTextDetails reads it for the box widths. The client
                // is closed straight after the read on the same line.
                hdnlength.Value = Convert.ToString(proxySettings.GetAppSettings(Request.QueryString["company"].ToString().Trim()).TextSize); ServiceClose("SettingsService");

                // Loading runs only after hdnlength is set, since the width calculation at the end
                // of GetSegmentTextDetails needs it.
                GetSegmentTextDetails(tabSegement.ActiveTabIndex);

                // The timer is turned off after one successful load, so the initial fetch runs
                // once per page.
                dummyTimer.Enabled = false;

                // When stamps are shown, a client SetFocus script is registered so the user can
                // type below the stamp.
                if (pribeVik.UserAuthentication.Authentication.CurrentSettings.ShowDateEmpInSegmentText == "true")
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "SetFocus", "SetFocus();", true);
                }
            }
            catch (Exception ex)
            {
                // The timer is also disabled on failure, so a failed load is not retried on the
                // next tick.
                dummyTimer.Enabled = false;
                // Only an exception whose message is exactly "GenericBDEError" shows a warning
                // here. Others end silently, though GetSegmentTextDetails has already registered
                // its own alert for errors raised inside it.
                if (ex.Message == "GenericBDEError")
                {
                    ScriptManager.RegisterClientScriptBlock(HttpContext.Current.Handler as Page, typeof(System.Web.UI.Page), "Warning",
                    "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
            }
        }

        /// <summary>
        /// Saves the complaint tab only when the text differs from the Complaint field. That field
        /// is set only if GetSegmentTextDetails ran earlier in the same request; otherwise it is
        /// null and differs from any box text, so the save goes ahead.
        /// </summary>
        protected void BtnComplaint_Click(object sender, EventArgs e)
        {
            if (Complaint != txtComplaint.Text)
            {
                SaveSegmentTextDetails(0);
            }
        }

        /// <summary>
        /// Saves text through the service text client. ActiveTabIndex selects which box is
        /// upper-cased, measured and, in confirm mode, sent. Texts shorter than 50800 characters go
        /// out in one SetText call with textOrderNumber 0; longer ones use per-code calls. After a
        /// successful save it shows a confirmation, reloads the tab and clears that tab's edit
        /// flag.
        /// </summary>
        public void SaveSegmentTextDetails(int ActiveTabIndex)
        {
            try
            {
                // In caps mode the active tab's box is upper-cased before its length is measured.
                if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                {
                    if (ActiveTabIndex == 0)
                    {
                        txtComplaint.Text = txtComplaint.Text.ToUpper();
                    }
                    else if (ActiveTabIndex == 1)
                    {
                        txtCause.Text = txtCause.Text.ToUpper();
                    }
                    else if (ActiveTabIndex == 2)
                    {
                        txtCorrection.Text = txtCorrection.Text.ToUpper();
                    }
                    else if (ActiveTabIndex == 3)
                    {
                        txtCoverage.Text = txtCoverage.Text.ToUpper();
                    }
                    else if (ActiveTabIndex == 4)
                    {
                        txtGeneralText.Text = txtGeneralText.Text.ToUpper();
                    }
                }

                // Only the active tab's length decides the branch, even when several tabs are sent
                // together. An index outside 0–4 leaves the count at 0.
                int charCount = 0;

                if (ActiveTabIndex == 0)
                {
                    charCount = txtComplaint.Text.Length;
                }
                else if (ActiveTabIndex == 1)
                {
                    charCount = txtCause.Text.Length;
                }
                else if (ActiveTabIndex == 2)
                {
                    charCount = txtCorrection.Text.Length;
                }
                else if (ActiveTabIndex == 3)
                {
                    charCount = txtCoverage.Text.Length;
                }
                else if (ActiveTabIndex == 4)
                {
                    charCount = txtGeneralText.Text.Length;
                }

                ServiceTextService.ServiceTextClient proxy = new ServiceTextService.ServiceTextClient();

                // Below the 50800-character limit, one request carries everything. For example, a
                // 1200-character complaint takes this branch and is sent with textOrderNumber 0.
                if (charCount < Convert.ToInt32("50800"))
                {

                    // The order and segment numbers are reread from the query string for each
                    // save.
                    pribeVik.ServiceText.DataContracts.ServiceTextEntity textEntity = new pribeVik.ServiceText.DataContracts.ServiceTextEntity();
                    textEntity.SONo = Request.QueryString["so"].ToString().Trim();
                    textEntity.SOSegmentNo = Request.QueryString["sos"].ToString().Trim();

                    if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                    {
                        // When ConfirmSegmentTextSave is "false" (any casing), every tab whose
                        // edit flag is "true" is included, so one save can send several tabs. Each
                        // included text is upper-cased, trimmed and copied to its snapshot field.
                        if (pribeVik.UserAuthentication.Authentication.CurrentSettings.ConfirmSegmentTextSave.ToLower() == "false")
                        {
                            if (hdnComplaintEdit.Value.ToLower() == "true")
                            {
                                textEntity.ComplaintText = txtComplaint.Text.ToUpper().Trim();
                                hdnComplaintData.Value = txtComplaint.Text.ToUpper().Trim();
                            }
                            if (hdnCauseEdit.Value.ToLower() == "true")
                            {
                                textEntity.CauseText = txtCause.Text.ToUpper().Trim();
                                hdnCauseData.Value = txtCause.Text.ToUpper().Trim();
                            }
                            if (hdnCorrectionEdit.Value.ToLower() == "true")
                            {
                                textEntity.CorrectionText = txtCorrection.Text.ToUpper().Trim();
                                hdnCorrectionData.Value = txtCorrection.Text.ToUpper().Trim();
                            }
                            if (hdnCoverageEdit.Value.ToLower() == "true")
                            {
                                textEntity.CoverageText = txtCoverage.Text.ToUpper().Trim();
                                hdnCoverageData.Value = txtCoverage.Text.ToUpper().Trim();
                            }
                            if (hdnGeneralEdit.Value.ToLower() == "true")
                            {
                                textEntity.GeneralText = txtGeneralText.Text.ToUpper().Trim();
                                hdnGeneralData.Value = txtGeneralText.Text.ToUpper().Trim();
                            }
                        }
                        else
                        {
                            // With confirmation on, only the active tab's text is sent,
                            // upper-cased and trimmed, and its snapshot is updated.
                            switch (ActiveTabIndex)
                            {
                                case 0:
                                    textEntity.ComplaintText = txtComplaint.Text.ToUpper().Trim();
                                    hdnComplaintData.Value = txtComplaint.Text.ToUpper().Trim();
                                    break;
                                case 1:
                                    textEntity.CauseText = txtCause.Text.ToUpper().Trim();
                                    hdnCauseData.Value = txtCause.Text.ToUpper().Trim();
                                    break;
                                case 2:
                                    textEntity.CorrectionText = txtCorrection.Text.ToUpper().Trim();
                                    hdnCorrectionData.Value = txtCorrection.Text.ToUpper().Trim();
                                    break;
                                case 3:
                                    textEntity.CoverageText = txtCoverage.Text.ToUpper().Trim();
                                    hdnCoverageData.Value = txtCoverage.Text.ToUpper().Trim();
                                    break;
                                case 4:
                                    textEntity.GeneralText = txtGeneralText.Text.ToUpper().Trim();
                                    hdnGeneralData.Value = txtGeneralText.Text.ToUpper().Trim();
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // The non-caps branch mirrors the caps one but keeps the user's casing;
                        // texts are only trimmed.
                        if (pribeVik.UserAuthentication.Authentication.CurrentSettings.ConfirmSegmentTextSave.ToLower() == "false")
                        {
                            if (hdnComplaintEdit.Value.ToLower() == "true")
                            {
                                textEntity.ComplaintText = txtComplaint.Text.Trim();
                                hdnComplaintData.Value = txtComplaint.Text.Trim();
                            }
                            if (hdnCauseEdit.Value.ToLower() == "true")
                            {
                                textEntity.CauseText = txtCause.Text.Trim();
                                hdnCauseData.Value = txtCause.Text.Trim();
                            }
                            if (hdnCorrectionEdit.Value.ToLower() == "true")
                            {
                                textEntity.CorrectionText = txtCorrection.Text.Trim();
                                hdnCorrectionData.Value = txtCorrection.Text.Trim();
                            }
                            if (hdnCoverageEdit.Value.ToLower() == "true")
                            {
                                textEntity.CoverageText = txtCoverage.Text.Trim();
                                hdnCoverageData.Value = txtCoverage.Text.Trim();
                            }
                            if (hdnGeneralEdit.Value.ToLower() == "true")
                            {
                                textEntity.GeneralText = txtGeneralText.Text.Trim();
                                hdnGeneralData.Value = txtGeneralText.Text.Trim();
                            }
                        }
                        else
                        {
                            switch (ActiveTabIndex)
                            {
                                case 0:
                                    textEntity.ComplaintText = txtComplaint.Text.Trim();
                                    hdnComplaintData.Value = txtComplaint.Text.Trim();
                                    break;
                                case 1:
                                    textEntity.CauseText = txtCause.Text.Trim();
                                    hdnCauseData.Value = txtCause.Text.Trim();
                                    break;
                                case 2:
                                    textEntity.CorrectionText = txtCorrection.Text.Trim();
                                    hdnCorrectionData.Value = txtCorrection.Text.Trim();
                                    break;
                                case 3:
                                    textEntity.CoverageText = txtCoverage.Text.Trim();
                                    hdnCoverageData.Value = txtCoverage.Text.Trim();
                                    break;
                                case 4:
                                    textEntity.GeneralText = txtGeneralText.Text.Trim();
                                    hdnGeneralData.Value = txtGeneralText.Text.Trim();
                                    break;
                            }
                        }
                    }

                    // Employee and ERP language are set here for both modes, matching what
                    // GetSegmentTextDetails sends.
                    textEntity.EmployeeNo = pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo;
                    textEntity.Language = hdnERPCultureID.Value;
                    // Zero marks the single combined request, as opposed to the per-code values
                    // 1–5 used in the long-text branch.
                    textEntity.textOrderNumber = 0;

                    // Without confirmation, an edit flag is set on the entity only for tabs whose
                    // hidden edit value is "true". Other flags keep the entity's default.
                    if (pribeVik.UserAuthentication.Authentication.CurrentSettings.ConfirmSegmentTextSave.ToLower() == "false")
                    {
                        if (hdnComplaintEdit.Value.ToLower() == "true")
                        {
                            textEntity.isComplaintEdit = Convert.ToBoolean(hdnComplaintEdit.Value);
                        }
                        if (hdnCauseEdit.Value.ToLower() == "true")
                        {
                            textEntity.isCauseEdit = Convert.ToBoolean(hdnCauseEdit.Value);
                        }
                        if (hdnCorrectionEdit.Value.ToLower() == "true")
                        {
                            textEntity.isCorrectionEdit = Convert.ToBoolean(hdnCorrectionEdit.Value);
                        }
                        if (hdnCoverageEdit.Value.ToLower() == "true")
                        {
                            textEntity.isCoverageEdit = Convert.ToBoolean(hdnCoverageEdit.Value);
                        }
                        if (hdnGeneralEdit.Value.ToLower() == "true")
                        {
                            textEntity.isGeneralEdit = Convert.ToBoolean(hdnGeneralEdit.Value);
                        }
                    }
                    else
                    {
                        // With confirmation, only the active tab's edit flag is copied, and only
                        // when its hidden value is non-empty. Convert.ToBoolean throws
                        // FormatException for anything other than "true" or "false".
                        switch (ActiveTabIndex)
                        {
                            case 0:
                                if (hdnComplaintEdit.Value != null && hdnComplaintEdit.Value != "")
                                {
                                    textEntity.isComplaintEdit = Convert.ToBoolean(hdnComplaintEdit.Value);
                                }
                                break;
                            case 1:
                                if (hdnCauseEdit.Value != null && hdnCauseEdit.Value != "")
                                {
                                    textEntity.isCauseEdit = Convert.ToBoolean(hdnCauseEdit.Value);
                                }
                                break;
                            case 2:
                                if (hdnCorrectionEdit.Value != null && hdnCorrectionEdit.Value != "")
                                {
                                    textEntity.isCorrectionEdit = Convert.ToBoolean(hdnCorrectionEdit.Value);
                                }
                                break;
                            case 3:
                                if (hdnCoverageEdit.Value != null && hdnCoverageEdit.Value != "")
                                {
                                    textEntity.isCoverageEdit = Convert.ToBoolean(hdnCoverageEdit.Value);
                                }
                                break;
                            case 4:
                                if (hdnGeneralEdit.Value != null && hdnGeneralEdit.Value != "")
                                {
                                    textEntity.isGeneralEdit = Convert.ToBoolean(hdnGeneralEdit.Value);
                                }
                                break;
                        }
                    }

                    // The combined request is sent once with the access token, the company from
                    // the query string and the employee number.
                    proxy.SetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, textEntity, Request.QueryString["company"].ToString().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                }
                else
                {
                    // At or above 50800 characters, texts are sent with the type code of each tab
                    // as textOrderNumber.
                    pribeVik.ServiceText.DataContracts.ServiceTextEntity textEntity = new pribeVik.ServiceText.DataContracts.ServiceTextEntity();

                    textEntity.SONo = Request.QueryString["so"].ToString().Trim();
                    textEntity.SOSegmentNo = Request.QueryString["sos"].ToString().Trim();
                    textEntity.EmployeeNo = pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo;
                    textEntity.Language = hdnERPCultureID.Value;

                    // Without confirmation, every edited tab's text is placed in one entity,
                    // casing follows the caps setting, and a single SetText call goes out with
                    // textOrderNumber 2.
                    if (pribeVik.UserAuthentication.Authentication.CurrentSettings.ConfirmSegmentTextSave.ToLower() == "false")
                    {
                        if (hdnComplaintEdit.Value.ToLower() == "true")
                        {
                            if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                            {
                                textEntity.ComplaintText = txtComplaint.Text.ToUpper().Trim();
                                hdnComplaintData.Value = txtComplaint.Text.ToUpper().Trim();
                            }
                            else
                            {
                                textEntity.ComplaintText = txtComplaint.Text.Trim();
                                hdnComplaintData.Value = txtComplaint.Text.Trim();
                            }
                        }
                        if (hdnCauseEdit.Value.ToLower() == "true")
                        {
                            if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                            {
                                textEntity.CauseText = txtCause.Text.ToUpper().Trim();
                                hdnCauseData.Value = txtCause.Text.ToUpper().Trim();
                            }
                            else
                            {
                                textEntity.CauseText = txtCause.Text.Trim();
                                hdnCauseData.Value = txtCause.Text.Trim();
                            }
                        }
                        if (hdnCorrectionEdit.Value.ToLower() == "true")
                        {
                            if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                            {
                                textEntity.CorrectionText = txtCorrection.Text.ToUpper().Trim();
                                hdnCorrectionData.Value = txtCorrection.Text.ToUpper().Trim();
                            }
                            else
                            {
                                textEntity.CorrectionText = txtCorrection.Text.Trim();
                                hdnCorrectionData.Value = txtCorrection.Text.Trim();
                            }
                        }
                        if (hdnCoverageEdit.Value.ToLower() == "true")
                        {
                            if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                            {
                                textEntity.CoverageText = txtCoverage.Text.ToUpper().Trim();
                                hdnCoverageData.Value = txtCoverage.Text.ToUpper().Trim();
                            }
                            else
                            {
                                textEntity.CoverageText = txtCoverage.Text.Trim();
                                hdnCoverageData.Value = txtCoverage.Text.Trim();
                            }
                        }
                        if (hdnGeneralEdit.Value.ToLower() == "true")
                        {
                            if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                            {
                                textEntity.GeneralText = txtGeneralText.Text.ToUpper().Trim();
                                hdnGeneralData.Value = txtGeneralText.Text.ToUpper().Trim();
                            }
                            else
                            {
                                textEntity.GeneralText = txtGeneralText.Text.Trim();
                                hdnGeneralData.Value = txtGeneralText.Text.Trim();
                            }
                        }
                        textEntity.textOrderNumber = 2;
                        proxy.SetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, textEntity, Request.QueryString["company"].ToString().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);

                        // These flags are converted with Convert.ToBoolean, so each hidden edit
                        // value must be "true" or "false" here; an empty value throws.
                        textEntity.isComplaintEdit = Convert.ToBoolean(hdnComplaintEdit.Value);
                        textEntity.isCauseEdit = Convert.ToBoolean(hdnCauseEdit.Value);
                        textEntity.isCorrectionEdit = Convert.ToBoolean(hdnCorrectionEdit.Value);
                        textEntity.isCoverageEdit = Convert.ToBoolean(hdnCoverageEdit.Value);
                        textEntity.isGeneralEdit = Convert.ToBoolean(hdnGeneralEdit.Value);
                    }
                    else
                    {
                        // With confirmation, only the active tab is sent. Its text follows the
                        // caps setting, and textOrderNumber is that tab's type code.
                        switch (ActiveTabIndex)
                        {
                            case 0:
                                if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                                {
                                    textEntity.ComplaintText = txtComplaint.Text.ToUpper().Trim();
                                    hdnComplaintData.Value = txtComplaint.Text.ToUpper().Trim();
                                }
                                else
                                {
                                    textEntity.ComplaintText = txtComplaint.Text.Trim();
                                    hdnComplaintData.Value = txtComplaint.Text.Trim();
                                }
                                // The codes match GetSegmentTextDetails: complaint 2, cause 1,
                                // correction 3, coverage 4, general 5.
                                textEntity.textOrderNumber = 2;
                                proxy.SetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, textEntity, Request.QueryString["company"].ToString().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                                textEntity.isComplaintEdit = Convert.ToBoolean(hdnComplaintEdit.Value);
                                break;
                            case 1:
                                if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                                {
                                    textEntity.CauseText = txtCause.Text.ToUpper().Trim();
                                    hdnCauseData.Value = txtCause.Text.ToUpper().Trim();
                                }
                                else
                                {
                                    textEntity.CauseText = txtCause.Text.Trim();
                                    hdnCauseData.Value = txtCause.Text.Trim();
                                }
                                textEntity.textOrderNumber = 1;
                                proxy.SetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, textEntity, Request.QueryString["company"].ToString().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                                textEntity.isCauseEdit = Convert.ToBoolean(hdnCauseEdit.Value);
                                break;
                            case 2:
                                if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                                {
                                    textEntity.CorrectionText = txtCorrection.Text.ToUpper().Trim();
                                    hdnCorrectionData.Value = txtCorrection.Text.ToUpper().Trim();
                                }
                                else
                                {
                                    textEntity.CorrectionText = txtCorrection.Text.Trim();
                                    hdnCorrectionData.Value = txtCorrection.Text.Trim();
                                }
                                textEntity.textOrderNumber = 3;
                                proxy.SetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, textEntity, Request.QueryString["company"].ToString().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                                textEntity.isCorrectionEdit = Convert.ToBoolean(hdnCorrectionEdit.Value);
                                break;
                            case 3:
                                if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                                {
                                    textEntity.CoverageText = txtCoverage.Text.ToUpper().Trim();
                                    hdnCoverageData.Value = txtCoverage.Text.ToUpper().Trim();
                                }
                                else
                                {
                                    textEntity.CoverageText = txtCoverage.Text.Trim();
                                    hdnCoverageData.Value = txtCoverage.Text.Trim();
                                }
                                textEntity.textOrderNumber = 4;
                                proxy.SetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, textEntity, Request.QueryString["company"].ToString().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                                textEntity.isCoverageEdit = Convert.ToBoolean(hdnCoverageEdit.Value);
                                break;
                            case 4:
                                if (pribeVik.UserAuthentication.Authentication.CurrentSettings.isSegmentTextCaps)
                                {
                                    textEntity.GeneralText = txtGeneralText.Text.ToUpper().Trim();
                                    hdnGeneralData.Value = txtGeneralText.Text.ToUpper().Trim();
                                }
                                else
                                {
                                    textEntity.GeneralText = txtGeneralText.Text.Trim();
                                    hdnGeneralData.Value = txtGeneralText.Text.Trim();
                                }
                                textEntity.textOrderNumber = 5;
                                proxy.SetText(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, textEntity, Request.QueryString["company"].ToString().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                                textEntity.isGeneralEdit = Convert.ToBoolean(hdnGeneralEdit.Value);
                                break;
                        }
                    }
                }

                // The success alert is registered only after SetText returned without an
                // exception.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.btn_Save_Click.TextSavedMsg") + "' , '" + I18NResources.GetContMappByKey("Segment_Text.btn_Save_Click.TextSavedHdr") + "');</script>", false);
                // Reloading replaces the box with the stored text (plus a new stamp when stamps
                // are on) and resets the snapshot and public field to it.
                GetSegmentTextDetails(ActiveTabIndex);
                // Only the active tab's edit flag is cleared. Without confirmation, other tabs
                // sent in the same request keep "true" and are included again on the next save.
                switch (ActiveTabIndex)
                {
                    case 0:
                        hdnComplaintEdit.Value = "false";
                        break;
                    case 1:
                        hdnCauseEdit.Value = "false";
                        break;
                    case 2:
                        hdnCorrectionEdit.Value = "false";
                        break;
                    case 3:
                        hdnCoverageEdit.Value = "false";
                        break;
                    case 4:
                        hdnGeneralEdit.Value = "false";
                        break;
                }
            }
            catch (CommunicationException)
            {
                // A communication failure shows the connection warning and stops. No reload
                // happens and the tab's edit flag stays as it was.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
            catch (Exception)
            {
                // Any other exception goes to the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Cause is saved only when txtCause differs from Causes; the same rule as the complaint
        /// handler, with a null field counting as changed.
        /// </summary>
        protected void BtnCause_Click(object sender, EventArgs e)
        {
            if (Causes != txtCause.Text)
            {
                SaveSegmentTextDetails(1);
            }
        }
        /// <summary>
        /// Correction is saved, under the same comparison rule, when its box differs from
        /// Corrections.
        /// </summary>
        protected void BtnCorrection_Click(object sender, EventArgs e)
        {
            if (Corrections != txtCorrection.Text)
            {
                SaveSegmentTextDetails(2);
            }
        }
        /// <summary>
        /// Coverage is saved, under the same comparison rule, when its box differs from Coverage.
        /// </summary>
        protected void BtnCoverage_Click(object sender, EventArgs e)
        {
            if (Coverage != txtCoverage.Text)
            {
                SaveSegmentTextDetails(3);
            }
        }
        /// <summary>
        /// General text is saved, under the same comparison rule, when its box differs from
        /// GeneralText.
        /// </summary>
        protected void BtnGeneralText_Click(object sender, EventArgs e)
        {
            if (GeneralText != txtGeneralText.Text)
            {
                SaveSegmentTextDetails(4);
            }
        }

        /// <summary>
        /// Description: Refreshing the changes of the text box, when original data has been changed
        /// </summary>
        /// <param name="ActiveTabIndex"></param>
        private void RefreshConfirmValidation(int ActiveTabIndex)
        {
            // The client-side path is used only when confirm-before-save is "true" and the view is
            // not mobile. Both hidden values are compared lower-cased.
            if (hdnConfirmSegmentTextSave.Value.ToLower() == "true" && hdnMobileView.Value.ToLower() == "false")
            {
                // If any tab has an unsaved edit, the reload is left to a client-side Refresh…Tab
                // function for the given tab instead of overwriting the box on the server.
                if (hdnCauseEdit.Value.ToLower() == "true" || hdnCorrectionEdit.Value.ToLower() == "true" || hdnCoverageEdit.Value.ToLower() == "true" || hdnGeneralEdit.Value.ToLower() == "true" || hdnComplaintEdit.Value.ToLower() == "true")
                {
                    switch (ActiveTabIndex)
                    {
                        case 0:
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "RefreshComplaintTab();", true);
                            break;
                        case 1:
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "RefreshCauseTab();", true);
                            break;
                        case 2:
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "RefreshCorrectionTab();", true);
                            break;
                        case 3:
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "RefreshCoverageTab();", true);
                            break;
                        case 4:
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "RefreshGeneralTab();", true);
                            break;
                    }
                }
                else
                {
                    // No tab is edited, so the text is reloaded from the service directly.
                    GetSegmentTextDetails(ActiveTabIndex);
                }
            }
            else
            {
                // When confirmation is off or the view is mobile, the tab is always reloaded from
                // the service.
                GetSegmentTextDetails(ActiveTabIndex);
            }
        }

        /// <summary>
        /// Refreshes the complaint tab. With confirmation "false", RefreshConfirmValidation always
        /// reloads through GetSegmentTextDetails, which sets hdnComplaintData to the trimmed box
        /// text. The assignment below then puts that trimmed snapshot back into the box, so a
        /// loaded "abc " ends as "abc".
        /// </summary>
        protected void btnComplaintRefresh_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                RefreshConfirmValidation(0);
                if (hdnConfirmSegmentTextSave.Value.ToLower() == "false")
                {
                    txtComplaint.Text = hdnComplaintData.Value;
                }
            }
            catch (Exception)
            {
                // Exceptions, including those from GetSegmentTextDetails, are rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// Refreshes the cause tab the same way and restores txtCause from hdnCauseData when
        /// confirmation is off.
        /// </summary>
        protected void btnCauseRefresh_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                RefreshConfirmValidation(1);
                if (hdnConfirmSegmentTextSave.Value.ToLower() == "false")
                {
                    txtCause.Text = hdnCauseData.Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refreshes the correction tab the same way and restores txtCorrection from
        /// hdnCorrectionData when confirmation is off.
        /// </summary>
        protected void btnCorrectionRefresh_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                RefreshConfirmValidation(2);
                if (hdnConfirmSegmentTextSave.Value.ToLower() == "false")
                {
                    txtCorrection.Text = hdnCorrectionData.Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refreshes the coverage tab the same way and restores txtCoverage from hdnCoverageData
        /// when confirmation is off.
        /// </summary>
        protected void btnCoverageRefresh_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                RefreshConfirmValidation(3);
                if (hdnConfirmSegmentTextSave.Value.ToLower() == "false")
                {
                    txtCoverage.Text = hdnCoverageData.Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refreshes the general tab the same way and restores txtGeneralText from hdnGeneralData
        /// when confirmation is off.
        /// </summary>
        protected void btnGeneralRefresh_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                RefreshConfirmValidation(4);
                if (hdnConfirmSegmentTextSave.Value.ToLower() == "false")
                {
                    txtGeneralText.Text = hdnGeneralData.Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// When caps are on (hidden value exactly "true"), the complaint box is upper-cased and
        /// trimmed on the server as soon as its text change is posted. For example, " noise "
        /// becomes "NOISE".
        /// </summary>
        protected void txtComplaint_TextChanged(object sender, EventArgs e)
        {
            if (hdnIsSegmentTextCaps.Value == "true")
            {
                txtComplaint.Text = txtComplaint.Text.ToUpper().Trim();
            }
        }

        /// <summary>
        /// Same rule for the cause box: upper-case and trim when caps are on.
        /// </summary>
        protected void txtCause_TextChanged(object sender, EventArgs e)
        {
            if (hdnIsSegmentTextCaps.Value == "true")
            {
                txtCause.Text = txtCause.Text.ToUpper().Trim();
            }
        }

        /// <summary>
        /// Same rule for the correction box: upper-case and trim when caps are on.
        /// </summary>
        protected void txtCorrection_TextChanged(object sender, EventArgs e)
        {
            if (hdnIsSegmentTextCaps.Value == "true")
            {
                txtCorrection.Text = txtCorrection.Text.ToUpper().Trim();
            }
        }

        /// <summary>
        /// Same rule for the coverage box: upper-case and trim when caps are on.
        /// </summary>
        protected void txtCoverage_TextChanged(object sender, EventArgs e)
        {
            if (hdnIsSegmentTextCaps.Value == "true")
            {
                txtCoverage.Text = txtCoverage.Text.ToUpper().Trim();
            }
        }

        /// <summary>
        /// Handles a tab switch. The newly active tab is fetched only if its fill-up flag is still
        /// "false", so each tab is loaded at most once after first load unless another path reloads
        /// it.
        /// </summary>
        protected void tabSegement_ActiveTabChanged(object sender, EventArgs e)
        {
            int activetabindex = tabSegement.ActiveTabIndex;
            switch (activetabindex)
            {
                case 0:
                    // Fill-up flags start "false" on first load and become "true" inside
                    // GetSegmentTextDetails, so a second visit to the same tab skips the service
                    // call.
                    if (hdnComplaintFillup.Value == "false")
                    {
                        GetSegmentTextDetails(activetabindex);
                    }
                    // The snapshot is refreshed from the box on every switch, whether or not it
                    // was just fetched. This captures any text the box already held as the value
                    // the refresh button restores.
                    hdnComplaintData.Value = txtComplaint.Text.Trim();
                    break;
                case 1:
                    if (hdnCauseFillup.Value == "false")
                    {
                        GetSegmentTextDetails(activetabindex);
                    }
                    hdnCauseData.Value = txtCause.Text.Trim();
                    break;
                case 2:
                    if (hdnCorrectionFillup.Value == "false")
                    {
                        GetSegmentTextDetails(activetabindex);
                    }
                    hdnCorrectionData.Value = txtCorrection.Text.Trim();
                    break;
                case 3:
                    if (hdnCoverageFillup.Value == "false")
                    {
                        GetSegmentTextDetails(activetabindex);
                    }
                    hdnCoverageData.Value = txtCoverage.Text.Trim();
                    break;
                case 4:
                    if (hdnGeneralFillup.Value == "false")
                    {
                        GetSegmentTextDetails(activetabindex);
                    }
                    hdnGeneralData.Value = txtGeneralText.Text.Trim();
                    break;
            }
            // As in the timer, when stamps are shown the client SetFocus script is registered
            // after the switch.
            if (pribeVik.UserAuthentication.Authentication.CurrentSettings.ShowDateEmpInSegmentText == "true")
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "SetFocus", "SetFocus();", true);
            }
        }

        /// <summary>
        /// Same caps rule for the general text box: upper-case and trim when hdnIsSegmentTextCaps
        /// is "true".
        /// </summary>
        protected void txtGeneralText_TextChanged(object sender, EventArgs e)
        {
            if (hdnIsSegmentTextCaps.Value == "true")
            {
                txtGeneralText.Text = txtGeneralText.Text.ToUpper().Trim();
            }
        }

        #endregion
    }
}

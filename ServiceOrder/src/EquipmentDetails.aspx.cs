/*
 * Shows one piece of equipment in a popup page: its details, meter readings, warranties and linked
 * service-order history, with a tab for each. The query string supplies the service order,
 * segment, company and unit number; company and unit number also go into session so that the
 * static GetEquipmentLocation web method can reuse them. Every remote call opens a fresh
 * EquipmentServiceClient through ServiceOpen and closes it through ServiceClose. The service-order
 * header list is cached in session and filtered in memory; the selected grid row drives the parts,
 * labor and others grids. Meter readings are shown by SetMeterReading, and btnSaveMeter_Click
 * reads back the labels it filled.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using pribeVik.ServiceTechManager.DataContracts;
using System.Text;
using System.Web;
using System.Configuration;
using pribeVik.UserAuthentication;
using ServiceOrder.EquipmentService;
using System.Linq;
using AjaxControlToolkit;
using System.ServiceModel;
using System.Web.Security;
using System.Collections.Generic;
using System.Data;
using ServiceOrder.SettingsService;
using System.Web.Services;

namespace ServiceOrder
{
    public partial class EquipmentDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Replaced by ServiceOpen on every call, so it holds only the client of the current remote
        /// call. GetEquipmentLocation reaches it through a separate page instance.
        /// </summary>
        EquipmentService.EquipmentServiceClient proxyEquipment;
        SettingsService.SettingsClient proxySettings;
        /// <summary>
        /// Filled by SetEquipmentDetail on the first load only. On a postback it keeps the empty
        /// instance created here.
        /// </summary>
        EquipmentInfo objEquipmentInfo = new EquipmentInfo();
        MeterReading objMeterReading = new MeterReading();
        string searchtext = string.Empty;
        string so = "";
        string Status = "";
        /// <summary>
        /// Both dates act as the "no date chosen" sentinel. Callers pass dtStartDate.Date when a
        /// date picker is empty, and BindServiceOrderHeader compares against the same day to decide
        /// whether a date filter is active.
        /// </summary>
        DateTime dtStartDate = new DateTime(1970, 01, 01);
        DateTime dtEndDate = new DateTime(1970, 01, 01);
        /// <summary>
        /// Rebuilt by BindWarrantyGrid on every bind, including each warranty page change.
        /// </summary>
        WarrantyInfo[] warrantyinfo;
        ServiceOrderHeader[] objServiceOrderHeader;
        ServiceOrderHistorySegment objServiceOrderSegment;
        /// <summary>
        /// Segment number read from the "sos" query value. Convert.ToInt32 turns a missing (null)
        /// value into 0.
        /// </summary>
        int sos;
        bool hideCompletedOrder;

        /// <summary>
        /// Sort direction of the service-history grid, kept in ViewState across postbacks. The
        /// default is chosen only once, on the first read, and depends on the column stored at that
        /// moment.
        /// </summary>
        public SortDirection dir
        {
            get
            {
                // With no stored direction, OrderDate starts Descending and any other column
                // starts Ascending. The result is written back, so later reads return the stored
                // value even if the column changes.
                if (ViewState["dirState"] == null)
                {
                    if (ViewState["Column"] != null && ViewState["Column"].ToString() == "OrderDate")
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
        /// Sort column for the history grid. It defaults to OrderDate, which matches the OrderDate
        /// DESC order used when BindServiceOrderHeader first fetches the list.
        /// </summary>
        public string SortingColumnName
        {
            get
            {
                if (ViewState["Column"] == null)
                {
                    ViewState["Column"] = "OrderDate";
                }
                return ViewState["Column"].ToString();
            }
            set
            {
                ViewState["Column"] = value;
            }
        }

        /// <summary>
        /// Backed by session rather than ViewState, so the static GetEquipmentLocation method can
        /// read the same value. An unset key reads as an empty string.
        /// </summary>
        private string company
        {
            get
            {
                if (Session["company"] == null)
                {
                    return "";
                }
                return Session["company"].ToString();
            }
            set
            {
                Session["company"] = value;
            }
        }

        /// <summary>
        /// Unit number kept in session, under the key that GetEquipmentLocation reads directly. It
        /// is overwritten on every request from the query string.
        /// </summary>
        private string unitnumber
        {
            get
            {
                if (Session["unitnumber"] == null)
                {
                    return "";
                }
                return Session["unitnumber"].ToString();
            }
            set
            {
                Session["unitnumber"] = value;
            }
        }

        public EquipmentDetails()
        {

        }

        /// <summary>
        /// Runs before Page_Load on every request. Client script gets the map setting through a
        /// hidden field, and the maps script tag is injected only on the first request.
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
            // Set on every request, including postbacks, so client script always sees the current
            // HideEquipmentMap setting as text ("True" or "False").
            hdnHideEquipmentMap.Value = Convert.ToString(Authentication.CurrentSettings.HideEquipmentMap);
            if (!this.IsPostBack)
            {
                if (!Authentication.CurrentSettings.HideEquipmentMap)
                {
                    // Builds a script tag that loads the maps JavaScript API, passing the web API
                    // key and the localized language code in its query string. It is registered
                    // only when the map is shown.
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "googleAPI", "<script type=text/javascript src =//maps.googleapis.com/maps/api/js?key=" + Authentication.CurrentSettings.APIKeyWeb.ToString() + "&language=" + I18NResources.GetContMappByKey("Language") + "> </script>");
                }
            }
        }

        /// <summary>
        /// Form Load event for this page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Authentication.CurrentUser != null && Authentication.CurrentUser.CultureID == 4)//Japanese Ajax Control Culture
                {
                    ucEquipmentOrderStartDate.Page.Culture = "ja-JP";
                    ucEquipmentSelectDate.Page.Culture = "ja-JP";
                }

                // With no authenticated user the page does no work. It only emits a startup call
                // to the parent window's closeandReload function, which expects the page to be
                // hosted in a frame or popup.
                if (Authentication.CurrentUser == null)
                {
                    string loginUrl;
                    loginUrl = FormsAuthentication.LoginUrl;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
                }
                else
                {
                    // All of these query values are read on every request, including postbacks,
                    // because fields such as so, sos and Status do not survive between requests.
                    so = Request.QueryString["so"];
                    sos = Convert.ToInt32(Request.QueryString["sos"]);
                    // Writing through the property stores the trimmed company in session, where
                    // GetEquipmentLocation and later postbacks read it.
                    company = Request.QueryString["company"].Trim();
                    hdncompany.Value = company;
                    hdnstatus.Value = Request.QueryString["status"].Trim();
                    hdnso.Value = so;
                    hdnsos.Value = sos.ToString();
                    unitnumber = Request.QueryString["unitnumber"].Trim();
                    Status = Request.QueryString["status"].Trim();
                    hdnAllowUnitsMulConfigurations.Value = Request.QueryString["allowunitsmulconfigurations"].Trim();
                    hdnCustomerCode.Value = Request.QueryString["customercode"].Trim();
                    // The customer name is URL-decoded rather than trimmed, so it may contain
                    // characters that were encoded in the link.
                    hdnCustomer.Value = Server.UrlDecode(Request.QueryString["customer"]);
                    hdnIsUnitNoUpdated.Value = Request.QueryString["IsUniNoUpdated"].Trim();
                    // Runs before the first-load block, because SetMeterReading later overwrites
                    // the meter type headers that this method sets only on the first request.
                    ApplyCultureSpecificNames();
                    if (!IsPostBack)
                    {
                        // Clears the cached history list from any earlier unit, so the first
                        // BindServiceOrderHeader call refetches linked orders for this unit.
                        Session["objServiceOrderHeader"] = null;
                        // Order matters here. Equipment, meter and warranty data load first, and
                        // CheckRights then reveals tabs and columns. The mobile and "Open" status
                        // blocks run last, so they override any Enabled state that CheckRights set
                        // on the meter checkboxes.
                        SetEquipmentDetail();
                        SetMeterReading();
                        BindWarrantyGrid();
                        CheckRights();
                        if (Authentication.CurrentUser.MobileView == true)
                        {
                            chkboxMtrReplace1.Enabled = false;
                            chkboxMtrReplace2.Enabled = false;
                            btnSaveMeter.Enabled = false;
                            btnSaveMeter.CssClass = "btnCommonStyleDisabled medium  btnSaveMeterDisabled";
                        }
                        //View Model - Story 1319375: Allow meter replacement after SO is closed - START
                        if (Status == "Open")
                        {
                            // While the order status is "Open", meter replacement, saving and the
                            // segment text button are disabled. These settings override the
                            // changemetersequence right granted in CheckRights.
                            chkboxMtrReplace1.Enabled = false;
                            chkboxMtrReplace2.Enabled = false;
                            btnSaveMeter.Enabled = false;
                            btnSaveMeter.CssClass = "btnCommonStyleDisabled medium  btnSaveMeterDisabled";
                            btnSegmentText.Enabled = false;
                            btnSegmentText.CssClass = "btnCommonStyleDisabled medium  btnSegmentTextDisabled";
                        }

                        if (Status == "Open")
                        {

                            chkboxMtrReplace1.Enabled = false;
                            chkboxMtrReplace2.Enabled = false;
                            btnSaveMeter.Enabled = false;
                            btnSaveMeter.CssClass = "btnCommonStyleDisabled medium  btnSaveMeterDisabled";
                            btnSegmentText.Enabled = false;
                            btnSegmentText.CssClass = "btnCommonStyleDisabled medium  btnSegmentTextDisabled";
                        }

                        //View Model - Story 1319375: Allow meter replacement after SO is closed - END

                    }
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged. The handlers in this page that use this
                // pattern leave error display to the caller or the page framework.
                throw;
            }
        }

        /// <summary>
        /// This event is fired when page index is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvServiceHistory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // The history list itself is not paged on the server. The new index is applied and
                // then the same in-memory or cached list is rebound.
                gvServiceHistory.PageIndex = e.NewPageIndex;
                // An empty date picker is replaced by the dtStartDate sentinel, so
                // BindServiceOrderHeader treats that side of the range as unset.
                BindServiceOrderHeader(objServiceOrderHeader, txtServiceOrderNum.Text, (ucEquipmentOrderStartDate.SelectedDate == null ? dtStartDate.Date : ucEquipmentOrderStartDate.SelectedDate.Value.Date), (ucEquipmentSelectDate.SelectedDate == null ? dtStartDate.Date : ucEquipmentSelectDate.SelectedDate.Value.Date));
                if (gvServiceHistory.Rows.Count > 0)
                {
                    // After any rebind the first visible row becomes the selection, and its
                    // segment details are loaded so the detail grids match the highlighted row.
                    gvServiceHistory.SelectedIndex = 0;
                    // hdnSO and lblServiceOrderSeg are template controls in the row. An empty
                    // segment text is turned into 0 inside BindServiceOrderSegment.
                    string SO = ((HiddenField)gvServiceHistory.SelectedRow.FindControl("hdnSO")).Value;
                    string SOS = ((Label)gvServiceHistory.SelectedRow.FindControl("lblServiceOrderSeg")).Text;
                    BindServiceOrderSegment(SO, SOS);
                    ActivateDeactivateSegmentButton(true, true);
                    //for Non Avaliablity of ServiceOrderSegment Details(Legacy)
                    if (((Label)gvServiceHistory.Rows[0].FindControl("lblLegacyRec")).Text.ToLower() == "yes")
                    {
                        // Legacy rows carry no segment text, so the button is hidden when the
                        // selected first row is marked "yes" (case-insensitive).
                        btnSegmentText.Visible = false;
                    }
                    else
                    {
                        btnSegmentText.Visible = true;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This event fires when,there is data in grid row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvServiceHistory_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Runs for every row, header included, so each bind re-enables the segment text
                // button. Callers that find no rows disable it again afterwards.
                ActivateDeactivateSegmentButton(true, true);
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Read for each data row. sostatus is taken from the row but does not affect
                    // anything this handler does.
                    hideCompletedOrder = Authentication.CurrentSettings.HideCompletedOrders;
                    // Legacy rows get a localized tooltip on both the row and the tooltip label.
                    // Because this runs per row, the last bound data row sets btnSegmentText
                    // visibility until a caller resets it from the selected row.
                    Label lblleg = (Label)e.Row.FindControl("lblLegacyRec");
                    string sostatus = ((Label)e.Row.FindControl("lblStatus")).Text;

                    //for Show the TooltipText for Legacy Service Order
                    if (lblleg.Text.ToLower() == "yes")
                    {
                        ((Label)e.Row.FindControl("lbllegacyTooltip")).ToolTip = I18NResources.GetContMappByKey("_LegacyToolTip_");
                        Label lbltooltip = (Label)e.Row.FindControl("lbllegacyTooltip");
                        e.Row.ToolTip = I18NResources.GetContMappByKey("_LegacyToolTip_");
                        lbltooltip.Visible = true;
                        btnSegmentText.Visible = false;
                    }
                    else
                    {
                        btnSegmentText.Visible = true;
                    }

                    // The second assignment overwrites the first. The click then becomes a
                    // postback with argument "Select$" plus the row index (for example
                    // "Select$3"), which raises SelectedIndexChanged for that row.
                    e.Row.Attributes["onclick"] = "javascript:gridRowSelected(this);";
                    e.Row.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(gvServiceHistory, "Select$" + e.Row.RowIndex);
                }
                // Header cells are addressed by position. Columns 2 and 4 to 8 are plain bound
                // fields, while the remaining headers are template labels found by ID, so the
                // column order in markup must match these indexes.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    ((DataControlFieldHeaderCell)e.Row.Cells[2]).Text = I18NResources.GetContMappByKey("_CCustomer_");
                    ((DataControlFieldHeaderCell)e.Row.Cells[4]).Text = I18NResources.GetContMappByKey("_OrderDate_");
                    ((DataControlFieldHeaderCell)e.Row.Cells[5]).Text = I18NResources.GetContMappByKey("_SegmentTypeHeader_");
                    ((DataControlFieldHeaderCell)e.Row.Cells[6]).Text = I18NResources.GetContMappByKey("_ServiceTypeHeader_");
                    ((DataControlFieldHeaderCell)e.Row.Cells[7]).Text = I18NResources.GetContMappByKey("_SegmentDescription_");
                    ((DataControlFieldHeaderCell)e.Row.Cells[8]).Text = I18NResources.GetContMappByKey("_ComponentCode_");
                    ((Label)e.Row.FindControl("lblServiceOrderSegHdr")).Text = I18NResources.GetContMappByKey("_SegNo_");
                    ((Label)e.Row.FindControl("lblServiceCenterHdr")).Text = I18NResources.GetContMappByKey("_ServiceCenter_");
                    ((Label)e.Row.FindControl("lblTaxHdr")).Text = I18NResources.GetContMappByKey("_Tax_");
                    ((Label)e.Row.FindControl("lblAmountHdr")).Text = I18NResources.GetContMappByKey("_Amount_");
                    ((Label)e.Row.FindControl("lblTotalHdr")).Text = I18NResources.GetContMappByKey("_Total_");
                    ((Label)e.Row.FindControl("lblStatusHdr")).Text = I18NResources.GetContMappByKey("_Status_");
                    ((Label)e.Row.FindControl("lblServiceOrderSHdr")).Text = I18NResources.GetContMappByKey("_ServiceOrder_");
                }

                //Added to Show Order Date column as per Date format Setting
                String cultureDateFormat = "";
                // The date format is computed once per session through
                // CommonFunctions.getDateFormat and cached under SavedDateFormat. An empty cached
                // string counts as missing and is recomputed.
                if ((HttpContext.Current.Session["SavedDateFormat"] != null) &&
                     (Convert.ToString(HttpContext.Current.Session["SavedDateFormat"]) != ""))
                {
                    cultureDateFormat = HttpContext.Current.Session["SavedDateFormat"].ToString();
                }
                else
                {
                    // Stored for reuse by the warranty and labor grid handlers, which read the
                    // same session key.
                    cultureDateFormat = CommonFunctions.getDateFormat();
                    HttpContext.Current.Session["SavedDateFormat"] = cultureDateFormat;
                }
                (gvServiceHistory.Columns[4] as BoundField).DataFormatString = "{0:" + cultureDateFormat + "}";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This event is called when value of current meter is saved.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSaveMeter_Click(object sender, EventArgs e)
        {
            // A local reading object is built from the form, separate from the objMeterReading
            // field.
            MeterReading objMeterReading = new MeterReading();
            string result = string.Empty;
            try
            {
                // The reading is tied to the service order and segment from the query string, not
                // to the row selected in the history grid.
                objMeterReading.ServiceOrderNo = so;
                objMeterReading.SegNo = sos;

                // An empty meter type label means SetMeterReading found no meter of that type, so
                // the reading is left at its default. An empty text box is sent as 0; for example
                // "" becomes "0" and then 0.0.
                if (!lblMeterType1Hdr1.Text.Equals(""))
                {
                    objMeterReading.CurrentMeterReading1 = Convert.ToDouble(txtCurrentMeterReading1.Text == string.Empty ? "0" : txtCurrentMeterReading1.Text);

                }//Meter1 values are read only values.
                // When the meter was replaced, the last reading before the swap is sent and the
                // current reading is forced to 0. Otherwise the last reading is sent as 0.
                objMeterReading.IsReplace1 = chkboxMtrReplace1.Checked;
                if (chkboxMtrReplace1.Checked)
                {
                    objMeterReading.MLastReading1 = Convert.ToDouble(txtLastReading1.Text == string.Empty ? "0" : txtLastReading1.Text);
                    objMeterReading.CurrentMeterReading1 = 0;
                }
                else
                {
                    objMeterReading.MLastReading1 = 0;
                }
                // The sequence comes from the label SetMeterReading filled, and it is zeroed when
                // the meter type is absent. Convert.ToInt32 on non-numeric label text would throw
                // into the catch below.
                objMeterReading.MeterSeq1 = Convert.ToInt32(lblMeterSequenceVal1.Text);
                if (lblMeterType1Hdr1.Text.ToString() == "")
                {
                    objMeterReading.MeterSeq1 = 0;
                }

                if (!lblMeterType1Hdr1.Text.Equals(""))
                {

                    // This sends the label text as displayed, which is the localized prefix plus
                    // the meter type that SetMeterReading wrote.
                    objMeterReading.MeterType1 = lblMeterType1Hdr1.Text;

                }
                // Meter 2 is only sent when its fieldset is visible. SetMeterReading hides it when
                // MeterType2 is empty while MeterType1 is present.
                if (fldMtr2.Visible)
                {
                    if (!lblMeterType1Hdr2.Text.Equals(""))
                    {
                        objMeterReading.CurrentMeterReading2 = Convert.ToDouble(txtCurrentMeterReading2.Text == string.Empty ? "0" : txtCurrentMeterReading2.Text);

                    }

                    objMeterReading.IsReplace2 = chkboxMtrReplace2.Checked;
                    if (chkboxMtrReplace2.Checked)
                    {
                        objMeterReading.MLastReading2 = Convert.ToDouble(txtLastReading2.Text == string.Empty ? "0" : txtLastReading2.Text);
                        objMeterReading.CurrentMeterReading2 = 0;
                    }
                    else
                    {
                        objMeterReading.MLastReading2 = 0;
                    }

                    objMeterReading.MeterSeq2 = Convert.ToInt32(lblMeterSequenceVal2.Text);
                    if (lblMeterType1Hdr2.Text.ToString() == "")
                    {
                        objMeterReading.MeterSeq2 = 0;
                    }

                    if (!lblMeterType1Hdr2.Text.Equals(""))
                    {
                        objMeterReading.MeterType2 = lblMeterType1Hdr2.Text;

                    }
                }

                // Here service open should come after condition check - To avoid locking of service
                ServiceOpen("EquipmentService");
                // The remaining arguments are the current user's token, the company from the query
                // string, the fixed value "20" and the employee number. The service returns a text
                // result.
                result = proxyEquipment.UpdateMeterReading(Authentication.CurrentUser.AccessToken, objMeterReading, company, "20", Authentication.CurrentUser.EmployeeNo);
                ServiceClose("EquipmentService");
                //Back to default status for updated controls
                txtCurrentMeterReading1.Enabled = true;
                txtCurrentMeterReading2.Enabled = true;
                chkboxMtrReplace1.Checked = false;
                chkboxMtrReplace2.Checked = false;
                txtLastReading1.Enabled = false;
                txtLastReading2.Enabled = false;
                // Only the exact text "Success" is replaced by the localized success message. Any
                // other result text from the service is shown to the user as returned.
                if (result == "Success")
                {
                    result = I18NResources.GetContMappByKey("meterupdatesucess");
                }

                string hdr = I18NResources.GetContMappByKey("_InformationHdr_");
                // Line breaks are removed and apostrophes escaped so the message fits inside the
                // single-quoted JavaScript string passed to jAlert. The header text is not
                // escaped.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + result.Replace("\r\n", "").Replace("'", "\\'") + "','" + hdr + "');</script>", false);
                SetMeterReading();
            }
            catch (System.Exception ex)
            {
                // The exception message decides the reaction: "GenericBDEError" gives the
                // localized connection-failure alert, "AUTHORIZATIONFAILED" sends the user to the
                // forms login page and ends the response, and anything else shows the escaped
                // message.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    String url = FormsAuthentication.LoginUrl;
                    Response.Redirect(url, true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + ex.Message.Replace("\r\n", "").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
            }

        }

        /// <summary>
        /// Event fired on Search button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnGo_Click(object sender, EventArgs e)
        {
            try
            {
                //Added to check To Date is less than From Date
                if (ucEquipmentOrderStartDate.SelectedDate != null)
                {
                    // Rejects a From date later than the To date with a localized alert and does
                    // no search. If only one date is chosen the check passes, and
                    // BindServiceOrderHeader then applies only the text filter.
                    if ((ucEquipmentSelectDate.SelectedDate != null) && (ucEquipmentOrderStartDate.SelectedDate.Value.Date > ucEquipmentSelectDate.SelectedDate.Value.Date))
                    {
                        ScriptManager.RegisterClientScriptBlock(this,
                         this.GetType(), I18NResources.GetContMappByKey("_Warning_"),
                     "<script>jAlert('" + (I18NResources.GetContMappByKey("_ToDate_Greaterthan_FromDate_Msg")).Replace("'", "\\'") +
                     "' , '" + I18NResources.GetContMappByKey("_ToDate_Greaterthan_FromDate_Hdr").Replace("'", "\\'") + "');</script>", false);
                        return;
                    }
                }

                // Filtering uses the cached list, so a search makes no service call unless nothing
                // is cached and no filter is active.
                BindServiceOrderHeader(objServiceOrderHeader, txtServiceOrderNum.Text, (ucEquipmentOrderStartDate.SelectedDate == null ? dtStartDate.Date : ucEquipmentOrderStartDate.SelectedDate.Value.Date), (ucEquipmentSelectDate.SelectedDate == null ? dtStartDate.Date : ucEquipmentSelectDate.SelectedDate.Value.Date));
                if (gvServiceHistory.Rows.Count > 0)
                {
                    gvServiceHistory.SelectedIndex = 0;
                    string SO = ((HiddenField)gvServiceHistory.SelectedRow.FindControl("hdnSO")).Value;
                    string SOS = ((Label)gvServiceHistory.SelectedRow.FindControl("lblServiceOrderSeg")).Text;
                    BindServiceOrderSegment(SO, SOS);
                    //for Non Avaliablity of ServiceOrderSegment Details(Legacy)
                    if (((Label)gvServiceHistory.Rows[0].FindControl("lblLegacyRec")).Text.ToLower() == "yes")
                    {
                        btnSegmentText.Visible = false;
                    }
                    else
                    {
                        btnSegmentText.Visible = true;
                    }
                }
                else
                {
                    // With no matching rows, an empty list is bound so the grid shows its empty
                    // state, and the segment header and detail rows are hidden.
                    List<ServiceOrderHeader> header = new List<ServiceOrderHeader>();
                    gvServiceHistory.DataSource = header;
                    gvServiceHistory.DataBind();
                    trSegmentHeader.Visible = false;
                    trSegmentDetails.Visible = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Event is fired when clear button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Both date pickers are cleared and the sentinel is passed for both dates. With
                // empty text this takes the unfiltered branch of BindServiceOrderHeader, which
                // rebinds the cached or freshly fetched full list.
                txtServiceOrderNum.Text = string.Empty;
                ucEquipmentSelectDate.SelectedDate = null;
                ucEquipmentOrderStartDate.SelectedDate = null;
                BindServiceOrderHeader(objServiceOrderHeader, txtServiceOrderNum.Text, dtStartDate.Date, dtStartDate.Date);

                if (gvServiceHistory.Rows.Count > 0)
                {
                    gvServiceHistory.SelectedIndex = 0;
                    string SO = ((HiddenField)gvServiceHistory.SelectedRow.FindControl("hdnSO")).Value;
                    string SOS = ((Label)gvServiceHistory.SelectedRow.FindControl("lblServiceOrderSeg")).Text;
                    BindServiceOrderSegment(SO, SOS);
                    ActivateDeactivateSegmentButton(true, true);
                    //for Non Avaliablity of ServiceOrderSegment Details(Legacy)
                    if (((Label)gvServiceHistory.Rows[0].FindControl("lblLegacyRec")).Text.ToLower() == "yes")
                    {
                        btnSegmentText.Visible = false;
                    }
                    else
                    {
                        btnSegmentText.Visible = true;
                    }
                }
                else
                {
                    List<ServiceOrderHeader> header = new List<ServiceOrderHeader>();
                    gvServiceHistory.DataSource = header;
                    gvServiceHistory.DataBind();
                    trSegmentHeader.Visible = false;
                    trSegmentDetails.Visible = false;
                    // Disables the segment text button when the list is empty. The earlier
                    // ActivateDeactivateSegmentButton call in RowDataBound re-enabled it during
                    // the empty bind.
                    ActivateDeactivateSegmentButton(false, false);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This event is fired when new row of service history is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvServiceHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // All values come from template controls of the row chosen by the "Select$"
                // postback set up in RowDataBound.
                String selectedSO = ((HiddenField)gvServiceHistory.SelectedRow.FindControl("hdnSO")).Value;
                string SOS = ((Label)gvServiceHistory.SelectedRow.FindControl("lblServiceOrderSeg")).Text;
                String legacyrec = ((Label)gvServiceHistory.SelectedRow.FindControl("lblLegacyRec")).Text;
                string sostatus = ((HiddenField)gvServiceHistory.SelectedRow.FindControl("hdnSOstatus")).Value;

                hideCompletedOrder = Authentication.CurrentSettings.HideCompletedOrders;
                if (legacyrec.ToLower() == "yes")
                {
                    btnSegmentText.Visible = false;
                }
                else
                {
                    btnSegmentText.Visible = true;
                }

                // Loads parts, labor and others for the chosen order and segment, then re-enables
                // the segment text button.
                BindServiceOrderSegment(selectedSO, SOS);
                ActivateDeactivateSegmentButton(true, true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This event is fired when Service History sorting event occurs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvServiceHistory_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Clicking the current sort column flips the direction; any other column starts
                // Ascending. Example: on the first sort, SortingColumnName defaults to OrderDate
                // and dir then defaults to Descending, so clicking OrderDate gives Ascending,
                // while clicking a different column also gives Ascending.
                if (SortingColumnName.ToString().CompareTo(e.SortExpression) == 0)
                {
                    if (dir == SortDirection.Ascending)
                    {
                        dir = SortDirection.Descending;
                    }
                    else
                    {
                        dir = SortDirection.Ascending;
                    }
                }
                else
                {
                    dir = SortDirection.Ascending;
                }

                // Stored before the fetch, so later header clicks compare against this column.
                SortingColumnName = e.SortExpression;
                ServiceOpen("EquipmentService");
                String[] divisionID = { company };
                // Sorting is done by the service, not in memory: the list is refetched with the
                // column and "ASC" or "DESC" together with the fixed arguments 1 and 1000, and the
                // session cache is replaced with the sorted result.
                objServiceOrderHeader = proxyEquipment.GetEquipmentLinkedServiceOrders(Authentication.CurrentUser.AccessToken, unitnumber, 1, 1000, SortingColumnName, dir.ToString().ToLower() == SortDirection.Descending.ToString().ToLower() ? "DESC" : "ASC", "", "", "", "", divisionID, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser);
                Session["objServiceOrderHeader"] = objServiceOrderHeader;
                ServiceClose("EquipmentService");

                // Binds the whole sorted list without applying the current search text or date
                // range, and without reselecting a row.
                gvServiceHistory.DataSource = objServiceOrderHeader.ToList<ServiceOrderHeader>();
                gvServiceHistory.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This event is called when timerClock ticks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void timerServiceHistory_Tick(object sender, EventArgs e)
        {
            try
            {
                // A ViewState counter makes the timer load the history only once. On tick 1 the
                // counter becomes 1 and the grid is bound; on tick 2 it becomes 2 and the timer is
                // switched off.
                int count = 0;
                if (this.ViewState["timer"] != null)
                {
                    count = (int)this.ViewState["timer"];
                }

                count++;
                this.ViewState["timer"] = count;

                if (count == 1)
                {
                    BindServiceHistory();
                }
                else
                {
                    timerServiceHistory.Enabled = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Event fired on Row Data Bound.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvWarranty_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Header labels are found by ID and the date headers by cell index 3 and 4. These
                // indexes must match the date columns formatted below.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    ((Label)e.Row.FindControl("lblWarHdr")).Text = I18NResources.GetContMappByKey("_WarrantyCode_");
                    ((Label)e.Row.FindControl("lblDescHdr")).Text = I18NResources.GetContMappByKey("lblHDesc");
                    ((Label)e.Row.FindControl("lblWarrCertNoHdr")).Text = I18NResources.GetContMappByKey("_WarrCertNo_");
                    ((Label)e.Row.FindControl("lblStartReadingHdr")).Text = I18NResources.GetContMappByKey("_StartReading_");
                    ((Label)e.Row.FindControl("lblEndReadingHdr")).Text = I18NResources.GetContMappByKey("_EndReading_");
                    ((Label)e.Row.FindControl("lblStatusHdr")).Text = I18NResources.GetContMappByKey("_Status_");
                    ((DataControlFieldHeaderCell)e.Row.Cells[3]).Text = I18NResources.GetContMappByKey("_StartDate_");
                    ((DataControlFieldHeaderCell)e.Row.Cells[4]).Text = I18NResources.GetContMappByKey("_EndDate_");
                }
                //Added to Show Date columns as per Date format Setting
                String cultureDateFormat = "";
                // Same session-cached date format as the history grid. Both warranty date columns
                // get a format string; for example the format "dd/MM/yyyy" becomes
                // "{0:dd/MM/yyyy}".
                if ((HttpContext.Current.Session["SavedDateFormat"] != null) &&
                     (Convert.ToString(HttpContext.Current.Session["SavedDateFormat"]) != ""))
                {
                    cultureDateFormat = HttpContext.Current.Session["SavedDateFormat"].ToString();
                }
                else
                {
                    cultureDateFormat = CommonFunctions.getDateFormat();
                    HttpContext.Current.Session["SavedDateFormat"] = cultureDateFormat;
                }
                (gvWarranty.Columns[3] as BoundField).DataFormatString = "{0:" + cultureDateFormat + "}";
                (gvWarranty.Columns[4] as BoundField).DataFormatString = "{0:" + cultureDateFormat + "}";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This event is used to set the header texts.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvSegmentParts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Only header texts are localized here. The price column visibility of this grid
                // is decided in CheckRights.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    ((Label)e.Row.FindControl("lblPartCodeHdr")).Text = I18NResources.GetContMappByKey("_PartCode");
                    ((Label)e.Row.FindControl("lblPartDescHdr")).Text = I18NResources.GetContMappByKey("lblHPartDescription");
                    ((Label)e.Row.FindControl("lblWarehouseHdr")).Text = I18NResources.GetContMappByKey("_Warehouse_");
                    ((Label)e.Row.FindControl("lblDeliveryTypeHdr")).Text = I18NResources.GetContMappByKey("_DeliveryType_");
                    ((Label)e.Row.FindControl("lblDeliveredQuantityHdr")).Text = I18NResources.GetContMappByKey("_DeliveredQuantity_");
                    ((Label)e.Row.FindControl("lblSalesPriceHdr")).Text = I18NResources.GetContMappByKey("_SalesPrice_");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This event is used to set the header texts and the work date format.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvSegmentLabor_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Header labels are localized by ID, and then each data row's work date is
                // reformatted to the session date format.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    ((Label)e.Row.FindControl("lblTaskCodeHdr")).Text = I18NResources.GetContMappByKey("_TaskCode_");
                    ((Label)e.Row.FindControl("lblDescHdr")).Text = I18NResources.GetContMappByKey("lblHDesc");
                    ((Label)e.Row.FindControl("lblHourlyLaborTypeHdr")).Text = I18NResources.GetContMappByKey("_HLT_");
                    ((Label)e.Row.FindControl("lblActualTimeHdr")).Text = I18NResources.GetContMappByKey("_ActualTime_");
                    ((Label)e.Row.FindControl("lblSalesRateHdr")).Text = I18NResources.GetContMappByKey("_SalesRate_");
                    ((Label)e.Row.FindControl("lblEmployeeHdr")).Text = I18NResources.GetContMappByKey("_EmployeeNo_");
                    ((Label)e.Row.FindControl("lblWorkDateHdr")).Text = I18NResources.GetContMappByKey("lblWorkDate");
                }

                //Changed for Date format
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // The format is looked up once per data row but computed only once per session
                    // through the SavedDateFormat cache.
                    String dateformat = "";
                    if ((HttpContext.Current.Session["SavedDateFormat"] != null) && (Convert.ToString(HttpContext.Current.Session["SavedDateFormat"]) != ""))
                    {
                        dateformat = HttpContext.Current.Session["SavedDateFormat"].ToString();
                    }
                    else
                    {
                        dateformat = CommonFunctions.getDateFormat();
                        HttpContext.Current.Session["SavedDateFormat"] = dateformat;
                    }
                    // Rows with no label or with empty text are left as they are.
                    Label lblResult = (Label)e.Row.FindControl("lblWorkDate");
                    if (lblResult != null && lblResult.Text != "")
                    {
                        try
                        {
                            // The first parse uses the current culture. If that fails, for example
                            // when a day-first string with a day above 12 meets a month-first
                            // culture, the text is parsed as day/month/year. A failure of the
                            // second parse propagates to the outer catch and is rethrown.
                            lblResult.Text = Convert.ToDateTime(lblResult.Text).ToString(dateformat);
                        }
                        catch
                        {
                            lblResult.Text = DateTime.ParseExact(lblResult.Text, "dd/MM/yyyy", null).ToString(dateformat);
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
        /// This event is used to set the header texts.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvSegmentOther_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    ((Label)e.Row.FindControl("lblCostComponentHdr")).Text = I18NResources.GetContMappByKey("_CostComponent_");
                    ((Label)e.Row.FindControl("lblDescHdr")).Text = I18NResources.GetContMappByKey("lblHDesc");
                    ((Label)e.Row.FindControl("lblActualQuantityHdr")).Text = I18NResources.GetContMappByKey("_ActualQuantity_");
                    ((Label)e.Row.FindControl("lblSalesPriceHdr")).Text = I18NResources.GetContMappByKey("_SalesPrice_");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used to set pagination control properties.
        /// </summary>
        private void SetPageContext()
        {
            try
            {
                // The pager is shown only when there is more than one page. Example: TotalCount 25
                // with PageSize 10 shows it, while TotalCount 8 hides it and resets CurrentPage to
                // 1; a TotalCount of 0 only hides it.
                if (ucPaging.TotalCount > 0)
                {
                    if (ucPaging.TotalCount > ucPaging.PageSize)
                    {
                        ucPaging.Visible = true;
                    }
                    else
                    {
                        ucPaging.Visible = false;
                        ucPaging.CurrentPage = 1;
                    }
                }
                else
                {
                    ucPaging.Visible = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used to bind ServiceOrderHeader data in Gridview.
        /// </summary>
        /// <param name="objServiceOrderHeader"></param>
        /// <param name="searchtext"></param>
        private void BindServiceOrderHeader(ServiceOrderHeader[] objServiceOrderHeader, string searchtext, DateTime orderFromDate, DateTime orderDate)
        {
            try
            {
                // A filter is active when there is search text or either date differs from the
                // sentinel day. With no active filter, the else branch binds the full list.
                if (searchtext != "" || orderFromDate.Date != Convert.ToDateTime("1/1/1970") || orderDate.Date != Convert.ToDateTime("1/1/1970"))
                {
                    // The page-level field is not kept between requests, so on postbacks the list
                    // cached in session is the one that gets filtered.
                    if (objServiceOrderHeader == null)
                    {
                        objServiceOrderHeader = (ServiceOrderHeader[])Session["objServiceOrderHeader"];
                    }
                    // The date range applies only when both ends are set; the bounds are inclusive
                    // by calendar day. The search text is matched case-insensitively as a
                    // substring, so "ab" matches "XAB12".
                    if (orderFromDate.Date != Convert.ToDateTime("1/1/1970") && orderDate.Date != Convert.ToDateTime("1/1/1970"))
                    {
                        // OrderDate.Value is read for every order that passes the text test, so
                        // each such order is expected to have a date.
                        IEnumerable<ServiceOrderHeader> results = objServiceOrderHeader.Where<ServiceOrderHeader>(orders => orders.ServiceOrder.ToLower().Contains(searchtext.ToLower())
                                                                        && orders.OrderDate.Value.Date >= orderFromDate.Date && orders.OrderDate.Value.Date <= orderDate.Date);
                        if (results.Count() > 0)
                        {
                            gvServiceHistory.DataSource = results.ToList<ServiceOrderHeader>();
                        }
                        else
                        {
                            // A null data source binds as an empty grid, and the segment text
                            // button is disabled.
                            gvServiceHistory.DataSource = null;
                            ActivateDeactivateSegmentButton(false, false);
                        }
                    }
                    else
                    {
                        // Text-only filter, used when at least one date is unset. An empty search
                        // text matches every order here, because every string contains "".
                        IEnumerable<ServiceOrderHeader> results = objServiceOrderHeader.Where<ServiceOrderHeader>(orders => orders.ServiceOrder.ToLower().Contains(searchtext.ToLower()));
                        if (results.Count() > 0)
                        {
                            gvServiceHistory.DataSource = results.ToList<ServiceOrderHeader>();
                        }
                        else
                        {
                            gvServiceHistory.DataSource = null;
                            ActivateDeactivateSegmentButton(false, false);
                        }
                    }
                    gvServiceHistory.DataBind();
                }
                else
                {
                    // The service is called only when nothing is cached. Orders are requested by
                    // OrderDate DESC with the fixed arguments 1 and 1000, and the result is cached
                    // in session for later filtering and rebinding.
                    if (Session["objServiceOrderHeader"] == null)
                    {
                        ServiceOpen("EquipmentService");
                        String[] divisionID = { company };
                        objServiceOrderHeader = proxyEquipment.GetEquipmentLinkedServiceOrders(Authentication.CurrentUser.AccessToken, unitnumber, 1, 1000, "OrderDate", "DESC", "", "", "", "", divisionID, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser);
                        Session["objServiceOrderHeader"] = objServiceOrderHeader;
                        ServiceClose("EquipmentService");
                        gvServiceHistory.DataSource = objServiceOrderHeader.ToList<ServiceOrderHeader>();
                    }
                    else
                    {
                        // Otherwise the cached array is bound as it is, in whatever order the last
                        // fetch or sort left it.
                        gvServiceHistory.DataSource = (ServiceOrderHeader[])Session["objServiceOrderHeader"];
                    }
                    gvServiceHistory.DataBind();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used to bind Service Order Segment data.
        /// </summary>
        /// <param name="selectedSO"></param>
        /// <param name="selectedSOS"></param>
        private void BindServiceOrderSegment(string selectedSO, string selectedSOS)
        {
            try
            {
                // The segment rows are shown before the fetch, so an exception from the service
                // leaves them visible. The segment text defaults to 0 when the grid label is
                // empty.
                trSegmentHeader.Visible = true;
                trSegmentDetails.Visible = true;
                ServiceOpen("EquipmentService");
                String[] divisionID = { company };
                // One service call returns the parts, labor and other lines together for the order
                // and segment, with the fixed arguments 1 and 1000.
                objServiceOrderSegment = proxyEquipment.GetServiceOrderHistoryLines(Authentication.CurrentUser.AccessToken, selectedSO, Convert.ToInt32(selectedSOS == "" ? "0" : selectedSOS), 1, 1000, divisionID, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser);
                ServiceClose("EquipmentService");

                List<Part> newsoparts = new List<Part>();
                // A null list is replaced with an empty array, so each detail grid binds to an
                // empty state instead of keeping rows from the previously selected segment.
                gvSegmentParts.DataSource = (objServiceOrderSegment.PartDetails == null) ? newsoparts.ToArray() : objServiceOrderSegment.PartDetails;
                gvSegmentParts.DataBind();

                List<LaborDetailsServiceHistory> newsolabor = new List<LaborDetailsServiceHistory>();
                gvSegmentLabor.DataSource = (objServiceOrderSegment.LaborDetails == null) ? newsolabor.ToArray() : objServiceOrderSegment.LaborDetails;
                gvSegmentLabor.DataBind();

                List<Others> newsoothers = new List<Others>();
                gvSegmentOther.DataSource = (objServiceOrderSegment.Others == null) ? newsoothers.ToArray() : objServiceOrderSegment.Others;
                gvSegmentOther.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to filter Service Orders based on the text entered.
        /// </summary>
        /// <param name="objServiceOrderHeader"></param>
        /// <param name="searchtext"></param>
        private void FilterServiceOrder(ServiceOrderHeader[] objServiceOrderHeader, string searchtext, string orderDate)
        {
            try
            {
                // Falls back to the session cache when no array is passed.
                if (objServiceOrderHeader == null)
                {
                    objServiceOrderHeader = (ServiceOrderHeader[])Session["objServiceOrderHeader"];
                }

                // The date match is a substring test on OrderDate.ToString() in the current
                // culture. A null OrderDate becomes an empty string and matches only when
                // orderDate is empty.
                IEnumerable<ServiceOrderHeader> results = objServiceOrderHeader.Where<ServiceOrderHeader>(orders => orders.ServiceOrder.ToLower().Contains(searchtext.ToLower())
                                                                         && orders.OrderDate.ToString().ToLower().Contains(orderDate.ToLower()));

                // With no text and no date the full array is bound; otherwise the filtered results
                // are bound.
                if ((searchtext == "" || searchtext == string.Empty) && orderDate == "")
                {
                    gvServiceHistory.DataSource = objServiceOrderHeader;
                }
                else
                {
                    gvServiceHistory.DataSource = results.ToList<ServiceOrderHeader>();
                }
                gvServiceHistory.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used to bind equipment detail.
        /// </summary>
        private void SetEquipmentDetail()
        {
            try
            {
                // Details and location are fetched over one opened client, then the client is
                // closed before any control is filled.
                EquipmentLocation equipLocation = null;
                ServiceOpen("EquipmentService");
                objEquipmentInfo = proxyEquipment.GetEquipmentDetails(Authentication.CurrentUser.AccessToken, unitnumber, company, so, sos, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                equipLocation = proxyEquipment.GetEquipmentLocation(Authentication.CurrentUser.AccessToken, unitnumber, company, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("EquipmentService");
                // The configuration list is cached in session only when it has entries. An empty
                // list leaves any earlier session value in place.
                if (objEquipmentInfo != null && objEquipmentInfo.Configuration != null)
                {
                    if (objEquipmentInfo.Configuration.Count > 0)
                        Session["EquipmentConfiguration"] = objEquipmentInfo.Configuration;
                }

                // A last-updated value at or before the fixed cutoff shows "NA". Otherwise the
                // 12-hour or 24-hour pattern is chosen by whether DisplayDateTimeFormat contains
                // "12 hr".
                if (Convert.ToDateTime(equipLocation.Lastupdatedon) <= Convert.ToDateTime("1-1-1990"))
                {
                    lblLastudateddatevalue.Text = "NA";
                }
                else if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                {
                    lblLastudateddatevalue.Text = Convert.ToDateTime(equipLocation.Lastupdatedon).ToString(CommonFunctions.TwelveHr);
                }
                else
                {
                    lblLastudateddatevalue.Text = Convert.ToDateTime(equipLocation.Lastupdatedon).ToString(CommonFunctions.TwentyFourHr);
                }
                lblUnitVal.Text = objEquipmentInfo.UnitNumber;

                lblFleetStatusVal.Text = objEquipmentInfo.FleetStatus;

                lblModelCodeVal.Text = objEquipmentInfo.ModelCode;
                lblModelYearVal.Text = objEquipmentInfo.ModelYear.ToString();
                lblSerialVal.Text = objEquipmentInfo.SerialNo;
                lblOwnerEquipmentOfficeVal.Text = objEquipmentInfo.OwnerEquipmentOffice;
                lblManufacturerVal.Text = objEquipmentInfo.Manufacturer;
                lblPhysicalStatusVal.Text = objEquipmentInfo.PhysicalStatus;
                lblEquipmentTypeVal.Text = objEquipmentInfo.EquipmentType;
                lblProductVal.Text = objEquipmentInfo.ProductCategory;
                lblCustMachNoValue.Text = objEquipmentInfo.CustomerMachine;
                // The configuration code goes into a hidden field, so client script can read it.
                hdnConfigurationCode.Value = objEquipmentInfo.ConfigurationCode;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used to bind current meter reading.
        /// </summary>
        private void SetMeterReading()
        {
            try
            {
                // The reading is fetched by company, service order and segment, not by unit
                // number.
                ServiceOpen("EquipmentService");
                objMeterReading = proxyEquipment.GetMeterReading(Authentication.CurrentUser.AccessToken, company, so, sos, Authentication.CurrentUser.EmployeeNo);
                ServiceClose("EquipmentService");

                // Sequences go into labels and the current readings into text boxes with two
                // decimals (for example 12.5 becomes "12.50"). btnSaveMeter_Click parses these
                // same controls back.
                lblMeterSequenceVal1.Text = objMeterReading.MeterSeq1.ToString();
                lblMeterSequenceVal2.Text = objMeterReading.MeterSeq2.ToString();
                txtCurrentMeterReading1.Text = objMeterReading.CurrentMeterReading1.ToString("0.00");
                txtCurrentMeterReading2.Text = objMeterReading.CurrentMeterReading2.ToString("0.00");
                lblTotalMeterReadingVal1.Text = objMeterReading.TotalMeterReading1.ToString("0.00");
                lblTotalMeterReadingVal2.Text = objMeterReading.TotalMeterReading2.ToString("0.00");
                hdnMeterReading1.Value = objMeterReading.MeterReading1.ToString();
                hdnMeterReading2.Value = objMeterReading.MeterReading2.ToString();
                // Each header is the localized prefix plus the meter type. The header is cleared
                // when its type is empty, and btnSaveMeter_Click uses an empty header to mean "no
                // such meter".
                lblMeterType1Hdr1.Text = I18NResources.GetContMappByKey("Metertype1lbl") + objMeterReading.MeterType1;
                lblMeterType1Hdr2.Text = I18NResources.GetContMappByKey("Metertype2lbl") + objMeterReading.MeterType2;
                // Only one meter is hidden: meter 1 when MeterType1 is empty, otherwise meter 2
                // when MeterType2 is empty. When both are empty only meter 1 is hidden.
                if ((objMeterReading.MeterType1.ToString() == "") || (objMeterReading.MeterType2.ToString() == ""))
                {
                    if (objMeterReading.MeterType1.ToString() == "")
                    {
                        lblMeterType1Hdr1.Text = "";
                        fldMtr1.Visible = false;
                    }
                    else
                    {
                        lblMeterType1Hdr2.Text = "";
                        fldMtr2.Visible = false;
                    }
                }
                // The last-reading boxes start disabled and empty on every refresh, including
                // after a save. Client script would be needed to enable them when a replace
                // checkbox is ticked.
                txtLastReading1.Enabled = false;
                txtLastReading1.Text = "";
                txtLastReading2.Enabled = false;
                txtLastReading2.Text = "";

                // The meter types are also cached in session, separately from the labels.
                Session["MeterType1"] = objMeterReading.MeterType1;
                Session["MeterType2"] = objMeterReading.MeterType2;

            }
            catch (CommunicationException)
            {
                // Both catch blocks show the same localized connection-failure alert, and the page
                // keeps loading with whatever meter values were already set.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
            catch (Exception)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
        }

        /// <summary>
        /// This method is used to retreive WarrantyInfo of Equipment and bind Warranty Grid
        /// </summary>
        private void BindWarrantyGrid()
        {
            try
            {
                // Fetches warranties for the unit, company, order and segment, then binds the
                // list. An exception in the call propagates to the caller.
                ServiceOpen("EquipmentService");
                warrantyinfo = proxyEquipment.GetWarrantyInfo(Authentication.CurrentUser.AccessToken, unitnumber, company, so, sos, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("EquipmentService");
                gvWarranty.DataSource = warrantyinfo.ToList<WarrantyInfo>();
                gvWarranty.DataBind();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used to bind Service History with respect to Date Interval for the Grid with user entered Data.
        /// </summary>
        private void BindServiceHistory()
        {
            try
            {
                // Deferred history load triggered by the timer. It binds the cached or freshly
                // fetched list and then, when rows exist, selects the first one and loads its
                // segment.
                BindServiceOrderHeader(objServiceOrderHeader, txtServiceOrderNum.Text, (ucEquipmentOrderStartDate.SelectedDate == null ? dtStartDate.Date : ucEquipmentOrderStartDate.SelectedDate.Value.Date), (ucEquipmentSelectDate.SelectedDate == null ? dtStartDate.Date : ucEquipmentSelectDate.SelectedDate.Value.Date));
                // The To date picker is set to date-only entry here, at the point the history tab
                // first loads.
                ucEquipmentSelectDate.DateEnable = true;
                ucEquipmentSelectDate.TimeEnable = false;
                if (gvServiceHistory.Rows.Count > 0)
                {
                    gvServiceHistory.SelectedIndex = 0;
                    string SO = ((HiddenField)gvServiceHistory.SelectedRow.FindControl("hdnSO")).Value;
                    string SOS = ((Label)gvServiceHistory.SelectedRow.FindControl("lblServiceOrderSeg")).Text;
                    BindServiceOrderSegment(SO, SOS);
                    ActivateDeactivateSegmentButton(true, true);
                    //for Non Avaliablity of ServiceOrderSegment Details(Legacy) 
                    if (((Label)gvServiceHistory.Rows[0].FindControl("lblLegacyRec")).Text.ToLower() == "yes")
                    {
                        btnSegmentText.Visible = false;
                    }
                    else
                    {
                        btnSegmentText.Visible = true;
                    }
                }
                else
                {
                    // With no history rows the segment text button is disabled.
                    ActivateDeactivateSegmentButton(false, false);
                }
            }
            catch (CommunicationException)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
            catch (Exception ex)
            {
                // Other errors show the exception message, with line breaks removed and
                // apostrophes escaped for the jAlert string.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + ex.Message.ToString().Replace("\r\n", "").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
        }

        /// <summary>
        /// This method is used to apply culture specific Header and Button controls text.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            // Runs on every request because these texts are not restored from resources on
            // postback. Most of them are plain assignments that can safely repeat.
            lblHeader.Text = I18NResources.GetContMappByKey("_EquipmentDetails_");
            tpEquipment.HeaderText = I18NResources.GetContMappByKey("_Equipment_");
            tpMeterReading.HeaderText = I18NResources.GetContMappByKey("_MeterReading_");
            tpWarranty.HeaderText = I18NResources.GetContMappByKey("_WarrantyHeader_");
            tpServiceHistory.HeaderText = I18NResources.GetContMappByKey("_ServiceHistory_");
            tpParts.HeaderText = I18NResources.GetContMappByKey("_Parts_");
            tpLabor.HeaderText = I18NResources.GetContMappByKey("_Labor_");
            tpOthers.HeaderText = I18NResources.GetContMappByKey("_Others_");
            hdnlanguage.Value = I18NResources.GetContMappByKey("Language");
            lblUnitHdr.Text = I18NResources.GetContMappByKey("_Unit_");
            lblFleetStatusHdr.Text = I18NResources.GetContMappByKey("_FleetStatus_");
            lblModelCodeHdr.Text = I18NResources.GetContMappByKey("_ModelCode_");
            lblModelYearHdr.Text = I18NResources.GetContMappByKey("_ModelYear_");
            lblSerialHdr.Text = I18NResources.GetContMappByKey("_SerialNo_");
            lblOwnerEquipmentOfficeHdr.Text = I18NResources.GetContMappByKey("_OwnerEquipmentOffice_");
            lblManufacturerHdr.Text = I18NResources.GetContMappByKey("_Manufacturer_");
            lblPhysicalStatusHdr.Text = I18NResources.GetContMappByKey("_PhysicalStatus_");
            lblEquipmentTypeHdr.Text = I18NResources.GetContMappByKey("_EquipmentType_");
            lblCurrentLocAddHdr.Text = I18NResources.GetContMappByKey("_CurrentLocationAddress_");
            lblProductHdr.Text = I18NResources.GetContMappByKey("_ProductCategory_");
            lblLastudateddateHdr.Text = I18NResources.GetContMappByKey("Lastupdatedlbl");
            // The meter type headers get default texts only on the first request. SetMeterReading
            // replaces them right after, and on postbacks their ViewState values are kept for
            // btnSaveMeter_Click to read.
            if (!IsPostBack)
            {
                lblMeterType1Hdr1.Text = I18NResources.GetContMappByKey("_MeterTypeHour_");
                lblMeterType1Hdr2.Text = I18NResources.GetContMappByKey("_MeterTypeKms_");
            }
            // Each chained assignment gives both meters the same localized header.
            lblMeterSequenceHdr2.Text = lblMeterSequenceHdr1.Text = I18NResources.GetContMappByKey("_SequenceNumber_");
            lblCurrentMeterReadingHdr2.Text = lblCurrentMeterReadingHdr1.Text = I18NResources.GetContMappByKey("_CurrentMeterReading_");
            lblmtrreplaced2.Text = lblmtrreplaced1.Text = I18NResources.GetContMappByKey("_MeterReplaced_");
            lblLastReading2.Text = lblLastReading1.Text = I18NResources.GetContMappByKey("_LastReading_");
            lblTotalMeterReadingHdr2.Text = lblTotalMeterReadingHdr1.Text = I18NResources.GetContMappByKey("_TotalMeterReading_");
            btnSaveMeter.Text = I18NResources.GetContMappByKey("_Update_");
            lblSearch.Text = I18NResources.GetContMappByKey("_Search_");
            lblDate.Text = I18NResources.GetContMappByKey("lblHDate");
            ucEquipmentOrderStartDate.DateLabelText = I18NResources.GetContMappByKey("_From_");
            ucEquipmentSelectDate.DateLabelText = I18NResources.GetContMappByKey("_To_");
            btnGo.Text = I18NResources.GetContMappByKey("_Go_");
            btnClear.Text = I18NResources.GetContMappByKey("_Clear_");
            lblServiceOrder.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_") + ":";
            lblServiceOrderSegment.Text = I18NResources.GetContMappByKey("_SegmentDetails_");
            btnSegmentText.Text = I18NResources.GetContMappByKey("_SegmentText_");
            lblCustMachNo.Text = I18NResources.GetContMappByKey("_CustomerMachineCode_");
            btnChangeUnitNo.Text = I18NResources.GetContMappByKey("_ChangeUnitNo_");
            StringBuilder sbMessage = new StringBuilder();
            // Exposes the localized "enter service order number" prompt to client script as a
            // JSMessage prototype property, with apostrophes escaped for the single-quoted string.
            sbMessage.Append("<script> JSMessage.prototype.EnterServiceOrderNo = '" + (I18NResources.GetContMappByKey("_EnterServiceOrderNo_")).Replace("'", "\\'") + "';</script>");

            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Msg", sbMessage.ToString());
        }
        /// <summary>
        /// Walks the current user's access rights and matches menu codes case-insensitively. Rights
        /// mostly only reveal or enable controls, so controls without a matching right keep their
        /// existing state.
        /// </summary>
        private void CheckRights()
        {
            try
            {
                // Rights are applied in collection order, so when two entries touch the same
                // control the later one wins. Parts grid column 5 is shown by "partsprice" but can
                // be hidden again by a later "showpricedataservicehistory" entry without View.
                foreach (var item in Authentication.AccessRights)
                {
                    if (item.MenuCode.ToLower() == "meterreading")
                    {
                        if (item.View == true)
                        {
                            tpMeterReading.Visible = true;
                        }
                        if (item.Edit == true)
                        {
                            btnSaveMeter.Visible = true;
                        }
                    }
                    // Column 5 of the parts grid holds price data, which is why it is also toggled
                    // by the price rule below.
                    if (item.MenuCode.ToLower() == "partsprice" && item.View == true)
                    {
                        gvSegmentParts.Columns[5].Visible = true;
                    }
                    if (item.MenuCode.ToLower() == "warranty" && item.View == true)
                    {
                        tpWarranty.Visible = true;
                    }
                    if (item.MenuCode.ToLower() == "servicehistory" && item.View == true)
                    {
                        tpServiceHistory.Visible = true;
                    }
                    // Enabling the replace checkboxes depends on Authorize, not View. Page_Load
                    // can disable them again afterwards for mobile view or an "Open" order.
                    if (item.MenuCode.ToLower() == "changemetersequence" && item.Authorize == true)
                    {
                        chkboxMtrReplace1.Enabled = true;
                        chkboxMtrReplace2.Enabled = true;
                    }
                    // Mobile users can see the change-unit button but it is disabled and styled as
                    // inactive.
                    if (item.MenuCode.ToLower() == "changeunitnofromequipmentdetails" && item.Authorize == true)
                    {
                        btnChangeUnitNo.Visible = true;
                        if (Authentication.CurrentUser.MobileView == true)
                        {
                            btnChangeUnitNo.Enabled = false;
                            btnChangeUnitNo.CssClass = "btnCommonStyleDisabled medium CommonHeight";
                        }
                    }
                    // This rule shows or hides the price columns both ways: history columns 9 to
                    // 11, labor column 4, others column 3 and parts column 5.
                    if (item.MenuCode.ToLower() == "showpricedataservicehistory")
                    {
                        if (item.View == true)
                        {
                            gvServiceHistory.Columns[9].Visible = true;
                            gvServiceHistory.Columns[10].Visible = true;
                            gvServiceHistory.Columns[11].Visible = true;
                            gvSegmentLabor.Columns[4].Visible = true;
                            gvSegmentOther.Columns[3].Visible = true;
                            gvSegmentParts.Columns[5].Visible = true;
                        }
                        else
                        {
                            gvServiceHistory.Columns[9].Visible = false;
                            gvServiceHistory.Columns[10].Visible = false;
                            gvServiceHistory.Columns[11].Visible = false;
                            gvSegmentLabor.Columns[4].Visible = false;
                            gvSegmentOther.Columns[3].Visible = false;
                            gvSegmentParts.Columns[5].Visible = false;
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
        /// Sets only the segment text button: its enabled state follows segementext, and the CSS
        /// class switches between the active and disabled styles.
        /// </summary>
        private void ActivateDeactivateSegmentButton(bool segementext, bool segementdetails)
        {
            try
            {
                btnSegmentText.Enabled = segementext;
                if (segementext == true)
                {
                    btnSegmentText.CssClass = "buttonStyle medium btnSegmentText";
                }
                else
                {
                    btnSegmentText.CssClass = "btnCommonStyleDisabled medium  btnSegmentTextDisabled";
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Page method called from client script with session access. It returns null when the
        /// session unit number is empty, otherwise the location fetched for the session unit number
        /// and company.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static EquipmentLocation GetEquipmentLocation()
        {

            EquipmentLocation objEquipmentInfo = null;
            // The unit number and company are the values Page_Load stored in session through the
            // company and unitnumber properties.
            if (!string.IsNullOrEmpty(HttpContext.Current.Session["unitnumber"].ToString()))
            {
                // A new page instance is created only to use its ServiceOpen, proxy and
                // ServiceClose, because a static method has no page of its own.
                EquipmentDetails objED = new EquipmentDetails();
                objED.ServiceOpen("EquipmentService");
                objEquipmentInfo = objED.proxyEquipment.GetEquipmentLocation(Authentication.CurrentUser.AccessToken, HttpContext.Current.Session["unitnumber"].ToString(), HttpContext.Current.Session["company"].ToString(), Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                objED.ServiceClose("EquipmentService");
            }
            return objEquipmentInfo;


        }

        /// <summary>
        /// Creates and opens a new instance of service if not instantiated.
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // Each call creates a new client for the named service and then opens it unless it
                // is already Opened. Matching is by substring, so a name containing both service
                // names handles both.
                if (servicesname.Contains("EquipmentService"))
                {
                    proxyEquipment = new EquipmentService.EquipmentServiceClient();
                }
                // A faulted client is closed before the Opened check.
                if (servicesname.Contains("EquipmentService") && (proxyEquipment.State == CommunicationState.Faulted))
                {
                    ServiceClose("EquipmentService");
                }
                if (servicesname.Contains("EquipmentService") && (proxyEquipment.State != CommunicationState.Opened))
                {
                    proxyEquipment.Open();
                }
                // Same create, close-if-faulted and open sequence for the settings client.
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsService.SettingsClient();
                }
                if (servicesname.Contains("SettingsService") && (proxySettings.State == CommunicationState.Faulted))
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && (proxySettings.State != CommunicationState.Opened))
                {
                    proxySettings.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to close an existing instance of service if instantiated.
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Closes each named client that exists and is not already Closed. A null or
                // already closed client is skipped.
                if (servicesname.Contains("EquipmentService") && proxyEquipment != null && proxyEquipment.State != CommunicationState.Closed)
                {
                    proxyEquipment.Close();
                }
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
        /// Method to abort an existing instance of service if instantiated.
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceAbort(string servicesname)
        {
            // Aborts the equipment client when it exists. Abort ends the channel at once instead
            // of closing it gracefully.
            try
            {
                if (servicesname.Contains("EquipmentService") && proxyEquipment != null)
                {
                    proxyEquipment.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each warranty page change refetches the warranties from the service before rebinding at
        /// the new page index.
        /// </summary>
        protected void gvWarranty_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                gvWarranty.PageIndex = e.NewPageIndex;
                BindWarrantyGrid();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

/*
 * Lets a user pick one equipment unit and map it to a service order segment, either changing its
 * unit or adding one. On first load the page localizes its labels, copies query-string values into
 * hidden fields and shows an empty equipment grid. The static web method queries the equipment
 * service for matches. A postback whose event argument contains "BindEquipmentInfo" binds the
 * single item held as JSON in hdnEquipmentInfo, selects it and enables submit, and the selected
 * index is kept in session under "EquipmentInfoIndex". Submit reads the selected row, calls the
 * service order service, and then registers a client script that either closes the window or shows
 * an alert.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Security;
using System.ServiceModel;

namespace ServiceOrder
{
    public partial class ChangeUnitNo : System.Web.UI.Page
    {
        /// <summary>
        /// Both proxies are created by ServiceOpen and released by ServiceClose or ServiceAbort.
        /// They are instance fields, so the static web method creates its own page object to reach
        /// them.
        /// </summary>
        private EquipmentService.EquipmentServiceClient proxyEquipment;
        private ServiceOrderService.ServiceOrderClient proxyServiceOrder;
        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Basic Validation.
            if (!IsPostBack)
            {
                //Localize the Text Based On Culture.
                ApplyCultureSpecificNames();

                // Loading Service Order Details.
                lblSerOrdV.Text = HttpUtility.HtmlEncode(Request.QueryString["so"] + " - " + Request.QueryString["sos"]);
                
                //set Customer
                if (Request.QueryString["customer"] != null && Request.QueryString["customer"].ToString() != string.Empty)
                {
                    // The customer value is URL-decoded. The label gets an HTML-encoded copy for
                    // display, while the hidden field keeps the decoded text as it is.
                    lblCustomerV.Text = HttpUtility.HtmlEncode(Server.UrlDecode(Request.QueryString["customer"]));
                    hdnCustomer.Value = Server.UrlDecode(Request.QueryString["customer"]);
                }

                //get user Company
                if (Request.QueryString["company"] != null && Request.QueryString["company"].ToString() != string.Empty)
                {
                    // A company in the query string takes priority; the signed-in user's company
                    // is used when it is missing or empty.
                    hdnCompany.Value = Request.QueryString["company"].ToString();
                }
                else
                {
                    hdnCompany.Value = Authentication.CurrentUser.Company;
                }
                //Saving SO and SOS value to hidden file to use it on postback.
                if (Request.QueryString["so"] != null && Request.QueryString["so"].ToString() != string.Empty)
                {
                    // Only non-empty values are copied here and below; otherwise each hidden field
                    // keeps whatever value the markup gives it.
                    hdnSO.Value = Request.QueryString["so"].ToString();
                }
                if (Request.QueryString["sos"] != null && Request.QueryString["sos"].ToString() != string.Empty)
                {
                    hdnSOS.Value = Request.QueryString["sos"].ToString();
                }
                if (Request.QueryString["customercode"] != null && Request.QueryString["customercode"].ToString() != string.Empty)
                {
                    hdnCustomerCode.Value = Request.QueryString["customercode"].ToString();
                }
                // Only the exact lower-case string "true" counts, so "True" or "1" leave
                // hdnIsAddUnit unset. ApplyCultureSpecificNames uses the same test to choose the
                // header text.
                if (Request.QueryString["IsAddUnit"] != null && Request.QueryString["IsAddUnit"].ToString() == "true")
                {
                    hdnIsAddUnit.Value = Request.QueryString["IsAddUnit"].ToString();
                }
                if (Request.QueryString["status"] != null && Request.QueryString["status"].ToString() != string.Empty)
                {
                    hdnstatus.Value = Request.QueryString["status"].ToString();
                }
                if (Request.QueryString["configCode"] != null && Request.QueryString["configCode"].ToString() != string.Empty)
                {
                    hdnConfigurationCode.Value = Request.QueryString["configCode"].ToString();
                }
                if (Request.QueryString["allowunitsmulconfigurations"] != null && Request.QueryString["allowunitsmulconfigurations"].ToString() != string.Empty)
                {
                    hdnAllowUnitsMulConfigurations.Value = Request.QueryString["allowunitsmulconfigurations"].ToString();
                    // Convert.ToBoolean accepts only "true" or "false", ignoring case and
                    // surrounding spaces, and throws FormatException for anything else. The
                    // checkbox is the inverse of the flag: "false" checks it and "true" clears it.
                    if (!Convert.ToBoolean(Request.QueryString["allowunitsmulconfigurations"].ToString()))
                    {
                        chkChangeUnitOnSOHeader.Checked = true;
                    }
                    else
                    {
                        chkChangeUnitOnSOHeader.Checked = false;
                    }

                }

                // Loading Empty Equipment Information Detail Grid.
                equipmentInfoGrid.DataSource = new string[0];
                // Binding an empty array renders the grid with no data rows until an equipment
                // item is bound.
                equipmentInfoGrid.DataBind();
            }

            /*
             * Check For PostBack events. If Arguments are not provided to __doPostback event, Exit from the method.
             * eventArgument will be used for databinding grid based on selection.
             */
            string eventArg = Request[postEventArgumentID];
            // The event argument is read on every request, including the first load, where it is
            // normally absent.
            if (eventArg != string.Empty && eventArg != null)
            {
                if (eventArg.Contains("BindEquipmentInfo"))
                {
                    // The hidden value is parsed as a JSON object and turned back into text, so an
                    // empty or malformed value throws here before deserialization.
                    String jEquipmentInfo = JObject.Parse(hdnEquipmentInfo.Value).ToString();
                    // Dates are written in ISO format and handled in local time, and date strings
                    // in the JSON are read as DateTimeOffset.
                    JsonSerializerSettings jSettings = new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.IsoDateFormat, DateTimeZoneHandling = DateTimeZoneHandling.Local, DateParseHandling = DateParseHandling.DateTimeOffset };
                    EquipmentInfo EquipmentInfo = JsonConvert.DeserializeObject<EquipmentInfo>(jEquipmentInfo, jSettings);
                    // The grid is rebound to a one-item list only when deserialization yields an
                    // object; otherwise the earlier binding stays.
                    if (EquipmentInfo != null)
                    {
                        List<EquipmentInfo> lstEquipmentInfo = new List<EquipmentInfo>();
                        lstEquipmentInfo.Add(EquipmentInfo);
                        equipmentInfoGrid.DataSource = lstEquipmentInfo;
                        equipmentInfoGrid.DataBind();
                    }
                    
                        // Selection and enabling of submit run even if no item was bound;
                        // SetGridDefaultSelection does nothing when the grid has no visible rows.
                        SetGridDefaultSelection(equipmentInfoGrid, e);
                        btnSumbit.Enabled = true;
                        // This style pairs with the disabled style that btnClear_Click restores.
                        btnSumbit.CssClass = "buttonStyle medium btnCommonStyle";
                    
                }
            }
        }


        /// <summary>
        /// Apply localized text to labels
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            // This is the same "true" test as Page_Load, so the header and hdnIsAddUnit always
            // agree.
            if (Request.QueryString["IsAddUnit"] != null && Request.QueryString["IsAddUnit"].ToString() == "true")
            {
                lblHeader.Text = I18NResources.GetContMappByKey("_AddUnitNo_");
            }
            else
            {
                lblHeader.Text = I18NResources.GetContMappByKey("_ChangeUnitNo_");
            }
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSerOrdK.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            // A colon is appended after the localized word, unlike the other labels.
            lblCustomerK.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            lblChangeUnitOnSOHeader.Text = I18NResources.GetContMappByKey("_ChangeUnitNoSOHeader_");
            lblEquipment.Text = I18NResources.GetContMappByKey("_Equipment_");            
            btnAdvanceSearch.Text = I18NResources.GetContMappByKey("_AdvanceSearch_");
            btnSumbit.Text = I18NResources.GetContMappByKey("_lblMapUnitToSO_");
            // The placeholder is set as a raw HTML attribute because the text box exposes it only
            // through Attributes.
            txtEquipment.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_EquipmentPlaceHldr_"));
            btnClear.Text= I18NResources.GetContMappByKey("_Clear_");
        }


        /// <summary>
        /// Get Equipment Based on Input Text
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="customer"></param>
        /// <returns></returns>
        [System.Web.Services.WebMethod]
        public static EquipmentInfo[] GetCustomerEquipmentDetails(string company, string searchText, string customer)
        {
            EquipmentInfo[] equipmentInfoDetails = null;
            try
            {
                // A new page object serves only as a holder for the proxy fields, since a static
                // method has no page instance. The access token, employee number and data language
                // come from the current user, and the literal arguments are passed to the service
                // as they are.
                ChangeUnitNo obj = new ChangeUnitNo();
                obj.ServiceOpen("EquipmentService");
                equipmentInfoDetails = obj.proxyEquipment.GetEquipments(Authentication.CurrentUser.AccessToken, company, searchText, customer, Authentication.CurrentUser.EmployeeNo, 10, "", "", "", 0, 0, "", Authentication.CurrentUser.ERPDataLang);
                obj.ServiceClose("EquipmentService");
            }
            catch (Exception)
            {
                // On failure the exception propagates and ServiceClose is skipped, so the proxy is
                // not closed by this method.
                throw;
            }
            // Whatever array the service returns is passed back to the caller unchanged.
            return equipmentInfoDetails;
        }

        /// <summary>
        /// Open Service Proxy for Usage.
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // For each matching name, a new client is created, closed if it is faulted, and
                // opened unless it is already open. Names are matched with Contains, so one string
                // naming both services handles both.
                if (servicesname.Contains("EquipmentService"))
                {
                    proxyEquipment = new EquipmentService.EquipmentServiceClient();
                }
                if (servicesname.Contains("EquipmentService") && proxyEquipment.State == CommunicationState.Faulted)
                {
                    ServiceClose("EquipmentService");
                }
                if (servicesname.Contains("EquipmentService") && proxyEquipment.State != CommunicationState.Opened)
                {
                    proxyEquipment.Open();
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
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Close Service Proxy
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Clients that were never created (null) or are already Closed are skipped, so
                // calling this twice is harmless.
                if (servicesname.Contains("EquipmentService") && proxyEquipment != null && proxyEquipment.State != CommunicationState.Closed)
                {
                    proxyEquipment.Close();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Abort Service Proxy
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Abort tears the channel down at once without a graceful close, so the failure
                // path in btnSubmit_Click uses it instead of Close.
                if (servicesname.Contains("EquipmentService") && proxyEquipment != null)
                {
                    if (proxyEquipment == null)
                    {
                        proxyEquipment = new EquipmentService.EquipmentServiceClient();
                    }
                    proxyEquipment.Abort();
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
        /// To Set Grid Default Selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetGridDefaultSelection(object sender, EventArgs e)
        {
            try
            {
                // The sender must be a GridView, and its first row must be visible before any
                // selection is made.
                if (((GridView)sender).Rows.Count > 0 && ((GridView)sender).Rows[0].Visible == true)
                {
                    // Focus First Row for Keyboard Navigation.
                    if (equipmentInfoGrid.SelectedIndex < 0)
                    {
                        // The first row is selected only when nothing is selected yet; an existing
                        // selection is kept.
                        equipmentInfoGrid.SelectedIndex = 0;
                    }
                    if (equipmentInfoGrid.Rows.Count > 0)
                    {
                        // The handler is called directly because setting SelectedIndex in code
                        // does not raise SelectedIndexChanged, and the session value would
                        // otherwise not be stored.
                        EquipmentInfoGrid_SelectedIndexChanged(sender, e);
                    }                    
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Equipment Grid Based Index With Values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void EquipmentInfoGrid_SelectedIndexChanged(object sender, EventArgs e)
        {   // Store Selected Value To Use In Next Page Load.
            // btnSubmit_Click unboxes this value with an (int) cast, so it must be stored before
            // submit. A missing key throws there and falls into its error alert.
            Session["EquipmentInfoIndex"] = equipmentInfoGrid.SelectedIndex;
        }

        /// <summary>
        /// Equipment Grid Based Index With Values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EquipmentInfoGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Clicking a data row posts back the grid's built-in select command, for
                    // example "Select$0" for the first row. This updates SelectedIndex and raises
                    // SelectedIndexChanged, which stores the index in session.
                    e.Row.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(equipmentInfoGrid, "Select$" + e.Row.RowIndex);
                }
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    // The header labels are localized each time the grid binds, because header
                    // rows are recreated on every DataBind.
                    ApplyEquipmentInfoGridHeaders(e);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To bind Equipment Grid Headers from Localization Cards.
        /// </summary>
        /// <param name="e"></param>
        private void ApplyEquipmentInfoGridHeaders(GridViewRowEventArgs e)
        {
            // Each header label must exist in the header template; a missing one gives null from
            // the as cast and throws.
            int iCultureId = Authentication.CurrentUser.CultureID;
            (e.Row.FindControl("lblUnitNoHdr") as Label).Text = I18NResources.GetContMappByKey("_UnitNum_");
            (e.Row.FindControl("lblEquipmentTypeHdr") as Label).Text = I18NResources.GetContMappByKey("_EquipmentType_");
            (e.Row.FindControl("lblModelCodeHdr") as Label).Text = I18NResources.GetContMappByKey("_Model_");
            (e.Row.FindControl("lblSerialNoHdr") as Label).Text = I18NResources.GetContMappByKey("_lblSerialNo_");
            (e.Row.FindControl("lblManufacturerHdr") as Label).Text = I18NResources.GetContMappByKey("_Manufacturer_");
            (e.Row.FindControl("lblCustMCCodeHdr") as Label).Text = I18NResources.GetContMappByKey("_CustomerMachineCode_");
            (e.Row.FindControl("lblPhysicalStatusHdr") as Label).Text = I18NResources.GetContMappByKey("_PhysicalStatus_");
        }
        /// <summary>
        /// Submit Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // This string is set to "yes" or "no" from the header checkbox before the service
            // call.
            string strAllowUnitsMulConfigurations = string.Empty;
            // variable declaration
            string strSOS = string.Empty;
            string strCustMCCode;
            string strConfigurationCode;
            string strEquipmentNo;
            string strSerialNo;
            string successMsg = string.Empty;
            string headingMsg = string.Empty;
            string modelCode = string.Empty;

            try
            {
                // variables.
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder objSODetails = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder ordInfo = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                // Fetching values from hidden control which are assigned from query string.
                strSOS = hdnSO.Value; ;
                // The order and segment values are read from the hidden fields that Page_Load
                // filled on first load.
                strConfigurationCode = hdnSOS.Value;
                Convert.ToString(equipmentInfoGrid.DataKeys[(int)Session["EquipmentInfoIndex"]].Values["ServiceOrderNo"]);
                // SelectedRow is null when no row is selected, so these lookups throw and the
                // catch block shows the exception message in an alert.
                strCustMCCode = (equipmentInfoGrid.SelectedRow.FindControl("lblCustMCCode") as Label).Text;
                strEquipmentNo = (equipmentInfoGrid.SelectedRow.FindControl("lblUnitNo") as Label).Text;
                modelCode = (equipmentInfoGrid.SelectedRow.FindControl("hdnModelCode") as HiddenField).Value;
                strSerialNo = (equipmentInfoGrid.SelectedRow.FindControl("lblSerialNo") as Label).Text;
                // For example, a page opened with allowunitsmulconfigurations=false starts with
                // the box checked, so "yes" is sent unless the user clears it.
                if (chkChangeUnitOnSOHeader.Checked)
                {
                    strAllowUnitsMulConfigurations = "yes";
                }
                else
                {
                    strAllowUnitsMulConfigurations = "no";
                }
                // The proxy is opened just before the call and is not reused across requests.
                ServiceOpen("ServiceOrderService");
                // The success message and window close happen only when the service returns true;
                // a false result closes the proxy and shows no message.
                if (proxyServiceOrder.ChangeServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, Convert.ToString(Authentication.CurrentUser.CultureID), strAllowUnitsMulConfigurations, strSOS, strConfigurationCode, strCustMCCode, strEquipmentNo, modelCode, strSerialNo, Authentication.CurrentUser))
                {
                    headingMsg = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    successMsg = string.Format(I18NResources.GetContMappByKey("_ChangeUnitSuccessMsg_"), strEquipmentNo);
                    // Each value passed to the client closeWindow function is
                    // JavaScript-string-encoded so quotes cannot break the literal, and line
                    // breaks are removed from the message first. The last argument, false, means
                    // the script tags are written inline here.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + Authentication.CurrentUser.Company + "','" + HttpUtility.JavaScriptStringEncode(strEquipmentNo) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"]) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"]) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"]) + "','" + HttpUtility.JavaScriptStringEncode(successMsg.Replace("\r\n", "")) + "','" + headingMsg + "');</script>", false);
                }
                // The proxy is closed only on normal completion; any exception reaches the catch
                // block, which aborts it instead.
                ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                // The proxy is aborted before any message is shown, so each failure branch below
                // leaves no open channel.
                ServiceAbort("ServiceOrderService");
                // The branch is chosen by text in the exception message: connection failures show
                // a localized ERP-connection alert, an authorization failure goes to the login
                // page, and anything else shows the raw message.
                if (ex.Message.Contains("GenericBDEError") || ex.Message.Contains("NORESPONSERECEIVED") || ex.Message.Contains("Failure"))
                {
                    // Passing true makes ScriptManager add the script tags itself, unlike the
                    // other branches, which include their own.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "failureAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "' , '" + I18NResources.GetContMappByKey("_Warning_") + "');", true);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string loginPath = FormsAuthentication.LoginUrl;
                    // Passing true ends the response immediately after setting the redirect.
                    Response.Redirect(loginPath, true);
                }
                else
                {
                    // The exception message is JavaScript-string-encoded so it can sit inside the
                    // quoted alert argument.
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }
            }
        }

        /// <summary>
        /// Display Advanced Search Model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdvanceSearch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clear Search Fileds
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing resets the search text, binds an empty grid and disables submit with
                // the style that Page_Load replaces.
                txtEquipment.Value = "";
                equipmentInfoGrid.DataSource = new string[0];
                equipmentInfoGrid.DataBind();
                btnSumbit.Enabled = false;
                btnSumbit.CssClass = "buttonStyleDisable medium btnCommonStyleDisabled";
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}

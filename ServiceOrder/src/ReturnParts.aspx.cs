/*
 * Runs the pop-up page that returns a part delivered on a service order segment, either to stock
 * alone or to stock with a return receipt. Page_Load checks access rights, localizes the text,
 * fills the labels from the query string and, on the first request only, loads the warehouse list
 * and preset quantity. The button handler checks the warehouse and quantity, calls the part
 * service through ReturnPartsDetails, builds a message from the key/value pairs it gets back, and
 * hands everything to the client-side closeWindow function. Each service call is bracketed by
 * ServiceOpen and ServiceClose, which share the proxy fields.
 */
using System;
using ServiceOrder.ServiceOrderService;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Linq;
using ServiceOrder.SettingsService;
using System.Text;
using ServiceOrder.PartService;
using pribeVik.CommonComponents.DataContracts;

namespace ServiceOrder
{
    public partial class ReturnParts : System.Web.UI.Page
    {
        #region Class Level Variables

        /// <summary>
        /// Replaced with a new client by every ServiceOpen call that names PartService, so it only
        /// holds a usable proxy between that call and the matching ServiceClose.
        /// </summary>
        private PartServiceClient proxyPartService;
        public Dictionary<string, pribeVik.ServiceTechManager.DataContracts.Part> ReplacementPart;
        SettingsClient proxySettings;
        ServiceOrderClient proxyServiceOrder;
        /// <summary>
        /// Kept in session state under the key "Warehouses", so the list fetched on the first
        /// request survives postbacks; the getter returns null until FillWarehouses has stored it.
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[] allWarehouses
        {
            get
            {
                if (Session["Warehouses"] == null)
                {
                    return null;
                }
                return (pribeVik.ServiceTechManager.DataContracts.InventoryByWarehouse[])Session["Warehouses"];
            }
            set
            {
                Session["Warehouses"] = value;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// On Page Load, load all Controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before anything else so that the warehouse dropdown is already disabled, if
                // it must be, before it is filled and preselected.
                CheckRights();
                ApplyCultureSpecificNames();
                // The segment, part and customer labels are set only when so, sos and partcode are
                // all present; every value is HTML-encoded because it comes straight from the URL.
                if (Request.QueryString["so"] != null && Request.QueryString["sos"] != null && Request.QueryString["partcode"] != null)
                {
                    lblSOSegment.Text = HttpUtility.HtmlEncode(Request.QueryString["so"].ToString() + " - " + Request.QueryString["sos"].ToString());
                    lblPartCode.Text = HttpUtility.HtmlEncode(Convert.ToString(Request.QueryString["partcode"]));
                    lblDescription.Text = HttpUtility.HtmlEncode(Convert.ToString(Request.QueryString["partdesc"]));
                    lblCustomerName.Text = HttpUtility.HtmlEncode(Convert.ToString(Request.QueryString["customer"]) + " - " + Convert.ToString(Request.QueryString["customercode"]));
                }
                if (Request.QueryString["deliveredqty"] != null)
                {
                    lblDeliveredQty.Text = HttpUtility.HtmlEncode(Convert.ToString(Request.QueryString["deliveredqty"]));
                }
                // Warehouses, the preselected warehouse and the quantities load only on the first
                // request, so a postback keeps what the user changed in the form.
                if (!this.IsPostBack)
                {

                    FillWarehouses();
                    // The warehouse passed in the query is preselected, so the part goes back to
                    // it unless the user picks another.
                    ddlWarehouse.SelectedValue = Convert.ToString(Request.QueryString["warehouse"]);
                    txtQuantity.Text = Convert.ToString(Request.QueryString["qty"]);
                    // The query's qty is both the default return quantity and the upper limit that
                    // btnSaveClose_Click checks against.
                    lblMaxReturnQty.Text = HttpUtility.HtmlEncode(Convert.ToString(Request.QueryString["qty"]));
                }
                // This code only ever turns the return-and-receipt button on, and only when a
                // "partreturnreceipt" right exists and is authorized; the menu code is compared in
                // lower case.
                if (pribeVik.UserAuthentication.Authentication.AccessRights != null &&
                  pribeVik.UserAuthentication.Authentication.AccessRights.Count > 0)
                {
                    pribeVik.OrganisationManager.DataContracts.AccessRights AccRight =
                      pribeVik.UserAuthentication.Authentication.AccessRights.Where(c => c.MenuCode.ToLower() == "partreturnreceipt").FirstOrDefault();
                    if (AccRight != null && AccRight.Authorize)
                        btnSaveConfirmReceipt.Visible = true;
                }
                // For culture IDs 2, 4 and 5 the header cells' inline style is cleared and a fixed
                // percentage width is set; every other culture keeps the layout from the markup.
                if (pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID == 2)
                { tdPartCodeHeader.Style.Value = ""; tdPartCodeHeader.Width = "13%"; tdDescriptionHeader.Style.Value = ""; tdDescriptionHeader.Width = "19%"; }
                else if (pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID == 4)
                {
                    tdPartCodeHeader.Style.Value = ""; tdPartCodeHeader.Width = "10%";
                }
                else if (pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID == 5)
                {
                    tdPartCodeHeader.Style.Value = ""; tdPartCodeHeader.Width = "12%";
                }
                
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Disables the warehouse dropdown when the user has a "partrettodiffwrhs" right that is
        /// not authorized. With no such entry at all the dropdown stays enabled.
        /// </summary>
        private void CheckRights()
        {
            try
            {
                foreach (pribeVik.OrganisationManager.DataContracts.AccessRights ar in pribeVik.UserAuthentication.Authentication.AccessRights)
                {
                    #region Return in Different Warehouse
                    if (ar.MenuCode.ToLower() == "partrettodiffwrhs")
                    {
                        if (!ar.Authorize)
                        {
                            ddlWarehouse.Enabled = false;
                        }
                    }
                    #endregion
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method is used to Localize everything on the page.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("lblPartsReturn");
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSOSegmentHeader.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            lblCustomerNameHeader.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            lblPartCodeHeader.Text = I18NResources.GetContMappByKey("_AddCode_");
            lblDescriptionHeader.Text = I18NResources.GetContMappByKey("_Description_");
            lblQuantity.Text = I18NResources.GetContMappByKey("_Quantity_");
            lblWarehouse.Text = I18NResources.GetContMappByKey("_Warehouse_");
            btnSaveClose.Text = I18NResources.GetContMappByKey("_Return_");
            btnSaveConfirmReceipt.Text = I18NResources.GetContMappByKey("_ReturnNReceipt_"); //"Return & Receipt";
            lblMaxReturnQtyHeader.Text = I18NResources.GetContMappByKey("_MaxRetQty_");
            lblDeliveredQtyHeader.Text = I18NResources.GetContMappByKey("_Delivered_");
            lblPartDetails.Text = I18NResources.GetContMappByKey("_PartDetails_");

            // Builds one startup script that puts the localized validation texts on
            // JSMessage.prototype, where client-side checks can read them.
            StringBuilder script = new StringBuilder();
            // Apostrophes are escaped, and line breaks are removed from the part message, because
            // either one would end the single-quoted JavaScript literal early.
            script.Append("<script> JSMessage.prototype.InvalidQtyMsg = '" + I18NResources.GetContMappByKey("_InvalidQtyMsg_").Replace("'", "\\'") + "';"); //"Quantity cannot be blank or zero.";
            script.Append("JSMessage.prototype.InvalidQtyHdr = '" + I18NResources.GetContMappByKey("_InvalidQtyHdr_") + "';"); //"Invalid Quantity";
            script.Append("JSMessage.prototype.InvalidPartMsg = '" + I18NResources.GetContMappByKey("_InvalidPartMsg_").Replace("\r\n", "").Replace("'", "\\'") + "';"); //"Part Code, Quantity and Warehouse cannot be blank.";
            script.Append("JSMessage.prototype.InvalidPartHdr = '" + I18NResources.GetContMappByKey("_InvalidPartHdr_") + "';</script>"); //"Invalid Search Criteria";
            ClientScript.RegisterStartupScript(this.GetType(), "Msg", script.ToString());
        }

        /// <summary>
        /// Return the part to the selected warehouse
        /// </summary>
        private KeyValuePair[] ReturnPartsDetails(bool IsCreateReturnReceipt)
        {
            string strWarehouse = string.Empty;
            // The four-element array is only a default; the service result replaces it.
            KeyValuePair[] kpair = new KeyValuePair[4];
            try
            {
                int selectedIndex = ddlWarehouse.SelectedIndex;

                string selectedWareHouse = ddlWarehouse.SelectedValue;

                ServiceOpen("PartService");

                // A warehouse value of "-1", the placeholder entry, is sent as an empty string.
                // The quantity is parsed as a decimal here, but the click handler has already
                // checked it as a whole number. The boolean tells the service whether to create a
                // return receipt as well.
                kpair = proxyPartService.ReturnParts(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                pribeVik.UserAuthentication.Authentication.CurrentUser.Company, Request.QueryString["so"].ToString(),
                Request.QueryString["sos"].ToString(), Convert.ToDecimal(txtQuantity.Text),
                ddlWarehouse.SelectedValue == "-1" ? "" : ddlWarehouse.SelectedValue.ToString().Trim(),
                pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, Request.QueryString["lineno"].ToString(),IsCreateReturnReceipt);
                
                ServiceClose("PartService");

            }
            catch
            {
                throw;
            }
            return kpair;
        }
        /// <summary>
        /// Asks the service order service to create a part receipt for the segment named by so and
        /// sos, and returns its key/value result; it uses its own proxy, opened as
        /// "PartsReceiptService".
        /// </summary>
        private KeyValuePair[] ReceiptPartsDetails()
        {
            string strWarehouse = string.Empty;
            string strWarehouseBin = string.Empty;
            KeyValuePair[] kpair = new KeyValuePair[4];
            try
            {
                ServiceOpen("PartsReceiptService");

                kpair = proxyServiceOrder.CreatePartReceipt(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                pribeVik.UserAuthentication.Authentication.CurrentUser.Company, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, Request.QueryString["so"].ToString(),
                Request.QueryString["sos"].ToString());
                
                ServiceClose("PartsReceiptService");

            }
            catch
            {
                throw;
            }
            return kpair;
        }
        /// <summary>
        /// Fetches every warehouse for the user's company, employee and data language, caches it in
        /// session, and binds it to the dropdown with WarehouseCode as the value and
        /// WarehouseDescription as the text.
        /// </summary>
        private void FillWarehouses()
        {
            try
            {
                ServiceOpen("PartService");

                allWarehouses = proxyPartService.GetAllWarehouse(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                    pribeVik.UserAuthentication.Authentication.CurrentUser.Company, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo,
                    pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang);
                ServiceClose("PartService");

                ddlWarehouse.Items.Clear();
                // The placeholder carries the value "-1", which btnSaveClose_Click and
                // ReturnPartsDetails treat as no warehouse chosen.
                ddlWarehouse.Items.Add(new System.Web.UI.WebControls.ListItem(I18NResources.GetContMappByKey("_Select_"), "-1")); //Select
                ddlWarehouse.DataSource = allWarehouses;
                ddlWarehouse.DataValueField = "WarehouseCode";
                ddlWarehouse.DataTextField = "WarehouseDescription";
                ddlWarehouse.DataBind();

                // Clears any selection left by binding; Page_Load then picks the warehouse from
                // the query.
                ddlWarehouse.SelectedIndex = -1;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Open the specified service.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // Service names are matched by substring, so one call can open several proxies if
                // the name contains more than one of them. Each matching branch makes a new
                // client, closes it if it is faulted, and opens it if it is not yet open.
                if (servicesname.Contains("PartService"))
                {
                    proxyPartService = new PartServiceClient();
                }
                if (servicesname.Contains("PartService") && proxyPartService.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("PartService");
                }
                if (servicesname.Contains("PartService") && proxyPartService.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyPartService.Open();
                }

                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsClient();
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxySettings.Open();
                }
                if (servicesname.Contains("PartsReceiptService"))
                {
                    proxyServiceOrder = new ServiceOrder.ServiceOrderService.ServiceOrderClient();
                }
                if (servicesname.Contains("PartsReceiptService") && proxyServiceOrder.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("PartsReceiptService");
                }
                if (servicesname.Contains("PartsReceiptService") && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Opened)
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
        /// Close the specified service.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            // Closes each named proxy that exists and is not already closed, so calling it twice,
            // or for a service that was never opened, does nothing.
            try
            {
                if (servicesname.Contains("PartService") && proxyPartService != null && proxyPartService.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyPartService.Close();
                }
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
                if (servicesname.Contains("PartsReceiptService") && proxyServiceOrder != null && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Closed)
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
        /// Close the specified service in case of Exception.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            // Aborts rather than closes, which ends a proxy at once even when it is faulted and
            // Close would throw.
            try
            {
                if (servicesname.Contains("PartService") && proxyPartService != null)
                {
                    proxyPartService.Abort();
                }
                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    proxySettings.Abort();
                }
            }
            catch
            {
                throw;
            }
        }


        #endregion

        /// <summary>
        /// Validates the form and returns the part. The outcome is always reported through
        /// closeWindow unless an exception occurs, in which case a jAlert message or a redirect to
        /// the login page is used instead.
        /// </summary>
        protected void btnSaveClose_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            string strHeader = string.Empty;
            string strMaxQty = Convert.ToString(Request.QueryString["qty"]);
            KeyValuePair[] kp_Return = new KeyValuePair[4];
            try
            {
                // The clicked button's CommandArgument, read as a boolean, decides whether a
                // return receipt is requested too, so one handler can serve both buttons.
                System.Web.UI.WebControls.Button b1 = (System.Web.UI.WebControls.Button)sender;

                // The checks run in order and stop at the first one that fails. With qty=5, an
                // entry of 7 fails the third check, 0 fails the second, and 5 goes to the service.
                // Text that is not a whole number, such as "2.5", throws in Convert.ToInt32 and
                // ends in the generic alert in the catch block.
                if (ddlWarehouse.SelectedValue == "-1" || ddlWarehouse.SelectedValue == "")
                {
                    strHeader = I18NResources.GetContMappByKey("_Warning_"); //"Warning";
                    strMsg = I18NResources.GetContMappByKey("WareHouseValidateinReturnPart"); //"Please select Warehouse.";
                }
                else if (Convert.ToInt32(txtQuantity.Text) <= 0)
                {
                    strHeader = I18NResources.GetContMappByKey("_Warning_"); //"Warning";
                    strMsg = I18NResources.GetContMappByKey("_PartReturnZeroQtyMsg_");
                }
                else if (Convert.ToInt32(txtQuantity.Text) > Convert.ToInt32(strMaxQty))
                {
                    strHeader = I18NResources.GetContMappByKey("_Warning_"); //"Warning";
                    strMsg = I18NResources.GetContMappByKey("_PartReturnQtyMsg_"); //"/Return Quantity is greater than Maximum Return Quantity.";
                }
                else
                {
                    kp_Return = ReturnPartsDetails(Convert.ToBoolean(b1.CommandArgument));

                    // A null or empty result, or one that contains a null pair, leaves the message
                    // empty, so closeWindow gets only the default Warning header.
                    if (kp_Return != null && kp_Return.Count() > 0)
                    {
                        bool errNull = kp_Return.Any(s => s == null);
                        if (!errNull)
                        {
                            // The keys are matched exactly as the service spells them, including
                            // "Staus". A missing key makes FirstOrDefault return null, and reading
                            // .Value then throws, so the user sees the generic alert.
                            string strReturnStatus = kp_Return.Where(a => a.Key.Equals("PartReturnStaus")).FirstOrDefault().Value;
                            string strReturnMsg = kp_Return.Where(a => a.Key.Equals("PartReturnMsg")).FirstOrDefault().Value;
                            string strReceiptStatus = kp_Return.Where(a => a.Key.Equals("PartReceiptStaus")).FirstOrDefault().Value;
                            string strReceiptMsg = kp_Return.Where(a => a.Key.Equals("PartReceiptMsg")).FirstOrDefault().Value;
                            // When the return succeeds, the receipt outcome is added after a
                            // <br/>. A receipt error turns the header into Warning but keeps the
                            // return success text first. Any status other than "Success" or
                            // "Error" adds nothing.
                            if (strReturnStatus == "Success")
                            {
                                strHeader = I18NResources.GetContMappByKey("_Hdr_Succ_"); //"Success";
                                strMsg = I18NResources.GetContMappByKey("_PartReturnSuccessMsg_");
                                if (strReceiptStatus == "Success")
                                {
                                    strMsg = strMsg + "<br/>" + I18NResources.GetContMappByKey("_PartReceiptSuccessMsg_");
                                }
                                else if (strReceiptStatus == "Error")
                                {
                                    strHeader = I18NResources.GetContMappByKey("_Warning_"); //"Warning";
                                    strMsg = strMsg + "<br/>" + strReceiptMsg;
                                }
                            }
                            else if (strReturnStatus == "Error")
                            {
                                strHeader = I18NResources.GetContMappByKey("_Warning_"); //"Warning";
                                strMsg = strReturnMsg;
                            }

                        }
                    }
                }
                // Falls back to the Warning header for every path that set no header, such as an
                // empty service result.
                if (string.IsNullOrEmpty(strHeader))
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                // Passes the order, segment, company, customer, currency, status, message and
                // header to closeWindow on the client, each JavaScript-string-encoded; line breaks
                // are removed from the message first.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Convert.ToString(pribeVik.UserAuthentication.Authentication.CurrentUser.Company)) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(strMsg.Replace("\r\n", "")) + "','" + HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
            }
            catch (Exception ex)
            {
                // The exception message text decides the response: a "GenericBDEError" shows the
                // localized ERP connection failure, and anything other than an authorization
                // failure shows the raw message.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // An authorization failure sends the user to the forms-authentication login
                    // page and ends the response.
                    string loInUrl = System.Web.Security.FormsAuthentication.LoginUrl;
                    Response.Redirect(loInUrl, true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
            }
        }
    }
}

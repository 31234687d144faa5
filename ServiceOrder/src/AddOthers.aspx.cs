/*
 * Lets a user add an "other" cost line to a service order segment, which the query string values
 * so and sos identify. Page_Load fills labels and hidden fields from the query string and
 * localized texts. Each save button first checks that neither quantity text holds more than one
 * dot. AddOtherLineToSegment then saves the line only if the typed cost component exactly matches
 * one returned by the autosuggest service call. Every outcome is reported by registering a client
 * script call to closeWindow or saveNew, built from JavaScript-encoded query values and a
 * localized message.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using System;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Web.UI;

namespace ServiceOrder
{
    public partial class AddOthers : System.Web.UI.Page
    {
        /// <summary>
        /// Stays null until ServiceOpen assigns a new client; each use pairs ServiceOpen with
        /// ServiceClose on the same instance's field.
        /// </summary>
        OthersService.OthersServiceClient proxyOthersService
            = null;

        #region UI events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs first on every request, postbacks included, so localized labels and messages
            // are set before the query-string values are applied.
            ApplyCultureSpecificNames();
            if (Request.QueryString["so"] != null
                && Request.QueryString["sos"] != null)
            {
                // Label.Text is rendered as raw HTML, so the query values are HTML-encoded before
                // display; the label is filled only when both so and sos are present.
                lblSOSegment.Text = HttpUtility.HtmlEncode(Request.QueryString["so"].ToString() + " - " + Request.QueryString["sos"].ToString());
            }

            if (Request.QueryString["customer"] != null)
            {
                lblCustomerName.Text = HttpUtility.HtmlEncode(Request.QueryString["customer"].ToString());
            }

            if (Request.QueryString["customercode"] != null)
            {
                hdnBusinessPartner.Value = Request.QueryString["customercode"].ToString();
            }

            if (Request.QueryString["customercurrency"] != null)
            {
                hdnBusinessPartnerCurr.Value = Request.QueryString["customercurrency"].ToString();
            }
            // Focus is set only on the first load so that postbacks do not move the cursor back to
            // the cost component box.
            if (!IsPostBack)
            {
                txtCostComponent.Focus();
            }

            // Like the checks above, this line treats so, sos and customer as optional; a missing
            // value becomes empty text. The values are concatenated without
            // encoding.
            hdnQueryString.Value= "?so=" + Convert.ToString(Request.QueryString["so"]) + "&sos=" + Convert.ToString(Request.QueryString["sos"]) + "&company=" + Authentication.CurrentUser.Company + "&customer=" + Convert.ToString(Request.QueryString["customer"]);
          
        }

        protected void imgClose_Click(object sender, EventArgs e)
        {
            // The script is registered through ScriptManager so that it runs after the partial
            // postback of the update panel; each argument except the company is JavaScript-encoded
            // by QueryStringForScript.
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>imgcloseWindow('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + QueryStringForScript("status") + "','" + QueryStringForScript("status") + "' );</script>", false);

        }

        protected void btnSaveClose_Click(object sender, EventArgs e)
        {
            // Set to the localized header text of the outcome and passed to closeWindow as its
            // last argument.
            string message = string.Empty;
            try
            {
                // Counts dots by splitting: "1.2.3" splits into 3 parts, giving 2 dots and a
                // rejection, while "12.5" gives 1 and an empty box gives 0.
                int dotCountActual = txtActualQuantity.Text.Split('.').Length - 1;
                int dotCountEst = txtEstQuantity.Text.Split('.').Length - 1;

                // The estimated quantity is checked first, so when both texts are invalid only the
                // estimated-quantity message is shown.
                if (dotCountEst > 1 )
                {
                    message = I18NResources.GetContMappByKey("_Warning_");
                    // Each message has line breaks removed and single quotes escaped as \' so it
                    // fits inside a single-quoted JavaScript literal.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>closeWindow('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + QueryStringForScript("status") + "','" + I18NResources.GetContMappByKey("_InvalidEstimatedQuantity").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
                    return;
                }

                if (dotCountActual > 1)
                {
                    message = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>closeWindow('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + QueryStringForScript("status") + "','" + I18NResources.GetContMappByKey("_InvalidActualQuantity").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
                    return;
                }

                // -1 means either that no exact cost component match was found or that
                // SaveOtherlines itself returned -1; both cases show the invalid cost component
                // message.
                if (AddOtherLineToSegment() != -1)
                {
                    message = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>closeWindow('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + QueryStringForScript("status") + "','" + I18NResources.GetContMappByKey("_OtherLineSavedSuccessfully").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
                }
                else
                {
                    message = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>closeWindow('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + QueryStringForScript("status") + "','" + I18NResources.GetContMappByKey("_InvalidCostComponent").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
                }
            }
            catch (CommunicationException)
            {
                message = I18NResources.GetContMappByKey("_Warning_");
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>closeWindow('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + QueryStringForScript("status") + "','" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);

            }
            catch (Exception)
            {
                throw;

            }
        }


        /// <summary>
        /// Follows the same checks and save path as btnSaveClose_Click but reports through the
        /// client function saveNew, which takes no status argument.
        /// </summary>
        protected void btnSaveNew_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            try
            {
                int dotCountActual = txtActualQuantity.Text.Split('.').Length - 1;
                int dotCountEst = txtEstQuantity.Text.Split('.').Length - 1;
                // As in the save-and-close handler, the estimated quantity is checked before the
                // actual quantity and each failure stops the save.
                if (dotCountEst > 1)
                {
                    message = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>saveNew('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + I18NResources.GetContMappByKey("_InvalidEstimatedQuantity").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
                    return;
                }

                if (dotCountActual > 1)
                {
                    message = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>saveNew('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + I18NResources.GetContMappByKey("_InvalidActualQuantity").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
                    return;
                }

                if (AddOtherLineToSegment() != -1)
                {
                    message = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>saveNew('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + I18NResources.GetContMappByKey("_OtherLineSavedSuccessfully").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
                }
                else
                {
                    message = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>saveNew('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + I18NResources.GetContMappByKey("_InvalidCostComponent").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
                }
            }
            catch (CommunicationException)
            {
                // A communication failure with the service is reported through saveNew with the
                // connection-failed text.
                message = I18NResources.GetContMappByKey("_Warning_");
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>saveNew('" + QueryStringForScript("so") + "','" + QueryStringForScript("sos") + "','" + Authentication.CurrentUser.Company + "','" + QueryStringForScript("customer") + "','" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg").Replace("\r\n", "").Replace("'", @"\'") + "','" + message + "');</script>", false);
            }
            catch (Exception)
            {
                throw;

            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Applies the culture specific texts to the page controls and client messages.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {

            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblCustomerNameHeader.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            lblCostComponent.Text = I18NResources.GetContMappByKey("_CostComponent_");
            lblDescription.Text = I18NResources.GetContMappByKey("lblHDesc");
            lblEstQuantity.Text = I18NResources.GetContMappByKey("_EstimatedQuantitylbl_");
            lblActualQuantity.Text = I18NResources.GetContMappByKey("_ActualQuantity_");
            lblSOSegmentHeader.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            btnSaveNew.Text = I18NResources.GetContMappByKey("_SaveAndNew_");
            btnSaveClose.Text = I18NResources.GetContMappByKey("_SaveAndClose_");
            lblHeader.Text = I18NResources.GetContMappByKey("_Addotherslbl_");
            hdnactmsg.Value = I18NResources.GetContMappByKey("EntervalidActQty");
            hdnestmsg.Value = I18NResources.GetContMappByKey("EntervalidEstQty");
            hdnalert.Value = I18NResources.GetContMappByKey("AlertHdr");

            // Sets the invalid-quantity message and header on the client-side JSMessage prototype,
            // registered once under the key "Msg".
            StringBuilder js = new StringBuilder();
            js.Append("<script> JSMessage.prototype.InvalidQtyMsg = '" + I18NResources.GetContMappByKey("_InvalidQtyMsg_").Replace("'", @"\'") + "';");
            js.Append("JSMessage.prototype.InvalidQtyHdr = '" + I18NResources.GetContMappByKey("_InvalidQtyHdr_") + "';</script>");
            this.Page.ClientScript.RegisterStartupScript(GetType(), "Msg", js.ToString());
        }

        /// <summary>
        /// To Save/Add the other line 
        /// </summary>
        /// <returns></returns>
        private int AddOtherLineToSegment()
        {
            // Holds -1 as the failure marker until SaveOtherlines returns an id.
            int purchaseMaterialId = -1;
            try
            {
                Others[] lstcostcomponent = null;
                int  exist = 0;

                // Validation check for cost component
                AddOthers objAddOthers = new AddOthers();
                objAddOthers.ServiceOpen("OthersService");

                lstcostcomponent = objAddOthers.proxyOthersService.GetCostComponentForAutoSuggest(Authentication.CurrentUser.AccessToken,
                    txtCostComponent.Text, 10, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter.Trim(), Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);

                objAddOthers.ServiceClose("OthersService");

                // A null or empty result leaves exist at 0, so nothing is saved.
                if (lstcostcomponent != null && lstcostcomponent.Length > 0)
                {
                    // The loop does not stop at the first hit; any trimmed, case-sensitive equal
                    // match sets exist to 1.
                    for (int cn = 0; cn < lstcostcomponent.Length; cn++)
                    {
                        if (lstcostcomponent[cn].CostComponent.Trim() == txtCostComponent.Text.Trim())
                        {
                            exist = 1;
                        }
                    }
                }

                if (exist == 1)
                {
                    ServiceOpen("OthersService");
                    string Company = Authentication.CurrentUser.Company;
                    // Unlike Page_Load, saving requires so and sos to be present, since ToString
                    // is called on the query values directly.
                    string ObjectID = Request.QueryString["so"].ToString();
                    string ObjectSequence = Request.QueryString["sos"].ToString();
                    string CostComponent = txtCostComponent.Text;
                    // Convert.ToDecimal parses with the current culture and throws FormatException
                    // on empty or non-numeric text; the dot-count check has already rejected texts
                    // with more than one dot.
                    decimal ActQuantity = Convert.ToDecimal(txtActualQuantity.Text);
                    decimal EstQuantity = Convert.ToDecimal(txtEstQuantity.Text);

                    // The returned id becomes this method's result and is compared with -1 by the
                    // callers.
                    purchaseMaterialId = proxyOthersService.SaveOtherlines(Authentication.CurrentUser.AccessToken,
                        Company, ObjectID, ObjectSequence, CostComponent, EstQuantity, ActQuantity, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("OthersService");
                }

                else { purchaseMaterialId = -1; }
            }
            catch
            {
                throw;
            }
            return purchaseMaterialId;
        }
        /// <summary>
        /// The name is matched with Contains, so any name containing "OthersService" selects the
        /// proxy.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("OthersService"))
                {
                    // Each call replaces the field with a new client, so any client stored there
                    // before is no longer reachable through the field.
                    proxyOthersService = new OthersService.OthersServiceClient();

                }

                // A faulted client is closed before the open attempt below.
                if (servicesname.Contains("OthersService") && proxyOthersService.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("OthersService");

                }

                // Opens the channel unless it is already open, so the service calls that follow
                // use an opened client.
                if (servicesname.Contains("OthersService") && proxyOthersService.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyOthersService.Open();
                }



            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Function to close the open service
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Close is called only when the client exists and is not already closed; Close on
                // a faulted channel can itself throw, and the rethrow passes that to the caller.
                if (servicesname.Contains("OthersService") && proxyOthersService != null && proxyOthersService.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyOthersService.Close();
                }

            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Function to abort the services
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Abort tears the channel down at once without the graceful close that
                // ServiceClose performs.
                if (servicesname.Contains("OthersService") && proxyOthersService != null)
                {
                    proxyOthersService.Abort();
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The key must be present in the query string, since ToString is called on the value; the
        /// result is escaped for a single-quoted JavaScript literal.
        /// </summary>
        private string QueryStringForScript(string key)
        {
            return HttpUtility.JavaScriptStringEncode(Request.QueryString[key].ToString());
        }

        /// <summary>
        /// A static page method that client script can call; it has no page instance, so it creates
        /// one to hold an opened proxy for the lookup.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Others[] GetCostComponent(string searchText)
        {
            Others[] costcomponentList = null;
            try
            {
                AddOthers objAuto = new AddOthers();
                objAuto.ServiceOpen("OthersService");
                // Uses the same autosuggest call and user context as the validation in
                // AddOtherLineToSegment, so the client sees the same candidate list the save
                // checks against.
                costcomponentList = objAuto.proxyOthersService.GetCostComponentForAutoSuggest(Authentication.CurrentUser.AccessToken,
                    searchText, 10, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter.Trim(), Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                objAuto.ServiceClose("OthersService");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return costcomponentList;
        }

        [System.Web.Services.WebMethod]
        public static Part GetEncryptedPartDesc(string partCode, string description)
        {
            // Carries the encrypted code and description back to the client in a Part object; only
            // those two properties are set.
            Part partInfo = new Part();

            try
            {
                // Both inputs are trimmed before encryption, so a null argument throws before
                // Security.Encrypt is reached.
                partInfo.PartCode = Security.Encrypt(partCode.Trim());
                partInfo.Description = Security.Encrypt(description.Trim());
            }
            catch (Exception)
            {
                throw;
            }
            return partInfo;
        }

        #endregion
    }
}

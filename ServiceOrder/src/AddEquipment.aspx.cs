/*
 * Backs a popup page that quick-adds a piece of customer equipment through a WCF equipment service
 * and reports the result to client script. Page_Load first checks that a user is signed in and
 * reads the company, customer code and action from the query string. On the first load it fills
 * the line-of-business list and the localized labels and script variables. The save handler builds
 * an EquipmentInfo from the form, sends it to the service and shows a success or failure dialog
 * through registered scripts. Static page methods serve the client's auto-suggest lookups, and
 * every service call is wrapped by ServiceOpen, then ServiceClose, or ServiceAbort on failure,
 * each keyed by a service name string.
 */
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings.DataContracts;
using pribeVik.UserAuthentication;
using Newtonsoft.Json;
using ServiceOrder.EquipmentService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using ServiceOrder.ServiceOrderService;

namespace ServiceOrder
{
    public partial class AddEquipment : System.Web.UI.Page
    {
        #region Variables

        /// <summary>
        /// Holds the form values sent to QuickAddEquipment; a new instance is built on each
        /// request, so values persist only within one request.
        /// </summary>
        private pribeVik.ServiceTechManager.DataContracts.EquipmentInfo objEquipmentInfo = new pribeVik.ServiceTechManager.DataContracts.EquipmentInfo();
        /// <summary>
        /// Receives the equipment returned by the service; its UnitNumber and JSON form feed the
        /// success dialog.
        /// </summary>
        private pribeVik.ServiceTechManager.DataContracts.EquipmentInfo objEquipmentReceived = new pribeVik.ServiceTechManager.DataContracts.EquipmentInfo();
        private string so = string.Empty;
        private string sos = string.Empty;
        private string company = string.Empty;
        private string unitNumber = string.Empty;
        private string status = string.Empty;
        private string customerCode = string.Empty;
        private string customer = string.Empty;
        private string serviceCenter = string.Empty;
        private string action = string.Empty;
        ServiceOrderClient proxyServiceOrder;
        private pribeVik.ServiceTechManager.DataContracts.ServiceOrderHeader objServiceOrderHeader;
        EquipmentServiceClient proxyEquipment;
        CustomerService.CustomerServiceClient proxyCustomer;
        /// <summary>
        /// Static, so a single dictionary is shared by every request and user of this page in the
        /// application domain.
        /// </summary>
        private static Dictionary<string, ServiceCenterParameters> ServiceCentersSettings;
        private SettingsService.SettingsClient proxySettings;
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder SelectedOrder;
        private Employee Technician;
        private DateTime estStartTime;
        private DateTime estEndTime;
        #endregion

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            #region CheckingSessionTimeoutAndRedirect
            // Without a signed-in user the page asks its parent window to close and reload itself,
            // rather than redirecting inside the popup.
            if (Authentication.CurrentUser == null)
            {
                string redirectSessionTimeoutURL = FormsAuthentication.LoginUrl;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeandReload();", true); 
                // Returning here skips the query string reads, so a timed-out request never
                // touches the user-specific fields.
                return;

            }
            #endregion

            Technician = Authentication.CurrentUser;
            // The company and custCode query values are required, because calling Trim on a
            // missing value throws; action is optional and defaults to empty.
            company = Request.QueryString["company"].Trim();
            customerCode = Request.QueryString["custCode"].Trim();
            action = (Request.QueryString["action"] == null) ? string.Empty : Request.QueryString["action"];
            if (!IsPostBack)
            {
                // A first load clears any service order header left in the session by earlier use.
                Session["objServiceOrderHeader"] = null;

                hdnCompany.Value = company;

                // Setup runs only on the first load; postbacks keep the control values and
                // dropdown items through view state.
                SetDetailsOnLoad();
                ApplyCultureSpecificNames();
            }
        }

        /// <summary>
        /// Localizes the page: sets label text, input placeholders and hidden fields, and emits
        /// global script variables the client uses for its messages.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            string mappingFrom = string.Empty;
            string mappingTo = string.Empty;
            StringBuilder initVar = new StringBuilder();

            mappingFrom = "selcustomer";
            mappingTo = I18NResources.GetContMappByKey("_SelCust_");
            // Each pair becomes a script assignment; for example, with a localized text X this
            // adds selcustomer='X'; to the buffer.
            initVar.Append(mappingFrom + "='" + mappingTo + "';");

            mappingFrom = "selmodel";
            mappingTo = I18NResources.GetContMappByKey("_SelModel_");
            initVar.Append(mappingFrom + "='" + mappingTo + "';");

            mappingFrom = "alert";
            mappingTo = I18NResources.GetContMappByKey("AlertHdr");
            initVar.Append(mappingFrom + "='" + mappingTo + "';");

            hdnMsgCustomer.Value = I18NResources.GetContMappByKey("_SelCust_");
            hdnMsgModel.Value = I18NResources.GetContMappByKey("_SelModel_");

            lblHeader.Text = I18NResources.GetContMappByKey("_BtnAddEquipment_");
            lblCustomer.Text = I18NResources.GetContMappByKey("_CustHash_");
            txtCustomer.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_SrchByCustPlcHldr_"));
            lblModel.Text = I18NResources.GetContMappByKey("_Model_");
            txtEquipment.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_ModelCode_"));
            lblEquipmentType.Text = I18NResources.GetContMappByKey("_EquipmentType_");
            txtEquipmentType.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_EquipmentType_"));
            lblProductCategory.Text = I18NResources.GetContMappByKey("_ProductCategory_");
            txtProductCategory.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_ProductCategory_"));
            lblManufacturer.Text = I18NResources.GetContMappByKey("_Manufacturer_");
            txtManufacturer.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_Manufacturer_"));
            lblModelDescription.Text = I18NResources.GetContMappByKey("_ModelDescription_");
            txtModelDescription.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_ModelDescription_"));
            lblSerialNo.Text = I18NResources.GetContMappByKey("_lblSerialNo_");
            txtSerialNo.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_SerialNo_"));
            lblCustomerUnit.Text = I18NResources.GetContMappByKey("_CustomerMachineCode_");
            txtCustomerUnit.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_CustUnit_"));
            lblLineofBusiness.Text = I18NResources.GetContMappByKey("_LnOfBusiness_");
            btnSaveClose.Text = I18NResources.GetContMappByKey("_AddEquip_");

            hdnYesTitle.Value = I18NResources.GetContMappByKey("_Yes_");
            hdnNoTitle.Value = I18NResources.GetContMappByKey("_No_");

            // Registers the collected assignments as one script block keyed "InitVar", so they are
            // defined before the page's own client scripts run.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "InitVar",
                                                    "<script>" + initVar.ToString() + ";</script>");
        }
        protected void imgClose_Click(object sender, EventArgs e)
        {
            // The script key is the localized warning text; the block calls the client function
            // that closes the popup.
            ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>imgcloseWindow();</script>", false);
        }
        #endregion


        /// <summary>
        /// This function is called to add new Equipments.
        /// </summary>
        protected void btnSaveClose_Click(object sender, EventArgs e)
        {
            
            // A separate page instance holds the equipment proxy, so ServiceOpen, ServiceClose and
            // ServiceAbort below act on that instance's fields and not on this page's.
            AddEquipment temp = new AddEquipment();
            try
            {
                objEquipmentInfo.ModelCode = txtEquipment.Value;
                
                objEquipmentInfo.Customer = txtCustomer.Text;
                objEquipmentInfo.EquipmentType = txtEquipmentType.Text;
                objEquipmentInfo.ProductCategory = txtProductCategory.Text;
                objEquipmentInfo.SerialNo = txtSerialNo.Text;
                objEquipmentInfo.ModelDescription = txtModelDescription.Text;
                objEquipmentInfo.Manufacturer = txtManufacturer.Text;
                objEquipmentInfo.Company = Authentication.CurrentUser.Company;
                // The blank item inserted by BindLineOfBusiness has value "-1", and it is sent as
                // an empty code.
                objEquipmentInfo.LineOfBusinessCode = ddlLOB.SelectedValue == "-1" ? "" : ddlLOB.SelectedValue;
                objEquipmentInfo.CustomerMachine = txtCustomerUnit.Text;

                temp.ServiceOpen("EquipmentService");
                // Sends the access token, employee number, form data, ERP data language and
                // culture, and receives the stored equipment with its assigned unit number.
                objEquipmentReceived = temp.proxyEquipment.QuickAddEquipment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, objEquipmentInfo, Authentication.CurrentUser.ERPDataLang, Convert.ToString(Authentication.CurrentUser.CultureID));
                temp.ServiceClose("EquipmentService");
                string strHeading = I18NResources.GetContMappByKey("_EquipAdd_");
                // Builds the dialog body; for example, unit 1001 with customer unit A7 gives the
                // localized unit label ": 1001", then <br/>, then the localized machine label ":
                // A7".
                string moreProps = I18NResources.GetContMappByKey("_UnitNumber_") + ": " + objEquipmentReceived.UnitNumber;
                if (txtCustomerUnit.Text.Trim() != string.Empty)
                {
                    // The user's text is HTML-encoded and then escaped for a JavaScript string,
                    // because it is placed inside a quoted script argument.
                    moreProps += "<br/>" +  I18NResources.GetContMappByKey("_CustomerMachineCode_") + ": " + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(txtCustomerUnit.Text.Trim()));
                }
                // The returned equipment is serialized so the client dialog gets the full created
                // record.
                var equipmentJson = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(objEquipmentReceived);

                // Only an action of "frmMenu" can offer creating a service order; any other value,
                // including an empty one, shows the plain success dialog.
                if (action == "frmMenu")
                {
                     // Both checks must pass: the user's "createso" right (matched
                     // case-insensitively, with a new AccessRights used when none matches) must be
                     // authorized, and the company's AllowSOCreation must read "true" as text.
                     // Single throws if more than one right matches.
                     if (Authentication.AccessRights.Where(a => a.MenuCode.ToLower() == "createso").DefaultIfEmpty(new AccessRights()).Single().Authorize && Authentication.CurrentCompanyParameters(objEquipmentInfo.Company).AllowSOCreation.ToString().ToLower() == "true")
                    {
                        // Appends the localized prompt asking whether to create a service order,
                        // which the confirm dialog shows below the equipment details.
                        moreProps += "<br/><br/>" + I18NResources.GetContMappByKey("_ConfirmSOCreateMsg_");
                        // Double quotes become \" and single quotes become \' in the JSON so it
                        // stays inside the single-quoted third argument.
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "EquipmentSuccessConfirmAlert", "EquipmentSuccessConfirmAlert('" + moreProps + "' , '" + strHeading + "' , '" + equipmentJson.Replace("\"", "\\\"").Replace("'", "\\'") + "');", true);
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "EquipmentSuccessAlert", "EquipmentSuccessAlert('" + moreProps + "' , '" + strHeading + "' , '" + equipmentJson.Replace("\"", "\\\"").Replace("'", "\\'") + "');", true);
                    }
                    
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "EquipmentSuccessAlert", "EquipmentSuccessAlert('" + moreProps + "' , '" + strHeading + "' , '" + equipmentJson.Replace("\"", "\\\"").Replace("'", "\\'") + "');", true);
                }
            }
            catch (Exception ex)
            {
                // Abort closes the proxy without a graceful close; it is skipped when the
                // exception came before ServiceOpen created the proxy.
                temp.ServiceAbort("EquipmentService");
                // Messages are matched by substring, in this order, and the first match decides
                // which dialog appears.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {

                    string redirectSessionTimeoutURL = FormsAuthentication.LoginUrl;
                    // Redirect with endResponse true ends the request at once, so nothing after it
                    // in this handler runs.
                    Response.Redirect(redirectSessionTimeoutURL, true);

                }
                else if (ex.Message.Contains("AddEquipmentFailed"))
                {
                    // Takes the text between the first and second '^'; for example
                    // "AddEquipmentFailed^Serial exists|No model" shows "Serial exists", a line
                    // break, then "No model". Single quotes are removed before encoding, and each
                    // '|' becomes a line break.
                    string fulmsg = HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(ex.Message.Split(new[] { '^' })[1].Replace("'", "")).Replace("|", "<br/>"));
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + fulmsg + "','" + I18NResources.GetContMappByKey("_AddEquipFail_") + "');</script>", false);
                }
                else
                {
                    // Any other error shows only the generic localized add-failed text, and the
                    // exception's own message is not shown.
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(I18NResources.GetContMappByKey("_AddEquipFail_")) + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
            }


        }
        /// <summary>
        /// Sets the values of controls on Page Load
        /// </summary>
        private void SetDetailsOnLoad()
        {
            // A customer passed in the query string is prefilled in both the visible box and the
            // hidden field the client script reads.
            if (customerCode != "")
            {
                txtCustomer.Text = customerCode;
                hdnCustomer.Value = customerCode;
            }
                
            BindLineOfBusiness();               
        }
        /// <summary>
        /// Fills the line-of-business dropdown for the page's company, with the ERP data language,
        /// and leaves the markup items unchanged when the service returns null or nothing.
        /// </summary>
        private void BindLineOfBusiness()
        {
            try
            {
                ServiceOpen("ServiceOrderService");
                // The empty string argument is passed as the filter for this lookup.
                LineOfBusiness[] lineOfBusinesses = proxyServiceOrder.GetLineOfBusinesses(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, company, string.Empty, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("ServiceOrderService");
                if (lineOfBusinesses != null && lineOfBusinesses.Length > 0)
                {
                    ddlLOB.Items.Clear();
                    ddlLOB.DataSource = lineOfBusinesses;
                    ddlLOB.DataTextField = "LineOfBusinessDesc";
                    ddlLOB.DataValueField = "LineOfBusinessCode";
                    // DataBind replaces the list's items, so the blank item is inserted
                    // afterwards; its "-1" value is what btnSaveClose maps to an empty code.
                    ddlLOB.DataBind();
                    ddlLOB.Items.Insert(0, new ListItem(string.Empty, "-1"));
                }
               

            }
            catch
            {
                // The error is rethrown to the page without closing or aborting the proxy.
                throw;
            }
        }
        /// <summary>
        /// opens Service Proxy. Creates new proxy and then opens if not opened
        /// </summary>
        /// <param name="servicesname">service name</param>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // Services are matched by substring, so one name string can open several proxies
                // at once; each match creates a new client and opens it.
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrderClient();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }

                if (servicesname.Contains("EquipmentService"))
                {
                    proxyEquipment = new EquipmentServiceClient();
                }
                if (servicesname.Contains("EquipmentService") && proxyEquipment.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("EquipmentService");
                }
                if (servicesname.Contains("EquipmentService") && proxyEquipment.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyEquipment.Open();
                }

                if (servicesname.Contains("CustomerService"))
                {
                    proxyCustomer = new CustomerService.CustomerServiceClient();
                }
                if (servicesname.Contains("CustomerService") && proxyCustomer.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("CustomerService");
                }
                if (servicesname.Contains("CustomerService") && proxyCustomer.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyCustomer.Open();
                }

                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsService.SettingsClient();
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxySettings.Open();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// closes service proxy
        /// </summary>
        /// <param name="servicesname">service name</param>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Each proxy is closed only when it exists and is not already closed; on WCF
                // clients Close throws when the channel is faulted, and that error is rethrown to
                // the caller.
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }
                if (servicesname.Contains("EquipmentService") && proxyEquipment != null && proxyEquipment.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyEquipment.Close();
                }
                if (servicesname.Contains("CustomerService") && proxyCustomer != null && proxyCustomer.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyCustomer.Close();
                }
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Aborts service proxy
        /// </summary>
        /// <param name="servicesname">service name</param>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Abort only acts on a proxy that was already created; unlike Close, WCF Abort
                // tears down the channel at once, even when it is faulted.
                if (servicesname.Contains("EquipmentService") && proxyEquipment != null)
                {
                    if (proxyEquipment == null)
                    {
                        proxyEquipment = new EquipmentServiceClient();
                    }
                    proxyEquipment.Abort();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
                {
                    if (proxyServiceOrder == null)
                    {
                        proxyServiceOrder = new ServiceOrderClient();
                    }
                    proxyServiceOrder.Abort();
                }
                if (servicesname.Contains("CustomerService") && proxyCustomer != null)
                {
                    if (proxyCustomer == null)
                    {
                        proxyCustomer = new CustomerService.CustomerServiceClient();
                    }
                    proxyCustomer.Abort();
                }
                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    if (proxySettings == null)
                    {
                        proxySettings = new SettingsService.SettingsClient();
                    }
                    proxySettings.Abort();
                }
            }
            catch
            {
                throw;
            }
        }
        #region Auto Suggest
        /// <summary>
        /// A static page method called from client script for auto-suggest; static methods have no
        /// page instance, so a new AddEquipment is created to hold the proxy.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static EquipmentInfo[] GetCustomerEquipmentDetails(string company, string searchText, string customer)
        {
            EquipmentInfo[] objEquipmentInfo = null;
            try
            {
                AddEquipment objAddEquipment = new AddEquipment();
                objAddEquipment.ServiceOpen("EquipmentService");
                // Looks up the given customer's equipment matching searchText in the company, with
                // the signed-in user's token, employee number and data language.
                objEquipmentInfo = objAddEquipment.proxyEquipment.GetCustomerEquipmentDetails(Authentication.CurrentUser.AccessToken, company, searchText, customer,Authentication.CurrentUser.EmployeeNo, 0, 10, 0, 1 , Authentication.CurrentUser.ERPDataLang);
                objAddEquipment.ServiceClose("EquipmentService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objEquipmentInfo;
        }

        /// <summary>
        /// Returns customers in the company matching searchText for the customer auto-suggest box.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static CustomerDetails[] GetCustomerDetails(string company, string searchText)
        {
            CustomerDetails[] objCustomerDetails = null;
            try
            {
                AddEquipment objAddEquipment = new AddEquipment();

                objAddEquipment.ServiceOpen("CustomerService");
                // The "10" argument is passed to the service as a string, unlike the numeric
                // values in the other lookups.
                objCustomerDetails = objAddEquipment.proxyCustomer.GetCustomerDetails(Authentication.CurrentUser.AccessToken, company, searchText, "10", Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                objAddEquipment.ServiceClose("CustomerService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objCustomerDetails;
        }

        /// <summary>
        /// Returns model codes matching searchText for the model box, in the user's ERP data
        /// language.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Models[] GetModelsForAutoSuggest(string company, string searchText)
        {

            Models[] objModelss = null;
            try
            {
                AddEquipment objAddEquipment = new AddEquipment();
                string contractLanguage = "";
                // The language falls back to an empty string when there is no user or no ERP data
                // language set.
                if (Authentication.CurrentUser != null && !string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                {
                    contractLanguage = Authentication.CurrentUser.ERPDataLang;
                }
                objAddEquipment.ServiceOpen("EquipmentService");
                // The number 10 is passed to the service with the search text, company and
                // language.
                objModelss = objAddEquipment.proxyEquipment.GetModelsForAutoSuggest(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, company, searchText, 10, contractLanguage);
                objAddEquipment.ServiceClose("EquipmentService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objModelss;


        }
        #endregion

    }
}

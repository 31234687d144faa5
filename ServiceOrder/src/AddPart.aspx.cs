/*
 * Adds a part to a service order segment from a small form window. Page_Load reads the order,
 * segment and customer from the query string and localizes the UI. On first load it also checks
 * price rights, loads warehouses into the dropdown and session, and stores the order and segment
 * in session. The two save handlers send the part to the part service through AddPartToSegment and
 * pick a client script from the returned text or from the exception message. Static page methods
 * serve client calls for part suggestions, replacement parts, prices and encrypted values, and
 * share state with the page only through session keys. Each part service call is wrapped in
 * ServiceOpen and ServiceClose. GetReplacementPart only finds what SetReplacementPart cached, and
 * GetPartPrice needs the session values from a first page load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using pribeVik.UserAuthentication;
using System.Web.Script.Serialization;
using pribeVik.ServiceTechManager.DataContracts;
using System.Web.Services;
using System.Web.Services.Description;
using System.ServiceModel;

namespace ServiceOrder
{
    public partial class AddPart : System.Web.UI.Page
    {
        /// <summary>
        /// WCF client for the part service. ServiceOpen assigns a new instance on every call, so
        /// this field holds only the latest connection of this page object.
        /// </summary>
        PartService.PartServiceClient proxyPartService;
        /// <summary>
        /// Map from part code to part, filled by SetReplacementPart and then stored whole under the
        /// ReplacementParts session key, where GetReplacementPart looks parts up. As a Dictionary
        /// it rejects a second entry with a part code it already holds.
        /// </summary>
        public Dictionary<string, Part> ReplacementPart;

        /// <summary>
        /// Settings service client, created, opened and closed only when the name passed to
        /// ServiceOpen or ServiceClose contains SettingsService.
        /// </summary>
        SettingsService.SettingsClient proxySettings;

        /// <summary>
        /// Gets/sets the service order in session
        /// </summary>
        /// <value>The service order.</value>
        private string ServiceOrder
        {
            get
            {
                // Returns null instead of throwing when the key was never set. The value is
                // written once on first load from the so query parameter, and GetPartPrice reads
                // the same GetPriceSO key directly from the current session.
                if (Session["GetPriceSO"] == null)
                {
                    return null;
                }
                // ToString returns the stored string unchanged, since only strings are written
                // through the setter.
                return Session["GetPriceSO"].ToString();
            }

            set
            {
                Session["GetPriceSO"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the service order segment in session
        /// </summary>
        /// <value>The service order segment.</value>
        private string ServiceOrderSegment
        {
            get
            {
                // Same pattern as ServiceOrder, for the sos parameter under GetPriceSOS, which
                // GetPartPrice also reads directly.
                if (Session["GetPriceSOS"] == null)
                {
                    return null;
                }
                return Session["GetPriceSOS"].ToString();
            }

            set
            {
                Session["GetPriceSOS"] = value;
            }
        }

        /// <summary>
        /// Warehouse list kept in session under Warehouses so it outlives the request that loaded
        /// it. FillWarehouses writes it. GetParts and SetReplacementPart read it through a fresh
        /// page instance and treat null as "no list loaded", marking parts with the -1 warehouse.
        /// </summary>
        public InventoryByWarehouse[] allWarehouses
        {

            get
            {
                if (Session["Warehouses"] == null)
                {
                    return null;
                }
                // Direct cast, so any other type stored under Warehouses throws
                // InvalidCastException here instead of yielding null.
                return (InventoryByWarehouse[])Session["Warehouses"];
            }
            set
            {
                Session["Warehouses"] = value;
            }
        }
        #region "Events"

        /// <summary>
        /// Page Load Method - Load label details from resource file
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The catch only rethrows. Any failure below, including a missing query parameter or
            // an unparsable setting, reaches ASP.NET with its original stack trace.
            try
            {
                //Apply Culture Specific Resource Values
                ApplyCultureSpecificNames();

                // Gets the service order information from QueryString.
                if (Request.QueryString["so"] != null && Request.QueryString["sos"] != null)
                {
                    // The segment label needs both so and sos, for example so=100 and sos=20 show
                    // "100 - 20". HTML encoding keeps query text from being rendered as markup.
                    lblSOSegment.Text = HttpUtility.HtmlEncode(Request.QueryString["so"].ToString() + " - " + Request.QueryString["sos"].ToString());
                }

                // Gets the customer information from QueryString.
                if (Request.QueryString["customer"] != null)
                {
                    lblCustomerName.Text = HttpUtility.HtmlEncode(Request.QueryString["customer"].ToString());
                }

                // Customer code and currency go into hidden fields, so they are posted with the
                // form and readable by client script. Their names match the businessPartner and
                // businessPartnerCurrency arguments of GetPartPrice.
                if (Request.QueryString["customercode"] != null)
                {
                    hdnBusinessPartner.Value = Request.QueryString["customercode"].ToString();
                }

                if (Request.QueryString["customercurrency"] != null)
                {
                    hdnBusinessPartnerCurr.Value = Request.QueryString["customercurrency"].ToString();
                }

                // The error header and connection-failure text sit outside the first-load block,
                // so they are reassigned on every request, postbacks included.
                hdnErrorHeader.Value = I18NResources.GetContMappByKey("_Warning_").ToString();
                HdnErrorMsg.Value = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");

                // First-load work runs once per window: the rights check, the warehouse service
                // call and the session values GetPartPrice depends on. Postbacks from the save
                // buttons do not repeat them and do not rebind the dropdown.
                if (!IsPostBack)
                {
                    // CheckRights runs before FillWarehouses, so the price controls are already
                    // made visible if the warehouse call then throws.
                    CheckRights();
                    FillWarehouses();

                    txtPartCode.Focus();
                    // Stored in session because GetPartPrice is a static page method that receives
                    // only its own arguments and must find the order and segment there.
                    this.ServiceOrder = Request.QueryString["so"];
                    this.ServiceOrderSegment = Request.QueryString["sos"];

                    // SeparatePartSearch is a string setting. Convert.ToBoolean accepts True or
                    // False in any case, maps null to false and throws FormatException on other
                    // text. ApplyCultureSpecificNames parses the same setting earlier on every
                    // request, so an invalid value fails there first.
                    string searchSeparate = Authentication.CurrentSettings.SeparatePartSearch;
                    // The raw setting text is copied into a hidden field for the client, in the
                    // same form the setting holds it.
                    hdnSearchSeparate.Value = searchSeparate;

                    if (Convert.ToBoolean(searchSeparate))
                    {
                        // With separate search the description box becomes editable as its own
                        // search input; otherwise its enabled state is left as it was.
                        txtDescription.Enabled = true;
                    }

                }

                // Rebuilt on every request. Each of so, sos, customer, customercode,
                // customercurrency and status must be in the query string, or ToString on the
                // missing one throws NullReferenceException. Only customer is URL-encoded, for
                // example "A & B" becomes A+%26+B, and the company comes from the logged-in user
                // rather than the query string.
                hdnQueryString.Value = "?so=" + Request.QueryString["so"].ToString() + "&sos=" + Request.QueryString["sos"].ToString() + "&company=" + Authentication.CurrentUser.Company +
                     "&customer=" + Server.UrlEncode(Request.QueryString["customer"].ToString()) + "&customercode=" + Request.QueryString["customercode"].ToString() + "&customercurrency=" + Request.QueryString["customercurrency"].ToString() +
                     "&status=" + Request.QueryString["status"].ToString();

            }


            catch
            {
                throw;
            }
        }

        /// <summary>
        /// protected void btnSaveNew_Click(object sender, EventArgs e)
        /// Event will be fired when the user clicks on Save and New button in UI
        /// </summary>
        protected void btnSaveNew_Click(object sender, EventArgs e)
        {
            // Save and New adds the part, clears the inputs for the next entry and reports the
            // outcome. A successful add keeps the window open with only an alert. Other results
            // and errors pass their message to closeWindowNew or closeWindow, together with the
            // order context from the query string.
            string strResult = string.Empty;
            string strHeader = string.Empty;
            try
            {
                // A blank or -1 warehouse is rejected before any service call. The -1 is the value
                // of the placeholder entry that FillWarehouses adds. The typed entries are
                // discarded along with the warning.
                if (hdnWarehouse.Value == "-1" || hdnWarehouse.Value == "")
                {
                    txtDescription.Text = "";
                    txtPartCode.Text = "";
                    txtQuantity.Text = "";
                    txtSalesPrice.Text = "";
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    strResult = I18NResources.GetContMappByKey("WareHouseValidateinPart");
                    // Each query value passes through JavaScriptStringEncode, so quotes or line
                    // breaks in it cannot end the single-quoted literals, and the message also has
                    // CR LF pairs removed. The argument order is so, sos, company, customer,
                    // customercode, customercurrency, status, message, header, and every
                    // closeWindow call in this page uses the same order.
                    ScriptManager.RegisterClientScriptBlock(this,
                                                     this.GetType(),
                                                     "Warning",
                                                      "<script>closeWindowNew('" +
                     HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                     HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                     Authentication.CurrentUser.Company + "','" +
                     HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                     HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                     HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                     HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                     HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                     HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                    // Returning here skips AddPartToSegment, so nothing is sent to the part
                    // service.
                    return;
                }

                // An empty string means the part was added. Any other text is a message to show,
                // either from the service or the fixed "Invalid Part Code" produced when
                // hdnIsSelected is false.
                strResult = AddPartToSegment();

                // These run after every non-throwing call to AddPartToSegment, failed adds
                // included, so the form is blank for the next entry whatever the result.
                txtPartCode.Text = string.Empty;
                txtDescription.Text = string.Empty;
                txtQuantity.Text = string.Empty;
                txtSalesPrice.Text = string.Empty;
                // SelectedIndex -1 clears the selection, and a DropDownList then renders its first
                // item as chosen.
                ddlWarehouse.SelectedIndex = -1;
                // Rebuilt with the same formula as Page_Load, so the value only changes if the
                // query string does.
                hdnQueryString.Value = "?so=" + Request.QueryString["so"].ToString() + "&sos=" + Request.QueryString["sos"].ToString() + "&company=" + Authentication.CurrentUser.Company +
                     "&customer=" + Server.UrlEncode(Request.QueryString["customer"].ToString()) + "&customercode=" + Request.QueryString["customercode"].ToString() + "&customercurrency=" + Request.QueryString["customercurrency"].ToString() +
                     "&status=" + Request.QueryString["status"].ToString();

                // On success only an alert is shown and the window stays open. The resource text
                // is escaped by hand: CR LF is removed and apostrophes are backslash-escaped, so
                // it stays inside the single-quoted literal.
                if (strResult.Equals(string.Empty))
                {
                    strHeader = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    ScriptManager.RegisterClientScriptBlock(this,
                    this.GetType(),
                    "Warning",
                     "<script>jAlert('" +
                     I18NResources.GetContMappByKey("_PartAddedSuccessMsg_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" +
                     strHeader + "');</script>", false);




                }
                else if (strResult.Contains("Warehouse"))
                {
                    // Reached when the result contains the word Warehouse, matched
                    // case-sensitively. The script emitted is the same closeWindowNew call as in
                    // the final branch, with the result as the message.
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                          this.GetType(),
                                                          "Warning",
                                                          "<script>closeWindowNew('" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                          Authentication.CurrentUser.Company + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }
                else
                {

                    // Every other non-empty result, such as "Invalid Part Code", is passed to
                    // closeWindowNew as the message under the warning header.
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                        this.GetType(),
                                                        "Warning",
                                                        "<script>closeWindowNew('" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                        Authentication.CurrentUser.Company + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);

                }
                // Focus goes back to the part code box after each outcome that did not throw,
                // ready for the next part.
                txtPartCode.Focus();




            }
            catch (CommunicationException cformatErr)
            {
                // Failures are told apart by text inside the exception message. GenericBDEError
                // replaces the message with the localized connection-failure text,
                // AUTHORIZATIONFAILED sends the user to the login page, and anything else is shown
                // raw under an information header. These error paths call closeWindow, not
                // closeWindowNew.
                if (cformatErr.Message.Contains("GenericBDEError"))
                {
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    // The service's own text is dropped here, so the user sees the same localized
                    // connection-failure message as the one stored in HdnErrorMsg.
                    strResult = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                 this.GetType(),
                                                 "Warning",
                                                 "<script>closeWindow('" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                            Authentication.CurrentUser.Company + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                                            HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }
                else if (cformatErr.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // Redirect with endResponse true ends the request at once, so no script is
                    // registered and nothing after it runs.
                    string loginUrl = System.Web.Security.FormsAuthentication.LoginUrl;
                    Response.Redirect(loginUrl, true);
                }

                else
                {
                    // The raw exception message is shown, with CR LF removed and
                    // JavaScript-encoded like the query values.
                    strHeader = I18NResources.GetContMappByKey("_InformationHdr_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                      this.GetType(),
                                                      "Warning",
                                                      "<script>closeWindow('" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                      Authentication.CurrentUser.Company + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(cformatErr.Message.Replace("\r\n", "")) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }
            }
            catch (Exception ex)
            {
                // Same three-way split as the CommunicationException handler, applied to every
                // other exception type. This includes a FormatException from an unparsable
                // quantity or hdnIsSelected value, whose text then appears in the window.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    // Only the message differs from the default branch; the order context passed
                    // to closeWindow is identical.
                    strResult = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                 this.GetType(),
                                                 "Warning",
                                                 "<script>closeWindow('" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                            Authentication.CurrentUser.Company + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                                            HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string loginUrl = System.Web.Security.FormsAuthentication.LoginUrl;
                    // As in the communication handler, ending the response here prevents any
                    // script from being registered for this postback.
                    Response.Redirect(loginUrl, true);
                }

                else
                {
                    strHeader = I18NResources.GetContMappByKey("_InformationHdr_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                      this.GetType(),
                                                      "Warning",
                                                      "<script>closeWindow('" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                      Authentication.CurrentUser.Company + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(ex.Message.Replace("\r\n", "")) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }

            }



        }

        /// <summary>
        /// protected void btnSaveClose_Click(object sender, EventArgs e)
        /// Event will be fired when the user clicks on Save and Close button in UI
        /// </summary>
        protected void btnSaveClose_Click(object sender, EventArgs e)
        {

            // Save and Close differs from Save and New in two ways. A missing warehouse does not
            // return early: its validation text joins the normal result handling. And every
            // outcome, success included, calls closeWindow with a message and header.
            string strResult = string.Empty;
            string strHeader = string.Empty;
            try
            {
                // With no warehouse chosen, the part service is not called and strResult holds the
                // localized validation text. It then takes one of the warning branches below, the
                // Warehouse one when that text contains the word.
                if (hdnWarehouse.Value == "-1" || hdnWarehouse.Value == "")
                {
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    strResult = I18NResources.GetContMappByKey("WareHouseValidateinPart");
                }
                else
                {
                    strResult = AddPartToSegment();
                }
                // Success passes the localized success message and success header to closeWindow.
                // The message is escaped by hand, CR LF removed and apostrophes backslash-escaped,
                // instead of through JavaScriptStringEncode.
                if (strResult.Equals(string.Empty))
                {
                    strHeader = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                       this.GetType(),
                                                       "Warning",
                                                       "<script>closeWindow('" +
                                                       HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                       HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                       Authentication.CurrentUser.Company + "','" +
                                                       HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                       HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                       HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                       HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                       I18NResources.GetContMappByKey("_PartAddedSuccessMsg_").Replace("\r\n", "").Replace("'", "\\'") + "','" +
                                                       strHeader + "');</script>", false);
                }
                else if (strResult.Contains("Warehouse"))
                {
                    // Chosen when the result contains Warehouse, from the service or from the
                    // validation text set above. The message is shown under the warning header.
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                          this.GetType(),
                                                          "Warning",
                                                          "<script>closeWindow('" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                          Authentication.CurrentUser.Company + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                                                          HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }
                else
                {

                    // Any other message, for instance "Invalid Part Code", is shown through the
                    // same closeWindow call.
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                        this.GetType(),
                                                        "Warning",
                                                        "<script>closeWindow('" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                        Authentication.CurrentUser.Company + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                                                        HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);

                }

            }
            catch (CommunicationException cformatErr)
            {
                // Same classification as in Save and New: GenericBDEError gives the localized
                // connection-failure text, AUTHORIZATIONFAILED redirects, and any other message is
                // shown raw.
                if (cformatErr.Message.Contains("GenericBDEError"))
                {
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    strResult = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                 this.GetType(),
                                                 "Warning",
                                                 "<script>closeWindow('" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                            Authentication.CurrentUser.Company + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                                            HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }
                else if (cformatErr.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // The login URL comes from the forms authentication configuration, and the
                    // redirect ends the response immediately.
                    string loginUrl = System.Web.Security.FormsAuthentication.LoginUrl;
                    Response.Redirect(loginUrl, true);
                }

                else
                {
                    strHeader = I18NResources.GetContMappByKey("_InformationHdr_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                      this.GetType(),
                                                      "Warning",
                                                      "<script>closeWindow('" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                      Authentication.CurrentUser.Company + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(cformatErr.Message.Replace("\r\n", "")) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }
            }
            catch (Exception ex)
            {
                // Other exception types use the same split. A quantity such as "abc" fails
                // Convert.ToDecimal, arrives here as a FormatException, and its message is shown
                // under the information header.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    strHeader = I18NResources.GetContMappByKey("_Warning_");
                    strResult = I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                 this.GetType(),
                                                 "Warning",
                                                 "<script>closeWindow('" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                            Authentication.CurrentUser.Company + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                            HttpUtility.JavaScriptStringEncode(strResult.Replace("\r\n", "")) + "','" +
                                            HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {

                    string loginUrl = System.Web.Security.FormsAuthentication.LoginUrl;
                    // Ends the request before any closing script is registered, so the window
                    // shows the login page instead.
                    Response.Redirect(loginUrl, true);
                }

                else
                {
                    strHeader = I18NResources.GetContMappByKey("_InformationHdr_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                      this.GetType(),
                                                      "Warning",
                                                      "<script>closeWindow('" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" +
                                                      Authentication.CurrentUser.Company + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(Request.QueryString["status"].ToString()) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(ex.Message.Replace("\r\n", "")) + "','" +
                                                      HttpUtility.JavaScriptStringEncode(strHeader) + "');</script>", false);
                }

            }
        }


        /// <summary>
        /// Loads warehouses for the user's company, employee number and ERP data language in one
        /// part service call. It stores the array in session through allWarehouses, then binds the
        /// dropdown with WarehouseCode as item value and WarehouseDescription as display text.
        /// </summary>
        private void FillWarehouses()
        {
            try
            {
                // ServiceClose is reached only when GetAllWarehouse returns. If the call throws,
                // the client is left as it is and the exception is rethrown to Page_Load.
                ServiceOpen("PartService");
                // Stored before binding, so the session holds the list even if binding then
                // throws, and page methods see it on later calls.
                allWarehouses = proxyPartService.GetAllWarehouse(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("PartService");
                ddlWarehouse.Items.Clear();
                // The placeholder's value -1 is the value the save handlers reject as no warehouse
                // and AddPartToSegment maps to an empty warehouse code.
                ddlWarehouse.Items.Add(new ListItem(I18NResources.GetContMappByKey("_Select_"), "-1"));
                ddlWarehouse.DataSource = allWarehouses;
                ddlWarehouse.DataValueField = "WarehouseCode";
                ddlWarehouse.DataTextField = "WarehouseDescription";
                ddlWarehouse.DataBind();
                // Clearing the selection leaves no warehouse chosen on the server side, so the
                // first item is what the user sees.
                ddlWarehouse.SelectedIndex = -1;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region "Functions"

        /// <summary>
        /// Sends the entered part to the part service and returns the service's answer as text:
        /// empty means added, anything else is a message for the user. The service is called only
        /// when the posted hdnIsSelected value parses as true; otherwise no call is made and a
        /// fixed message is returned.
        /// </summary>
        private string AddPartToSegment()
        {
            string strResult = string.Empty;
            try
            {

                // hdnIsSelected must hold True or False in any case. An empty value makes
                // Convert.ToBoolean throw FormatException, which the button handlers catch and
                // show.
                string isSelected = hdnIsSelected.Value.ToString();

                // The description box is blanked when hdnIsDescType is empty. The description is
                // not among the arguments sent to AddPart, so this changes only what the form
                // shows after the postback.
                if (hdnIsDescType.Value == "")
                {
                    txtDescription.Text = "";
                }

                // The extra ToString on a string has no effect; parsing follows the rules noted
                // above.
                if (Convert.ToBoolean(isSelected.ToString()))
                {
                    ServiceOpen("PartService");
                    // Sends the token, company, so and sos from the query string, the typed part
                    // code, the quantity and the warehouse. Convert.ToDecimal parses the quantity
                    // under the current culture, so non-numeric text throws FormatException. The
                    // warehouse is empty while the dropdown still has the -1 placeholder selected,
                    // otherwise the trimmed hdnWarehouse value, e.g. " WH1 " becomes "WH1".
                    strResult = proxyPartService.AddPart(Authentication.CurrentUser.AccessToken,
                        Authentication.CurrentUser.Company,
                        Request.QueryString["so"].ToString(),
                        Request.QueryString["sos"].ToString(),
                        txtPartCode.Text,
                        Convert.ToDecimal(txtQuantity.Text),
                        ddlWarehouse.SelectedValue == "-1" ? string.Empty : hdnWarehouse.Value.ToString().Trim(),
                        Authentication.CurrentUser.EmployeeNo);

                    // Reached only after AddPart returns. An exception skips it and goes straight
                    // up to the button handler.
                    ServiceClose("PartService");
                }
                else
                {
                    // This fixed text is non-empty and lacks the word Warehouse, so both button
                    // handlers route it to their general warning branch.
                    strResult = "Invalid Part Code";
                }
            }
            catch
            {
                throw;
            }

            return strResult;

        }

        /// <summary>
        /// Runs first on every request, postbacks included. It fills labels, buttons and hidden
        /// fields from localized resources, sets search placeholders by the separate-search
        /// setting, and registers client-side message strings.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_AddPartHeader_");
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSOSegmentHeader.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            lblCustomerNameHeader.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            lblPartCode.Text = I18NResources.GetContMappByKey("_AddCode_");
            lblDescription.Text = I18NResources.GetContMappByKey("_Description_");
            lblReplacement.Text = I18NResources.GetContMappByKey("_ReplacementParts_");
            btnClear.Text = I18NResources.GetContMappByKey("_Clear_");
            lblQuantity.Text = I18NResources.GetContMappByKey("_Quantity_");
            lblSalesPrice.Text = I18NResources.GetContMappByKey("_UnitPrice_");
            lblWarehouse.Text = I18NResources.GetContMappByKey("_Warehouse_");
            btnSaveNew.Text = I18NResources.GetContMappByKey("_SaveAndNew_");
            btnSaveClose.Text = I18NResources.GetContMappByKey("_SaveAndClose_");
            spanInventory.InnerText = I18NResources.GetContMappByKey("_ViewInventory_");
            // The success message and header are also kept in hidden fields, so client script can
            // show them without a server round trip.
            hdnpartaddedSuccess.Value = I18NResources.GetContMappByKey("_PartAddedSuccessMsg_");
            hdnSuccessHdr.Value = I18NResources.GetContMappByKey("_Hdr_Succ_");

            // Separate search gives each box its own hint; combined search puts a single hint on
            // the part code box only. HTML attribute names are case-insensitive, so Placeholder
            // and placeholder render the same attribute.
            if (Convert.ToBoolean(Authentication.CurrentSettings.SeparatePartSearch))
            {
                txtPartCode.Attributes.Add("Placeholder", I18NResources.GetContMappByKey("_PartCodePlaceHldr_"));
                txtDescription.Attributes.Add("Placeholder", I18NResources.GetContMappByKey("_PartDescPlaceHldr_"));
            }
            else
            {
                txtPartCode.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_PartPlaceHldr_"));
            }

            // Builds a startup script that assigns localized text to JSMessage.prototype.
            // JSMessage must already be defined on the client when the script runs, or the
            // assignments fail.
            System.Text.StringBuilder scriptBuilder = new System.Text.StringBuilder();

            // The messages have apostrophes backslash-escaped, and the part message also loses CR
            // LF, so each one stays a valid single-quoted literal.
            scriptBuilder.Append("<script> JSMessage.prototype.InvalidQtyMsg = '" + I18NResources.GetContMappByKey("_InvalidQtyMsg_").Replace("'", "\\'") + "';");
            scriptBuilder.Append("JSMessage.prototype.InvalidQtyHdr = '" + I18NResources.GetContMappByKey("_InvalidQtyHdr_") + "';");
            scriptBuilder.Append("JSMessage.prototype.InvalidPartMsg = '" + I18NResources.GetContMappByKey("_InvalidPartMsg_").Replace("\r\n", "").Replace("'", "\\'") + "';");
            scriptBuilder.Append("JSMessage.prototype.InvalidPartHdr = '" + I18NResources.GetContMappByKey("_InvalidPartHdr_") + "';</script>");

            // Registered under the key Msg for this page type. A second registration with the same
            // type and key in one request is ignored.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Msg", scriptBuilder.ToString());
        }
        /// <summary>
        /// CheckRights - assigns the Usage Rights for the coreesponding roles
        /// </summary>
        private void CheckRights()
        {

            try
            {
                // The price label and box become visible when any access right has menu code
                // partsprice, compared after ToLower so case does not matter, with View set. The
                // method never hides them, so without such a right they keep their default
                // visibility.
                foreach (pribeVik.OrganisationManager.DataContracts.AccessRights privileges in pribeVik.UserAuthentication.Authentication.AccessRights)
                {
                    if (privileges.MenuCode.ToLower() == "partsprice" && privileges.View)
                    {
                        lblSalesPrice.Visible = true;
                        txtSalesPrice.Visible = true;
                    }

                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Clients are chosen with Contains, so a single name can select both, e.g.
        /// "PartService,SettingsService". For each selected client a new instance is created,
        /// closed through ServiceClose if faulted, then opened unless already Opened. Because a new
        /// client starts in the Created state, every use leads to an Open call.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("PartService"))
                {
                    // Each call assigns a new instance to the field. The callers in this page pair
                    // it with ServiceClose after the service call returns.
                    proxyPartService = new PartService.PartServiceClient();
                }

                if (servicesname.Contains("PartService") && proxyPartService.State == CommunicationState.Faulted)
                {
                    ServiceClose("PartService");
                }

                if (servicesname.Contains("PartService") && proxyPartService.State != CommunicationState.Opened)
                {
                    proxyPartService.Open();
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
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Closes each selected client that exists and is not already Closed. The null test lets it
        /// run for a client ServiceOpen never created.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("PartService") && proxyPartService != null && proxyPartService.State != CommunicationState.Closed)
                {
                    proxyPartService.Close();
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
        /// Abort shuts each selected, non-null client down at once without a state check, and it
        /// works in any state, including Faulted.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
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

        #region "static methods"
        /// <summary>
        /// Page method for part suggestions. Being static, it creates a throwaway AddPart only to
        /// reuse its service helpers and its allWarehouses session property. It passes the client's
        /// search text, description and separate-search flag, plus the user's company, trimmed
        /// service center, employee number and ERP data language.
        /// </summary>
        [WebMethod]
        public static Part[] GetParts(string searchText, string searchDesc, string searchSeparate)
        {
            Part[] result = null;
            try
            {
                AddPart serviceorder = new AddPart();

                string langKeyProperties = "";

                // The language falls back to an empty string when there is no current user or no
                // language set. Casting to object makes the null test a reference comparison that
                // skips any == overload on the user type.
                if ((object)Authentication.CurrentUser != null && !string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                {
                    langKeyProperties = Authentication.CurrentUser.ERPDataLang;
                }

                serviceorder.ServiceOpen("PartService");
                result = serviceorder.proxyPartService.GetPartsForAutoSuggest(Authentication.CurrentUser.AccessToken,
                                                            searchText,
                                                            10,
                                                            Authentication.CurrentUser.Company,
                                                            Authentication.CurrentUser.ServiceCenter.Trim(),
                                                            searchDesc,
                                                            searchSeparate,
                                                            Authentication.CurrentUser.EmployeeNo,
                                                            langKeyProperties
                                                            );
                // Closed only when the suggestion call returns; a thrown call propagates through
                // the rethrowing catch to the client.
                serviceorder.ServiceClose("PartService");

                // When the session holds no warehouse list, because FillWarehouses has not stored
                // one, each returned part gets SCWarehouse -1, the same value as the dropdown
                // placeholder.
                if (result != null && serviceorder.allWarehouses==null)
                {
                    foreach (Part p in result)
                    {
                        p.SCWarehouse = "-1";

                    }
                }

            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Fetches replacement parts for a part code and applies the same -1 warehouse marking as
        /// GetParts. It then caches the parts by part code in session for GetReplacementPart, which
        /// only sees what the latest call here stored.
        /// </summary>
        [WebMethod]
        public static Part[] SetReplacementPart(string partCode)
        {
            Part[] result = null;
            try
            {
                // A fresh page instance gives access to the service helpers and to Session, and
                // its empty map is what gets cached.
                AddPart serviceorder = new AddPart();
                serviceorder.ReplacementPart = new Dictionary<string, Part>();

                string langKeyProperties = "";

                if ((object)Authentication.CurrentUser != null && !string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                {
                    langKeyProperties = Authentication.CurrentUser.ERPDataLang;
                }

                serviceorder.ServiceOpen("PartService");
                result = serviceorder.proxyPartService.GetReplacementParts(Authentication.CurrentUser.AccessToken,
                                                                           partCode,
                                                                           Authentication.CurrentUser.Company,
                                                                           Authentication.CurrentUser.ServiceCenter.Trim(),
                                                                           Authentication.CurrentUser.EmployeeNo,
                                                                            langKeyProperties
                                                                        );
                serviceorder.ServiceClose("PartService");

                if (result != null && serviceorder.allWarehouses == null)
                {
                    foreach (Part p in result)
                    {
                        p.SCWarehouse = "-1";

                    }
                }

                // Dictionary.Add throws ArgumentException if two results share a part code. That
                // exception passes through the final catch, and the session is not updated.
                if (result != null)
                {
                    foreach (Part temp in result)
                    {
                        serviceorder.ReplacementPart.Add(temp.PartCode, temp);
                    }
                }

                // Stored even when the service returned null, so an empty map replaces any earlier
                // list and later lookups find nothing.
                serviceorder.Session["ReplacementParts"] = serviceorder.ReplacementPart;
            }
            catch (CommunicationException)
            {
                // A communication failure registers an alert and returns the result as it stood,
                // null if the service call itself failed, without updating the session.
                ScriptManager.RegisterClientScriptBlock((System.Web.UI.Page)HttpContext.Current.Handler, typeof(System.Web.UI.Page),
                                                                             "Warning",
                                                                             "<script>jAlert('" +
                                                                             I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" +
                                                                             I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
            catch
            {
                throw;
            }
            return result;
        }

        [WebMethod]
        public static Part GetReplacementPart(string searchText)
        {
            // Looks up a part cached by SetReplacementPart. With no cached map it returns this
            // empty new Part. With a map but no matching code, FirstOrDefault yields a default
            // pair whose Value is null, so the result becomes null.
            Part result = new Part();
            AddPart serviceorder = new AddPart();
            try
            {

                if (serviceorder.Session["ReplacementParts"] != null)
                {
                    // The key match is exact and case-sensitive, and it scans the entries in order
                    // instead of using the dictionary's own lookup.
                    result = ((Dictionary<string, Part>)serviceorder.Session["ReplacementParts"]).FirstOrDefault(x => (x.Key == searchText)).Value;

                }
            }
            catch (CommunicationException)
            {
                ScriptManager.RegisterClientScriptBlock((System.Web.UI.Page)HttpContext.Current.Handler, typeof(System.Web.UI.Page),
                                                                             "Warning",
                                                                             "<script>jAlert('" +
                                                                             I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" +
                                                                             I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
            catch
            {
                throw;
            }


            return result;
        }

        /// <summary>
        /// Prices a part for the given business partner, currency and unit, passing a constant 1,
        /// against the order and segment Page_Load stored in session on first load. If either
        /// session key is missing, ToString throws NullReferenceException, which the final catch
        /// rethrows.
        /// </summary>
        [WebMethod]
        public static Part GetPartPrice(string partCode, string unit, string businessPartner, string businessPartnerCurrency)
        {
            Part result = null;
            try
            {
                AddPart serviceorder = new AddPart();
                serviceorder.ServiceOpen("PartService");
                result = serviceorder.proxyPartService.GetPriceOfPart(Authentication.CurrentUser.AccessToken,
                                                                        Authentication.CurrentUser.Company,
                                                                        businessPartner,
                                                                        businessPartnerCurrency,
                                                                        partCode,
                                                                        1,
                                                                        unit,
                                                                        HttpContext.Current.Session["GetPriceSO"].ToString(),
                                                                        HttpContext.Current.Session["GetPriceSOS"].ToString(),
                                                                        Authentication.CurrentUser.EmployeeNo);
                // Closed only after a successful price call; on a communication failure the
                // handler below runs instead.
                serviceorder.ServiceClose("PartService");
            }
            catch (CommunicationException)
            {
                // Unlike SetReplacementPart, this handler rethrows after registering the alert, so
                // the client call still fails.
                ScriptManager.RegisterClientScriptBlock((System.Web.UI.Page)HttpContext.Current.Handler, typeof(System.Web.UI.Page),
                                                                             "Warning",
                                                                             "<script>jAlert('" +
                                                                             I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" +
                                                                             I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                throw;
            }
            catch
            {
                throw;
            }



            return result;
        }

        /// <summary>
        /// Returns a Part used only to carry the trimmed, encrypted code and description. A null
        /// argument makes Trim throw NullReferenceException, which the catch rethrows.
        /// </summary>
        [WebMethod]
        public static Part GetEncryptedPartDesc(string partCode, string description)
        {
            Part result = new Part();
            try
            {
                result.PartCode = Security.Encrypt(partCode.Trim());
                // Trimming happens before encryption, so " AB " and "AB" produce the same input to
                // Security.Encrypt.
                result.Description = Security.Encrypt(description.Trim());
            }
            catch (Exception)
            {
                throw;
            }


            return result;
        }

        #endregion
    }
}

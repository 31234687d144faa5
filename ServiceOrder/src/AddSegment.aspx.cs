/*
 * Builds the popup page that creates either a new service order header or a new segment on an
 * existing order, depending on the "action" query parameter. Page_Load reads the request values on
 * every request. On the first load it seeds hidden fields and calls SetDetailsOnLoad, which
 * fetches default parameters, the existing order and equipment details through WCF proxies and
 * fills labels and hidden fields. On postback, btnCreateOrder_Click or btnCreateSegment_Click
 * reads those hidden fields back into a ServiceOrder contract, sends it to CreateNewServiceOrder,
 * and registers a client-side success or failure alert built from the returned key/value pairs or
 * from markers in the exception text. The static web methods serve client-side lookups by creating
 * a throwaway page instance, so that they can reuse the ServiceOpen/ServiceClose proxy helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ServiceOrder.ServiceOrderService;
using pribeVik.ServiceTechManager.DataContracts;
using ServiceOrder.CustomerService;
using ServiceOrder.SettingsService;
using ServiceOrder.EquipmentService;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.UserAuthentication;
namespace ServiceOrder
{
    public partial class AddSegment : System.Web.UI.Page
    {
        #region Variables
        /// <summary>
        /// Service-order proxy. ServiceOpen("ServiceOrderService") replaces it with a fresh client
        /// before each call, so it lives for one request, or for one throwaway instance in the
        /// static web methods.
        /// </summary>
        ServiceOrderClient proxyServiceOrder;
        pribeVik.ServiceTechManager.DataContracts.ServiceOrderHeader objServiceOrderHeader;
        /// <summary>
        /// Equipment proxy used for unit lookups in SetDetailsOnLoad and in
        /// GetCustomerEquipmentDetails; ServiceOpen recreates it on every call.
        /// </summary>
        EquipmentServiceClient proxyEquipment;
        CustomerServiceClient proxyCustomer;
        SettingsClient proxySettings;
        /// <summary>
        /// Starts as an empty instance and is replaced by the service result whenever
        /// SetDetailsOnLoad fetches a unit's details.
        /// </summary>
        private EquipmentInfo objEquipmentInfo = new EquipmentInfo();
        /// <summary>
        /// Request values are recomputed by Page_Load on every request, including postbacks,
        /// because instance fields do not survive between requests. With action "seg" most of them
        /// come from the query string; otherwise only company and serviceCenter are set, from the
        /// current user, and the rest stay empty.
        /// </summary>
        string so = string.Empty, sos = string.Empty, company = string.Empty, unitNumber = string.Empty, status = string.Empty, customerCode = string.Empty, customer = string.Empty, serviceCenter = string.Empty, action = string.Empty;
        private static Dictionary<string, pribeVik.Settings.DataContracts.ServiceCenterParameters> ServiceCentersSettings;

        /// <summary>
        /// Filled by SetDetailsOnLoad only for action "seg" on the first load; it stays null on
        /// postbacks and for the other actions.
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder SelectedOrder;

        /// <summary>
        /// Taken from the signed-in user in Page_Load and passed to GetServiceOrder as the
        /// technician argument.
        /// </summary>
        private pribeVik.OrganisationManager.DataContracts.Employee Technician;
        /// <summary>
        /// Window bounds taken from the query string for "seg" and passed to GetServiceOrder; for
        /// the other actions they keep the DateTime default value.
        /// </summary>
        DateTime estStartTime;
        DateTime estEndTime;
        #endregion

        #region Page Events
        /// <summary>
        /// Page Load 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a signed-in user, the startup script calls parent.closeandReload() so
                // that the hosting window closes this popup and reloads. The method then returns
                // before any query parameter is read.
                if (Authentication.CurrentUser == null)
                {
                    string loginUrl = System.Web.Security.FormsAuthentication.LoginUrl;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
                    return;
                }
                Technician = Authentication.CurrentUser;

                // The "action" parameter is required, because Trim on a missing value throws a
                // NullReferenceException, which the catch rethrows. The actions handled in this
                // file are "seg", "order" and "frmMenu".
                action = Request.QueryString["action"].Trim();
                // For a segment, every parameter read with Trim must be present; so and sos are
                // taken as they are and may be null. Convert.ToDateTime returns DateTime.MinValue
                // for a missing date and throws FormatException for text it cannot parse.
                if (action == "seg")
                {
                    so = Request.QueryString["so"];
                    sos = Request.QueryString["sos"];
                    company = Request.QueryString["company"].Trim();
                    unitNumber = Request.QueryString["unitnumber"].Trim();
                    status = Request.QueryString["status"].Trim();
                    customerCode = Request.QueryString["custCode"].Trim();
                    customer = Request.QueryString["customer"].Trim();
                    estStartTime = Convert.ToDateTime(Request.QueryString["eststrtime"]);
                    estEndTime = Convert.ToDateTime(Request.QueryString["estendtime"]);
                    serviceCenter = Request.QueryString["servicecenter"].Trim();
                }
                else
                {
                    // For "order" and "frmMenu", the company and service center come from the
                    // signed-in user's profile rather than from the URL.
                    company = pribeVik.UserAuthentication.Authentication.CurrentUser.Company;
                    serviceCenter = pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter;
                }

                // Initial population runs only on the first GET. On postbacks the hidden fields,
                // possibly changed by client-side lookups, carry the values that the button
                // handlers read.
                if (!IsPostBack)
                {
                    // Clears any header object left in session by an earlier use of the page
                    // before this page starts its own flow.
                    Session["objServiceOrderHeader"] = null;
                    hdnCompany.Value = company;
                    hdnStatus.Value = status;
                    if (action == "seg")
                    {
                        // A segment starts with both the order customer and the equipment-owner
                        // customer set to the query-string customer; SetDetailsOnLoad may later
                        // replace the owner code with the value from the equipment record.
                        hdnCustomerCode.Value = customerCode;
                        hdnEquipmentOwnerCustomerCode.Value = customerCode;
                    }
                    hdnAddress.Value = "";
                    // The order number is kept in a hidden field so that btnCreateSegment_Click
                    // can send it on postback; for the order actions so is empty.
                    hdnServiceOrderNo.Value = so;
                    // "frmMenu" is not copied into hdnAction, which then keeps its markup value;
                    // "seg" and "order" are copied.
                    if (action != "frmMenu")
                    {
                        hdnAction.Value = action;
                    }

                    // Must come after the assignments above, because SetDetailsOnLoad branches on
                    // action, uses so, sos, company and the time window, and writes more hidden
                    // fields.
                    SetDetailsOnLoad();
                }
                // Runs on every request, postbacks included, because the code-set label texts, the
                // radio list items and the client variable script are rebuilt each time.
                ApplyCultureSpecificNames();
            }
            catch (Exception)
            {

                // Rethrows the exception unchanged, so errors reach the normal ASP.NET error
                // handling.
                throw;
            }
        }
        #endregion



        #region Save Events
        /// <summary>
        /// Save changes to Service Order page records
        /// </summary>
        /// <param name="sender"> object sender object</param>
        /// <param name="e">EventArgs object</param>
        protected void btnCreateOrder_Click(object sender, EventArgs e)
        {
            // Set to true only when the service returns at least one key/value pair; an empty
            // array leads to the localized failure alert instead.
            bool IsCreated = false;
            string strResultHeader = string.Empty, strResultMessage = string.Empty,
                   strRedirectURL = string.Empty, strServiceOrderNo = string.Empty,
                   strAssignmentStartDate = string.Empty, strAssignmentEndDate = string.Empty, informationMessageList = string.Empty;
            try
            {
                bool isSegCreation = Convert.ToBoolean(Authentication.CurrentSettings.AddBreakInConsolidatedTime);
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder objOrderhdr = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder objSegmentDetails = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                // CreateHeader asks the service for a new order header. ServiceOrderNo is sent
                // empty, and the number the service assigns comes back under the "ServiceOrderNo"
                // key.
                objOrderhdr.OrderCreationAction = OrderCreationAction.CreateHeader;
                objOrderhdr.ServiceCenter = serviceCenter;
                objOrderhdr.ServiceOrderNo = string.Empty;
                // Equipment, customer and worksite values are read from hidden fields, not labels,
                // because label text is not posted back. The hidden fields were filled on load or
                // by client-side lookups.
                objOrderhdr.ModelNo = hdnModelCodeValue.Value;
                objOrderhdr.ManufacturerCode = hdnManufacturerCodeValue.Value;
                objOrderhdr.CustomerCode = hdnCustomerCode.Value;
                objOrderhdr.JobGroup = txtJobGroup.Text.ToString().Trim();
                objOrderhdr.UnitNo = hdnUnitValue.Value;
                Address addrs = new Address();
                addrs.AddressCode = hdnAddressCode.Value;
                objOrderhdr.WorksiteAddress = addrs;
                // Job code, its unique ID and service type are sent only when no job group is
                // entered. In that case Convert.ToInt32 needs an integer in hdnJobCodeUniqueID: an
                // empty or non-numeric value throws FormatException, which reaches the last catch
                // branch and shows the connection-failure alert.
                if (txtJobGroup.Text == string.Empty)
                {
                    objOrderhdr.JobCode = txtJobCode.Text.ToString().Trim();
                    objOrderhdr.JobCodeUniqueID = Convert.ToInt32(hdnJobCodeUniqueID.Value);
                    objOrderhdr.ServiceType = txtServiceType.Text;
                }

                // The proxy is opened just before the call and closed right after it. If the call
                // throws, ServiceClose is skipped and the catch aborts the proxy instead.
                ServiceOpen("ServiceOrderService");
                // The result is a flat array of key/value pairs. Failures arrive as exceptions
                // whose Message carries a marker such as "HEADERCREATIONFAILED", which the catch
                // block below dispatches on.
                pribeVik.CommonComponents.DataContracts.KeyValuePair[] objKeyValue = proxyServiceOrder.CreateNewServiceOrder(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                                                                                                                                                            pribeVik.UserAuthentication.Authentication.CurrentUser,
                                                                                                                                                            objOrderhdr
                                                                                                                                                            );
                ServiceClose("ServiceOrderService");


                if (objKeyValue.Length != 0)
                {
                    IsCreated = true;

                    // Each key is looked up with SingleOrDefault, so the array may hold each key
                    // at most once; a duplicate key throws InvalidOperationException, which ends
                    // in the generic catch branch.
                    strResultHeader = objKeyValue.Where(kv => kv.Key.Equals("MessageHeader")).SingleOrDefault().Value;
                    // The service separates lines with "|", which become HTML breaks, and
                    // apostrophes are removed because the text is placed inside single-quoted
                    // JavaScript string literals. For example, "Order created|Released" becomes
                    // "Order created<br/>Released".
                    strResultMessage = objKeyValue.Where(kv => kv.Key.Equals("MessageDisplay")).SingleOrDefault().Value.Replace("|", "<br/>").Replace("'", "");
                    strRedirectURL = objKeyValue.Where(kv => kv.Key.Equals("RedirectTo")).SingleOrDefault().Value;
                    strServiceOrderNo = objKeyValue.Where(kv => kv.Key.Equals("ServiceOrderNo")).SingleOrDefault().Value;
                    strAssignmentStartDate = objKeyValue.Where(kv => kv.Key.Equals("AssignmentStartDate")).SingleOrDefault().Value;
                    strAssignmentEndDate = objKeyValue.Where(kv => kv.Key.Equals("AssignmentEndDate")).SingleOrDefault().Value;
                    // The information messages get a leading line break so that they appear under
                    // the main message in the alert.
                    informationMessageList = "<br/>" + objKeyValue.Where(kv => kv.Key.Equals("InformationMessages")).SingleOrDefault().Value;
                }
                if (IsCreated)
                {
                    // orderSuccessAlert takes six positional arguments in this order: message plus
                    // information lines, header, redirect target, order number, assignment start
                    // and assignment end. The client function must keep that order.
                    ScriptManager.RegisterClientScriptBlock(this,
                                                                          this.GetType(),
                                                                          "Error",
                                                                          "orderSuccessAlert('" + strResultMessage + informationMessageList + "','" + strResultHeader + "','" + strRedirectURL + "','" + strServiceOrderNo + "','" + strAssignmentStartDate + "','" + strAssignmentEndDate + "');",
                                                                          true
                                                                         );
                }
                else
                {
                    // Used when the service returned an empty array; informationMessageList is
                    // still empty at this point, so only the localized texts are shown.
                    strResultHeader = I18NResources.GetContMappByKey("SOMETHINGWRONG");
                    strResultMessage = I18NResources.GetContMappByKey("_OrderCreateFail_");

                    ScriptManager.RegisterClientScriptBlock(this.Page,
                                                            this.Page.GetType(),
                                                            "Error",
                                                            "orderFailureAlert('" + strResultHeader + informationMessageList + "' , '" + strResultMessage + "');",
                                                            true
                                                                );
                }
            }
            catch (Exception ex)
            {
                // Abort is used instead of Close because the channel may be faulted. ServiceAbort
                // skips a proxy that is still null, for example when the exception came from
                // building the request before ServiceOpen ran.
                ServiceAbort("ServiceOrderService");
                // Branches are chosen from the exception text. "NORESPONSERECEIVED" and
                // "GenericBDEError" must match the whole message, while the other markers may
                // appear anywhere in it. The first branch that fits wins.
                if (ex.Message == "NORESPONSERECEIVED")
                {
                    strResultMessage = I18NResources.GetContMappByKey("_OrderCreateFail_");

                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "Error",
                                                            "orderFailureAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "' , '" + I18NResources.GetContMappByKey("_Warning_") + "');",
                                                            true
                                                            );
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // Authorization failures send the user to the forms login page;
                    // Response.Redirect with true ends the response immediately.
                    string url = System.Web.Security.FormsAuthentication.LoginUrl;
                    Response.Redirect(url, true);
                }
                else if (ex.Message.Contains("HEADERCREATIONFAILED"))
                {
                    strResultMessage = I18NResources.GetContMappByKey("_OrderCreateFail_");
                    // Marker messages have the form "MARKER^detail", and the text after the first
                    // "^" is shown. For example, "HEADERCREATIONFAILED^No price|No address" yields
                    // "No price<br/>No address". A message with the marker but no "^" makes the
                    // index throw inside this catch.
                    string strFailureMessage = ex.Message.Split('^')[1].Replace("|", "<br/>").Replace("'", "");

                    strResultMessage = I18NResources.GetContMappByKey("_OrderCreateFail_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "orderFailureAlert",
                                                            "orderFailureAlert('" + strFailureMessage + informationMessageList + "','" + strResultMessage + "');",
                                                            true);
                }
                else if (ex.Message.Contains("HEADERRELEASEFAILED"))
                {
                    // Same "MARKER^detail" format as above; here only the "|" separators are
                    // converted to breaks before the detail is shown under a release-failure
                    // title.
                    string strFailureMessage = ex.Message.Split('^')[1];
                    strResultMessage = I18NResources.GetContMappByKey("_OrderCreateBtReleaseFail_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "Error",
                                                            "orderFailureAlert('" + strFailureMessage.Replace("|", "<br/>") + informationMessageList + "' , '" + strResultMessage + "');",
                                                            true
                                                            );
                }
                else if (ex.Message.Contains("SEGMENTCREATIONFAILED"))
                {
                    // Same marker format as above; the detail after "^" is shown under the
                    // localized segment-creation failure title.
                    string strFailureMessage = ex.Message.Split('^')[1];
                    strResultMessage = I18NResources.GetContMappByKey("_SegCreateFail_");

                    ScriptManager.RegisterClientScriptBlock(this,
                                                                          this.GetType(),
                                                                          "Error",
                                                                          "orderFailureAlert('" + strFailureMessage.Replace("|", "<br/>") + informationMessageList + "' , '" + strResultMessage + "');",
                                                                          true
                                                                         );
                }
                else if (ex.Message.Contains("SEGMENTRELEASEFAILED"))
                {
                    // Same marker format as above; the detail after "^" is shown under the segment
                    // release-failure title.
                    string strFailureMessage = ex.Message.Split('^')[1];
                    strResultMessage = I18NResources.GetContMappByKey("_SegCreateBtReleaseFail_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "Error",
                                                            "orderFailureAlert('" + strFailureMessage.Replace("|", "<br/>") + informationMessageList + "' , '" + strResultMessage + "');",
                                                            true
                                                            );
                }
                else if (ex.Message == "GenericBDEError")
                {
                    // "GenericBDEError" shows the same localized connection-failure text and
                    // warning title as the unmatched case below.
                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "Error",
                                                            "orderFailureAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "' , '" + I18NResources.GetContMappByKey("_Warning_") + "');",
                                                            true
                                                           );
                }
                else
                {
                    // Any other exception ends here, including parse errors in the request values
                    // and duplicate result keys, so the user sees the connection-failure text
                    // rather than the exception message.
                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "Error",
                                                            "orderFailureAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "' , '" + I18NResources.GetContMappByKey("_Warning_") + "');",
                                                            true
                                                            );
                }
            }
        }
        /// <summary>
        /// Creates new Segment
        /// </summary>
        /// <param name="sender"> object sender object</param>
        /// <param name="e"> Event arguments</param>
        protected void btnCreateSegment_Click(object sender, EventArgs e)
        {
            // Follows the same flow as btnCreateOrder_Click, but asks for a segment on the
            // existing order and always sends the job fields.
            bool IsCreated = false;
            string strResultHeader = string.Empty, strResultMessage = string.Empty,
                   strRedirectURL = string.Empty, strServiceOrderNo = string.Empty,
                   strAssignmentStartDate = string.Empty, strAssignmentEndDate = string.Empty, informationMessageList = string.Empty;
            try
            {
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder objOrderhdr = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder objSegmentDetails = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                // CreateSegment tells the service to add a segment to the order named in
                // ServiceOrderNo instead of creating a new header.
                objOrderhdr.OrderCreationAction = OrderCreationAction.CreateSegment;
                objOrderhdr.CustomerCode = hdnCustomerCode.Value;
                objOrderhdr.JobGroup = txtJobGroup.Text.ToString().Trim();
                objOrderhdr.ManufacturerCode = hdnManufacturerCodeValue.Value;
                objOrderhdr.ModelNo = hdnModelCodeValue.Value;
                // The order number is read from the hidden field that Page_Load set from the "so"
                // parameter on the first load.
                objOrderhdr.ServiceOrderNo = hdnServiceOrderNo.Value;
                objOrderhdr.UnitNo = hdnUnitValue.Value;
                Address addrs = new Address();
                addrs.AddressCode = hdnAddressCode.Value;
                objOrderhdr.WorksiteAddress = addrs;
                objOrderhdr.JobCode = txtJobCode.Text.ToString().Trim();
                // Always parsed here, so hdnJobCodeUniqueID must hold an integer. SetDetailsOnLoad
                // fills it from the default parameters when they are available, and an empty value
                // throws FormatException, which leads to the generic failure alert.
                objOrderhdr.JobCodeUniqueID = Convert.ToInt32(hdnJobCodeUniqueID.Value);
                objOrderhdr.ServiceType = txtServiceType.Text;
                // Page_Load re-read serviceCenter for this request before the click handler ran.
                objOrderhdr.ServiceCenter = serviceCenter;

                // The proxy is opened and closed around the single call, as in
                // btnCreateOrder_Click; on an exception it is aborted in the catch block.
                ServiceOpen("ServiceOrderService");
                pribeVik.CommonComponents.DataContracts.KeyValuePair[] objKeyValue = proxyServiceOrder.CreateNewServiceOrder(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                                                                                                                                                            pribeVik.UserAuthentication.Authentication.CurrentUser,
                                                                                                                                                            objOrderhdr
                                                                                                                                                            );
                ServiceClose("ServiceOrderService");


                // A non-empty result counts as success. Each key must occur at most once because
                // of SingleOrDefault.
                if (objKeyValue.Length != 0)
                {
                    IsCreated = true;
                    // Unlike the order handler, apostrophes are also removed from the header here,
                    // because it too goes into a single-quoted JavaScript argument.
                    strResultHeader = objKeyValue.Where(kv => kv.Key.Equals("MessageHeader")).SingleOrDefault().Value.Replace("'", "");
                    strResultMessage = objKeyValue.Where(kv => kv.Key.Equals("MessageDisplay")).SingleOrDefault().Value.Replace("|", "<br/>").Replace("'", "");
                    strRedirectURL = objKeyValue.Where(kv => kv.Key.Equals("RedirectTo")).SingleOrDefault().Value;
                    strServiceOrderNo = objKeyValue.Where(kv => kv.Key.Equals("ServiceOrderNo")).SingleOrDefault().Value;
                    strAssignmentStartDate = objKeyValue.Where(kv => kv.Key.Equals("AssignmentStartDate")).SingleOrDefault().Value;
                    strAssignmentEndDate = objKeyValue.Where(kv => kv.Key.Equals("AssignmentEndDate")).SingleOrDefault().Value;
                    informationMessageList = "<br/>" + objKeyValue.Where(kv => kv.Key.Equals("InformationMessages")).SingleOrDefault().Value;
                }
                if (IsCreated)
                {
                    // The call passes the same six arguments in the same order as the order
                    // handler. Registering a second block with the same type and key in one
                    // request is ignored by ScriptManager.
                    ScriptManager.RegisterClientScriptBlock(this,
                                                                          this.GetType(),
                                                                          "Warning",
                                                                          "orderSuccessAlert('" + strResultMessage + informationMessageList + "','" + strResultHeader + "','" + strRedirectURL + "','" + strServiceOrderNo + "','" + strAssignmentStartDate + "','" + strAssignmentEndDate + "');",
                                                                          true
                                                                         );
                }
                else
                {
                    // Used when the service returned an empty array; the texts are localized and
                    // informationMessageList is still empty.
                    strResultHeader = I18NResources.GetContMappByKey("SOMETHINGWRONG");
                    strResultMessage = I18NResources.GetContMappByKey("_SegCreateFail_");

                    ScriptManager.RegisterClientScriptBlock(this.Page,
                                                            this.Page.GetType(),
                                                            "Warning",
                                                            "orderFailureAlert('" + strResultHeader + informationMessageList + "' , '" + strResultMessage + "');",
                                                            true
                                                                );
                }
            }
            catch (Exception ex)
            {
                // Aborts the service-order proxy whatever its state before any alert is built.
                ServiceAbort("ServiceOrderService");
                // "NORESPONSERECEIVED" must match the whole message and shows the
                // connection-failure text with a warning title.
                if (ex.Message == "NORESPONSERECEIVED")
                {
                    strResultMessage = I18NResources.GetContMappByKey("_OrderCreateFail_");

                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "Warning",
                                                            "orderFailureAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "' , '" + I18NResources.GetContMappByKey("_Warning_") + "');",
                                                            true);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // Authorization failures end the response with a redirect to the forms login
                    // page.
                    string url = System.Web.Security.FormsAuthentication.LoginUrl;
                    Response.Redirect(url, true);
                }
                else if (ex.Message.Contains("HEADERCREATIONFAILED"))
                {
                    // The detail after "^" is shown with breaks for "|" under the header-creation
                    // failure title; without a "^" the index throws inside this catch.
                    string faultDetail = ex.Message.Split('^')[1];
                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "orderFailureAlert",
                                                            "orderFailureAlert('" + faultDetail.Replace("|", "<br/>") + informationMessageList + "','" + I18NResources.GetContMappByKey("_HdrCreateFail_") + "');",
                                                            true
                                                             );
                }
                else if (ex.Message.Contains("SEGMENTCREATIONFAILED"))
                {
                    // Same marker handling as above, under the segment-creation failure title.
                    string faultDetail = ex.Message.Split('^')[1];
                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "orderFailureAlert",
                                                             "orderFailureAlert('" + faultDetail.Replace("|", "<br/>") + informationMessageList + "','" + I18NResources.GetContMappByKey("_SegCreateFail_") + "');",
                                                            true
                                                            );
                }
                else if (ex.Message.Contains("SEGMENTRELEASEFAILED"))
                {
                    // Same marker handling as above, under the segment release-failure title.
                    string strFailureMessage = ex.Message.Split('^')[1];
                    strResultMessage = I18NResources.GetContMappByKey("_SegCreateBtReleaseFail_");
                    ScriptManager.RegisterClientScriptBlock(this,
                                                            this.GetType(),
                                                            "Error",
                                                            "orderFailureAlert('" + strFailureMessage.Replace("|", "<br/>") + informationMessageList + "' , '" + strResultMessage + "');",
                                                            true
                                                            );
                }
                else
                {
                    // The unmatched case registers the alert on the current handler cast to Page,
                    // keyed by typeof(Page); the message is the same connection-failure text as
                    // the order handler uses.
                    ScriptManager.RegisterClientScriptBlock(System.Web.HttpContext.Current.Handler as Page,
                                                            typeof(Page),
                                                            "Warning",
                                                            "orderFailureAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');",
                                                            true
                                                           );
                }
            }
        }

        protected void btnAddEquipment_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Service Events
        /// <summary>
        /// Open any service
        /// </summary>
        /// <param name="servicesname">  Service name eg : ProductManagerService  </param>
        private void ServiceOpen(string servicesname)
        {
            // Each service named in servicesname gets a freshly built client, which is then
            // opened. Names are matched with Contains, so one argument can name several services;
            // for example, "ServiceOrderService,EquipmentService" opens both proxies.
            try
            {
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrderClient();

                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                // A newly built client is in the Created state, so this condition holds and Open
                // runs. Any exception from Open is passed to the caller unchanged.
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }
                // The equipment proxy follows the same create-then-open steps as the service-order
                // proxy above.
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
                // The customer proxy follows the same create-then-open steps.
                if (servicesname.Contains("CustomerService"))
                {
                    proxyCustomer = new CustomerServiceClient();

                }

                if (servicesname.Contains("CustomerService") && proxyCustomer.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("CustomerService");
                }
                if (servicesname.Contains("CustomerService") && proxyCustomer.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyCustomer.Open();
                }
                // The settings proxy follows the same create-then-open steps.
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

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Close any service
        /// </summary>
        /// <param name="servicesname">service name eg : Productmanagerservice</param>
        private void ServiceClose(string servicesname)
        {
            // Closes each named proxy that exists and is not already closed. In WCF, Close on a
            // faulted channel throws, which is why the error paths call ServiceAbort instead.
            try
            {
                // A null check comes first because a proxy field stays null until ServiceOpen has
                // created it.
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
        /// Abort Service
        /// </summary>
        /// <param name="servicesname">service name eg : Productmanagerservice</param>
        private void ServiceAbort(string servicesname)
        {
            // Abort ends each named proxy immediately, without the close handshake, and works in
            // any communication state, including Faulted. Proxies that were never created are left
            // alone.
            try
            {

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
                        proxyCustomer = new CustomerServiceClient();
                    }
                    proxyCustomer.Abort();
                }

                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    if (proxySettings == null)
                    {
                        proxySettings = new SettingsClient();
                    }
                    proxySettings.Abort();
                }
            }
            catch
            { throw; }
        }
        #endregion

        #region GUI Specific Names

        private void ApplyCultureSpecificNames()
        {
            // Builds a JavaScript fragment of global variable assignments from localized texts.
            // For example, if "_Yes_" resolves to Yes, the fragment gains yes='Yes'; and the
            // page's client code can then use these variables.
            string varName, varVal;

            //string placeholders
            System.Text.StringBuilder objStrResourceDictionary = new System.Text.StringBuilder();

            // Each of these lines follows one pattern: choose the client variable name, look up
            // its localized text, and append name='text'; to the builder.
            varName = "modelPlaceholder"; varVal = I18NResources.GetContMappByKey("_ModelCode_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "equipPlaceHldr"; varVal = I18NResources.GetContMappByKey("_EquipPlaceHldr_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "yes"; varVal = I18NResources.GetContMappByKey("_Yes_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "no"; varVal = I18NResources.GetContMappByKey("_No_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "inshop"; varVal = I18NResources.GetContMappByKey("_InShop_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "onfield"; varVal = I18NResources.GetContMappByKey("_OnField_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "selcustomer"; varVal = I18NResources.GetContMappByKey("_SelCust_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "selequip"; varVal = I18NResources.GetContMappByKey("_SelEuip_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "selwrkloc"; varVal = I18NResources.GetContMappByKey("_SelWrkLoc_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            varName = "sertypblk"; varVal = I18NResources.GetContMappByKey("_SerTypBlk_"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");
            
            varName = "alert"; varVal = I18NResources.GetContMappByKey("AlertHdr"); objStrResourceDictionary.Append(varName + "='" + varVal + "';");

            //Equipment panel labels
            lgdEquipment.Text = I18NResources.GetContMappByKey("_Equipment_");
            // The equipment panel labels and the lookup tooltip are set from localized keys on
            // every request, so postbacks show the same language.
            lblEquipment.Text = I18NResources.GetContMappByKey("_Equipment_");
            imgSearchEquipment.ToolTip = I18NResources.GetContMappByKey("_EquipLookUp_");

            srcByModel.Text = I18NResources.GetContMappByKey("_SrcByModel_");
            btnAddEquipment.Text = I18NResources.GetContMappByKey("_BtnAddEquipment_");
            lblUnit.Text = I18NResources.GetContMappByKey("_Unit_");
            lblModelCode.Text = I18NResources.GetContMappByKey("_ModelCode_");
            lblSerialNo.Text = I18NResources.GetContMappByKey("_lblSerialNo_");
            lblManufacturer.Text = I18NResources.GetContMappByKey("_Manufacturer_");
            lblEquipmentType.Text = I18NResources.GetContMappByKey("_EquipmentType_");
            lblProductCategory.Text = I18NResources.GetContMappByKey("_ProductCategory_");
            lblPhysicalStatus.Text = I18NResources.GetContMappByKey("_PhysicalStatus_");
            lblOwnershipStatus.Text = I18NResources.GetContMappByKey("_lblOwnershipStatus_");

            //Customer panel Labels
            lgdCustomer.Text = I18NResources.GetContMappByKey("_CCustomer_");
            lblCustomer.Text = I18NResources.GetContMappByKey("_CCustomer_");
            // The placeholder is added as a raw HTML attribute because the Web Forms TextBox has
            // no placeholder property.
            txtCustomer.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_CustPlaceHldr_"));

            // The customer caption gets a trailing " :" after the localized text.
            lblCust.Text = I18NResources.GetContMappByKey("_Customer_")+" :";

            //work details panel labels
            lgdWorkDetails.Text = I18NResources.GetContMappByKey("_WorkDetails_");
            // Each text box in the work details panel gets a localized label and a localized
            // placeholder attribute.
            lblJobCode.Text = I18NResources.GetContMappByKey("_JobCode_");
            txtJobCode.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_JobPlaceHldr_"));
            lblJobGroup.Text = I18NResources.GetContMappByKey("_JobGroup_");
            txtJobGroup.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_JobGroupPlcHldr_"));
            lblByModel.Text = I18NResources.GetContMappByKey("_lblByModel_");
            lblServiceType.Text = I18NResources.GetContMappByKey("_ServiceType_");
            txtServiceType.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_SerTypePlcHldr_"));
            lblWorkLocation.Text = I18NResources.GetContMappByKey("_WrkLoc_");
            txtAddress.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_AddrPlcHldr_"));
            lblWorkAddress.Text = I18NResources.GetContMappByKey("lblHAdd");

            //buttons
            btnCreateOrder.Text = I18NResources.GetContMappByKey("_btnAddOrder_");
            btnCancel.Text = I18NResources.GetContMappByKey("_Cancel_");
            btnCreateSegment.Text = I18NResources.GetContMappByKey("_BtnCreateSeg_");

            // The list is cleared first so that the two items appear once per request, although
            // this method runs on every request. The values "eo" and "rc" are what
            // SetDetailsOnLoad selects for rented equipment.
            rbCustType.Items.Clear();
            rbCustType.Items.Add(new ListItem(I18NResources.GetContMappByKey("_EquipmentOwner_"), "eo"));
            rbCustType.Items.Add(new ListItem(I18NResources.GetContMappByKey("_RentalCustomer_"), "rc"));

            // The two-argument-plus-type overload does not add script tags, so they are written
            // into the string; the block is registered under the key "InitVar".
            ClientScript.RegisterClientScriptBlock(this.GetType(), "InitVar", "<script>" + objStrResourceDictionary.ToString() + ";</script>");
        }

        #endregion
        
        #region Private methods

        /// <summary>
        /// "seg" gives segment mode: the header names the order, the segment button is shown and
        /// the job group is locked. Any other action gives order mode, which shows the create-order
        /// button and the order-details tab title.
        /// </summary>
        private void ResetControls()
        {
            if (action == "seg")
            {
                // The order number comes from the URL, so it is HTML-encoded before it is added to
                // the label text.
                lblHeader.Text = I18NResources.GetContMappByKey("_lblHeaderSeg_")+ HttpUtility.HtmlEncode(so);
                tpSegmentDetails.HeaderText = I18NResources.GetContMappByKey("_SegmentDetails_");
                btnCreateSegment.Visible = true;
                txtJobGroup.Enabled = false;
                imgJobGroup.Visible = false;
            }
            else
            {
                lblHeader.Text = I18NResources.GetContMappByKey("_lblHeader_");
                tpSegmentDetails.HeaderText = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
                btnCreateOrder.Visible = true;
            }
        }

        /// <summary>
        /// Set the details from the service order details
        /// </summary>
        private void SetDetailsOnLoad()
        {
            // Runs once, on the first load. It resets controls for the mode, fetches the user's
            // default order parameters, applies the add-equipment access right, and then fills the
            // form either from the existing order ("seg") or from the defaults
            // ("order"/"frmMenu"). Each service call opens and closes its own proxy.
            try
            {
                ResetControls();
                DataContracts.ServiceManager.SODefaultParameters sODefaultParameters = null;
                ServiceOpen("ServiceOrderService");
                // The defaults are looked up for the signed-in employee, company, service center
                // and data language. The result may be null, which the "seg" branch checks and
                // which makes the order branch skip all prefilling.
                sODefaultParameters = proxyServiceOrder.GetSODefaultParameters(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                                                              Authentication.CurrentUser.EmployeeNo,
                                                              Authentication.CurrentUser.Company,
                                                              Authentication.CurrentUser.ServiceCenter,
                                                              Authentication.CurrentUser.ERPDataLang);
                ServiceClose("ServiceOrderService");

                // Check for Accessrights

                bool allowViewAddEquipment = Authentication.AccessRights.Where(a => a.MenuCode.ToLower() == "addequipment").DefaultIfEmpty(new AccessRights()).Single().View;
                bool allowAuthorizeAddEquipment = Authentication.AccessRights.Where(a => a.MenuCode.ToLower() == "addequipment").DefaultIfEmpty(new AccessRights()).Single().Authorize;
                if (!allowViewAddEquipment)
                {
                    btnAddEquipment.Visible = false;
                }
                else
                {
                    if (!allowAuthorizeAddEquipment)
                    {
                        btnAddEquipment.Enabled = false;
                        btnAddEquipment.CssClass = "btnCommonStyleDisabled medium btnAddEquipmentDisabled";
                    }
                }
                // In segment mode the job group panel and the customer search are hidden; the
                // customer shown comes from the existing order.
                if (action == "seg")
                {
                    pnlJobGroup.Visible = false;
                    imgSearchCustomer.Visible = false;
                    // service call
                    ServiceOpen("ServiceOrderService");
                    // The existing order is fetched by so and sos together with the time window,
                    // company and service center from the URL; the two false flags are passed as
                    // given.
                    SelectedOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken,
                                                                                Technician,
                                                                                so,
                                                                                sos,
                                                                                estStartTime,
                                                                                estEndTime,
                                                                                company,
                                                                                serviceCenter,
                                                                                false,
                                                                                false,
                                                                                Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ServiceOrderService");
                    if (SelectedOrder != null)
                    {
                        // The customer is shown as "name (code)" with the code trimmed; for
                        // example, name "Depot A" and code "C100 " give "Depot A (C100)".
                        lblCustomerDetails.Text = SelectedOrder.Customer + " (" + SelectedOrder.CustomerCode.Trim() + ")";
                        hdnCustomerDetails.Value = SelectedOrder.Customer + " (" + SelectedOrder.CustomerCode.Trim() + ")";
                        // When defaults exist they supply the job code, its unique ID and the
                        // service type; otherwise only the job code box is cleared.
                        if (sODefaultParameters != null)
                        {
                            txtJobCode.Text = sODefaultParameters.JobCode;
                            hdnJobCode.Value = sODefaultParameters.JobCode;
                            hdnJobCodeUniqueID.Value = sODefaultParameters.JobCodeUniqueID;
                            txtServiceType.Text = sODefaultParameters.ServiceType;
                            hdnServiceType.Value = sODefaultParameters.ServiceType;
                            lblServiceTypeDesc.Text = sODefaultParameters.ServiceTypeDesc;
                            hdnServiceTypeDesc.Value = sODefaultParameters.ServiceTypeDesc;
                        }
                        else
                        {
                            txtJobCode.Text = string.Empty;
                        }
                        // The job group is cleared because segments do not use one; the box was
                        // also disabled by ResetControls.
                        txtJobGroup.Text = string.Empty;
                        // The worksite is shown as "address (code)". hdnAddressCode keeps only the
                        // code, with null turned into an empty string, and that is what the create
                        // calls send.
                        lblWorksiteAddress.Text = SelectedOrder.DisplayWorksiteAddress + " (" + SelectedOrder.WorksiteAddress.AddressCode + ")";
                        hdnWorksiteAddress.Value = SelectedOrder.DisplayWorksiteAddress + " (" + SelectedOrder.WorksiteAddress.AddressCode + ")";
                        hdnAddressCode.Value = (SelectedOrder.WorksiteAddress.AddressCode == null) ? "" : SelectedOrder.WorksiteAddress.AddressCode;

                        // When the order has a unit, full equipment details are fetched. The
                        // lookup uses unitNumber from the query string, not SelectedOrder.UnitNo.
                        if (SelectedOrder.UnitNo != null && SelectedOrder.UnitNo != "")
                        {
                            ServiceOpen("EquipmentService");
                            objEquipmentInfo = proxyEquipment.GetEquipmentDetails(Authentication.CurrentUser.AccessToken, unitNumber, company, string.Empty, 0, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                            ServiceClose("EquipmentService");
                            // Each equipment value goes to a visible label and to the hidden field
                            // that the create handlers and client code read after postback.
                            lblUnitValue.Text = objEquipmentInfo.UnitNumber;
                            hdnUnitValue.Value = objEquipmentInfo.UnitNumber;
                            lblModelCodeValue.Text = objEquipmentInfo.ModelCode;
                            hdnModelCodeValue.Value = objEquipmentInfo.ModelCode;
                            lblSerialNoValue.Text = objEquipmentInfo.SerialNo;
                            hdnSerialNo.Value = objEquipmentInfo.SerialNo;
                            lblManufacturerValue.Text = objEquipmentInfo.Manufacturer;
                            hdnManufacturerCodeValue.Value = objEquipmentInfo.Manufacturer;
                            lblEquipmentTypeValue.Text = objEquipmentInfo.EquipmentType;
                            hdnEquipType.Value = objEquipmentInfo.EquipmentType;
                            lblProductCategoryValue.Text = objEquipmentInfo.ProductCategory;
                            hdnProductCategoryValue.Value = objEquipmentInfo.ProductCategory;
                            // Overwrites the unique ID set above with the string form of the same
                            // default value.
                            if (sODefaultParameters != null)
                            {
                                hdnJobCodeUniqueID.Value = sODefaultParameters.JobCodeUniqueID.ToString();
                            }
                            lblPhysicalStatusValue.Text = objEquipmentInfo.PhysicalStatus;
                            hdnPhysicalStatusValue.Value = objEquipmentInfo.PhysicalStatus;
                            lblOwnershipStatusValue.Text = objEquipmentInfo.OwnershipStatus;
                            hdnOwnershipStatusValue.Value = objEquipmentInfo.OwnershipStatus;
                            // The rental and owner customer codes and names are both stored, so
                            // that either customer can be chosen when the equipment is rented.
                            hdnRentalCustomerCode.Value = objEquipmentInfo.RentalCustomerCode;
                            hdnRentalCustomerName.Value = objEquipmentInfo.RentalCustomerName;
                            hdnEquipmentOwnerCustomerCode.Value = objEquipmentInfo.Customer;
                            hdnEquipmentOwnerCustomerName.Value = objEquipmentInfo.CustomerName;
                            // Physical status "rent" in any letter case shows the customer-type
                            // choice with equipment owner ("eo") preselected; other statuses hide
                            // it.
                            if (hdnPhysicalStatusValue.Value.ToLower() == "rent")
                            {
                                rbCustType.Visible = true;
                                rbCustType.SelectedValue = "eo";

                            }
                            else
                            {
                                rbCustType.Visible = false;
                            }
                        }
                        else
                        {
                            // Without a unit, the model comes from the order. If a manufacturer
                            // code is set, every occurrence of it is removed from the model
                            // number; for example, ModelNo "ABC 320" with ManufacturerCode "ABC"
                            // gives "320" after Replace and Trim.
                            lblModelCodeValue.Text = string.IsNullOrEmpty(SelectedOrder.ManufacturerCode) ? SelectedOrder.ModelNo.Trim() : SelectedOrder.ModelNo.Replace(SelectedOrder.ManufacturerCode, "").Trim();
                            hdnModelCodeValue.Value = lblModelCodeValue.Text;
                            lblManufacturerValue.Text = SelectedOrder.ManufacturerCode;
                            hdnManufacturerCodeValue.Value = SelectedOrder.ManufacturerCode;
                        }
                        // Only an empty UnitNo with a known model triggers
                        // setRestEquipmentData(true) after the page loads; a null UnitNo does not
                        // match string.Empty.
                        if (SelectedOrder.UnitNo == string.Empty && lblModelCodeValue.Text != string.Empty)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, GetType(), "setRestEquipmentData", "setRestEquipmentData(true);", true);
                        }

                    }

                }
                else if (action == "order" || action == "frmMenu")
                {
                    // For a new order the job group panel is shown and every field is prefilled
                    // from the defaults. When the defaults are null, nothing is filled.
                    pnlJobGroup.Visible = true;
                    if (sODefaultParameters != null)
                    {
                        // The default model and manufacturer fill both the labels and the hidden
                        // fields that btnCreateOrder_Click sends.
                        lblModelCodeValue.Text = sODefaultParameters.Model;
                        lblManufacturerValue.Text = sODefaultParameters.Manufacturer;
                        hdnModelCodeValue.Value = sODefaultParameters.Model;
                        hdnManufacturerCodeValue.Value = sODefaultParameters.Manufacturer;
                        if (action == "frmMenu")
                        {
                            // Coming from the menu with a non-empty "unit" parameter, that unit's
                            // details replace the default model and manufacturer, and the
                            // equipment owner becomes the order customer.
                            if (Request.QueryString["unit"] != null && Request.QueryString["unit"] != string.Empty)
                            {
                                ServiceOpen("EquipmentService");
                                objEquipmentInfo = proxyEquipment.GetEquipmentDetails(Authentication.CurrentUser.AccessToken, Request.QueryString["unit"].Trim(), company, string.Empty, 0, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                                ServiceClose("EquipmentService");
                                lblUnitValue.Text = objEquipmentInfo.UnitNumber;
                                hdnUnitValue.Value = objEquipmentInfo.UnitNumber;
                                lblModelCodeValue.Text = objEquipmentInfo.ModelCode;
                                hdnModelCodeValue.Value = objEquipmentInfo.ModelCode;
                                lblSerialNoValue.Text = objEquipmentInfo.SerialNo;
                                lblManufacturerValue.Text = objEquipmentInfo.Manufacturer;
                                hdnManufacturerCodeValue.Value = objEquipmentInfo.Manufacturer;
                                lblEquipmentTypeValue.Text = objEquipmentInfo.EquipmentType;
                                lblProductCategoryValue.Text = objEquipmentInfo.ProductCategory;
                                hdnJobCodeUniqueID.Value = sODefaultParameters.JobCodeUniqueID.ToString();
                                lblPhysicalStatusValue.Text = objEquipmentInfo.PhysicalStatus;
                                hdnPhysicalStatusValue.Value = objEquipmentInfo.PhysicalStatus;
                                lblOwnershipStatusValue.Text = objEquipmentInfo.OwnershipStatus;
                                // The owner is shown as "name (code)". hdnCustomerCode holds the
                                // code that btnCreateOrder_Click sends as CustomerCode.
                                lblCustomerDetails.Text = objEquipmentInfo.CustomerName + " (" + objEquipmentInfo.Customer + ")";
                                hdnCustomerDetails.Value = objEquipmentInfo.CustomerName + " (" + objEquipmentInfo.Customer + ")";
                                hdnCustomerCode.Value = objEquipmentInfo.Customer;
                                hdnEquipmentOwnerCustomerCode.Value = objEquipmentInfo.Customer;
                                hdnEquipmentOwnerCustomerName.Value = objEquipmentInfo.CustomerName;
                                hdnRentalCustomerCode.Value = objEquipmentInfo.RentalCustomerCode;
                                hdnRentalCustomerName.Value = objEquipmentInfo.RentalCustomerName;
                                // Same rental rule as in segment mode: "rent" in any case shows
                                // the choice with "eo" preselected.
                                if (hdnPhysicalStatusValue.Value.ToLower() == "rent")
                                {
                                    rbCustType.Visible = true;
                                    rbCustType.SelectedValue = "eo";
                                }
                                else
                                {
                                    rbCustType.Visible = false;
                                }
                            }
                        }
                        // Only "order" with a non-blank default model calls
                        // setRestEquipmentData(true); "frmMenu" always calls it with false, even
                        // when a unit was loaded.
                        if (sODefaultParameters.Model.Trim() != string.Empty && action != "frmMenu")
                        {
                            ScriptManager.RegisterStartupScript(this.Page, GetType(), "setRestEquipmentData", "setRestEquipmentData(true);", true);
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this.Page, GetType(), "setRestEquipmentData", "setRestEquipmentData(false);", true);
                        }

                        // The remaining defaults (job code, unique ID, activity group, service
                        // type and worksite) fill the text boxes, labels and hidden fields; the
                        // worksite is shown as "line (code)".
                        txtJobCode.Text = sODefaultParameters.JobCode;
                        hdnJobCodeUniqueID.Value = sODefaultParameters.JobCodeUniqueID;
                        txtJobGroup.Text = sODefaultParameters.ActivityGroup;
                        hdnJobGroup.Value = sODefaultParameters.ActivityGroup;
                        txtServiceType.Text = sODefaultParameters.ServiceType;
                        hdnServiceType.Value = sODefaultParameters.ServiceType;
                        lblServiceTypeDesc.Text = sODefaultParameters.ServiceTypeDesc;
                        hdnServiceTypeDesc.Value = sODefaultParameters.ServiceTypeDesc;
                        lblWorksiteAddress.Text = sODefaultParameters.WorksiteAddress.AddressLine + " (" + sODefaultParameters.WorksiteAddress.AddressCode + ")";
                        hdnWorksiteAddress.Value = sODefaultParameters.WorksiteAddress.AddressLine + " (" + sODefaultParameters.WorksiteAddress.AddressCode + ")";
                        hdnAddressCode.Value = sODefaultParameters.WorksiteAddress.AddressCode;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Web Methods
        /// <summary>
        /// Static page method called from client script. It cannot reach page controls, so it
        /// builds a new AddSegment only to use ServiceOpen/ServiceClose and the instance's proxy
        /// field. The literal paging arguments are passed through unchanged.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static pribeVik.ServiceTechManager.DataContracts.EquipmentInfo[] GetCustomerEquipmentDetails(string company, string searchText, string customer)
        {
            pribeVik.ServiceTechManager.DataContracts.EquipmentInfo[] lstEquip = null;

            try
            {
                AddSegment obj = new AddSegment();
                obj.ServiceOpen("EquipmentService");
                lstEquip = obj.proxyEquipment.GetCustomerEquipmentDetails(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                                                                          company,
                                                                          searchText,
                                                                          customer,
                                                                          Authentication.CurrentUser.EmployeeNo,
                                                                          0,
                                                                          10,
                                                                          0,
                                                                          0,
                                                                          Authentication.CurrentUser.ERPDataLang);
                // The proxy is closed only after a successful call. On an exception the catch
                // rethrows without closing or aborting it.
                obj.ServiceClose("EquipmentService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstEquip;
        }

        /// <summary>
        /// Customer lookup for the client side. It uses the same throwaway-instance pattern and the
        /// current user's token, employee number and data language.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static pribeVik.ServiceTechManager.DataContracts.CustomerDetails[] GetCustomerDetails(string company, string searchText)
        {
            pribeVik.ServiceTechManager.DataContracts.CustomerDetails[] lstCustomer = null;

            try
            {
                AddSegment obj = new AddSegment();
                obj.ServiceOpen("CustomerService");
                lstCustomer = obj.proxyCustomer.GetCustomers(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                                                                                    Authentication.CurrentUser.EmployeeNo,
                                                                                    company,
                                                                                    searchText,
                                                                                     0,
                                                                                    10,
                                                                                    0,
                                                                                    Authentication.CurrentUser.ERPDataLang);
                obj.ServiceClose("CustomerService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstCustomer;
        }

        /// <summary>
        /// Address lookup by customer and search text through the service-order proxy; the literal
        /// arguments are passed as given.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static pribeVik.ServiceTechManager.DataContracts.Address[] GetBusinessPartnerAddress(string company, string searchText, string customerCode)
        {
            pribeVik.ServiceTechManager.DataContracts.Address[] lstAddress = null;

            try
            {
                AddSegment obj = new AddSegment();
                obj.ServiceOpen("ServiceOrderService");
                lstAddress = obj.proxyServiceOrder.GetBusinessPartnerAddress(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                                                                             Authentication.CurrentUser.EmployeeNo,
                                                                             customerCode,
                                                                             3,
                                                                             company,
                                                                             searchText,
                                                                             0,
                                                                             Authentication.CurrentUser.ERPDataLang);
                obj.ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstAddress;
        }


        /// <summary>
        /// Job code lookup for the client side. It uses the same throwaway-instance pattern as the
        /// other web methods.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static pribeVik.ServiceTechManager.DataContracts.JobCodes[] GetJobCodes(string company, string searchText)
        {
            pribeVik.ServiceTechManager.DataContracts.JobCodes[] jobCodeList = null;
            try
            {
                AddSegment obj = new AddSegment();
                // The language falls back to an empty string when there is no current user or the
                // user's data language is empty.
                string hdnLang = "";
                if (Authentication.CurrentUser != null)
                {
                    if (!String.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                    {
                        hdnLang = Authentication.CurrentUser.ERPDataLang;
                    }
                }
                obj.ServiceOpen("ServiceOrderService");
                // Unlike the language, the token and employee number are read from CurrentUser
                // without a null check.
                jobCodeList = obj.proxyServiceOrder.GetJobCodes(Authentication.CurrentUser.AccessToken,
                                                                Authentication.CurrentUser.EmployeeNo,
                                                                company,
                                                                searchText, hdnLang);
                obj.ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return jobCodeList;
        }


        /// <summary>
        /// Job group lookup. byModel, Model and Manufacturer are passed straight through, so the
        /// client decides whether to filter groups by the selected equipment model.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static pribeVik.ServiceTechManager.DataContracts.JobGroup[] GetJobGroups(string company, string searchText, int byModel, string Model, string Manufacturer)
        {
            pribeVik.ServiceTechManager.DataContracts.JobGroup[] jobGroupList = null;
            try
            {
                AddSegment obj = new AddSegment();
                // The same language fallback as GetJobCodes: an empty string unless the user has a
                // data language.
                string hdnLang = "";
                if (Authentication.CurrentUser != null)
                {
                    if (!String.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                    {
                        hdnLang = Authentication.CurrentUser.ERPDataLang;
                    }
                }
                obj.ServiceOpen("ServiceOrderService");
                jobGroupList = obj.proxyServiceOrder.GetJobGroups(Authentication.CurrentUser.AccessToken,
                                                                  Authentication.CurrentUser.EmployeeNo,
                                                                  company,
                                                                  byModel,
                                                                  Model,
                                                                  Manufacturer,
                                                                  searchText, hdnLang);
                obj.ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return jobGroupList;
        }

        /// <summary>
        /// Service type lookup by search text; the current user's data language is passed directly,
        /// without a fallback.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static pribeVik.ServiceTechManager.DataContracts.ServiceTypes[] GetServiceType(string company, string searchText)
        {
            pribeVik.ServiceTechManager.DataContracts.ServiceTypes[] serviceTypeList = null;

            try
            {
                AddSegment obj = new AddSegment();
                obj.ServiceOpen("ServiceOrderService");
                serviceTypeList = obj.proxyServiceOrder.GetServiceTypes(Authentication.CurrentUser.AccessToken,
                                                                        Authentication.CurrentUser.EmployeeNo,
                                                                        company,
                                                                        searchText,
                                                                        Authentication.CurrentUser.ERPDataLang);
                obj.ServiceClose("ServiceOrderService");
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return serviceTypeList;
        }


        /// <summary>
        /// Gets all Addresses.
        /// </summary>
        /// <param name="company"> Provide the company details</param>
        /// <param name="searchText">Provide the search string</param>
        /// <param name="customerCode">Provide the customer code</param>
        /// <returns>List of Addresses</returns>
        [System.Web.Services.WebMethod]
        public static pribeVik.ServiceTechManager.DataContracts.Address[] GetAllAddresses(string company, string searchText, string customerCode)
        {
            pribeVik.ServiceTechManager.DataContracts.Address[] lstAddress = null;

            try
            {
                AddSegment obj = new AddSegment();
                obj.ServiceOpen("ServiceOrderService");
                // Like GetBusinessPartnerAddress, this returns addresses for a customer and search
                // text, but it calls GetAllAddresses with its own argument order and literal
                // value.
                lstAddress = obj.proxyServiceOrder.GetAllAddresses(Authentication.CurrentUser.AccessToken,
                                                                   Authentication.CurrentUser.EmployeeNo,
                                                                   customerCode,
                                                                   company,
                                                                   searchText,
                                                                   0,
                                                                   Authentication.CurrentUser.ERPDataLang);
                obj.ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstAddress;
        }

        #endregion
    }
}

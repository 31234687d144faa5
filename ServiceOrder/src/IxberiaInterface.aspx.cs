/*
 * Lets the user add parts from a list kept in session to a service order segment. On the first
 * request the parts stored under IXBERIA_PARTS_DATA are bound to a grid, and rows that are not
 * editable are unchecked and locked. The add button is disabled when no row is checked, and the
 * order and customer from the query string are shown. Every request rebuilds a hidden query string
 * and relocalizes the labels. The add button calls the part service once per checked row, collects
 * any messages and hands the outcome to the client closeWindow function.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using ServiceOrder.PartService;
using ServiceOrder.UserControls;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    public partial class IxberiaInterface : System.Web.UI.Page
    {
        PartServiceClient proxyPartService;
        /// <summary>
        /// Set while scanning the bound rows in Page_Load; it starts false on every request because
        /// a new page instance is created each time.
        /// </summary>
        Boolean checkpartsavaibality = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Without session data the grid stays empty, the loop below finds nothing
                    // checked and the add button is disabled.
                    if (Session["IXBERIA_PARTS_DATA"] != null)
                    {
                        ServiceOrderParts[] serviceOrderParts = (ServiceOrderParts[])Session["IXBERIA_PARTS_DATA"];
                        grdIxberiaParts.DataSource = serviceOrderParts;
                        grdIxberiaParts.DataBind();
                        // The catalogue's return is handled: WorkOrders opens this popup no more.
                        Session["IXBERIA_REQUEST"] = "false";
                    }
                    // Reads check states after binding, when grdIxberiaParts_RowDataBound has
                    // already unchecked the rows that are not editable.
                    for (int i = 0; i < grdIxberiaParts.Rows.Count; i++)
                    {
                        if (((CheckBox)grdIxberiaParts.Rows[i].FindControl("chkSelectPart")).Checked)
                        {
                            checkpartsavaibality = true;
                        }
                    }
                    if (!checkpartsavaibality)
                    {
                        btnAddPart.Enabled = false;
                        btnAddPart.CssClass = "buttonStyle medium btnDisabled";

                    }
                    // The so, sos and customer query parameters are required, since calling
                    // ToString on a missing one throws. Order and segment are shown as "so - sos".
                    lblSerOrdV.Text = HttpUtility.HtmlEncode(Request.QueryString["so"].ToString() + " - " + Request.QueryString["sos"].ToString());
                    lblCustomerV.Text = HttpUtility.HtmlEncode(Request.QueryString["customer"].ToString());

                }
                // Runs on every request, not just the first, so these texts are reapplied on each
                // postback.
                ApplyCultureSpecificNames();
                // Rebuilt on every request, postbacks included. customercode and customercurrency
                // are optional: a missing one leaves its value empty, as in
                // &customercode=&customercurrency=.
                hdnQueryString.Value = "?so=" + Request.QueryString["so"].ToString() + "&sos=" + Request.QueryString["sos"].ToString() + "&company=" + Authentication.CurrentUser.Company + "&customer=" + Request.QueryString["customer"].ToString() + "&customercode=" + Request.QueryString["customercode"] + "&customercurrency=" + Request.QueryString["customercurrency"];

            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Adds each checked row through its own AddPart call with its trimmed part code and
        /// quantity, then emits closeWindow with the order keys, customer data, a message and a
        /// subject. With no row checked no call is made and the success text is sent.
        /// </summary>
        protected void btnAddPart_Click(object sender, EventArgs e)
        {
            string strMessage = string.Empty;

            try
            {

                foreach (GridViewRow gvRow in grdIxberiaParts.Rows)
                {
                    if (((CheckBox)gvRow.FindControl("chkSelectPart")).Checked)
                    {
                        Label lblPartCode = (Label)gvRow.FindControl("lblPartCode");
                        Label lblQuantity = (Label)gvRow.FindControl("lblQuantity");

                        // A new client is opened and closed for each checked row. An exception
                        // from AddPart skips the close and ends the loop, so rows after it are not
                        // sent.
                        ServiceOpen("PartService");
                        // The quantity label is parsed with Convert.ToDecimal, which uses the
                        // current culture's number format.
                        string strPartMessage = proxyPartService.AddPart(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Request.QueryString["so"].ToString(), Request.QueryString["sos"].ToString(), lblPartCode.Text.Trim(), Convert.ToDecimal(lblQuantity.Text), string.Empty, Authentication.CurrentUser.EmployeeNo);
                        if (!string.IsNullOrEmpty(strPartMessage))
                        {
                            // Non-empty messages are joined with single spaces: "A" then "B" give
                            // "A B".
                            strMessage += (strMessage.Length > 0 ? " " : string.Empty) + strPartMessage;
                        }
                        ServiceClose("PartService");

                    }
                }

                string strSubject = string.Empty;
                // An empty collected message means every call returned nothing and selects the
                // success subject; any text selects the warning subject.
                if (strMessage.Equals(string.Empty))
                {
                    strSubject = I18NResources.GetContMappByKey("_Hdr_Succ_");
                }
                else
                {
                    strSubject = I18NResources.GetContMappByKey("_Warning_");
                }

                if (strMessage.Equals(string.Empty))
                {
                    // Every value is JavaScript-encoded inside single quotes, and CRLF line breaks
                    // are removed from the message first. The script tags are part of the string
                    // because addScriptTags is false.
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Authentication.CurrentUser.Company) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"]) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"]) + "','" + HttpUtility.JavaScriptStringEncode(I18NResources.GetContMappByKey("_PartAddedSuccessMsg_").Replace("\r\n", "")) + "','" + HttpUtility.JavaScriptStringEncode(strSubject) + "' );</script>", false);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>closeWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Authentication.CurrentUser.Company) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"]) + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercurrency"]) + "','" + HttpUtility.JavaScriptStringEncode(strMessage.Replace("\r\n", "")) + "','" + HttpUtility.JavaScriptStringEncode(strSubject) + "' );</script>", false);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// hdnIsEditable must hold text Convert.ToBoolean accepts, such as True or False; empty
        /// text throws a FormatException. A false value unchecks and disables the row's checkbox so
        /// the row cannot be added.
        /// </summary>
        protected void grdIxberiaParts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    HiddenField hdnIsEditable = (HiddenField)e.Row.FindControl("hdnIsEditable");
                    CheckBox chkSelectPart = (CheckBox)e.Row.FindControl("chkSelectPart");
                    if (!Convert.ToBoolean(hdnIsEditable.Value))
                    {
                        chkSelectPart.Checked = false;
                        chkSelectPart.Enabled = false;
                    }
                }

                // Header labels are looked up by ID and cast directly, so the header template must
                // contain each of these.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    ((Label)e.Row.FindControl("lblPartCodeHdr")).Text = I18NResources.GetContMappByKey("_PartCode");
                    ((Label)e.Row.FindControl("lblPartDescHdr")).Text = I18NResources.GetContMappByKey("_Description_");
                    ((Label)e.Row.FindControl("lblManufacturerHdr")).Text = I18NResources.GetContMappByKey("_Manufacturer_");
                    ((Label)e.Row.FindControl("lblQunatityHdr")).Text = I18NResources.GetContMappByKey("_Quantity_");
                    ((Label)e.Row.FindControl("lblSalesPriceHdr")).Text = I18NResources.GetContMappByKey("_UnitPrice_");
                }
            }

            catch (Exception)
            {

                throw;
            }
        }

        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_AddPartHeader_");
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSOSegmentHeader.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            lblCustomerNameHeader.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            btnAddPart.Text = I18NResources.GetContMappByKey("_AddPart_");
            btnCancelIxberiaPopup.Text = I18NResources.GetContMappByKey("_Cancel_");
            lblNote.Text = I18NResources.GetContMappByKey("_DisabledPartsNote_");
        }

        #region Service Methods

        /// <summary> 
        /// Used to Open Service Method
        /// </summary> 
        /// <param name="servicesname"></param>
        /// <returns>None</returns>

        private void ServiceOpen(string servicesname)
        {
            try
            {

                // Creates a fresh client on each call; a new WCF client starts in the Created
                // state, so the Open branch below runs.
                if (servicesname.Contains("PartService"))
                {
                    proxyPartService = new PartService.PartServiceClient();

                }

                if (servicesname.Contains("PartService") && proxyPartService.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("PartService");

                }

                if (servicesname.Contains("PartService") && proxyPartService.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyPartService.Open();
                }


            }
            catch
            {
                throw;
            }
        }

        /// <summary> 
        /// Used to Close Service Method
        /// </summary> 
        /// <param name="servicesname"></param>
        /// <returns>None</returns>

        private void ServiceClose(string servicesname)
        {
            try
            {

                // Closes only an existing client that is not already Closed.
                if (servicesname.Contains("PartService") && proxyPartService != null && proxyPartService.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyPartService.Close();

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary> 
        /// Used to Abort Service Method
        /// </summary> 
        /// <param name="servicesname"></param>
        /// <returns>None</returns>

        private void ServiceAbort(string servicesname)
        {
            try
            {

                if (servicesname.Contains("PartService") && proxyPartService != null)
                {
                    proxyPartService.Abort();

                }

            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}

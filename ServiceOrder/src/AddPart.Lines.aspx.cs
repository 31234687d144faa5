/*
 * Fills the segment's part grid on every render, links each delivered line to the return page, and
 * sends quantity updates, deletions and pick-and-confirm to the part service. The grid's edit and
 * delete columns and the pick button follow the user's parts access rights. Each service call is
 * bracketed by ServiceOpen and ServiceClose on "PartService". Every outcome goes through
 * ShowResult, which turns the service's reply string into a success or warning alert.
 */
using System;
using System.ServiceModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    /// <summary>
    /// The part lines of the segment under the add-part form: their quantity is changed or the line
    /// deleted while nothing is delivered, the parts to be delivered are picked and confirmed, and a
    /// delivered part is returned (ReturnParts). Through the part service's GetServiceOrderParts,
    /// UpdatePartQuantity, DeletePart and PickNConfirm.
    /// </summary>
    public partial class AddPart
    {
        protected GridView gvSegmentParts;
        protected Button btnPickConfirm;

        /// <summary>
        /// Binding happens in PreRender, after any row command or button click of the postback, so
        /// the grid reflects the change just made.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            try
            {
                ServiceOpen("PartService");
                gvSegmentParts.DataSource = proxyPartService.GetServiceOrderParts(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company,
                    Request.QueryString["so"], Request.QueryString["sos"], Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("PartService");
                gvSegmentParts.DataBind();
                // Columns 6 and 7 follow the parts menu's Edit and Delete rights, and the pick
                // button shares the Edit right; with no parts entry they keep the markup's
                // visibility.
                foreach (pribeVik.OrganisationManager.DataContracts.AccessRights right in Authentication.AccessRights)
                {
                    if (right.MenuCode.ToLower() == "parts")
                    {
                        gvSegmentParts.Columns[6].Visible = right.Edit;
                        gvSegmentParts.Columns[7].Visible = right.Delete;
                        btnPickConfirm.Visible = right.Edit;
                    }
                }
            }
            catch (CommunicationException)
            {
                // Only communication failures are caught here: the channel is aborted and the
                // localized connection warning is shown.
                ServiceAbort("PartService");
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
        }

        protected void gvSegmentParts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows have no part line, so only data rows are handled.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // This handler runs inside DataBind, so each DataItem is one ServiceOrderParts
                // element of the list from GetServiceOrderParts.
                ServiceOrderParts line = (ServiceOrderParts)e.Row.DataItem;
                HyperLink lnkReturn = (HyperLink)e.Row.FindControl("lnkReturnPart");
                // The return link appears only when some quantity of the line has been delivered.
                lnkReturn.Visible = line.Delivered > 0;
                // The link appends the line's values to the query string held in hdnQueryString.
                // Text is URL-encoded and quantities use "0.##" in the current culture, so 2.5
                // goes as "2.5", 3.0 as "3" and 1.236 as "1.24".
                lnkReturn.NavigateUrl = "ReturnParts.aspx" + hdnQueryString.Value + "&partcode=" + HttpUtility.UrlEncode(line.PartCode) + "&partdesc=" + HttpUtility.UrlEncode(line.PartDescription) +
                    "&qty=" + line.MaxReturnQty.ToString("0.##") + "&deliveredqty=" + line.Delivered.ToString("0.##") + "&lineno=" + line.LineNumber + "&warehouse=" + HttpUtility.UrlEncode(line.Warehouse);
            }
        }

        protected void gvSegmentParts_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridViewRow row = gvSegmentParts.Rows[Convert.ToInt32(e.CommandArgument)];
            // Data keys are read by name, so the grid's DataKeyNames must include LineNumber and
            // PartCode.
            int lineNo = Convert.ToInt32(gvSegmentParts.DataKeys[row.RowIndex]["LineNumber"]);
            string partCode = Convert.ToString(gvSegmentParts.DataKeys[row.RowIndex]["PartCode"]);
            // The quantity is converted for delete as well, so a blank or non-numeric text box
            // throws FormatException for either command.
            double quantity = Convert.ToDouble(((TextBox)row.FindControl("txtLineQuantity")).Text);
            string result;
            ServiceOpen("PartService");
            // Any command other than UpdateQuantity deletes the line. Both calls pass the segment
            // from sos converted to an integer, so a non-numeric sos throws before the call.
            if (e.CommandName == "UpdateQuantity")
            {
                result = proxyPartService.UpdatePartQuantity(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Request.QueryString["so"],
                    Convert.ToInt32(Request.QueryString["sos"]), partCode, quantity, lineNo, Authentication.CurrentUser.EmployeeNo);
            }
            else
            {
                result = proxyPartService.DeletePart(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Request.QueryString["so"],
                    Convert.ToInt32(Request.QueryString["sos"]), partCode, quantity, lineNo, Authentication.CurrentUser.EmployeeNo);
            }
            ServiceClose("PartService");
            ShowResult(result);
        }

        protected void btnPickConfirm_Click(object sender, EventArgs e)
        {
            ServiceOpen("PartService");
            // Pick-and-confirm works on the whole segment, with no line or quantity, and passes
            // sos as text rather than as an integer.
            string result = proxyPartService.PickNConfirm(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Request.QueryString["so"],
                Request.QueryString["sos"], Authentication.CurrentUser.EmployeeNo);
            ServiceClose("PartService");
            ShowResult(result);
        }

        /// <summary>An empty result (DeletePart, PickNConfirm) or "Success" (UpdatePartQuantity) is success; anything else is the ERP's message.</summary>
        private void ShowResult(string result)
        {
            // A null or empty reply, or exactly "Success", counts as success; any other text is
            // treated as the ERP's message and shown as the warning.
            bool success = string.IsNullOrEmpty(result) || result == "Success";
            string header = I18NResources.GetContMappByKey(success ? "_Hdr_Succ_" : "_Warning_");
            string message = success ? header : result;
            // CRLF pairs are removed and both strings are JavaScript-encoded so the message fits
            // the single-quoted jAlert arguments.
            ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(message.Replace("\r\n", "")) + "','" + HttpUtility.JavaScriptStringEncode(header) + "');</script>", false);
        }
    }
}

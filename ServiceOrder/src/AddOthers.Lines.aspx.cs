/*
 * Fills the segment's other-lines grid on every render and runs its row commands, which either
 * change a line's actual quantity or delete the line. Each service call is bracketed by
 * ServiceOpen and ServiceClose on "OthersService", and the service order and segment always come
 * from the so and sos query string values. The outcome is shown in a jAlert box whose strings are
 * JavaScript-encoded.
 */
using System;
using System.ServiceModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    /// <summary>
    /// The other (cost component) lines of the segment under the add form: the actual quantity of a
    /// line is changed or the line deleted. Through the others service's GetOthers, UpdateOtherLines
    /// and DeleteOtherlines.
    /// </summary>
    public partial class AddOthers
    {
        protected GridView gvSegmentOthers;

        /// <summary>
        /// Binding in PreRender runs after the postback's row command has been handled, so the grid
        /// shows the lines as they stand after an update or delete.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            try
            {
                ServiceOpen("OthersService");
                gvSegmentOthers.DataSource = proxyOthersService.GetOthers(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company,
                    Request.QueryString["so"], Request.QueryString["sos"], Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("OthersService");
                gvSegmentOthers.DataBind();
                // Columns 4 and 5 follow the Edit and Delete rights of the othersline menu code.
                // With no such entry, both keep the visibility set in the markup.
                foreach (pribeVik.OrganisationManager.DataContracts.AccessRights right in Authentication.AccessRights)
                {
                    if (right.MenuCode.ToLower() == "othersline")
                    {
                        gvSegmentOthers.Columns[4].Visible = right.Edit;
                        gvSegmentOthers.Columns[5].Visible = right.Delete;
                    }
                }
            }
            catch (CommunicationException)
            {
                // Only communication failures are caught: the channel is aborted instead of
                // closed, and the user gets the localized connection-failure warning.
                ServiceAbort("OthersService");
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
        }

        protected void gvSegmentOthers_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // CommandArgument is read as the row index, and that row's single data key is the line
            // number.
            GridViewRow row = gvSegmentOthers.Rows[Convert.ToInt32(e.CommandArgument)];
            int lineNo = Convert.ToInt32(gvSegmentOthers.DataKeys[row.RowIndex].Value);
            string result;
            bool success;
            // These service calls sit outside any catch, so a CommunicationException from them
            // leaves this handler without ServiceAbort being called.
            ServiceOpen("OthersService");
            // Any command name other than UpdateQuantity deletes the line. For an update, the text
            // box is converted with Convert.ToDecimal before the call, so non-numeric text throws
            // FormatException before the service is reached.
            if (e.CommandName == "UpdateQuantity")
            {
                // The changed line's number comes back on success.
                result = proxyOthersService.UpdateOtherLines(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Request.QueryString["so"],
                    Request.QueryString["sos"], Convert.ToDecimal(((TextBox)row.FindControl("txtLineActualQuantity")).Text), lineNo, Authentication.CurrentUser.EmployeeNo);
                success = result == lineNo.ToString();
            }
            else
            {
                result = proxyOthersService.DeleteOtherlines(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Request.QueryString["so"],
                    Request.QueryString["sos"], lineNo.ToString(), Authentication.CurrentUser.EmployeeNo);
                // A null or empty reply means the delete succeeded; any text is the message to
                // show.
                success = string.IsNullOrEmpty(result);
            }
            ServiceClose("OthersService");
            // On success the localized success header is both the alert's message and its title.
            string header = I18NResources.GetContMappByKey(success ? "_Hdr_Succ_" : "_Warning_");
            // The service text loses its CRLF pairs and both strings are JavaScript-encoded so
            // they fit the single-quoted jAlert arguments.
            ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(success ? header : result.Replace("\r\n", "")) + "','" + HttpUtility.JavaScriptStringEncode(header) + "');</script>", false);
        }
    }
}

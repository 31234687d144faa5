/*
 * Fills the page's captions and input placeholder with localized text looked up by resource key,
 * then shows the service order, segment and customer name passed in the query string, HTML-encoded
 * before display.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using DataContracts;

namespace ServiceOrder
{
    public partial class EditTasks : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ApplyCultureSpecificNames();
                // Both "so" and "sos" must be present, otherwise the segment label is left as it
                // is; for example so=1001 and sos=2 display "1001 - 2".
                if (Request.QueryString["so"] != null && Request.QueryString["sos"] != null)
                {
                    // Label text is written to the page as raw HTML, so the query string values
                    // are encoded before they are shown.
                    lblSOSegment.Text = HttpUtility.HtmlEncode(Request.QueryString["so"].ToString() + " - " + Request.QueryString["sos"].ToString());
                }
                if (Request.QueryString["customer"] != null)
                {
                    lblCustomerName.Text = HttpUtility.HtmlEncode(Request.QueryString["customer"].ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_EditTasksHeader_");
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSOSegmentHeader.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            // The colon is added here rather than taken from the resource text.
            lblCustomerNameHeader.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            lblTaskCode.Text = I18NResources.GetContMappByKey("_TaskCode_");
            // Sets an HTML attribute, so the hint appears inside the empty text box instead of in
            // a separate label.
            txtTaskCode.Attributes.Add("Placeholder", I18NResources.GetContMappByKey("_TaskCodePdr_"));
            lblDescription.Text = I18NResources.GetContMappByKey("_Description_");
            lblEstimatedHours.Text = I18NResources.GetContMappByKey("_EstHours_");
            btnSaveNew.Text = I18NResources.GetContMappByKey("_SaveAndNew_");
            btnSaveClose.Text = I18NResources.GetContMappByKey("_SaveAndClose_");
            chkShowAll.Text = I18NResources.GetContMappByKey("_ShowAll_");
        }
    }
}

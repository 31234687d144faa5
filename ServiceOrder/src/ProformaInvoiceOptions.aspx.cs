/*
 * Shows the options dialog for a proforma invoice of one service order segment and hands the
 * chosen options to client script. On the first load, Page_Load copies the SO and SOS query values
 * into session and hidden fields. It fills the three amount dropdowns with the same two localized
 * choices and loads the order's segments into the from and to lists through a ServiceOrder proxy
 * that is opened and closed around one call. The print button only emits a PostProformaInvoice
 * script call. A later postback whose event argument contains the ProformaInovice marker is split
 * on '|', kept in session and answered with a parent reload script.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using pribeVik.ReportManager.DataContracts;
using pribeVik.UserAuthentication;
using System.ServiceModel;
using System.Collections.Generic;
using System.Text;
namespace ServiceOrder
{
    public partial class ProformaInvoice : System.Web.UI.Page
    {
        #region Global Variables
        /// <summary>
        /// Proxies are created fresh in ServiceOpen and used for a single call each; a new page
        /// instance serves every request, so nothing here outlives the request.
        /// </summary>
        ServiceOrder.ServiceOrderService.ServiceOrderClient proxyServiceOrder;
        ServiceOrder.ReportService.ReportServiceClient proxyReportService;
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, because rebinding the dropdowns on a postback would
            // discard the user's selections.
            if (!IsPostBack)
            {
                //So assigned to session
                Session["SO"] = Request.QueryString["SO"];
                Session["SOS"] = Request.QueryString["SOS"];

                // QueryString lookups ignore case, so "so" and "sos" read the same values as "SO"
                // and "SOS" above; the header label is set only when both are present and is
                // HTML-encoded because it comes from the URL.
                if (Request.QueryString["so"] != null && Request.QueryString["sos"] != null)
                {
                    lblSOSegment.Text = HttpUtility.HtmlEncode(Request.QueryString["so"].ToString() + " - " + Request.QueryString["sos"].ToString());
                }
                if (Request.QueryString["customer"] != null)
                {
                    lblCustomerName.Text = HttpUtility.HtmlEncode(Request.QueryString["customer"].ToString());
                }
                // Convert.ToString turns a missing session value into an empty string rather than
                // null.
                hdnSO.Value = Convert.ToString(Session["SO"]);
                hdnSOS.Value = Convert.ToString(Session["SOS"]);

                // All three amount dropdowns get the same two items, so the Billable text is
                // selected by default and SelectedValue later returns the localized text, not a
                // fixed code.
                List<string> amounttypes = new List<string>();
                amounttypes.Add(I18NResources.GetContMappByKey("_Billable_"));
                amounttypes.Add(I18NResources.GetContMappByKey("_Estimates_"));
                ddlParts.DataSource = amounttypes;
                ddlParts.DataBind();
                ddlLabor.DataSource = amounttypes;
                ddlLabor.DataBind();
                ddlOther.DataSource = amounttypes;
                ddlOther.DataBind();

                ServiceOpen("ServiceOrderService");
                // Requires SO in the query string; a missing value makes ToString throw.
                string[] SOSegments = proxyServiceOrder.GetServiceOrderSegments(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Authentication.CurrentUser.EmployeeNo, Request.QueryString["SO"].ToString());
                ServiceClose("ServiceOrderService");

                //Adding no of Segemnt into ddl
                if (SOSegments != null && SOSegments.Count() > 0)
                {
                    ddlFromSegment.DataSource = SOSegments;
                    ddlFromSegment.DataBind();
                    // Setting SelectedValue to a value not among the returned segments throws, so
                    // the current SOS must be one of them; with no segments both lists stay empty.
                    ddlFromSegment.SelectedValue = hdnSOS.Value;
                    ddlToSegment.DataSource = SOSegments;
                    ddlToSegment.DataBind();
                    ddlToSegment.SelectedValue = hdnSOS.Value;
                }
            }
            // Runs on every request, postbacks included, so the labels and the client script
            // variable are always rendered.
            ApplyCultureSpecificNames();

            // postEventArgumentID names the __EVENTARGUMENT form field that carries the argument
            // of a script-triggered postback.
            string postEventArgumentValue = Request[postEventArgumentID];

            // Only arguments containing the marker are handled; every '|'-separated piece, marker
            // included, becomes one element of the stored array.
            if (postEventArgumentValue != string.Empty && postEventArgumentValue != null && postEventArgumentValue.Contains("ProformaInovice"))
            {
                string[] proformainvoiceparameters = postEventArgumentValue.Split('|');
                /*below ScriptRegistartion is used to parent page Proformareload function*/
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Proformareload", "parent.ProformaInvoiceReload();", true);

                Session["proformainvoiceparameters"] = proformainvoiceparameters;
            }
        }

        #endregion

        #region ApplyCultureSpecificNames
        /// <summary>
        /// Sets all captions from the resource lookup and declares the global script variable
        /// segmentNoVali holding the segment validation message.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            StringBuilder sb = new StringBuilder();
            lblHeader.Text = I18NResources.GetContMappByKey("_ProformaInvoiceHeader_");
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSOSegmentHeader.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            lblCustomerNameHeader.Text = I18NResources.GetContMappByKey("_Customer_") + " :";

            lblParts.Text = I18NResources.GetContMappByKey("_Parts_") + " :";
            lblLabor.Text = I18NResources.GetContMappByKey("_Labor_") + " :";
            lblOther.Text = I18NResources.GetContMappByKey("_Otherslbl_") + " :";

            btnPrintInvoice.Text = I18NResources.GetContMappByKey("_btnProformaInvoice_");

            lblSegments.Text = I18NResources.GetContMappByKey("_Segments_") + " :";
            lblFrom.Text = I18NResources.GetContMappByKey("_From_");
            lblTo.Text = I18NResources.GetContMappByKey("_To_");
            lblAmt.InnerText = I18NResources.GetContMappByKey("_AmtToPrint_");
            string segmentNoVali = "segmentNoVali";
            string ctrlSegmentNoVali = I18NResources.GetContMappByKey("_SegmentNoValidation_");
            // Builds the assignment text segmentNoVali='message'; the block is registered under
            // the key InitVar, so a second registration with that key in the same request is
            // ignored.
            sb.Append(segmentNoVali + "='" + ctrlSegmentNoVali + "';");
            ClientScript.RegisterClientScriptBlock(this.GetType(), "InitVar", "<script>" + sb.ToString() + ";</script>");

        }
        #endregion

        #region Service Open Close and Abort

        /// <summary>
        /// Builds a new client for each service whose name appears in servicesname, closes it if
        /// faulted and opens it unless already open; a name containing both strings prepares both
        /// proxies.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrder.ServiceOrderService.ServiceOrderClient();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == CommunicationState.Faulted)
                {
                    ServiceClose("ServiceOrderService");
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }

                if (servicesname.Contains("ReportService"))
                {
                    proxyReportService = new ServiceOrder.ReportService.ReportServiceClient();
                }
                if (servicesname.Contains("ReportService") && proxyReportService.State == CommunicationState.Faulted)
                {
                    ServiceClose("ReportService");
                }
                if (servicesname.Contains("ReportService") && proxyReportService.State != CommunicationState.Opened)
                {
                    proxyReportService.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Closes each named proxy that exists and is not already closed; exceptions from Close
        /// propagate to the caller.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }
                if (servicesname.Contains("ReportService") && proxyReportService != null && proxyReportService.State != CommunicationState.Closed)
                {
                    proxyReportService.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Events

        #region btnPrintInvoice_Click

        /// <summary>
        /// Does no server work beyond reading the selections; the startup script hands them to
        /// PostProformaInvoice, each value escaped with JavaScriptStringEncode so quotes cannot end
        /// the script string literals.
        /// </summary>
        protected void btnPrintInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                string SO = Request.QueryString["SO"];
                string FromSOS = ddlFromSegment.SelectedValue;
                string ToSOS = ddlToSegment.SelectedValue;
                string Parts = ddlParts.SelectedValue;
                string Labor = ddlLabor.SelectedValue;
                string Other = ddlOther.SelectedValue;

                ScriptManager.RegisterStartupScript(this, this.GetType(), "Postback", "PostProformaInvoice('" + HttpUtility.JavaScriptStringEncode(SO) + "','" + HttpUtility.JavaScriptStringEncode(FromSOS) + "','" + HttpUtility.JavaScriptStringEncode(ToSOS) + "','" + HttpUtility.JavaScriptStringEncode(Parts) + "','" + HttpUtility.JavaScriptStringEncode(Labor) + "','" + HttpUtility.JavaScriptStringEncode(Other) + "');", true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #endregion

    }

}

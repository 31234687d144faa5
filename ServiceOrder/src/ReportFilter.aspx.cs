/*
 * Lets the user choose which segments of a service order go into a sign-off report. On the first
 * load with SO and SOS in the query string, Page_Load stores them, with the current company and
 * employee, in hidden fields. It then asks the report service for the filter rows and binds them
 * to gvFilter. gvFilter_RowDataBound ticks rows whose segment appears in the underscore-separated
 * SOS and ticks the header box when the segment count equals the row count. btnOK_Click joins 1 to
 * 20 checked segments with '_', stores them in hidden fields and session, and passes them to the
 * PostSignoff script; a later SignOffReport postback is stored in session and reloads the parent.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using pribeVik.ReportManager.DataContracts;
using pribeVik.UserAuthentication;
using System.ServiceModel;
using System.Collections.Generic;

namespace ServiceOrder
{
    public partial class ReportFilter : ParentPage
    {
        #region Global Declaration
        ServiceOrder.ReportService.ReportServiceClient proxyReportService;
        ServiceOrder.ServiceOrderService.ServiceOrderClient proxyServiceOrder;
        /// <summary>
        /// These fields are rebuilt on each request, so the handlers re-read SO, SOS and unitno
        /// from the query string instead of relying on them.
        /// </summary>
        string SO, SOS, Emp, Company, UnitNo;
        DataSet ds;
        /// <summary>
        /// Set only in Page_Load on the first load; gvFilter_RowDataBound counts it, so the grid
        /// must be bound after it is set in the same request.
        /// </summary>
        pribeVik.ReportManager.DataContracts.ReportFilter[] objReportFilter;
        #endregion


        #region Service Open Close
        /// <summary>
        /// Builds a new client for each service named in servicesname, closes it if faulted and
        /// opens it unless already open.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ReportService"))
                {
                    proxyReportService = new ReportService.ReportServiceClient();
                }
                if (servicesname.Contains("ReportService") && proxyReportService.State == CommunicationState.Faulted)
                {
                    ServiceClose("ReportService");
                }
                if (servicesname.Contains("ReportService") && proxyReportService.State != CommunicationState.Opened)
                {
                    proxyReportService.Open();
                }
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
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Closes only the report proxy, and only when it exists and is not already closed.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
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

        #region Page Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // Captions are set on every request, postbacks included.
            ApplyCultureSpecificNames();
            // Without both SO and SOS on the first load, the grid is not bound and stays empty.
            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["SO"]) && !string.IsNullOrEmpty(Request.QueryString["SOS"]))
            {
                SO = Request.QueryString["SO"];
                SOS = Request.QueryString["SOS"];
                // The same text is shown by btnOK_Click when the number of checked segments is out
                // of range.
                lblMaxSeg.Text = Convert.ToString(I18NResources.GetContMappByKey("_MaxSegmentSize_"));
                Company = Authentication.CurrentUser.Company;
                Emp = Authentication.CurrentUser.EmployeeNo;
                HdnSO.Value = SO;
                HdnSOS.Value = SOS;
                HdnCompany.Value = Authentication.CurrentUser.Company;
                HdnEmp.Value = Authentication.CurrentUser.EmployeeNo;
                HdnUnit.Value = Request.QueryString["unitno"];
                ServiceOpen("ReportService");
                // Returns the grid rows; gvFilter_RowDataBound reads IsAssignedOrder and status
                // from each row's DataKeys.
                objReportFilter = proxyReportService.getSignOffReportFilter(Authentication.CurrentUser.AccessToken, SO, SOS, Company, Emp);
                ServiceClose("ReportService");
                lblSelect.Text = SO;
                bindGrid(objReportFilter);
            }
            string postEventArgumentValue = Request[postEventArgumentID];

            // A postback whose event argument contains SignOffReport stores its '|'-separated
            // pieces in session and asks the parent window to reload the sign-off report.
            if (postEventArgumentValue != string.Empty && postEventArgumentValue != null && postEventArgumentValue.Contains("SignOffReport"))
            {
                string[] signoffparameters = postEventArgumentValue.Split('|');
                /*below ScriptRegistartion is used to parent page Signoffreload function*/
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Signoffreload", "parent.SignoffreportReload();", true);

                Session["signoffparameters"] = signoffparameters;
            }
        }

        #endregion

        #region Bind Grid

        public void bindGrid(pribeVik.ReportManager.DataContracts.ReportFilter[] objReportFilter)
        {
            gvFilter.DataSource = objReportFilter;
            gvFilter.DataBind();

        }

        #endregion

        #region GridView Event Handle

        protected void gvFilter_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            SOS = Request.QueryString["SOS"];
            // Runs for every row, the header included; count is the number of filter rows returned
            // by the service.
            int count = objReportFilter.Count();
            // Example: SOS 10_20_30 splits into three segments; with three rows the header box is
            // checked, with four it is not.
            string[] segment = SOS.Split('_');
            if (e.Row.RowType == DataControlRowType.Header)
            {
                CheckBox chk = (CheckBox)e.Row.FindControl("chkSOS");
                if (count == segment.Count())
                {
                    chk.Checked = true;
                }
                else
                {
                    chk.Checked = false;
                }
                ApplyTaskGridHeaders(e);
                (e.Row.FindControl("Label1") as Label).Text = I18NResources.GetContMappByKey("_ReportfilterAssignedorderlbl_");
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CheckBox chk = (CheckBox)e.Row.FindControl("chkSeg");
                Image img = (Image)e.Row.FindControl("imgStatus");
                for (int i = 0; i < segment.Length; i++)
                {
                    // Cell 1 holds the segment number, so a row whose text equals any SOS piece
                    // starts checked.
                    if (e.Row.Cells[1].Text == segment[i])
                    {
                        chk.Checked = true;
                    }
                }
                // Assigned orders show a tick image, all others a cross.
                if (Convert.ToBoolean(gvFilter.DataKeys[e.Row.RowIndex].Values["IsAssignedOrder"]))
                {
                    img.ImageUrl = "~/Images/tick.png";
                }
                else
                {
                    img.ImageUrl = "~/Images/cross.png";
                }
                string value = Convert.ToString(gvFilter.DataKeys[e.Row.RowIndex].Values["status"]);
                // Only these three raw status texts are localized; any other value keeps the bound
                // text.
                if (value == "Realesed")
                {
                    e.Row.Cells[2].Text = I18NResources.GetContMappByKey("_Released_");
                }
                if (value == "Complete")
                {
                    e.Row.Cells[2].Text = I18NResources.GetContMappByKey("_Completed_");
                }
                if (value == "Costed")
                {
                    e.Row.Cells[2].Text = I18NResources.GetContMappByKey("_Costed_");
                }
            }

        }
        #endregion

        #region ApplyTaskGridHeaders

        private void ApplyTaskGridHeaders(GridViewRowEventArgs e)
        {
            try
            {
                // Cells 1 and 2 get the segment number and status captions; cell 0 holds the
                // checkbox column.
                string[] headervalue = new string[2] { "_SegNo_", "_Status_" };

                for (int i = 0; i < headervalue.Length; i++)
                {
                    ((DataControlFieldHeaderCell)e.Row.Cells[i + 1]).Text = I18NResources.GetContMappByKey(headervalue[i]);
                }
            }

            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Ok and Cancel Button Event
        protected void btnOK_Click(object sender, EventArgs e)
        {
            List<string> segmentvalue = new List<string>();
            // Reads each checkbox as posted back, because the grid is not rebound on postbacks.
            foreach (GridViewRow row in gvFilter.Rows)
            {
                if (((CheckBox)row.Cells[0].FindControl("chkSeg")).Checked)
                {
                    segmentvalue.Add(row.Cells[1].Text);
                }
            }
            // An empty selection and one above 20 show the same max-size warning and stop before
            // any value is stored.
            if (segmentvalue.Count <= 0)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_MaxSegmentSize_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                return;
            }
            if (segmentvalue.Count > 20)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_MaxSegmentSize_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                return;
            }
            SO = Request.QueryString["SO"];
            UnitNo = Request.QueryString["unitno"];
            // Example: checked rows 10 and 30 give 10_30, the same format gvFilter_RowDataBound
            // splits.
            SOS = string.Join("_", segmentvalue.ToArray());
            HdnSO.Value = SO;
            HdnSOS.Value = SOS;
            HdnCompany.Value = Authentication.CurrentUser.Company;
            HdnEmp.Value = Authentication.CurrentUser.EmployeeNo;
            HdnUnit.Value = UnitNo;
            // These are the SO and SOS session keys that ProformaInvoicePDFFile reads for its file
            // name, so this overwrites them.
            Session["SO"] = SO;
            Session["SOS"] = SOS;
            Session["Company"] = Authentication.CurrentUser.Company;
            Session["Emp"] = Authentication.CurrentUser.EmployeeNo;
            Session["UnitNo"] = Request.QueryString["unitno"];
            Company = Authentication.CurrentUser.Company;
            Emp = Authentication.CurrentUser.EmployeeNo;
            // The values go to the PostSignoff client function, each escaped with
            // JavaScriptStringEncode.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Postback", "PostSignoff('" + HttpUtility.JavaScriptStringEncode(SO) + "','" + HttpUtility.JavaScriptStringEncode(SOS) + "','" + HttpUtility.JavaScriptStringEncode(Company) + "','" + HttpUtility.JavaScriptStringEncode(Emp) + "','" + HttpUtility.JavaScriptStringEncode(UnitNo) + "');", true);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel only runs the closeOnly client function; nothing is stored.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Postback", "closeOnly();", true);
        }
        #endregion

        #region ApplyCultureSpecificNames
        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_ReportFilterHdrlbl_");
            Label1.Text = I18NResources.GetContMappByKey("_ReportFilterServiceOrderlbl_");
            btnCancel.Text = I18NResources.GetContMappByKey("_Cancel_");
            btnOK.Text = I18NResources.GetContMappByKey("_OK_");
        }
        #endregion
    }
}

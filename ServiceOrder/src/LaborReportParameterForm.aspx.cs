/*
 * Shows a labor summary report for a chosen date range and set of technicians. On the first load
 * it fills both date boxes with the current time and fills a multi-select technician list from the
 * employee service. Users who are neither administrators nor foremen have the list row hidden and
 * their own employee number preselected. When the view button is clicked, the form checks the
 * dates and the selection, and any failure shows a localized client alert and hides the report.
 * Once the input is valid, the selected numbers are joined into a quoted, comma-separated string
 * and summary records are fetched from the labor time records service. These records are bound,
 * with the two dates as parameters, to an embedded local report, and each service call is wrapped
 * in a fresh client open and a close.
 */
using pribeVik;
using UserAuthentication = pribeVik.UserAuthentication;
using ServiceOrder.EmployeeService;
using ServiceOrder.LaborTimeRecordsService;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Label = System.Web.UI.WebControls.Label;

namespace ServiceOrder
{
    public class LaborReportParameterForm : ParentPage
    {
        #region Private fields
        /// <summary>
        /// ServiceOpen assigns a new client instance to each field on every call, and ServiceClose
        /// closes it. Both fields stay null until their first open.
        /// </summary>
        private EmployeeClient proxyEmployee = null;
        private LaborTimeRecordsClient proxyLabor = null;
        #endregion
        #region Controls
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected ImageButton FromDateImageButton;
        protected AjaxControlToolkit.CalendarExtender FromDateCE;
        protected AjaxControlToolkit.MaskedEditExtender maskedEditExtenderFromDate;
        protected AjaxControlToolkit.MaskedEditValidator maskedEditValidatorFromDate;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected ImageButton ToDateImageButton;
        protected AjaxControlToolkit.CalendarExtender ToDateCE;
        protected AjaxControlToolkit.MaskedEditExtender maskedEditExtenderToDate;
        protected AjaxControlToolkit.MaskedEditValidator maskedEditValidatorToDate;
        protected System.Web.UI.HtmlControls.HtmlTableRow trTechnician;
        protected Label lblTechnicians;
        protected ListBox lstTechnicians;
        protected Button btnView;
        protected LinkButton lnkTest;
        protected Microsoft.Reporting.WebForms.ReportViewer rvLaborSummary;
        #endregion
        #region Protected Members
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // This runs on every request, postbacks included, so hyperlinks stay enabled
                // whenever the viewer renders.
                rvLaborSummary.LocalReport.EnableHyperlinks = true;
                if (!this.IsPostBack)
                {
                    // The viewer stays hidden until BindReport makes it visible after validation
                    // passes.
                    rvLaborSummary.Visible = false; // Not visible to begin with            
                    // Both dates start at the current date and time in the server culture's
                    // default format, which the later Convert.ToDateTime calls parse back.
                    txtFromDate.Text = DateTime.Now.ToString();
                    txtToDate.Text = DateTime.Now.ToString();
                    // The technician list is bound only on the first request, so postbacks depend
                    // on the list keeping its items and selections between requests.
                    BindTechnicians();
                    if (!(UserAuthentication.Authentication.CurrentUser.IsAdministrator || UserAuthentication.Authentication.CurrentUser.IsForeMan))
                    {
                        // Regular technicians cannot change the selection, but BindTechnicians has
                        // already selected their own number, so the technician check in
                        // ValidateForm still passes.
                        trTechnician.Visible = false;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Private Methods
        private void BindTechnicians()
        {
            try
            {
                // The client is opened just for this call and closed straight after it, and the
                // returned array is used once the client is closed.
                ServiceOpen("EmployeeService");
                pribeVik.OrganisationManager.DataContracts.Employee[] tech = proxyEmployee.GetTechniciansBasedOnRole(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser);
                ServiceClose("EmployeeService");
                lstTechnicians.DataSource = tech;
                // Each item displays EmployeeNameWithNo and carries EmployeeNo as its value, which
                // BindReport reads.
                lstTechnicians.DataTextField = "EmployeeNameWithNo";
                lstTechnicians.DataValueField = "EmployeeNo";
                lstTechnicians.DataBind();
                if (!(UserAuthentication.Authentication.CurrentUser.IsAdministrator || UserAuthentication.Authentication.CurrentUser.IsForeMan))
                {
                    // Setting SelectedValue to a value that is not among the bound items makes the
                    // ListBox throw ArgumentOutOfRangeException.
                    lstTechnicians.SelectedValue = UserAuthentication.Authentication.CurrentUser.EmployeeNo;
                }
            }
            catch
            {
                throw;
            }
        }

        private void BindReport()
        {
            try
            {
                rvLaborSummary.Visible = true;

                // The selected values are built up here, each trimmed and wrapped in single
                // quotes. For example, the selected values "T01 " and "T02" become "'T01','T02',".
                string technicianNumbers = string.Empty;

                foreach (ListItem item in lstTechnicians.Items)
                {
                    if (item.Selected)
                    {
                        technicianNumbers += "'" + item.Value.Trim() + "'" + ",";
                    }
                }
                // This drops the trailing comma, so "'T01','T02'," becomes "'T01','T02'". The
                // guard leaves an empty string unchanged when nothing is selected.
                if (technicianNumbers.Length > 0)
                {
                    technicianNumbers = technicianNumbers.Substring(0, technicianNumbers.Length - 1);
                }

                ServiceOpen("LaborTimeRecordsService");
                // Both dates are parsed again from the text boxes with the current culture, and
                // the same parse feeds the report parameters below.
                DataContracts.ServiceManager.DataContracts.LaborSummary[] laborSummaries = proxyLabor.GetLaborSummaryRecords(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser, Convert.ToDateTime(txtFromDate.Text), Convert.ToDateTime(txtToDate.Text), technicianNumbers);
                ServiceClose("LaborTimeRecordsService");
                // The parameters carry the parsed DateTime's default string form rather than the
                // raw text, so a date typed without a time gets a midnight time added.
                Microsoft.Reporting.WebForms.ReportParameter FromDate = new Microsoft.Reporting.WebForms.ReportParameter("FromDate", Convert.ToDateTime(txtFromDate.Text).ToString());
                rvLaborSummary.LocalReport.SetParameters(FromDate);
                Microsoft.Reporting.WebForms.ReportParameter ToDate = new Microsoft.Reporting.WebForms.ReportParameter("ToDate", Convert.ToDateTime(txtToDate.Text).ToString());
                rvLaborSummary.LocalReport.SetParameters(ToDate);
                // The name "LaborSummary" must match the dataset name inside the report
                // definition, and the resource name must match the embedded .rdlc in the assembly.
                Microsoft.Reporting.WebForms.ReportDataSource datasource = new Microsoft.Reporting.WebForms.ReportDataSource("LaborSummary", laborSummaries);
                rvLaborSummary.LocalReport.ReportEmbeddedResource = "pribeVikWebApp.LaborSummaryReport.rdlc";
                // Clearing the data sources before adding one keeps repeated clicks from leaving
                // more than one data source on the report.
                rvLaborSummary.LocalReport.DataSources.Clear();
                rvLaborSummary.LocalReport.DataSources.Add(datasource);
                rvLaborSummary.LocalReport.Refresh();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Four checks run in order and stop at the first failure: the from date, the to date,
        /// from-after-to, and the technician selection. Each failure registers an alert under the
        /// same key "Warning", hides the viewer and returns false.
        /// </summary>
        private bool ValidateForm()
        {
            try
            {
                if (!(maskedEditValidatorFromDate.IsValid) || txtFromDate.Text == string.Empty || txtFromDate.Text == null)
                {
                    // Localized message and header strings are looked up by resource key and
                    // placed inside single quotes in a jAlert call that runs on the client.
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", @"<script>jAlert('" + I18NResources.GetContMappByKey("LaborReport.btn_viewreport_Click.fromdatevalidation") + "' , '" + I18NResources.GetContMappByKey("LaborReport.btn_viewreport_Click.fromdatevalidationHdr") + "');</script>", false);
                    rvLaborSummary.Visible = false;
                    return false;
                }
                if (!(maskedEditValidatorToDate.IsValid) || txtToDate.Text == string.Empty || txtToDate.Text == null)
                {
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", @"<script>jAlert('" + I18NResources.GetContMappByKey("LaborReport.btn_viewreport_Click.todatevalidation") + "' , '" + I18NResources.GetContMappByKey("LaborReport.btn_viewreport_Click.todatevalidationHdr") + "');</script>", false);
                    rvLaborSummary.Visible = false;
                    return false;
                }
                // The earlier returns guarantee both boxes are non-empty here. Equal dates pass,
                // and Convert.ToDateTime throws FormatException if either text is not a date it
                // can parse.
                if (txtFromDate.Text != string.Empty && txtFromDate.Text != null && txtToDate.Text != string.Empty && txtToDate.Text != null)
                {
                    if(Convert.ToDateTime(txtFromDate.Text) > Convert.ToDateTime(txtToDate.Text))
                    {
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", @"<script>jAlert('" + I18NResources.GetContMappByKey("LaborReport.btn_viewreport_Click.fromlessthantodatevalidation") + "' , '" + I18NResources.GetContMappByKey("LaborReport.btn_viewreport_Click.fromlessthantodatevalidationHdr") + "');</script>", false);
                        rvLaborSummary.Visible = false;
                        return false;
                    }
                }

                // The LINQ Count() runs over the array of selected indices, so zero selected
                // technicians fails.
                if (lstTechnicians.GetSelectedIndices().Count() < 1)
                {
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", @"<script>jAlert('" + I18NResources.GetContMappByKey("LaborReport.btn_viewreport_Click.technicianvalidation") + "' , '" + I18NResources.GetContMappByKey("LaborReport.btn_viewreport_Click.technicianvalidationHdr") + "');</script>", false);
                    rvLaborSummary.Visible = false;
                    return false;
                }
            }
            catch
            {
                throw;
            }
            return true;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Handles the Click event of the btnView control, where it calls the method in proxy to view the report.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // The report is bound only when every check passes. On a failure the viewer stays
                // hidden and the alert registered by ValidateForm is shown.
                if (ValidateForm())
                {
                    BindReport();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The service name is matched with Contains, so a name that holds both service names acts
        /// on both clients. Each call creates a new client and replaces the reference in the field.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("EmployeeService")) { proxyEmployee = new EmployeeClient(); }
                if ((servicesname.Contains("EmployeeService")) && (proxyEmployee.State == System.ServiceModel.CommunicationState.Faulted)) { ServiceClose("EmployeeService"); }
                // The client is opened unless it is already in the Opened state.
                if ((servicesname.Contains("EmployeeService")) && (proxyEmployee.State != System.ServiceModel.CommunicationState.Opened)) { proxyEmployee.Open(); }

                if (servicesname.Contains("LaborTimeRecordsService")) { proxyLabor = new LaborTimeRecordsClient(); }
                if ((servicesname.Contains("LaborTimeRecordsService")) && (proxyLabor.State == System.ServiceModel.CommunicationState.Faulted)) { ServiceClose("LaborTimeRecordsService"); }
                if ((servicesname.Contains("LaborTimeRecordsService")) && (proxyLabor.State != System.ServiceModel.CommunicationState.Opened)) { proxyLabor.Open(); }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only clients that exist and are not already Closed are closed, so a second call for the
        /// same name makes no further Close call.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if ((servicesname.Contains("EmployeeService")) && (proxyEmployee != null) && (proxyEmployee.State != System.ServiceModel.CommunicationState.Closed)) { proxyEmployee.Close(); }
                if ((servicesname.Contains("LaborTimeRecordsService")) && (proxyLabor != null) && (proxyLabor.State != System.ServiceModel.CommunicationState.Closed)) { proxyLabor.Close(); }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Abort tears down the named clients at once without a graceful close, provided they have
        /// been created.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if ((servicesname.Contains("EmployeeService")) && (proxyEmployee != null)) { proxyEmployee.Abort(); }
                if ((servicesname.Contains("LaborTimeRecordsService")) && (proxyLabor != null)) { proxyLabor.Abort(); }
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}

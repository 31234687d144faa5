/*
 * Shows a labor-detail report on the first page load. BindReport reads the employee number, record
 * type, date range and employee name from the query string, then fetches LaborDetail records
 * through the LaborTimeRecordsClient held in proxyLabor. It passes those records and five report
 * parameters to the embedded local report in rvLaborDetail. The service helpers pick the client by
 * name; ServiceOpen must run before the service call because it is the only place proxyLabor is
 * created. Every method rethrows its exceptions to its caller.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ServiceModel;
using ServiceOrder.LaborTimeRecordsService;
using DataContracts.ServiceManager;
using Microsoft.Reporting.WebForms;

namespace ServiceOrder
{
    public partial class LaborDetailReport : System.Web.UI.Page
    {
         /// <summary>
         /// Null until ServiceOpen runs, which is why ServiceClose and ServiceAbort check it for
         /// null.
         /// </summary>
         LaborTimeRecordsClient proxyLabor;

         protected void Page_Load(object sender, EventArgs e)
         {
             try
             {
                 // Postbacks skip binding, so the service call and report setup happen only on the
                 // first request.
                 if (!IsPostBack)
                 {
                     BindReport();
                 }
             }
             catch
             {
                 throw;
             }
         }
         /// <summary>
         /// To bind report using passed values.
         /// </summary>
         private void BindReport()
         {
             try
             {
                 // The number is trimmed, any apostrophes are doubled and the whole is wrapped in
                 // quotes before it goes to the service; for example, O'Neil becomes 'O''Neil'. A
                 // missing query key throws from Trim.
                 string _EmployeeNo = "'" + Request.QueryString["EmployeeNO"].Trim().Replace("'", "''") + "'";
                 string _RecordType = Request.QueryString["RecordType"].Trim();
                 // Convert.ToDateTime parses with the current culture and throws FormatException
                 // on a date it cannot read.
                 DateTime _FromDate = Convert.ToDateTime(Request.QueryString["FromDate"].Trim());
                 DateTime _ToDate = Convert.ToDateTime(Request.QueryString["ToDate"].Trim());

                 ServiceOpen("LaborTimeRecordsService");
                 DataContracts.ServiceManager.DataContracts.LaborDetail[] lstLaborDetails = proxyLabor.GetLaborDetailRecords(
                     pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken,
                     pribeVik.UserAuthentication.Authentication.CurrentUser,
                     _FromDate, _ToDate, _EmployeeNo, _RecordType);
                 // The client is closed right after the single call, since the records are already
                 // held in the array.
                 ServiceClose("LaborTimeRecordsService");

                 ReportParameter param_FromDate = new ReportParameter("FromDate", _FromDate.ToShortDateString());
                 rvLaborDetail.LocalReport.SetParameters(param_FromDate);

                 ReportParameter param_ToDate = new ReportParameter("ToDate", _ToDate.ToShortDateString());
                 rvLaborDetail.LocalReport.SetParameters(param_ToDate);

                 // Uses the raw trimmed number rather than the quoted form sent to the service.
                 ReportParameter param_Employee = new ReportParameter("EmployeeNo", Request.QueryString["EmployeeNO"].Trim());
                 rvLaborDetail.LocalReport.SetParameters(param_Employee);

                 ReportParameter param_RecordType = new ReportParameter("RecordType", _RecordType);
                 rvLaborDetail.LocalReport.SetParameters(param_RecordType);

                 // Shows the employee as "number - name", so EmployeeName must also be present in
                 // the query string.
                 ReportParameter param_Name = new ReportParameter("Employee", Request.QueryString["EmployeeNO"].Trim() + " - " + Request.QueryString["EmployeeName"].Trim());
                 rvLaborDetail.LocalReport.SetParameters(param_Name);

                 ReportDataSource rds = new ReportDataSource("LaborDetail", lstLaborDetails);

                 // The report definition and data source are set before Refresh. Clearing
                 // DataSources first leaves exactly one LaborDetail source, and its name must
                 // match the dataset name in the rdlc.
                 rvLaborDetail.LocalReport.ReportEmbeddedResource = "pribeVikWebApp.LaborDetailReport.rdlc";
                 rvLaborDetail.LocalReport.DataSources.Clear();
                 rvLaborDetail.LocalReport.DataSources.Add(rds);
                 rvLaborDetail.LocalReport.Refresh();
             }
             catch
             {
                 throw;
             }
         }
         #region "Service Helpers"

         private void ServiceOpen(string servicesname)
         {
             try
             {
                 // A new client is made on every call, so the faulted check below applies to that
                 // fresh instance. Any client not yet Opened is then opened.
                 if (servicesname.Contains("LaborTimeRecordsService")) { proxyLabor = new LaborTimeRecordsClient(); }
                 if (servicesname.Contains("LaborTimeRecordsService") && proxyLabor.State == CommunicationState.Faulted) { ServiceClose("LaborTimeRecordsService"); }
                 if (servicesname.Contains("LaborTimeRecordsService") && proxyLabor.State != CommunicationState.Opened) { proxyLabor.Open(); }
             }
             catch
             {
                 throw;
             }
         }
         private void ServiceClose(string servicesname)
         {
             try
             {
                 // Skips a null client or one already Closed.
                 if (servicesname.Contains("LaborTimeRecordsService") && proxyLabor != null && proxyLabor.State != CommunicationState.Closed) { proxyLabor.Close(); }
             }
             catch
             {
                 throw;
             }
         }
         private void ServiceAbort(string servicesname)
         {
             try
             {
                 if (servicesname.Contains("LaborTimeRecordsService") && proxyLabor != null) { proxyLabor.Abort(); }
             }
             catch
             {
                 throw;
             }
         }
         #endregion
    }
}

/*
 * Renders a report of the signed-in employee's labor details for a date range in a ReportViewer
 * control. On the first request and on every viewer refresh, BindReport reads FromDate and ToDate
 * from the query string. It opens a service client, fetches the labor rows for the user's employee
 * number, company and ERP data language, and closes the client again. It then sets localized
 * caption parameters and binds the rows to an embedded RDLC report. ServiceOpen creates a new
 * client on each call and stores it in proxyServiceOrder, so each ServiceOpen must be followed by
 * ServiceClose once the call returns.
 */
#region USING
using Microsoft.Reporting.WebForms;
using System;
using DataContracts.ServiceManager;
using System.ComponentModel;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Description;
using pribeVik.UserAuthentication;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;
#endregion

namespace ServiceOrder
{
    /// <summary>
    /// Page to display MyTime by default, in web control (without searching)
    /// </summary>
    public partial class MyTimes : System.Web.UI.Page
    {
        #region DATA MEMBERS

        /// <summary>
        /// Data Member for Service Order Service
        /// </summary>
        private ServiceOrderService.ServiceOrderClient proxyServiceOrder;
        #endregion DATA MEMBERS

        #region EVENTS
        /// <summary>
        /// Page onload Event
        /// </summary>
        /// <param name="sender">Object Type Parameter</param>
        /// <param name="e">EventArgs Type Parameter</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
              // Binding runs only on the first request; on postbacks the report is rebuilt only
              // through rvMain_Refresh.
              if (!IsPostBack)
                {
                  // LocalReport.DisplayName is the name the viewer shows for the report, and it is
                  // also used as the default file name when the report is exported.
                  rvMain.LocalReport.DisplayName = I18NResources.GetContMappByKey("_MyTimesReport_");
                  BindReport();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region FUNCTIONS
        /// <summary>
        ///  Method to Bind MyTime Report Values
        /// </summary>  
        private void BindReport()
        {
            try
            {
                // A missing query parameter makes QueryString return null, so Trim throws
                // NullReferenceException; text that does not parse in the server's current culture
                // throws FormatException. Either exception propagates out of the page.
                DateTime fromDate = Convert.ToDateTime(Request.QueryString["FromDate"].Trim());
                DateTime toDate = Convert.ToDateTime(Request.QueryString["ToDate"].Trim());
                // The empty string is what the service receives when the user has no ERP data
                // language.
                string erpDataLan = "";
                if (Authentication.CurrentUser != null && !string.IsNullOrEmpty(Authentication.CurrentUser.ERPDataLang))
                {
                    erpDataLan = Authentication.CurrentUser.ERPDataLang;
                }

                // Creates and opens a new client for this single call.
                ServiceOpen("ServiceOrderService");
                // The returned array is bound to the report unchanged, so an empty array produces
                // a report with no detail rows.
                LaborSpecificDetails[] result = proxyServiceOrder.GetLaborSpecificDetailForSpecificDates(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, fromDate, toDate, Authentication.CurrentUser.Company, erpDataLan);
                // If the call throws, this Close is skipped and the exception goes straight to the
                // catch.
                ServiceClose("ServiceOrderService");

                // ToShortDateString formats the date with the server's current culture, so the
                // report receives the date as text rather than as a DateTime.
                ReportParameter fromparam = new ReportParameter("FromDate", fromDate.ToShortDateString());
                // Each SetParameters call sets one parameter, and every name must be declared in
                // the RDLC or LocalReport throws.
                rvMain.LocalReport.SetParameters(fromparam);

                ReportParameter toparam = new ReportParameter("ToDate", toDate.ToShortDateString());
                rvMain.LocalReport.SetParameters(toparam);

                // The label parameters take localized text from I18NResources; a colon is appended
                // only to labels that are followed by a value, such as the date labels and Total.
                ReportParameter fromdateparam = new ReportParameter("FromDateText", I18NResources.GetContMappByKey("_FromDate_") + ":");
                rvMain.LocalReport.SetParameters(fromdateparam);

                ReportParameter todateparam = new ReportParameter("ToDateText", I18NResources.GetContMappByKey("_ToDate_") + ":");
                rvMain.LocalReport.SetParameters(todateparam);

                ReportParameter tecnicianparam = new ReportParameter("TechnicianNameText", I18NResources.GetContMappByKey("_TechnicianName_"));
                rvMain.LocalReport.SetParameters(tecnicianparam);

                ReportParameter workorderparam = new ReportParameter("WorkOrderText", I18NResources.GetContMappByKey("_WorkOrder_"));
                rvMain.LocalReport.SetParameters(workorderparam);

                ReportParameter segmentNo = new ReportParameter("SegmentText", I18NResources.GetContMappByKey("_SegNo_"));
                rvMain.LocalReport.SetParameters(segmentNo);


                ReportParameter customerTxtparam = new ReportParameter("CustomerNameText", I18NResources.GetContMappByKey("_CustomerName_"));
                rvMain.LocalReport.SetParameters(customerTxtparam);


                ReportParameter promisedateparam = new ReportParameter("PromiseDateText", I18NResources.GetContMappByKey("_PromiseDate_"));
                rvMain.LocalReport.SetParameters(promisedateparam);

                ReportParameter esthoursparam = new ReportParameter("EstHoursText", I18NResources.GetContMappByKey("_EstHours_"));
                rvMain.LocalReport.SetParameters(esthoursparam);

                ReportParameter schhoursparam = new ReportParameter("SchHoursText", I18NResources.GetContMappByKey("_SchHours_"));
                rvMain.LocalReport.SetParameters(schhoursparam);

                ReportParameter actualhoursparam = new ReportParameter("ActualHoursText", I18NResources.GetContMappByKey("_ActualHours_"));
                rvMain.LocalReport.SetParameters(actualhoursparam);

                ReportParameter totalparam = new ReportParameter("Total", I18NResources.GetContMappByKey("_Total_") + ":");
                rvMain.LocalReport.SetParameters(totalparam);

                ReportParameter reportHeader = new ReportParameter("TechTimingsReportHdr", I18NResources.GetContMappByKey("_TechTimingsReportHdr_"));
                rvMain.LocalReport.SetParameters(reportHeader);

                ReportParameter taskText = new ReportParameter("TaskText", I18NResources.GetContMappByKey("_Task_"));
                rvMain.LocalReport.SetParameters(taskText);

                // The employee name is passed as it is stored on the user, not looked up in the
                // resources.
                ReportParameter employeeName = new ReportParameter("EmployeeName", Authentication.CurrentUser.EmployeeName);
                rvMain.LocalReport.SetParameters(employeeName);

                ReportParameter activityDate = new ReportParameter("ActivityDateText", I18NResources.GetContMappByKey("_ActivityDate_"));
                rvMain.LocalReport.SetParameters(activityDate);


                // The data source name must match the dataset name inside MyTimesReport.rdlc for
                // the rows to reach the report.
                ReportDataSource source = new ReportDataSource("LaborSpecificDetails", result);

                rvMain.LocalReport.ReportEmbeddedResource = "pribeVikWebApp.MyTimesReport.rdlc";
                // Clearing first matters because BindReport runs again on each refresh against the
                // same LocalReport; without it, a second data source with the same name would be
                // added.
                rvMain.LocalReport.DataSources.Clear();
                rvMain.LocalReport.DataSources.Add(source);
                // Refresh makes the viewer render again with the new parameters and data.
                rvMain.LocalReport.Refresh();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Re-queries the service with the same query-string dates, so a refresh shows current
        /// data; e.Cancel is left false, so the refresh goes ahead.
        /// </summary>
        protected void rvMain_Refresh (object sender,CancelEventArgs e)
        {
            try
            {
                BindReport();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #region ServiceOrderService Methods

        /// <summary>
        /// Checks and opens the serviceOrder service.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {

                // Contains is a substring test, so any name that includes ServiceOrderService
                // selects this client.
                if (servicesname.Contains("ServiceOrderService"))
                {
                    // A new client replaces whatever proxyServiceOrder held before, and the
                    // previous reference is not closed here.
                    proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                }

                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                // A newly constructed client is in the Created state, so Open runs on this path.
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
        /// Closes the serviceOrder service.
        /// </summary>
        private void ServiceClose(string servicename)
        {
            try
            {

                // Closes only when a client exists and is not already closed, so calling this
                // twice is harmless.
                if (servicename.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }

            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Abort the serviceOrder service.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Abort tears the channel down at once, without the graceful shutdown that Close
                // performs.
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
                {
                    proxyServiceOrder.Abort();
                }

            }
            catch
            {
                throw;
            }
        }

        #endregion
        #endregion
    }
}

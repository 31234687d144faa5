/*
 * Loads the current user's labor time records and shows them as a one-day Gantt chart. Each page
 * load opens a WCF client, fetches the records for Authentication.CurrentTime, closes the client,
 * turns the records into GanttItem objects through GanttChartList and binds them to the data list
 * rpt. The constructor fixes the chart window dtMin..dtMax, and FillGanttChart derives dateSpan
 * from it before any bar is drawn. doGantt turns one item's start, end and color into an HTML bar
 * placed inside that window. If anything in the fetch or bind throws, the client is aborted and
 * rpt is left unbound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
    using System.ServiceModel;
namespace ServiceOrder.UserControls
{
    public partial class GanttChart : System.Web.UI.UserControl
    {
        /// <summary>
        /// Replaced with a new client on each ServiceOpen call, so it is only valid between
        /// ServiceOpen and ServiceClose or ServiceAbort within one fill.
        /// </summary>
        LaborTimeRecordsService.LaborTimeRecordsClient proxyLaborTimeRecords;
        LaborTimeRecord[] labor;
        /// <summary>
        /// Set by the constructor to midnight of the current day and midnight of the next day;
        /// doGantt measures every bar against this window.
        /// </summary>
        public DateTime dtMin, dtMax;
        public int dateSpan;
        /// <summary>
        /// Static, so one counter is shared by every instance of the control in the process;
        /// doGantt adds one per bar built.
        /// </summary>
        public static int count = 0;

        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            FillGanttChart();
        }
        #endregion
        #region Method
        public void FillGanttChart()
        {
            try
            {
                // With the constructor's window this is 1. doGantt divides by it, so a zero-day
                // window would make every bar throw DivideByZeroException.
                dateSpan = (dtMax - dtMin).Days;
                DateTime currentTime = Authentication.CurrentTime;
                // Open, call and close run in this order; an exception at any step skips the close
                // and goes to the catch, which aborts instead.
                ServiceOpen("LaborTimeRecordsService");
                labor = proxyLaborTimeRecords.GetLaborTimeRecords(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, currentTime, Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter);
                ServiceClose("LaborTimeRecordsService");
                List<GanttItem> ganttItems = new List<GanttItem>();
                GanttChartList ganttChart = new GanttChartList();
                ganttItems = ganttChart.GetGanttChartItems(currentTime, labor);
                rpt.DataSource = ganttItems;
                rpt.DataBind();
            }
            catch
            {
                // Abort ends the channel at once without the graceful close, which suits a client
                // that may be faulted.
                ServiceAbort("LaborTimeRecordsService");
            }
        }

        public string doGantt(object t, object s, object e, object color)
        {
            string nm = (string)t;
            DateTime curDate = Convert.ToDateTime(s);
            DateTime endDate = Convert.ToDateTime(e);
            int daySpan = (endDate - curDate).Days;
            // Left offset as a whole percentage of the window elapsed before the start, e.g. a
            // 06:00 start with dateSpan 1 gives 0.25 * 100 / 1 = 25, so margin-left 25%; starts at
            // or before dtMin get 0.
            int indent = (curDate - dtMin).TotalDays > 0 ? (int)(((curDate - dtMin).TotalDays * 100) / dateSpan) : 0;
            int width;

            // Width uses the total minutes of the item; bars not ending at dtMax get one extra
            // minute.
            if (endDate != dtMax)
                width = ((((int)(endDate - curDate).TotalMinutes) + 1) * 30) / dateSpan;
            else
                width = (((int)(endDate - curDate).TotalMinutes) * 30) / dateSpan;
            count = count + 1;
            // Width in pixels is the minute-based value divided by 5 in integer arithmetic, e.g. a
            // 60-minute bar not ending at dtMax with dateSpan 1 gives (61 * 30) / 1 = 1830, then
            // 1830 / 5 = 366px.
            return "<div class=\"gantt\" style=\"background-color:" + color.ToString() + "; border-radius: 6px; width:" + (width / 5).ToString() + "px;margin-left:" + indent.ToString() + "%;\">&nbsp;&nbsp;</div>";
        }
        #endregion

        #region Service
        private void ServiceOpen(string servicesname)
        {
            // Always builds a fresh client first, then closes it if it reports Faulted, and opens
            // it unless it is already Opened.
            if (servicesname.Contains("LaborTimeRecordsService"))
                proxyLaborTimeRecords = new LaborTimeRecordsService.LaborTimeRecordsClient();
            if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State == CommunicationState.Faulted)
                ServiceClose("LaborTimeRecordsService");
            if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State != CommunicationState.Opened)
                proxyLaborTimeRecords.Open();
        }

        private void ServiceClose(string servicesname)
        {
            // Close is skipped when the client is already in the Closed state.
            if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State != CommunicationState.Closed)
                proxyLaborTimeRecords.Close();
        }

        private void ServiceAbort(string servicesname)
        {
            // Used only on the failure path of FillGanttChart.
            if (servicesname.Contains("LaborTimeRecordsService"))
                proxyLaborTimeRecords.Abort();

        }
        #endregion
        public GanttChart()
        {
            // The current date is turned into a short date string and parsed back, both in the
            // current culture, giving midnight today; dtMax below is midnight of the following
            // day.
            dtMin = Convert.ToDateTime(Authentication.CurrentTime.ToShortDateString() + " 00:00:00");
            dtMax = Convert.ToDateTime(Authentication.CurrentTime.AddDays(1).ToShortDateString() + " 00:00:00");
        }
    }
}

/*
 * On each load for a logged-in user, keeps Authentication.CurrentTime set. It uses the time
 * already shown in lblCurrentTime and, when that text is not a parsable date, asks the settings
 * service for the current time in the employee's time zone. On the first request it also writes
 * the employee's time zone into a hidden field.
 */
#region Using Directives

using pribeVik.UserAuthentication;
using ServiceOrder.SettingsService;
using System;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

#endregion Using Directives

namespace ServiceOrder.UserControls
{
    /// <summary>
    /// Clock use to diaply time on Header aspx pages. 
    /// </summary>
    public partial class Clock : System.Web.UI.UserControl
    {

        #region Private Member

        /// <summary>
        /// Settings service client, created fresh by each ServiceOpen call and closed by
        /// ServiceClose after the single time request.
        /// </summary>
        private SettingsClient proxySettings;
        #endregion Private Member
        #region Page Load

        /// <summary>
        /// Handles Pages Load event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // With no logged-in user, neither the time nor the time zone is set and no service
                // call is made.
                if (Authentication.CurrentUser == null)
                {
                    return;
                }

                DateTime current;
                // TryParse uses the current thread culture, so the label must hold a date in that
                // format; empty or unparsable text falls through to the service call.
                if (DateTime.TryParse(this.lblCurrentTime.Text.ToString(), out current))
                {
                    Authentication.CurrentTime = current;
                }
                else
                {
                    ServiceOpen("SettingsService");
                    // Passes the employee's time zone, number, company and service center to get
                    // the current time in that zone.
                    Authentication.CurrentTime = proxySettings.GetCurrentTimeEmployeeTimeZone(Authentication.CurrentUser.EmployeeTimeZone, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter);
                    ServiceClose("SettingsService");
                }

                if (!IsPostBack)
                {
                    // Set only on the first request; the hidden field's posted value keeps it on
                    // postbacks.
                    timezone.Value = Authentication.CurrentUser.EmployeeTimeZone;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Page Load

        #region Service Open/Close
        /// <summary>
        /// Opens Service Call
        /// </summary>
        /// <param name="servicesname">Service name</param>
        private void ServiceOpen(string servicesname)
        {
            if (servicesname.Contains("SettingsService"))
            {
                proxySettings = new SettingsClient();
            }


            // A newly constructed client is in the Created state, so this branch does not fire
            // right after construction and Open runs below.
            if (servicesname.Contains("SettingsService") && proxySettings.State == System.ServiceModel.CommunicationState.Faulted)
            {
                ServiceClose("SettingsService");
            }

            if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
            {
                proxySettings.Open();
            }

        }

        /// <summary>
        /// Closes open service call
        /// </summary>
        /// <param name="servicesname">Service name</param>
        private void ServiceClose(string servicesname)
        {
            if (servicesname.Contains("SettingsService"))
            {
                // Skips a client that is null or already Closed.
                if (proxySettings != null && proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
            }

        }

        /// <summary>
        /// Service Abort.
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceAbort(string servicesname)
        {
            // Abort drops the channel without a graceful close and is skipped when no client was
            // created.
            if (servicesname.Contains("SettingsService") && proxySettings != null)
            {
                proxySettings.Abort();
            }
        }
        #endregion Service Open/Close
    }
}

/*
 * Lets a user pick a different service center from a list box and stores the choice on the current
 * user. On the first load, a signed-in user gets the list from the authentication service,
 * filtered by employee number and company; otherwise the settings service's full list is shown,
 * and the user's current center is then preselected. The change button drops the cached
 * service-order list keyed on the old center, writes the new center and its name to the current
 * user, and tells the parent window to close the popup. Each service call is wrapped in
 * ServiceOpen and ServiceClose on page-level proxy fields.
 */
using pribeVik.Settings.DataContracts;
using Microsoft.Web.Administration;
using System;
using System.ServiceModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    public partial class ChangeServiceCenter : ParentPage
    {
        /// <summary>
        /// Settings proxy shared by the methods below; null until ServiceOpen is given a name
        /// containing SettingsService, and replaced by a fresh client on each such call.
        /// </summary>
        private SettingsService.SettingsClient proxySettings = null;
        private string _buttonID;
        /// <summary>
        /// Authentication proxy, created the same way as proxySettings when the name passed to
        /// ServiceOpen contains AuthenticationService.
        /// </summary>
        private AuthenticationService.AuthenticationClient proxyAuthentication = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The list is bound only on the first request; on postbacks the list box keeps its
                // items and selection from view state.
                if (!IsPostBack)
                {
                    if (pribeVik.UserAuthentication.Authentication.CurrentUser != null)
                    {
                        // Runs before the list query, which passes the ADCheck flag from
                        // pribeVik.Settings.Settings.ADUserDetails as its third argument.
                        CheckADUser();
                        ServiceOpen("AuthenticationService");
                        lstboxServiceCenter.DataSource = proxyAuthentication.GetServiceCenterwithEmployeeNoandCompany(pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, pribeVik.UserAuthentication.Authentication.CurrentUser.Company, pribeVik.Settings.Settings.ADUserDetails.ADCheck);
                        lstboxServiceCenter.DataBind();
                        ServiceClose("AuthenticationService");
                    }
                    else
                    {
                        ServiceOpen("SettingsService");
                        // With no signed-in user there is no employee or company to filter on, so
                        // the full list is requested with a null argument.
                        lstboxServiceCenter.DataSource = proxySettings.GetServiceCenters(null);
                        lstboxServiceCenter.DataBind();
                        ServiceClose("SettingsService");
                    }                    
                    // Runs after DataBind, so the value is chosen from the items just bound.
                    if (pribeVik.UserAuthentication.Authentication.CurrentUser != null)
                        lstboxServiceCenter.SelectedValue = pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter;
                }                                            
            }
            catch 
            {
                // ServiceAbort matches names by substring, so this string aborts the settings
                // proxy if one was created; the exception is then rethrown.
                ServiceAbort("LaborTimeRecordsService,SettingsService");
                throw;
            }                       
        }
      
        /// <summary>
        /// Checks servicesname by substring, so one comma-separated string can open several
        /// proxies. For each named service a new client is built first, and Open is called on it
        /// unless it is already Opened.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsService.SettingsClient();
                }

                if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }

                if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxySettings.Open();
                }

                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new AuthenticationService.AuthenticationClient();
                }

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == CommunicationState.Faulted)
                {
                    ServiceClose("AuthenticationService");
                }

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Closes the named proxies gracefully, skipping null ones and ones already Closed, so a
        /// second call does nothing.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
                if(servicesname.Contains("AuthenticationService") && proxyAuthentication != null && proxyAuthentication.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyAuthentication.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        protected void btnChangeServiceCenter_Click(object sender, EventArgs e)
        {
            try
            {
                // The cache key is built from the old center, so it must be removed before the
                // center is reassigned. For example, employee "E1", company "C1" and center "S1"
                // give "E1C1S1AllServiceOrder". Each part is trimmed, so a null part throws.
                CacheManager.RemoveSession(pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo.Trim() +
                                      pribeVik.UserAuthentication.Authentication.CurrentUser.Company.Trim()+
                                      pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter.Trim() +
                                      "AllServiceOrder");

                ServiceOpen("SettingsService");
                pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter = Convert.ToString(lstboxServiceCenter.SelectedValue);

                // The settings lookup key is the company followed by the newly chosen center,
                // joined untrimmed; only ServiceCenterName is kept from the result.
                pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenterName = proxySettings.GetServiceCenterSettings(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser.Company + pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo).ServiceCenterName;
                ServiceClose("SettingsService");
                // Calls closeLoad in the parent frame on the client once the new center is stored.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeLoad();", true);
            }
            catch 
            {
                ServiceAbort("LaborTimeRecordsService,SettingsService");
                throw;
            }
        }

        /// <summary>
        /// Abort drops the channel at once instead of closing it gracefully; only a SettingsService
        /// match is acted on.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    proxySettings.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        private void CheckADUser()
        {
            try
            {
                CommonFunctions.LoadADDetails(null);                
            }
            catch (Exception ex)
            {
                ServiceAbort("SettingsService");
                // Shows the exception message in a client alert, then rethrows so the error still
                // propagates.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + ex.Message + "','Error');</script>", false);
                throw;
            }
        }
    }
}

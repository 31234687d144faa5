/*
 * Lets the user pick a company and one of its active service centres, then saves the pair in a
 * cookie. On first load the company list comes from the settings service, and a company or centre
 * from an existing cookie is preselected only when the bound lists contain it. Changing the
 * company rebinds the centres. Each settings call creates a new client in the shared proxySettings
 * field and closes it straight after, while the catch blocks abort it and rethrow.
 */
using System;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.ServiceTechManager.DataContracts;

namespace ServiceOrder
{
    /// <summary>
    /// The company and service centre chooser that the login page opens in its popup
    /// (ChangeCompanyOrServiceCenter()) while the browser has no valid ServiceCenterInfo cookie:
    /// it lists the configured companies and the active service centres of the chosen one, writes
    /// the cookie (Company, ServiceCenter and the URL-encoded ServiceCenterName, as LoginForm reads
    /// them) and hands back to the login page, which binds that service centre's employees.
    /// </summary>
    public partial class ChangeCompanyServiceCenter : System.Web.UI.Page
    {
        /// <summary>
        /// Stays null until the first ServiceOpen and is then replaced on every call, so
        /// ServiceClose and ServiceAbort always act on the most recent client.
        /// </summary>
        private SettingsService.SettingsClient proxySettings = null;

        /// <summary>
        /// The data language of the service centre names, as LoginForm passes it: fr_CA for a
        /// French-Canadian browser culture, else en_US.
        /// </summary>
        private static string DataLanguage
        {
            get
            {
                // Only the exact culture name fr-CA maps to fr_CA; fr-FR or a neutral fr both give
                // en_US.
                return System.Globalization.CultureInfo.CurrentCulture.Name == "fr-CA" ? "fr_CA" : "en_US";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before the postback check, so the labels get their resource text on every
                // request.
                ApplyCultureSpecificNames();
                if (!IsPostBack)
                {
                    ServiceOpen("SettingsService");
                    string[] companies = proxySettings.GetConfiguredCompanies();
                    ServiceClose("SettingsService");
                    ddlCompany.DataSource = companies;
                    ddlCompany.DataBind();

                    HttpCookie serviceCookies = Request.Cookies["ServiceCenterInfo"];
                    // A missing cookie value becomes an empty string for the lookup, and the
                    // company is applied only when it is one of the configured companies.
                    if (serviceCookies != null && ddlCompany.Items.FindByValue(serviceCookies["Company"] ?? string.Empty) != null)
                    {
                        ddlCompany.SelectedValue = serviceCookies["Company"];
                    }
                    // Must follow the company preselection so the cookie's company decides which
                    // centres are listed; the first centre it selects is then replaced by the
                    // cookie's centre when that one is listed.
                    BindServiceCenters();
                    if (serviceCookies != null && lstboxServiceCenter.Items.FindByValue(serviceCookies["ServiceCenter"] ?? string.Empty) != null)
                    {
                        lstboxServiceCenter.SelectedValue = serviceCookies["ServiceCenter"];
                    }
                }
            }
            catch
            {
                // If the failure came before any client was created, proxySettings is still null
                // and the abort is skipped; the exception is rethrown either way.
                ServiceAbort("SettingsService");
                throw;
            }
        }

        protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                BindServiceCenters();
            }
            catch
            {
                ServiceAbort("SettingsService");
                throw;
            }
        }

        /// <summary>
        /// Writes the chosen company and service centre into the ServiceCenterInfo cookie and
        /// lets the login page reload its employees.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing is written when either list is empty or has no selection, so an existing
            // cookie stays as it was.
            if (ddlCompany.SelectedItem == null || lstboxServiceCenter.SelectedItem == null)
            {
                lblMessage.Text = I18NResources.GetContMappByKey("BlankServiceCenterMsg");
                lblMessage.ForeColor = Color.Red;
                return;
            }
            HttpCookie serviceCookies = new HttpCookie("ServiceCenterInfo");
            serviceCookies["Company"] = ddlCompany.SelectedValue;
            serviceCookies["ServiceCenter"] = lstboxServiceCenter.SelectedValue;
            // Encoding keeps characters such as & or = in a name from breaking the cookie's subkey
            // format; for example "A & B" is stored as "A+%26+B".
            serviceCookies["ServiceCenterName"] = Server.UrlEncode(lstboxServiceCenter.SelectedItem.Text);
            serviceCookies.Expires = DateTime.Now.AddYears(1);
            Response.Cookies.Add(serviceCookies);
            // Calls ChangeServiceReload in the parent window, the page that hosts this popup, once
            // the response with the new cookie is loaded.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.ChangeServiceReload();", true);
        }

        private void BindServiceCenters()
        {
            // Cleared first, so a company with no centres shows an empty list instead of the
            // previous company's centres.
            lstboxServiceCenter.Items.Clear();
            if (ddlCompany.SelectedItem == null)
            {
                return;
            }
            ServiceOpen("SettingsService");
            ServiceCenter[] serviceCenters = proxySettings.GetActiveServiceCenter(ddlCompany.SelectedValue, true, DataLanguage);
            ServiceClose("SettingsService");
            // A null result counts as no centres, and the centres are listed in order of their
            // code, not their name.
            foreach (ServiceCenter serviceCenter in (serviceCenters ?? new ServiceCenter[0]).OrderBy(s => s.ServiceCenterCode))
            {
                lstboxServiceCenter.Items.Add(new ListItem(serviceCenter.ServiceCenterName, serviceCenter.ServiceCenterCode));
            }
            if (lstboxServiceCenter.Items.Count > 0)
            {
                // Preselecting the first centre lets Save work without a click in the list.
                lstboxServiceCenter.SelectedIndex = 0;
            }
        }

        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("ChangeCompanyandServiceCenter");
            lblCompany.Text = I18NResources.GetContMappByKey("_Company_");
            lblServiceCenter.Text = I18NResources.GetContMappByKey("_ServiceCenter_");
            btnSave.Text = I18NResources.GetContMappByKey("_OK_");
            btnCancel.Text = I18NResources.GetContMappByKey("_Cancel_");
        }

        private void ServiceOpen(string servicesname)
        {
            if (servicesname.Contains("SettingsService"))
            {
                // A new client is made on every call, replacing any earlier one held in the field.
                proxySettings = new SettingsService.SettingsClient();
            }
            if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
            {
                ServiceClose("SettingsService");
            }
            // Any state other than Opened leads to Open, so the call below always uses an opened
            // channel.
            if (servicesname.Contains("SettingsService") && proxySettings.State != CommunicationState.Opened)
            {
                proxySettings.Open();
            }
        }

        private void ServiceClose(string servicesname)
        {
            // Skipped when no client exists yet or it is already closed.
            if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed)
            {
                proxySettings.Close();
            }
        }

        private void ServiceAbort(string servicesname)
        {
            if (servicesname.Contains("SettingsService") && proxySettings != null)
            {
                // Abort is used on failure paths because Close on a faulted WCF channel can itself
                // throw.
                proxySettings.Abort();
            }
        }
    }
}

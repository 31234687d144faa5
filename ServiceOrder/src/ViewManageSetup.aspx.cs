/*
 * Serves an admin page for company overtime settings, application configuration and version
 * records, log viewing, and restarting the site's IIS application pool. Page events bind the
 * company and time-zone lists, save or delete a company's settings, and restart the pool. Static
 * web methods handle the page's script calls; a static method cannot reach instance fields, so
 * each one creates a throwaway page instance to hold the service proxies. Every service call
 * follows the same order: ServiceOpen with a service name, one or more proxy calls, then
 * ServiceClose with the same name. The proxy fields are state shared only between those calls on
 * one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Web.Script.Serialization;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using System.ServiceModel;
using ServiceOrder.UserControls;
using Microsoft.Web.Administration;

namespace ServiceOrder
{
    public partial class ViewManageSetup : System.Web.UI.Page
    {
        #region Global Variables
        /// <summary>
        /// Proxy for the settings service; ServiceOpen assigns it and ServiceClose closes it, and
        /// it stays null until ServiceOpen is called with a name containing "SettingsService".
        /// </summary>
        SettingsService.SettingsClient proxySettings;
        /// <summary>
        /// Proxy for the employee service, public so viewMngNlogDataTable can call it through its
        /// own page instance after ServiceOpen("EmployeeService").
        /// </summary>
        public EmployeeService.EmployeeClient proxyEmployee;
        #endregion

        #region Page Events

        /// <summary>
        /// Any exception here is swallowed, so a failed binding leaves the lists empty instead of
        /// showing an error page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Companies must be bound before time zones, because BindAllTimeZones reads
                    // the selected company from ddlCompany.
                    BindCompanies();
                    BindAllTimeZones();
                    //defaulting start date as current date - 1
                    ucStartDate.ChoosedDate = DateTime.UtcNow.Date.AddDays(-1);
                    ucEndDate.ChoosedDate = DateTime.UtcNow.Date;
                }

                else
                {
                    if (tcViewManageSetup.ActiveTabIndex == 0)
                    {
                        // On a postback from the first tab, client script can put an employee's
                        // time zone in this hidden field so the server re-selects it in the list.
                        if (hdnEmpTimeZone.Value != "")
                        {
                            // Double quotes are stripped because the value can arrive as a
                            // JSON-quoted string.
                            string empTimeZone = hdnEmpTimeZone.Value.Replace("\"", string.Empty).Trim();
                            if (ddlTimeZone.Items.FindByText(empTimeZone) != null)
                            {
                                // ListItem equality compares both Text and Value, so this item
                                // matches only an entry whose key and display text are both this
                                // string; IndexOf returns -1 otherwise.
                                ListItem setitem = new ListItem();
                                setitem.Value = empTimeZone;
                                setitem.Text = empTimeZone;
                                ddlTimeZone.SelectedIndex = ddlTimeZone.Items.IndexOf(setitem);
                            }
                        }
                    }
                }

                // Clearing the field on every request means a posted time zone is applied only
                // once.
                hdnEmpTimeZone.Value = "";
                // Stored as lowercase "true" or "false" so page script can read the flag directly.
                hdnEnableAzureKV.Value = Authentication.CurrentSettings.EnableAzureKV.ToString().ToLower();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// A different company can have a different set of technician time zones, so the list is
        /// rebuilt.
        /// </summary>
        protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                BindAllTimeZones();
            }
            catch (Exception)
            {
            }
        }

        protected void ucEndDate_DateChanged(object sender, EventArgs e)
        {
            try
            {
                // Formatting the date and parsing it back drops the time of day, so a date picked
                // with a time of 2 p.m. is stored as midnight of the same day.
                ucEndDate.SelectedDate = System.Convert.ToDateTime(ucEndDate.SelectedDate.Value.Date.ToString("MM/dd/yyyy"));
            }
            catch (Exception)
            {
            }

        }

        protected void ucStartDate_DateChanged(object sender, EventArgs e)
        {
            try
            {
                ucStartDate.SelectedDate = System.Convert.ToDateTime(ucStartDate.SelectedDate.Value.Date.ToString("MM/dd/yyyy"));
            }
            catch (Exception)
            {
            }
        }
        
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-empty hidden old company name means an existing row was loaded for
                // editing, so the call becomes an update instead of a new save.
                string operation = "save";
                if (hdnOldCompanyName.Value != null && hdnOldCompanyName.Value != "")
                {
                    operation = "update";
                }
                ViewManageSetup viewManageSetup = new ViewManageSetup();
                viewManageSetup.ServiceOpen("EmployeeService");
                // The first name argument is the old company name, so an update can rename the
                // company to the value in txtCompanyNo.
                int output = viewManageSetup.proxyEmployee.SaveCompanyConfig(operation, hdnOldCompanyName.Value, txtCompanyNo.Text.Trim(), ddlOTCalType.SelectedValue, txtOTCalHours.Text.Trim());
                viewManageSetup.ServiceClose("EmployeeService");

                string result = "";
                // The service result decides the message: 0 or -1 is reported as a duplicate
                // company, and any other value, such as 1, counts as success.
                if (output != 0 && output != -1)
                {
                    result = "Data saved successfully.";
                }
                else
                {
                    result = "Company- " + txtCompanyNo.Text + " already exists.";
                }
                // The form is reset to add mode after either outcome, with the overtime type set
                // back to "Daily".
                hdnOldCompanyName.Value = "";
                txtCompanyNo.Text = "";
                ddlOTCalType.SelectedValue = "Daily";
                txtOTCalHours.Text = "";
                btnSave.Text = "Add";
                // The message is escaped before being placed inside the single-quoted alert call,
                // so quotes in a company name cannot break the script.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "alertMessage", "alert('" + HttpUtility.JavaScriptStringEncode(result) + "');", true);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete is allowed only when the typed company matches the row that was loaded;
                // editing the textbox first gets the "Invalid Company" alert.
                if (txtCompanyNo.Text.Trim() != hdnOldCompanyName.Value.Trim())
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "alertMessage", "alert('Invalid Company');", true);
                    return;
                }
                // The confirm_value form field carries the answer to a client-side confirmation;
                // anything but "Yes" makes the click do nothing.
                var values = Request.Form["confirm_value"];
                if (values == "Yes")
                {
                    ViewManageSetup viewManageSetup = new ViewManageSetup();
                    viewManageSetup.ServiceOpen("EmployeeService");
                    int output = viewManageSetup.proxyEmployee.SaveCompanyConfig("delete", hdnOldCompanyName.Value, "", "", "");
                    viewManageSetup.ServiceClose("EmployeeService");
                    string result = "Record deleted successfully.";
                    // Here 0 or -1 is reported as an error, mirroring the duplicate check in
                    // btnSave_Click.
                    if (output == 0 || output == -1)
                    {
                        result = "Error Occured!";
                    }
                    hdnOldCompanyName.Value = "";
                    txtCompanyNo.Text = "";
                    ddlOTCalType.SelectedValue = "Daily";
                    txtOTCalHours.Text = "";
                    btnSave.Text = "Add";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "alertMessage", "alert('" + HttpUtility.JavaScriptStringEncode(result) + "');", true);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Requires permission to read and write the IIS configuration; any failure, including
        /// access denied, is swallowed silently.
        /// </summary>
        protected void btnRecycleAppPool_Click(object sender, EventArgs e)
        {
            try
            {
                var siteName = System.Web.Hosting.HostingEnvironment.ApplicationHost.GetSiteName();
                var serverManager = new ServerManager();
                Site site = serverManager.Sites[siteName];
                string applicationPool = "";
                // Only the pool of the site's first application is used; other applications in the
                // site are not touched.
                foreach (var app in site.Applications)
                {
                    applicationPool = app.ApplicationPoolName;
                    break;
                }

                var pool = serverManager.ApplicationPools[applicationPool];
                if (pool != null)
                {
                    // A stopped pool is started, and a running one is recycled.
                    if (pool.State == ObjectState.Stopped)
                    {
                        pool.Start();
                    }
                    else
                    {
                        pool.Recycle();
                    }
                }

                serverManager.CommitChanges();

                // After the pool action, settings are refreshed on the service side and reloaded
                // into Authentication.CurrentSettings.
                ServiceOpen("SettingsService");
                proxySettings.RefreshAllConfigs();
                Authentication.CurrentSettings = proxySettings.GetSettings();
                ServiceClose("SettingsService");
                // The freshly loaded settings replace the object that carried the current user's
                // company and service center, so these two values are copied back from the user.
                Authentication.CurrentSettings.CompanyName = Authentication.CurrentUser.Company;
                Authentication.CurrentSettings.ApplicationServiceCenter = Authentication.CurrentUser.ServiceCenter;
                CommonFunctions.LoadADDetails(null);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Uses the same pool lookup as btnRecycleAppPool_Click: a started pool is stopped,
        /// otherwise it is recycled, and failures are swallowed.
        /// </summary>
        protected void btnStopAppPool_Click(object sender, EventArgs e)
        {
            try
            {
                var siteName = System.Web.Hosting.HostingEnvironment.ApplicationHost.GetSiteName();
                var serverManager = new ServerManager();
                Site site = serverManager.Sites[siteName];
                string applicationPool = "";
                foreach (var app in site.Applications)
                {
                    applicationPool = app.ApplicationPoolName;
                    break;
                }
                var pool = serverManager.ApplicationPools[applicationPool];
                if (pool != null)
                {
                    if (pool.State == ObjectState.Started)
                    {
                        pool.Stop();
                    }
                    else
                    {
                        pool.Recycle();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion Page Events

        #region Webmethod

        /// <summary>
        /// Called from page script; the search text is lowercased and trimmed, and empty strings
        /// fill the three other filter arguments.
        /// </summary>
        [WebMethod]
        public static Employee[] GetTechnician(string searchText, string company)
        {
            Employee[] technicians = null;
            try
            {
                ViewManageSetup viewManageSetup = new ViewManageSetup();
                viewManageSetup.ServiceOpen("EmployeeService");
                technicians = viewManageSetup.proxyEmployee.GetAllTechician(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, company, "", "", "", searchText.ToLower().Trim(), pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang);
                viewManageSetup.ServiceClose("EmployeeService");
            }
            catch
            {
                throw;
            }
            return technicians;
        }


        /// <summary>
        /// Returns the single log entry for the given id as loaded by the employee service.
        /// </summary>
        [WebMethod]
        public static ManageViewNlog GetNlogById(string logID)
        {
            ManageViewNlog nlogData = new ManageViewNlog();
            try
            {
                ViewManageSetup viewManageSetup = new ViewManageSetup();
                viewManageSetup.ServiceOpen("EmployeeService");
                nlogData = viewManageSetup.proxyEmployee.LoadNlogDataByID(logID);
                viewManageSetup.ServiceClose("EmployeeService");
            }
            catch
            {
                throw;
            }
            return nlogData;
        }

        /// <summary>
        /// Passes the entered key to the employee service and returns its integer result unchanged
        /// for the page script to interpret.
        /// </summary>
        [WebMethod]
        public static int ValidateSecretKey(string secretKey)
        {
            int result = 0;
            try
            {
                ViewManageSetup viewManageSetup = new ViewManageSetup();
                viewManageSetup.ServiceOpen("EmployeeService");
                result = viewManageSetup.proxyEmployee.CheckSecretKey(secretKey);
                viewManageSetup.ServiceClose("EmployeeService");
            }
            catch
            {
                throw;
            }
            return result;
        }


        [WebMethod]
        public static void DeleteLoadNlogs(int iDisplayLength, int iDisplayStart, int iSortCol_0, string sSortDir_0,
                                        string sSearch, string logType, string fromDate, string toDate, string tech,
                                            string timeZone, string colFilterTrace, string colFilterException, string tranType)
        {
            List<ManageViewNlog> nlog = new List<ManageViewNlog>();
            try
            {
                string tech_id = "";
                if (tech != null && tech.Trim() != "")
                {
                    tech_id = tech.Split('-')[0].Trim();
                }
                // Converts the zero-based row offset into a one-based page number: offset 20 with
                // 10 rows per page gives page 3; a page length of 0 throws DivideByZeroException.
                iDisplayStart = iDisplayStart / iDisplayLength + 1;

                ViewManageSetup viewManageSetup = new ViewManageSetup();
                viewManageSetup.ServiceOpen("EmployeeService");
                // The sort column index is shifted by one from zero-based to one-based, and
                // Convert.ToDateTime throws on date text it cannot parse.
                nlog = viewManageSetup.proxyEmployee.LoadNlogData(logType, System.Convert.ToDateTime(fromDate), System.Convert.ToDateTime(toDate), tech_id, iDisplayLength, iDisplayStart, sSearch, iSortCol_0 + 1, sSortDir_0, timeZone, colFilterTrace, colFilterException, tranType).ToList();
                viewManageSetup.ServiceClose("EmployeeService");
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        [WebMethod]
        public static List<CompanyConfig> LoadCompanyData()
        {
            CompanyConfig[] datacc = null;
            try
            {
                // The instance only carries the employee proxy; the page itself is never
                // processed.
                ViewManageSetup proSettings = new ViewManageSetup();
                proSettings.ServiceOpen("EmployeeService");
                datacc = proSettings.proxyEmployee.GetCompanyDetails();
                proSettings.ServiceClose("EmployeeService");
            }
            catch
            {
                throw;
            }
            return datacc.ToList();
        }

        [WebMethod]
        public static List<MasterConfig> LoadAppConfigData()
        {
            MasterConfig[] dataAc = null;
            try
            {
                ViewManageSetup proSettings = new ViewManageSetup();
                proSettings.ServiceOpen("SettingsService");
                // An empty string is passed as the filter argument to GetApplicationConfiguration.
                dataAc = proSettings.proxySettings.GetApplicationConfiguration("");
                proSettings.ServiceClose("SettingsService");
            }
            catch
            {
                throw;
            }
            return dataAc.ToList();
        }

        [WebMethod]
        public static int AppConfigDataCRUD(string ConfigurationId, string masterKey, string masterValue, string CreatedBy, string EntityType)
        {
            int result = 0;
            int masterKeyId = 0;
            try
            {
                // An empty id becomes 0; non-numeric text makes Convert.ToInt32 throw, and the
                // exception reaches the caller.
                masterKeyId = !string.IsNullOrEmpty(ConfigurationId) ? Convert.ToInt32(ConfigurationId.Trim()) : 0;
                ViewManageSetup proSettings = new ViewManageSetup();
                proSettings.ServiceOpen("SettingsService");
                // The key, value, author and entity type are trimmed, so a null argument throws
                // NullReferenceException before the service is called.
                result = proSettings.proxySettings.AddApplicationConfiguration(masterKeyId, masterKey.Trim(), masterValue.Trim(), CreatedBy.Trim(), EntityType.Trim());
                // The configuration change is followed by a refresh and reload so later requests
                // see the new value in Authentication.CurrentSettings.
                proSettings.proxySettings.RefreshAllConfigs();
                Authentication.CurrentSettings = proSettings.proxySettings.GetSettings();
                proSettings.ServiceClose("SettingsService");
                // The user check lets the method work without a signed-in user; in that case the
                // reloaded settings keep whatever company the service returned.
                if (Authentication.CurrentUser != null)
                {
                    Authentication.CurrentSettings.CompanyName = Authentication.CurrentUser.Company;
                    Authentication.CurrentSettings.ApplicationServiceCenter = Authentication.CurrentUser.ServiceCenter;
                }
                CommonFunctions.LoadADDetails(null);
            }
            catch
            {
                throw;
            }
            return result;
        }

        [WebMethod]
        public static int AppVersionDataCRUD(string appVersionID, string appPlatForm, string VersionId, string BuildNo, string IsActive, string UpdateWarn,
                                                    string UpdateManDate, string VersionMismatch, string DownLoadURL, string CreatedBy, string EntityType)
        {
            int result = 0;
            int versionId = 0;
            try
            {
                // The id is parsed and then converted back to a string, so " 07 " is sent as "7",
                // and an empty id is sent as "0".
                versionId = !string.IsNullOrEmpty(appVersionID) ? Convert.ToInt32(appVersionID.Trim()) : 0;
                ViewManageSetup proSettings = new ViewManageSetup();
                proSettings.ServiceOpen("SettingsService");
                result = proSettings.proxySettings.ApplicationVersionCRUD(versionId.ToString(), appPlatForm.Trim(), VersionId.Trim(), BuildNo.Trim(), IsActive.Trim(),
                                                                            UpdateWarn.Trim(), UpdateManDate.Trim(), VersionMismatch.Trim(), DownLoadURL.Trim(),
                                                                            CreatedBy.Trim(), EntityType.Trim());
                proSettings.ServiceClose("SettingsService");
            }
            catch
            {
                throw;
            }
            return result;
        }

        [WebMethod]
        public static List<AppVersion> LoadAppVersionData()
        {
            AppVersion[] dataAc = null;
            try
            {
                ViewManageSetup proSettings = new ViewManageSetup();
                proSettings.ServiceOpen("SettingsService");
                dataAc = proSettings.proxySettings.GetApplicationVersions("");
                proSettings.ServiceClose("SettingsService");
            }
            catch
            {
                throw;
            }
            // A null array from the service becomes an empty list, so the script always receives a
            // JSON array.
            return dataAc == null ? new List<AppVersion>() : dataAc.ToList();
        }

        #endregion WebMethod

        #region Custom
        /// <summary>
        /// Each call builds a new client for every service named in the string, so the state checks
        /// below see the fresh client. Contains is used, so one string naming both services opens
        /// both.
        /// </summary>
        public void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsService.SettingsClient();
                }

                // A faulted client is closed before the open check below runs.
                if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != CommunicationState.Opened)
                {
                    proxySettings.Open();
                }

                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new EmployeeService.EmployeeClient();
                }

                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == CommunicationState.Faulted)
                {
                    ServiceClose("EmployeeService");
                }

                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Closes only proxies that exist and are not already Closed, so calling it twice or before
        /// ServiceOpen does no harm.
        /// </summary>
        public void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed)
                {
                    proxySettings.Close();
                }

                if (servicesname.Contains("EmployeeService") && proxyEmployee != null && proxyEmployee.State != CommunicationState.Closed)
                {
                    proxyEmployee.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Abort tears the channel down without the graceful close handshake; the binding methods
        /// call it in their catch paths.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    proxySettings.Abort();
                }

                if (servicesname.Contains("EmployeeService") && proxyEmployee != null)
                {
                    proxyEmployee.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the company list from the settings service; on failure the proxy is aborted and
        /// the exception rethrown, and the finally block still calls ServiceClose.
        /// </summary>
        private void BindCompanies()
        {
            try
            {
                ServiceOpen("SettingsService");
                string[] companies = this.proxySettings.GetConfiguredCompanies();

                if (companies.ToList() != null)
                {
                    this.ddlCompany.DataSource = companies;
                    this.ddlCompany.DataBind();
                }
            }
            catch (Exception ex)
            {
                ServiceAbort("SettingsService");
                throw;
            }
            finally { ServiceClose("SettingsService"); }
        }

        /// <summary>
        /// Binds time-zone keys as item values and their display text as item text for the selected
        /// company. "UTC" is inserted at the top only when the service returns at least one entry;
        /// an empty or null result leaves the previous items in place.
        /// </summary>
        private void BindAllTimeZones()
        {
            try
            {
                string selectedCompany = ddlCompany.SelectedItem.Text;
                ServiceOpen("EmployeeService");
                Dictionary<string, string> result = new Dictionary<string, string>();
                result = proxyEmployee.GetAllTechicianTimeZone(selectedCompany);
                if (result != null && result.Count() > 0)
                {
                    ddlTimeZone.DataSource = result;
                    ddlTimeZone.DataTextField = "Value";
                    ddlTimeZone.DataValueField = "Key";
                    ddlTimeZone.DataBind();
                    ddlTimeZone.Items.Insert(0, new ListItem("UTC", "UTC"));
                }
            }
            catch (Exception ex)
            {
                ServiceAbort("EmployeeService");
                throw;
            }
            finally { ServiceClose("EmployeeService"); }
        }
        #endregion Custom
    }
}

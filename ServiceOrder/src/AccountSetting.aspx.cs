/*
 * Code-behind for the account settings page, where a signed-in user changes their password and
 * picks a theme. Page_Load sends anonymous requests to the forms login page, localizes the
 * captions and sets up the master page's buttons. On first load only, it also clears the password
 * boxes and binds the theme list. Both button handlers open the authentication client through
 * ServiceOpen, make one service call, show the outcome as a jAlert script block and close the
 * client through ServiceClose. User and settings data come from the session-backed Authentication
 * class, so CurrentUser and CurrentSettings must be filled before the page is used.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    public partial class AccountSetting : ParentPage
    {
        /// <summary>
        /// ServiceOpen replaces this instance with a new client before each service call made by
        /// the handlers.
        /// </summary>
        ServiceOrder.AuthenticationService.AuthenticationClient proxyAuthentication = new ServiceOrder.AuthenticationService.AuthenticationClient();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every catch in this class rethrows with the original stack trace, so errors go on to
            // the normal ASP.NET error handling.
            try
            {
                // Every later step reads CurrentUser or CurrentSettings, so a request without a
                // session user stops here.
                if (Authentication.CurrentUser == null)
                {
                    String redirectURL = FormsAuthentication.LoginUrl;
                    // Passing false skips the ThreadAbortException that ending the response would
                    // raise; the return is what keeps the rest of Page_Load from running.
                    Response.Redirect(redirectURL, false);
                    return; // redirect will invoke end response exception (it will redirect to signin page)
                }

                // Captions and the page title are set on every request, postbacks included.
                ApplyCultureSpecificNames();

                (this.Master as SiteMaster).ShowButtons();

                // Clearing and binding only on first load matters: rebinding the list box on a
                // postback would reset its selection before btnChangeTheme_Click reads
                // SelectedValue.
                if (!IsPostBack)
                {
                    ResetForm();
                    BindThemes();
                    lblEmpNameV.Text = Authentication.CurrentUser.EmployeeName;
                }
                // In mobile view the password controls are disabled on every request, so a
                // password change cannot be submitted from this page.
                if (Authentication.CurrentUser.MobileView)
                {
                    btnChangePwd.Enabled = false;
                    btnChangePwd.CssClass = "buttonStyleDisable medium btnCommonStyleDisabled";
                    txtNewPwd.Enabled = false;
                    txtOldPwd.Enabled = false;
                    txtRNewPwd.Enabled = false;
                }
                (this.Master as SiteMaster).setStopEndBreak = Convert.ToBoolean(Authentication.CurrentSettings.ShowStopButton); 
                            //ServiceOrder showing stop and end button disabled intermediatly even though it is actually enabled.
                (this.Master as SiteMaster).ShowButtons();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Binds the theme list from the themes collection in the session settings; a null
        /// CurrentSettings throws here.
        /// </summary>
        private void BindThemes()
        {
            try
            {
                this.lstboxSelectTheme.DataSource = Authentication.CurrentSettings.htThemes;
                this.lstboxSelectTheme.DataBind();
            }
            catch

            {
                throw;
            }
        }

        /// <summary>
        /// Empties the three password boxes; called on first load, after a successful change and
        /// from RefreshPage.
        /// </summary>
        private void ResetForm()
        {
            try
            {
                this.txtNewPwd.Text = "";
                this.txtRNewPwd.Text = "";
                this.txtOldPwd.Text = "";
            }
            catch
            {
                throw;
            }
        }

        private void ApplyCultureSpecificNames()
        {
            lblChangePasswordHdr.Text = I18NResources.GetContMappByKey("_ChangePassword_");
            lblEmployeeNameHdr.Text = I18NResources.GetContMappByKey("_EmployeeName_");
            lblOldPasswordHdr.Text = I18NResources.GetContMappByKey("_CurrentPassword_");
            lblNewPasswordHdr.Text = I18NResources.GetContMappByKey("_NewPassword_");
            lblReEnterPassword.Text = I18NResources.GetContMappByKey("_ReenterPassword_");
            btnChangePwd.Text = I18NResources.GetContMappByKey("_Save_");
            lblThemesHdr.Text = I18NResources.GetContMappByKey("_Themes_");
            lblChangeTheme.Text = I18NResources.GetContMappByKey("_ChangeTheme_");
            this.Page.Header.Title = I18NResources.GetContMappByKey("_AccountSettings_");
        }

        #region Services - AuthenticationService
        /// <summary>
        /// The name is matched by substring, so any name containing AuthenticationService selects
        /// the authentication client and other names do nothing. The field always gets a new
        /// client, which is then opened unless its state is already Opened.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new ServiceOrder.AuthenticationService.AuthenticationClient();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    proxyAuthentication.Open();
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
        /// Closes the client gracefully unless it is already Closed, checking the field for null
        /// before its state is read.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null && proxyAuthentication.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyAuthentication.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Abort tears the channel down at once, without the graceful close that ServiceClose does,
        /// and works in any state including Faulted.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null)
                {
                    proxyAuthentication.Abort();
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// The inputs are checked in a fixed order (current, new, re-entered, then match), and only
        /// the first failure is shown. The service is called only when all four checks pass. Values
        /// are trimmed before comparing and sending, so "abc " and "abc" count as equal.
        /// </summary>
        protected void btnChangePwd_Click(object sender, EventArgs e)
        {

            try
            {
                // 2015/04/09 SO-871 added for PasswordPolicy Implementation Start
                if (this.txtOldPwd.Text.Trim() != string.Empty)
                {
                    if (this.txtNewPwd.Text.Trim() != string.Empty)
                    {
                        if (this.txtRNewPwd.Text.Trim() != string.Empty)
                        {
                            if (this.txtNewPwd.Text.Trim() == this.txtRNewPwd.Text.Trim())
                            {
                                ServiceOpen("AuthenticationService");
                                // Sends the access token, employee number, both trimmed passwords,
                                // company, service center and client IP. True shows the changed
                                // message and clears the form; false shows the incorrect-password
                                // message.
                                if (proxyAuthentication.ValidateAndSavePassword(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, this.txtOldPwd.Text.Trim(),  this.txtNewPwd.Text.Trim(),Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter, Authentication.CurrentUserIPAddress))
                                {
                                    // addScriptTags is false because the block already carries its
                                    // own script tags.
                                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.PwdChngdMsg") + "','" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.PwdChngdHdr") + "');</script>", false);
                                    ResetForm();
                                }
                                else
                                {
                                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.IncorrectPwdMsg") + "','" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.IncorrectPwdHdr") + "');</script>", false);
                                }
                                // Reached after either outcome of the call, so the client is
                                // closed whether or not the password was accepted.
                                ServiceClose("AuthenticationService");
                            }
                            else
                            {
                                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.PwdNotMatchMsg") + "','" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.PwdNotMatchHdr") + "');</script>", false);
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.ReEnterNewPwdMsg") + "','" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.ReEnterNewPwdHdr") + "');</script>", false);
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.EnterNewPwdMsg") + "','" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.EnterNewPwdHdr") + "');</script>", false);
                    }
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.EnterOldPwdMsg") + "','" + I18NResources.GetContMappByKey("AccountSettings.btnSave_Click.EnterOldPwdHdr") + "');</script>", false);
                }
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Saves the list box's selected value as the employee's theme; this alert text is written
        /// in code rather than read from I18NResources.
        /// </summary>
        protected void btnChangeTheme_Click(object sender, EventArgs e)
        {
            try
            {
                ServiceOpen("AuthenticationService");
                proxyAuthentication.SaveTheme(Authentication.CurrentUser.EmployeeNo, lstboxSelectTheme.SelectedValue, Authentication.CurrentSettings.CompanyName);

                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('Theme changed successfully.', '" + "Saved Successfully" + "');</script>", false);
                ServiceClose("AuthenticationService");
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region MasterPage Events

        /// <summary>
        /// ParentPage hook that clears the password fields and rebinds the themes, without the
        /// session and mobile checks that Page_Load makes.
        /// </summary>
        public override void RefreshPage()
        {
            try
            {
                this.ResetForm();
                this.BindThemes();
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}

namespace ServiceOrder
{
    public partial class AccountSetting
    {
        protected global::System.Web.UI.UpdatePanel accountsettingupdatepnl;

        protected global::System.Web.UI.WebControls.Label lblChangePasswordHdr;

        protected global::System.Web.UI.WebControls.Label lblEmployeeNameHdr;

        protected global::System.Web.UI.WebControls.Label lblEmpNameV;

        protected global::System.Web.UI.WebControls.Label lblOldPasswordHdr;

        protected global::System.Web.UI.WebControls.TextBox txtOldPwd;

        protected global::System.Web.UI.WebControls.Label lblNewPasswordHdr;

        protected global::System.Web.UI.WebControls.TextBox txtNewPwd;

        protected global::System.Web.UI.WebControls.Label lblReEnterPassword;

        protected global::System.Web.UI.WebControls.TextBox txtRNewPwd;

        protected global::System.Web.UI.WebControls.Button btnChangePwd;

        protected global::System.Web.UI.WebControls.Label lblThemesHdr;

        protected global::System.Web.UI.WebControls.Label lblChangeTheme;

        protected global::System.Web.UI.WebControls.ListBox lstboxSelectTheme;

        protected global::System.Web.UI.WebControls.Button btnChangeTheme;

        protected global::System.Web.UI.UpdateProgress UpdateProgressAccountSetting;
    }
}

namespace ServiceOrder
{
    public partial class AddRole
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hdnRole;

        protected global::System.Web.UI.ScriptManager ADUserSM;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.WebControls.Label lblRoleName;

        protected global::System.Web.UI.WebControls.TextBox txtRoleName;

        protected global::System.Web.UI.WebControls.Label lblRoleDesc;

        protected global::System.Web.UI.WebControls.TextBox txtRoleDescription;

        protected global::System.Web.UI.UpdatePanel upRolePanel;

        protected global::System.Web.UI.WebControls.GridView gvFeatureAccess;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.UpdateProgress UpdateProgressRole;
    }
}

namespace ServiceOrder
{
    public partial class LoginPage
    {
        protected global::System.Web.UI.UpdatePanel loginpageupdatepnl;

        protected global::System.Web.UI.WebControls.Label lblErrorMsg;

        protected global::System.Web.UI.WebControls.Label lblUser;

        protected global::System.Web.UI.WebControls.TextBox txtEmpno;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.DropDownList ddlCompany;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.DropDownList ddlServiceCenter;

        protected global::System.Web.UI.WebControls.Button btnLogin;

        protected global::System.Web.UI.UpdateProgress UpdateProgressWorkOrder;
    }
}

namespace ServiceOrder
{
    public partial class ChangeCompanyServiceCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm CompanyServiceCenterForm;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblCompany;
        protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
        protected global::System.Web.UI.WebControls.Label lblServiceCenter;
        protected global::System.Web.UI.WebControls.ListBox lstboxServiceCenter;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}

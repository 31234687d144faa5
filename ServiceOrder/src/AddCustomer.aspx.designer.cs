namespace ServiceOrder
{
    public partial class AddCustomer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hdnCostComponent;
        protected global::System.Web.UI.WebControls.HiddenField hdnDesc;
        protected global::System.Web.UI.WebControls.HiddenField hdnactmsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnestmsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnIndex;
        protected global::System.Web.UI.ScriptManager ScriptManagerMain;
        protected global::System.Web.UI.UpdatePanel upAddOthers;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.ImageButton imgClose;
        protected global::System.Web.UI.WebControls.HiddenField hdnQueryString;
        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartner;
        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartnerCurr;
        protected global::System.Web.UI.WebControls.HiddenField hdnalert;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.Label lblContact;
        protected global::System.Web.UI.WebControls.TextBox txtContact;
        protected global::System.Web.UI.WebControls.Label lblLineOfBusiness;
        protected global::System.Web.UI.WebControls.TextBox txtLineOfBusiness;
        protected global::System.Web.UI.WebControls.Button btnSaveClose;
        protected global::System.Web.UI.UpdateProgress UpdateProgressAddOthers;
    }
}

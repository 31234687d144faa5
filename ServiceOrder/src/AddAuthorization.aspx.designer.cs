namespace ServiceOrder
{
    public partial class AddAuthorization
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ADUserSM;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgTechnicianEmpty;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgWarehouseEmpty;
        protected global::System.Web.UI.WebControls.HiddenField hdnalert;
        protected global::System.Web.UI.WebControls.HiddenField hdnAddAuthEmpId;
        protected global::System.Web.UI.WebControls.HiddenField hdnAddAuthWarehouseId;
        protected global::System.Web.UI.WebControls.HiddenField hdnQueryString;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Image imgClose;
        protected global::System.Web.UI.UpdatePanel upAuthroizationPanel;
        protected global::System.Web.UI.WebControls.Label lblTechnician;
        protected global::System.Web.UI.WebControls.TextBox txtTechnician;
        protected global::System.Web.UI.WebControls.Label lblWarehouse;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouse;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnSaveClose;
    }
}

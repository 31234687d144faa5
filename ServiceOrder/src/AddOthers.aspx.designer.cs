namespace ServiceOrder
{
    public partial class AddOthers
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

        protected global::System.Web.UI.WebControls.Label lblServiceOrderDetails;

        protected global::System.Web.UI.WebControls.Label lblSOSegmentHeader;

        protected global::System.Web.UI.WebControls.Label lblSOSegment;

        protected global::System.Web.UI.WebControls.Label lblCustomerNameHeader;

        protected global::System.Web.UI.WebControls.Label lblCustomerName;

        protected global::System.Web.UI.WebControls.HiddenField hdnQueryString;

        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartner;

        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartnerCurr;

        protected global::System.Web.UI.WebControls.HiddenField hdnalert;

        protected global::System.Web.UI.WebControls.Label lblCostComponent;

        protected global::System.Web.UI.WebControls.TextBox txtCostComponent;

        protected global::System.Web.UI.WebControls.Label lblDescription;

        protected global::System.Web.UI.WebControls.TextBox txtDescription;

        protected global::System.Web.UI.WebControls.Label lblEstQuantity;

        protected global::System.Web.UI.WebControls.TextBox txtEstQuantity;

        protected global::System.Web.UI.WebControls.Label lblActualQuantity;

        protected global::System.Web.UI.WebControls.TextBox txtActualQuantity;

        protected global::System.Web.UI.WebControls.Button btnSaveNew;

        protected global::System.Web.UI.WebControls.Button btnSaveClose;

        protected global::System.Web.UI.UpdateProgress UpdateProgressAddOthers;
    }
}

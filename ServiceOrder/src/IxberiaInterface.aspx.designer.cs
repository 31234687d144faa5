namespace ServiceOrder
{
    public partial class IxberiaInterface
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager IxberiaPartsSM;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.WebControls.HiddenField hdnQueryString;

        protected global::System.Web.UI.UpdatePanel upIxberiaParts;

        protected global::System.Web.UI.WebControls.Label lblServiceOrderDetails;

        protected global::System.Web.UI.WebControls.Label lblSOSegmentHeader;

        protected global::System.Web.UI.WebControls.Label lblSerOrdV;

        protected global::System.Web.UI.WebControls.Label lblCustomerNameHeader;

        protected global::System.Web.UI.WebControls.Label lblCustomerV;

        protected global::System.Web.UI.WebControls.GridView grdIxberiaParts;

        protected global::System.Web.UI.WebControls.Button btnAddPart;

        protected global::System.Web.UI.WebControls.Button btnCancelIxberiaPopup;

        protected global::System.Web.UI.WebControls.Label lblNote;

        protected global::System.Web.UI.UpdateProgress UpdateProgressIxberiaParts;
    }
}

namespace ServiceOrder
{
    public partial class ProformaInvoice
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hdnSO;
        protected global::System.Web.UI.WebControls.HiddenField hdnSOS;
        protected global::System.Web.UI.ScriptManager ScriptManagerMain;
        protected global::System.Web.UI.UpdatePanel upAddPart;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Image imgClose;
        protected global::System.Web.UI.WebControls.Label lblServiceOrderDetails;
        protected global::System.Web.UI.WebControls.Label lblSOSegmentHeader;
        protected global::System.Web.UI.WebControls.Label lblSOSegment;
        protected global::System.Web.UI.WebControls.Label lblCustomerNameHeader;
        protected global::System.Web.UI.WebControls.Label lblCustomerName;
        protected global::System.Web.UI.WebControls.HiddenField hdnQueryString;
        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartner;
        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartnerCurr;
        protected global::System.Web.UI.WebControls.Label lblSegments;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::System.Web.UI.WebControls.DropDownList ddlFromSegment;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.DropDownList ddlToSegment;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAmt;
        protected global::System.Web.UI.WebControls.Label lblParts;
        protected global::System.Web.UI.WebControls.DropDownList ddlParts;
        protected global::System.Web.UI.WebControls.Label lblLabor;
        protected global::System.Web.UI.WebControls.DropDownList ddlLabor;
        protected global::System.Web.UI.WebControls.Label lblOther;
        protected global::System.Web.UI.WebControls.DropDownList ddlOther;
        protected global::System.Web.UI.WebControls.Button btnPrintInvoice;
        protected global::System.Web.UI.WebControls.HiddenField hdnpartaddedSuccess;
        protected global::System.Web.UI.WebControls.HiddenField hdnSuccessHdr;
        protected global::System.Web.UI.UpdateProgress UpdateProgressAddPart;
    }
}

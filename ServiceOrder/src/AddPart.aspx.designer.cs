namespace ServiceOrder
{
    public partial class AddPart
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hdnPartCode;
        protected global::System.Web.UI.WebControls.HiddenField hdnPartDesc;
        protected global::System.Web.UI.WebControls.HiddenField hdnWarehouse;
        protected global::System.Web.UI.WebControls.HiddenField hdnPrice;
        protected global::System.Web.UI.WebControls.HiddenField hdnIndex;
        protected global::System.Web.UI.WebControls.HiddenField hdnSearchSeparate;
        protected global::System.Web.UI.WebControls.HiddenField hdnIsDescType;
        protected global::System.Web.UI.WebControls.HiddenField hdnIsSelected;
        protected global::System.Web.UI.WebControls.HiddenField hdnErrorHeader;
        protected global::System.Web.UI.WebControls.HiddenField HdnErrorMsg;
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
        protected global::System.Web.UI.WebControls.Label lblPartCode;
        protected global::System.Web.UI.WebControls.TextBox txtPartCode;
        protected global::System.Web.UI.WebControls.Label lblReplacement;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::System.Web.UI.WebControls.Label lblDescription;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        protected global::System.Web.UI.WebControls.TextBox txtQuantity;
        protected global::System.Web.UI.WebControls.Label lblSalesPrice;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice;
        protected global::System.Web.UI.WebControls.Label lblWarehouse;
        protected global::System.Web.UI.WebControls.DropDownList ddlWarehouse;
        protected global::System.Web.UI.WebControls.HyperLink hlnkViewInv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanInventory;
        protected global::System.Web.UI.WebControls.Button btnSaveNew;
        protected global::System.Web.UI.WebControls.Button btnSaveClose;
        protected global::System.Web.UI.WebControls.HiddenField hdnpartaddedSuccess;
        protected global::System.Web.UI.WebControls.HiddenField hdnSuccessHdr;
        protected global::System.Web.UI.UpdateProgress UpdateProgressAddPart;
    }
}

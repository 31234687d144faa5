namespace ServiceOrder
{
    public partial class AddEquipment
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hdnCompany;
        protected global::System.Web.UI.WebControls.HiddenField hdnDesc;
        protected global::System.Web.UI.WebControls.HiddenField hdnactmsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnestmsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnCustomer;
        protected global::System.Web.UI.WebControls.HiddenField hdnEquipment;
        protected global::System.Web.UI.WebControls.HiddenField hdnIndex;
        protected global::System.Web.UI.WebControls.HiddenField hdnYesTitle;
        protected global::System.Web.UI.WebControls.HiddenField hdnNoTitle;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgCustomer;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgModel;
        protected global::System.Web.UI.ScriptManager ScriptManagerMain;
        protected global::System.Web.UI.UpdatePanel upAddOthers;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.ImageButton imgClose;
        protected global::System.Web.UI.WebControls.HiddenField hdnQueryString;
        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartner;
        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartnerCurr;
        protected global::System.Web.UI.WebControls.HiddenField hdnalert;
        protected global::System.Web.UI.WebControls.Label lblCustomer;
        protected global::System.Web.UI.WebControls.TextBox txtCustomer;
        protected global::System.Web.UI.WebControls.Label lblModel;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEquipment;
        protected global::System.Web.UI.WebControls.Label lblEquipmentType;
        protected global::System.Web.UI.WebControls.TextBox txtEquipmentType;
        protected global::System.Web.UI.WebControls.Label lblProductCategory;
        protected global::System.Web.UI.WebControls.TextBox txtProductCategory;
        protected global::System.Web.UI.WebControls.Label lblManufacturer;
        protected global::System.Web.UI.WebControls.TextBox txtManufacturer;
        protected global::System.Web.UI.WebControls.Label lblModelDescription;
        protected global::System.Web.UI.WebControls.TextBox txtModelDescription;
        protected global::System.Web.UI.WebControls.Label lblSerialNo;
        protected global::System.Web.UI.WebControls.TextBox txtSerialNo;
        protected global::System.Web.UI.WebControls.Label lblCustomerUnit;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerUnit;
        protected global::System.Web.UI.WebControls.Label lblLineofBusiness;
        protected global::System.Web.UI.WebControls.DropDownList ddlLOB;
        protected global::System.Web.UI.WebControls.Button btnSaveClose;
        protected global::System.Web.UI.UpdateProgress UpdateProgressAddOthers;
    }
}

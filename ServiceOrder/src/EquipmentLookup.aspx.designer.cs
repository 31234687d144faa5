namespace ServiceOrder
{
    public partial class EuipmentLookup
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hdnCustomerCode;

        protected global::System.Web.UI.ScriptManager smEquipmentLookup;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.UpdatePanel upEquipmentLookup;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fdSearch;

        protected global::System.Web.UI.WebControls.Label lgdSearch;

        protected global::System.Web.UI.WebControls.Label lblModel;

        protected global::System.Web.UI.WebControls.Label lblUnit;

        protected global::System.Web.UI.WebControls.Label lblSerialNo;

        protected global::System.Web.UI.WebControls.Label lblProductCategory;

        protected global::System.Web.UI.WebControls.TextBox txtModel;

        protected global::System.Web.UI.WebControls.TextBox txtUnit;

        protected global::System.Web.UI.WebControls.TextBox txtSerialNo;

        protected global::System.Web.UI.WebControls.TextBox txtProductCategory;

        protected global::System.Web.UI.WebControls.Label lblCustomer;

        protected global::System.Web.UI.WebControls.Label lblCustomerUnit;

        protected global::System.Web.UI.WebControls.TextBox txtCustomer;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerUnit;

        protected global::System.Web.UI.WebControls.Button btnSearchEquipment;

        protected global::System.Web.UI.WebControls.Button btnClear;

        protected global::System.Web.UI.WebControls.Label lblSearchInst;

        protected global::System.Web.UI.WebControls.GridView gvEquipments;

        protected global::ServiceOrder.UserControls.GridPagingControl ucPaging;

        protected global::System.Web.UI.WebControls.Button btnSelectEquipment;

        protected global::System.Web.UI.UpdateProgress upgEquipmentLookup;
    }
}

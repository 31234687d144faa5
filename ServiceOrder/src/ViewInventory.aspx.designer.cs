namespace ServiceOrder
{
    public partial class ViewInventory
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManagerMain;

        protected global::System.Web.UI.UpdatePanel upAddPart;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.WebControls.Label lblPartDetails;

        protected global::System.Web.UI.WebControls.Label lblPartCodeHeader;

        protected global::System.Web.UI.WebControls.Label lblPartCode;

        protected global::System.Web.UI.WebControls.Label lblDescriptionHeader;

        protected global::System.Web.UI.WebControls.Label lblDescription;

        protected global::System.Web.UI.WebControls.TextBox txtSearchWarehouse;

        protected global::System.Web.UI.WebControls.Button btnSearchWareHouse;

        protected global::System.Web.UI.WebControls.Button btnClearWareHouse;

        protected global::System.Web.UI.WebControls.Label lblInventoryByWarehouse;

        protected global::System.Web.UI.WebControls.GridView gvWarehouses;

        protected global::System.Web.UI.WebControls.Label lblInventoryByLoc;

        protected global::System.Web.UI.WebControls.GridView gvWarehouseLocation;

        protected global::System.Web.UI.UpdateProgress UpdateProgressAddPart;
    }
}

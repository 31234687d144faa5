namespace ServiceOrder
{
    public partial class ViewCustomerContact
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManagerMain;

        protected global::System.Web.UI.UpdatePanel upcust;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.WebControls.GridView gvCustomer;

        protected global::System.Web.UI.UpdateProgress UpdateProgressAddPart;
    }
}

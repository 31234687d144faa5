namespace ServiceOrder
{
    public partial class ChangeServiceCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm ServiceCenterChangeForm;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Image imgClose;
        protected global::System.Web.UI.WebControls.Label lblServiceCenter;
        protected global::System.Web.UI.WebControls.ListBox lstboxServiceCenter;
        protected global::System.Web.UI.WebControls.Button btnChangeServiceCenter;
        protected global::System.Web.UI.WebControls.Button btnCancelServiceCenter;
    }
}

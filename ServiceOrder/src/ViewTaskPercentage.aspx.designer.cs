namespace ServiceOrder
{
    public partial class ViewTaskPercentage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hdnPage;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.WebControls.Label lblTaskPer;

        protected global::System.Web.UI.WebControls.TextBox txttaskper;

        protected global::System.Web.UI.WebControls.Button btnUpdate;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator regexpPercenetage;
    }
}

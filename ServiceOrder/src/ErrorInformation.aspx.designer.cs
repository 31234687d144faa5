namespace ServiceOrder
{
    public partial class ErrorInformation
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblErrorMessage;

        protected global::System.Web.UI.WebControls.Button btnShowDetail;

        protected global::System.Web.UI.WebControls.Button btnBack;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDetailError;
    }
}

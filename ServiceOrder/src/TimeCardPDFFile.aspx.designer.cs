namespace ServiceOrder
{
    public partial class TimeCardPDFFile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hdnSO;

        protected global::System.Web.UI.WebControls.HiddenField hdnSOS;
    }
}

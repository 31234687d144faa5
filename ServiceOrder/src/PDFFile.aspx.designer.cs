namespace ServiceOrder
{
    public partial class PDFFile
    {
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// hdnSO control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnSO;

        /// <summary>
        /// hdnSOS control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnSOS;
    }
}

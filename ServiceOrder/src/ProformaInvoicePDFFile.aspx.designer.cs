namespace ServiceOrder
{
    public partial class ProformaInvoicePDFFile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

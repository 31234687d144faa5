namespace ServiceOrder
{
    public partial class ProformaInvoice1
    {
        /// <summary>
        /// upProformaInvoice control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel upProformaInvoice;

        /// <summary>
        /// dvSignature control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvSignature;

        /// <summary>
        /// btnDownload control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnDownload;

        /// <summary>
        /// dvPDF control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvPDF;

        /// <summary>
        /// pdfFrame control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pdfFrame;

        /// <summary>
        /// UpdateProgressProformaInvoice control.
        /// </summary>
        protected global::System.Web.UI.UpdateProgress UpdateProgressProformaInvoice;
    }
}

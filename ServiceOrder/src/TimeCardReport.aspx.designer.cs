namespace ServiceOrder
{
    public partial class TimeCardReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvSignature;

        protected global::System.Web.UI.WebControls.Button btnDownload;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvPDF;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pdfmessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pdfFrame;
    }
}

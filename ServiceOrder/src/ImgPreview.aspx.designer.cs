namespace ServiceOrder
{
    public partial class ImgPreview
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.ImageButton imgClose;

        protected global::System.Web.UI.WebControls.Image imgEditEmpLarge;
    }
}

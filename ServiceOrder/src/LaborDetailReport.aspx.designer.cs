namespace ServiceOrder
{
    public partial class LaborDetailReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.ScriptManager smLaborDetail;

        protected global::Microsoft.Reporting.WebForms.ReportViewer rvLaborDetail;
    }
}

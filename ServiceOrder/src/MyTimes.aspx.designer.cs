namespace ServiceOrder
{
    public partial class MyTimes
    {
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// smMyTimes control.
        /// </summary>
        protected global::System.Web.UI.ScriptManager smMyTimes;

        /// <summary>
        /// rvMain control.
        /// </summary>
        protected global::Microsoft.Reporting.WebForms.ReportViewer rvMain;
    }
}

namespace ServiceOrder.UserControls
{
    public partial class GanttChart
    {
        protected global::System.Web.UI.WebControls.DataList rpt;
    }
}

namespace ServiceOrder.UserControls
{
    public partial class Clock
    {
        protected global::System.Web.UI.WebControls.Label lblCurrentTime;

        protected global::System.Web.UI.WebControls.HiddenField timezone;
    }
}

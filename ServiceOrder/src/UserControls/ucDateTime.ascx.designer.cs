namespace ServiceOrder.UserControls
{
    public partial class ucDateTime
    {
        protected global::System.Web.UI.WebControls.Panel pnlDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Labeltd;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl snmandatory;
        protected global::System.Web.UI.WebControls.TextBox txtDate;
        protected global::System.Web.UI.WebControls.ImageButton DateImageButton;
        protected global::AjaxControlToolkit.CalendarExtender DateCE;
        protected global::System.Web.UI.WebControls.Panel pnlTime;
        protected global::System.Web.UI.WebControls.Panel pnlTimeLabel;
        protected global::System.Web.UI.WebControls.Label lblTime;
        protected global::System.Web.UI.WebControls.TextBox txtHour;
        protected global::System.Web.UI.WebControls.TextBox txtMinute;
        protected global::System.Web.UI.WebControls.DropDownList ddlAMPM;
    }
}

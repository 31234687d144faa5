namespace ServiceOrder
{
    public partial class AddBreak
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager smBreak;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.WebControls.Label lblbreaktypename;

        protected global::System.Web.UI.WebControls.DropDownList ddlBreakType;

        protected global::System.Web.UI.WebControls.Label lblBreakNameHdr;

        protected global::System.Web.UI.WebControls.TextBox txtBreakName;

        protected global::ServiceOrder.UserControls.ucDateTime ucStartTime;

        protected global::ServiceOrder.UserControls.ucDateTime ucEndTime;

        protected global::System.Web.UI.WebControls.Label lblduration;

        protected global::System.Web.UI.WebControls.TextBox txtduration;

        protected global::System.Web.UI.WebControls.Label lblMinutes;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}

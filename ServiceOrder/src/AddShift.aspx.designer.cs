namespace ServiceOrder
{
    public partial class AddShift
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager smShift;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblFailure;

        protected global::System.Web.UI.WebControls.Label lblShiftName;

        protected global::System.Web.UI.WebControls.DropDownList ddlShift;

        protected global::ServiceOrder.UserControls.ucDateTime ucStartTime;

        protected global::ServiceOrder.UserControls.ucDateTime ucEndTime;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}

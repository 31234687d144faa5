namespace ServiceOrder
{
    public partial class EditTasks
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hdnSearchSeparate;

        protected global::System.Web.UI.WebControls.HiddenField hdnQueryString;

        protected global::System.Web.UI.ScriptManager EditTasksSM;

        protected global::System.Web.UI.UpdatePanel upEditTasks;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.WebControls.Label lblServiceOrderDetails;

        protected global::System.Web.UI.WebControls.Label lblSOSegmentHeader;

        protected global::System.Web.UI.WebControls.Label lblSOSegment;

        protected global::System.Web.UI.WebControls.Label lblCustomerNameHeader;

        protected global::System.Web.UI.WebControls.Label lblCustomerName;

        protected global::System.Web.UI.WebControls.Label lblTaskCode;

        protected global::System.Web.UI.WebControls.TextBox txtTaskCode;

        protected global::System.Web.UI.WebControls.CheckBox chkShowAll;

        protected global::System.Web.UI.WebControls.Label lblDescription;

        protected global::System.Web.UI.WebControls.TextBox txtDescription;

        protected global::System.Web.UI.WebControls.Label lblEstimatedHours;

        protected global::System.Web.UI.WebControls.TextBox txtEstimatedHours;

        protected global::System.Web.UI.WebControls.Button btnSaveNew;

        protected global::System.Web.UI.WebControls.Button btnSaveClose;
    }
}

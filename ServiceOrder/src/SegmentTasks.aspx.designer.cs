namespace ServiceOrder
{
    public partial class SegmentTasks
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hdnYesTitle;
        protected global::System.Web.UI.WebControls.HiddenField hdnNoTitle;
        protected global::System.Web.UI.ScriptManager SegmentTasksSM;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Image imgClose;
        protected global::System.Web.UI.UpdatePanel upSegmentTasks;
        protected global::System.Web.UI.WebControls.Label lblServiceOrderDetails;
        protected global::System.Web.UI.WebControls.Label lblSerOrdK;
        protected global::System.Web.UI.WebControls.Label lblSerOrdV;
        protected global::System.Web.UI.WebControls.Label lblCustomerK;
        protected global::System.Web.UI.WebControls.Label lblCustomerV;
        protected global::System.Web.UI.WebControls.GridView SegmentTasksGrid;
        protected global::System.Web.UI.WebControls.Button btnAddTask;
        protected global::System.Web.UI.WebControls.HiddenField hdnServiceOrder;
        protected global::System.Web.UI.WebControls.HiddenField hdnServiceOrderSegment;
        protected global::System.Web.UI.WebControls.HiddenField hdnCompany;
        protected global::System.Web.UI.WebControls.HiddenField hdnCustomer;
        protected global::System.Web.UI.WebControls.HiddenField hdnCustomerCode;
        protected global::System.Web.UI.WebControls.HiddenField hdnCustomerCurrency;
        protected global::System.Web.UI.WebControls.HiddenField hdnBrowserMsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnalert;
        protected global::System.Web.UI.WebControls.HiddenField hdnstatus;
        protected global::System.Web.UI.WebControls.HiddenField hdnInterfaceID;
        protected global::System.Web.UI.WebControls.HiddenField hdnSerialNo;
        protected global::System.Web.UI.WebControls.HiddenField hdnModelCode;
        protected global::System.Web.UI.WebControls.HiddenField hdnservicecenter;
        protected global::System.Web.UI.WebControls.HiddenField hdnCanIsEdit;
        protected global::System.Web.UI.WebControls.HiddenField hdnCanIsDelete;
        protected global::System.Web.UI.WebControls.HiddenField hdnRowIndex;
        protected global::System.Web.UI.UpdateProgress UpdateProgressSegmentTasks;
    }
}

namespace ServiceOrder
{
    public partial class TechnicianStatus
    {
        protected global::System.Web.UI.UpdatePanel TechStatusUpdate;

        protected global::System.Web.UI.WebControls.HiddenField hdnViewAllSC;

        protected global::System.Web.UI.WebControls.HiddenField hdnEmployee;

        protected global::System.Web.UI.WebControls.HiddenField hdnEmpId;

        protected global::System.Web.UI.WebControls.HiddenField hdnViewForeman;

        protected global::System.Web.UI.WebControls.HiddenField hdnMstLocalTimeVal;

        protected global::System.Web.UI.WebControls.HiddenField hdnClockOutConfirm;

        protected global::System.Web.UI.WebControls.HiddenField hdnClockOutConfirmMsg;

        protected global::System.Web.UI.WebControls.HiddenField hdnClockOutAlert;

        protected global::System.Web.UI.WebControls.Label lblCompany;

        protected global::System.Web.UI.WebControls.DropDownList lstCompany;

        protected global::System.Web.UI.WebControls.Label lblServiceCenter;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFilter;

        protected global::System.Web.UI.WebControls.Label lblSelectSC;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl filterbyservicecenterid;

        protected global::System.Web.UI.WebControls.Label lblEmployee;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmployee;

        protected global::System.Web.UI.WebControls.Label lblForeman;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divForemanFilter;

        protected global::System.Web.UI.WebControls.Label lblSelectForeman;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl filterbyForemanid;

        protected global::System.Web.UI.WebControls.Label lblServiceOrder;

        protected global::System.Web.UI.WebControls.TextBox txtServiceOrder;

        protected global::System.Web.UI.WebControls.Label lblStatus;

        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;

        protected global::System.Web.UI.WebControls.Button BtnSubmit;

        protected global::System.Web.UI.WebControls.Button BtnReset;

        protected global::System.Web.UI.WebControls.GridView TechStatusGrid;

        protected global::ServiceOrder.UserControls.GridPagingControl ucPaging;

        protected global::System.Web.UI.UpdateProgress UpdateProgressTechnicianStatus;
    }
}

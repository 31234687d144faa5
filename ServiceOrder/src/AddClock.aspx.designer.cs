namespace ServiceOrder
{
    public partial class AddClock
    {
        protected global::System.Web.UI.WebControls.HiddenField hdnEmployee;

        protected global::System.Web.UI.WebControls.HiddenField hdnValidEmployee;

        protected global::System.Web.UI.WebControls.HiddenField hdnCompany;

        protected global::System.Web.UI.WebControls.HiddenField hdnServiceCenter;

        protected global::System.Web.UI.ScriptManager AddClockSM;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgClose;

        protected global::System.Web.UI.UpdatePanel upAddClock;

        protected global::System.Web.UI.WebControls.Label lblTechnician;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTechnician;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow showSC;

        protected global::System.Web.UI.WebControls.Label lblServiceCenter;

        protected global::System.Web.UI.WebControls.DropDownList lstServiceCenter;

        protected global::System.Web.UI.WebControls.Label lblAddClockDateK;

        protected global::System.Web.UI.WebControls.Label lblAddClockDateV;

        protected global::System.Web.UI.WebControls.RadioButtonList rd;

        protected global::ServiceOrder.UserControls.ucDateTime ucStartDate;

        protected global::ServiceOrder.UserControls.ucDateTime ucEndDate;

        protected global::System.Web.UI.WebControls.Button btnMPAddClock;

        protected global::System.Web.UI.WebControls.Button btnMPClose;

        protected global::System.Web.UI.WebControls.HiddenField hdnvalidEmp;

        protected global::System.Web.UI.WebControls.HiddenField hdnenterEmp;

        protected global::System.Web.UI.WebControls.HiddenField hdnalert;

        protected global::System.Web.UI.UpdateProgress UpdateProgressAddClock;
    }
}

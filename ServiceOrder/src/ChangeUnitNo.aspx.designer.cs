namespace ServiceOrder
{
    public partial class ChangeUnitNo
    {
        protected global::System.Web.UI.WebControls.GridView equipmentInfoGrid;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEquipment;

        protected global::System.Web.UI.WebControls.Button btnAdvanceSearch;

        protected global::System.Web.UI.WebControls.Button btnClear;

        protected global::System.Web.UI.WebControls.Button btnSumbit;

        protected global::System.Web.UI.WebControls.CheckBox chkChangeUnitOnSOHeader;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Label lblServiceOrderDetails;

        protected global::System.Web.UI.WebControls.Label lblSerOrdK;

        protected global::System.Web.UI.WebControls.Label lblSerOrdV;

        protected global::System.Web.UI.WebControls.Label lblCustomerK;

        protected global::System.Web.UI.WebControls.Label lblCustomerV;

        protected global::System.Web.UI.WebControls.Label lblEquipment;

        protected global::System.Web.UI.WebControls.Label lblChangeUnitOnSOHeader;

        protected global::System.Web.UI.WebControls.HiddenField hdnSO;

        protected global::System.Web.UI.WebControls.HiddenField hdnSOS;

        protected global::System.Web.UI.WebControls.HiddenField hdnCompany;

        protected global::System.Web.UI.WebControls.HiddenField hdnCustomer;

        protected global::System.Web.UI.WebControls.HiddenField hdnCustomerCode;

        protected global::System.Web.UI.WebControls.HiddenField hdnConfigurationCode;

        protected global::System.Web.UI.WebControls.HiddenField hdnAllowUnitsMulConfigurations;

        protected global::System.Web.UI.WebControls.HiddenField hdnIsAddUnit;

        protected global::System.Web.UI.WebControls.HiddenField hdnstatus;

        protected global::System.Web.UI.WebControls.HiddenField hdnEquipmentInfo;
    }
}

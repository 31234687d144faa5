namespace ServiceOrder
{
    public partial class ChangeUnitNoAdvanceSearch
    {
        protected global::System.Web.UI.WebControls.TextBox txtUnitNo;

        protected global::System.Web.UI.WebControls.TextBox txtSrNo;

        protected global::System.Web.UI.WebControls.TextBox txtCustMCCode;

        protected global::System.Web.UI.WebControls.CheckBox chkSameConfigUnits;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Button btnClear;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divToggle;

        protected global::System.Web.UI.WebControls.GridView equipmentInfoGrid;

        protected global::ServiceOrder.UserControls.GridPagingControl ucPaging;

        protected global::System.Web.UI.WebControls.Button btnSumbit;

        protected global::System.Web.UI.WebControls.CheckBox chkChangeUnitOnSOHeader;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Label lblServiceOrderDetails;

        protected global::System.Web.UI.WebControls.Label lblSerOrdK;

        protected global::System.Web.UI.WebControls.Label lblSerOrdV;

        protected global::System.Web.UI.WebControls.Label lblCustomerK;

        protected global::System.Web.UI.WebControls.Label lblCustomerV;

        protected global::System.Web.UI.WebControls.Label lblSearchEquipmentHdr;

        protected global::System.Web.UI.WebControls.Label lblEnterInfo;

        protected global::System.Web.UI.WebControls.Label lblUnit;

        protected global::System.Web.UI.WebControls.Label lblSerialNo;

        protected global::System.Web.UI.WebControls.Label lblCustomerMCCode;

        protected global::System.Web.UI.WebControls.Label lblOr;

        protected global::System.Web.UI.WebControls.Label lblSameConfigUnits;

        protected global::System.Web.UI.WebControls.Label lblChangeUnitOnSOHeader;

        protected global::System.Web.UI.WebControls.HiddenField hdnSO;

        protected global::System.Web.UI.WebControls.HiddenField hdnSOS;

        protected global::System.Web.UI.WebControls.HiddenField hdnCompany;

        protected global::System.Web.UI.WebControls.HiddenField hdnCustomerCode;

        protected global::System.Web.UI.WebControls.HiddenField hdnConfigurationCode;

        protected global::System.Web.UI.WebControls.HiddenField hdnAllowUnitsMulConfigurations;
    }
}

namespace ServiceOrder
{
    public partial class ReportFilter
    {
        protected global::System.Web.UI.ScriptManager SignatureSM;
        protected global::System.Web.UI.WebControls.HiddenField hdnPage;
        protected global::System.Web.UI.WebControls.HiddenField HdnSO;
        protected global::System.Web.UI.WebControls.HiddenField HdnSOS;
        protected global::System.Web.UI.WebControls.HiddenField HdnUnit;
        protected global::System.Web.UI.WebControls.HiddenField HdnCompany;
        protected global::System.Web.UI.WebControls.HiddenField HdnEmp;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField3;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Image imgClose;
        protected global::System.Web.UI.UpdatePanel UPFilter;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblSelect;
        protected global::System.Web.UI.WebControls.GridView gvFilter;
        protected global::System.Web.UI.WebControls.Label lblMaxSeg;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}

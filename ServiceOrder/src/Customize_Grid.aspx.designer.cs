namespace ServiceOrder
{
    public partial class Customise_Grid
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager smCustomeGrid;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Image imgClose;
        protected global::System.Web.UI.WebControls.Label lblHiddenColumn;
        protected global::System.Web.UI.WebControls.Label lblVisibleColumn;
        protected global::System.Web.UI.WebControls.HiddenField hdnFldhdncol;
        protected global::System.Web.UI.WebControls.ListView lstboxhiddencolumn;
        protected global::System.Web.UI.WebControls.ImageButton imgbtnRemove;
        protected global::System.Web.UI.WebControls.ImageButton imgbtnInsert;
        protected global::System.Web.UI.WebControls.HiddenField hdnfldVisiblecol;
        protected global::System.Web.UI.WebControls.ListView lstboxvisiblecolumn;
        protected global::System.Web.UI.WebControls.ImageButton imgbtnMoveUp;
        protected global::System.Web.UI.WebControls.ImageButton imgbtnMoveDown;
        protected global::System.Web.UI.WebControls.Label lblMsgMandatory;
        protected global::System.Web.UI.WebControls.Label lblMsgVisibility;
        protected global::System.Web.UI.WebControls.Button btnSaveGridColumn;
        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}

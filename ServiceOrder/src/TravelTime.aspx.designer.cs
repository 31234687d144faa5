namespace ServiceOrder
{
    public partial class TravelTime
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager smTravel;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Image imgTravelEndClose;

        protected global::System.Web.UI.UpdatePanel upendtravel;

        protected global::System.Web.UI.WebControls.HiddenField hdnEndQueryString;

        protected global::System.Web.UI.WebControls.HiddenField hdnMilesLocalTime;

        protected global::System.Web.UI.WebControls.Label lblestdist;

        protected global::System.Web.UI.WebControls.Label lblestdistance;

        protected global::System.Web.UI.WebControls.Label lblmiles;

        protected global::System.Web.UI.WebControls.Label lblactdistance;

        protected global::System.Web.UI.WebControls.TextBox txtactDist;

        protected global::System.Web.UI.WebControls.Label lblactMiles;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnTravelEndClose;

        protected global::System.Web.UI.UpdateProgress UpdateProgressWorkOrder;
    }
}

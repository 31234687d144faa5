namespace ServiceOrder
{
    public partial class Travel
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink Link1;
        protected global::System.Web.UI.HtmlControls.HtmlLink Link2;
        protected global::System.Web.UI.ScriptManager smTravelMap;
        protected global::System.Web.UI.WebControls.HiddenField hfDefaultAddress;
        protected global::System.Web.UI.WebControls.HiddenField hdnTrLocalTime;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Image imgClose;
        protected global::System.Web.UI.UpdatePanel upbuttons;
        protected global::System.Web.UI.Timer dummyTimer;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trradiobuttons;
        protected global::System.Web.UI.WebControls.RadioButtonList RbList;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trbutton;
        protected global::System.Web.UI.WebControls.Label lblsource;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSource;
        protected global::System.Web.UI.WebControls.Label lbldestination;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDestination;
        protected global::System.Web.UI.WebControls.Button btnChangeDestination;
        protected global::System.Web.UI.WebControls.Button btnstarttravel;
        protected global::System.Web.UI.WebControls.HiddenField hdnSourcelat;
        protected global::System.Web.UI.WebControls.HiddenField hdnSourcelong;
        protected global::System.Web.UI.WebControls.HiddenField hfaddress;
        protected global::System.Web.UI.WebControls.HiddenField hfSourcelatlng;
        protected global::System.Web.UI.WebControls.HiddenField hfImagedata;
        protected global::System.Web.UI.WebControls.HiddenField hfdistance;
        protected global::System.Web.UI.WebControls.HiddenField hfduration;
        protected global::System.Web.UI.WebControls.HiddenField hdnlanguage;
        protected global::System.Web.UI.WebControls.HiddenField hdnmileslbl;
        protected global::System.Web.UI.WebControls.HiddenField hdnkmlbl;
        protected global::System.Web.UI.WebControls.Label lblDistancelbl;
        protected global::System.Web.UI.WebControls.Label lbldistance;
        protected global::System.Web.UI.WebControls.Label lblDurationlbl;
        protected global::System.Web.UI.WebControls.Label lblduration;
        protected global::AjaxControlToolkit.TabContainer tabMap;
        protected global::AjaxControlToolkit.TabPanel tpTravel;
        protected global::System.Web.UI.UpdatePanel upmap;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MapView;
        protected global::System.Web.UI.WebControls.HiddenField hdnTravelUnit;
        protected global::System.Web.UI.WebControls.HiddenField hdnTravelDistanceInKm;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgSouanddesc;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgSource;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgDestination;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgErr;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgUnabletofind;
        protected global::System.Web.UI.WebControls.HiddenField hdnalert;
        protected global::System.Web.UI.UpdateProgress UpdateProgressWorkOrder;
    }
}

/*
 * A work-order page that keeps its state between requests in two stores: per-user values in
 * Session, which follow the user to other pages, and sort and travel flags in ViewState, which
 * last only while the user posts back to this page. Most properties read their store lazily and
 * return a default when the key is missing; some also write that default back, and others only
 * return it. Sorting defaults to the "ServiceOrderNo" column in descending order, but only if the
 * column is read before the direction. Page_PreLoad stops a request with no signed-in user by
 * telling the browser to close and reload. On a first load it adds the Maps script, using the key
 * from the current settings.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using ServiceOrder.SettingsService;
using pribeVik;
using ServiceOrder.TaskService;
using ServiceOrder.ServiceOrderService;
using ServiceOrder.IxberiaService;
using Newtonsoft.Json;

namespace ServiceOrder
{
    public partial class WorkOrders : ParentPage
    {
        /// <summary>
        /// These are plain instance fields, so their values last for one request only; the
        /// framework builds a new page object for every request, including postbacks.
        /// </summary>
        DateTime StartDate;
        DateTime EndDate;
        /// <summary>
        /// The service client fields get no value in this code; they stay null until something
        /// assigns them.
        /// </summary>
        IxberiaClient proxyIxberiaService;
        int searchflag;
        ServiceOrder.ServiceOrderService.ServiceOrderClient proxyServiceOrder;
        ServiceOrder.AuthenticationService.AuthenticationClient proxyAuthentication;
        ServiceOrder.TaskService.TaskClient proxyTask;
        ServiceOrder.SettingsService.SettingsClient proxySettings;
        private bool IsacceptReject;
        private bool hasTaskPermission;

        /// <summary>
        /// The page framework fills these protected fields from the markup controls whose IDs match
        /// the field names.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTable pagetable;
        protected HiddenField hdnMobileView;
        protected HiddenField hdnfldVariable;
        protected HiddenField hdnmiles;
        protected HiddenField hdnmilesvalue;
        protected HiddenField hdnLocalTime;
        protected HiddenField hdnSOAllowed;
        protected HiddenField hdnSOSAllowed;
        protected HiddenField hdnSOCreationSetInERP;
        protected HiddenField hdnMsgBeforeComplete;
        protected HiddenField hdnHideCompletedOrder;
        protected HiddenField hdnDocumentManagementCallFor;
        protected HiddenField hdnChangeUnitNoFromEquipmentDetails;
        protected UpdatePanel workorderupdate;
        protected System.Web.UI.Timer dummyTimer;
        protected Button btnSegmentText;
        protected Button btnSegmentDetail;
        protected Button btnSegmentStart;
        protected Button btnSegmentStop;
        protected Button btnSegmentApprove;
        protected Button btnSegmentEdit;
        protected Button btnSegmentDelete;
        protected TextBox txtSearch;
        protected ImageButton imgbtnSearch;
        protected Button btnWorkOrderGridColOrder;
        protected ServiceOrder.UserControls.ucDateTime ucWorkOrderSelectDate;
        protected ServiceOrder.UserControls.ucDateTime ucWorkOrderEndDate;
        protected Button btnShowAll;
        protected System.Web.UI.WebControls.Label lblSegment;
        protected GridView SegmentGrid;
        protected ServiceOrder.UserControls.GridPagingControl ucPaging;
        protected Button btnIxberia;
        protected Button btnParts;
        protected Button btnOthers;
        protected Button btnTasks;
        protected Button btnEquipmentDetails;
        protected Button btnSignOffReport;
        protected Button btnAddOrder;
        protected Button btnAddSegment;
        protected Button btnRetryOrder;
        protected Button btnProformaInvoice;
        protected Button btnAccept;
        protected Button btnReject;
        protected Button btnTaskStart;
        protected Button btnTaskStop;
        protected Button btnTaskApprove;
        protected Button btnTaskEdit;
        protected Button btnTaskDelete;
        protected Button btnTravelStart;
        protected Button btnTravelEnd;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdlstperformactivity;
        protected System.Web.UI.WebControls.Label lblLastPerforemdActivity;
        protected System.Web.UI.WebControls.Label lblsok;
        protected System.Web.UI.WebControls.Label lblsov;
        protected System.Web.UI.WebControls.Label lblsegk;
        protected System.Web.UI.WebControls.Label lblsegv;
        protected System.Web.UI.WebControls.Label lbltaskcodek;
        protected System.Web.UI.WebControls.Label lbltaskcodev;
        protected System.Web.UI.WebControls.Label lblsttimek;
        protected System.Web.UI.WebControls.Label lblsttimev;
        protected System.Web.UI.WebControls.Label lblettimek;
        protected System.Web.UI.WebControls.Label lblettimev;
        protected System.Web.UI.WebControls.Label lbldurationk;
        protected System.Web.UI.WebControls.Label lbldurationv;
        protected System.Web.UI.WebControls.Label lblTask;
        protected System.Web.UI.HtmlControls.HtmlTable tblTaskGrid;
        protected GridView TaskGrid;
        protected HiddenField hdnMsgComCnrm;
        protected HiddenField hdnMsgRelCnrm;
        protected HiddenField hdnHdrCnrm;
        protected HiddenField hdnHdrWar;
        protected HiddenField hdnErrCom;
        protected HiddenField hdnErrRel;
        protected HiddenField hdnAcceptConfm;
        protected HiddenField hdnRejectConfm;
        protected HiddenField hdnunitNotFound;
        protected HiddenField hdnYesTitle;
        protected HiddenField hdnNoTitle;
        protected UpdateProgress UpdateProgressWorkOrder;

        /// <summary>
        /// Sort direction is kept in ViewState under "dirState", so it carries across postbacks of
        /// this page only.
        /// </summary>
        public SortDirection dir
        {
            get
            {

                // The default is set only on the first read and then kept. The code reads
                // ViewState["Column"] directly, not SortingColumnName. If the column was already
                // read and seeded with "ServiceOrderNo", the default is Descending. If the
                // direction is read first, the column key is still null, so Ascending is stored
                // and kept.
                if (ViewState["dirState"] == null)
                {
                    if (ViewState["Column"] != null && ViewState["Column"].ToString() == "ServiceOrderNo")
                    {
                        ViewState["dirState"] = SortDirection.Descending;
                    }
                    else
                    {
                        ViewState["dirState"] = SortDirection.Ascending;
                    }
                }
                // The unboxing cast works because every write to "dirState" in this code stores a
                // SortDirection.
                return (SortDirection)ViewState["dirState"];
            }
            set
            {
                ViewState["dirState"] = value;
            }
        }

        /// <summary>
        /// The column name is kept in ViewState under "Column". The direction getter also reads
        /// this key, so the two properties stay linked.
        /// </summary>
        public string SortingColumnName
        {
            get
            {
                if (ViewState["Column"] == null)
                {
                    // Writing the default back means later direction reads find "ServiceOrderNo"
                    // and pick Descending.
                    ViewState["Column"] = "ServiceOrderNo";
                }
                return ViewState["Column"].ToString();
            }
            set
            {
                ViewState["Column"] = value;
            }
        }

        /// <summary>
        /// The order list is kept in Session, so it lasts across requests and pages for this user.
        /// It is null until something sets it.
        /// </summary>
        private pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] ServiceOrderList
        {
            get
            {
                if (Session["ServiceOrderList"] == null)
                {
                    return null;
                }
                else
                {
                    // The cast throws InvalidCastException if the session key holds anything other
                    // than this array type.
                    return (pribeVik.ServiceTechManager.DataContracts.ServiceOrder[])Session["ServiceOrderList"];
                }
            }
            set
            {

                Session["ServiceOrderList"] = value;
            }
        }

        /// <summary>
        /// Same pattern as ServiceOrderList, under its own session key, so the started and full
        /// lists can differ.
        /// </summary>
        private pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] StartedServiceOrderList
        {
            get
            {
                if (Session["StartedServiceOrderList"] == null)
                {
                    return null;
                }
                else
                {
                    return (pribeVik.ServiceTechManager.DataContracts.ServiceOrder[])Session["StartedServiceOrderList"];
                }
            }
            set
            {

                Session["StartedServiceOrderList"] = value;
            }
        }

        /// <summary>
        /// Same pattern again, under a third key, for the assigned list.
        /// </summary>
        private pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] AssignedServiceOrderList
        {
            get
            {
                if (Session["AssignedServiceOrderList"] == null)
                {
                    return null;
                }
                else
                {
                    return (pribeVik.ServiceTechManager.DataContracts.ServiceOrder[])Session["AssignedServiceOrderList"];
                }
            }
            set
            {

                Session["AssignedServiceOrderList"] = value;
            }
        }

        /// <summary>
        /// Returns an empty string, never null, when nothing is stored. Callers can compare it
        /// without a null check.
        /// </summary>
        private string pressedbutton
        {
            get
            {
                if (Session["pressedbutton"] == null)
                {
                    return "";
                }
                else
                {
                    // ToString is used instead of a cast, so any stored object comes back as its
                    // text form.
                    return Session["pressedbutton"].ToString();

                }
            }
            set
            {
                Session["pressedbutton"] = value;
            }
        }

        /// <summary>
        /// The session key is "FilterButton", not the property name. Any other code reading the
        /// session directly must use that key.
        /// </summary>
        private string pressedFileterButton
        {
            get
            {
                if (Session["FilterButton"] == null)
                {
                    return "";
                }
                else
                {
                    return Session["FilterButton"].ToString();
                }
            }
            set
            {
                Session["FilterButton"] = value;
            }
        }
        /// <summary>
        /// Empty string when unset. A search with no text and a filter that was never set both read
        /// as "".
        /// </summary>
        private string FilterText
        {
            get
            {
                if (Session["FilterText"] == null)
                {
                    return "";
                }
                else
                {
                    return Session["FilterText"].ToString();
                }
            }
            set
            {
                Session["FilterText"] = value;
            }
        }
        /// <summary>
        /// Same empty-string default, under the "cacheKey" session key.
        /// </summary>
        private string cacheKey
        {
            get
            {
                if (Session["cacheKey"] == null)
                {
                    return "";
                }
                else
                {
                    return Session["cacheKey"].ToString();
                }
            }
            set
            {
                Session["cacheKey"] = value;
            }
        }

        /// <summary>
        /// Unlike the string properties, this getter writes false into Session the first time.
        /// After that the key always exists, and the cast works unless something else stores a
        /// non-bool under it.
        /// </summary>
        public bool IsTravelHours
        {
            get
            {
                if (Session["IsTravelHours"] == null)
                {
                    Session["IsTravelHours"] = false;
                }
                return (bool)Session["IsTravelHours"];
            }
            set
            {
                Session["IsTravelHours"] = value;
            }
        }

        /// <summary>
        /// Same seeding pattern as IsTravelHours, under "IsTravelMiles".
        /// </summary>
        public bool IsTravelMiles
        {
            get
            {
                if (Session["IsTravelMiles"] == null)
                {
                    Session["IsTravelMiles"] = false;
                }
                return (bool)Session["IsTravelMiles"];
            }
            set
            {
                Session["IsTravelMiles"] = value;
            }
        }

        /// <summary>
        /// This getter sets no default and returns null when nothing is stored. Casting null to
        /// string does not throw, so callers must handle null themselves.
        /// </summary>
        public string TravelCode {
            get
            {
                return (string)Session["TravelCode"];
            }
            set
            {
                Session["TravelCode"] = value;
            }
        }

        /// <summary>
        /// Null when unset, the same as TravelCode.
        /// </summary>
        public string CostComp
        {
            get
            {
                return (string)Session["CostComp"];
            }
            set
            {
                Session["CostComp"] = value;
            }
        }

        /// <summary>
        /// Seeds false into Session on the first read, like the other travel flags.
        /// </summary>
        public bool WOSforHours
        {
            get
            {
                if (Session["WOSforHours"] == null)
                {
                    Session["WOSforHours"] = false;
                }
                return (bool)Session["WOSforHours"];
            }
            set
            {
                Session["WOSforHours"] = value;
            }
        }

        /// <summary>
        /// Same seeded-false pattern under "MWOforHours".
        /// </summary>
        public bool MWOforHours
        {
            get
            {
                if (Session["MWOforHours"] == null)
                {
                    Session["MWOforHours"] = false;
                }
                return (bool)Session["MWOforHours"];
            }
            set
            {
                Session["MWOforHours"] = value;
            }
        }

        /// <summary>
        /// Same seeded-false pattern under "WOSforMiles".
        /// </summary>
        public bool WOSforMiles
        {
            get
            {
                if (Session["WOSforMiles"] == null)
                {
                    Session["WOSforMiles"] = false;
                }
                return (bool)Session["WOSforMiles"];
            }
            set
            {
                Session["WOSforMiles"] = value;
            }
        }

        /// <summary>
        /// Same seeded-false pattern under "MWOforMiles".
        /// </summary>
        public bool MWOforMiles
        {
            get
            {
                if (Session["MWOforMiles"] == null)
                {
                    Session["MWOforMiles"] = false;
                }
                return (bool)Session["MWOforMiles"];
            }
            set
            {
                Session["MWOforMiles"] = value;
            }
        }
        /// <summary>
        /// This flag lives in ViewState, not Session. It resets to false when the user leaves the
        /// page and comes back with a new GET.
        /// </summary>
        public bool TravelStart
        {
            get
            {
                if (ViewState["TravelStart"] == null)
                {
                    ViewState["TravelStart"] = false;
                }
                return (bool)ViewState["TravelStart"];
            }
            set
            {
                ViewState["TravelStart"] = value;
            }
        }

        /// <summary>
        /// ViewState-backed like TravelStart, so it has the same per-page lifetime.
        /// </summary>
        public bool TravelStop
        {
            get
            {
                if (ViewState["TravelStop"] == null)
                {
                    ViewState["TravelStop"] = false;
                }
                return (bool)ViewState["TravelStop"] ;
            }
            set
            {
                ViewState["TravelStop"] = value;
            }
        }

        /// <summary>
        /// Returns false when unset but writes no default back. Convert.ToBoolean also accepts a
        /// stored string such as "True" or "false", and a bool.
        /// </summary>
        private bool shouldEnd
        {
            get
            {
                if (Session["shouldEnd"] == null)
                {
                    return false;
                }
                else
                {
                    return System.Convert.ToBoolean(Session["shouldEnd"]);
                }
            }
            set
            {
                Session["shouldEnd"] = value;
            }
        }

        /// <summary>
        /// The getter never returns null. When the key is missing or was set to null, it creates an
        /// empty TravelDetails, stores it in Session and returns it.
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.TravelDetails travelDetails
        {
            get
            {
                if (Session["TravelDetails"] == null)
                {
                    Session["TravelDetails"] = new pribeVik.ServiceTechManager.DataContracts.TravelDetails();
                }
                return (pribeVik.ServiceTechManager.DataContracts.TravelDetails)Session["TravelDetails"];
            }
            set
            {
                Session["TravelDetails"] = value;
            }
        }

        /// <summary>
        /// ViewState-backed and seeded with false. Convert.ToBoolean is used here in place of a
        /// direct cast.
        /// </summary>
        public bool IsSegmentStatusEnabled {
            get
            {
                if (ViewState["IsSegmentStatusEnabled"] == null)
                {
                    ViewState["IsSegmentStatusEnabled"] = false;
                }
                return Convert.ToBoolean(ViewState["IsSegmentStatusEnabled"]);
            }
            set
            {
          
                ViewState["IsSegmentStatusEnabled"] = value;
            }
        }

        /// <summary>
        /// Same seeded-false ViewState pattern as IsSegmentStatusEnabled.
        /// </summary>
        public bool IsSegmentStatusView
        {
            get
            {
                if (ViewState["IsSegmentStatusView"] == null)
                {
                    ViewState["IsSegmentStatusView"] = false;
                }
                return Convert.ToBoolean(ViewState["IsSegmentStatusView"]);
            }
            set
            {
                ViewState["IsSegmentStatusView"] = value;
            }
        }
        /// <summary>
        /// Runs before Page_Load, so the user check happens before any load-stage handler of this
        /// page.
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
            // With no current user, the settings and user data read later are not available.
            if (pribeVik.UserAuthentication.Authentication.CurrentUser == null)
            {
                // The registered script calls the client function closeandReload when the response
                // reaches the browser. The key "ClosePopUp" makes a second registration with the
                // same key in this request do nothing.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "closeandReload();", true);
                // This return only leaves the handler. The rest of the page lifecycle still runs
                // for this request.
                return;
            }

            // The Maps script block is added only on the first GET, not on postbacks.
            if (!IsPostBack)
            {
                //javascript for google api
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "googleAPI", "<script type=text/javascript src =//maps.googleapis.com/maps/api/js?key=" + pribeVik.UserAuthentication.Authentication.CurrentSettings.APIKeyWeb.ToString() + "&libraries=places&sensor=false> </script>");
            }
        }
    }
}

/*
 * Lets a signed-in technician choose a travel destination on a map and start travel against a
 * service order, ending whatever task or travel is already running. A timer tick loads equipment
 * location and travel settings, copies query-string values into Session, and picks the default
 * destination. The Begin Travel click then reads those Session keys back and calls StartTravel,
 * which resolves the order, checks its status, builds the map image, geocodes both ends and calls
 * the service. Session is the shared state between requests, and every WCF call is wrapped in
 * ServiceOpen and ServiceClose.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Web.UI.WebControls;
using pribeVik.UserAuthentication;
using System.IO;
using ServiceOrder.ServiceOrderService;
using pribeVik.ServiceTechManager.DataContracts;
using ServiceOrder.EquipmentService;
using System.Data;
using System.Net;
using System.Web;
using ServiceOrder.AuthenticationService;
using ServiceOrder.SettingsService;
using System.Web.Security;
using System.Web.Services;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace ServiceOrder
{
    public partial class Travel : ParentPage
    {
        /// <summary>
        /// Each proxy field is replaced with a new client by ServiceOpen before every call. The
        /// instances created here are only used by a call that is not preceded by ServiceOpen.
        /// </summary>
        EquipmentServiceClient proxyEquipment = new EquipmentServiceClient();
        AuthenticationClient proxyAuthentication = new AuthenticationClient();
        /// <summary>
        /// Declared with new, so it hides the base page's member of the same name. Only
        /// GetWorkSiteAddress sets it, and it does so on a separate Travel instance that it creates
        /// itself.
        /// </summary>
        public new pribeVik.ServiceTechManager.DataContracts.ServiceOrder SelectedOrder;
        ServiceOrderClient proxyServiceOrder = new ServiceOrderClient();
        SettingsClient proxySettings = new SettingsClient();
        /// <summary>
        /// Travel details passed to the StartTravel service call. btnstarttravel_Click fills it
        /// from Session, and StartTravel may then overwrite its order numbers and times with
        /// monthly work-order values. A new page instance is built for each request, so the object
        /// does not carry over between postbacks.
        /// </summary>
        private pribeVik.ServiceTechManager.DataContracts.Travelinfo Triinfo = new pribeVik.ServiceTechManager.DataContracts.Travelinfo();

        /// <summary>
        /// Order and segment numbers that StartTravel picks for hour tracking (SO, SOS) and for
        /// mile tracking (SOMiles, SOSMiles). They feed the map image's order fields and its file
        /// name.
        /// </summary>
        string SO = string.Empty;
        string SOS = string.Empty;
        string SOMiles = string.Empty;
        string SOSMiles = string.Empty;
        string SOTravel = string.Empty;
        string SOSTravel = string.Empty;
        static string so;
        static string sos;
        static string company;
        static string serviceCenter;
        static string workaddress;
        static DateTime estStartTime;
        static DateTime estEndTime;

        public static byte[] imgData;

        public string SourceLat;
        public string SourceLng;
        public string DestLat;
        public string DestLng;
        /// <summary>
        /// Set by FindDistDur from the client's hidden distance and duration fields. They become
        /// Triinfo's estimated hours and, outside kilometre mode, its estimated miles.
        /// </summary>
        public decimal TotalDistance;
        public decimal TotalDuration;

        /// <summary>
        /// Equipment location for the current unit, loaded in dummyTimer_Tick or AssignValue. Its
        /// address and coordinates are copied into Session for later postbacks.
        /// </summary>
        EquipmentLocation objequipment;
        ServiceOrder.SettingsService.ERPCultureInfo[] objCulture;
        static DateTime TravelestStartTime;
        static DateTime TravelestEndTime;

        /// <summary>
        /// The maps script tag is registered only on the first, non-postback load, so async
        /// postbacks do not add it again. The API key comes from the current settings and the
        /// language from the localized resources. The places library is requested along with the
        /// map.
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "googleAPI", "<script type=text/javascript src =//maps.googleapis.com/maps/api/js?key=" + Authentication.CurrentSettings.APIKeyWeb.ToString() + "&libraries=places&sensor=false&language=" + I18NResources.GetContMappByKey("Language") + "> </script>", false);
            }

        }
        /// <summary>
        /// When there is no signed-in user, the method only registers the closeandReload client
        /// script and returns before any control text or Session value is touched.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Authentication.CurrentUser == null)
            {
                string errorPageLoginUrl = FormsAuthentication.LoginUrl;
                ScriptManager.RegisterStartupScript(this, GetType(), "ClosePopUp", "closeandReload();",true);
                return;
            }
            ApplyCultureSpecificNames();
            Request[postEventArgumentID]?.ToString();
            // Runs on every request, postbacks included, so the start button is set back to the
            // disabled style and the change-destination button to the normal style each time the
            // page is built on the server.
            btnstarttravel.CssClass = "btnCommonStyleDisabled medium";
            btnChangeDestination.CssClass = "buttonStyle medium";
        }

        //Main Code Started
        protected void dummyTimer_Tick(object sender, EventArgs e)
        {
            // Performs the page's first real data load from a timer tick rather than from
            // Page_Load. It fetches the equipment and travel settings, records the query-string
            // values in Session (or rebuilds them from a resumed task), chooses the default
            // destination address, and sets the sonew/sosnew keys that later requests use to load
            // the order.
            try
            {
                // The timer is switched off first so the load runs once. Later ticks would
                // otherwise call the services again and overwrite the Session keys.
                dummyTimer.Enabled = false;
                // Clears the flag that StartTravel sets when a running travel has to be ended on
                // the client before a new one can start.
                Session["EndTravel2Travel"] = null;
                ServiceOpen("EquipmentService");
                // The unitno query parameter must be present, because Trim on a missing value
                // throws. A failure from the service propagates out of the tick, since the catch
                // below only rethrows.
                objequipment = proxyEquipment.GetEquipmentLocation(Authentication.CurrentUser.AccessToken, Request.QueryString["unitno"].Trim(), Authentication.CurrentUser.Company, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("EquipmentService");
                // Travel settings are cached in Session and fetched from the settings service only
                // when the key is empty. A read of the travelDetails getter stores an empty
                // TravelDetails under this key, and after that this check sees a value and skips
                // the fetch.
                if (Session["TravelDetails"] != null)
                {
                    travelDetails = (TravelDetails)Session["TravelDetails"];
                }
                else
                {
                    ServiceOpen("SettingsService");
                    travelDetails = proxySettings.GetTravelDetails(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("SettingsService");
                }
                // Copies the settings flags into the Session-backed properties before the branches
                // below read them.
                SetTravelData();
                // A stored last travel task means travel is being resumed. AssignValue rebuilds
                // every Session key from that task, and the query string is not read in that case.
                if (Session["ActLastTravelTask"] != null)
                {
                    AssignValue();
                }
                else
                {
                    // These values go into Session because the Begin Travel postback reads them
                    // from there, not from the query string.
                    Session["SOTravel"] = Request.QueryString["so"];
                    Session["SOSTravel"] = Request.QueryString["sos"];
                    // An empty value, or the literal "undefined" sent by client script, makes both
                    // estimated times the same fixed constant. A missing parameter throws on
                    // ToString. Only eststrtime is tested, so estendtime must parse whenever
                    // eststrtime is set.
                    if (string.IsNullOrEmpty(Request.QueryString["eststrtime"].ToString()) || Request.QueryString["eststrtime"].ToString() == "undefined")
                    {
                        Session["TravelestStartTime"] = Convert.ToDateTime("01/01/1970 05:30:00");
                        Session["TravelestEndTime"] = Convert.ToDateTime("01/01/1970 05:30:00");
                    }
                    else
                    {
                        Session["TravelestStartTime"] = Convert.ToDateTime(Request.QueryString["eststrtime"]);
                        Session["TravelestEndTime"] = Convert.ToDateTime(Request.QueryString["estendtime"]);
                    }
                    // Each of these query parameters is required. Trim throws when one is missing.
                    Session["company"] = Request.QueryString["company"].Trim();
                    Session["serviceCenter"] = Request.QueryString["servicecenter"].Trim();
                    Session["Unitno"] = Request.QueryString["unitno"].Trim();
                    Session["workaddress"] = Request.QueryString["workaddress"].Trim();

                    // objequipment must be non-null and carry non-null address and coordinate
                    // strings, because each one is trimmed.
                    Session["EquipmentAddress"] = objequipment.Address.Trim();
                    Session["EquipmentLat"] = objequipment.Latitude.Trim();
                    Session["EquipmentLong"] = objequipment.Longitude.Trim();

                    // Chooses the default destination. The block is skipped when both hours and
                    // miles use monthly work orders. Inside it, the branch runs when hours are not
                    // on a monthly order or miles are tracked. Example: MWOforHours true,
                    // MWOforMiles false, IsTravelMiles false makes the outer test true and the
                    // inner one false, so nothing is chosen here and the hours rule at 205 clears
                    // hfaddress.
                    if (!MWOforHours || !MWOforMiles)
                    {
                        if (!MWOforHours || IsTravelMiles)
                        {
                            // With a unit number and the equipment address as the default, the
                            // equipment coordinates are used. The string pair "0","0" means no
                            // coordinates, so the stored address text is used instead, or an empty
                            // map is shown and the method stops when that text is empty too.
                            if (Session["Unitno"] != null && Session["Unitno"].ToString() != "")
                            {
                                if (travelDetails.IsDefaultEquipmentAddress)
                                {
                                    if (Session["EquipmentLat"] != null && Session["EquipmentLong"] != null && Session["EquipmentAddress"] != null)
                                    {
                                        // This is a plain string comparison, so only the exact
                                        // text "0" counts as missing. A value such as "0.0" goes
                                        // on to reverse geocoding.
                                        if (Session["EquipmentLat"].ToString() == "0" && Session["EquipmentLong"].ToString() == "0")
                                        {
                                            if (Session["EquipmentAddress"].ToString() != "")
                                            {
                                                hfaddress.Value = Session["EquipmentAddress"].ToString();
                                            }
                                            else
                                            {
                                                txtDestination.Value = "";
                                                ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                                                hfaddress.Value = "";
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Reverse-geocodes the coordinates into a short
                                            // address text for the client map.
                                            hfaddress.Value = GETGoogleAddress(Session["EquipmentLat"].ToString(), Session["EquipmentLong"].ToString());
                                        }
                                    }
                                }

                                else if (!travelDetails.IsDefaultEquipmentAddress)
                                {
                                    // The worksite address is the default, so it is used and the
                                    // second radio item (the worksite address) is selected.
                                    hfaddress.Value = Session["workaddress"].ToString();
                                    RbList.SelectedIndex = 1;
                                }
                                else
                                {
                                    txtDestination.Value = "";
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                                    hfaddress.Value = "";
                                    return;
                                }
                            }
                            else if (!travelDetails.IsDefaultEquipmentAddress)
                            {
                                // There is no unit number, but the worksite default still gives a
                                // destination.
                                hfaddress.Value = Session["workaddress"].ToString();
                                RbList.SelectedIndex = 1;
                            }
                            else
                            {
                                // There is no unit number and the equipment address is the
                                // default, so there is nothing to route to. The order keys are
                                // still stored so later requests can load the order, the
                                // not-mapped alert and an empty map are shown, and the method
                                // returns before GetWorkSiteAddress runs.
                                Session["sonew"] = Request.QueryString["so"];
                                Session["sosnew"] = Request.QueryString["sos"];
                                Session["estStartTimenew"] = Session["TravelestStartTime"];
                                Session["estEndTimenew"] = Session["TravelestEndTime"];
                                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("EquipmentNotmappedMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                                txtDestination.Value = "";
                                ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                                hfaddress.Value = "";
                                return;
                            }
                        }
                    }

                    // Runs on every non-returning path, so the worksite radio item is selected
                    // whenever the worksite address is the default, including when both monthly
                    // flags skipped the block above.
                    if (!travelDetails.IsDefaultEquipmentAddress)
                    {
                        RbList.SelectedIndex = 1;
                    }
                    // Both hours and miles use monthly work orders, so no destination is preset
                    // and the client map starts empty.
                    if (MWOforHours && MWOforMiles)
                    {
                        hfaddress.Value = "";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                        hfaddress.Value = "";
                    }
                    // With hours on a monthly order and miles not tracked, there is nothing to
                    // choose, so the address is cleared and the equipment/worksite radio row is
                    // hidden.
                    if (MWOforHours && !IsTravelMiles)
                    {
                        hfaddress.Value = "";
                        trradiobuttons.Visible = false;
                    }

                    // sonew/sosnew name the order that GetServiceOrderFromGridRowIndex loads on
                    // Begin Travel. For monthly hours this is the monthly order whose service
                    // center name matches the user's. The last match wins, and with no match the
                    // keys are not written here. The estimated times are then set to the fixed
                    // constant.
                    if (MWOforHours)
                    {
                        foreach (MWOforHours MWONo in travelDetails.MonthlyWOHours)
                        {
                            if (MWONo.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                            {
                                Session["sonew"] = MWONo.MWONo;
                                Session["sosnew"] = MWONo.MWOSeg;
                            }
                        }
                        Session["estStartTimenew"] = Convert.ToDateTime("01/01/1970 05:30:00");
                        Session["estEndTimenew"] = Convert.ToDateTime("01/01/1970 05:30:00");
                    }
                    else
                    {
                        Session["sonew"] = Request.QueryString["so"];
                        Session["sosnew"] = Request.QueryString["sos"];
                        Session["estStartTimenew"] = Session["TravelestStartTime"];
                        Session["estEndTimenew"] = Session["TravelestEndTime"];
                    }
                }
                GetWorkSiteAddress();
            }
            catch (Exception)
            {
                throw;
            }
        }
        //Main Code Ended

        /// <summary>
        /// Page returning to
        /// </summary>
        private string ParentPage
        {
            // Kept in ViewState, so the value lasts across postbacks of this page but not across
            // navigation. The getter returns null when nothing was stored.
            get
            {
                if (ViewState["ParentPage"] != null)
                    return ViewState["ParentPage"].ToString();
                else
                    return null;
            }
            set
            {
                ViewState["ParentPage"] = value;
            }
        }

        /// <summary>
        /// Session-backed. The getter never returns null, because a missing value is replaced with
        /// a new, empty TravelDetails that is stored before it is returned.
        /// </summary>
        public TravelDetails travelDetails
        {
            get
            {
                if (Session["TravelDetails"] == null)
                {
                    Session["TravelDetails"] = new TravelDetails();
                }
                return (TravelDetails)Session["TravelDetails"];
            }
            set
            {
                Session["TravelDetails"] = value;
            }
        }
        /// <summary>
        /// Session-backed flag that defaults to false on first read. SetTravelData sets it from the
        /// travel settings.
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
        /// Whether travel distance is tracked. It decides most branches in StartTravel, AssignValue
        /// and the client refresh chosen after the click. It is Session-backed and defaults to
        /// false.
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
        /// Travel code
        /// </summary>
        public string TravelCode
        {
            get
            {
                // Unlike the boolean properties, this returns null when the key is unset instead
                // of storing a default.
                return (string)Session["TravelCode"];
            }
            set
            {
                Session["TravelCode"] = value;
            }
        }

        /// <summary>
        /// Cost comp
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
        /// True when travel hours are booked against the work-order segment itself. Session-backed,
        /// default false.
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
        /// Static and read through HttpContext.Current.Session so that the static
        /// GetWorkSiteAddress can test it. The value is still held per user session and needs an
        /// active HTTP context.
        /// </summary>
        public static bool MWOforHours
        {
            get
            {
                if (HttpContext.Current.Session["MWOforHours"] == null)
                {
                    HttpContext.Current.Session["MWOforHours"] = false;
                }
                return (bool)(HttpContext.Current.Session["MWOforHours"]);
            }
            set
            {
                HttpContext.Current.Session["MWOforHours"] = value;
            }
        }
        /// <summary>
        /// True when travel miles are booked against the work-order segment itself. Session-backed,
        /// default false.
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
        /// True when travel miles go to a monthly work order. Combined with MWOforHours, it hides
        /// the destination choice and routes the client refresh to TravelDataMaster.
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
        /// Handles Begin Travel. It fills Triinfo from Session, runs StartTravel, and when travel
        /// actually started, tells the parent window which data to reload. Known service faults are
        /// turned into an alert or a login redirect.
        /// </summary>
        protected void btnstarttravel_Click(object sender, EventArgs e)
        {
            try
            {
                // hdnTrLocalTime holds the browser's local time. DateTime.Parse throws when it is
                // empty, and ToUniversalTime converts using the server's time zone.
                DateTime currentTime = DateTime.Parse(hdnTrLocalTime.Value).ToUniversalTime();
                if (!Authentication.CurrentUser.IsClockedIn && Authentication.CurrentSettings.AutoClockIn)
                {
                    ServiceOpen("AuthenticationService");
                    Authentication.CurrentUser = proxyAuthentication.ClockIn(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, currentTime);
                    ServiceClose("AuthenticationService");
                }
                // These keys are written by dummyTimer_Tick or AssignValue. A missing key throws
                // here. The times are written back through a string, so they must parse in the
                // current culture.
                Triinfo.TravelSONumber = Session["SOTravel"].ToString();
                Triinfo.TravelSOSNumber = Session["SOSTravel"].ToString();
                Triinfo.TravelEstimatedEndTime = Convert.ToDateTime(Session["TravelestEndTime"].ToString());
                Triinfo.TravelEstimatedStartTime = Convert.ToDateTime(Session["TravelestStartTime"].ToString());
                // StartTravel returns 1 when it stopped early: a costed or cancelled order, the
                // client-side end of a running travel, or the labor popup. The click then does
                // nothing more. It returns 0 after the travel has been started.
                int result = StartTravel(IsTravelHours, IsTravelMiles);
                if (result == 1)
                {
                    return;
                }
                // Chooses the parent refresh. With miles tracked: any WOS flag gives TravelData,
                // and both MWO flags give TravelDataMaster. Without miles: WOSforHours gives
                // TravelData, then MWOforHours gives TravelDataMaster. A resumed last travel
                // always gives LastTravelReload and clears its Session key. Example: miles
                // tracked, no WOS flags, only MWOforMiles set, so no refresh script is registered.
                if (IsTravelMiles)
                {
                    if (WOSforMiles || WOSforHours)
                    {
                        if (Session["ActLastTravelTask"] != null)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "BindTravelData", "parent.LastTravelReload();", true);
                            Session["ActLastTravelTask"] = null;
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "BindTravelData", "parent.TravelData();", true);
                        }

                    }
                    else if (MWOforMiles && MWOforHours)
                    {
                        if (Session["ActLastTravelTask"] != null)
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "BindTravelData", "parent.LastTravelReload();", true);
                            Session["ActLastTravelTask"] = null;
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, GetType(), "BindTravelData", "parent.TravelDataMaster();", true);
                        }

                    }
                }
                else if (WOSforHours)
                {
                    if (Session["ActLastTravelTask"] != null)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "BindTravelData", "parent.LastTravelReload();", true);
                        Session["ActLastTravelTask"] = null;
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "BindTravelData", "parent.TravelData();", true);
                    }
                }
                else if (MWOforHours)
                {
                    if (Session["ActLastTravelTask"] != null)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "BindTravelData", "parent.LastTravelReload();", true);
                        Session["ActLastTravelTask"] = null;
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "BindTravelData", "parent.TravelDataMaster();", true);
                    }
                }

                // The address keys are reset to empty strings rather than null, so later ToString
                // calls on them, as in rb_CheckedChanged, still succeed.
                Session["workaddress"] = "";
                Session["EquipmentAddress"] = "";
                Session["EquipmentLat"] = "";
                Session["EquipmentLong"] = "";
            }
            catch (Exception ex)
            {
                // The service reports these cases only through the exception message text. A
                // cancelled order shows a localized alert and swallows the exception. An
                // authorization failure redirects with endResponse true, which ends the response,
                // so the rethrow below is not reached in that case.
                if (ex.Message.Contains("CancelledStatusError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_CancelledStatusOrderMsg_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    return;
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string errorPageLoginUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(errorPageLoginUrl, true);
                }
                throw;
            }
        }

        private void SetTravelData()
        {
            // Copies every travel setting flag into its Session-backed property. It also sends the
            // distance unit to the client through hdnTravelUnit, which the client side can use for
            // unit handling.
            IsTravelHours = travelDetails.IsTravelinHours;
            TravelCode = travelDetails.TravelTaskCode;
            WOSforHours = travelDetails.IsHoursWOS;
            MWOforHours = travelDetails.IsHoursMOS;
            IsTravelMiles = travelDetails.IsTravelinMiles;
            CostComp = travelDetails.CostCompCode;
            WOSforMiles = travelDetails.IsMilesWOS;
            MWOforMiles = travelDetails.IsMilesMOS;
            hdnTravelUnit.Value = travelDetails.DistanceUnit;

        }
        private int StartTravel(bool IsHours, bool IsMiles)
        {
            // Stays a new FilesUserData when map image bytes exist, and is set to null otherwise.
            // Either way it is passed to the service and, on the early exits, stored in Session.
            FilesUserData imagedata = new FilesUserData();
            int returnValue = 0;
            try
            {
                // The same hidden local time is parsed again, so the clock-in, end and start calls
                // below share one UTC timestamp.
                DateTime currentTime = DateTime.Parse(hdnTrLocalTime.Value);
                currentTime = currentTime.ToUniversalTime();
                //Get Selected service order details
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder selectedServiceOrder = GetServiceOrderFromGridRowIndex();
                //Clock-in if user is not clocked in
                if (!Authentication.CurrentUser.IsClockedIn && Authentication.CurrentSettings.AutoClockIn)
                {
                    ServiceOpen("AuthenticationService");
                    Authentication.CurrentUser = proxyAuthentication.ClockIn(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, currentTime);
                    ServiceClose("AuthenticationService");
                }
                //ClockOut-ClockIn  based on Company Selection
                if (Authentication.CurrentUser.Company != Authentication.CurrentUser.ClockInCompany)
                {
                    // When the company the user picked differs from the one they clocked in under,
                    // they are clocked out and back in under the current company before any order
                    // call is made.
                    ClockOutClockIn();
                }

                //Get Service Order Status
                ServiceOpen("ServiceOrderService");
                // The status is checked on the order loaded from sonew/sosnew. "costed" and
                // "cancelled" are compared case-insensitively.
                string serviceOrderStatus = proxyServiceOrder.GetSOSStatus(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, selectedServiceOrder.ServiceOrderNo.Trim(), selectedServiceOrder.ServiceOrderSegmentNo.Trim(), Authentication.CurrentUser.EmployeeNo);
                ServiceClose("ServiceOrderService");
                //Check Service Order Status
                if (serviceOrderStatus.ToLower() == "costed" || serviceOrderStatus.ToLower() == "cancelled")
                {
                    // The localized template has its order-number and status markers replaced. The
                    // newline added by AppendLine is removed by the Trim when the text is put into
                    // the alert script.
                    StringBuilder stringmessage = new StringBuilder();
                    stringmessage.AppendLine(I18NResources.GetContMappByKey("Costed&CancelledMsg"));
                    stringmessage.Replace("<%SERVICE_ORDER%>", selectedServiceOrder.ServiceOrderNo.Trim());
                    stringmessage.Replace("<%SERVICE_ORDER_STATUS%>", serviceOrderStatus.Trim());
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Alert", "<script>jAlert('" + stringmessage.ToString().Trim() + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    return 1;
                }
                string errorMessage = string.Empty;

                // For monthly hours, SO/SOS become the monthly order matching the user's service
                // center. selectedServiceOrder is then replaced by that monthly order, fetched
                // with the fixed constant times. With no matching entry, SO and SOS stay empty
                // strings.
                if (MWOforHours)
                {
                    foreach (MWOforHours MWONo in travelDetails.MonthlyWOHours)
                    {
                        if (MWONo.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                        {
                            SO = MWONo.MWONo;
                            SOS = MWONo.MWOSeg;
                        }

                    }
                    DateTime Starttime = Convert.ToDateTime("01/01/1970 05:30:00");
                    DateTime EndTime = Convert.ToDateTime("01/01/1970 05:30:00");

                    // Without mile tracking, Triinfo is pointed at the monthly hours order with
                    // the constant times. With mile tracking, Triinfo keeps the travel order taken
                    // from Session unless the monthly-miles block below replaces it.
                    if (!IsTravelMiles)
                    {
                        foreach (MWOforHours MWONo in travelDetails.MonthlyWOHours)
                        {
                            if (MWONo.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                            {
                                Triinfo.TravelSONumber = MWONo.MWONo;
                                Triinfo.TravelSOSNumber = MWONo.MWOSeg;
                            }
                        }
                        Triinfo.TravelEstimatedStartTime = Convert.ToDateTime("01/01/1970 05:30:00");
                        Triinfo.TravelEstimatedEndTime = Convert.ToDateTime("01/01/1970 05:30:00");
                    }

                    ServiceOpen("ServiceOrderService");
                    selectedServiceOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, SO, SOS, Starttime, EndTime, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ServiceOrderService");

                }
                else if (WOSforHours)
                {
                    // Hours are booked on the selected order itself, so SO/SOS are its own
                    // numbers.
                    SO = selectedServiceOrder.ServiceOrderNo;
                    SOS = selectedServiceOrder.ServiceOrderSegmentNo;
                }
                // This runs after the hours block, so for monthly miles with mile tracking,
                // Triinfo always ends up on the monthly miles order. Example: MWOforHours,
                // MWOforMiles and IsTravelMiles all true leaves selectedServiceOrder as the
                // monthly hours order, while Triinfo and SOMiles/SOSMiles hold the monthly miles
                // numbers.
                if (MWOforMiles && IsTravelMiles)
                {
                    foreach (MWOforMiles MWONo in travelDetails.MonthlyWOMiles)
                    {
                        if (MWONo.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                        {
                            SOMiles = MWONo.MWONo;
                            SOSMiles = MWONo.MWOSeg;
                            Triinfo.TravelSONumber = MWONo.MWONo;
                            Triinfo.TravelSOSNumber = MWONo.MWOSeg;
                        }
                    }
                    Triinfo.TravelEstimatedStartTime = Convert.ToDateTime("01/01/1970 05:30:00");
                    Triinfo.TravelEstimatedEndTime = Convert.ToDateTime("01/01/1970 05:30:00");
                }
                // The map image comes from the posted hidden field with its PNG data-URL prefix
                // removed. When that field is empty, it comes from the bytes SaveImage put in
                // Session earlier.
                string imgdata = hfImagedata.Value;
                byte[] mapImageData;
                if (!string.IsNullOrEmpty(imgdata))
                {
                    mapImageData = Convert.FromBase64String(imgdata.Replace("data:image/png;base64,", ""));
                }
                else
                {
                    mapImageData = Session["Imagedata"] as byte[];
                }
                #region Imagedata
                // The file name is assigned by a chain of ifs, each overriding the one before. The
                // stored last travel task has top priority, then mile tracking with a WOS flag,
                // then WOSforHours, then SO/SOS. Example: WOSforHours true with no resumed task
                // gives so_sos_name_number_date_time.png built from the query string.
                if (mapImageData != null)
                {
                    //Image data 
                    imagedata.FileData = mapImageData;
                    imagedata.FileType = "travel";
                    imagedata.Company = Authentication.CurrentUser.Company;
                    imagedata.EmployeeNo = Authentication.CurrentUser.EmployeeNo;
                    // The order fields use the monthly miles numbers when those apply, and SO/SOS
                    // otherwise. SO/SOS are still empty when neither the monthly-hours nor the
                    // WOS-hours branch set them.
                    imagedata.UnitNo = selectedServiceOrder.UnitNo;
                    imagedata.EmployeeName = Authentication.CurrentUser.EmployeeName;
                    if (MWOforMiles && IsTravelMiles)
                    {
                        imagedata.ServiceOrderNumber = SOMiles;
                        imagedata.ServiceOrderSegment = SOSMiles;
                    }
                    else
                    {
                        imagedata.ServiceOrderNumber = SO;
                        imagedata.ServiceOrderSegment = SOS;
                    }
                    imagedata.ThumbnailData = mapImageData;
                    imagedata.DateUploaded = DateTime.Now;
                    // Pattern: order_segment_employee-name_employee-number_ddMMyyyy_HHmmssfff.png,
                    // in UTC. The millisecond time part keeps repeated uploads on the same order
                    // from sharing a name.
                    imagedata.FileName = SO + "_" + SOS + "_" + Authentication.CurrentUser.EmployeeName + "_" + Authentication.CurrentUser.EmployeeNo
                    + "_" + DateTime.UtcNow.ToString("ddMMyyyy") + "_" + DateTime.UtcNow.ToString("HHmmssfff") + ".png";
                    if (MWOforHours)
                    {
                        imagedata.FileName = SO + "_" + SOS + "_" + Authentication.CurrentUser.EmployeeName + "_" + Authentication.CurrentUser.EmployeeNo
                    + "_" + DateTime.UtcNow.ToString("ddMMyyyy") + "_" + DateTime.UtcNow.ToString("HHmmssfff") + ".png";
                    }
                    if (WOSforHours)
                    {
                        imagedata.FileName = Request.QueryString["so"].ToString() + "_" + Request.QueryString["sos"].ToString() + "_" + Authentication.CurrentUser.EmployeeName + "_" + Authentication.CurrentUser.EmployeeNo
                    + "_" + DateTime.UtcNow.ToString("ddMMyyyy") + "_" + DateTime.UtcNow.ToString("HHmmssfff") + ".png";
                    }
                    if (IsTravelMiles)
                    {
                        if (WOSforHours || WOSforMiles)
                        {
                            imagedata.FileName = Request.QueryString["so"].ToString() + "_" + Request.QueryString["sos"].ToString() + "_" + Authentication.CurrentUser.EmployeeName + "_" + Authentication.CurrentUser.EmployeeNo
                      + "_" + DateTime.UtcNow.ToString("ddMMyyyy") + "_" + DateTime.UtcNow.ToString("HHmmssfff") + ".png";
                        }
                    }
                    if (Session["ActLastTravelTask"] != null)
                    {
                        imagedata.FileName = Session["SOMapName"].ToString() + "_" + Session["SOSMapName"].ToString() + "_" +
                         Authentication.CurrentUser.EmployeeName + "_" + Authentication.CurrentUser.EmployeeNo
                     + "_" + DateTime.UtcNow.ToString("ddMMyyyy") + "_" + DateTime.UtcNow.ToString("HHmmssfff") + ".png";
                    }
                }
                else
                {
                    // With no image, null is sent to the service and stored in Session on the
                    // early exits.
                    imagedata = null;
                }
                #endregion

                // Both calls must run before the Triinfo fields below are set. FindDistDur parses
                // the client's distance and duration, and FindCoordinates geocodes the destination
                // and reads the source position.
                FindDistDur(hfdistance.Value, hfduration.Value);
                FindCoordinates();

                Triinfo.SourceLatitude = Convert.ToDouble(SourceLat);
                Triinfo.SourceLongitude = Convert.ToDouble(SourceLng);
                Triinfo.DestinationLatitude = Convert.ToDouble(DestLat);
                Triinfo.DestinationLongitude = Convert.ToDouble(DestLng);
                Triinfo.EstimatedHours = TotalDuration;
                // In kilometre mode, EstimatedMiles takes the kilometre figure from
                // hdnTravelDistanceInKm, so the field holds kilometres. Otherwise it takes the
                // distance parsed from hfdistance.
                if (travelDetails.DistanceUnit.ToLower() == "km")
                {
                    Triinfo.EstimatedMiles = Convert.ToDecimal(hdnTravelDistanceInKm.Value);
                }
                else
                {
                    Triinfo.EstimatedMiles = TotalDistance;
                }

                //Get All Started Segment Task
                ServiceOpen("ServiceOrderService");
                // Fetches the user's currently started segment task. Null goes straight to
                // starting travel. A started travel is ended first, on the client when miles are
                // tracked. Any other task may open the labor popup or is ended through
                // EndActiveTask.
                SegmentTask StartedSegmentTask = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                ServiceClose("ServiceOrderService");
                if (StartedSegmentTask != null)
                {
                    if (StartedSegmentTask.ServiceOrder.IsTravelStarted)
                    {
                        if (Session["TravelDetails"] == null)
                        {
                            ServiceOpen("SettingsService");
                            travelDetails = proxySettings.GetTravelDetails(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);
                            ServiceClose("SettingsService");
                        }
                        SetTravelData();

                        // With mile tracking, the running travel is not ended on the server.
                        // Everything needed to resume is put in Session, the client TravelEndnew
                        // script is registered, and 1 is returned, so the new travel is not
                        // started in this request.
                        if (IsTravelMiles)
                        {

                            ScriptManager.RegisterStartupScript(this, GetType(), "script", "TravelEndnew();", true);
                            Session["Travel2Travel"] = StartedSegmentTask;
                            Session["EndTravel2Travel"] = 1;
                            Session["ResumeTravel"] = selectedServiceOrder;
                            Session["Triinfo"] = Triinfo;
                            Session["Image"] = imagedata;
                            Session["Imagedata"] = null;
                            return 1;

                        }
                        // These locals shadow the SO/SOS fields, so the values looked up here do
                        // not change the image name already built. The fixed window used here is a
                        // different constant pair from the one above.
                        pribeVik.ServiceTechManager.DataContracts.ServiceOrder travelServiceOrder;
                        string SO = string.Empty;
                        string SOS = string.Empty;
                        DateTime Starttime = Convert.ToDateTime("01/02/1970 05:30:00");
                        DateTime EndTime = Convert.ToDateTime("01/02/1970 07:30:00");
                        // For monthly hours, the running travel is ended against the monthly
                        // order. Otherwise it is ended against the order of the started task.
                        if (MWOforHours)
                        {
                            foreach (MWOforHours MWONo in travelDetails.MonthlyWOHours)
                            {
                                if (MWONo.ServiceCenterName == Authentication.CurrentUser.ServiceCenterName)
                                {
                                    SO = MWONo.MWONo;
                                    SOS = MWONo.MWOSeg;
                                }

                            }
                            ServiceOpen("ServiceOrderService");
                            travelServiceOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, SO, SOS, Starttime, EndTime, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                            ServiceClose("ServiceOrderService");
                        }
                        else
                        {
                            travelServiceOrder = StartedSegmentTask.ServiceOrder;
                        }
                        ServiceOpen("ServiceOrderService");
                        // The travel is ended with zero hours and zero miles. The approval flag is
                        // the inverse of the company's SendForApproval setting, and the source
                        // text is the client IP address followed by the page type name.
                        proxyServiceOrder.EndTravel(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, travelServiceOrder, travelServiceOrder.ServiceCenter, travelServiceOrder.Company, Authentication.CurrentUserIPAddress + ' ' + GetType().Name, Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(travelServiceOrder.Company).SendForApproval, decimal.Zero, decimal.Zero, false, false, Authentication.CurrentUser.EmployeeName, currentTime);
                        ServiceClose("ServiceOrderService");
                    }
                    else
                    {
                        if (StartedSegmentTask.Task != null)
                        {
                            // SegmentID must be numeric, or Convert.ToInt32 throws. Example: "0"
                            // leaves returnValue at 0, skips the labor popup and goes to
                            // EndActiveTask, while "-1" or "5" opens the popup when labor data is
                            // sent.
                            returnValue = Convert.ToInt32(StartedSegmentTask.Task.SegmentID);
                        }
                        if (returnValue == -1 || returnValue > 0)
                        {
                            if (Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                            {
                                // Earlier labor-edit keys are cleared, and the order, Triinfo and
                                // image are stored for the popup to finish with. Returning 1
                                // leaves the travel start to that flow.
                                Session["AddLaborWithDetails"] = null;
                                Session["EditLabor"] = null;
                                Session["TaskLBR"] = null;
                                Session["SegmentLBR"] = null;
                                ScriptManager.RegisterStartupScript(this.Page, GetType(), "script", "LaborDetailsPopup();", true);
                                Session["LaborTravelStartWithMap"] = selectedServiceOrder;
                                Session["TriinfoLBR"] = Triinfo;
                                Session["MapImageLBR"] = imagedata;
                                Session["Imagedata"] = null;
                                return 1;
                            }
                        }
                        // EndActiveTask may only show an alert without ending anything. Travel is
                        // still started below either way.
                        EndActiveTask(StartedSegmentTask);
                    }
                }
                ServiceOpen("ServiceOrderService");
                proxyServiceOrder.StartTravel(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, selectedServiceOrder, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, Triinfo, imagedata, false, false, currentTime);
                ServiceClose("ServiceOrderService");
                // Image bytes kept in Session are cleared so the next travel does not reuse this
                // map.
                Session["Started"] = 1;
                Session["Imagedata"] = null;
                returnValue = 0;
            }
            catch (Exception)
            {
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Get selected service order details
        /// </summary>
        /// <returns></returns>
        private pribeVik.ServiceTechManager.DataContracts.ServiceOrder GetServiceOrderFromGridRowIndex()
        {
            // Loads the order named by the sonew/sosnew keys, with the estimated times in the
            // estStartTimenew/estEndTimenew keys. All six Session keys read here must be present,
            // because ToString throws otherwise. The service call itself uses the current user's
            // company and service center.
            try
            {
                string so = Session["sonew"].ToString();
                string sos = Session["sosnew"].ToString();
                // The times are stored as DateTime and round-tripped through a string, so they
                // must parse in the current culture.
                DateTime estStartTime = Convert.ToDateTime(Session["estStartTimenew"].ToString());
                DateTime estEndTime = Convert.ToDateTime(Session["estEndTimenew"].ToString());
                string serviceCenter = Session["serviceCenter"].ToString();
                string company = Session["company"].ToString();

                ServiceOpen("ServiceOrderService");
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, so, sos, estStartTime, estEndTime, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                ServiceClose("ServiceOrderService");

                return serviceOrder;
            }
            catch
            {
                throw;
            }
        }
        private void ClockOutClockIn()
        {
            try
            {
                // Switches the clock-in to the user's current company. The meal/idle service
                // center comes from that company's parameters, and the returned user replaces
                // Authentication.CurrentUser.
                DateTime currentTime = DateTime.Parse(hdnTrLocalTime.Value).ToUniversalTime();
                ServiceOpen("AuthenticationService");
                Authentication.CurrentUser = proxyAuthentication.ClockOutClockIn(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, GetType().Name, Authentication.CurrentUserIPAddress, Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).MealIdleServiceCenter, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, Authentication.CurrentUser.EmployeeName, currentTime);
                ServiceClose("AuthenticationService");
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected void rb_CheckedChanged(Object sender, EventArgs e)
        {
            // Index 0 routes to the equipment, index 1 to the worksite address. Every Session key
            // read here must already be set by dummyTimer_Tick or AssignValue, because ToString
            // throws on a missing key.
            if (RbList.SelectedIndex == 0)
            {
                // Without a unit number there is no equipment to route to, so the not-mapped alert
                // is shown and the destination is cleared.
                if (Session["Unitno"] == null || Session["Unitno"].ToString() == "")
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("EquipmentNotmappedMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    txtDestination.Value = "";
                    ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                    hfaddress.Value = "";
                    return;
                }
                // The string pair "0","0" means the equipment has no coordinates, so the stored
                // address text is used, or an address-not-found alert is shown when that text is
                // empty.
                if (Session["EquipmentLat"].ToString() == "0" && Session["EquipmentLong"].ToString() == "0")
                {
                    if (Session["EquipmentAddress"].ToString() != "")
                    {
                        txtDestination.Value = Session["EquipmentAddress"].ToString();
                        ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                        hfaddress.Value = Session["EquipmentAddress"].ToString();
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("EquipmentaddressnotFoundMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        txtDestination.Value = "";
                        ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                        hfaddress.Value = "";
                        return;
                    }
                }
                else
                {
                    // Only the hidden address changes here. Unlike the other branches, the textbox
                    // is left alone and the map is not re-initialised from the server.
                    hfaddress.Value = GETGoogleAddress(Session["EquipmentLat"].ToString(), Session["EquipmentLong"].ToString());
                }

            }
            else
            {
                if (RbList.SelectedIndex == 1)
                {
                    // Sets both the visible destination and the hidden address, then
                    // re-initialises the client map.
                    txtDestination.Value = Session["workaddress"].ToString();
                    ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                    hfaddress.Value = Session["workaddress"].ToString();
                }
            }
        }
        public void AssignValue()
        {
            // Rebuilds state from the last travel task stored in Session so an interrupted travel
            // can be resumed. It reloads the order and equipment, rewrites the same Session keys
            // the query-string path writes, and picks the default destination in the same way.
            try
            {
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder;
                pribeVik.ServiceTechManager.DataContracts.Task lastTask = (pribeVik.ServiceTechManager.DataContracts.Task)Session["ActLastTravelTask"];
                #region Get Service Order Details
                // With mile tracking, the order is fetched by the task's travel-info numbers and
                // travel estimated times. Otherwise it is fetched by the task's own order numbers
                // and estimated times.
                if (IsTravelMiles)
                {
                    if (MWOforHours && WOSforMiles)
                    {
                        ServiceOpen("ServiceOrderService");
                        serviceOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, lastTask.travelinfo.TravelSONumber.Trim(), lastTask.travelinfo.TravelSOSNumber.Trim(), lastTask.travelinfo.TravelEstimatedStartTime, lastTask.travelinfo.TravelEstimatedEndTime, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("ServiceOrderService");
                    }
                    else
                    {
                        ServiceOpen("ServiceOrderService");
                        serviceOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, lastTask.travelinfo.TravelSONumber.Trim(), lastTask.travelinfo.TravelSOSNumber.Trim(), lastTask.travelinfo.TravelEstimatedStartTime, lastTask.travelinfo.TravelEstimatedEndTime, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("ServiceOrderService");
                    }

                }
                else
                {
                    ServiceOpen("ServiceOrderService");
                    serviceOrder = proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, lastTask.SONumber.Trim(), lastTask.SOSNumber.Trim(), lastTask.EstimatedStartTime, lastTask.EstimatedEndTime, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ServiceOrderService");
                }
                ServiceOpen("EquipmentService");
                // The equipment is found through the order's unit number. A null UnitNo throws on
                // Trim.
                objequipment = proxyEquipment.GetEquipmentLocation(Authentication.CurrentUser.AccessToken, serviceOrder.UnitNo.Trim(), Authentication.CurrentUser.Company, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("EquipmentService");

                // Points sonew/sosnew at the task's own order, so Begin Travel loads that order.
                // Company and service center come from the application settings rather than the
                // query string.
                Session["sonew"] = lastTask.SONumber;
                Session["sosnew"] = lastTask.SOSNumber;
                Session["company"] = Authentication.CurrentSettings.CompanyName;
                Session["serviceCenter"] = Authentication.CurrentSettings.ApplicationServiceCenter;
                Session["estStartTimenew"] = lastTask.EstimatedStartTime;
                Session["estEndTimenew"] = lastTask.EstimatedEndTime;
                Session["workaddress"] = serviceOrder.DisplayWorksiteAddress;

                Session["EquipmentAddress"] = objequipment.Address;
                Session["EquipmentLat"] = objequipment.Latitude;
                Session["EquipmentLong"] = objequipment.Longitude;

                // SOMapName/SOSMapName name the map image on resume. The travel-info numbers are
                // used only when miles are tracked with monthly hours and WOS miles; every other
                // case uses the task's own numbers.
                if (IsTravelMiles)
                {
                    if (MWOforHours && WOSforMiles)
                    {
                        Session["SOMapName"] = lastTask.travelinfo.TravelSONumber;
                        Session["SOSMapName"] = lastTask.travelinfo.TravelSOSNumber;
                    }
                    else
                    {
                        Session["SOMapName"] = lastTask.SONumber;
                        Session["SOSMapName"] = lastTask.SOSNumber;
                    }
                }
                else
                {
                    Session["SOMapName"] = lastTask.SONumber;
                    Session["SOSMapName"] = lastTask.SOSNumber;
                }
                #endregion

                #region Gmap

                //for source

                if (!MWOforHours || !MWOforMiles)
                {
                    if (!MWOforHours || IsTravelMiles)
                    {
                        Session["Unitno"] = serviceOrder.UnitNo;
                        if (Session["Unitno"] != null && Session["Unitno"].ToString() != "")
                        {
                            if (travelDetails.IsDefaultEquipmentAddress)
                            {
                                if (Session["EquipmentLat"] != null && Session["EquipmentLong"] != null && Session["EquipmentAddress"] != null)
                                {
                                    if (Session["EquipmentLat"].ToString() == "0" && Session["EquipmentLong"].ToString() == "0")
                                    {
                                        if (Session["EquipmentAddress"].ToString() != "")
                                        {
                                            hfaddress.Value = Session["EquipmentAddress"].ToString();
                                        }
                                        else
                                        {
                                            txtDestination.Value = "";
                                            ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                                            hfaddress.Value = "";
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        hfaddress.Value = GETGoogleAddress(Session["EquipmentLat"].ToString(), Session["EquipmentLong"].ToString());
                                    }
                                }
                            }
                            else
                            {
                                hfaddress.Value = Session["workaddress"].ToString();
                                RbList.SelectedIndex = 1;
                            }
                        }
                        else
                        {
                            if (!travelDetails.IsDefaultEquipmentAddress)
                            {
                                hfaddress.Value = Session["workaddress"].ToString();
                                RbList.SelectedIndex = 1;
                            }
                            else
                            {
                                txtDestination.Value = "";
                                ScriptManager.RegisterStartupScript(this, GetType(), "Bindmap", "Mapinitialize();", true);
                                hfaddress.Value = "";
                                return;
                            }
                        }
                    }
                }
                // Monthly orders leave nothing to choose, so the address is cleared and the radio
                // row is hidden.
                if (MWOforHours && MWOforMiles)
                {
                    hfaddress.Value = "";
                    trradiobuttons.Visible = false;
                }
                else if (MWOforHours && !IsTravelMiles)
                {
                    hfaddress.Value = "";
                    trradiobuttons.Visible = false;
                }
                #endregion
                // These are the keys btnstarttravel_Click reads into Triinfo before starting
                // travel.
                Session["SOTravel"] = lastTask.travelinfo.TravelSONumber;
                Session["SOSTravel"] = lastTask.travelinfo.TravelSOSNumber;
                Session["TravelestStartTime"] = lastTask.travelinfo.TravelEstimatedStartTime;
                Session["TravelestEndTime"] = lastTask.travelinfo.TravelEstimatedEndTime;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        protected void FindCoordinates()
        {
            // Sets DestLat/DestLng by geocoding the typed destination, or the hidden address when
            // the textbox is empty. It sets SourceLat/SourceLng from the client's hidden fields,
            // and uses "0" for any value it cannot find.
            try
            {
                string link;
                if (txtDestination.Value == "" || txtDestination.Value == string.Empty)
                {
                    link = "https://maps.google.com/maps/api/geocode/xml?address="
                                                    + Uri.EscapeDataString(hfaddress.Value) + "&sensor=false&key=" + Authentication.CurrentSettings.APIKeyWeb.ToString() + "";
                }
                else
                {
                    link = "https://maps.google.com/maps/api/geocode/xml?address="
                                                    + Uri.EscapeDataString(txtDestination.Value) + "&sensor=false&key=" + Authentication.CurrentSettings.APIKeyWeb.ToString() + "";
                }
                    // The XML reply is read into a DataSet. ReadXml infers result, geometry and
                    // location tables joined by generated result_id and geometry_id columns. Each
                    // result overwrites the destination in turn, so the last result's location is
                    // kept.
                    using (WebResponse response = (HttpWebResponse)WebRequest.Create(link).GetResponse())
                    {
                       using(StreamReader readStream = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                       {
                         DataSet dsResult = new DataSet();
                         dsResult.ReadXml(readStream);
                         if (dsResult.Tables.Contains("result"))
                         {
                            foreach (DataRow dsRow in dsResult.Tables["result"].Rows)
                            {
                                // Follows each result to its geometry row and then to its location
                                // row. Select returns an array, so indexing [0] throws
                                // IndexOutOfRangeException when no row matches.
                                string geometry_id = dsResult.Tables["geometry"].Select("result_id = " + dsRow["result_id"].ToString())[0]["geometry_id"].ToString();
                                DataRow locationRow = dsResult.Tables["location"].Select("geometry_id = " + geometry_id)[0];
                                DestLat = locationRow["lat"].ToString();
                                DestLng = locationRow["lng"].ToString();
                            }
                         }
                        else
                        {
                            // No result table means the address was not found, so the destination
                            // becomes "0","0".
                            DestLat = "0";
                            DestLng = "0";
                        }
                       }
                }
                
                if (hdnSourcelat.Value != null && hdnSourcelat.Value.Length > 0)
                {
                    SourceLat = hdnSourcelat.Value;
                    SourceLng = hdnSourcelong.Value;
                }
                else if (hfSourcelatlng.Value != null && hfSourcelatlng.Value.Length > 0)
                {
                    string[] coordinates = hfSourcelatlng.Value.Split(',');
                    string[] firstel = coordinates[0].Split('(');
                    string[] firsteles = coordinates[1].Split(')');
                    SourceLat = firstel[1].ToString();
                    SourceLng = firsteles[0].ToString();
                }
                else
                {
                    SourceLat = "0";
                    SourceLng = "0";
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // An IndexOutOfRangeException raised inside the DataSet table indexer is replaced
                // by a generic exception with a fixed message. Any other index error, such as from
                // the coordinate parsing, is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                    throw new Exception("Error: Failed to fetch the data from the database");
                else
                    throw;
            }
            catch (Exception)
            {
                throw;
            }

        }

        protected void FindDistDur(string Distance, string Duration)
        {
            string distinMiles = null;
            // Only the number before the first space is kept. Example: "12.4 mi" gives 12.4. Both
            // values parse in the current culture, and an empty duration makes Convert.ToDecimal
            // throw FormatException.
            string[] DistMiles = Distance.Split(' ');
            if (DistMiles != null && DistMiles.Length != 0)
            {
                distinMiles = DistMiles[0];
            }
            else
            {
                distinMiles = "0";
            }

            TotalDistance = Convert.ToDecimal(distinMiles);
            TotalDuration = Convert.ToDecimal(Duration);
        }
        /// <summary>
        /// Static so that it can run without a page instance. It creates a Travel object only to
        /// use its proxy and ServiceOpen. The order is loaded from the sonew/sosnew and time keys
        /// in Session. It returns null for monthly hours, otherwise the order's display worksite
        /// address.
        /// </summary>
        public static string GetWorkSiteAddress()
        {
            string WorkSiteAddress;
            Travel testp = new Travel();
            testp.ServiceOpen("ServiceOrderService");
            // Convert.ToString turns a missing key into an empty string, and Convert.ToDateTime
            // then throws FormatException, so both time keys must be set before this runs.
            testp.SelectedOrder = testp.proxyServiceOrder.GetServiceOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Convert.ToString(HttpContext.Current.Session["sonew"]), Convert.ToString(HttpContext.Current.Session["sosnew"]), Convert.ToDateTime(Convert.ToString(HttpContext.Current.Session["estStartTimenew"])), Convert.ToDateTime(Convert.ToString(HttpContext.Current.Session["estEndTimenew"])), Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false, Authentication.CurrentUser.EmployeeNo);
            testp.ServiceClose("ServiceOrderService");
            if (MWOforHours)
            {
                WorkSiteAddress = null;

            }
            else
            {
                WorkSiteAddress = testp.SelectedOrder.DisplayWorksiteAddress;
            }
            return WorkSiteAddress;
        }
        /// <summary>
        /// A page method that client script calls with session access. It strips the PNG data-URL
        /// prefix and base64-decodes the rest into Session, where StartTravel picks it up when the
        /// posted hidden field is empty. Invalid base64 throws FormatException to the caller.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static void SaveImage(string imgdata)
        {
            try
            {
                string csv;
                csv = imgdata;
                csv = csv.Replace("data:image/png;base64,", "");
                HttpContext.Current.Session["Imagedata"] = Convert.FromBase64String(csv);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public void ServiceOpen(string servicesname)
        {
            // Each service name is matched with Contains, so one string naming several services
            // opens all of them. A new client is created each time before its state is checked,
            // and Open is then called on it.
            try
            {
                if (servicesname.Contains("EquipmentService"))
                {
                    proxyEquipment = new EquipmentServiceClient();
                }
                if (servicesname.Contains("EquipmentService") && proxyEquipment.State == CommunicationState.Faulted) //check if service is opened
                {
                    ServiceClose("EquipmentService");
                }
                if (servicesname.Contains("EquipmentService") && proxyEquipment.State != CommunicationState.Opened) //check is service is closed
                {
                    proxyEquipment.Open();
                }
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrderClient();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == CommunicationState.Faulted) //check if service is opened
                {
                    ServiceClose("ServiceOrderService");
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != CommunicationState.Opened) //check is service is closed
                {
                    proxyServiceOrder.Open();
                }
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsClient();
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted) //check if service is opened
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != CommunicationState.Opened) //check is service is closed
                {
                    proxySettings.Open();
                }
                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new AuthenticationClient();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == CommunicationState.Faulted) //check if service is opened
                {
                    ServiceClose("AuthenticationService");
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != CommunicationState.Opened) //check is service is closed
                {
                    proxyAuthentication.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Close Communication
        /// </summary>
        public void ServiceClose(string servicesname)
        {
            // Closes each named client that exists and is not already closed. Close on a faulted
            // WCF client throws, and the exception goes to the caller.
            try
            {
                if (servicesname.Contains("EquipmentService"))
                {
                    if (proxyEquipment != null && proxyEquipment.State != CommunicationState.Closed)
                        proxyEquipment.Close();
                }

                if (servicesname.Contains("ServiceOrderService"))
                {
                    if (proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed)
                        proxyServiceOrder.Close();
                }
                if (servicesname.Contains("SettingsService"))
                {
                    if (proxySettings != null && proxySettings.State != CommunicationState.Closed)
                        proxySettings.Close();
                }
                if (servicesname.Contains("AuthenticationService"))
                {
                    if (proxyAuthentication != null && proxyAuthentication.State != CommunicationState.Closed)
                        proxyAuthentication.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Abort Communication
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            // Abort closes a client at once without a graceful close. Only the equipment and
            // service-order clients are handled. EndActiveTask calls it after a failed service
            // call.
            try
            {
                if (servicesname.Contains("EquipmentService"))
                {
                    if (proxyEquipment != null)
                        proxyEquipment.Abort();
                }

                if (servicesname.Contains("ServiceOrderService"))
                {
                    if (proxyServiceOrder != null)
                        proxyServiceOrder.Abort();
                }
            }
            catch
            {
                throw;
            }

        }
        public static string GETGoogleAddress(string strLatitude, string strLongitude)
        {
            // Reverse-geocodes coordinates through the Geocoding JSON endpoint. The latitude and
            // longitude strings are inserted into the query as given.
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create("https://maps.googleapis.com/maps/api/geocode/json?latlng=" + strLatitude + "," + strLongitude + "&sensor=false&key=" + Authentication.CurrentSettings.APIKeyWeb.ToString() + "");
            try
            {
                using (Stream stream = httpRequest.GetResponse().GetResponseStream())
                {
                    StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
                    JObject googleMapResponse = JObject.Parse(reader.ReadToEnd());
                    var results = googleMapResponse["results"];
                    var Count = googleMapResponse["results"].Count();
                    string WorksAddress = string.Empty;
                    // Builds a short text from the first result's first component short_name,
                    // then, when there are at least two results, appends the second result's
                    // second component long_name. Example: short_name "A" and long_name "B" give
                    // "A B". No results gives an empty string.
                    if (googleMapResponse["results"].Count() > 0)
                    {
                        WorksAddress = googleMapResponse["results"][0]["address_components"][0]["short_name"].ToString();
                    }
                    if (googleMapResponse["results"].Count() > 1)
                    {
                        var ColoName = googleMapResponse["results"][1]["address_components"][1]["long_name"];
                        WorksAddress = WorksAddress + " " + ColoName;
                    }
                    return WorksAddress;
                }

            }
            catch (WebException ex)
            {
                // Reads the error response body, then rethrows the original WebException to the
                // caller.
                using (Stream stream = ex.Response.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    reader.ReadToEnd();
                }
                throw;
            }
        }
        //Used To End Active Segment Task while Starting Travel
        public void EndActiveTask(SegmentTask StartedSegmentTask)
        {
            try
            {
                // Ends the user's active segment or task before travel starts. Ending is allowed
                // when the company lets users start orders from other service centers. Otherwise
                // the task, or the order when there is no task, must have been started at the
                // user's current service center, or the task must be the lunch segment. When
                // ending is refused, only an alert is shown and no exception is thrown.
                DateTime currentTime = DateTime.Parse(hdnTrLocalTime.Value).ToUniversalTime();
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder = StartedSegmentTask.ServiceOrder;
                pribeVik.ServiceTechManager.DataContracts.Task task = StartedSegmentTask.Task;
                SegmentTask resultSegmentTask = null;

                //Check Admin settings allow to end active segment or not  && Check If task agaisnt Active Segment task is started from same servicecenter
                if (Authentication.CurrentCompanyParameters(serviceOrder.Company).AllowStartOtherServiceCenterOrder ||
                    (!Authentication.CurrentCompanyParameters(serviceOrder.Company).AllowStartOtherServiceCenterOrder &&
                    ((task != null ? task.TaskStartedServiceCenter : serviceOrder.TaskStartedServiceCenter).Trim() == Authentication.CurrentUser.ServiceCenter.Trim() || (task != null && task.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim()))))
                {
                    //Check if Task is null
                    if (task == null || task.SegmentID == Authentication.CurrentSettings.GeneralSegmentID)
                    {
                        // With no task, or with the general segment, the whole segment is ended.
                        // The returned end time and time spent are copied back onto the task
                        // object when there is one.
                        ServiceOpen("ServiceOrderService");
                        resultSegmentTask = proxyServiceOrder.EndSegment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, serviceOrder, serviceOrder.ServiceCenter, serviceOrder.Company, Authentication.CurrentUserIPAddress + ' ' + GetType().Name, Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(serviceOrder.Company).SendForApproval, false, false, Authentication.CurrentUser.EmployeeName, currentTime, null);
                        ServiceClose("ServiceOrderService");
                        if (task != null)
                        {
                            task.TaskEnd = resultSegmentTask.Task.TaskEnd;
                            task.TimeSpent = resultSegmentTask.Task.TimeSpent;
                        }
                    }
                    else
                    {
                        ServiceOpen("ServiceOrderService");
                        // Other tasks are ended individually against the service center where the
                        // task was started. Only the end time is copied back here.
                        resultSegmentTask = proxyServiceOrder.EndTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, task, serviceOrder, serviceOrder.TaskStartedServiceCenter, serviceOrder.Company, Authentication.CurrentUserIPAddress + ' ' + GetType().Name, Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(serviceOrder.Company).SendForApproval, false, false, Authentication.CurrentUser.EmployeeName, currentTime, null);
                        ServiceClose("ServiceOrderService");
                        if (task != null)
                        {
                            task.TaskEnd = resultSegmentTask.Task.TaskEnd;
                        }
                    }
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("WorkOrders.EndActiveTask.CannotStopMessage") + "','" + I18NResources.GetContMappByKey("WorkOrders.EndActiveTask.CannotStopMessage") + "');</script>", false);
                }
            }
            catch (Exception)
            {
                // The service-order client is aborted so a faulted channel is not left open, then
                // the error propagates to StartTravel.
                ServiceAbort("ServiceOrderService");
                throw;
            }
        }
        private void ApplyCultureSpecificNames()
        {
            // Runs on every authenticated load, so every label, button, hidden client message and
            // placeholder follows the current language.
            lblHeader.Text = I18NResources.GetContMappByKey("_TravelMapHeaderlbl_");
            lblsource.Text = I18NResources.GetContMappByKey("_Mapsourcelbl_");
            lbldestination.Text = I18NResources.GetContMappByKey("_Mapdestinationlbl_");
            lblDistancelbl.Text = I18NResources.GetContMappByKey("_Distancelbl_");
            lblDurationlbl.Text = I18NResources.GetContMappByKey("_Durationlbl_");
            btnChangeDestination.Text = I18NResources.GetContMappByKey("_btnChangeDestinationlbl_");
            btnstarttravel.Text = I18NResources.GetContMappByKey("_Begintravellbl_");
            hdnMsgSouanddesc.Value = I18NResources.GetContMappByKey("EnterSourceandDesmsg");
            hdnMsgSource.Value = I18NResources.GetContMappByKey("MapEnterSource");
            hdnMsgDestination.Value = I18NResources.GetContMappByKey("MapEnterDetination");
            hdnMsgErr.Value = I18NResources.GetContMappByKey("MapErrorOccured");
            hdnMsgUnabletofind.Value = I18NResources.GetContMappByKey("UnabletoFindMsg");
            // RbList must already have at least two items, because both indexes are set here.
            RbList.Items[0].Text = I18NResources.GetContMappByKey("_RbListEqpAddlbl_");
            RbList.Items[1].Text = I18NResources.GetContMappByKey("_RbListWrksiteAddlbl_");
            hdnalert.Value = I18NResources.GetContMappByKey("AlertHdr");
            hdnlanguage.Value = I18NResources.GetContMappByKey("Language");
            hdnmileslbl.Value=I18NResources.GetContMappByKey("_Mileslbl_");
            hdnkmlbl.Value = I18NResources.GetContMappByKey("_lblKM_");
            txtDestination.Attributes.Add("placeholder", I18NResources.GetContMappByKey("PlaceholderDestination"));
            txtSource.Attributes.Add("placeholder", I18NResources.GetContMappByKey("PlaceholderSource"));
        }
    }
}

/*
 * Ends a technician's travel that is in progress. On first load it works out which service order
 * and segment the travel belongs to, stores that in session state and shows the estimated
 * distance. On save it checks the actual distance, reports the end of travel to the service-order
 * service and tells the hosting parent page what to show next. Page_Load copies the travel
 * settings into session-backed flag properties and fills the session keys so, sos, soMiles,
 * sosMiles, company, serviceCenter, estStartTime, estEndTime and miles, which btnSave_Click and
 * EndTravel later read back. Every service call sits between ServiceOpen and ServiceClose, and
 * results reach the browser only as registered scripts.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

namespace ServiceOrder
{
    public partial class TravelTime : ParentPage
    {
        ServiceOrder.PartService.PartServiceClient proxyPartService;
        pribeVik.ServiceTechManager.DataContracts.ServiceOrderParts[] serviceOrderParts;
        ServiceOrder.SettingsService.SettingsClient proxySettings;
        /// <summary>
        /// so and sos receive the order and segment numbers that EndTravel looks up when
        /// MWOforMiles or MWOforHours is set; as instance fields they last only for the current
        /// request.
        /// </summary>
        public string so;
        public string sos;
        public string company;
        public string serviceCenter;
        public string workaddress;
        public string miles;
        /// <summary>
        /// Static, so one value is shared by every request in the application domain; EndTravel
        /// overwrites both before each lookup that uses them.
        /// </summary>
        public static DateTime estStartTime;
        public static DateTime estEndTime;
        ServiceOrder.ServiceOrderService.ServiceOrderClient proxyServiceOrder;
        ServiceOrder.AuthenticationService.AuthenticationClient proxyAuthentication;
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder objSelectedOrder;
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder objSelectedOrderMiles;
        ServiceOrder.TaskService.TaskClient proxyTask;
        bool IsacceptReject;
        static bool IsSegmentStatusEnabled;
        static bool IsSegmentStatusView;
        ServiceOrder.SettingsService.ERPCultureInfo[] objCulture;
        System.Globalization.DateTimeFormatInfo dateFormate;

        /// <summary>
        /// Does all its setup on the first request only, because the session keys it writes must
        /// survive until the save postback; only the label texts are refreshed on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // A non-empty EndTravel2Travel flag is consumed here: it becomes "1" in the
                    // hidden field for client script and is cleared, so any later first load of
                    // the page writes "0".
                    if (Session["EndTravel2Travel"] != null && Session["EndTravel2Travel"].ToString() != "")
                    {
                        hdnEndQueryString.Value = "1";
                        Session["EndTravel2Travel"] = null;
                        
                    }
                    else
                    {
                        hdnEndQueryString.Value = "0";
                    }
                    // When the page is opened to clock out a technician, the employee, company and
                    // service center come from session keys set by the caller instead of from the
                    // signed-in user.
                    if (Request.QueryString["TechStatusClockOut"] != null && Request.QueryString["TechStatusClockOut"] == "true")
                    {
                        pribeVik.OrganisationManager.DataContracts.Employee emp = (pribeVik.OrganisationManager.DataContracts.Employee)Session["TechStatusClockOutEmp"];
                        string Company;
                        string ServiceCenter = Convert.ToString(Session["TechStatusClockOutSC"]);
                        Company = Convert.ToString(Session["TechStatusClockOutCompany"]);
                        ServiceOpen("SettingsService");
                        // The literal string is passed where the other branch passes the signed-in
                        // user's access token; emp must be in session or this line throws a
                        // NullReferenceException.
                        travelDetails = proxySettings.GetTravelDetails("accesstoken",Company,emp.ERPDataLang,emp.EmployeeNo);
                        ServiceClose("SettingsService");
                    }
                    else
                    {
                        // Tests the raw session entry rather than the travelDetails property,
                        // because that property's getter never returns null and would hide a
                        // missing value.
                        if (Session["TravelDetails"] != null)
                        {
                            travelDetails = (pribeVik.ServiceTechManager.DataContracts.TravelDetails)Session["TravelDetails"];
                        }
                        else
                        {
                            ServiceOpen("SettingsService");
                            travelDetails = proxySettings.GetTravelDetails(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser.Company, pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                            ServiceClose("SettingsService");
                        }

                    }
                    // Must run before the branches below, since the else branch reads MWOforHours,
                    // which SetTravelData fills.
                    SetTravelData();
                    // Picks one source for the segment data in this priority:
                    // StartSelectedSegment, Travel2Travel, MealBreak, TravelClockOut, and only
                    // otherwise the query string and the service. Each Assign method fills the
                    // same session keys, including miles, which is read further down.
                    if (Session["StartSelectedSegment"] != null)
                    {
                        AssignValue();
                    }
                    else if (Session["Travel2Travel"] != null)
                    {
                        AssignLastTravelValue();
                    }
                    else if (Session["MealBreak"] != null)
                    {
                        AssignMealBreakValue();
                    }
                    else if (Session["TravelClockOut"] != null)
                    {
                        AssignClockoutValue();
                    }
                    else
                    {
                        // Fallback path with no session hand-off: order numbers and estimated
                        // times come from the query string, or from the started task when mobile
                        // work orders count hours.
                        pribeVik.ServiceTechManager.DataContracts.SegmentTask objStartedTravel;
                        //Mobile Wos for Hours
                        if (MWOforHours)
                        {
                            ServiceOpen("ServiceOrderService");
                            pribeVik.ServiceTechManager.DataContracts.SegmentTask travel = proxyServiceOrder.GetStartedSegmentTask(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser, pribeVik.UserAuthentication.Authentication.CurrentUser.Company, pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter, false, false);
                            ServiceClose("ServiceOrderService");
                            // Takes the numbers of the order the started task belongs to, not the
                            // travel numbers in its travelinfo.
                            Session["so"] = travel.ServiceOrder.ServiceOrderNo;
                            Session["sos"] = travel.ServiceOrder.ServiceOrderSegmentNo;
                            // A fixed constant date and time parsed with the current culture, so
                            // its month and day order follows the server culture.
                            Session["estStartTime"] = Convert.ToDateTime("01/01/1970" + " " + "05:30:00");
                            Session["estEndTime"] = Convert.ToDateTime("01/01/1970" + " " + "05:30:00");
                        }
                        else
                        {
                            Session["so"] = Request.QueryString["so"];
                            Session["sos"] = Request.QueryString["sos"];
                            // Convert.ToDateTime returns DateTime.MinValue for a missing parameter
                            // and throws FormatException for text that does not parse.
                            Session["estStartTime"] = Convert.ToDateTime(Request.QueryString["eststrtime"]);
                            Session["estEndTime"] = Convert.ToDateTime(Request.QueryString["estendtime"]);
                        }
                        // The query string must contain company and servicecenter here; a missing
                        // one gives a null and Trim throws.
                        Session["company"] = Request.QueryString["company"].Trim();
                        Session["serviceCenter"] = Request.QueryString["servicecenter"].Trim();
                        ServiceOpen("ServiceOrderService");
                        // This fetch supplies the estimated miles shown on the page and the travel
                        // order numbers that GetServiceOrderFromGridRowIndexMiles later looks up.
                        objStartedTravel = proxyServiceOrder.GetStartedSegmentTask(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser, pribeVik.UserAuthentication.Authentication.CurrentUser.Company, pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter, false, false);
                        ServiceClose("ServiceOrderService");
                        Session["miles"] = objStartedTravel.ServiceOrder.EstimatedMiles;
                        Session["soMiles"] = objStartedTravel.Task.travelinfo.TravelSONumber;
                        Session["sosMiles"] = objStartedTravel.Task.travelinfo.TravelSOSNumber;
                    }
                    // A task handed over in MWOEndTravel overrides the estimate and is consumed so
                    // it is used only once.
                    if (Session["MWOEndTravel"] != null)
                    {
                        pribeVik.ServiceTechManager.DataContracts.SegmentTask travel = (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["MWOEndTravel"];
                        txtactDist.Text = travel.Task.EstimatedMiles.ToString();
                        lblestdistance.Text = travel.Task.EstimatedMiles.ToString();
                        Session["MWOEndTravel"] = null;
                    }
                    else
                    {
                        // Relies on Session["miles"] having been set by one of the branches above;
                        // every one of them sets it.
                        txtactDist.Text = Session["miles"].ToString();
                        lblestdistance.Text = Session["miles"].ToString();
                    }
                }
                // Runs on postbacks too, so the unit labels and button texts are reapplied on each
                // request.
                ApplyCultureSpecificNames();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Session-backed settings object. The getter creates and stores an empty TravelDetails
        /// when none exists, so it never returns null; assigning null clears it, and the next read
        /// creates a fresh empty instance.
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
        /// Like the other bool flags below, it is stored in session, defaults to false and stores
        /// that default on first read.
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
        /// Unlike the bool flags, returns null when nothing has been stored.
        /// </summary>
        public string TravelCode
        {
            get
            {

                return (string)Session["TravelCode"];
            }
            set
            {
                Session["TravelCode"] = value;
            }
        }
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
        /// Kept in view state, so it lasts only across postbacks of this page instance, not across
        /// the session.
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
        public bool TravelStop
        {
            get
            {
                if (ViewState["TravelStop"] == null)
                {
                    ViewState["TravelStop"] = false;
                }
                return (bool)ViewState["TravelStop"];
            }
            set
            {
                ViewState["TravelStop"] = value;
            }
        }


        /// <summary>
        /// Copies the settings flags into the session-backed properties. Later code reads the
        /// properties, so a change to travelDetails has no effect until this runs again.
        /// </summary>
        private void SetTravelData()
        {
            IsTravelHours = travelDetails.IsTravelinHours;
            TravelCode = travelDetails.TravelTaskCode;
            WOSforHours = travelDetails.IsHoursWOS;
            MWOforHours = travelDetails.IsHoursMOS;
            IsTravelMiles = travelDetails.IsTravelinMiles;
            CostComp = travelDetails.CostCompCode;
            Session["CostComp"] = CostComp;
            WOSforMiles = travelDetails.IsMilesWOS;
            MWOforMiles = travelDetails.IsMilesMOS;
        }

        /// <summary>
        /// Validates the typed actual distance, ends travel, then registers one client script that
        /// depends on the travel settings flags and on which session hand-off is still pending.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Time from the hidden field, converted to UTC. An empty or malformed value throws
                // FormatException before validation and lands in the catch below as a raw-message
                // alert.
                DateTime d = DateTime.Parse(hdnMilesLocalTime.Value).ToUniversalTime();

                // Accepts 1 to 7 digits with an optional dot and 1 or 2 decimals: "1234.5" and
                // "0.25" pass, while "12345678", ".5" and "10.123" fail. A value that passes but
                // equals zero, such as "0.00", is refused next by the Convert.ToDecimal check.
                Regex regex = new Regex(@"^[\d]{1,7}([.]{1}[\d]{1,2})?$");

                // An empty box and each refused value clear the box and return before any service
                // call, so nothing is ended.
                if (!string.IsNullOrEmpty(txtactDist.Text))
                {
                    if (!regex.IsMatch(txtactDist.Text))
                    {
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("TravelNumericValueError") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                        txtactDist.Text = "";
                        return;
                    }
                    else
                        if (Convert.ToDecimal(txtactDist.Text) == 0)
                        {
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("Actmileszeromsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                            txtactDist.Text = "";
                            return;
                        }
                }
                else
                {
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("TravelActualMilesError") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    txtactDist.Text = "";
                    return;
                }

                // Clock-out on behalf of the technician whose employee, company and service center
                // were stored in session by the caller.
                if (Request.QueryString["TechStatusClockOut"] != null && Request.QueryString["TechStatusClockOut"] == "true")
                {
                    pribeVik.OrganisationManager.DataContracts.Employee emp = (pribeVik.OrganisationManager.DataContracts.Employee)Session["TechStatusClockOutEmp"];
                    string Company;
                    string ServiceCenter = Convert.ToString(Session["TechStatusClockOutSC"]);
                    Company = Convert.ToString(Session["TechStatusClockOutCompany"]);                    
                    EndTravel("accesstoken", emp, Company, ServiceCenter);
                
                    // Tells the parent to continue the clock-out, then clears the clock-out state.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.TravelClockOut('true');", true);
                    Session["TravelClockOut"] = null;
                    // Clears the cached settings so the next use loads them again.
                    travelDetails = null;
                }
                else
                {
                    EndTravel(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser, pribeVik.UserAuthentication.Authentication.CurrentUser.Company, pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter);

                    // With mileage tracked, the script depends on which flags are set: either WOS
                    // flag goes to the first group, both MWO flags together go to the second, and
                    // any other combination registers no script. Without mileage, hours-only
                    // settings pick a script directly.
                    if (IsTravelMiles)
                    {
                        if (WOSforMiles || WOSforHours)
                        {
                            // A pending resume restarts travel on the stored order right after
                            // ending it, using the same UTC time d, then clears the stored order,
                            // travel info and image so the resume is not repeated.
                            if (Session["ResumeTravel"] != null)
                            {
                                pribeVik.ServiceTechManager.DataContracts.ServiceOrder so = (pribeVik.ServiceTechManager.DataContracts.ServiceOrder)Session["ResumeTravel"];
                                pribeVik.ServiceTechManager.DataContracts.Travelinfo trinfo = (pribeVik.ServiceTechManager.DataContracts.Travelinfo)Session["Triinfo"];
                                pribeVik.ServiceTechManager.DataContracts.FilesUserData imageData = (pribeVik.ServiceTechManager.DataContracts.FilesUserData)Session["Image"];
                                ServiceOpen("ServiceOrderService");
                                // The order, travel info and image come from session keys that
                                // btnClose_Click also clears.
                                proxyServiceOrder.StartTravel(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser, so, pribeVik.UserAuthentication.Authentication.CurrentUser.Company, pribeVik.UserAuthentication.Authentication.CurrentUser.ServiceCenter, trinfo, imageData, false, false, d);
                                ServiceClose("ServiceOrderService");
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "ResumeTravel", "ResumeTravel();", true);
                                Session["ResumeTravel"] = null;
                                Session["Triinfo"] = null;
                                Session["Image"] = null;
                                // Marks for later requests that travel has started again.
                                Session["Started"] = 1;
                            }
                            else if (Session["MealBreak"] != null)
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.MealBreak();", true);
                                Session["MealBreak"] = null;
                            }
                            else if (Session["TravelClockOut"] != null)
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.TravelClockOut();", true);
                                Session["TravelClockOut"] = null;
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.EndTravelDetails();", true);
                            }
                        }
                        else if (MWOforMiles && MWOforHours)
                        {
                            // Here the pending meal break or clock-out takes priority; TaskStart
                            // and SegStart both lead to the parent's EndTravelDetails.
                            if (Session["MealBreak"] != null)
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.MealBreak();", true);
                                Session["MealBreak"] = null;
                            }
                            else if (Session["TravelClockOut"] != null)
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.TravelClockOut();", true);
                                Session["TravelClockOut"] = null;
                            }
                            else if (Session["TaskStart"] != null)
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.EndTravelDetails();", true);

                            }
                            else if (Session["SegStart"] != null)
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.EndTravelDetails();", true);

                            }
                            else
                            {
                                // Unlike the other branches, calls a function on this page rather
                                // than on the parent.
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "EndTravelDataMaster();", true);

                            }
                        }
                    }
                    else if (WOSforHours)
                    {
                        // Hours-only settings register the script without checking for pending
                        // meal breaks or clock-outs.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.EndTravelDetails();", true);
                    }
                    else if (MWOforHours)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "EndTravelDataMaster();", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Maps service error messages to user alerts by substring: an ERP connection
                // failure, an authorization failure that goes to the login page, and a
                // cancelled-order status. Any other message is shown as it is.
                if (ex.Message.Contains("GenericBDEError") == true)
                {
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED") == true)
                {
                    string loginUrl = FormsAuthentication.LoginUrl;
                    // With endResponse true, the response ends here and no alert is registered.
                    Response.Redirect(loginUrl, true);
                }
                else if (ex.Message == "SOMETHINGWRONG")
                {
                    // Unlike the other checks, this one needs an exact match of the whole message.
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("SOMETHINGWRONG") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }
                else
                {
                    if (ex.Message.Contains("CancelledStatusError") == true)
                    {
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_CancelledStatusOrderMsg_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    }
                    else
                    {
                        // The raw message is JavaScript-string encoded before it is placed inside
                        // the alert call.
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    }
                }
            }
            finally
            {
            }
        }
        //Get the Service Order object from service
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder GetServiceOrderFromGridRowIndex(string AccessToken, pribeVik.OrganisationManager.DataContracts.Employee emp, string Company, string ServiceCenter)
        {
            try
            {
                ServiceOpen("ServiceOrderService");
                // Looks up the hours order from the session keys so, sos, estStartTime and
                // estEndTime that Page_Load set; the caller supplies company and service center.
                // The times pass through ToString and Convert.ToDateTime, which keeps whole
                // seconds only and depends on the server culture.
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder objWorkOrder = proxyServiceOrder.GetServiceOrder(AccessToken, emp, Session["so"].ToString(), Session["sos"].ToString(), Convert.ToDateTime(Session["estStartTime"].ToString()), Convert.ToDateTime(Session["estEndTime"].ToString()), Company, ServiceCenter, false, false, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                ServiceClose("ServiceOrderService");
                return objWorkOrder;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The mileage variant reads soMiles, sosMiles, company and serviceCenter from session and
        /// always uses the signed-in user, whatever employee EndTravel was given.
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder GetServiceOrderFromGridRowIndexMiles()
        {
            try
            {
                ServiceOpen("ServiceOrderService");
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder objWorkOrder = proxyServiceOrder.GetServiceOrder(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser, Session["soMiles"].ToString(), Session["sosMiles"].ToString(), Convert.ToDateTime(Session["estStartTime"].ToString()), Convert.ToDateTime(Session["estEndTime"].ToString()), Session["company"].ToString(), Session["serviceCenter"].ToString(), false, false, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                ServiceClose("ServiceOrderService");
                return objWorkOrder;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills the session keys from the task in Session["StartedTravel"]; Page_Load calls it
        /// when StartSelectedSegment is present, so StartedTravel must also be set or the cast
        /// yields null and the first member access throws.
        /// </summary>
        public void AssignValue()
        {
            try
            {
                pribeVik.ServiceTechManager.DataContracts.SegmentTask objStartedTravel = (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["StartedTravel"];
                Session["so"] = objStartedTravel.Task.SONumber;
                Session["sos"] = objStartedTravel.Task.SOSNumber;
                Session["soMiles"] = objStartedTravel.Task.travelinfo.TravelSONumber;
                Session["sosMiles"] = objStartedTravel.Task.travelinfo.TravelSOSNumber;
                // Company and service center come from the current settings, not from the task.
                Session["company"] = pribeVik.UserAuthentication.Authentication.CurrentSettings.CompanyName;
                Session["serviceCenter"] = pribeVik.UserAuthentication.Authentication.CurrentSettings.ApplicationServiceCenter;
                Session["estStartTime"] = objStartedTravel.Task.EstimatedStartTime;
                Session["estEndTime"] = objStartedTravel.Task.EstimatedEndTime;
                Session["miles"] = objStartedTravel.Task.EstimatedMiles;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same session keys as AssignValue, filled from the Travel2Travel task; EndTravel clears
        /// that task after a successful end.
        /// </summary>
        public void AssignLastTravelValue()
        {
            try
            {
                pribeVik.ServiceTechManager.DataContracts.SegmentTask objStartedTravel = (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["Travel2Travel"];
                Session["so"] = objStartedTravel.Task.SONumber;
                Session["sos"] = objStartedTravel.Task.SOSNumber;
                Session["soMiles"] = objStartedTravel.Task.travelinfo.TravelSONumber;
                Session["sosMiles"] = objStartedTravel.Task.travelinfo.TravelSOSNumber;
                Session["company"] = pribeVik.UserAuthentication.Authentication.CurrentSettings.CompanyName;
                Session["serviceCenter"] = pribeVik.UserAuthentication.Authentication.CurrentSettings.ApplicationServiceCenter;
                Session["estStartTime"] = objStartedTravel.Task.EstimatedStartTime;
                Session["estEndTime"] = objStartedTravel.Task.EstimatedEndTime;
                Session["miles"] = objStartedTravel.Task.EstimatedMiles;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same as the other Assign methods, filled from the meal-break task, except that miles
        /// comes from the task's service order rather than from the task itself.
        /// </summary>
        public void AssignMealBreakValue()
        {
            try
            {
                pribeVik.ServiceTechManager.DataContracts.SegmentTask objStartedTravel = (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["MealBreak"];
                Session["so"] = objStartedTravel.Task.SONumber;
                Session["sos"] = objStartedTravel.Task.SOSNumber;
                Session["soMiles"] = objStartedTravel.Task.travelinfo.TravelSONumber;
                Session["sosMiles"] = objStartedTravel.Task.travelinfo.TravelSOSNumber;
                Session["company"] = pribeVik.UserAuthentication.Authentication.CurrentSettings.CompanyName;
                Session["serviceCenter"] = pribeVik.UserAuthentication.Authentication.CurrentSettings.ApplicationServiceCenter;
                Session["estStartTime"] = objStartedTravel.Task.EstimatedStartTime;
                Session["estEndTime"] = objStartedTravel.Task.EstimatedEndTime;
                Session["miles"] = objStartedTravel.ServiceOrder.EstimatedMiles;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Drops any pending resume of travel so a later save cannot restart it, then closes the
        /// dialog on the client.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Session["ResumeTravel"] = null;
            Session["Triinfo"] = null;
            Session["Image"] = null;
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Close", "Close();", true);
        }

        /// <summary>
        /// Same session keys, filled from the clock-out task; btnSave_Click clears TravelClockOut
        /// once the parent has been told.
        /// </summary>
        public void AssignClockoutValue()
        {
            try
            {
                pribeVik.ServiceTechManager.DataContracts.SegmentTask objStartedTravel = (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["TravelClockOut"];
                Session["so"] = objStartedTravel.Task.SONumber;
                Session["sos"] = objStartedTravel.Task.SOSNumber;
                Session["soMiles"] = objStartedTravel.Task.travelinfo.TravelSONumber;
                Session["sosMiles"] = objStartedTravel.Task.travelinfo.TravelSOSNumber;
                Session["company"] = pribeVik.UserAuthentication.Authentication.CurrentSettings.CompanyName;
                Session["serviceCenter"] = pribeVik.UserAuthentication.Authentication.CurrentSettings.ApplicationServiceCenter;
                Session["estStartTime"] = objStartedTravel.Task.EstimatedStartTime;
                Session["estEndTime"] = objStartedTravel.Task.EstimatedEndTime;
                Session["miles"] = objStartedTravel.Task.EstimatedMiles;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up the hours order and, when mileage is tracked, the mileage order, then ends
        /// travel on the service with the estimated and actual distances and clears the session
        /// hand-offs. Both lookups call the service again for the started task instead of trusting
        /// session data when the MWO flags are set.
        /// </summary>
        public void EndTravel(string AccessToken, pribeVik.OrganisationManager.DataContracts.Employee emp, string Company, string ServiceCenter)
        {
            try
            {
                // Parsed again here because EndTravel is also called from the clock-out path; the
                // same UTC time is sent with the end of travel.
                DateTime d = DateTime.Parse(hdnMilesLocalTime.Value).ToUniversalTime();

                if (IsTravelMiles)
                {                    
                    // For mobile work orders counting miles, the travel order numbers come from
                    // the started task's travelinfo, with the shared static times set to fixed
                    // constants.
                    if (MWOforMiles)
                    {
                        ServiceOpen("ServiceOrderService");
                        pribeVik.ServiceTechManager.DataContracts.SegmentTask objStartedTravel = proxyServiceOrder.GetStartedSegmentTask(AccessToken, emp, Company, ServiceCenter, false, false);
                        ServiceClose("ServiceOrderService");
                        so = objStartedTravel.Task.travelinfo.TravelSONumber;
                        sos = objStartedTravel.Task.travelinfo.TravelSOSNumber;
                        // Constant times parsed with the current culture, as in Page_Load.
                        estStartTime =  Convert.ToDateTime("01/02/1970" + " " + "05:30:00");
                        estEndTime =  Convert.ToDateTime("01/02/1970" + " " + "07:30:00");
                        
                        ServiceOpen("ServiceOrderService");
                        objSelectedOrderMiles = proxyServiceOrder.GetServiceOrder(AccessToken, emp, so, sos, estStartTime, estEndTime, Company, ServiceCenter, false, false, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("ServiceOrderService");
                    }
                    else
                    {
                        // Otherwise the order is read by the session mileage numbers, and its
                        // numbers are then replaced with the started task's travel numbers.
                        objSelectedOrderMiles = GetServiceOrderFromGridRowIndexMiles();
                        ServiceOpen("ServiceOrderService");
                        pribeVik.ServiceTechManager.DataContracts.SegmentTask travel = proxyServiceOrder.GetStartedSegmentTask(AccessToken, emp, Company, ServiceCenter, false, false);
                        ServiceClose("ServiceOrderService");
                        objSelectedOrderMiles.ServiceOrderNo = travel.Task.travelinfo.TravelSONumber;
                        objSelectedOrderMiles.ServiceOrderSegmentNo = travel.Task.travelinfo.TravelSOSNumber;
                    }
                }
                else
                {
                    // Without mileage tracking, no mileage order is kept.
                    objSelectedOrderMiles = null;
                }
                // For hours the started task's own service order numbers are used, not its
                // travelinfo numbers.
                if (MWOforHours)
                {
                    ServiceOpen("ServiceOrderService");
                    pribeVik.ServiceTechManager.DataContracts.SegmentTask objStartedTravel = proxyServiceOrder.GetStartedSegmentTask(AccessToken, emp, Company, ServiceCenter, false, false);
                    ServiceClose("ServiceOrderService");

                    so = objStartedTravel.ServiceOrder.ServiceOrderNo;
                    sos = objStartedTravel.ServiceOrder.ServiceOrderSegmentNo;
                    estStartTime = Convert.ToDateTime("01/02/1970" + " " + "05:30:00");
                    estEndTime =  Convert.ToDateTime("01/02/1970" + " " + "07:30:00");

                    ServiceOpen("ServiceOrderService");
                    objSelectedOrder = proxyServiceOrder.GetServiceOrder(AccessToken, emp, so, sos, estStartTime, estEndTime, Company, ServiceCenter, false, false, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ServiceOrderService");
                }
                else
                {
                    // Without the MWO hours flag, the order comes from the session keys Page_Load
                    // filled.
                    objSelectedOrder = GetServiceOrderFromGridRowIndex(AccessToken, emp, Company, ServiceCenter);
                }

                ServiceOpen("ServiceOrderService");
                // Company and service center are taken from the fetched order. The description
                // joins the client IP and this page's type name, and the approval argument is the
                // negation of the company's SendForApproval setting. Both distances are parsed
                // with Convert.ToDecimal under the current culture; the estimate comes from the
                // label that Page_Load set and view state carries across postbacks.
                proxyServiceOrder.EndTravel(AccessToken, emp, objSelectedOrder, objSelectedOrder.ServiceCenter, objSelectedOrder.Company, pribeVik.UserAuthentication.Authentication.CurrentUserIPAddress + " " + this.GetType().Name, pribeVik.UserAuthentication.Authentication.CurrentUserIPAddress, !pribeVik.UserAuthentication.Authentication.CurrentCompanyParameters(pribeVik.UserAuthentication.Authentication.CurrentUser.Company).SendForApproval, Convert.ToDecimal(lblestdistance.Text), Convert.ToDecimal(txtactDist.Text), false, false, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeName, d);
                ServiceClose("ServiceOrderService");
                // Only reached when the service call did not throw, so it marks a completed end of
                // travel.
                Session["TravelEnd"] = 1;                
                // Hands the raw hidden-field value to the parent as a script argument.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "SetTime", "parent.setLocalTimeFromRemote(" + hdnMilesLocalTime.Value + ");", true);
                // A started travel is cleared only when it was not handed over through
                // StartSelectedSegment.
                if (Session["StartSelectedSegment"] == null)
                {
                    Session["StartedTravel"] = null;
                }

                // Clears the travel-to-travel hand-off and its completion marker together.
                if (Session["Travel2Travel"] != null)
                {
                    Session["Travel2TravelComplete"] = null;
                    Session["Travel2Travel"] = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// For each service whose name appears in servicesname, creates a new client, replacing any
        /// earlier one, and opens it unless it is already open. A string naming several services
        /// opens all of them, because the checks are substring tests.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // A freshly created client is in the Created state, so the Faulted checks that
                // follow each creation do not fire for it.
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrder.ServiceOrderService.ServiceOrderClient();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }
                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new ServiceOrder.AuthenticationService.AuthenticationClient();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("AuthenticationService");
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }
                if (servicesname.Contains("TaskService"))
                {
                    proxyTask = new ServiceOrder.TaskService.TaskClient();
                }
                if (servicesname.Contains("TaskService") && proxyTask.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("TaskService");
                }
                if (servicesname.Contains("TaskService") && proxyTask.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyTask.Open();
                }
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new ServiceOrder.SettingsService.SettingsClient();
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxySettings.Open();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Closes each named client that exists and is not already closed; a null client is
        /// skipped, so it may be called before ServiceOpen.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null && proxyAuthentication.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyAuthentication.Close();
                }

                if (servicesname.Contains("TaskService") && proxyTask != null && proxyTask.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyTask.Close();
                }
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Aborts each named client that exists, whatever its state, dropping the channel without a
        /// graceful close.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {

                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
                {
                    proxyServiceOrder.Abort();
                }

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null)
                {
                    proxyAuthentication.Abort();
                }

                if (servicesname.Contains("TaskService") && proxyTask != null)
                {
                    proxyTask.Abort();
                }

                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    proxySettings.Abort();
                }

            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

         /// <summary>
         /// Sets the unit labels from the settings' distance unit and the remaining texts from
         /// localized resources.
         /// </summary>
         private void ApplyCultureSpecificNames()
        {
            // Comparison ignores case after ToLower, so "KM" and "Km" also pick kilometres; any
            // other unit shows the miles labels. DistanceUnit must not be null here.
            if (travelDetails.DistanceUnit.ToLower() == "km")
            {
                lblactMiles.Text = I18NResources.GetContMappByKey("_lblKM_");
                lblmiles.Text = I18NResources.GetContMappByKey("_lblKM_");
            }
            else
            {
                lblactMiles.Text = I18NResources.GetContMappByKey("_Mileslbl_");
                lblmiles.Text = I18NResources.GetContMappByKey("_Mileslbl_");        
            }
            lblHeader.Text = I18NResources.GetContMappByKey("_EndtravelHeaderlbl_");
            lblestdist.Text = I18NResources.GetContMappByKey("_estdistlbl_");
            lblactdistance.Text = I18NResources.GetContMappByKey("_actdistancelbl_");
            btnSave.Text = I18NResources.GetContMappByKey("_btnSaveWorkProgresslbl_");
            btnTravelEndClose.Text = I18NResources.GetContMappByKey("_Close_");
        }



    }
}

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    /// <summary>
    /// Master page of the signed-in pages (WorkOrders, ApproveLabors, TechnicianStatus,
    /// AccountSetting): its header holds the clock and meal-break buttons and the travel button of
    /// the monthly work order; the pages' content goes into the placeholder MainContent. The fields
    /// are the controls its markup declares.
    /// </summary>
    public partial class SiteMaster : MasterPage
    {
        protected ContentPlaceHolder MainContent;
        protected Button btnClockIn;
        protected Button btnClockOut;
        protected Button btnMealBreak;
        protected Button btnEndBreak;
        protected Button btnTravel;
        protected HiddenField hdnMstLocalTimeVal;
        private AuthenticationService.AuthenticationClient proxyAuthentication;
        private ServiceOrderService.ServiceOrderClient proxyServiceOrder;

        /// <summary>
        /// Whether the header shows the button that stops a running break (the ShowStopButton
        /// setting); kept across postbacks.
        /// </summary>
        public bool setStopEndBreak
        {
            get { return ViewState["setStopEndBreak"] is bool show && show; }
            set { ViewState["setStopEndBreak"] = value; }
        }

        /// <summary>Travel hours are booked on a monthly work order (as the WorkOrders page keeps it).</summary>
        public bool MWOforHours
        {
            get { return Session["MWOforHours"] is bool hours && hours; }
        }

        /// <summary>Key of the signed-in user's orders list in CacheManager (as the WorkOrders page keeps it).</summary>
        public string cacheKey
        {
            get { return Convert.ToString(Session["cacheKey"]); }
        }

        /// <summary>
        /// Shows the header buttons that fit the signed-in user's state: clock in while clocked
        /// out; clock out and meal break while clocked in, and the stop button with them when
        /// setStopEndBreak is on.
        /// </summary>
        public void ShowButtons()
        {
            Employee user = Authentication.CurrentUser;
            bool clockedIn = user != null && user.IsClockedIn;
            btnClockIn.Visible = user != null && !clockedIn;
            btnClockOut.Visible = clockedIn;
            btnMealBreak.Visible = clockedIn && !setStopEndBreak;
            btnEndBreak.Visible = clockedIn && setStopEndBreak;
        }

        /// <summary>
        /// The browser's local time (hdnMstLocalTimeVal, kept by the site script) in UTC: the time
        /// of the header's clock and meal events.
        /// </summary>
        private DateTime LocalTimeUtc
        {
            get { return DateTime.Parse(hdnMstLocalTimeVal.Value).ToUniversalTime(); }
        }

        /// <summary>
        /// For a clocked-in user the end-break button follows a running meal (the page may have
        /// ended one); a popup that ended the running work before a meal break or a clock-out
        /// posts "MealBreak" (parent.MealBreak / parent.LaborMealBreak) or "ClockOut"
        /// (parent.TravelClockOut) back and the step goes on.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Employee user = Authentication.CurrentUser;
            if (user == null)
            {
                return;
            }
            try
            {
                string command = IsPostBack ? Request["__EVENTARGUMENT"] : null;
                if (command == "MealBreak")
                {
                    StartMealBreak();
                }
                else if (command == "ClockOut")
                {
                    btnClockOut_Click(this, EventArgs.Empty);
                }
                else if (user.IsClockedIn)
                {
                    proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                    pribeVik.ServiceTechManager.DataContracts.SegmentTask running = proxyServiceOrder.GetStartedSegmentTask(user.AccessToken, user, user.Company, user.ServiceCenter, false, false);
                    proxyServiceOrder.Close();
                    setStopEndBreak = running != null && running.Task != null && running.Task.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim();
                    ShowButtons();
                }
            }
            catch
            {
                proxyServiceOrder?.Abort();
                throw;
            }
        }

        /// <summary>Clocks the user in at the service centre they signed in to.</summary>
        protected void btnClockIn_Click(object sender, EventArgs e)
        {
            Employee user = Authentication.CurrentUser;
            try
            {
                proxyAuthentication = new AuthenticationService.AuthenticationClient();
                Authentication.CurrentUser = proxyAuthentication.ClockIn(user.AccessToken, user, user.Company, user.ServiceCenter, LocalTimeUtc);
                proxyAuthentication.Close();
                ReloadPage();
            }
            catch
            {
                proxyAuthentication?.Abort();
                throw;
            }
        }

        /// <summary>
        /// Clocks the user out, not inside their automatic meal break: the running work is ended
        /// first (through the labour popup, which then clocks out, when labour data is asked for).
        /// </summary>
        protected void btnClockOut_Click(object sender, EventArgs e)
        {
            Employee user = Authentication.CurrentUser;
            if (user.AutoMealBreakEnabled && Authentication.CurrentTime >= user.AutoMealBreakStartTime && Authentication.CurrentTime <= user.AutoMealBreakEndTime)
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "Warning", "jAlert('" + I18NResources.GetContMappByKey("MainScreen.btn_clockout_Click.AutoMealBreakmsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("MainScreen.btn_clockout_Click.ClockInhdr").Replace("'", "\\'") + "');", true);
                return;
            }
            try
            {
                if (EndRunningWork("LaborClockOut", "TravelClockOut"))
                {
                    proxyAuthentication = new AuthenticationService.AuthenticationClient();
                    Authentication.CurrentUser = proxyAuthentication.ClockOut(user.AccessToken, GetType().Name, user, user.ClockInCompany, user.ClockInServiceCenter, Authentication.CurrentUserIPAddress,
                        Authentication.CurrentCompanyParameters(user.ClockInCompany).MealIdleServiceCenter.Trim(), user.EmployeeName, LocalTimeUtc);
                    proxyAuthentication.Close();
                    setStopEndBreak = false;
                    ReloadPage();
                }
            }
            catch
            {
                proxyAuthentication?.Abort();
                throw;
            }
        }

        protected void btnMealBreak_Click(object sender, EventArgs e)
        {
            StartMealBreak();
        }

        /// <summary>Ends the running meal break.</summary>
        protected void btnEndBreak_Click(object sender, EventArgs e)
        {
            Employee user = Authentication.CurrentUser;
            try
            {
                proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                pribeVik.ServiceTechManager.DataContracts.SegmentTask running = proxyServiceOrder.GetStartedSegmentTask(user.AccessToken, user, user.Company, user.ServiceCenter, false, false);
                if (running != null && running.Task != null && running.Task.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim())
                {
                    proxyServiceOrder.EndTask(user.AccessToken, user, running.Task, running.ServiceOrder, running.ServiceOrder.TaskStartedServiceCenter, running.ServiceOrder.Company, Authentication.CurrentUserIPAddress + " " + GetType().Name,
                        Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(running.ServiceOrder.Company).SendForApproval, false, false, user.EmployeeName, LocalTimeUtc, null);
                }
                proxyServiceOrder.Close();
                setStopEndBreak = false;
                ReloadPage();
            }
            catch
            {
                proxyServiceOrder?.Abort();
                throw;
            }
        }

        /// <summary>
        /// Starts a meal break on the meal order of the user's service centre once the running
        /// work is ended (the labour or travel-end popup, when one is opened, posts "MealBreak"
        /// back when it is done).
        /// </summary>
        private void StartMealBreak()
        {
            Employee user = Authentication.CurrentUser;
            try
            {
                if (!EndRunningWork("LaborMealBreak", "MealBreak"))
                {
                    return;
                }
                proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder mealOrder = proxyServiceOrder.CreateLunchOrder(user.AccessToken, user.Company, user.ServiceCenter, user.EmployeeTimeZone, user.EmployeeNo);
                pribeVik.ServiceTechManager.DataContracts.Task mealTask = proxyServiceOrder.CreateLunchTask(user.AccessToken, user.Company, user.ServiceCenter, mealOrder, user.EmployeeTimeZone, user.EmployeeNo);
                proxyServiceOrder.StartTask(user.AccessToken, user, mealTask, mealOrder, user.Company, false, false, LocalTimeUtc);
                proxyServiceOrder.Close();
                setStopEndBreak = true;
                ReloadPage();
            }
            catch
            {
                proxyServiceOrder?.Abort();
                throw;
            }
        }

        /// <summary>
        /// Ends the user's running work before a clock-out or a meal break: a meal, a segment or a
        /// task, or travel in hours, at once. A segment or task goes through the labour popup when
        /// SendLaborData is on, and travel in miles through the travel-end popup; the popup finds
        /// the running work under the session key given (laborKey, travelKey) and carries on, and
        /// false is returned.
        /// </summary>
        private bool EndRunningWork(string laborKey, string travelKey)
        {
            Employee user = Authentication.CurrentUser;
            DateTime eventDate = LocalTimeUtc;
            proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
            pribeVik.ServiceTechManager.DataContracts.SegmentTask running = proxyServiceOrder.GetStartedSegmentTask(user.AccessToken, user, user.Company, user.ServiceCenter, false, false);
            if (running != null && running.Task != null)
            {
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = running.ServiceOrder;
                string approvedFrom = Authentication.CurrentUserIPAddress + " " + GetType().Name;
                bool approve = !Authentication.CurrentCompanyParameters(order.Company).SendForApproval;
                int segmentID = Convert.ToInt32(running.Task.SegmentID);
                if (order.IsTravelStarted && Session["IsTravelMiles"] is bool miles && miles)
                {
                    Session[travelKey] = running;
                    proxyServiceOrder.Close();
                    ScriptManager.RegisterStartupScript(Page, GetType(), "script", "TravelEnd();", true);
                    return false;
                }
                else if (order.IsTravelStarted)
                {
                    proxyServiceOrder.EndTravel(user.AccessToken, user, order, order.ServiceCenter, order.Company, approvedFrom, Authentication.CurrentUserIPAddress, approve, 0.0M, 0.0M, false, false, user.EmployeeName, eventDate);
                }
                else if ((segmentID == -1 || segmentID > 0) && Convert.ToBoolean(Authentication.CurrentSettings.SendLaborData))
                {
                    Session["AddLaborWithDetails"] = null;
                    Session["EditLabor"] = null;
                    Session["TaskLBR"] = null;
                    Session["SegmentLBR"] = null;
                    Session[laborKey] = running;
                    proxyServiceOrder.Close();
                    ScriptManager.RegisterStartupScript(Page, GetType(), "script", "LaborDetailsPopup();", true);
                    return false;
                }
                else if (running.Task.SegmentID.Trim() == Authentication.CurrentSettings.GeneralSegmentID)
                {
                    proxyServiceOrder.EndSegment(user.AccessToken, user, order, order.ServiceCenter, order.Company, approvedFrom, Authentication.CurrentUserIPAddress, approve, false, false, user.EmployeeName, eventDate, null);
                }
                else
                {
                    proxyServiceOrder.EndTask(user.AccessToken, user, running.Task, order, order.TaskStartedServiceCenter, order.Company, approvedFrom, Authentication.CurrentUserIPAddress, approve, false, false, user.EmployeeName, eventDate, null);
                }
            }
            proxyServiceOrder.Close();
            return true;
        }

        /// <summary>The page is opened again, showing the orders and buttons as they now are.</summary>
        private void ReloadPage()
        {
            Response.Redirect(Request.RawUrl, false);
            Context.ApplicationInstance.CompleteRequest();
        }

        /// <summary>
        /// Signs the user out (the services free the user's sign-in, as the login page does for a
        /// closed browser), ends the session and goes to the login page.
        /// </summary>
        protected void lnkLogout_Click(object sender, EventArgs e)
        {
            if (Authentication.CurrentUser != null)
            {
                proxyAuthentication = new AuthenticationService.AuthenticationClient();
                proxyAuthentication.Open();
                proxyAuthentication.Logout(Authentication.CurrentUser.EmployeeNo, Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter, "Web");
                proxyAuthentication.Close();
                Authentication.CurrentUser = null;
            }
            CacheManager.ClearSession();
            Session.Abandon();
            Response.Redirect(FormsAuthentication.LoginUrl, false);
        }

        public void ShowTravelButon()
        {
            btnTravel.Visible = true;
            btnTravel.Enabled = true;
        }

        public void HideTravelButton()
        {
            btnTravel.Visible = false;
        }

        public void disableTravelButton()
        {
            btnTravel.Enabled = false;
        }
    }
}

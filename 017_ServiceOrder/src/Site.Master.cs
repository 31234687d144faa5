using System;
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
            btnMealBreak.Visible = clockedIn;
            btnEndBreak.Visible = clockedIn && setStopEndBreak;
        }

        /// <summary>
        /// Signs the user out (the services free the user's sign-in, as the login page does for a
        /// closed browser), ends the session and goes to the login page.
        /// </summary>
        protected void lnkLogout_Click(object sender, EventArgs e)
        {
            if (Authentication.CurrentUser != null)
            {
                AuthenticationService.AuthenticationClient proxyAuthentication = new AuthenticationService.AuthenticationClient();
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

/*
 * Shows and logs the last unhandled server error. On the first request it takes
 * Server.GetLastError, prefers its inner exception and stores the result in session state. It then
 * shows the HTML-encoded message and sends the exception's details to the common component logging
 * service. Later postbacks read the stored exception to toggle the stack trace, and the back
 * button uses the URL kept in view state.
 */
using pribeVik.CommonComponents.DataContracts;
using pribeVik.UserAuthentication;
using ServiceOrder.CommonComponentService;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CommonComponents = pribeVik.CommonComponents;
namespace ServiceOrder
{
    public partial class ErrorInformation : System.Web.UI.Page
    {
        CommonComponentsClient proxyCommonComponent;
        /// <summary>
        /// Kept in session because the last error is only available during the request that raised
        /// it, and postbacks of this page read it from here. The key is shared by the whole
        /// session, so a later error replaces it.
        /// </summary>
        Exception ex { get { return Session["ErrorInformation.ex"] as Exception; } set { Session["ErrorInformation.ex"] = value; } }
        String rawUrl { get { return ViewState["rawUrl"] as String; } set { ViewState["rawUrl"] = value; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Saved once, on the first request, and reused by btnBack_Click on later
                // postbacks.
                rawUrl = Request.RawUrl;

                Exception lastError = HttpContext.Current.Server.GetLastError();
                // Only one level is unwrapped: an exception wrapping another reports the inner
                // one, and one without an inner exception is used as is.
                ex = lastError != null && lastError.InnerException != null ? lastError.InnerException : lastError;
                if (ex != null)
                {
                    lblErrorMessage.Text = HttpUtility.HtmlEncode(ex.Message);
                    LogException();
                }
            }
        }

        protected void btnShowDetail_Click(object sender, EventArgs e)
        {
            // The button's own text serves as the toggle state. ShowDetailError switches it to
            // "Hide Details" only when an exception is stored; otherwise each click shows the cell
            // again and the text stays unchanged.
            if (btnShowDetail.Text == "Show Details")
            {
                tdDetailError.Visible = true;
                ShowDetailError();

            }
            else
            {
                btnShowDetail.Text = "Show Details";
                tdDetailError.Visible = false;
            }

        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Passing false lets the current response finish instead of ending it at this point.
            Response.Redirect(rawUrl, false);
        }

        private void ShowDetailError()
        {
            if (ex != null)
            {
                tdDetailError.InnerText = ex.StackTrace;
                btnShowDetail.Text = "Hide Details";
            }

        }

        private void LogException()
        {
            if (ex != null)
            {
                CommonComponents.DataContracts.CustomError customError = new CustomError();
                customError.Data = ex.Data;
                customError.ExceptionType = ex.GetType() != null ? ex.GetType().ToString() : string.Empty;
                customError.Message = ex.Message;

                customError.Source = ex.Source;
                customError.StackTrace = ex.StackTrace;
                // TargetSite can be null, in which case an empty string is logged.
                customError.TargetSite = ex.TargetSite != null ? ex.TargetSite.ToString() : string.Empty;

                // The client is opened, used and closed around one call; an exception from the
                // service call skips the close and propagates out of Page_Load.
                ServiceOpen("CommonComponentService");
                proxyCommonComponent.LogException(customError, Authentication.CurrentSettings.WEBApplication_User_Interface_Layer, Authentication.CurrentSettings.CompanyName, Authentication.CurrentSettings.ApplicationServiceCenter, Authentication.CurrentUser.EmployeeNo);
                ServiceClose("CommonComponentService");

            }

        }

        /// <summary> 
        /// Used to Open Service Method
        /// </summary> 
        /// <param name="servicesname"></param>
        /// <returns>None</returns>

        private void ServiceOpen(string servicesname)
        {
            try
            {

                if (servicesname.Contains("CommonComponentService"))
                {
                    proxyCommonComponent = new CommonComponentService.CommonComponentsClient();

                }

                if (servicesname.Contains("CommonComponentService") && proxyCommonComponent.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("CommonComponentService");

                }

                if (servicesname.Contains("CommonComponentService") && proxyCommonComponent.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyCommonComponent.Open();
                }


            }
            catch
            {
                throw;
            }
        }

        /// <summary> 
        /// Used to Close Service Method
        /// </summary> 
        /// <param name="servicesname"></param>
        /// <returns>None</returns>

        private void ServiceClose(string servicesname)
        {
            try
            {

                if (servicesname.Contains("CommonComponentService") && proxyCommonComponent != null && proxyCommonComponent.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyCommonComponent.Close();

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary> 
        /// Used to Abort Service Method
        /// </summary> 
        /// <param name="servicesname"></param>
        /// <returns>None</returns>

        private void ServiceAbort(string servicesname)
        {
            try
            {

                if (servicesname.Contains("CommonComponentService") && proxyCommonComponent != null)
                {
                    proxyCommonComponent.Abort();

                }

            }
            catch
            {
                throw;
            }
        }
    }
}

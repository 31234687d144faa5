/*
 * Lets a user set the completion percentage of one service-order task. Page_Load reads the task's
 * identifiers, estimated times and actual hours from the query string into fields on every
 * request, and picks the employee to act for. On update, btnUpdate_Click checks the entered text,
 * builds a Task from those fields and sends it through the WCF client that ServiceOpen creates and
 * ServiceClose closes. It then registers client script that rebinds the task grid. The proxyTask
 * field is shared by ServiceOpen, ServiceClose and ServiceAbort.
 */
using pribeVik.ServiceTechManager.DataContracts;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using pribeVik.OrganisationManager.DataContracts;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace ServiceOrder
{
    public partial class ViewTaskPercentage : ParentPage
    {
        #region Global Variables

        /// <summary>
        /// These values are reloaded from the query string in Page_Load on every request, postbacks
        /// included, because btnUpdate_Click builds the Task from them.
        /// </summary>
        private string ServiceOrder;
        private string SOS;
        private string Segmentid;
        private string unitnumber;
        private string TaskCode;
        private DateTime EstimatedStartTime;
        private DateTime EstimatedEndTime;
        private string ActualHours;
        private string TaskCompletionPer;
        /// <summary>
        /// Stays null until ServiceOpen runs, which is why ServiceClose and ServiceAbort test for
        /// null.
        /// </summary>
        TaskService.TaskClient proxyTask = null;
        private bool IsValidCharacter = false;
        /// <summary>
        /// Comes from the session key "TechDetails" when present, otherwise from the current
        /// authenticated user.
        /// </summary>
        Employee TechAuth;
        #endregion

        #region UIEvents

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs on postbacks too, so the localized texts are set on every request.
                ApplyCultureSpecificNames();
                ServiceOrder = Request.QueryString["ServiceOrder"];
                SOS = Request.QueryString["SOS"];
                // Segmentid, EstimatedEndTime, ActualHours and, on first load, Page must be in the
                // query string, since Trim on a missing one throws NullReferenceException.
                Segmentid = Request.QueryString["Segmentid"].Trim();
                TaskCode = Request.QueryString["TaskCode"];
                // Convert.ToDateTime returns DateTime.MinValue for a missing value and throws
                // FormatException for text it cannot parse.
                EstimatedStartTime = Convert.ToDateTime(Request.QueryString["EstimatedStartTime"]);
                EstimatedEndTime = Convert.ToDateTime(Request.QueryString["EstimatedEndTime"].Trim());
                ActualHours = Request.QueryString["ActualHours"].Trim();
                TaskCompletionPer = Request.QueryString["TaskCompletionPer"];

                if (Session["TechDetails"] != null)
                {
                    TechAuth = (Employee)Session["TechDetails"];
                }
                else
                {
                    TechAuth = pribeVik.UserAuthentication.Authentication.CurrentUser;
                }

                // The textbox is seeded only on first load, so a value the user typed is not
                // overwritten on postback.
                if (!IsPostBack)
                {
                    // The hidden field keeps the caller's Page value across postbacks.
                    hdnPage.Value = Request.QueryString["Page"].Trim();
                    txttaskper.Text = TaskCompletionPer;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// To update task cpmpletion percentage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            pribeVik.ServiceTechManager.DataContracts.Task Task = new pribeVik.ServiceTechManager.DataContracts.Task();
            try
            {
                if (string.IsNullOrEmpty(txttaskper.Text))
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("IntergerValueMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    return;
                }
                // For example, "150" gives 150 > 100 and shows the range message, while "-5"
                // passes this test and is then rejected by the character scan because '-' is ASCII
                // 45.
                if (Convert.ToInt32(txttaskper.Text) > 100)
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("IntergerBetweenMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    return;
                }
                // Encoding.ASCII turns any non-ASCII character into '?' (63), which IsValidChar
                // rejects.
                byte[] ba = Encoding.ASCII.GetBytes(txttaskper.Text);

                foreach (byte by in ba)
                {
                    // The scan stops at the first byte that is not allowed and shows a single
                    // alert.
                    IsValidCharacter = IsValidChar(Convert.ToInt32(by));
                    if (IsValidCharacter == false)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("InvalidPercentageMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        return;
                    }
                }

                Task.SONumber = ServiceOrder;
                Task.SOSNumber = SOS;
                Task.TaskCode = TaskCode;
                Task.EstimatedStartTime = EstimatedStartTime;
                Task.EstimatedEndTime = EstimatedEndTime;
                if (TaskCompletionPer == "")
                {
                    TaskCompletionPer = "0";
                }
                Task.SegmentID = Segmentid;
                // ActualHours is parsed with the current culture's number format.
                Task.ActualHours = Convert.ToDouble(ActualHours);
                Task.CompletionPercentage = (float)Convert.ToDouble(txttaskper.Text);
                // A new client is opened for this one call and closed after it.
                ServiceOpen("TaskService");
                proxyTask.SavePercentageTasks(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, TechAuth, Task);
                ServiceClose("TaskService");
                // The service order and SOS numbers are JavaScript-encoded, while the dates use
                // DateTime.ToString in the current culture.
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "ClosePopupPercentage", "javascript:BindTaskGridWorkOrder('" + HttpUtility.JavaScriptStringEncode(ServiceOrder.Trim()) + "','" + HttpUtility.JavaScriptStringEncode(SOS.Trim()) + "','" + EstimatedStartTime.ToString() + "','" + EstimatedEndTime.ToString() + "');", true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Accepts ASCII codes 8 (backspace), 9 (tab), 32 (space), 46 ('.') and 48–57 ('0'–'9').
        /// For example, '7' is 55 and passes, while 'a' is 97 and fails.
        /// </summary>
        private bool IsValidChar(int key)
        {
            if (key == 8 || key == 32 || key == 46 || key == 9)
            {
                return true;
            }
            else if ((key >= 48 && key <= 57) || key == 9)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Apply Culture Specific Names
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("TaskCompletion");
            // Apostrophes are escaped with a backslash so the text can sit inside a single-quoted
            // JavaScript string.
            lblTaskPer.Text = I18NResources.GetContMappByKey("TaskPercentage").Replace("'", "\\'");
            btnUpdate.Text = I18NResources.GetContMappByKey("_Update_").Replace("'", "\\'");
            btnCancel.Text = I18NResources.GetContMappByKey("_Cancel_");
            // Uses the same resource key as the server-side over-100 message in btnUpdate_Click.
            regexpPercenetage.ErrorMessage = I18NResources.GetContMappByKey("IntergerBetweenMsg");
        }
        /// <summary>
        /// Each call replaces proxyTask with a new client, closes it if it is faulted, and
        /// otherwise opens it if it is not yet open.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("TaskService"))
                {
                    proxyTask = new TaskService.TaskClient();
                }
                if ((servicesname.Contains("TaskService")) && (proxyTask.State == System.ServiceModel.CommunicationState.Faulted))
                {
                    ServiceClose("TaskService");
                }
                if (servicesname.Contains("TaskService") && proxyTask.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyTask.Open();
                }
            }
            catch
            {
                throw;
            }
        }
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Close is skipped when there is no client or it is already closed.
                if (servicesname.Contains("TaskService") && proxyTask != null && proxyTask.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyTask.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Abort ends the channel at once rather than closing it gracefully.
                if (servicesname.Contains("TaskService") && proxyTask != null)
                {
                    proxyTask.Abort();
                }

            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}

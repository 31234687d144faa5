/*
 * Shows the estimated tasks of one service-order segment in a grid and lets the user edit a task's
 * estimated hours or delete it, as the user's "managetask" access rights allow. The segment,
 * company and customer come from the query string and are copied into hidden fields, which later
 * update and delete calls read back. CheckRights writes the edit and delete flags to hidden
 * fields, and RowDataBound turns those flags into live or disabled row icons with their commands.
 * Editing is a two-click toggle through RowCommand. Deleting arrives as a "DeleteTask|rowIndex"
 * event argument handled in Page_Load.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings.DataContracts;
using Microsoft.Reporting.WebForms;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    public partial class SegmentTasks : System.Web.UI.Page
    {        
        /// <summary>
        /// Settings proxy, created by ServiceOpen only for the company-settings call on the first
        /// load.
        /// </summary>
        private SettingsService.SettingsClient proxySettings = null;
        /// <summary>
        /// Company settings fetched on the first load with the current company name.
        /// </summary>
        private CompanyParameters objAppSettings = null;
        /// <summary>
        /// Task-service proxy; ServiceOpen replaces it with a new client on every call that names
        /// TaskService.
        /// </summary>
        private TaskService.TaskClient proxyTask = null;
        /// <summary>
        /// Task list from the latest BindData call; as a page field it starts null again on every
        /// request.
        /// </summary>
        private pribeVik.ServiceTechManager.DataContracts.Task[] serviceordertasks = null;

        protected void Page_Load(object sender, EventArgs e)
        {                     
            try
            {                
                // Requests without a current user go to the forms login URL. Passing false does
                // not end the request, so the return is what stops the rest of Page_Load.
                if (pribeVik.UserAuthentication.Authentication.CurrentUser == null)
                {
                    string loginURL = System.Web.Security.FormsAuthentication.LoginUrl;
                    Response.Redirect(loginURL,false);
                    return;
                }

                // Order matters: CheckRights fills hdnCanIsEdit and hdnCanIsDelete before BindData
                // triggers RowDataBound, which parses those flags with Convert.ToBoolean.
                if (!IsPostBack)
                {
                    ServiceOpen("SettingsService");
                    objAppSettings = proxySettings.GetCompanySettings(pribeVik.UserAuthentication.Authentication.CurrentSettings.CompanyName);
                    ServiceClose("SettingsService");

                    CheckRights();
                    BindData();
                    if (pribeVik.UserAuthentication.Authentication.CurrentUser.MobileView)
                    {
                        MobileView();
                    }
                }

                // Reads the __EVENTARGUMENT form field on every request. On postbacks the grid
                // rows are restored from view state before Page_Load, so DeleteTask can find a row
                // by its index.
                string eventArg = Request[postEventArgumentID];
                if (eventArg != string.Empty && eventArg != null)
                {
                    // For example, "DeleteTask|3" splits into "DeleteTask" and "3", which deletes
                    // the task in row 3.
                    string[] resultDeleteTask = eventArg.Split(Convert.ToChar("|"));
                    if (resultDeleteTask[0] == "DeleteTask")
                    {
                        DeleteTask(resultDeleteTask[1]);
                    }
                }
                // Runs on every request, so the labels and client message texts are set on
                // postbacks too.
                ApplyCultureSpecificNames();
            }
            catch (CommunicationException)
            {
                // WCF communication failures become a client warning instead of an error page; any
                // other exception propagates.
                ScriptManager.RegisterClientScriptBlock(HttpContext.Current.Handler as Page, typeof(Page), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
            catch (Exception ex)
            {
                throw;
            }            
        }

        /// <summary>
        /// The header row gets localized labels. In data rows, tasks with no code are hidden, a
        /// click on the row posts a Select command, and the edit and delete icons follow the hidden
        /// permission flags. Mobile view disables both; otherwise each allowed action gets the live
        /// icon and its command, and each denied one gets a disabled icon whose click is cancelled.
        /// </summary>
        protected void SegmentTasksGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                ((Label)e.Row.FindControl("lblTaskCodeHdr")).Text = I18NResources.GetContMappByKey("_TaskCode_");
                ((Label)e.Row.FindControl("lblTaskDescHdr")).Text = I18NResources.GetContMappByKey("_TaskDescription_");                
                ((Label)e.Row.FindControl("lblEstHoursHdr")).Text = I18NResources.GetContMappByKey("_EstHours_");
                ((Label)e.Row.FindControl("lblEditHdr")).Text = I18NResources.GetContMappByKey("_Edit_");
                ((Label)e.Row.FindControl("lblDeleteHdr")).Text = I18NResources.GetContMappByKey("_Delete_");
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Task objTask = (Task)e.Row.DataItem;
                // Hidden rows stay in the Rows collection, so the row indexes used by RowCommand
                // and DeleteTask still match.
                if ((objTask.TaskCode == null) || (objTask.TaskCode == string.Empty))
                {
                    e.Row.Visible = false;
                }
                else
                {
                    //Turns Your Entire Row Into a Hyperlink
                    e.Row.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(this.SegmentTasksGrid, "Select$" + e.Row.RowIndex.ToString());

                    Image imgEdit = (Image)e.Row.FindControl("imgEdit");
                    Image imgDelete = (Image)e.Row.FindControl("imgDelete");
                    LinkButton lnkEdit = (LinkButton)e.Row.FindControl("lnkEdit");
                    LinkButton lnkDelete = (LinkButton)e.Row.FindControl("lnkDelete");
                    TextBox txtEstHours = (TextBox)e.Row.FindControl("txtEstHours");

                    if (pribeVik.UserAuthentication.Authentication.CurrentUser.MobileView)
                    {
                        imgEdit.ImageUrl = "~/Images/icon_edit_in_grid_disabled.png";
                        imgDelete.ImageUrl = "~/Images/icon_delete_in_grid_disabled.png";
                        // Runs once per data row, but it only disables the Add button, so
                        // repeating it changes nothing further.
                        MobileView();
                    }
                    else
                    {
                        // The hidden flags hold the bool text CheckRights wrote, which
                        // Convert.ToBoolean parses back.
                        if (Convert.ToBoolean(hdnCanIsEdit.Value))
                        {
                            imgEdit.ImageUrl = "~/Images/icon_edit_in_grid.png";
                            // The row index is the command argument that RowCommand uses to find
                            // this row again.
                            lnkEdit.CommandArgument = e.Row.RowIndex.ToString();
                            lnkEdit.CommandName = "EditTask";
                            // The hours box gets a client-side validate call on change, passing
                            // its own client ID.
                            txtEstHours.Attributes.Add("onchange", "return validate(" + txtEstHours.ClientID + ")");

                            if (!Convert.ToBoolean(hdnCanIsDelete.Value))
                            {
                                imgDelete.ImageUrl = "~/Images/icon_delete_in_grid_disabled.png";
                                imgDelete.Attributes.Add("onclick", "return false");
                                imgDelete.Style.Add("cursor", "context-menu");
                                imgDelete.Attributes.Add("disabled", "disabled");
                            }
                            else if (Convert.ToBoolean(hdnCanIsDelete.Value))
                            {
                                imgDelete.ImageUrl = "~/Images/icon_delete_in_grid.png";
                                // Apostrophes in the localized texts are escaped because the texts
                                // go inside single-quoted JavaScript strings; the row index is
                                // passed as the third argument.
                                lnkDelete.Attributes.Add("onclick", "return Confirm('" + I18NResources.GetContMappByKey("_DeleteTask_").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("_DeleteTasksConfirmMessageMsg_").Replace("'", "\\'") + "','" + e.Row.RowIndex.ToString() + "');");
                                lnkDelete.CommandArgument = e.Row.RowIndex.ToString();
                                lnkDelete.CommandName = "DeleteTask";
                            }
                        }
                        else if (Convert.ToBoolean(hdnCanIsDelete.Value))
                        {
                            imgDelete.ImageUrl = "~/Images/icon_delete_in_grid.png";
                            lnkDelete.Attributes.Add("onclick", "return Confirm('" + I18NResources.GetContMappByKey("_DeleteTask_").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("_DeleteTasksConfirmMessageMsg_").Replace("'", "\\'") + "','" + e.Row.RowIndex.ToString() + "');");
                            lnkDelete.CommandArgument = e.Row.RowIndex.ToString();
                            lnkDelete.CommandName = "DeleteTask";

                            if (!Convert.ToBoolean(hdnCanIsEdit.Value))
                            {
                                imgEdit.ImageUrl = "~/Images/icon_edit_in_grid_disabled.png";
                                imgEdit.Attributes.Add("onclick", "return false");
                                imgEdit.Style.Add("cursor", "context-menu");
                                imgEdit.Attributes.Add("disabled", "disabled");
                            }
                        }
                        else
                        {
                            // Neither right is granted, so both icons are shown disabled and their
                            // clicks are cancelled.
                            imgEdit.ImageUrl = "~/Images/icon_edit_in_grid_disabled.png";
                            imgDelete.ImageUrl = "~/Images/icon_delete_in_grid_disabled.png";
                            imgEdit.Attributes.Add("onclick", "return false");
                            imgEdit.Style.Add("cursor", "context-menu");
                            imgDelete.Attributes.Add("onclick", "return false");
                            imgDelete.Style.Add("cursor", "context-menu");
                            imgEdit.Attributes.Add("disabled", "disabled");
                            imgDelete.Attributes.Add("disabled", "disabled");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the edit icon as a two-step toggle tracked by its ImageUrl, which view state
        /// keeps between postbacks. The first click enables the hours box and swaps in the save
        /// icon; the second click sends the new estimate to the task service. DeleteTask commands
        /// only record the row index.
        /// </summary>
        protected void SegmentTasksGrid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            decimal estimatedHours;
            estimatedHours = 0;
            string alertMessage = string.Empty;

            try
            {
                // Only EditTask and DeleteTask act here; other commands, such as Select from a row
                // click, find the row and then do nothing.
                if (e.CommandArgument != null && e.CommandArgument != string.Empty)
                {
                    int rowIndex = Convert.ToInt32(e.CommandArgument);
                    string result = string.Empty;                    

                    TextBox txtEstHours = (TextBox)SegmentTasksGrid.Rows[rowIndex].FindControl("txtEstHours");
                    HiddenField hdnLineNumber = (HiddenField)SegmentTasksGrid.Rows[rowIndex].FindControl("hdnLineNumber");

                    if (e.CommandName.Equals("EditTask"))
                    {
                        SegmentTasksGrid.Rows[rowIndex].Attributes.Remove("OnClick");
                        Image imgEdit = (Image)SegmentTasksGrid.Rows[rowIndex].FindControl("imgEdit");
                        if (imgEdit.ImageUrl == "~/Images/icon_edit_in_grid.png")
                        {
                            txtEstHours.Enabled = true;
                            txtEstHours.Focus();
                            imgEdit.ImageUrl = "~/Images/save_icon.png";
                        }
                        else if (imgEdit.ImageUrl == "~/Images/save_icon.png")
                        {
                            //CultureID
                            string CultureInfo = "";
                            string CultureID = "";
                            string UserID = "";
                            // With no current user, empty user and culture values are sent;
                            // ERPDataLang is used only when it is non-empty.
                            if (pribeVik.UserAuthentication.Authentication.CurrentUser != null)
                            {
                                string CompanyName = pribeVik.UserAuthentication.Authentication.CurrentUser.Company;
                                UserID = pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo;
                                if (!String.IsNullOrEmpty(pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang))
                                {
                                    CultureInfo = pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang;
                                }
                                CultureID = pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID.ToString();
                            }

                            if (!String.IsNullOrEmpty(txtEstHours.Text))
                            {
                                // Parsing uses the request thread's current culture, so "1,5" and
                                // "1.5" may read differently; non-numeric text throws a
                                // FormatException, which the general catch rethrows.
                                estimatedHours = Convert.ToDecimal(txtEstHours.Text);
                            }
                            // Zero, including an empty box, is rejected with a client alert and no
                            // service call; the save icon stays, so the next click tries to save
                            // again.
                            if (estimatedHours == 0)
                            {
                                alertMessage = I18NResources.GetContMappByKey("_InformationHdr_");
                                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_TaskEstimatedHoursMsg_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + alertMessage + "');</script>", false);
                            }
                            else
                            {
                                ServiceOpen("TaskService");
                                // Company, order and segment come from the hidden fields filled in
                                // BindData; the line number comes from the row's own hidden field.
                                result = proxyTask.UpdateTask(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, hdnCompany.Value, hdnServiceOrder.Value, hdnServiceOrderSegment.Value, estimatedHours, hdnLineNumber.Value, UserID, CultureInfo, CultureID);
                                ServiceClose("TaskService");

                                // An empty result counts as success and rebinds the grid, which
                                // also resets the save icon to the edit icon; any other text is
                                // shown to the user as it is.
                                if (result.Equals(string.Empty))
                                {
                                    alertMessage = I18NResources.GetContMappByKey("_Hdr_Succ_");
                                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_TaskUpdatedMsg_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + alertMessage + "');</script>", false);
                                    BindData();
                                }
                                else
                                {
                                    alertMessage = I18NResources.GetContMappByKey("_InformationHdr_");
                                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + result.Replace("\r\n", "").Replace("'", "\\'") + "' , '" + alertMessage + "');</script>", false);
                                }
                            }
                        }
                    }
                    else if (e.CommandName.Equals("DeleteTask"))
                    {
                        // Only stores the row index; the delete itself runs in DeleteTask, reached
                        // through the event argument in Page_Load.
                        hdnRowIndex.Value = e.CommandArgument.ToString();
                    }
                }
            }
            catch (CommunicationException)
            {
                // After a connection failure the grid is rebound, so it shows the rows the service
                // returns.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                BindData();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the segment's identity from the query string on each call and copies it into
        /// hidden fields, which the update and delete calls read. Tasks are fetched only when "so"
        /// is present; a null or empty result binds an empty list, so the grid still renders.
        /// </summary>
        private void BindData()
        {
            try
            {
                string serviceOrderID = "";
                string serviceOrderSegmentID = "";
                string servicecenter = "";

                if (Request.QueryString["so"] != null)
                {
                    serviceOrderID = Request.QueryString["so"];
                }
                serviceOrderSegmentID = Request.QueryString["sos"];
                // The query-string values are HTML-encoded because they are shown in labels.
                lblSerOrdV.Text = Server.HtmlEncode(Request.QueryString["so"] + " - " + Request.QueryString["sos"]);
                lblCustomerV.Text = Server.HtmlEncode(Server.UrlDecode(Request.QueryString["customer"]));

                hdnServiceOrder.Value = Request.QueryString["so"];
                hdnServiceOrderSegment.Value = Request.QueryString["sos"];
                hdnCompany.Value = Request.QueryString["company"];
                hdnCustomer.Value = Server.UrlDecode(Request.QueryString["customer"]);
                hdnCustomerCode.Value = Request.QueryString["customercode"];
                hdnCustomerCurrency.Value = Request.QueryString["customercurrency"];
                hdnstatus.Value = Request.QueryString["status"];
                hdnInterfaceID.Value = Request.QueryString["interfaceID"];
                hdnSerialNo.Value = Request.QueryString["serialNo"];
                hdnModelCode.Value = Request.QueryString["modelCode"];
                hdnservicecenter.Value = Request.QueryString["servicecenter"];

                // Convert.ToDateTime returns DateTime.MinValue for a missing parameter and
                // otherwise parses with the current culture.
                DateTime estStartTime = Convert.ToDateTime(Request.QueryString["estStartTime"]);
                DateTime estEndTime = Convert.ToDateTime(Request.QueryString["estEndTime"]);
                servicecenter = Request.QueryString["servicecenter"];

                if (!string.IsNullOrEmpty(serviceOrderID))
                {
                    ServiceOpen("TaskService");
                    serviceordertasks = proxyTask.GetEstimatedTasksForSegment(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser, serviceOrderID, serviceOrderSegmentID, estStartTime, estEndTime, pribeVik.UserAuthentication.Authentication.CurrentSettings.CompanyName, servicecenter, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("TaskService");

                    if (serviceordertasks == null || serviceordertasks.Count() < 1)
                    {
                        List<pribeVik.ServiceTechManager.DataContracts.Task> _serviceordertasks = new List<pribeVik.ServiceTechManager.DataContracts.Task>();                        
                        SegmentTasksGrid.DataSource = _serviceordertasks;
                    }
                    else
                    {
                        SegmentTasksGrid.DataSource = serviceordertasks;
                    }
                    SegmentTasksGrid.DataBind();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The Yes/No titles and message texts go into hidden fields so client-side dialogs can use
        /// localized text.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            //Done for Adding Client Side Messages            
            hdnYesTitle.Value = I18NResources.GetContMappByKey("_Yes_");
            hdnNoTitle.Value = I18NResources.GetContMappByKey("_No_");

            lblHeader.Text = I18NResources.GetContMappByKey("_SegmentTasksHeader_");
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");                     
            lblSerOrdK.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            lblCustomerK.Text = I18NResources.GetContMappByKey("_Customer_") + " :"; 
            btnAddTask.Text = I18NResources.GetContMappByKey("_AddTask_");                       
            hdnBrowserMsg.Value = I18NResources.GetContMappByKey("BrowserMsg");
            hdnalert.Value = I18NResources.GetContMappByKey("AlertHdr");
        }

        /// <summary>
        /// Same pattern as in the other pages: substring matching on servicesname, a new client for
        /// each named service, then Open unless it is already Opened.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsService.SettingsClient();
                }

                if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
                {
                    ServiceClose("SettingsService");
                }

                if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxySettings.Open();
                }

                if (servicesname.Contains("TaskService"))
                {
                    proxyTask = new TaskService.TaskClient();
                }

                if (servicesname.Contains("TaskService") && proxyTask.State == CommunicationState.Faulted)
                {
                    ServiceClose("TaskService");
                }

                if (servicesname.Contains("TaskService") && proxyTask.State != CommunicationState.Opened)
                {
                    proxyTask.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Closes the named proxies gracefully, skipping null ones and ones already Closed.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxySettings.Close();
                }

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

        /// <summary>
        /// Filters the access rights to menu code "managetask", compared after ToLower, and copies
        /// the ToString of Edit and Delete into the hidden flags. When several rights match, the
        /// last one's flags remain, while Add becomes visible if any of them has New set.
        /// </summary>
        private void CheckRights()
        {
            try
            {
                List<pribeVik.OrganisationManager.DataContracts.AccessRights> _AccessReights = pribeVik.UserAuthentication.Authentication.AccessRights.Where(s => s.MenuCode.ToLower() == "managetask").ToList<pribeVik.OrganisationManager.DataContracts.AccessRights>();
                foreach (pribeVik.OrganisationManager.DataContracts.AccessRights accessright in _AccessReights)
                {
                    if (accessright.New == true)
                    {                       
                        btnAddTask.Visible = true;
                    }
                    hdnCanIsEdit.Value = accessright.Edit.ToString();
                    hdnCanIsDelete.Value = accessright.Delete.ToString();                   
                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes only when the row's delete icon shows the live image, which RowDataBound sets
        /// only outside mobile view and when delete rights exist. After the service call it shows
        /// the service's message, or a success alert when the result is empty, and rebinds the
        /// grid.
        /// </summary>
        private void DeleteTask(string rowIndex)
        {
            //Done for Deleting Task
            string result = string.Empty;
            hdnRowIndex.Value = rowIndex;
            try
            {
                if (((Image)SegmentTasksGrid.Rows[Convert.ToInt32(hdnRowIndex.Value)].FindControl("imgDelete")).ImageUrl == "~/Images/icon_delete_in_grid.png")
                {
                    if (hdnRowIndex.Value != string.Empty)
                    {
                        string CultureInfo = "";
                        string CultureID = "";
                        string UserID = "";
                        if (pribeVik.UserAuthentication.Authentication.CurrentUser != null)
                        {
                            UserID = pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo;
                            if (!String.IsNullOrEmpty(pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang))
                            {
                                CultureInfo = pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang;
                            }
                            CultureID = pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID.ToString();
                        }

                        HiddenField hdnLineNumber = (HiddenField)SegmentTasksGrid.Rows[Convert.ToInt32(hdnRowIndex.Value)].FindControl("hdnLineNumber");
                        
                        ServiceOpen("TaskService");
                        result = proxyTask.DeleteTask(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, hdnCompany.Value, hdnServiceOrder.Value, hdnServiceOrderSegment.Value, hdnLineNumber.Value, UserID, CultureInfo, CultureID);
                        ServiceClose("TaskService");
                    }
                    string AlertMessage = string.Empty;
                    if (result.Equals(string.Empty))
                    {
                        AlertMessage = I18NResources.GetContMappByKey("_Hdr_Succ_");
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_TaskDeletedSuccessMsg_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + AlertMessage + "');</script>", false);
                    }
                    else
                    {
                        AlertMessage = I18NResources.GetContMappByKey("_DeleteTasksWarningHdr_");
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + result.Replace("\r\n", "").Replace("'", "\\'") + "' , '" + AlertMessage + "');</script>", false);
                    }

                    // Rebinding removes the deleted row and renumbers the row indexes used by
                    // later commands.
                    BindData();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Disables Add Task and gives it the disabled button style; used in mobile view.
        /// </summary>
        private void MobileView()
        {
            btnAddTask.Enabled = false;
            btnAddTask.CssClass = "buttonStyle medium btnDisabled";
        }
    }
}

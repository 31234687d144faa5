/*
 * Serves the employee administration page's autocomplete lookups and a few postback handlers. Each
 * static web method builds a throwaway page instance to reach its service proxies, opens the named
 * service, makes one call scoped by the current user's access token, company, employee number and
 * data language, and then closes the service. The task and cost-component lookups turn a null
 * result into one blank entry, while the warehouse lookups pass the service result through
 * unchanged. The two radio-button handlers apply one shared visibility rule, and the refresh
 * handler reloads settings into Authentication.CurrentSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;
using System.DirectoryServices;
using Microsoft.Web.Administration;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using System.ServiceModel;
using ImageProcessor;
using ImageProcessor.Imaging.Formats;
using System.ServiceModel.Configuration;
using ServiceOrder.PartService;
using ServiceOrder.SettingsService;
using ServiceOrder.OthersService;

namespace ServiceOrder
{
    public partial class Admin_ManageEmployee : ParentPage
    {
        /// <summary>
        /// Instance field, so the static web methods reach it only through a new page instance.
        /// </summary>
        private TaskService.TaskClient proxyTask = new TaskService.TaskClient();
        static string className = "Admin_ManageEmployee";
        /// <summary>
        /// CSS class strings for the enabled and disabled button looks.
        /// </summary>
        private string enablebuttonCSS = "buttonStyle medium btnCommonStyle";
        private string disbalebuttonCSS = "btnCommonStyleDisabled medium";
        /// <summary>
        /// Matches a letter followed by up to 100 letters, digits, dots, underscores, hyphens or
        /// at-signs, so 1 to 101 characters in all.
        /// </summary>
        private Regex rx = new Regex("^[a-zA-Z][a-zA-Z0-9\\._\\-\\@]{0,100}$");

        #region Method

        /// <summary>
        /// Lowercases and trims the search text before the lookup, so "  ABC " is sent as "abc"; a
        /// null searchText throws inside the try and is rethrown.
        /// </summary>
        [WebMethod]
        public static TaskCodesMaster[] GetTaskDetails(string searchText)
        {
            List<TaskCodesMaster> MainList = new List<TaskCodesMaster>();
            TaskCodesMaster[] taskCodesArr = null;
            TaskCodesMaster TaskService = new TaskCodesMaster();
            try
            {
                Admin_ManageEmployee adminObj = new Admin_ManageEmployee();
                // ServiceOpen must come before the proxy call and ServiceClose after it, each with
                // the same service name.
                adminObj.ServiceOpen("TaskService");
                taskCodesArr = adminObj.proxyTask.GetAllTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, searchText.ToLower().Trim(), false, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                adminObj.ServiceClose("TaskService");
            }
            catch (Exception)
            {
                throw;
            }
            // A null result becomes a one-element array with empty code and description, so the
            // client gets an array rather than null; an empty array is returned as is.
            if (taskCodesArr == null)
            {
                TaskService.TaskCode = "";
                TaskService.TaskDescription = "";
                MainList.Add(TaskService);
                taskCodesArr = MainList.ToArray();
                return taskCodesArr;

            }
            else
            {
                return taskCodesArr;
            }
        }

        /// <summary>
        /// Same flow as GetTaskDetails, also passing the current user's service center, trimmed, to
        /// the cost-component lookup.
        /// </summary>
        [WebMethod]
        public static Others[] GetCostComponentDetails(string searchText)
        {
            List<Others> MainList = new List<Others>();
            Others[] OtherslistArr = null;
            Others Others = new Others();
            try
            {
                Admin_ManageEmployee adminObj = new Admin_ManageEmployee();
                adminObj.ServiceOpen("OthersService");
                OtherslistArr = adminObj.proxyOthersService.GetCostComponentForAutoSuggest(Authentication.CurrentUser.AccessToken, searchText.ToLower().Trim(), 10, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter.Trim(), Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                adminObj.ServiceClose("OthersService");
            }
            catch
            {
                throw;
            }
            // As in the task lookup, null becomes a single blank Others entry so the client always
            // receives at least one element.
            if (OtherslistArr == null)
            {
                Others.CostComponent = "";
                Others.Description = "";
                MainList.Add(Others);
                OtherslistArr = MainList.ToArray();
                return OtherslistArr;

            }
            else
            {
                return OtherslistArr;
            }
        }

        /// <summary>
        /// Strips single quotes, then trims, so "O'Brien " becomes "OBrien"; the caller-supplied
        /// EmployeeNo is sent alongside the signed-in user's own employee number.
        /// </summary>
        [WebMethod]
        public static InventoryByWarehouse[] GetWarehouses(string searchText, string EmployeeNo)
        {
            try
            {
                searchText = searchText.Replace("'", "").Trim();
                Admin_ManageEmployee adminObj = new Admin_ManageEmployee();
                adminObj.ServiceOpen("PartService");
                InventoryByWarehouse[] Object = adminObj.proxyPartService.GetWarehouseForAutoSuggest(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, EmployeeNo, searchText.Trim(), 10, Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);
                adminObj.ServiceClose("PartService");

                // Returned unchanged, so a null from the service reaches the client as null.
                return Object;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same call as GetWarehouses but with an empty string in place of an employee number.
        /// </summary>
        [WebMethod]
        public static InventoryByWarehouse[] GetAllWarehouses(string searchText)
        {
            try
            {
                searchText = searchText.Replace("'", "").Trim();
                Admin_ManageEmployee adminObj = new Admin_ManageEmployee();
                adminObj.ServiceOpen("PartService");
                InventoryByWarehouse[] Object = adminObj.proxyPartService.GetWarehouseForAutoSuggest(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, "", searchText.Trim(), 10,Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);
                adminObj.ServiceClose("PartService");

                return Object;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Hides the four controls when the ERP option is checked, shows them only when the
        /// scheduler option is checked and its text equals the resource for _ePriroRiaAsssignment_,
        /// and otherwise hides them.
        /// </summary>
        protected void rbeSchedulerAsssignment_CheckedChanged(object sender, EventArgs e)
        {
            try
            {   
               // The ERP check comes first, so it wins even if both radio buttons report checked.
               if (rbERPAssignment.Checked == true)
                {
                    chkStandardAllocation.Visible = false;
                    chkAssignNotif.Visible = false;
                    lblStandardAssignment.Visible = false;
                    lblAssignNotif.Visible = false;
                }
               else  if (rbeSchedulerAsssignment.Text == I18NResources.GetContMappByKey("_ePriroRiaAsssignment_")  && rbeSchedulerAsssignment.Checked == true)
                {
                    chkStandardAllocation.Visible = true;
                    chkAssignNotif.Visible = true;
                    lblStandardAssignment.Visible = true;
                    lblAssignNotif.Visible = true;
                }
                else
                {
                    chkStandardAllocation.Visible = false;
                    chkAssignNotif.Visible = false;
                    lblStandardAssignment.Visible = false;
                    lblAssignNotif.Visible = false;
                }
                   
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Repeats the rule of rbeSchedulerAsssignment_CheckedChanged, so the result does not
        /// depend on which radio button raised the event.
        /// </summary>
        protected void rbERPAssignment_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbERPAssignment.Checked == true)
                {
                    chkStandardAllocation.Visible = false;
                    chkAssignNotif.Visible = false;
                    lblStandardAssignment.Visible = false;
                    lblAssignNotif.Visible = false;
                }
                else if (rbeSchedulerAsssignment.Text == I18NResources.GetContMappByKey("_ePriroRiaAsssignment_") && rbeSchedulerAsssignment.Checked == true)
                {
                    chkStandardAllocation.Visible = true;
                    chkAssignNotif.Visible = true;
                    lblStandardAssignment.Visible = true;
                    lblAssignNotif.Visible = true;
                }
                else
                {
                    chkStandardAllocation.Visible = false;
                    chkAssignNotif.Visible = false;
                    lblStandardAssignment.Visible = false;
                    lblAssignNotif.Visible = false;

                
                }

            }
            catch (Exception)
            { 
            
            }
        }
       
        protected void btnRefreshSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // RefreshAllConfigs runs before GetSettings so the fetched settings reflect the
                // reload.
                ServiceOpen("SettingsService");
                proxySettings.RefreshAllConfigs();
                Authentication.CurrentSettings = proxySettings.GetSettings();
                ServiceClose("SettingsService");
                // GetSettings replaces the whole settings object, so company and service center
                // are copied back from the current user afterwards.
                Authentication.CurrentSettings.CompanyName = Authentication.CurrentUser.Company;
                Authentication.CurrentSettings.ApplicationServiceCenter = Authentication.CurrentUser.ServiceCenter;
                // Runs only after the settings have been reloaded and patched.
                CommonFunctions.LoadADDetails(null);
            }
            catch (Exception ex)
            {
                 // Shows the error message, JavaScript-encoded, in a jAlert, using the ErrorHdr
                 // resource as both the script key and the alert's third argument.
                 System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("ErrorHdr"), "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','Error','" + I18NResources.GetContMappByKey("ErrorHdr") + "');</script>", false);
      
                // Rethrows after queuing the alert, so the exception still propagates out of the
                // postback.
                throw;
            }
        }
        #endregion

    }
}

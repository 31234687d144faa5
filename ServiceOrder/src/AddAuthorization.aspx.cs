/*
 * Lets a user give a technician part-issue access to a warehouse. Two static page methods feed the
 * client's auto-suggest boxes with up to 10 employees or warehouses from the employee and part
 * services. On save, the picked or typed employee must be found by the employee service. The
 * warehouse code must exactly match one of the part service's suggestions, and an existing
 * employee–warehouse record blocks the save; otherwise one new record with part issue allowed is
 * stored. Every service call is placed between ServiceOpen and ServiceClose, which create, open
 * and close the WCF clients held in the two proxy fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.ServiceModel;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using UserAuthentication = pribeVik.UserAuthentication;

namespace ServiceOrder
{
    public partial class AddAuthorization : System.Web.UI.Page
    {
        /// <summary>
        /// Both proxies stay null until ServiceOpen builds them, and each ServiceOpen call replaces
        /// the previous instance with a new client.
        /// </summary>
        EmployeeService.EmployeeClient proxyEmployee = null;
        PartService.PartServiceClient proxyPartService = null;

        /// <summary>
        /// Runs on every request, including the postbacks raised by both save buttons, so labels
        /// and hidden texts are filled again each time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ApplyCultureSpecificNames();
            // Reset to the same value on every load, so a value the client writes here lasts only
            // until the next postback.
            hdnQueryString.Value = "?Type=1";
        }
        /// <summary>
        /// Fills labels, button captions and three hidden fields from resource keys; the hidden
        /// fields carry the empty-technician, empty-warehouse and alert-header texts to client
        /// script.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_AddAuthorizationHdr_");
            lblTechnician.Text = I18NResources.GetContMappByKey("_TechnicianText_");
            lblWarehouse.Text = I18NResources.GetContMappByKey("_WarehouseText_");
            btnSave.Text = I18NResources.GetContMappByKey("_SaveAndNew_");
            btnSaveClose.Text = I18NResources.GetContMappByKey("_SaveAndClose_");
            hdnMsgTechnicianEmpty.Value = I18NResources.GetContMappByKey("_TechnicianEmptyMsg_");
            hdnMsgWarehouseEmpty.Value = I18NResources.GetContMappByKey("_WarehouseEmptyMsg_");
            hdnalert.Value = I18NResources.GetContMappByKey("AlertHdr");
        }
        /// <summary>
        /// Static page method called from client script, so it has no page instance of its own. It
        /// builds a new AddAuthorization only to reach its employee proxy and the open/close
        /// helpers. It then asks for at most 10 employees matching searchText, scoped by the
        /// current user's token, company, employee number and ERP data language.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Employee[] GetTechnician(string searchText)
        {
            try
            {
                AddAuthorization addAuthorization = new AddAuthorization();
                addAuthorization.ServiceOpen("EmployeeService");
                Employee[] employee = addAuthorization.proxyEmployee.GetEmployeesForAutoSuggest(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company, UserAuthentication.Authentication.CurrentUser.EmployeeNo, searchText, 10, UserAuthentication.Authentication.CurrentUser.ERPDataLang);
                addAuthorization.ServiceClose("EmployeeService");
                return employee;
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace, so the
                // client call fails.
                throw;
            }
        }
        /// <summary>
        /// Static page method for the warehouse auto-suggest box. It returns at most 10 warehouses
        /// matching the cleaned search text, scoped by the current user; the third search argument
        /// is passed as an empty string.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static InventoryByWarehouse[] GetAllWarehouses(string searchText)
        {
            try
            {
                // Single quotes are removed and the ends trimmed before the search. For example, "
                // A'B1 " becomes "AB1". A null searchText throws here, before any service is
                // opened.
                searchText = searchText.Replace("'", "").Trim();
                AddAuthorization addAuthorization = new AddAuthorization();
                addAuthorization.ServiceOpen("PartService");
                InventoryByWarehouse[] iv = addAuthorization.proxyPartService.GetWarehouseForAutoSuggest(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company, "", searchText.Trim(), 10, UserAuthentication.Authentication.CurrentUser.ERPDataLang, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                addAuthorization.ServiceClose("PartService");
                return iv;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Matches the service name by substring, so a block runs only for names containing its
        /// service. For each match it builds a fresh client in the field and opens it unless it is
        /// already Opened. Callers must run this before touching a proxy field, since the field is
        /// null until then.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new EmployeeService.EmployeeClient();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == CommunicationState.Faulted)
                {
                    ServiceClose("EmployeeService");
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }

                if (servicesname.Contains("PartService"))
                {
                    proxyPartService = new PartService.PartServiceClient();
                }
                if (servicesname.Contains("PartService") && proxyPartService.State == CommunicationState.Faulted)
                {
                    ServiceClose("PartService");
                }
                if (servicesname.Contains("PartService") && proxyPartService.State != CommunicationState.Opened)
                {
                    proxyPartService.Open();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Closes each proxy whose service name is contained in servicesname. The null checks let
        /// it run for a proxy that was never created, and clients already Closed are skipped.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("EmployeeService") && proxyEmployee != null && proxyEmployee.State != CommunicationState.Closed)
                {
                    proxyEmployee.Close();
                }
                if (servicesname.Contains("PartService") && proxyPartService != null && proxyPartService.State != CommunicationState.Closed)
                {
                    proxyPartService.Close();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Save-and-new flow: check the employee, check the warehouse, refuse a duplicate
        /// authorization, then store one record. Every outcome is reported with a client alert, and
        /// the page stays open for another entry.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The hidden id is filled when a suggestion is picked; if it is empty, the typed
                // text is used as the employee number.
                if (hdnAddAuthEmpId.Value.Trim() == "")
                {
                    hdnAddAuthEmpId.Value = txtTechnician.Text.Trim();
                }
                ServiceOpen("EmployeeService");
                // The employee counts as existing only when this lookup returns at least one
                // employee.
                Employee[] employee = proxyEmployee.GetAllEmployeesFromServiceTech(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company, hdnAddAuthEmpId.Value, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                ServiceClose("EmployeeService");
                // A null result and an empty array both lead to the employee-not-found alert, and
                // nothing is saved.
                if (employee != null && employee.Count<Employee>() > 0)
                {
                    // Same fallback for the warehouse: the picked code wins, otherwise the trimmed
                    // typed text.
                    if (hdnAddAuthWarehouseId.Value.Trim() == "")
                    {
                        hdnAddAuthWarehouseId.Value = txtWarehouse.Text.Trim();
                    }
                    ServiceOpen("PartService");
                    // The suggestion search also finds partial matches; the warehouse exists only
                    // when one of them has exactly this code.
                    InventoryByWarehouse[] iv = proxyPartService.GetWarehouseForAutoSuggest(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company, "", hdnAddAuthWarehouseId.Value, 10, UserAuthentication.Authentication.CurrentUser.ERPDataLang, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("PartService");
                    // Only suggestion codes are trimmed before an ordinal, case-sensitive
                    // comparison. For example, with "W1" entered and suggestions "W1 " and "W10",
                    // only "W1 " matches; "w1" would match neither.
                    if (iv != null && iv.Any(w => w.WarehouseCode.Trim().Equals(hdnAddAuthWarehouseId.Value)))
                    {
                        VanWareHouseDetails[] vdet = null;
                        ServiceOpen("PartService");
                        // Any stored record for this employee and warehouse pair means the
                        // authorization already exists, so the warning is shown and nothing is
                        // written.
                        vdet = proxyPartService.GetVanWareHouseDetailsFilter(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company, hdnAddAuthEmpId.Value, hdnAddAuthWarehouseId.Value, UserAuthentication.Authentication.CurrentUser.ERPDataLang, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("PartService");
                        if (vdet != null && vdet.Length > 0)
                        {
                            // Line breaks are removed and single quotes escaped so each resource
                            // text stays inside its single-quoted JavaScript string. addScriptTags
                            // is false, so the script tags are written into the string by hand.
                            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_WarehouseCodeExist_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_Warning_").Replace("\r\n", "").Replace("'", "\\'") + "');</script>", false);
                        }
                        else
                        {
                            List<VanWareHouseDetails> selectedDetailsList = new List<VanWareHouseDetails>();
                            VanWareHouseDetails[] selectedExpenseList = null;
                            int index = 0;
                            // The service takes an array, so the new authorization is sent as a
                            // one-element array with part issue allowed set to true.
                            selectedExpenseList = new VanWareHouseDetails[1];
                            selectedExpenseList[index] = new VanWareHouseDetails();

                            selectedExpenseList[index].EmployeeNum = hdnAddAuthEmpId.Value;
                            selectedExpenseList[index].WareHouseCode = hdnAddAuthWarehouseId.Value;
                            selectedExpenseList[index].PartIssueAllowed = true;
                            selectedDetailsList.Add(selectedExpenseList[index]);
                            ServiceOpen("PartService");
                            // Stores the new employee–warehouse record under the current user's
                            // token, company and employee number.
                            proxyPartService.SetVanWareHouseDetails(UserAuthentication.Authentication.CurrentUser.AccessToken, selectedExpenseList, UserAuthentication.Authentication.CurrentUser.Company, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                            ServiceClose("PartService");
                            // Registers the success alert for this response; the technician and
                            // its hidden id stay as they are.
                            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Success", "<script>jAlert('" + I18NResources.GetContMappByKey("_SaveAuthorizationMessage_") + "','" + I18NResources.GetContMappByKey("_Hdr_Succ_") + "');</script>", false);
                            // Only the warehouse box is cleared, so the next entry keeps the same
                            // technician. The hidden warehouse id is cleared as well.
                            txtWarehouse.Text = "";
                            hdnAddAuthWarehouseId.Value = "";
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_WarehouseCodeNtExist_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_Warning_").Replace("\r\n", "").Replace("'", "\\'") + "');</script>", false);
                    }
                }
                else
                {
                    // Shown when no employee was found for the hidden id or typed text; the
                    // warehouse is not checked.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_EmployeeCodeNtExist_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_Warning_").Replace("\r\n", "").Replace("'", "\\'") + "');</script>", false);
                }
            }
            catch (Exception ex)
            {
                // The exception message is encoded for a JavaScript string before it is shown. The
                // exception is then thrown again, so the request still fails after the alert is
                // registered.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("ErrorHdr"), "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','Error','" + I18NResources.GetContMappByKey("ErrorHdr") + "');</script>", false);
                throw;
            }
        }
        /// <summary>
        /// Runs the same checks and save as btnSave_Click. On success it calls the client
        /// closeWindow function with the message and header, and leaves the fields as they are.
        /// </summary>
        protected void btnSaveClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (hdnAddAuthEmpId.Value.Trim() == "")
                {
                    hdnAddAuthEmpId.Value = txtTechnician.Text.Trim();
                }
                ServiceOpen("EmployeeService");
                Employee[] employee = proxyEmployee.GetAllEmployeesFromServiceTech(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company, hdnAddAuthEmpId.Value, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                ServiceClose("EmployeeService");
                if (employee != null && employee.Count<Employee>() > 0)
                {
                    if (hdnAddAuthWarehouseId.Value.Trim() == "")
                    {
                        hdnAddAuthWarehouseId.Value = txtWarehouse.Text.Trim();
                    }
                    ServiceOpen("PartService");
                    InventoryByWarehouse[] iv = proxyPartService.GetWarehouseForAutoSuggest(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company, "", hdnAddAuthWarehouseId.Value, 10, UserAuthentication.Authentication.CurrentUser.ERPDataLang, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("PartService");
                    if (iv != null && iv.Any(w => w.WarehouseCode.Trim().Equals(hdnAddAuthWarehouseId.Value)))
                    {
                        VanWareHouseDetails[] vdet = null;
                        ServiceOpen("PartService");
                        vdet = proxyPartService.GetVanWareHouseDetailsFilter(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company, hdnAddAuthEmpId.Value, hdnAddAuthWarehouseId.Value, UserAuthentication.Authentication.CurrentUser.ERPDataLang, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("PartService");
                        if (vdet != null && vdet.Length > 0)
                        {
                            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_WarehouseCodeExist_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_Warning_").Replace("\r\n", "").Replace("'", "\\'") + "');</script>", false);
                        }
                        else
                        {
                            List<VanWareHouseDetails> selectedDetailsList = new List<VanWareHouseDetails>();
                            VanWareHouseDetails[] selectedExpenseList = null;
                            int index = 0;
                            selectedExpenseList = new VanWareHouseDetails[1];
                            selectedExpenseList[index] = new VanWareHouseDetails();

                            selectedExpenseList[index].EmployeeNum = hdnAddAuthEmpId.Value;
                            selectedExpenseList[index].WareHouseCode = hdnAddAuthWarehouseId.Value;
                            selectedExpenseList[index].PartIssueAllowed = true;
                            selectedDetailsList.Add(selectedExpenseList[index]);
                            ServiceOpen("PartService");
                            proxyPartService.SetVanWareHouseDetails(UserAuthentication.Authentication.CurrentUser.AccessToken, selectedExpenseList, UserAuthentication.Authentication.CurrentUser.Company, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                            ServiceClose("PartService");
                            // closeWindow gets the saved message and the success header; unlike
                            // the save-and-new path, no jAlert is raised here.
                            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>closeWindow('" + I18NResources.GetContMappByKey("_SaveAuthorizationMessage_") + "', '" + I18NResources.GetContMappByKey("_Hdr_Succ_") + "');</script>", false);
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_WarehouseCodeNtExist_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_Warning_").Replace("\r\n", "").Replace("'", "\\'") + "');</script>", false);
                    }
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_EmployeeCodeNtExist_").Replace("\r\n", "").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_Warning_").Replace("\r\n", "").Replace("'", "\\'") + "');</script>", false);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("ErrorHdr"), "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','Error','" + I18NResources.GetContMappByKey("ErrorHdr") + "');</script>", false);
                // As in btnSave_Click, the alert is registered and the exception still propagates.
                throw;
            }
        }
    }
}

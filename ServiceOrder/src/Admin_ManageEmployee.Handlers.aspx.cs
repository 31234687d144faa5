/*
 * Runs the employee-management admin page: on first load it picks the company and service centre,
 * reads their settings and fills every tab, and later postbacks run the tab's handler. Each
 * handler brackets its calls to the page's service clients with ServiceOpen and ServiceClose on
 * the named services, and on failure calls ServiceAbort with the same names and shows the error as
 * a client-side alert. Popups for shifts, breaks, roles and authorisations are opened by script;
 * the active tab goes into Session["TAB"] first so that Page_Load can reopen that tab. The
 * roledetails and licenseTypes lists are read at most once per request and then shared by all grid
 * rows that bind them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    /// <summary>
    /// The page's first load and the handlers of its tabs' buttons and grids, which the page's code
    /// did not hold: each calls the operations of the page's own service clients (employees imported
    /// from the ERP and edited, shifts and breaks, roles, Ixberia distributors, van warehouse
    /// authorisations, service centres, travel set-up, application configuration, segment-complete
    /// notifications and the key vault set-up).
    /// </summary>
    public partial class Admin_ManageEmployee : ParentPage
    {
        /// <summary>Licence types (LicenseTypeID, LicenseType) offered for import and edit, read once a request.</summary>
        private DataTable licenseTypes;

        /// <summary>Application configuration keys and the check boxes that show and set them.</summary>
        private Dictionary<string, CheckBox> ConfigurationCheckBoxes
        {
            get
            {
                // A new dictionary is built on each read. Both BindApplicationConfiguration and
                // btnSaveWorkProgress_Click walk it, so one entry covers both reading and saving
                // that key. Keys are compared case-sensitively against the stored master keys, so
                // the spelling must match exactly.
                return new Dictionary<string, CheckBox>
                {
                    { "showPartCode", chkPartCode }, { "showLaborSummary", chkLaborSummary }, { "showLaborDetails", chkLaborDetails },
                    { "showOtherDetails", chkOtherDetails }, { "ShowZeroQtyParts", chkZeroPart }, { "FormSelectionOnSignOff", chkFormsOnSignOff },
                    { "IsSignRequired", chkSign }, { "StoreSignatureOnMobile", chKStoreSign }, { "AutoPopulatEmailonSignoff", chkPopulateCustEmail },
                    { "AllSegmentTextCaps", chkIsTextCaps }, { "ShowAllServiceCenter", chkShowAllActiveServiceCenters },
                    { "ShowStopButton", chkShowStopButton }, { "AddBreakInConsolidatedTime", chkAddBreakTime },
                    { "ShowDurationInTime", chkDuarationInTime }, { "ConfirmSegmentTextSave", chkConfirmSegmentTextSave },
                    { "EnableTruckRouting", chkEnableTruckRouting }, { "ShowTravelMap", chkShowTravelMap },
                    { "ePriroRiaIsStandardAlloc", chkStandardAllocation }, { "ePriroRiaSendSOCreateAllocNotification", chkAssignNotif },
                    { "ShowDateEmpInSegmentText", chkAddDtEmpInSegText }, { "IsSeparatePartSearch", chkSeparatePartSearch },
                    { "HideCompletedOrders", chkHideCompletedOrder }, { "HideTravelMap", chkHideTravelMap },
                    { "HideEquipmentMap", chkHideEquipmentMap }, { "HideWorkSiteMap", chkHideWorkSiteMap },
                    { "IsSeparateTaskSearch", chkSeparateTaskSearch }
                };
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // With no signed-in user the page does nothing here, and no service is opened.
                if (Authentication.CurrentUser == null)
                {
                    return;
                }
                // Everything below runs on the first request only; postbacks rely on the controls'
                // view state and the handlers' own rebinding.
                if (!IsPostBack)
                {
                    ServiceOpen("SettingsService");
                    // The company list is bound and set to the user's company first, because the
                    // service-centre list and the company settings are read for whatever company
                    // is then selected.
                    lstCompany.DataSource = proxySettings.GetConfiguredCompanies();
                    lstCompany.DataBind();
                    lstCompany.SelectedValue = Authentication.CurrentUser.Company;
                    lstServiceCenter.DataSource = proxySettings.GetServiceCenters(lstCompany.SelectedValue);
                    lstServiceCenter.DataBind();
                    // This sets the user's own service centre, so the handler call below binds
                    // that centre's data.
                    lstServiceCenter.SelectedValue = Authentication.CurrentUser.ServiceCenter;
                    objAppSettings = proxySettings.GetCompanySettings(lstCompany.SelectedValue);
                    ServiceClose("SettingsService");

                    // Rights are checked before any tab data is bound.
                    CheckRights();
                    // A popup of this page (AddShift, AddBreak, ...) reloads it on the tab it was opened from.
                    if (Session["TAB"] != null)
                    {
                        tabAdmin.ActiveTabIndex = Convert.ToInt32(Session["TAB"]);
                        Session["TAB"] = null;
                    }
                    // The handler is called with null arguments to run the same work as a real
                    // change of service centre for the centre just selected.
                    lstServiceCenter_SelectedIndexChanged(null, null);
                    BindRoles();
                    BindIxberia();
                    BindPartissuedByTech();
                    BindTechnician();
                    // The authorisation view's first state follows the view drop-down's current
                    // index, the same as when the user changes it.
                    Visibility(ddlAuthorizationView.SelectedIndex);
                    BindServiceCenterList();
                    BindAuthenticationSetup();
                    BindApplicationConfiguration();
                    BindSOCompleteNotificationSetup();
                    BindAzureKVSetup();
                }
            }
            catch
            {
                // Every service this load may have opened is aborted. The exception is then
                // rethrown, so a failed first load is not shown as a half-filled page.
                ServiceAbort("SettingsService,EmployeeService,ShiftService,PartService,IxberiaService");
                throw;
            }
        }

        #region Employees
        protected void gvImportEmployees_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows carry the drop-downs; header and footer rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // New imports default to the "Technician" role when that role exists, and
                // otherwise to the list's first role.
                BindRoleList((DropDownList)e.Row.FindControl("ddlRole"), "Technician");
                BindLicenseList((DropDownList)e.Row.FindControl("ddlLicense"), Employee.licenseType.Both);
            }
        }

        /// <summary>
        /// Imports the ERP employees checked in the grid with the role and licence chosen on their
        /// row, the shift of the same name in the service centre and the company's default password.
        /// </summary>
        protected void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // The ERP employees not yet imported are expected in session from the earlier grid
                // binding; a missing list or an unmatched employee number throws and ends in the
                // error alert.
                List<Employee> erpEmployees = (List<Employee>)Session["NonImportedEmployee"];
                ServiceOpen("SettingsService,ShiftService");
                // The default password and the centre's shifts are read once, before the loop, not
                // once per imported row.
                string password = proxySettings.GetCompanySettings(lstCompany.SelectedValue).DefaultPassword;
                Shift[] shifts = proxyShift.GetShifts(Authentication.CurrentUser.AccessToken, lstServiceCenter.SelectedValue, Authentication.CurrentUser);
                ServiceClose("SettingsService,ShiftService");
                int imported = 0;
                foreach (GridViewRow row in gvImportEmployees.Rows)
                {
                    if (!((CheckBox)row.FindControl("chkImport")).Checked)
                    {
                        continue;
                    }
                    // The row's data key (employee number) finds the full ERP record; First throws
                    // when none matches.
                    Employee employee = erpEmployees.First(emp => emp.EmployeeNo == gvImportEmployees.DataKeys[row.RowIndex].Value.ToString());
                    // The shift is matched by name to the employee's ERP shift, and a null shift
                    // array counts as empty. For example, EmployeeShift "Day" with shifts Day (ID
                    // 4) and Night (ID 5) gives ID 4; with no "Day" shift, a new shift of this
                    // centre with ShiftID -1 is used.
                    employee.CurrentShift = (shifts ?? new Shift[0]).FirstOrDefault(shift => shift.ShiftName == employee.EmployeeShift) ?? new Shift(lstServiceCenter.SelectedValue) { ShiftID = -1 };
                    employee.RoleName = ((DropDownList)row.FindControl("ddlRole")).SelectedValue;
                    // The licence drop-down's value is the numeric LicenseTypeID, which is cast
                    // back to the enum.
                    employee.LicenseType = (Employee.licenseType)Convert.ToInt32(((DropDownList)row.FindControl("ddlLicense")).SelectedValue);
                    employee.ServiceCenter = lstServiceCenter.SelectedValue;
                    employee.CreatedBy = Authentication.CurrentUser.EmployeeNo;
                    employee.SelectedTheme = Authentication.CurrentUser.SelectedTheme;
                    employee.EmployeeTimeZone = Authentication.CurrentUser.EmployeeTimeZone;
                    employee.CultureID = Authentication.CurrentUser.CultureID;
                    employee.ERPDataLang = Authentication.CurrentUser.ERPDataLang;
                    // The employee service is opened and closed per row, so rows imported before a
                    // failing row stay imported.
                    ServiceOpen("EmployeeService");
                    proxyEmployee.ImportEmployee(Authentication.CurrentUser.AccessToken, employee, password, lstCompany.SelectedValue, lstServiceCenter.SelectedValue, Authentication.CurrentSettings.LicenseType.ToLower(), null, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("EmployeeService");
                    imported++;
                }
                // The refresh runs on success and also in the catch below, because rows handled
                // before a failure are already imported either way.
                lstServiceCenter_SelectedIndexChanged(null, null);
                // The localised message's "{0}" is replaced by the count; for example, 3 checked
                // rows gives 3.
                ShowMessage(I18NResources.GetContMappByKey("_EmployeesImported_").Replace("{0}", imported.ToString()), I18NResources.GetContMappByKey("SuccessHdr"));
            }
            catch (Exception ex)
            {
                ServiceAbort("SettingsService,ShiftService,EmployeeService");
                lstServiceCenter_SelectedIndexChanged(null, null);
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }

        protected void btnEditEmployee_Click(object sender, EventArgs e)
        {
            // Without a selected row, the warning text and header come from hidden fields on the
            // page.
            if (gvManageEmployee.SelectedIndex < 0)
            {
                ShowMessage(hdnSelectEmpMsg.Value, hdnSelectEmpHdr.Value);
                return;
            }
            // The selected row becomes the edit row; the grid must be bound again for its edit
            // template to render.
            gvManageEmployee.EditIndex = gvManageEmployee.SelectedIndex;
            BindManageEmployeeGrid(string.Empty);
        }

        protected void gvManageEmployee_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowState is a flag set, so an alternating row in edit mode (Alternate | Edit) must
            // be tested with a mask; an equality test with Edit would miss it.
            if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) != 0)
            {
                Employee employee = (Employee)e.Row.DataItem;
                DropDownList ddlServiceCenter = (DropDownList)e.Row.FindControl("ddlServiceCenter");
                // New ListItem copies are made because sharing ListItem objects between lists
                // would share their Selected state with lstServiceCenter.
                ddlServiceCenter.Items.AddRange(lstServiceCenter.Items.Cast<ListItem>().Select(item => new ListItem(item.Text, item.Value)).ToArray());
                // The employee's centre is selected only when it appears in the list; otherwise
                // the first item stays selected.
                if (ddlServiceCenter.Items.FindByValue(employee.ServiceCenter) != null)
                {
                    ddlServiceCenter.SelectedValue = employee.ServiceCenter;
                }
                BindRoleList((DropDownList)e.Row.FindControl("ddlRole"), employee.RoleName);
                BindLicenseList((DropDownList)e.Row.FindControl("ddlLicense"), employee.LicenseType);
            }
        }

        /// <summary>
        /// Saves the edited employee: service centre, role, licence (the service checks a free seat
        /// of that licence type) and whether the employee is active.
        /// </summary>
        protected void gvManageEmployee_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            try
            {
                GridViewRow row = gvManageEmployee.Rows[e.RowIndex];
                ServiceOpen("EmployeeService");
                // The employee is read again from the service by code, so fields the grid does not
                // edit keep their stored values.
                Employee employee = proxyEmployee.GetEmployeeByEmployeeCode(Authentication.CurrentUser.AccessToken, gvManageEmployee.DataKeys[e.RowIndex].Value.ToString(), lstCompany.SelectedValue, lstServiceCenter.SelectedValue, Authentication.CurrentUser.EmployeeNo);
                employee.RoleName = ((DropDownList)row.FindControl("ddlRole")).SelectedValue;
                employee.LicenseType = (Employee.licenseType)Convert.ToInt32(((DropDownList)row.FindControl("ddlLicense")).SelectedValue);
                employee.IsActive = ((CheckBox)row.FindControl("chkActive")).Checked;
                employee.CreatedBy = Authentication.CurrentUser.EmployeeNo;
                // The service centre chosen on the row is passed as its own argument and is not
                // set on the employee object.
                proxyEmployee.Save(Authentication.CurrentUser.AccessToken, employee, lstCompany.SelectedValue, Authentication.CurrentSettings.LicenseType.ToLower(), null, ((DropDownList)row.FindControl("ddlServiceCenter")).SelectedValue, Authentication.CurrentUser.EmployeeNo);
                ServiceClose("EmployeeService");
                // The edit index is cleared before the refresh so that the grid rebinds in
                // read-only mode; on failure the row stays in edit mode.
                gvManageEmployee.EditIndex = -1;
                lstServiceCenter_SelectedIndexChanged(null, null);
                ShowMessage(I18NResources.GetContMappByKey("_SavedSuccessfully_"), I18NResources.GetContMappByKey("SuccessHdr"));
            }
            catch (Exception ex)
            {
                ServiceAbort("EmployeeService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }

        protected void gvManageEmployee_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            gvManageEmployee.EditIndex = -1;
            BindManageEmployeeGrid(string.Empty);
        }

        private void BindRoleList(DropDownList ddlRole, string selected)
        {
            // roledetails is read only when it is still null, so all rows bound in one request
            // share one service call. BindRoles also sets it.
            if (roledetails == null)
            {
                ServiceOpen("SettingsService");
                roledetails = proxySettings.GetRoleDetails(Authentication.CurrentUser, string.Empty).ToList();
                ServiceClose("SettingsService");
            }
            ddlRole.DataSource = roledetails;
            ddlRole.DataTextField = "RoleName";
            ddlRole.DataValueField = "RoleName";
            ddlRole.DataBind();
            // An unknown role (for example, a deleted one) leaves the list on its first item.
            if (ddlRole.Items.FindByValue(selected) != null)
            {
                ddlRole.SelectedValue = selected;
            }
        }

        private void BindLicenseList(DropDownList ddlLicense, Employee.licenseType selected)
        {
            // licenseTypes is an instance field and a page object serves a single request, so the
            // types are fetched at most once per request.
            if (licenseTypes == null)
            {
                ServiceOpen("EmployeeService");
                licenseTypes = proxyEmployee.GetLicenseTypes(Authentication.CurrentSettings.LicenseType).Tables[0];
                ServiceClose("EmployeeService");
            }
            ddlLicense.DataSource = licenseTypes;
            ddlLicense.DataTextField = "LicenseType";
            ddlLicense.DataValueField = "LicenseTypeID";
            ddlLicense.DataBind();
            // The enum is compared by its numeric value in string form, the same form as the
            // LicenseTypeID values bound in the list.
            if (ddlLicense.Items.FindByValue(((int)selected).ToString()) != null)
            {
                ddlLicense.SelectedValue = ((int)selected).ToString();
            }
        }
        #endregion

        #region Shifts and breaks
        protected void gvShift_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shift ID is kept in a hidden field so that it survives postbacks; the break
            // handlers and popups read it from there.
            hdnShiftID.Value = gvShift.SelectedDataKey.Value.ToString();
            // The break ID is cleared because a break chosen under the previous shift no longer
            // applies.
            hdnBreakID.Value = string.Empty;
            BindBreaks();
        }

        protected void gvBreaks_SelectedIndexChanged(object sender, EventArgs e)
        {
            hdnBreakID.Value = gvBreaks.SelectedDataKey.Value.ToString();
        }

        private void BindBreaks()
        {
            try
            {
                // An empty or non-numeric shift ID throws here; the exception is rethrown after
                // the abort.
                int shiftId = Convert.ToInt32(hdnShiftID.Value);
                ServiceOpen("BreakService");
                // With MaintainExtendShift set, breaks come from the eXtend source, which also
                // needs the service centre and company; otherwise they are read by shift ID alone.
                gvBreaks.DataSource = Authentication.CurrentSettings.MaintainExtendShift
                    ? proxyBreak.GetAllBreaksFromeXtend(Authentication.CurrentUser.AccessToken, shiftId, Authentication.CurrentUser, lstServiceCenter.SelectedValue, lstCompany.SelectedValue)
                    : proxyBreak.GetAllBreaks(Authentication.CurrentUser.AccessToken, shiftId, Authentication.CurrentUser);
                ServiceClose("BreakService");
                // The break selection is reset on every rebind, so the edit and delete handlers
                // need a fresh selection.
                gvBreaks.SelectedIndex = -1;
                gvBreaks.DataBind();
                // The break buttons are enabled only after a shift's breaks are bound, which is
                // the first point at which a shift ID is known.
                foreach (Button button in new[] { btnAddBreak, btnEditBreak, btnDeleteBreak })
                {
                    button.Enabled = true;
                    button.CssClass = enablebuttonCSS;
                }
            }
            catch
            {
                ServiceAbort("BreakService");
                throw;
            }
        }

        protected void btnAddShift_Click(object sender, EventArgs e)
        {
            OpenPopup("AddShift.aspx?type=Add&company=" + HttpUtility.UrlEncode(lstCompany.SelectedValue) + "&servicecenter=" + HttpUtility.UrlEncode(lstServiceCenter.SelectedValue));
        }

        protected void btnEditShift_Click(object sender, EventArgs e)
        {
            if (gvShift.SelectedIndex < 0)
            {
                return;
            }
            Shift shift = SelectedShift();
            // Times are sent as 24-hour HH:mm, for example 14:30; names, company and centre are
            // URL-encoded for the query string.
            OpenPopup("AddShift.aspx?type=Edit&shiftId=" + shift.ShiftID + "&shift=" + HttpUtility.UrlEncode(shift.ShiftName)
                + "&startTime=" + shift.ShiftStart.ToString("HH:mm") + "&endTime=" + shift.ShiftEnd.ToString("HH:mm")
                + "&company=" + HttpUtility.UrlEncode(lstCompany.SelectedValue) + "&servicecenter=" + HttpUtility.UrlEncode(lstServiceCenter.SelectedValue));
        }

        protected void btnDeleteShift_Click(object sender, EventArgs e)
        {
            try
            {
                if (gvShift.SelectedIndex < 0)
                {
                    return;
                }
                // The shift is read again from the service by the selected row's key, not taken
                // from the grid cells.
                Shift shift = SelectedShift();
                ServiceOpen("ShiftService");
                // In eXtend mode shifts are deleted by name within the centre and company;
                // otherwise by their ID.
                if (Authentication.CurrentSettings.MaintainExtendShift)
                {
                    proxyShift.DeleteShiftFromeXtend(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, lstServiceCenter.SelectedValue, shift.ShiftName, lstCompany.SelectedValue);
                }
                else
                {
                    proxyShift.DeleteShift(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, shift.ShiftID);
                }
                ServiceClose("ShiftService");
                BindShifts();
            }
            catch (Exception ex)
            {
                ServiceAbort("ShiftService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }

        protected void btnAddBreak_Click(object sender, EventArgs e)
        {
            // The shift ID comes from the hidden field, so Add Break is tied to the shift last
            // selected in gvShift.
            OpenPopup("AddBreak.aspx?type=Add&shiftId=" + HttpUtility.UrlEncode(hdnShiftID.Value)
                + "&company=" + HttpUtility.UrlEncode(lstCompany.SelectedValue) + "&servicecenter=" + HttpUtility.UrlEncode(lstServiceCenter.SelectedValue));
        }

        protected void btnEditBreak_Click(object sender, EventArgs e)
        {
            if (gvBreaks.SelectedIndex < 0)
            {
                return;
            }
            Break selectedBreak = SelectedBreak();
            OpenPopup("AddBreak.aspx?type=Edit&shiftId=" + HttpUtility.UrlEncode(hdnShiftID.Value) + "&breakId=" + selectedBreak.BreakID
                + "&breakName=" + HttpUtility.UrlEncode(selectedBreak.BreakName) + "&breaktype=" + selectedBreak.BreakTyp
                + "&duration=" + selectedBreak.BreakDuration + "&startTime=" + selectedBreak.BreakStart.ToString("HH:mm")
                + "&endTime=" + selectedBreak.BreakEnd.ToString("HH:mm")
                + "&company=" + HttpUtility.UrlEncode(lstCompany.SelectedValue) + "&servicecenter=" + HttpUtility.UrlEncode(lstServiceCenter.SelectedValue));
        }

        protected void btnDeleteBreak_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid selection is only a guard; the break to delete is the ID stored in
                // hdnBreakID when the row was selected.
                if (gvBreaks.SelectedIndex < 0)
                {
                    return;
                }
                ServiceOpen("BreakService");
                if (Authentication.CurrentSettings.MaintainExtendShift)
                {
                    proxyBreak.DeleteBreakFromeXtend(Authentication.CurrentUser.AccessToken, Convert.ToInt32(hdnBreakID.Value), lstCompany.SelectedValue, Authentication.CurrentUser.EmployeeNo);
                }
                else
                {
                    proxyBreak.DeleteBreak(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, Convert.ToInt32(hdnShiftID.Value), Convert.ToInt32(hdnBreakID.Value));
                }
                ServiceClose("BreakService");
                BindBreaks();
            }
            catch (Exception ex)
            {
                ServiceAbort("BreakService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }

        /// <summary>The shift of the selected row, read again from the service centre's shifts.</summary>
        private Shift SelectedShift()
        {
            ServiceOpen("ShiftService");
            // The shift source follows the same MaintainExtendShift choice as BindBreaks and
            // btnDeleteShift_Click.
            Shift[] shifts = Authentication.CurrentSettings.MaintainExtendShift
                ? proxyShift.GetShiftsFromExtend(Authentication.CurrentUser.AccessToken, lstServiceCenter.SelectedValue, Authentication.CurrentUser, lstCompany.SelectedValue)
                : proxyShift.GetShifts(Authentication.CurrentUser.AccessToken, lstServiceCenter.SelectedValue, Authentication.CurrentUser);
            ServiceClose("ShiftService");
            // IDs are compared as strings against the selected data key; First throws when the
            // shift is no longer returned.
            return shifts.First(shift => shift.ShiftID.ToString() == gvShift.SelectedDataKey.Value.ToString());
        }

        private Break SelectedBreak()
        {
            ServiceOpen("BreakService");
            Break[] breaks = Authentication.CurrentSettings.MaintainExtendShift
                ? proxyBreak.GetAllBreaksFromeXtend(Authentication.CurrentUser.AccessToken, Convert.ToInt32(hdnShiftID.Value), Authentication.CurrentUser, lstServiceCenter.SelectedValue, lstCompany.SelectedValue)
                : proxyBreak.GetAllBreaks(Authentication.CurrentUser.AccessToken, Convert.ToInt32(hdnShiftID.Value), Authentication.CurrentUser);
            ServiceClose("BreakService");
            // The break is matched to hdnBreakID as a string; First throws when it is missing.
            return breaks.First(item => item.BreakID.ToString() == hdnBreakID.Value);
        }
        #endregion

        #region Roles
        private void BindRoles()
        {
            ServiceOpen("SettingsService");
            // This always reloads roledetails, so role lists bound later in the same request see
            // the current roles.
            roledetails = proxySettings.GetRoleDetails(Authentication.CurrentUser, string.Empty).ToList();
            ServiceClose("SettingsService");
            gvManageRole.DataSource = roledetails;
            gvManageRole.DataBind();
        }

        protected void btnAddRole_Click(object sender, EventArgs e)
        {
            OpenPopup("AddRole.aspx?Type=AddRole");
        }

        protected void gvManageRole_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "EditRole")
            {
                // CommandArgument holds the row index for this grid's edit command.
                GridViewRow row = gvManageRole.Rows[Convert.ToInt32(e.CommandArgument)];
                // The description cell's text is HTML-decoded first, because the grid HTML-encodes
                // bound text, and then URL-encoded for the query string.
                OpenPopup("AddRole.aspx?Type=EditRole&RoleName=" + HttpUtility.UrlEncode(gvManageRole.DataKeys[row.RowIndex].Value.ToString())
                    + "&RoleDesc=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(row.Cells[2].Text)));
            }
        }

        /// <summary>Deletes the checked roles; a role that an employee still holds is kept.</summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> roles = new List<string>();
                ServiceOpen("EmployeeService");
                foreach (GridViewRow row in gvManageRole.Rows)
                {
                    string role = gvManageRole.DataKeys[row.RowIndex].Value.ToString();
                    if (((CheckBox)row.FindControl("chkRole")).Checked)
                    {
                        // A single checked role that an employee still holds stops the whole
                        // delete. For example, with A (unused) and B (assigned) both checked, the
                        // alert names B and A is not deleted either.
                        if (proxyEmployee.CheckRoleofEmployee(Authentication.CurrentUser.AccessToken, role, Authentication.CurrentUser.EmployeeNo) > 0)
                        {
                            // The employee service is closed before the early return, because the
                            // later close is skipped.
                            ServiceClose("EmployeeService");
                            ShowMessage(role + ": " + I18NResources.GetContMappByKey("_RoleAssignedMsg_"), I18NResources.GetContMappByKey("AlertHdr"));
                            return;
                        }
                        roles.Add(role);
                    }
                }
                ServiceClose("EmployeeService");
                // The settings service is called only when at least one role is checked; the grid
                // rebinds either way.
                if (roles.Count > 0)
                {
                    ServiceOpen("SettingsService");
                    proxySettings.DeleteRole(roles.ToArray());
                    ServiceClose("SettingsService");
                }
                BindRoles();
            }
            catch (Exception ex)
            {
                ServiceAbort("EmployeeService,SettingsService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }
        #endregion

        #region Ixberia distributors
        private void BindIxberia()
        {
            ServiceOpen("IxberiaService");
            gvIxberia.DataSource = proxyIxberia.GetAllIxberiaDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo);
            ServiceClose("IxberiaService");
            gvIxberia.DataBind();
        }

        protected void BtnSaveIxberia_Click(object sender, EventArgs e)
        {
            try
            {
                ServiceOpen("IxberiaService");
                // hdnEditDistributer holds the key of the distributor loaded for editing, or is
                // empty after BtnClear_Click. It goes to the service together with the form's
                // trimmed fields.
                proxyIxberia.SaveIxberiaDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, hdnEditDistributer.Value, txtixberiaDistributer.Text.Trim(),
                    txtixberiaDistributerpassword.Text.Trim(), txtixberiaCallbackurl.Text.Trim(), txtDistributerId.Text.Trim(), txtIxberiaCSSUrl.Text.Trim(), Authentication.CurrentUser.EmployeeNo);
                ServiceClose("IxberiaService");
                // After a save the form is cleared, so the next save starts with an empty edit
                // key.
                BtnClear_Click(null, null);
                BindIxberia();
            }
            catch (Exception ex)
            {
                ServiceAbort("IxberiaService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }

        protected void BtnClear_Click(object sender, EventArgs e)
        {
            hdnEditDistributer.Value = string.Empty;
            foreach (TextBox box in new[] { txtixberiaDistributer, txtixberiaDistributerpassword, txtixberiaCallbackurl, txtDistributerId, txtIxberiaCSSUrl })
            {
                box.Text = string.Empty;
            }
        }

        protected void gvIxberia_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                // CommandArgument is the row index; the row's data key is the distributor key that
                // both commands use.
                string distributerId = gvIxberia.DataKeys[Convert.ToInt32(e.CommandArgument)].Value.ToString();
                ServiceOpen("IxberiaService");
                if (e.CommandName == "EditDistributer")
                {
                    pribeVik.IxberiaSetup.DataContracts.IxberiaDetails details = proxyIxberia.GetIxberiaDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, distributerId);
                    hdnEditDistributer.Value = distributerId;
                    txtixberiaDistributer.Text = details.Distributer;
                    txtixberiaDistributerpassword.Text = details.DistributerPassword;
                    txtixberiaCallbackurl.Text = details.CallbackUrl;
                    txtDistributerId.Text = details.DistributerId;
                    txtIxberiaCSSUrl.Text = details.CSSUrl;
                }
                else if (e.CommandName == "DeleteDistributer")
                {
                    proxyIxberia.DeleteIxberiaDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, distributerId);
                }
                ServiceClose("IxberiaService");
                // The grid is rebound after either command, and after any other command name.
                BindIxberia();
            }
            catch (Exception ex)
            {
                ServiceAbort("IxberiaService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }
        #endregion

        #region Van warehouse authorisation
        protected void ddlAuthorizationView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Visibility(ddlAuthorizationView.SelectedIndex);
        }

        protected void btnAddAuthorization_Click(object sender, EventArgs e)
        {
            OpenPopup("AddAuthorization.aspx");
        }

        protected void btnSearchServiceEmployee_Click(object sender, EventArgs e)
        {
            // The trimmed search inputs are copied to hidden fields before BindPartissuedByTech
            // runs.
            hdnEmpId.Value = txtServiceEmployeeT.Text.Trim();
            hdnWarehouseId.Value = txtTWarehouse.Text.Trim();
            BindPartissuedByTech();
        }

        protected void btnTechnicianSearch_Click(object sender, EventArgs e)
        {
            // The same copy is made for the technician search before BindTechnician runs.
            hdnEmployeeId.Value = txtTechnician.Text.Trim();
            hdnWarehouseCode.Value = txtWarehouse.Text.Trim();
            BindTechnician();
        }

        protected void GvWarehouseAuthorization_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only the header row is changed, to set the column titles for the user's culture.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                ApplyGvWarehouseAuthorizationGridCultureSpecificNames(e);
            }
        }

        /// <summary>The checked warehouses of the technician shown are no longer authorised.</summary>
        protected void BtnDeletepartIssue_Click(object sender, EventArgs e)
        {
            // Every checked row in this grid belongs to the one technician shown, so the same
            // technician code is used for each row.
            RemoveAuthorizations(GvWarehouseAuthorization, row => CurrentTechinicianCode);
            // The search runs again after the removal to rebind the grid, including when nothing
            // was checked.
            btnSearchServiceEmployee_Click(null, null);
        }

        /// <summary>The checked technicians are no longer authorised on their warehouse.</summary>
        protected void BtnDeleteEmployee_Click(object sender, EventArgs e)
        {
            // In this grid each row has its own technician, read from the row's EmployeeNum data
            // key.
            RemoveAuthorizations(GvTechnicianAuthorization, row => GvTechnicianAuthorization.DataKeys[row.RowIndex].Values["EmployeeNum"].ToString());
            btnTechnicianSearch_Click(null, null);
        }

        private void RemoveAuthorizations(GridView grid, Func<GridViewRow, string> employeeOfRow)
        {
            try
            {
                // Each checked row becomes a record with PartIssueAllowed set to false for that
                // employee and warehouse; unchecked rows are not sent.
                VanWareHouseDetails[] removed = grid.Rows.Cast<GridViewRow>().Where(row => ((CheckBox)row.FindControl("chkDelete")).Checked)
                    .Select(row => new VanWareHouseDetails { EmployeeNum = employeeOfRow(row), WareHouseCode = grid.DataKeys[row.RowIndex].Values["WareHouseCode"].ToString(), PartIssueAllowed = false })
                    .ToArray();
                // With nothing checked, an alert taken from hidden fields is shown and no service
                // is called.
                if (removed.Length == 0)
                {
                    ShowMessage(hdnMsgWarehouseDeleteEmpty.Value, hdnalert.Value);
                    return;
                }
                ServiceOpen("PartService");
                proxyPartService.SetVanWareHouseDetails(Authentication.CurrentUser.AccessToken, removed, lstCompany.SelectedValue, Authentication.CurrentUser.EmployeeNo);
                ServiceClose("PartService");
            }
            catch (Exception ex)
            {
                ServiceAbort("PartService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }
        #endregion

        #region Service centres
        private void BindServiceCenterList()
        {
            ServiceOpen("SettingsService");
            // The false argument is passed through to GetActiveServiceCenter together with the
            // user's ERP data language.
            GvServiceCenter.DataSource = proxySettings.GetActiveServiceCenter(lstCompany.SelectedValue, false, Authentication.CurrentUser.ERPDataLang);
            ServiceClose("SettingsService");
            GvServiceCenter.DataBind();
        }

        /// <summary>Saves which service centres of the company are active (unchecked ones are made inactive).</summary>
        protected void BtnSaveServiceCenter_Click(object sender, EventArgs e)
        {
            try
            {
                // Every row is sent, not only changed ones, and each row's check box becomes its
                // Isactive value.
                ServiceCenter[] serviceCenterList = GvServiceCenter.Rows.Cast<GridViewRow>().Select(row => new ServiceCenter
                {
                    ServiceCenterCode = GvServiceCenter.DataKeys[row.RowIndex].Values["ServiceCenterCode"].ToString(),
                    ServiceCenterName = GvServiceCenter.DataKeys[row.RowIndex].Values["ServiceCenterName"].ToString(),
                    Isactive = ((CheckBox)row.FindControl("chkActive")).Checked
                }).ToArray();
                ServiceOpen("SettingsService");
                proxySettings.SetInactiveServiceCenter(serviceCenterList);
                ServiceClose("SettingsService");
                BindServiceCenterList();
                ShowMessage(I18NResources.GetContMappByKey("_SavedSuccessfully_"), I18NResources.GetContMappByKey("SuccessHdr"));
            }
            catch (Exception ex)
            {
                ServiceAbort("SettingsService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }
        #endregion

        #region Travel set-up
        /// <summary>Saves the travel set-up shown (hours and miles, their task and cost component, units).</summary>
        protected void btnTravelSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The current travel details object is changed in place, so fields without a
                // control here keep their loaded values.
                TravelDetails details = travelDetails;
                details.IsTravelinHours = chTravelHours.Checked;
                details.IsTravelinMiles = chkTravelMiles.Checked;
                // Travel counts as on when hours, miles or both are chosen; clearing both turns it
                // off.
                details.IsTravel = details.IsTravelinHours || details.IsTravelinMiles;
                details.TravelTaskCode = txtTravelCode.Value.Trim();
                details.IsHoursWOS = rbWOSpnl1.Checked;
                details.IsHoursMOS = rbMWOpnl1.Checked;
                details.CostCompCode = txtCostcomp.Value.Trim();
                details.IsMilesWOS = rbWOSpnl2.Checked;
                details.IsMilesMOS = rbMWOpnl2.Checked;
                // Kilometres are stored as "km" and anything else as "mi"; the weather unit is
                // "ce" when Celsius is chosen, otherwise "F".
                details.DistanceUnit = rbKm.Checked ? "km" : "mi";
                details.IsDefaultEquipmentAddress = rbEquipment.Checked;
                details.defaultWeatherUnit = rbCelsius.Checked ? "ce" : "F";
                ServiceOpen("SettingsService");
                // The hours and miles MOS flags are also passed as separate arguments next to the
                // details object.
                proxySettings.SaveTravelDetails(lstCompany.SelectedValue, lstServiceCenter.SelectedValue, details.IsHoursMOS, details.IsMilesMOS, details);
                ServiceClose("SettingsService");
                // The service-centre travel field is cleared before SetTravelData, so it no longer
                // holds the values read before the save.
                travelDetailsOfServiceCenter = null;
                SetTravelData();
                DisplayControlforTravel();
                ShowMessage(I18NResources.GetContMappByKey("_SavedSuccessfully_"), I18NResources.GetContMappByKey("SuccessHdr"));
            }
            catch (Exception ex)
            {
                ServiceAbort("SettingsService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }
        #endregion

        #region Directory (LDAP / Azure AD) set-up
        /// <summary>Shows the sign-in type and the directory settings the application runs with.</summary>
        private void BindAuthenticationSetup()
        {
            BindAuthenticationType();
            // The directory details are loaded first, because every field below reads the static
            // ADUserDetails that this call fills.
            CommonFunctions.LoadADDetails(null);
            // The stored sign-in type is selected only when it matches one of the list's values;
            // otherwise the list keeps its default.
            if (rblAuthenticationType.Items.FindByValue(pribeVik.Settings.Settings.ADUserDetails.ADCheck) != null)
            {
                rblAuthenticationType.SelectedValue = pribeVik.Settings.Settings.ADUserDetails.ADCheck;
            }
            txtLDAP.Text = pribeVik.Settings.Settings.ADUserDetails.LDAPPath;
            txtUserName.Text = pribeVik.Settings.Settings.ADUserDetails.ADUser;
            txtADRoot.Text = pribeVik.Settings.Settings.ADUserDetails.ADRoot;
            txtADFilter.Text = pribeVik.Settings.Settings.ADUserDetails.ADFilter;
            txtAzureServiceNane.Text = pribeVik.Settings.Settings.ADUserDetails.AzServiceName;
            txtAzureTenantName.Text = pribeVik.Settings.Settings.ADUserDetails.AzTenantName;
            txtAzureTenantId.Text = pribeVik.Settings.Settings.ADUserDetails.AzTenantId;
            txtAzureApplicationName.Text = pribeVik.Settings.Settings.ADUserDetails.AzAppName;
            txtAzureDomain.Text = pribeVik.Settings.Settings.ADUserDetails.AzDomain;
            txtAzureClientId.Text = pribeVik.Settings.Settings.ADUserDetails.AzClientId;
            txtInstanceUrl.Text = pribeVik.Settings.Settings.ADUserDetails.AzInstanceUrl;
            txtClientSecretId.Text = pribeVik.Settings.Settings.ADUserDetails.AzClientSecretId;
            txtRedirectWebUri.Text = pribeVik.Settings.Settings.ADUserDetails.AzRedirectUriWeb;
            txtRedirectiOSUri.Text = pribeVik.Settings.Settings.ADUserDetails.AzRedirectUriiOS;
            txtMSALCOnfigurationAndroid.Text = pribeVik.Settings.Settings.ADUserDetails.AzMSALConfigAndroid;
        }
        #endregion

        #region Application configuration and segment-complete notifications
        private void BindApplicationConfiguration()
        {
            ServiceOpen("SettingsService");
            // Rows are grouped by MasterKey and the last value is kept, so duplicate keys do not
            // make ToDictionary throw. For example, "ShowStopButton" stored as "false" and then
            // "true" gives "true".
            Dictionary<string, string> configuration = proxySettings.GetApplicationConfiguration(string.Empty).GroupBy(config => config.MasterKey).ToDictionary(group => group.Key, group => group.Last().MasterValue);
            ServiceClose("SettingsService");
            // The date formats are bound before the SelectValue calls below, so the stored format
            // can be found in the list.
            bindDateFormat();
            foreach (KeyValuePair<string, CheckBox> item in ConfigurationCheckBoxes)
            {
                // A box is checked only when its key exists and its value is "true" in any case; a
                // missing key leaves it unchecked.
                item.Value.Checked = configuration.ContainsKey(item.Key) && string.Equals(configuration[item.Key], "true", StringComparison.OrdinalIgnoreCase);
            }
            // Automatic work progress is stored as "1"; any other value or a missing key selects
            // manual.
            rbdAuto.Checked = configuration.ContainsKey("IsAutoWorkProgress") && configuration["IsAutoWorkProgress"] == "1";
            rbdManula.Checked = !rbdAuto.Checked;
            rbeSchedulerAsssignment.Text = I18NResources.GetContMappByKey("_ePriroRiaAsssignment_");
            rbeSchedulerAsssignment.Checked = configuration.ContainsKey("eSchedulerAssignment") && string.Equals(configuration["eSchedulerAssignment"], "true", StringComparison.OrdinalIgnoreCase);
            rbERPAssignment.Checked = !rbeSchedulerAsssignment.Checked;
            // The handler runs so that controls depending on the assignment choice match the value
            // just loaded.
            rbERPAssignment_CheckedChanged(null, null);
            txtbreakcode.Value = configuration.ContainsKey("BreakTaskCode") ? configuration["BreakTaskCode"] : string.Empty;
            SelectValue(ddl_timeFormat, configuration.ContainsKey("DisplayDateTimeFromat") ? configuration["DisplayDateTimeFromat"] : string.Empty);
            SelectValue(ddlDateFormat, configuration.ContainsKey("DateFormat") ? configuration["DateFormat"] : string.Empty);
            txtImgScalingFactor.Value = configuration.ContainsKey("ImgScalingFactor") ? configuration["ImgScalingFactor"] : string.Empty;
            txtMinResolution.Value = configuration.ContainsKey("MinResolutionEdge") ? configuration["MinResolutionEdge"] : string.Empty;
        }

        /// <summary>Saves the application configuration shown and has the services load it again.</summary>
        protected void btnSaveWorkProgress_Click(object sender, EventArgs e)
        {
            // Check boxes are saved as "True" or "False", which the case-insensitive read above
            // accepts.
            Dictionary<string, string> configurations = ConfigurationCheckBoxes.ToDictionary(item => item.Key, item => item.Value.Checked ? "True" : "False");
            // Add throws on a duplicate key, so the keys added here must not also appear in
            // ConfigurationCheckBoxes.
            configurations.Add("IsAutoWorkProgress", rbdAuto.Checked ? "1" : "0");
            configurations.Add("eSchedulerAssignment", rbeSchedulerAsssignment.Checked ? "True" : "False");
            configurations.Add("BreakTaskCode", txtbreakcode.Value.Trim());
            configurations.Add("DisplayDateTimeFromat", ddl_timeFormat.SelectedValue);
            configurations.Add("DateFormat", ddlDateFormat.SelectedValue);
            configurations.Add("ImgScalingFactor", txtImgScalingFactor.Value.Trim());
            configurations.Add("MinResolutionEdge", txtMinResolution.Value.Trim());
            SaveConfiguration(configurations);
        }

        /// <summary>Saves what is required or warned about when a segment is completed.</summary>
        protected void btnSaveSOCompleteSetup_Click(object sender, EventArgs e)
        {
            // Each text, reading, picture and report setting is saved as its drop-down value; the
            // ERP-images flag as "True" or "False" from bool.ToString.
            SaveConfiguration(new Dictionary<string, string>
            {
                { "SegCom_ComplainText", ddlComplaintText.SelectedValue }, { "SegCom_CauseText", ddlCauseText.SelectedValue },
                { "SegCom_CorrectionText", ddlCorrectionText.SelectedValue }, { "SegCom_CoverageText", ddlCoverageText.SelectedValue },
                { "SegCom_GeneralText", ddlGeneralText.SelectedValue }, { "SegCom_MeterReading", ddlMeterReadiing.SelectedValue },
                { "SegCom_Pictures", ddlPictures.SelectedValue }, { "SegCom_SignOffReport", ddlSignOffReport.SelectedValue },
                { "SegCom_IncludeERPImages", chkIncludeERPImages.Checked.ToString() }, { "SegCom_ImgsCount", txtImagesCount.Value.Trim() }
            });
            // The notification tab is rebound after the save, including when the save fails and
            // only an error alert is shown.
            BindSOCompleteNotificationSetup();
        }

        private void SaveConfiguration(Dictionary<string, string> configurations)
        {
            try
            {
                ServiceOpen("SettingsService");
                proxySettings.SaveConfigurationSetup(configurations);
                ServiceClose("SettingsService");
                // The refresh runs only after a successful save, because an exception skips
                // straight to the catch.
                btnRefreshSettings_Click(null, null);
                ShowMessage(I18NResources.GetContMappByKey("_SavedSuccessfully_"), I18NResources.GetContMappByKey("SuccessHdr"));
            }
            catch (Exception ex)
            {
                ServiceAbort("SettingsService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }

        private static void SelectValue(DropDownList list, string value)
        {
            // A value not in the list, including an empty one for a missing key, leaves the
            // current selection.
            if (list.Items.FindByValue(value) != null)
            {
                list.SelectedValue = value;
            }
        }
        #endregion

        #region Key vault set-up
        private void BindAzureKVSetup()
        {
            ServiceOpen("SettingsService");
            DataContracts.Settings.KeyVaultInfo keyVault = proxySettings.GetAzureKVSetup(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo);
            ServiceClose("SettingsService");
            // With no stored key vault set-up, the fields keep their current values.
            if (keyVault != null)
            {
                chkEnableAzureKV.Checked = keyVault.EnableKeyVault;
                txtURL.Text = keyVault.KeyVaultURL;
                txtClientID.Text = keyVault.ClientID;
                txtTenantID.Text = keyVault.TenantID;
                txtClientSecret.Text = keyVault.ClientSecret;
            }
        }

        protected void btnAzureKVSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The page validators must pass before anything is saved; otherwise the handler
                // returns and the validators show their messages.
                if (!Page.IsValid)
                {
                    return;
                }
                ServiceOpen("SettingsService");
                // Values are trimmed; the client ID, secret and tenant ID go in that order, which
                // differs from the order of the fields on screen.
                proxySettings.SaveAzureKVSetup(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, chkEnableAzureKV.Checked, txtURL.Text.Trim(),
                    txtClientID.Text.Trim(), txtClientSecret.Text.Trim(), txtTenantID.Text.Trim(), Authentication.CurrentUser.EmployeeNo);
                ServiceClose("SettingsService");
                // The form is bound again from the service, so it shows what was stored and not
                // only what was typed.
                BindAzureKVSetup();
                ShowMessage(I18NResources.GetContMappByKey("_SavedSuccessfully_"), I18NResources.GetContMappByKey("SuccessHdr"));
            }
            catch (Exception ex)
            {
                ServiceAbort("SettingsService");
                ShowMessage(ex.Message, I18NResources.GetContMappByKey("ErrorHdr"));
            }
        }
        #endregion

        /// <summary>Opens a popup page of this page; when it reloads this page, the same tab is shown.</summary>
        private void OpenPopup(string url)
        {
            // The tab index is stored as a string; Page_Load converts it back and clears it when
            // the page loads without a postback.
            Session["TAB"] = tabAdmin.ActiveTabIndex.ToString();
            // The URL is escaped for a single-quoted JavaScript string, so quotes in company or
            // shift names cannot end the string early.
            ScriptManager.RegisterStartupScript(this, GetType(), "OpenPopup", "showDialog('" + HttpUtility.JavaScriptStringEncode(url) + "');", true);
        }

        private void ShowMessage(string message, string header)
        {
            // Scripts are registered under one fixed key, so ASP.NET keeps only the first message
            // registered in a request and drops any later call.
            ScriptManager.RegisterStartupScript(this, GetType(), "AdminMessage", "jAlert('" + HttpUtility.JavaScriptStringEncode(message) + "','" + HttpUtility.JavaScriptStringEncode(header) + "');", true);
        }
    }
}

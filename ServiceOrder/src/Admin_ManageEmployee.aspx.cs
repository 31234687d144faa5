/*
 * Methods of the employee administration page that fill four grids: employees already imported,
 * employees still to import, shifts, and van warehouse authorizations. Both employee binders
 * follow one pattern. When no list is cached in session, they call the employee service, sort the
 * result with the page's SortingColumnName and dir, cache the unfiltered result in session and
 * bind it. Later calls filter or re-sort that cached list in memory. Each service call sits
 * between ServiceOpen and ServiceClose, and the employee and shift binders call ServiceAbort and
 * rethrow on failure.
 */
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings.DataContracts;
using pribeVik.UserAuthentication;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    public partial class Admin_ManageEmployee : ParentPage
    {
        #region Methods
        /// <summary>
        /// Binds the imported-employee grid and its pager label. The argument only decides whether
        /// ManageEmployeeSearchText is refreshed from the lower-cased search box. The text actually
        /// used from then on is always that property. The branches are tried in order: fetch from
        /// the service when no cache exists, reuse a stored search result, filter the cache, or
        /// rebind the cache unchanged, for example after a page or sort change.
        /// </summary>
        private void BindManageEmployeeGrid(string searchText)
        {
            try
            {
                int recordcount = 0;
                if (string.IsNullOrEmpty(searchText))
                {
                    ManageEmployeeSearchText = txtManageSearch.Text.ToLower();
                }

                searchText = ManageEmployeeSearchText;
                // The service is contacted only while Session["ImportedEmployee"] is empty. Once
                // it is filled, every later branch works on session data until it is cleared.
                if (Session["ImportedEmployee"] == null)
                {
                    Employee[] emp;
                    string strTypeFilter = "";
                    // "SELECT" stands for no status filter, so an empty type filter is sent to the
                    // service in that case.
                    if (ddlActiveEmpFilter.SelectedItem.Value != "SELECT")
                    {
                        strTypeFilter = ddlActiveEmpFilter.SelectedItem.Value;
                    }
                    ServiceOpen("EmployeeService");
                    emp = proxyEmployee.GetImportedEmployees(Authentication.CurrentUser.AccessToken, lstCompany.SelectedValue, lstServiceCenter.SelectedValue, searchText, Authentication.CurrentUser.EmployeeNo, strTypeFilter, Authentication.CurrentUser.ERPDataLang);
                    ServiceClose("EmployeeService");

                    if (emp != null && emp.Length > 0)
                    {
                        // The string overload of OrderBy builds the ordering from the column name
                        // and direction text, so SortingColumnName must name a property of
                        // Employee.
                        gvManageEmployee.DataSource = (emp.ToList()).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                        // Only an unfiltered result is cached as the full list. Caching a searched
                        // subset would make later in-memory searches miss employees.
                        if (string.IsNullOrEmpty(searchText))
                        {
                            Session["ImportedEmployee"] = (emp.ToList()).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                            // Each status filter also gets its own session copy of the first full
                            // list fetched under it. These keys are written only while they are
                            // null, so later fetches do not replace them.
                            // Session["ImportedEmployee"] itself is shared by all filters.
                            if (ddlActiveEmpFilter.SelectedItem.Value == "EST")
                            {
                                if (Session["ActiveESTEMP"] == null)
                                {
                                    Session["ActiveESTEMP"] = Session["ImportedEmployee"];
                                }
                            }
                            else if (ddlActiveEmpFilter.SelectedItem.Value == "ERP")
                            {
                                if (Session["ActiveERPEMP"] == null)
                                {
                                    Session["ActiveERPEMP"] = Session["ImportedEmployee"];
                                }
                            }
                            else if (ddlActiveEmpFilter.SelectedItem.Value == "BOTH")
                            {
                                if (Session["ActiveBothEMP"] == null)
                                {
                                    Session["ActiveBothEMP"] = Session["ImportedEmployee"];
                                }
                            }
                            else if (ddlActiveEmpFilter.SelectedItem.Value == "SELECT")
                            {
                                if (Session["SelectAllMngEmp"] == null)
                                {
                                    Session["SelectAllMngEmp"] = Session["ImportedEmployee"];
                                }
                            }
                        }
                        gvManageEmployee.DataBind();
                        // Clearing the selection keeps a row chosen before the rebind from
                        // pointing at a different employee.
                        gvManageEmployee.SelectedIndex = -1;
                        btnResetPassword.Enabled = true;
                        btnEditEmployee.Enabled = true;
                        btnResetPassword.CssClass = enablebuttonCSS;
                        btnEditEmployee.CssClass = enablebuttonCSS;
                        recordcount = (emp.ToList()).Count();
                    }
                    else
                    {
                        // An empty or null service result clears the grid and every cached list,
                        // including all per-filter copies. It also disables the edit and
                        // reset-password buttons, which need a row to act on.
                        gvManageEmployee.DataSource = null;
                        gvManageEmployee.DataBind();
                        Session["ImportedEmployee"] = null;
                        Session["ActiveESTEMP"] = null;
                        Session["ActiveERPEMP"] = null;
                        Session["ActiveBothEMP"] = null;
                        Session["SelectAllMngEmp"] = null;
                        btnResetPassword.Enabled = false;
                        btnEditEmployee.Enabled = false;
                        btnResetPassword.CssClass = disbalebuttonCSS;
                        btnEditEmployee.CssClass = disbalebuttonCSS;
                    }
                }
                else if (SearchEmployee && Session["ImportedSearch"] != null)
                {
                    gvManageEmployee.DataSource = ((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["ImportedSearch"]).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                    gvManageEmployee.DataBind();
                    recordcount = (((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["ImportedSearch"]).ToList()).Count();
                }
                else if (!string.IsNullOrEmpty(searchText) && Session["ImportedEmployee"] != null)
                {
                    IEnumerable<pribeVik.OrganisationManager.DataContracts.Employee> searchemp = null;
                    // Case-insensitive substring match on name or number. Only the number
                    // comparison trims the search text, so "ab " still matches number "XAB1" but
                    // requires a name containing "AB ".
                    searchemp = ((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["ImportedEmployee"]).Where(x => x.EmployeeName.ToUpper().Contains(searchText.ToUpper()) || x.EmployeeNo.ToUpper().Contains(searchText.ToUpper().Trim()));
                    gvManageEmployee.DataSource = (searchemp.ToList()).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                    gvManageEmployee.DataBind();
                    recordcount = (searchemp.ToList()).Count();
                }
                else
                {
                    // Reached with a cached list and no search text: the full cache is re-sorted
                    // and rebound, for example to apply a new sort direction.
                    gvManageEmployee.DataSource = ((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["ImportedEmployee"]).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                    gvManageEmployee.DataBind();
                    recordcount = (((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["ImportedEmployee"]).ToList()).Count();
                }
                if (gvManageEmployee != null)
                {
                    int rowscount = 0;
                    int pageSize = gvManageEmployee.PageSize;
                    int pageIndex = gvManageEmployee.PageIndex;
                    rowscount = gvManageEmployee.Rows.Count;
                    // Counts rows shown up to the end of the current page. With PageSize 10,
                    // PageIndex 2 and 4 rows on the page, the label reads 24 out of recordcount.
                    int actualvalue = pageIndex * pageSize + rowscount;
                    // The resource text holds {1} and {2} placeholders, filled with the rows shown
                    // so far and the total count.
                    lblManageEmpRecords.Text = I18NResources.GetContMappByKey("_ManageEmpPagerMsg_").Replace("{1}", actualvalue.ToString()).Replace("{2}", recordcount.ToString());
                }
                else
                {
                    lblManageEmpRecords.Text = I18NResources.GetContMappByKey("_ManageEmpPagerMsg_").Replace("{1}", "0").Replace("{2}", "0");
                }
            }
            catch
            {
                // Both services named here are aborted so a failed call leaves no channel open.
                // The bare throw keeps the original stack trace for the caller.
                ServiceAbort("SettingsService,EmployeeService");
                throw;
            }
        }

        /// <summary>
        /// Binds the grid of employees not yet imported, together with its pager label. It mirrors
        /// the imported-employee binder with three differences. The service is called only when
        /// nothing is cached and the search text is empty. A filtered result is saved as
        /// Session["NonImportedSearch"]. A missing cache falls back to an empty list instead of a
        /// cast of null.
        /// </summary>
        private void BindEmployeesToImport(string searchtext)
        {
            try
            {
                int recordcount = 0;
                if (Session["NonImportedEmployee"] == null && string.IsNullOrEmpty(searchtext))
                {
                    Employee[] emp;
                    string strTypeFilter = "";
                    // As above, "SELECT" means no filter, so the service receives an empty status
                    // string.
                    if (ddlImpEmpStatusFilter.SelectedItem.Value != "SELECT")
                    {
                        strTypeFilter = ddlImpEmpStatusFilter.SelectedItem.Value;
                    }
                    ServiceOpen("EmployeeService");
                    emp = proxyEmployee.GetNonImportedEmployees(Authentication.CurrentUser.AccessToken, lstCompany.SelectedValue, lstServiceCenter.SelectedValue, searchtext, Authentication.CurrentUser.EmployeeNo, strTypeFilter, Authentication.CurrentUser.ERPDataLang);
                    ServiceClose("EmployeeService");
                    if (emp != null && emp.Length > 0)
                    {
                        gvImportEmployees.DataSource = (emp.ToList()).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                        if (string.IsNullOrEmpty(searchtext))
                        {
                            // Caches the sorted full list. Filter values ERP, INACTIVE and SELECT
                            // each keep their first list under a separate key, which is written
                            // only while it is null.
                            Session["NonImportedEmployee"] = (emp.ToList()).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                            if (ddlImpEmpStatusFilter.SelectedItem.Value == "ERP")
                            {
                                if (Session["ActImpEmp"] == null)
                                {
                                    Session["ActImpEmp"] = Session["NonImportedEmployee"];
                                }
                            }
                            else if (ddlImpEmpStatusFilter.SelectedItem.Value == "INACTIVE")
                            {
                                if (Session["InActImpEmp"] == null)
                                {
                                    Session["InActImpEmp"] = Session["NonImportedEmployee"];
                                }
                            }
                            else if (ddlImpEmpStatusFilter.SelectedItem.Value == "SELECT")
                            {
                                if (Session["SelectAllImpEmp"] == null)
                                {
                                    Session["SelectAllImpEmp"] = Session["NonImportedEmployee"];
                                }
                            }
                        }
                        gvImportEmployees.DataBind();
                        gvImportEmployees.SelectedIndex = -1;
                        // Import is enabled only when at least one candidate row exists.
                        btnImport.Enabled = true;
                        btnImport.CssClass = enablebuttonCSS;
                        recordcount = (emp.ToList()).Count();
                    }
                    else
                    {
                        // Unlike the imported grid, an empty result here leaves all session caches
                        // untouched; only the grid and the import button are reset.
                        gvImportEmployees.DataSource = null;
                        gvImportEmployees.DataBind();
                        btnImport.Enabled = false;
                        btnImport.CssClass = disbalebuttonCSS;
                        recordcount = 0;
                    }
                }
                else if (SearchEmployee && Session["NonImportedSearch"] != null)
                {
                    gvImportEmployees.DataSource = ((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["NonImportedSearch"]).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                    gvImportEmployees.DataBind();
                    recordcount = (((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["NonImportedSearch"]).ToList()).Count();
                }
                else if (!string.IsNullOrEmpty(searchtext) && Session["NonImportedEmployee"] != null)
                {
                    IEnumerable<pribeVik.OrganisationManager.DataContracts.Employee> searchemp = null;
                    // Uses the same name-or-number match as the imported grid. The sorted result
                    // is also stored in NonImportedSearch, so the SearchEmployee branch can rebind
                    // it later without filtering again.
                    searchemp = ((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["NonImportedEmployee"]).Where(x => x.EmployeeName.ToUpper().Contains(searchtext.ToUpper()) || x.EmployeeNo.ToUpper().Contains(searchtext.ToUpper().Trim()));
                    gvImportEmployees.DataSource = (searchemp.ToList()).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                    Session["NonImportedSearch"] = (searchemp.ToList()).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                    gvImportEmployees.DataBind();
                    recordcount = (searchemp.ToList()).Count();
                }
                else
                {
                    // The null-coalescing fallback covers search text arriving before any list is
                    // cached. With no cache and text "ab", no earlier branch applies, so the grid
                    // binds an empty list and the count is 0.
                    gvImportEmployees.DataSource = ((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["NonImportedEmployee"] ?? new List<pribeVik.OrganisationManager.DataContracts.Employee>()).OrderBy(SortingColumnName + " " + dir.ToString()).ToList();
                    gvImportEmployees.DataBind();
                    recordcount = (((List<pribeVik.OrganisationManager.DataContracts.Employee>)Session["NonImportedEmployee"] ?? new List<pribeVik.OrganisationManager.DataContracts.Employee>()).ToList()).Count();
                }
                if (gvImportEmployees != null)
                {
                    int rowscount = 0;
                    int pageSize = gvImportEmployees.PageSize;
                    int pageIndex = gvImportEmployees.PageIndex;
                    rowscount = gvImportEmployees.Rows.Count;
                    // Same pager arithmetic as the imported grid, using the import grid's page
                    // size, index and visible rows.
                    int actualvalue = pageIndex * pageSize + rowscount;
                    lblImpEmpPager.Text = I18NResources.GetContMappByKey("_ManageEmpPagerMsg_").Replace("{1}", actualvalue.ToString()).Replace("{2}", recordcount.ToString());
                }
                else
                {
                    lblImpEmpPager.Text = I18NResources.GetContMappByKey("_ManageEmpPagerMsg_").Replace("{1}", "0").Replace("{2}", "0");
                }
            }
            catch
            {
                ServiceAbort("EmployeeService");
                throw;
            }
        }

        /// <summary>
        /// Loads the shifts for the selected service center and resets the breaks area. When the
        /// MaintainExtendShift setting is on, shifts come from GetShiftsFromExtend, which also
        /// takes the selected company. Otherwise they come from GetShifts.
        /// </summary>
        private void BindShifts()
        {
            try
            {
                ServiceOpen("ShiftService");
                pribeVik.OrganisationManager.DataContracts.Shift[] shift = null;
                if (Authentication.CurrentSettings.MaintainExtendShift)
                {
                    shift = proxyShift.GetShiftsFromExtend(Authentication.CurrentUser.AccessToken, lstServiceCenter.SelectedValue, Authentication.CurrentUser, lstCompany.SelectedValue);
                }
                else
                {
                    shift = proxyShift.GetShifts(Authentication.CurrentUser.AccessToken, lstServiceCenter.SelectedValue, Authentication.CurrentUser);
                }
                ServiceClose("ShiftService");
                // Any non-null array, even an empty one, shows the break buttons panel and enables
                // shift edit and delete. Only a null result disables them.
                if (shift != null)
                {
                    gvShift.DataSource = shift.ToList();
                    gvShift.DataBind();
                    gvShift.SelectedIndex = -1;
                    breakbuttons.Visible = true;
                    btnEditShift.Enabled = true;
                    btnEditShift.CssClass = enablebuttonCSS;
                    btnDeleteShift.Enabled = true;
                    btnDeleteShift.CssClass = enablebuttonCSS;
                }
                else
                {
                    gvShift.DataSource = null;
                    gvShift.DataBind();
                    breakbuttons.Visible = false;
                    btnEditShift.Enabled = false;
                    btnEditShift.CssClass = disbalebuttonCSS;
                    btnDeleteShift.Enabled = false;
                    btnDeleteShift.CssClass = disbalebuttonCSS;
                }
                // Breaks are emptied and every break button disabled on each rebind, consistent
                // with the shift selection being reset to -1 above.
                gvBreaks.DataSource = null;
                gvBreaks.DataBind();

                btnAddBreak.Enabled = false;
                btnAddBreak.CssClass = disbalebuttonCSS;
                btnEditBreak.Enabled = false;
                btnEditBreak.CssClass = disbalebuttonCSS;
                btnDeleteBreak.Enabled = false;
                btnDeleteBreak.CssClass = disbalebuttonCSS;
            }
            catch (Exception)
            {
                // Aborts the shift channel before rethrowing, so a failed call does not leave it
                // open.
                ServiceAbort("ShiftService");
                throw;
            }
        }

        /// <summary>
        /// Loads the van warehouse details for one technician and warehouse into the authorization
        /// grid. The technician is taken from the search box's hidden id when text is present.
        /// Otherwise it defaults to the signed-in user.
        /// </summary>
        private void BindPartissuedByTech()
        {
            try
            {
                CompanyParameters param = new CompanyParameters();
                VanWareHouseDetails[] warehousedetails = null;
                string empid = string.Empty;
                // With an empty technician box, the current user's number is written into
                // hdnEmpId. This makes CurrentTechinicianCode below hold the same id that is sent
                // to the service.
                if (txtServiceEmployeeT.Text != string.Empty)
                {
                    empid = hdnEmpId.Value;
                }
                else
                {
                    empid = Authentication.CurrentUser.EmployeeNo;
                    hdnEmpId.Value = empid;
                }
                // Stores the chosen technician's display text and code in page properties for use
                // by other handlers.
                CurrentTechinician = txtServiceEmployeeT.Text;
                CurrentTechinicianCode = hdnEmpId.Value;


                string warehouseid = string.Empty;
                // An empty hidden warehouse id leaves warehouseid as an empty string, which is
                // passed on to GetVanWareHouseDetailsFilter.
                if (hdnWarehouseId.Value != string.Empty)
                {
                    warehouseid = hdnWarehouseId.Value;
                }
                ServiceOpen("PartService");
                warehousedetails = proxyPartService.GetVanWareHouseDetailsFilter(Authentication.CurrentUser.AccessToken, lstCompany.SelectedValue, empid, warehouseid, Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);

                ServiceClose("PartService");
                if (warehousedetails != null && warehousedetails.Length > 0)
                {
                    GvWarehouseAuthorization.DataSource = warehousedetails;
                    // The details are kept in session only when rows exist. An empty result binds
                    // the grid and hides the delete button, but leaves any earlier
                    // Session["VanWareHouseDetails"] in place.
                    Session["VanWareHouseDetails"] = warehousedetails;
                    GvWarehouseAuthorization.DataBind();
                    BtnDeletepartIssue.Visible = true;
                }
                else
                {
                    GvWarehouseAuthorization.DataSource = warehousedetails;
                    GvWarehouseAuthorization.DataBind();
                    BtnDeletepartIssue.Visible = false;
                }
            }

            catch (Exception)
            {
                // The handler only rethrows. No service is aborted here, unlike the other binders.
                throw;
            }
        }
        #endregion
    }
}

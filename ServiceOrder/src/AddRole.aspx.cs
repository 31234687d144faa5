/*
 * Code-behind for a page that creates a new role or edits an existing one, with the mode taken
 * from the Type query-string value: "addrole" in any letter case means add, and any other value
 * means edit. In edit mode the RoleName and RoleDesc values supply the role. On the first request,
 * PreRender calls BindAccessRights, which fetches per-menu AccessRights from the employee service,
 * stores them in Session["Menu"] and binds them to gvFeatureAccess. RowDataBound then enables or
 * disables each row's View, New, Edit, Delete and Authorize checkboxes by menu code. On every
 * request PreRender swaps header rows for one spanning caption row, and it disables the grid for
 * the ADMINISTRATOR and NON SERVICE EMPLOYEE roles. The save handler validates the name, checks
 * for duplicates in add mode, rebuilds an AccessRights array from the posted rows and saves it,
 * while ServiceOpen and ServiceClose manage the two WCF clients around each call.
 */
#region Class Declaration
#region Nameapces
using System;
using ServiceOrder.SettingsService;
using pribeVik.OrganisationManager.DataContracts;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.UserAuthentication;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ServiceOrder.EmployeeService;
#endregion

namespace ServiceOrder
{
    public partial class AddRole : System.Web.UI.Page
    {
        #region Attributes
        /// <summary>
        /// Holds the role name. In edit mode BindAccessRights reads it from the query string, and
        /// on save btnSave replaces it with the trimmed text of txtRoleName. Page fields start
        /// fresh on every request, so nothing set in them survives a postback; values that must
        /// last go through Session, the query string or the posted controls.
        /// </summary>
        string RoleName = string.Empty;
        string RoleDescription = string.Empty;
        DateTime CreatedDate = DateTime.Now;
        DateTime ModifiedDate = DateTime.Now;
        StringBuilder sbFeaturesName = new StringBuilder();
        string strFeaturesName = string.Empty;
        /// <summary>
        /// Description from the RoleDesc query-string value, copied into txtRoleDescription on the
        /// edit path of BindAccessRights.
        /// </summary>
        string RoleDesc = string.Empty;
        /// <summary>
        /// Localized word for an added or a modified role, chosen in btnSave and substituted for
        /// the &lt;%ROLE_WORD%&gt; marker in the success message.
        /// </summary>
        string Rolewords = string.Empty;

        /// <summary>
        /// Clients that ServiceOpen creates anew on each call and ServiceClose closes. They are
        /// null until the first ServiceOpen for their name in the current request.
        /// </summary>
        SettingsService.SettingsClient proxySettings;
        EmployeeService.EmployeeClient proxyEmployee;
        /// <summary>
        /// Filled in add mode by the duplicate-name lookup in btnSave; a non-empty list stops the
        /// save before any rights are sent.
        /// </summary>
        List<RoleDetails> roledetails;
        /// <summary>
        /// Set by btnSave to false in add mode and to true otherwise, at the same point where
        /// Rolewords gets its matching word.
        /// </summary>
        bool IsEdit = false;
        /// <summary>
        /// The rights loaded by BindAccessRights, also stored in Session["Menu"]. btnSave declares
        /// a local array with the same name, which hides this field inside that method.
        /// </summary>
        AccessRights[] rights;
        /// <summary>
        /// Becomes true only when BindAccessRights takes the edit path during the current request;
        /// Page_Load reads it to pick a focus script.
        /// </summary>
        bool EditRole = false;
        /// <summary>
        /// Holds the latest result of IsValidChar while btnSave checks the role name byte by byte.
        /// </summary>
        bool IsValidCharacter = false;
        #endregion

        #region Events

        #region Page_Load
        /// <summary>
        /// Runs on every request, first load and postback alike, before control events such as
        /// btnSave_Click and before Page_PreRender.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Resets lblHeader to the add-role caption on each request. In edit mode the edit
                // caption is put back later: by BindAccessRights on the first request and by
                // PreRender on postbacks.
                ApplyCultureSpecificNames();
                // Chooses the client focus function the page calls: focusCampo when EditRole is
                // set, otherwise setCursor. The trailing true asks ASP.NET to wrap the text in
                // script tags.
                if (EditRole)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "focusCampo", "focusCampo();", true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "SetCursor", "setCursor();", true);
                }
            }
            catch
            {
                // Rethrows the same exception with its stack trace intact, so the error leaves the
                // page unchanged. The other bare rethrow catches in this class behave the same
                // way.
                throw;
            }
        }
        #endregion

        #region Page_PreRender
        /// <summary>
        /// Runs after the control events of the request. The grid is loaded and bound here only
        /// on the first request, so posted checkboxes are kept across postbacks.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            try
            {
                // Reused for each grid row. An empty IsHeader value counts as a header, so a row
                // without a flag also gets the caption treatment below.
                bool hasHeader = false;

                // Loads the rights from the employee service on the first request and stores them in
                // Session["Menu"], which the next lines bind. On postbacks the grid keeps the
                // ticks posted by the user.
                if (!IsPostBack)
                {
                    // Must run before the binding below, because it fills Session["Menu"] for this
                    // request and sets the edit-mode text boxes.
                    this.BindAccessRights();

                    if (Session["Menu"] != null)
                    {
                        // The cast expects the AccessRights array stored by BindAccessRights.
                        // DataBind raises gvFeatureAccess_RowDataBound once for the header row and
                        // once for each data row.
                        gvFeatureAccess.DataSource = (AccessRights[])Session["Menu"];
                        gvFeatureAccess.DataBind();
                    }
                }
                else if (Request.QueryString["Type"].ToLower().ToString() != "addrole")
                {
                    // Postback in edit mode: Page_Load has just put the add-role caption back, so
                    // the edit caption is restored here. A request without a Type value makes
                    // ToLower throw, and the catch rethrows the exception.
                    lblHeader.Text = I18NResources.GetContMappByKey("Admin_EditRole");
                }

                // Upper-cased once here and trimmed at each comparison below, so " administrator "
                // also matches the ADMINISTRATOR check.
                string role = txtRoleName.Text.ToUpper();
                // The GridView's first child control is the table that holds its rendered rows.
                // Caption rows are swapped directly into that table's control list, not into
                // gvFeatureAccess.Rows.
                Table tbl = (Table)gvFeatureAccess.Controls[0];
                foreach (GridViewRow row in gvFeatureAccess.Rows)
                {
                    // IsHeader marks a row as a group header, and hdnMenuValue carries the caption
                    // text that RowDataBound may have set. Both lookups are dereferenced below, so
                    // every row template needs both fields.
                    HiddenField hiddenHeader = (HiddenField)row.FindControl("IsHeader") as HiddenField;
                    HiddenField hiddenMenuValue = (HiddenField)row.FindControl("hdnMenuValue") as HiddenField;

                    if (string.IsNullOrEmpty(hiddenHeader.Value))
                    {
                        hasHeader = true;
                    }
                    else
                    {
                        // Convert.ToBoolean accepts "True" or "False" in any letter case. Any
                        // other non-empty text throws FormatException, which the catch rethrows.
                        hasHeader = Convert.ToBoolean(hiddenHeader.Value);
                    }
                    if (hasHeader)
                    {
                        // On the first request this is the caption that RowDataBound left in
                        // hdnMenuValue: a localized name for the seven mapped codes, otherwise
                        // whatever the template bound.
                        string txt = Convert.ToString(hiddenMenuValue.Value);
                        // On a postback the replaced header row comes back without its fields, so
                        // the name is taken from the rights bound on the first request.
                        if (txt == string.Empty && Session["Menu"] != null)
                        {
                            // row.RowIndex is the row's position in the bound data, so it indexes
                            // the same array: grid row 3 reads
                            // ((AccessRights[])Session["Menu"])[3].Menu. This works only while the
                            // session still holds the array bound on the first request.
                            txt = ((AccessRights[])Session["Menu"])[row.RowIndex].Menu;
                        }

                        // Position inside the table, which also counts the grid's own header row.
                        // With the header first, data row 0 sits at table index 1, so RowIndex
                        // cannot be used to place the caption row.
                        int rowIndex = tbl.Rows.GetRowIndex(row);
                        // A new row with one cell spanning all columns takes the place of the
                        // original, so the header row's checkboxes and hidden fields are not
                        // rendered. Example: a grid with 6 columns gets ColumnSpan 6.
                        GridViewRow Labelrow = new GridViewRow(rowIndex, rowIndex, DataControlRowType.DataRow, DataControlRowState.Normal);
                        TableCell headerCell = new TableCell();

                        headerCell.ColumnSpan = gvFeatureAccess.Columns.Count;
                        headerCell.Text = txt;
                        headerCell.Attributes.Add("style", "color:white;font-weight:bold;background:url(Images/Blue/h_menu_bg.png);");
                        Labelrow.Cells.Add(headerCell);
                        // Removing and then inserting at the same index keeps every later row in
                        // its place. The original row stays in gvFeatureAccess.Rows.
                        tbl.Controls.RemoveAt(rowIndex);
                        tbl.Controls.AddAt(rowIndex, Labelrow);//Add row to the header of the Table
                    }

                }

                //To disable the changes to standard roles
                if (role.Trim() == "ADMINISTRATOR" || role.Trim() == "NON SERVICE EMPLOYEE")
                {
                    // makeReadOnly walks the grid recursively and disables its text boxes,
                    // checkboxes and drop-down lists, so the rights of these two role names cannot
                    // be changed from this page. The name comes from the text box, which in edit
                    // mode holds the RoleName query-string value.
                    makeReadOnly(gvFeatureAccess);
                    // Only the administrator role writes "admin" into hdnRole, which is rendered
                    // with the page. For NON SERVICE EMPLOYEE the field keeps any value it already
                    // had.
                    if (role.Trim() == "ADMINISTRATOR")
                        hdnRole.Value = "admin";

                }
                // Startup scripts are emitted at the end of the form, so setGridCheckbox runs
                // after the browser has the final grid, including the caption rows swapped in
                // above.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "SetCursor", "setCursor();", true);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "setGridCheckbox", "setGridCheckbox();", true);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region ApplyManageRoleGridCultureSpecificNames

        /// <summary>
        /// Fills the six header-row labels with localized text; RowDataBound calls it for the
        /// header row. Each FindControl result is cast and used directly, so the header template
        /// needs all six labels.
        /// </summary>
        private void ApplyManageRoleGridCultureSpecificNames(GridViewRowEventArgs e)
        {
            //Menu Name
            ((Label)e.Row.FindControl("lblMenuHdr")).Text = I18NResources.GetContMappByKey("_Menu_");
            //General
            ((Label)e.Row.FindControl("lblViewHdr")).Text = I18NResources.GetContMappByKey("_View_");
            ((Label)e.Row.FindControl("lblNewHdr")).Text = I18NResources.GetContMappByKey("_New_");
            ((Label)e.Row.FindControl("lblEditHdr")).Text = I18NResources.GetContMappByKey("_Edit_");
            ((Label)e.Row.FindControl("lblDeleteHdr")).Text = I18NResources.GetContMappByKey("_Delete_");
            ((Label)e.Row.FindControl("lblAuthorizeHdr")).Text = I18NResources.GetContMappByKey("_Authorize_");
        }

        #endregion

        #region ApplyCultureSpecificNames

        /// <summary>
        /// Sets the page's fixed captions from I18NResources on every request. lblHeader always
        /// gets the add-role text here, and the edit text overwrites it later when the page is in
        /// edit mode.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            //Headers  
            lblHeader.Text = I18NResources.GetContMappByKey("Admin_AddRole");
            //Labels
            lblRoleName.Text = I18NResources.GetContMappByKey("Admin_RoleName");
            lblRoleDesc.Text = I18NResources.GetContMappByKey("Admin_RoleDesc");
            //Buttons

            btnSave.Text = I18NResources.GetContMappByKey("_Save_");

        }
        #endregion

        #region BindAccessRights
        /// <summary>
        /// Loads the rights to show and, in edit mode, the role being edited; PreRender runs it
        /// only on the first request. GetAccessRightsByRole gets an empty role name in add mode and
        /// the RoleName query-string value in edit mode, together with the current user's access
        /// token and employee number.
        /// </summary>
        private void BindAccessRights()
        {
            try
            {
                // Creates and opens a new employee client in proxyEmployee; it is closed again
                // below, after the result has been stored in the session.
                this.ServiceOpen("EmployeeService");
                // "addrole" in any letter case selects add mode; every other Type value takes the
                // edit path.
                if (Request.QueryString["Type"].ToLower().ToString() == "addrole")
                {
                    //Load all standard role
                    rights = proxyEmployee.GetAccessRightsByRole(Authentication.CurrentUser.AccessToken,string.Empty, Authentication.CurrentUser.EmployeeNo);
                }
                else
                {
                    EditRole = true;

                    // Both query-string values are needed on this path. ToString on a missing
                    // value throws NullReferenceException, which the catch rethrows.
                    RoleName = Request.QueryString["RoleName"].ToString();
                    RoleDesc = Request.QueryString["RoleDesc"].ToString();
                    // Load all standard role and selected roles assign
                    lblHeader.Text = I18NResources.GetContMappByKey("Admin_EditRole");
                    rights = proxyEmployee.GetAccessRightsByRole(Authentication.CurrentUser.AccessToken, RoleName, Authentication.CurrentUser.EmployeeNo);
                    txtRoleName.Text = RoleName;
                    // The name is shown but disabled so it cannot be edited. btnSave and PreRender
                    // read it back from this box on later postbacks.
                    txtRoleName.Enabled = false;
                    txtRoleDescription.Text = RoleDesc;
                }
                // Session["Menu"] is the only copy that outlives this request: PreRender binds it
                // now and later reads header captions from it by row index. The key is shared
                // across the whole session, so another request of this page in the same session
                // overwrites it.
                Session["Menu"] = rights;
                this.ServiceClose("EmployeeService");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
        #region makeReadOnly

        /// <summary>
        /// Recursively disables the input controls under c. The type checks compare GetType() for
        /// equality, so a subclass of TextBox, CheckBox or DropDownList matches none of the first
        /// three branches.
        /// </summary>
        public void makeReadOnly(System.Web.UI.Control c)
        {
            try
            {
                foreach (System.Web.UI.Control ctrl in c.Controls)
                {
                    if (ctrl.GetType() == typeof(System.Web.UI.WebControls.TextBox))
                    {
                        ((System.Web.UI.WebControls.TextBox)ctrl).Enabled = false;
                    }
                    else if (ctrl.GetType() == typeof(System.Web.UI.WebControls.CheckBox))
                    {
                        ((System.Web.UI.WebControls.CheckBox)ctrl).Enabled = false;
                    }
                    else if (ctrl.GetType() == typeof(System.Web.UI.WebControls.DropDownList))
                    {
                        ((System.Web.UI.WebControls.DropDownList)ctrl).Enabled = false;
                    }
                    else if (ctrl.NamingContainer.GetType() == typeof(System.Web.UI.WebControls.GridView))
                    {
                        // For any other control whose naming container is a GridView, every row of
                        // that grid is disabled. Inside a grid this happens for many controls, so
                        // the same rows are disabled repeatedly with the same result.
                        foreach (System.Web.UI.WebControls.GridViewRow gvr in ((System.Web.UI.WebControls.GridView)ctrl.NamingContainer).Rows)
                        {
                            gvr.Enabled = false;
                        }
                    }
                    // Recurses into children whichever branch matched, so controls nested inside
                    // cells and templates are reached.
                    if (ctrl.Controls.Count > 0)
                    {
                        this.makeReadOnly(ctrl);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
        #region IsValidChar

        /// <summary>
        /// Tests one ASCII code from the role name. It accepts 65–90 ('A'–'Z'), 97–122 ('a'–'z'),
        /// 32 (space) and 46 ('.'), plus 8 and 9, the backspace and tab codes. Digits such as '2'
        /// (50), '-' (45) and '_' (95) return false.
        /// </summary>
        bool IsValidChar(int key)
        {
            if
               (key == 8 || key == 32 || key == 46 || (key >= 65 && key <= 90)
               || (key >= 97 && key <= 122) || key == 9)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region gvFeatureAccess_RowDataBound
        /// <summary>
        /// Runs for each row as gvFeatureAccess binds. For a data row it reads the row's
        /// AccessRights.MenuCode, upper-cased and trimmed, and turns the checkboxes on or off for
        /// that menu, then stores a localized caption in hdnMenuValue for seven codes. For the
        /// header row it only localizes the column labels.
        /// </summary>
        protected void gvFeatureAccess_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Only data rows carry an AccessRights item, so the casts below are limited to
                // them. The branches form one else-if chain on the menu code: the first match
                // wins, and a code that matches no branch keeps the Enabled values the row
                // template gave it.
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    //view checkbox for top level menu
                    if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ADMINISTRATION" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ALLORDERS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ACCOUNTSETTINGS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ASSIGNEDORDERS")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = true;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "TECHNICIANSSTATUS")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = true;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "PARTS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MANAGELABOR")
                    {
                        // Checked already holds the bound value, because the template's bindings
                        // run before RowDataBound. For PARTS and MANAGELABOR a ticked View unlocks
                        // New, Edit and Delete, and Authorize keeps its template state.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = true;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "TOPICKANDCONFIRM" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "RETURNPARTS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "PARTRETURNRECEIPT" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "CHANGEMETERSEQUENCE" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "UPDATEEXPIREDNONLINKEDWARRANTY")
                    {
                        // For these codes only Authorize can be enabled, and only when it was
                        // already ticked. An unticked Authorize is disabled as well, which locks
                        // all five boxes for that row.
                        if (((CheckBox)e.Row.FindControl("chkAuthorize")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;

                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ARASSIST" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "VIEWLABORDETAILS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "VIEWLABORDETAILSOTHERS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "PARTRETTODIFFWRHS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "CHANGEUNITNOFROMEQUIPMENTDETAILS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MODIFYSEGMENTDETAILS")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;


                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "METERREADING" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "SEGMENTSTATUS")
                    {
                        // METERREADING and SEGMENTSTATUS: a ticked View enables only Edit, and New
                        // and Delete stay off either way.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MANAGESHIFT" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ROLEMANAGEMENT" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "IXBERIADISTRIBUTERS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MANAGETASK")
                    {
                        // The same full unlock as PARTS: a ticked View enables New, Edit and
                        // Delete.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = true;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "PARTISSUEDBYTECH" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MANAGESERVICECENTER" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MANAGEEMPLOYEE" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "LOCATIONUPDATEINTERVAL" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "LDAPSETUP")
                    {
                        // The edit-only unlock used for METERREADING, applied to these five codes.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "TOOLS")
                    {
                        // TOOLS: a ticked View unlocks Delete alone, and New and Edit stay off.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = true;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "IMPORTEMPLOYEE" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "SIGNOFFREPORT")
                    {
                        // IMPORTEMPLOYEE and SIGNOFFREPORT: a ticked View unlocks New alone.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "GOOFFLINE" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "TRANSACTIONMODE" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "SYNCCALENDER" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "STARTSTOPMEAL")
                    {
                        // For these codes View gates Authorize instead of New, Edit and Delete,
                        // which stay off in both cases.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "WARRANTY" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "SERVICEHISTORY")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = true;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "SHOWPRICEDATASERVICEHISTORY")
                    {
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ACCEPTREJECTORDERS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MANAGELABORFORTECH")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "STARTEDTASK")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ADDPARTSUSINGCATALOG" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "PARTSPRICE")
                    {
                        // The only branch that also sets View from its own state: a ticked View
                        // stays enabled, an unticked one is disabled, and the other four boxes are
                        // always off.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkView")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "CAPTURETRAVELTIME")
                    {

                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;

                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "TRAVELTIMESETUP" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "NOTIFYSEGMENTCOMPLETE" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "AZUREKVSETUP")
                    {
                        // The edit-only unlock again: a ticked View enables Edit, and New and
                        // Delete stay off.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "APPLICATIONCONFIGURATION")
                    {
                        // APPLICATIONCONFIGURATION follows the same edit-only rule.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "CAPTUREDEVICELOCATION")
                    {

                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;

                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "NOTIFICATIONFORSERVICEQUOTEREQUEST")
                    {

                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "CHECKLISTFORMS")
                    {

                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "VIDEOCALL")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "APPROVELABORINMOBILE" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "PRINTPROFORMAINVOICE")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "SERVICEASSISTANCE")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "TECHCLOCKOUT")
                    {
                        // The same rule as the TOPICKANDCONFIRM group: only an Authorize that was
                        // already ticked stays enabled, and all other boxes are locked.
                        if (((CheckBox)e.Row.FindControl("chkAuthorize")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                        }
                    }

                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "OTHERSLINE")
                    {
                        // OTHERSLINE: a ticked View unlocks New, Edit and Delete.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = true;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "CAPTUREIMAGES")
                    {
                        // CAPTUREIMAGES: a ticked View unlocks New and Edit but not Delete.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "CAPTUREVIDEOS")
                    {
                        // CAPTUREVIDEOS: a ticked View unlocks New only.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "UPLOADDOCUMENTS")
                    {
                        // UPLOADDOCUMENTS: a ticked View unlocks New only, as for CAPTUREVIDEOS.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "APPROVELABOR")
                    {
                        // The only branch where a ticked View unlocks all four other boxes,
                        // Authorize included; an unticked View locks all four.
                        if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                        {

                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = true;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                        }
                        else
                        {

                            ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                            ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                        }
                    }
                    else if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MANAGEHLTANDPREMIUMCODE" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "MANAGELABORTASK")
                    {
                        ((CheckBox)e.Row.FindControl("chkView")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                        ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                    }
                    else if (Authentication.CurrentSettings.EnableSOCreationMenu)
                    {
                        // Reached only for codes that matched no branch above, and only when the
                        // current settings enable the SO creation menu; otherwise these four codes
                        // keep their template state. Here View gates Authorize.
                        if (((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "CREATESO" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ADDSOS" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "ADDEQUIPMENT" || ((AccessRights)e.Row.DataItem).MenuCode.ToString().ToUpper().Trim() == "RELEASEASSIGNSEGMENT")
                        {
                            if (((CheckBox)e.Row.FindControl("chkView")).Checked)
                            {
                                ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                                ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                                ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                                ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = true;
                            }
                            else
                            {
                                ((CheckBox)e.Row.FindControl("chkNew")).Enabled = false;
                                ((CheckBox)e.Row.FindControl("chkEdit")).Enabled = false;
                                ((CheckBox)e.Row.FindControl("chkDelete")).Enabled = false;
                                ((CheckBox)e.Row.FindControl("chkAuthorize")).Enabled = false;
                            }
                        }
                    }

                    // PreRender uses hdnMenuValue as the caption source for header rows. The
                    // switch overwrites it with a localized name for seven codes, and every other
                    // code keeps the value the template bound.
                    HiddenField hMenu = (HiddenField)e.Row.FindControl("hdnMenuValue");
                    // The comparison is in lower case, so "AllOrders" and "ALLORDERS" both reach
                    // case "allorders". The code is read from the hdnMenuCode field, not from
                    // DataItem.
                    switch (((HiddenField)e.Row.FindControl("hdnMenuCode")).Value.ToLower())
                    {
                        case "assignedorders":
                            hMenu.Value = I18NResources.GetContMappByKey("_AssignedOrder_");
                            break;
                        case "allorders":
                            hMenu.Value = I18NResources.GetContMappByKey("_AllOrder_");
                            break;
                        case "startedtask":
                            hMenu.Value = I18NResources.GetContMappByKey("_StartedTask_");
                            break;
                        case "managelabor":
                            hMenu.Value = I18NResources.GetContMappByKey("_ManageLabor_");
                            break;
                        case "administration":
                            hMenu.Value = I18NResources.GetContMappByKey("_Administration_");
                            break;
                        case "techniciansstatus":
                            hMenu.Value = I18NResources.GetContMappByKey("_TechnicianStatus_");
                            break;
                        case "accountsettings":
                            hMenu.Value = I18NResources.GetContMappByKey("_AccountSettings_");
                            break;
                    }
                }

                if (e.Row.RowType == DataControlRowType.Header)
                {
                    // The header row has no data item and gets only its localized column labels.
                    ApplyManageRoleGridCultureSpecificNames(e);
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region btnSave_Click
        /// <summary>
        /// Handles the save postback, which runs after Page_Load and before PreRender, so the grid
        /// still holds the rows and ticks the user posted. The first failed check (empty name, bad
        /// character, or an existing name in add mode) ends the method with an alert, and nothing
        /// is saved. Any exception is caught at the end and shown as an alert instead of being
        /// rethrown.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Trimmed before every check, so "  Tech  " is validated and saved as "Tech". The
            // description is taken exactly as typed.
            RoleName = txtRoleName.Text.Trim();
            RoleDescription = txtRoleDescription.Text;
            try
            {
                // Whitespace-only input also ends up here because of the trim above. The alert's
                // callback focuses and clears the name box.
                if (string.IsNullOrEmpty(RoleName))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("EmptyRoleNameMsg") + "', '" + I18NResources.GetContMappByKey("AlertHdr") + "', function () {$('#txtRoleName').focus();$('#txtRoleName').val('')});</script>", false);
                    return;
                }

                //let's check that special character do not get in role name
                byte[] ascval = System.Text.Encoding.ASCII.GetBytes(RoleName);
                // Encoding.ASCII turns any non-ASCII character into '?' (63), which IsValidChar
                // rejects, so accented letters fail too. Example: "Field Tech" passes byte by
                // byte, while "Tech2" stops at '2' (50) and shows the special-character alert.
                foreach (byte a in ascval)
                {
                    IsValidCharacter = IsValidChar(Convert.ToInt32(a));
                    if (!IsValidCharacter)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("SpecialCharacterMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);

                        return;
                    }
                }

                // Only add mode checks for an existing role; the edit path goes straight to
                // building the rights.
                if (Request.QueryString["Type"].ToLower().ToString() == "addrole" && !string.IsNullOrEmpty(RoleName))
                {
                    this.ServiceOpen("SettingsService");
                    // Looks the name up through the settings service on behalf of the current
                    // user. Any returned role counts as a clash.
                    roledetails = proxySettings.GetRoleDetails(Authentication.CurrentUser, RoleName).ToList();
                    this.ServiceClose("SettingsService");
                    IsEdit = false;
                    Rolewords = I18NResources.GetContMappByKey("Roleadded");
                    if (roledetails != null && roledetails.Count > 0)
                    {
                        // The alert shows the first name as the service returned it. That name is
                        // JavaScript-string encoded because it sits inside a single-quoted
                        // argument.
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Alert", "<script>jAlert('" + System.Web.HttpUtility.JavaScriptStringEncode(roledetails[0].RoleName) + I18NResources.GetContMappByKey("RoleExistMsg") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                        return;
                    }
                }
                else
                {
                    // Every Type other than addrole arrives here and is saved as a change to the
                    // role named in the disabled text box.
                    IsEdit = true;
                    Rolewords = I18NResources.GetContMappByKey("RoleModified");
                }

                //To add or edit a role
                bool hasHeader = false;
                // Becomes true once an assignedorders or allorders row with View ticked has been
                // read. It is updated while the rows are walked, so only order-list rows above
                // startedtask count: if startedtask comes first, its View is saved as false.
                bool hasOrdersList = false;
                // One slot for each grid row, header rows included. Header rows leave their slot
                // null, so each saved entry sits at the index of its grid row. Example: rows
                // [header, allorders, startedtask] give [null, right, right].
                AccessRights[] rights = new AccessRights[gvFeatureAccess.Rows.Count];
                int i = 0;
                foreach (GridViewRow row in gvFeatureAccess.Rows)
                {
                    HiddenField hiddenHeader = (HiddenField)row.FindControl("IsHeader") as HiddenField;
                    // The same header rule as in PreRender: an empty flag counts as a header, and
                    // the row is skipped.
                    if (hiddenHeader.Value == string.Empty)
                    {
                        hasHeader = true;
                    }
                    else
                    {
                        hasHeader = Convert.ToBoolean(hiddenHeader.Value);
                    }
                    if (!hasHeader)
                    {
                        AccessRights right = new AccessRights();
                        // Menu and MenuCode come from the hidden fields, so for the seven mapped
                        // codes Menu is the localized caption that RowDataBound stored.
                        right.Menu = ((HiddenField)row.FindControl("hdnMenuValue")).Value;
                        right.MenuCode = ((HiddenField)row.FindControl("hdnMenuCode")).Value;
                        // MenuCode is trimmed but compared case-sensitively here, unlike in
                        // RowDataBound, so only a lower-case "startedtask" triggers this rule.
                        if (!hasOrdersList && right.MenuCode.Trim() == "startedtask")
                        {
                            right.View = false;
                        }
                        else
                        {
                            right.View = ((CheckBox)row.FindControl("chkView")).Checked;
                        }

                        if (right.MenuCode.Trim() == "assignedorders")
                        {
                            if (right.View)
                            {
                                hasOrdersList = true;
                            }
                        }
                        else if (right.MenuCode.Trim() == "allorders")
                        {
                            if (right.View)
                            {
                                hasOrdersList = true;
                            }
                        }

                        // New, Edit, Delete and Authorize are copied straight from the boxes as
                        // they stand on the posted row.
                        right.New = ((CheckBox)row.FindControl("chkNew")).Checked;
                        right.Edit = ((CheckBox)row.FindControl("chkEdit")).Checked;
                        right.Delete = ((CheckBox)row.FindControl("chkDelete")).Checked;
                        right.Authorize = ((CheckBox)row.FindControl("chkAuthorize")).Checked;
                        rights[i] = right;
                    }
                    // Advances for header rows too, which keeps array indexes equal to row
                    // indexes.
                    i++;
                }
                this.ServiceOpen("EmployeeService");
                // Sends the whole array, null header slots included, with the trimmed name, the
                // description, the access token and the current user.
                proxyEmployee.SaveAccessRights(Authentication.CurrentUser.AccessToken,rights, RoleName, RoleDescription, Authentication.CurrentUser);
                this.ServiceClose("EmployeeService");
                StringBuilder sbMsg1 = new StringBuilder();
                // Any <%ROLE_NAME%> and <%ROLE_WORD%> markers in RoleSavemsg are replaced below.
                // AppendLine adds a line break that the later Trim removes, so the text stays on
                // one line inside the quoted JavaScript argument.
                sbMsg1.AppendLine(I18NResources.GetContMappByKey("RoleSavemsg"));
                // The role name is JavaScript-string encoded because it ends up inside single
                // quotes in the SaveRole call.
                sbMsg1.Replace("<%ROLE_NAME%>", System.Web.HttpUtility.JavaScriptStringEncode(RoleName));
                sbMsg1.Replace("<%ROLE_WORD%>", Rolewords);
                // The true flag wraps the SaveRole call in script tags; the alert and error paths
                // pass false and supply their own tags.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "SaveRoles", "SaveRole('" + sbMsg1.ToString().Trim() + "','" + I18NResources.GetContMappByKey("SuccessHdr") + "');", true);
            }
            catch (Exception ex)
            {
                // Shows the exception message in an alert instead of rethrowing, so a failed save
                // leaves the user on the page. The message is encoded so that quotes in it cannot
                // end the JavaScript string.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Error", "<script>jAlert('" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message.ToString()) + "');</script>", false);
            }
        }
        #endregion


        /// <summary>
        /// To open the respective service according to its name.
        /// </summary>
        /// <param name="servicesname">Service name</param>
        private void ServiceOpen(string servicesname)
        {
            // A name may contain both service names, such as "SettingsService,EmployeeService",
            // because each test uses Contains, and each matching client is handled in turn. Every
            // call creates a new client and overwrites the field, replacing any client left from
            // an earlier call.
            try
            {
                if (servicesname.Contains("SettingsService"))
                {
                    this.proxySettings = new SettingsClient();
                }

                if (servicesname.Contains("SettingsService") && this.proxySettings.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    this.ServiceClose("SettingsService");
                }

                // Opens the newly created client unless it is already open, so the channel is
                // ready before the first service call.
                if (servicesname.Contains("SettingsService") && this.proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    this.proxySettings.Open();
                }

                if (servicesname.Contains("EmployeeService"))
                {
                    this.proxyEmployee = new EmployeeClient();
                }

                if (servicesname.Contains("EmployeeService") && this.proxyEmployee.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    this.ServiceClose("EmployeeService");
                }

                if (servicesname.Contains("EmployeeService") && this.proxyEmployee.State != System.ServiceModel.CommunicationState.Opened)
                {
                    this.proxyEmployee.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To Close the respective service according to its name.
        /// </summary>
        /// <param name="servicesname">Service name</param>
        private void ServiceClose(string servicesname)
        {
            // Closes each named client that exists and is not already closed; the null test skips
            // a client never created in this request. Close on a faulted client throws, and the
            // catch passes that exception on.
            try
            {
                if (servicesname.Contains("SettingsService") && this.proxySettings != null && this.proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                {
                    this.proxySettings.Close();
                }

                if (servicesname.Contains("EmployeeService") && this.proxyEmployee != null && this.proxyEmployee.State != System.ServiceModel.CommunicationState.Closed)
                {
                    this.proxyEmployee.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To Abort the respective service according to its name.
        /// </summary>
        /// <param name="servicesname">Service name</param>
        private void ServiceAbort(string servicesname)
        {
            // Abort tears the channel down at once, without a graceful close. Only the settings
            // client is handled here, whatever name is passed in.
            try
            {
                if (servicesname.Contains("SettingsService") && this.proxySettings != null)
                {
                    this.proxySettings.Abort();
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
#endregion

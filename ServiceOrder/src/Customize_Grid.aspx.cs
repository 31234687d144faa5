/*
 * Lets a signed-in user pick which columns of a service-order grid are shown and in what order,
 * from a popup that calls script functions on its parent window. On first load, InsertIntoListBox
 * fetches the user's saved layout from the ServiceOrder service and splits it into a visible and a
 * hidden DataTable. Both tables are kept in ViewState and bound to two ListViews. The select,
 * insert, remove and move handlers edit those ViewState tables on each postback and rebind through
 * the same method. Nothing reaches the service until SaveCustomizeGridColumn sends the whole
 * layout back and asks the parent to close the popup and refresh. ServiceOpen and ServiceClose
 * wrap each service call by creating, opening and closing the shared proxy field.
 */
#region Using Directives
using System;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using System.ServiceModel;
using System.Data;
using Newtonsoft.Json;
using System.Linq;

#endregion
namespace ServiceOrder
{
    public partial class Customise_Grid : ParentPage
    {
        /// <summary>
        /// Scratch values written for each column while InsertIntoListBox walks the service result;
        /// they hold only the last column read and are not carried across postbacks.
        /// </summary>
        string ColumnName = string.Empty;
        string ColumnValue = string.Empty;
        bool Visibility = true;
        /// <summary>
        /// Replaced by a new client on every ServiceOpen call, so each service call works on its
        /// own channel.
        /// </summary>
        ServiceOrder.ServiceOrderService.ServiceOrderClient proxyServiceOrder = null;
        int ColumnOrder = 0;
        /// <summary>
        /// Last part of the referring URL, kept in ViewState so it survives postbacks; it picks the
        /// visibility message and is passed back to the parent script on save, and it is null until
        /// the first load sets it.
        /// </summary>
        string ParentPage
        {
            get
            {
                if (this.ViewState["ParentPage"] != null)
                    return this.ViewState["ParentPage"].ToString();
                else
                    return null;
            }
            set
            {
                this.ViewState["ParentPage"] = value;
            }
        }
        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a signed-in user the page asks its parent window to close and reload,
                // and skips all binding.
                if (Authentication.CurrentUser == null)
                {
                    string sLoginUrl = FormsAuthentication.LoginUrl;
                    ScriptManager.RegisterStartupScript(this, GetType(),
                                              "ClosePopUp",
                                              "parent.closeandReload();", true);
                }
                else
                {
                    // Labels and tooltips are set on every request, postbacks included.
                    ApplyCultureSpecificName();
                    if (!IsPostBack)
                    {
                        // Takes the text after the last '/' of the referrer, then the text after
                        // its last '='; for a referrer ending in "Orders.aspx?grid=allorders" this
                        // gives "allorders", and a segment with no '=' is kept whole.
                        ParentPage = Request.UrlReferrer.ToString().Split('/').Last().Split('=').Last();
                        InsertIntoListBox();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected void btnSaveGridColumn_Click(object sender, EventArgs e)
        {
            try
            {
                SaveCustomizeGridColumn();
            }
            catch
            {
                throw;
            }
        }
        protected void lstboxvisiblecolumn_SelectedIndexChanging(object sender, ListViewSelectEventArgs e)
        {
            try
            {
                // Selecting in one list clears the selection in the other, so the insert and
                // remove buttons each act on the single list that holds a selection; rebinding
                // renders the new selection.
                lstboxvisiblecolumn.SelectedIndex = e.NewSelectedIndex;
                lstboxhiddencolumn.SelectedIndex = -1;
                InsertIntoListBox();
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected void lstboxhiddencolumn_SelectedIndexChanging(object sender, ListViewSelectEventArgs e)
        {
            try
            {
                lstboxhiddencolumn.SelectedIndex = e.NewSelectedIndex;
                lstboxvisiblecolumn.SelectedIndex = -1;
                InsertIntoListBox();
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected void lstboxvisiblecolumn_ItemDataBound(Object sender, ListViewItemEventArgs e)
        {
            try
            {
                // Header, separator and empty-data items have no link, so only data items are
                // coloured.
                if (e.Item.ItemType == ListViewItemType.DataItem)
                {
                    LinkButton lnkSelect = (LinkButton)e.Item.FindControl("lnkSelect");
                    // The two mandatory columns are shown in red to match the message that they
                    // cannot be hidden; the test is trimmed and case-insensitive.
                    if (lnkSelect.CommandArgument.Trim().ToLower() == "serviceorderno" || lnkSelect.CommandArgument.Trim().ToLower() == "serviceordersegmentno")
                    {
                        lnkSelect.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lnkSelect.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        protected void imgbtnRemove_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected in the visible list, so the click
                // then does nothing.
                if (lstboxvisiblecolumn.SelectedIndex >= 0)
                {
                    System.Data.DataTable dtVisible = (System.Data.DataTable)ViewState["dtVisible"];
                    System.Data.DataTable dtHidden = (System.Data.DataTable)ViewState["dtHidden"];
                    // List positions match table row indexes because every deletion is followed by
                    // AcceptChanges.
                    if (dtVisible.Rows.Count > lstboxvisiblecolumn.SelectedIndex)
                    {
                        DataRow drTemp = dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex];
                        DataRow drtmp = dtHidden.NewRow();
                        drtmp["ColumnName"] = drTemp["ColumnName"];
                        drtmp["ColumnValue"] = drTemp["ColumnValue"];
                        // The table's "ColumnName" field holds the column key, so this test keeps
                        // the order number and segment number in the visible list; the click is
                        // then ignored.
                        if (drTemp["ColumnName"].ToString().Trim().ToLower() == "serviceorderno" || drTemp["ColumnName"].ToString().Trim().ToLower() == "serviceordersegmentno")
                        {
                            /// As Service order  and Segment number are Mandatory for all grid.
                        }
                        else
                        {
                            dtHidden.Rows.Add(drtmp);
                            // Delete only marks the row; AcceptChanges then drops it so the
                            // remaining rows shift down and stay aligned with the list positions.
                            dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex].Delete();
                            dtVisible.AcceptChanges();
                            ViewState["dtVisible"] = dtVisible;
                            ViewState["dtHidden"] = dtHidden;
                            InsertIntoListBox();
                        }

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected void imgbtnInsert_Click(object sender, ImageClickEventArgs e)
        {
            try
            {

                // Moved columns are appended, so a column taken from the hidden list becomes the
                // last visible column.
                if (lstboxhiddencolumn.SelectedIndex >= 0)
                {
                    System.Data.DataTable dtVisible = (System.Data.DataTable)ViewState["dtVisible"];
                    System.Data.DataTable dtHidden = (System.Data.DataTable)ViewState["dtHidden"];
                    if (dtHidden.Rows.Count > lstboxhiddencolumn.SelectedIndex)
                    {
                        DataRow drTemp = dtHidden.Rows[lstboxhiddencolumn.SelectedIndex];
                        DataRow drtmp = dtVisible.NewRow();
                        drtmp["ColumnName"] = drTemp["ColumnName"];
                        drtmp["ColumnValue"] = drTemp["ColumnValue"];
                        dtVisible.Rows.Add(drtmp);
                        // As in removal, the row is deleted and the changes accepted so the hidden
                        // table's indexes match the rebuilt list.
                        dtHidden.Rows[lstboxhiddencolumn.SelectedIndex].Delete();
                        dtHidden.AcceptChanges();
                        ViewState["dtVisible"] = dtVisible;
                        ViewState["dtHidden"] = dtHidden;
                        InsertIntoListBox();
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected void imgbtnMoveUp_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                if (lstboxvisiblecolumn.Items.Count > 0)
                {
                    // Index 0 is already first, so a move up needs a selection of at least 1.
                    if (lstboxvisiblecolumn.SelectedIndex > 0)
                    {
                        if (lstboxvisiblecolumn.Items.Count > 0)
                        {
                            if (lstboxvisiblecolumn.SelectedIndex < lstboxvisiblecolumn.Items.Count)
                            {
                                DataTable dtVisible = (DataTable)ViewState["dtVisible"];
                                // The two rows are not moved; their key and display text are
                                // swapped in place. Selecting index 3 copies row 2 into row 3 and
                                // the saved values into row 2.
                                var drTemp = dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex];
                                var ColumnValue = drTemp["ColumnValue"].ToString();
                                var ColumnName = drTemp["ColumnName"].ToString();
                                var drMoveUp = dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex - 1];

                                dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex]["ColumnName"] = drMoveUp["ColumnName"];
                                dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex]["ColumnValue"] = drMoveUp["ColumnValue"];

                                dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex - 1]["ColumnName"] = ColumnName;
                                dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex - 1]["ColumnValue"] = ColumnValue;
                                dtVisible.AcceptChanges();
                                ViewState["dtVisible"] = dtVisible;
                                // The selection follows the moved column, so repeated clicks keep
                                // moving the same column upward.
                                lstboxvisiblecolumn.SelectedIndex = lstboxvisiblecolumn.SelectedIndex - 1;
                                InsertIntoListBox();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected void imgbtnMoveDown_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                if (lstboxvisiblecolumn.Items.Count > 0)
                {
                    if (lstboxvisiblecolumn.SelectedIndex >= 0)
                    {
                        if (lstboxvisiblecolumn.Items.Count > 0)
                        {
                            // The last row has nothing below it; with 5 items, only indexes 0 to 3
                            // can move down.
                            if (lstboxvisiblecolumn.SelectedIndex <= lstboxvisiblecolumn.Items.Count - 2)
                            {
                                DataTable dtVisible = (DataTable)ViewState["dtVisible"];
                                var drTemp = dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex];
                                var ColumnValue = drTemp["ColumnValue"].ToString();
                                var ColumnName = drTemp["ColumnName"].ToString();
                                var drMoveUp = dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex + 1];
                                dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex]["ColumnName"] = drMoveUp["ColumnName"];
                                dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex]["ColumnValue"] = drMoveUp["ColumnValue"];
                                dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex + 1]["ColumnName"] = ColumnName;
                                dtVisible.Rows[lstboxvisiblecolumn.SelectedIndex + 1]["ColumnValue"] = ColumnValue;
                                dtVisible.AcceptChanges();
                                ViewState["dtVisible"] = dtVisible;
                                // Selection moves down with the column, matching the move-up
                                // behaviour.
                                lstboxvisiblecolumn.SelectedIndex = lstboxvisiblecolumn.SelectedIndex + 1;
                                InsertIntoListBox();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Functions
        /// <summary>
        /// Builds the two tables from the service only when neither is in ViewState, that is on the
        /// first load, and otherwise rebinds the edited tables. In each table, "ColumnName" holds
        /// the service's ColumnValue key and "ColumnValue" holds the localized text looked up with
        /// the service's ColumnName.
        /// </summary>
        private void InsertIntoListBox()
        {
            DataTable dtvisible = null;
            DataTable dthidden = null;
            try
            {
                // 0 means the work-progress feature is off for the current settings; it filters
                // that column out and chooses the visibility message.
                int IsWorkProgress = Convert.ToInt32(Authentication.CurrentSettings.IsWorkProgress);
                if (ViewState["dtHidden"] == null && ViewState["dtVisible"] == null)
                {
                    this.ServiceOpen("ServiceOrderService");
                    CustomizeGridColumn[] orderedcolumn = proxyServiceOrder.GetSegmentGridColumnOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company);
                    this.ServiceClose("ServiceOrderService");
                    dtvisible = new DataTable();
                    dtvisible.Columns.Add("ColumnValue");
                    dtvisible.Columns.Add("ColumnName");

                    dthidden = new DataTable();
                    dthidden.Columns.Add("ColumnValue");
                    dthidden.Columns.Add("ColumnName");
                    for (int i = 0; i < orderedcolumn.Length; i++)
                    {
                        ColumnName = orderedcolumn[i].ColumnName;
                        ColumnValue = orderedcolumn[i].ColumnValue;
                        ColumnOrder = orderedcolumn[i].ColumnOrder;
                        Visibility = orderedcolumn[i].Visibility;
                        // The overtime column, matched trimmed and case-insensitively, is listed
                        // only when the overtime setting is on; other columns always pass this
                        // test.
                        if (Authentication.CurrentSettings.OverTime || ColumnValue.Trim().ToLower() != "overtime")
                        {
                            if (Convert.ToBoolean(Visibility))
                            {
                                // With work progress off, the "WorkProgress" column is left out of
                                // both lists; this match is exact and case-sensitive.
                                if (!((IsWorkProgress == 0) && (ColumnValue == "WorkProgress")))
                                {
                                    DataRow drtmp = dtvisible.NewRow();
                                    // Display text comes from the resource key in the service's
                                    // ColumnName field.
                                    drtmp["ColumnValue"] = I18NResources.GetContMappByKey(ColumnName);
                                    drtmp["ColumnName"] = ColumnValue;
                                    dtvisible.Rows.Add(drtmp);
                                }
                            }
                            else
                            {
                                if (!((IsWorkProgress == 0) && (ColumnValue == "WorkProgress")))
                                {
                                    DataRow drtmp = dthidden.NewRow();
                                    drtmp["ColumnValue"] = I18NResources.GetContMappByKey(ColumnName);
                                    drtmp["ColumnName"] = ColumnValue;
                                    dthidden.Rows.Add(drtmp);
                                }
                            }
                        }
                    }
                    // From here on the ViewState tables are the working copy that every handler
                    // edits until the layout is saved.
                    ViewState["dtHidden"] = dthidden;
                    ViewState["dtVisible"] = dtvisible;
                }
                else
                {
                    dthidden = (System.Data.DataTable)ViewState["dtHidden"];
                    dtvisible = (System.Data.DataTable)ViewState["dtVisible"];
                }
                // Only the "allorders" grid shows a note about column visibility, in a form that
                // depends on whether work progress is on.
                if (ParentPage == "allorders")
                {
                    if (IsWorkProgress == 0)
                    {
                        lblMsgVisibility.Text = I18NResources.GetContMappByKey("CustomizedGrid._Visibility_Of_Column_");
                    }
                    else
                    {
                        lblMsgVisibility.Text =  I18NResources.GetContMappByKey("CustomizedGrid._Visibility_Of_Column_WP");
                    }
                }
                else
                {
                    lblMsgVisibility.Text = "";
                }
                // Both lists are rebound on each call, so every edit is shown at once.
                lstboxhiddencolumn.DataSource = dthidden;
                lstboxhiddencolumn.DataBind();
                lstboxvisiblecolumn.DataSource = dtvisible;
                lstboxvisiblecolumn.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }
        private string[] SplitColumnValue(HiddenField hdn)
        {
            return hdn.Value.Split('~');
        }
        /// <summary>
        /// Turns the two ViewState tables into one array for the service, hidden columns first and
        /// then visible ones. Each group's ColumnOrder restarts at 0, so order is only meaningful
        /// within a group, and the Visibility flag tells the groups apart.
        /// </summary>
        private void SaveCustomizeGridColumn()
        {
            try
            {
                int colOrder = 0;
                string ColumnValue = string.Empty;
                string ColumnOrder = string.Empty;

                System.Data.DataTable dtVisible = (System.Data.DataTable)ViewState["dtVisible"];
                System.Data.DataTable dtInVisible = (System.Data.DataTable)ViewState["dtHidden"];

                // Sized to hold every column from both tables, so each slot is filled by exactly
                // one of the two loops.
                CustomizeGridColumn[] gridcolumn = new CustomizeGridColumn[dtInVisible.Rows.Count + dtVisible.Rows.Count];
                bool Visible;
                for (int i = 0; i <= dtInVisible.Rows.Count - 1; i++)
                {
                    CustomizeGridColumn _gridColumn = new CustomizeGridColumn();
                    ColumnValue = dtInVisible.Rows[i]["ColumnName"].ToString();
                    // With 2 hidden and 3 visible columns, the array becomes hidden orders 0 and 1
                    // in slots 0 and 1, then visible orders 0, 1 and 2 in slots 2 to 4.
                    ColumnOrder = i.ToString();
                    Visible = false;
                    _gridColumn.ColumnValue = ColumnValue;
                    _gridColumn.ColumnOrder = Convert.ToInt32(ColumnOrder);
                    _gridColumn.Visibility = Visible;
                    gridcolumn[i] = _gridColumn;
                    colOrder++;
                }

                // colOrder already equals the hidden count here, so visible columns fill the slots
                // after the hidden ones.
                for (int i = 0; i <= dtVisible.Rows.Count - 1; i++)
                {
                    CustomizeGridColumn _gridColumn = new CustomizeGridColumn();
                    // The key is read from the "ColumnName" field and sent back as ColumnValue,
                    // the reverse of the mapping made when the tables were built.
                    ColumnValue = dtVisible.Rows[i]["ColumnName"].ToString();
                    ColumnOrder = Convert.ToString(i);
                    Visible = true;

                    _gridColumn.ColumnValue = ColumnValue;
                    _gridColumn.ColumnOrder = Convert.ToInt32(ColumnOrder);
                    _gridColumn.Visibility = Visible;
                    gridcolumn[colOrder] = _gridColumn;
                    colOrder++;
                }
                this.ServiceOpen("ServiceOrderService");
                proxyServiceOrder.SaveSegmentGridColumnOrder(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, gridcolumn);
                this.ServiceClose("ServiceOrderService");
                // Asks the parent to close the popup and refresh the named grid; the grid name is
                // JavaScript-string encoded so a quote or backslash in it cannot end the literal.
                ScriptManager.RegisterStartupScript(this, GetType(),
                                             "ClosePopUp",
                                             "parent.CloseCustomiseGridAndRefreshPage('" + HttpUtility.JavaScriptStringEncode(ParentPage) + "');", true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets every label, button caption and tooltip from the resource lookup for the current
        /// culture.
        /// </summary>
        private void ApplyCultureSpecificName()
        {
            this.lblHeader.Text = I18NResources.GetContMappByKey("_CustomizedGrid_");
            this.btnSaveGridColumn.Text = I18NResources.GetContMappByKey("_Save_");
            this.btnClose.Text = I18NResources.GetContMappByKey("_Close_");
            this.lblHiddenColumn.Text = I18NResources.GetContMappByKey("_Hidden_");
            this.lblVisibleColumn.Text = I18NResources.GetContMappByKey("_Visible_");
            this.lblMsgMandatory.Text = I18NResources.GetContMappByKey("CustomizedGrid._Mandatory_Column_Msg_");
            imgbtnInsert.ToolTip = I18NResources.GetContMappByKey("_AddSelectedColumn_");
            imgbtnRemove.ToolTip = I18NResources.GetContMappByKey("_RemoveSelectedColumn_");
            imgbtnMoveUp.ToolTip = I18NResources.GetContMappByKey("_MoveUp_");
            imgbtnMoveDown.ToolTip = I18NResources.GetContMappByKey("_MoveDown_");
            btnSaveGridColumn.ToolTip = I18NResources.GetContMappByKey("_Save_");
            btnClose.ToolTip = I18NResources.GetContMappByKey("_Close_");
        }

        [System.Web.Services.WebMethod]
        public static void ClearSessionVariables()
        {
        }
        #endregion
        #region Service Methods

        /// <summary>
        /// This method open a channel between Service and Client.
        /// </summary>
        /// <param name="servicesname">As a mandatory parameter you have to pass Service name 
        /// on which you want to open the service channel.
        /// </param>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService"))
                {
                    // Each call creates a fresh client, so the fault check below applies to a
                    // client that has not yet been used.
                    proxyServiceOrder = new ServiceOrder.ServiceOrderService.ServiceOrderClient();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == CommunicationState.Faulted)
                {
                    this.ServiceClose("SettingsService");
                }
                // Open is called only when the new channel is not already open.
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  This method close a opened channel between Service and Client.
        /// </summary>
        /// <param name="servicename">As a mandatory parameter you have to pass Service name 
        /// on which you want to close the service channel.
        /// </param>
        private void ServiceClose(string servicename)
        {
            try
            {
                // Close runs only when a client exists and is not already closed.
                if (servicename.Contains("ServiceOrderService") && proxyServiceOrder != null &&
                    proxyServiceOrder.State != CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method abort the opened channel between Service and client.
        /// </summary>
        /// <param name="servicesname">As a mandatory parameter you have to pass Service name 
        /// on which you want to abort the service channel.
        /// </param>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
                {
                    proxyServiceOrder.Abort();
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

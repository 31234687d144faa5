/*
 * Shows stock for one part in two linked grids. The part code and description are decrypted from
 * the query string, and the part-service web service is queried for stock per warehouse. Selecting
 * a warehouse row loads stock per bin location for that warehouse into the second grid. On first
 * load, a warehouse named in the query string is selected, or else the first row. The
 * per-warehouse result is kept in session under a key built from the part code, so the search
 * button filters it without a service call, while Clear reloads it from the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;
using ServiceOrder.PartService;
using System.ServiceModel;
using pribeVik.UserAuthentication;
using pribeVik.ServiceTechManager.DataContracts;

namespace ServiceOrder
{
    public partial class ViewInventory : System.Web.UI.Page
    {
        /// <summary>
        /// Part-service client; each ServiceOpen call replaces it with a new instance, and
        /// ServiceClose closes it after the single request.
        /// </summary>
        private PartServiceClient proxyPartService;

        /// <summary>
        /// Labels are refilled from the query string on every request. On first load the warehouses
        /// are bound and a default row is selected before the '&lt;' escaping below, so those first
        /// service calls get the unescaped code. Postback handlers run after this method, so they
        /// read the escaped label text.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Request.QueryString["partcode"] != null)
                {
                    lblPartCode.Text = Security.Decrypt(Request.QueryString["partcode"].ToString());
                }
                if (Request.QueryString["partdesc"] != null)
                {
                    lblDescription.Text = Security.Decrypt(Request.QueryString["partdesc"].ToString());
                }
                if (!IsPostBack)
                {
                    BindInventoryByWarehouses();
                    SetGridDefaultSelection(gvWarehouses, e);
                }
                ApplyCultureSpecificNames();
                lblPartCode.Text = lblPartCode.Text.Replace("<", "&lt;");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the warehouse code from the selected row's hidden field and loads its bin
        /// locations. It then paints the selected row light blue and every other row white.
        /// </summary>
        protected void gvWarehouses_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string warehouse = ((HiddenField)gvWarehouses.SelectedRow.FindControl("hdnWarehouseCode")).Value;
                BindInventoryByWarehousesLocation(warehouse);
                //Colour the selected row with appropriate color.
                foreach (GridViewRow gvr in gvWarehouses.Rows)
                {
                    if (gvr.RowIndex == gvWarehouses.SelectedIndex)
                    {
                        gvr.BackColor = System.Drawing.ColorTranslator.FromHtml("#A1DCF2");
                    }
                    else
                    {
                        gvr.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected void gvWarehouses_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                //Adding the column headers by using language translations
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    e.Row.Cells[0].Text = I18NResources.GetContMappByKey("_WarehouseCode_");
                    e.Row.Cells[1].Text = I18NResources.GetContMappByKey("_WarehouseName_");
                    e.Row.Cells[2].Text = I18NResources.GetContMappByKey("_InventoryAvailable_");
                    e.Row.Cells[3].Text = I18NResources.GetContMappByKey("_OnHand_");
                    e.Row.Cells[4].Text = I18NResources.GetContMappByKey("_Allocated_");
                    e.Row.Cells[5].Text = I18NResources.GetContMappByKey("_OnHold_");
                    e.Row.Cells[6].Text = I18NResources.GetContMappByKey("_OnOrder_");
                    e.Row.Cells[7].Text = I18NResources.GetContMappByKey("_Unit_");
                }
                //to hide empty grid rows, In order to show No records found message when there is no data.For that we created a empty entity and binding the grid.
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Rows bound from a placeholder entity have no warehouse code and are hidden,
                    // which leaves the grid with no visible data row.
                    InventoryByWarehouse entity = (InventoryByWarehouse)e.Row.DataItem;
                    if (entity.WarehouseCode == null || entity.WarehouseCode == string.Empty)
                    {
                        e.Row.Visible = false;
                    }
                    else
                    {
                        // Clicking anywhere on a real row posts back the GridView's select command
                        // for that row, e.g. "Select$2" for the third row, which raises
                        // SelectedIndexChanged.
                        e.Row.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(this.gvWarehouses, "Select$" + e.Row.RowIndex.ToString());
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected void gvWarehouseLocation_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                //Adding the column headers by using language translations
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    // This grid has a bin-location column instead of the available and on-order
                    // columns, so its indexes from 2 on differ from the warehouse grid.
                    e.Row.Cells[0].Text = I18NResources.GetContMappByKey("_WarehouseCode_");
                    e.Row.Cells[1].Text = I18NResources.GetContMappByKey("_WarehouseName_");
                    e.Row.Cells[2].Text = I18NResources.GetContMappByKey("_BinLocation_");
                    e.Row.Cells[3].Text = I18NResources.GetContMappByKey("_OnHand_");
                    e.Row.Cells[4].Text = I18NResources.GetContMappByKey("_Allocated_");
                    e.Row.Cells[5].Text = I18NResources.GetContMappByKey("_OnHold_");
                    e.Row.Cells[6].Text = I18NResources.GetContMappByKey("_Unit_");
                }
                //to hide empty grid rows, In order to show No records found message when there is no data.For that we created a empty entity and binding the grid.
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Same hiding rule as the warehouse grid: the placeholder row has no warehouse
                    // code.
                    InventoryByWarehouse entity = (InventoryByWarehouse)e.Row.DataItem;
                    if (entity.WarehouseCode == null || entity.WarehouseCode == string.Empty)
                    {
                        e.Row.Visible = false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Description : This method is used to bind warehouses based on part code.
        /// </summary>
        protected void BindInventoryByWarehouses()
        {
            InventoryByWarehouse[] listWarehouse = null;

            try
            {
                ServiceOpen("PartService");
                // The part code is trimmed here but not in the location query, and the company
                // comes from the current user rather than the query string.
                listWarehouse = proxyPartService.GetInventoryByWarehouse(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, lblPartCode.Text.Trim(), Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("PartService");
                // With no result, one empty entity is bound so the header still renders, while
                // RowDataBound hides the empty row.
                if (listWarehouse == null || listWarehouse.Count() < 1)
                {
                    List<InventoryByWarehouse> warehouseList = new List<InventoryByWarehouse>();
                    warehouseList.Add(new InventoryByWarehouse());

                    gvWarehouses.DataSource = warehouseList;
                    gvWarehouses.DataBind();
                }
                else
                {
                    gvWarehouses.DataSource = listWarehouse;
                    gvWarehouses.DataBind();
                }
                // The raw service result is cached, not the placeholder list, so the session value
                // may be null or an empty array. The search handler skips filtering when it is
                // null.
                Session[WareHouseFilterKey()] = listWarehouse;
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected void BindInventoryByWarehousesLocation(string warehouse)
        {
            InventoryByWarehouse[] listWarehouse = null;

            try
            {
                ServiceOpen("PartService");
                listWarehouse = proxyPartService.GetInventoryByWarehouseLocation(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, lblPartCode.Text, warehouse, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
                ServiceClose("PartService");
                // Location rows use the same entity type, and an empty result becomes one hidden
                // placeholder row.
                if (listWarehouse == null || listWarehouse.Count() < 1)
                {
                    List<InventoryByWarehouse> warehouseList = new List<InventoryByWarehouse>();
                    warehouseList.Add(new InventoryByWarehouse());

                    gvWarehouseLocation.DataSource = warehouseList;
                    gvWarehouseLocation.DataBind();
                }
                else
                {
                    gvWarehouseLocation.DataSource = listWarehouse;
                    gvWarehouseLocation.DataBind();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// sender must be a GridView. The check on Rows[0].Visible excludes the hidden placeholder
        /// row, so nothing is selected when no warehouse was found.
        /// </summary>
        private void SetGridDefaultSelection(object sender, EventArgs e)
        {
            try
            {
                if (((GridView)sender).Rows.Count > 0 && ((GridView)sender).Rows[0].Visible)
                {
                    String warehouse = String.Empty;
                    if (Request.QueryString["warehouse"] != null)
                    {
                        warehouse = Request.QueryString["warehouse"].ToString().Trim();
                    }
                    // The cast holds because a visible first row means a real array was bound in
                    // this request. The query-string warehouse is trimmed and compared
                    // case-sensitively with each trimmed code, e.g. "W01 " matches "W01".
                    IEnumerable<InventoryByWarehouse> selectedWarehouse = ((InventoryByWarehouse[])gvWarehouses.DataSource).Where(i => i.WarehouseCode.Trim().Equals(warehouse));
                    if (selectedWarehouse != null && selectedWarehouse.Count() > 0)
                    {
                        // The match's position in the bound array becomes the selected row index,
                        // and its locations are loaded directly.
                        int index = ((InventoryByWarehouse[])gvWarehouses.DataSource).ToList().IndexOf(selectedWarehouse.First());
                        gvWarehouses.SelectedIndex = index;
                        BindInventoryByWarehousesLocation(selectedWarehouse.First().WarehouseCode);
                    }
                    else
                    {
                        // With no match, the first row is selected and the change handler is
                        // called directly to load that row's locations and colour the rows.
                        gvWarehouses.SelectedIndex = 0;
                        gvWarehouses_SelectedIndexChanged(sender, e);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs on every request, so labels, the search placeholder and button captions are set
        /// from the resources on postbacks too.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_PartInventory_");
            lblPartDetails.Text = I18NResources.GetContMappByKey("_PartDetails_");
            lblPartCodeHeader.Text = I18NResources.GetContMappByKey("_AddCode_");
            lblDescriptionHeader.Text = I18NResources.GetContMappByKey("_Description_");
            lblInventoryByWarehouse.Text = I18NResources.GetContMappByKey("_InventoryByWarehouse_");
            lblInventoryByLoc.Text = I18NResources.GetContMappByKey("_InventoryByWareLocation_");
            String searchWarehouseWatermark = I18NResources.GetContMappByKey("_WarehouseSearchplaceHldr_");
            txtSearchWarehouse.Attributes.Add("placeholder", searchWarehouseWatermark);
            btnSearchWareHouse.Text = I18NResources.GetContMappByKey("_Search_");
            btnClearWareHouse.Text = I18NResources.GetContMappByKey("_Clear_");
        }

        /// <summary>
        /// A new client is created on each call when the name contains "PartService", then opened
        /// unless it is already open.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("PartService"))
                {
                    proxyPartService = new PartServiceClient();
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
        /// Closes only an existing client that is not already closed, so a repeat call does
        /// nothing.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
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
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("PartService") && proxyPartService != null)
                {
                    proxyPartService.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        protected void btnSearchWareHouse_Click(object sender, EventArgs e)
        {
            try
            {
                // Filters the cached per-warehouse list instead of calling the service. If the
                // session holds nothing for this part, the click changes nothing.
                if (Session[WareHouseFilterKey()] != null)
                {
                    InventoryByWarehouse[] warehouseData = (InventoryByWarehouse[])Session[WareHouseFilterKey()];
                    // Matching is case-insensitive on code or description, with the search text
                    // trimmed, e.g. " ab " matches code "MAB01". Empty text keeps every row.
                    warehouseData = warehouseData.Where(a => (a.WarehouseCode.ToLower().Contains(txtSearchWarehouse.Text.Trim().ToLower()) || (a.WarehouseDescription.ToLower().Contains(txtSearchWarehouse.Text.ToLower().Trim())))).ToArray();
                    // When nothing matches, placeholders are bound in both grids, which clears the
                    // location grid too. SetGridDefaultSelection then finds no visible row and
                    // selects nothing.
                    if (warehouseData == null || warehouseData.Count() < 1)
                    {
                        List<InventoryByWarehouse> warehouseList = new List<InventoryByWarehouse>();
                        warehouseList.Add(new InventoryByWarehouse());
                        gvWarehouses.DataSource = warehouseList;
                        gvWarehouses.DataBind();

                        List<InventoryByWarehouse> listLocation = new List<InventoryByWarehouse>();
                        listLocation.Add(new InventoryByWarehouse());
                        gvWarehouseLocation.DataSource = listLocation;
                        gvWarehouseLocation.DataBind();
                    }
                    else
                    {
                        gvWarehouses.DataSource = warehouseData;
                        gvWarehouses.DataBind();
                    }
                    // Re-running the default selection prefers the query-string warehouse if it
                    // survived the filter, and otherwise picks the first filtered row.
                    SetGridDefaultSelection(gvWarehouses, e);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The key appends the part code exactly as it appears in the query string, still
        /// encrypted, so each part keeps its own cached list within one session.
        /// </summary>
        private string WareHouseFilterKey()
        {
            return "WareHouseForFilter" + Request.QueryString["partcode"];
        }

        /// <summary>
        /// Clears the search box and reloads from the service, which also refreshes the cached
        /// list, then reapplies the default selection.
        /// </summary>
        protected void btnClearWareHouse_Click(object sender, EventArgs e)
        {
            try
            {
                txtSearchWarehouse.Text = "";
                BindInventoryByWarehouses();
                SetGridDefaultSelection(gvWarehouses, e);
            }
            catch (Exception)
            {
            }
        }
    }
}

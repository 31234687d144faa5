/*
 * Runs an equipment search popup. The search button folds six text boxes into one pipe-separated
 * string, fetches one page of matches from the equipment service, and updates the grid, the pager
 * and the select button. Paging comes back through the pager control's PageIndexChanged, which is
 * reattached on every load; the handler moves the grid's PageIndex and refetches through
 * gvEquipments_SelectedIndexChanged and BindEquipments. The service client is created and opened
 * just before each fetch and closed after it. After each search, clear and page change, the
 * modelSearch query value is passed to the client disableSearchFields function, and a request
 * without a current user only gets a script that closes the popup and reloads its parent.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using ServiceOrder.EquipmentService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using ServiceOrder.UserControls;
using System.Text;
using System.Globalization;

namespace ServiceOrder
{
    public partial class EuipmentLookup : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the new client made by each ServiceOpen call; it is meant to be used only between
        /// that call and the matching ServiceClose in BindEquipments.
        /// </summary>
        EquipmentServiceClient proxyEquipment;
        /// <summary>
        /// Overwritten from the query string on every Page_Load, so the initial "1" is replaced
        /// even when the parameter is absent, and it then becomes null. btnClear_Click keeps the
        /// customer box when this equals "1".
        /// </summary>
        private string modelSearch = "1";
        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a signed-in user nothing else is set up: the registered script asks the
                // parent window to close this popup and reload, and the method returns early.
                if (Authentication.CurrentUser == null)
                {
                    var loginValue = FormsAuthentication.LoginUrl;
                    ScriptManager.RegisterStartupScript(this, GetType(), "ClosePopUp", "parent.closeandReload();", true);
                    return;
                }
                gvEquipments.SelectedIndex = -1;
                // Delegates assigned in code are not carried between requests, so the pager
                // handler is attached on every load, postbacks included; without this a pager
                // click would not reach gvEquipments_PageIndexChanging.
                ucPaging.PageIndexChanged = new EventHandler<PageChangedEventArgs>(gvEquipments_PageIndexChanging);
                // A missing parameter yields null, which ToScriptArgument turns into an empty
                // argument list, giving disableSearchFields().
                modelSearch = Request.QueryString["modelSearch"];
                if (!IsPostBack)
                {
                    // Localized texts and the InitVar script are produced on the first request
                    // only; postbacks rely on the controls keeping what was set here.
                    ApplyCultureSpecificNames();
                }
            }
            catch
            {
                throw;
            }
        }

        protected void gvEquipments_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            try
            {
                // Copies page and section from the sending pager back into ucPaging so both stay
                // in step before the refetch.
                int currentPage = ((GridPagingControl)sender).CurrentPage;
                ucPaging.CurrentPage = currentPage;

                int currentSection = ((GridPagingControl)sender).CurrentSection;
                ucPaging.CurrentSection = currentSection;
                // The pager reports a one-based page number while GridView.PageIndex is
                // zero-based, hence the minus one: choosing page 3 sets PageIndex 2.
                gvEquipments.PageIndex = e.NewPageIndex - 1;

                gvEquipments.SelectedIndex = 0;
                // Rows.Count still reflects the previous bind, so the refetch in
                // gvEquipments_SelectedIndexChanged happens only when results are already shown;
                // with an empty grid the index moves but nothing is reloaded.
                if (gvEquipments.Rows.Count > 0)
                {
                    gvEquipments.SelectedIndex = 0;
                    gvEquipments_SelectedIndexChanged(null, null);
                }
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "disableSearchFields", "disableSearchFields(" + ToScriptArgument(modelSearch) + ");", true);
            }
            catch
            {
                throw;
            }
        }

        #endregion Events

        #region Button Click Events

        protected void btnSearchEquipment_Click(object sender, EventArgs e)
        {
            try
            {
                // A new search always starts from the first page: PageIndex goes to 0 and the
                // pager is reset before BindEquipments reads PageIndex.
                gvEquipments.PageIndex = 0;
                ucPaging.ResetPaging();
                BindEquipments();
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "disableSearchFields", "disableSearchFields(" + ToScriptArgument(modelSearch) + ");", true);
            }
            catch (Exception ex)
            {
                // Queues a client alert with fixed text, then rethrows so the exception still
                // leaves the handler.
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "equipmentAlert('Something went wrong','ERROR');", true);
                throw ex;
            }
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // When modelSearch is "1" the customer box keeps its text, and the other search
                // boxes are not touched here. The grid is not rebound; only the pager total is
                // zeroed and the select button disabled.
                if (modelSearch != "1")
                {
                    txtCustomer.Text = "";
                }
                ucPaging.TotalCount = 0;
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "disableSearchFields", "disableSearchFields(" + ToScriptArgument(modelSearch) + ");", true);
                btnSelectEquipment.Enabled = false;
                btnSelectEquipment.CssClass = "buttonStyleDisable medium btnCommonStyleDisabled";
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "equipmentAlert('Something went wrong','ERROR');", true);
                throw ex;
            }
        }

        #endregion Button Click Events

        #region Functions

        /// <summary>
        /// Fetches the current page of matches for the search boxes. On results it binds the grid,
        /// sets the pager total and enables the select button; otherwise it empties the grid,
        /// zeroes the pager and shows a not-found alert.
        /// </summary>
        private void BindEquipments()
        {
            EquipmentInfo[] Equipments = null;

            try
            {
                // Fields go in a fixed order: model, unit, serial, category, customer unit,
                // customer. Each blank or whitespace-only box is sent as "%%". Example: model
                // "X1", serial "S9" and the rest empty give "X1|%%|S9|%%|%%|%%".
                string search = (txtModel.Text.Trim() == string.Empty ? "%%" : txtModel.Text.Trim()) + "|" + (txtUnit.Text.Trim() == string.Empty ? "%%" : txtUnit.Text.Trim()) + "|" + (txtSerialNo.Text.Trim() == string.Empty ? "%%" : txtSerialNo.Text.Trim()) + "|" + (txtProductCategory.Text.Trim() == string.Empty ? "%%" : txtProductCategory.Text.Trim()) + "|" + (txtCustomerUnit.Text.Trim() == "" ? "%%" : txtCustomerUnit.Text.Trim()) + "|" + (txtCustomer.Text.Trim() == "" ? "%%" : txtCustomer.Text.Trim());
                // The second search argument is always "%%" here.
                string search1 = "%%";
                ServiceOpen("EquipmentService");
                // Passing the grid's PageSize and zero-based PageIndex asks the service for only
                // the rows of the current page.
                Equipments = proxyEquipment.GetCustomerEquipmentDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company
                    , search, search1, Authentication.CurrentUser.EmployeeNo,
                            1, gvEquipments.PageSize, gvEquipments.PageIndex, 0, Authentication.CurrentUser.ERPDataLang);
                // Reached only when the call returns; an exception from
                // GetCustomerEquipmentDetails skips the close and propagates.
                ServiceClose("EquipmentService");
                if (Equipments != null && Equipments.Length > 0)
                {
                    gvEquipments.DataSource = Equipments.ToList();
                    gvEquipments.DataBind();
                    ucPaging.PageSize = gvEquipments.PageSize;
                    // The pager total comes from the first record's TotalCount, not from the array
                    // length, which covers only the current page: TotalCount may be 47 while this
                    // array holds ten rows.
                    ucPaging.TotalCount = Equipments[0].TotalCount;
                    btnSelectEquipment.Enabled = true;
                    btnSelectEquipment.CssClass = "buttonStyle medium btnCommonStyle";
                }
                else
                {
                    // Binding an empty list clears rows left from an earlier search, so Rows.Count
                    // below is 0 and no row gets selected.
                    gvEquipments.DataSource = new List<EquipmentInfo>();
                    gvEquipments.DataBind();
                    ucPaging.TotalCount = 0;
                    String strMessage = "No data found matching search criteria";
                    String strWarning = "Equipment not found";
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "equipmentAlert('" + strMessage + "','" + strWarning + "');", true);
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "disableSearchFields", "disableSearchFields(" + ToScriptArgument(modelSearch) + ");", true);
                }

                if (gvEquipments.Rows.Count > 0)
                {
                    gvEquipments.SelectedIndex = 0;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns the query value into a JavaScript literal for the inline disableSearchFields call.
        /// Null or empty gives nothing, and an integer (trimmed, optional sign) is rewritten in
        /// invariant form. A boolean becomes lowercase true or false, and anything else becomes a
        /// double-quoted, JavaScript-encoded string. Examples: " +1" gives 1, "True" gives true,
        /// and abc gives "abc" with quotes.
        /// </summary>
        private static string ToScriptArgument(string value)
        {
            int number;
            bool flag;
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            if (int.TryParse(value.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            if (bool.TryParse(value, out flag))
                return flag ? "true" : "false";
            return HttpUtility.JavaScriptStringEncode(value, true);
        }

        #endregion Funtions


        /// <summary> 
        /// Used to Open Service Method
        /// </summary> 
        /// <param name="servicesname"></param>
        /// <returns>None</returns>

        private void ServiceOpen(string servicesname)
        {
            try
            {

                // Creates a fresh client on each call, replacing the previous proxyEquipment
                // instance. A newly created WCF client is in the Created state, so the Open branch
                // below runs.
                if (servicesname.Contains("EquipmentService"))
                {
                    proxyEquipment = new EquipmentService.EquipmentServiceClient();

                }

                if (servicesname.Contains("EquipmentService") && proxyEquipment.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("EquipmentService");

                }

                if (servicesname.Contains("EquipmentService") && proxyEquipment.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyEquipment.Open();
                }


            }
            catch (Exception)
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

                // Closes only a client that exists and is not already Closed, so a second call in
                // a row does nothing.
                if (servicesname.Contains("EquipmentService") && proxyEquipment != null && proxyEquipment.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyEquipment.Close();

                }
            }
            catch (Exception)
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

                if (servicesname.Contains("EquipmentService") && proxyEquipment != null)
                {
                    if (proxyEquipment == null)
                        proxyEquipment = new EquipmentService.EquipmentServiceClient();

                    proxyEquipment.Abort();

                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Emits two global script variables, selatleastonesrchkey and alert, holding localized
        /// texts for client code, then fills labels, button texts and text-box placeholders from
        /// the resource lookup.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            string sKey = "";
            string sText = "";
            StringBuilder stbLabelText = new StringBuilder();
            sKey = "selatleastonesrchkey";
            sText = I18NResources.GetContMappByKey("_SelAtleastOneSrchKey_");
            stbLabelText.Append(sKey + "='" + sText + "';");

            sKey = "alert";
            sText = I18NResources.GetContMappByKey("AlertHdr");
            stbLabelText.Append(sKey + "='" + sText + "';");

            lblHeader.Text = I18NResources.GetContMappByKey("_EquipLookUp_");
            lgdSearch.Text = I18NResources.GetContMappByKey("_SrchEquip_");
            lblModel.Text = I18NResources.GetContMappByKey("_Model_");
            txtModel.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_ModelCode_"));
            lblUnit.Text = I18NResources.GetContMappByKey("_Unit_");
            txtUnit.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_UnitNo_"));
            lblSerialNo.Text = I18NResources.GetContMappByKey("_lblSerialNo_");
            txtSerialNo.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_SerialNo_"));
            lblProductCategory.Text = I18NResources.GetContMappByKey("_ProductCategory_");
            txtProductCategory.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_ProductCategory_"));
            btnSearchEquipment.Text = I18NResources.GetContMappByKey("_Search_");
            btnClear.Text = I18NResources.GetContMappByKey("_Clear_");
            lblSearchInst.Text = I18NResources.GetContMappByKey("_NoteInfo_");
            btnSelectEquipment.Text = I18NResources.GetContMappByKey("_SelEquip_");
            lblCustomer.Text = I18NResources.GetContMappByKey("_CCustomer_");
            lblCustomerUnit.Text = I18NResources.GetContMappByKey("_CustomerMachine_");
            txtCustomer.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_CustPlaceHldr_"));
            txtCustomerUnit.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_CustMachineNo_"));
            // The script tags are written into the string because this overload of
            // RegisterClientScriptBlock does not add them. The InitVar key means the block is
            // emitted once per page render.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "InitVar", "<script>" + stbLabelText.ToString() + ";</script>");
        }

        /// <summary>
        /// Each FindControl result is cast and used directly, so the header template must contain
        /// every one of these label IDs.
        /// </summary>
        private void ApplyGridCultureSpecificNames(GridViewRowEventArgs e)
        {
            ((Label)e.Row.FindControl("lblModelHdr")).Text = I18NResources.GetContMappByKey("_Model_");
            ((Label)e.Row.FindControl("lblModelDescHdr")).Text = I18NResources.GetContMappByKey("_Description_");
            ((Label)e.Row.FindControl("lblProductCategoryHdr")).Text = I18NResources.GetContMappByKey("_ProductCategory_");
            ((Label)e.Row.FindControl("lblUnitHdr")).Text = I18NResources.GetContMappByKey("_Unit_");
            ((Label)e.Row.FindControl("lblSerialHdr")).Text = I18NResources.GetContMappByKey("_Serial_");
            ((Label)e.Row.FindControl("lblPhysicalStatusHdr")).Text = I18NResources.GetContMappByKey("_PhysicalStatus_");
            ((Label)e.Row.FindControl("lblCustomerNameHdr")).Text = I18NResources.GetContMappByKey("_CustomerName_");
            ((Label)e.Row.FindControl("lblCustomerHdr")).Text = I18NResources.GetContMappByKey("_CustomerCode_");
            ((Label)e.Row.FindControl("lblCustomerUnitHdr")).Text = I18NResources.GetContMappByKey("_CustomerMachine_");
        }

        protected void gvEquipments_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only the header row is localized; data rows are left to their binding.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                ApplyGridCultureSpecificNames(e);
            }
        }

        /// <summary>
        /// Also called directly with null arguments from the pager handler. When the grid has rows,
        /// it refetches the current page through BindEquipments, which selects the first row again.
        /// </summary>
        protected void gvEquipments_SelectedIndexChanged(object sender, PageChangedEventArgs e)
        {
            try
            {
                if (gvEquipments.Rows.Count > 0)
                {
                    int rowIndex = gvEquipments.SelectedIndex;
                    BindEquipments();

                }

            }
            catch
            {
                throw;
            }
        }
    }
}

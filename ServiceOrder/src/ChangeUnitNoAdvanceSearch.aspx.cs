/*
 * Lets a user search equipment and map the chosen unit to a service order segment. On the first
 * request, Page_Load copies the query-string context into hidden fields and labels. The search and
 * pager handlers call BindEquipmentInfo, which fetches one page of equipment from the equipment
 * service. It filters by the text boxes or, when the same-configuration box is checked, by the
 * configuration code. Selecting a row enables the submit button, and btnSubmit_Click sends the
 * selected row's values to the service order service, then emits a closeWindow script. Every
 * service call is bracketed by ServiceOpen and ServiceClose, which build a new client per call.
 */
#region Using Directives

using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using ServiceOrder.EquipmentService;
using ServiceOrder.ServiceOrderService;
using ServiceOrder.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

#endregion Using Directives

namespace ServiceOrder
{
    /// <summary>
    /// Change unit no, from sent to serviceorder on search condition.
    /// </summary>  
    public partial class ChangeUnitNoAdvanceSearch : System.Web.UI.Page
    {
        #region Private Member
        /// <summary>
        /// Equipment service client, rebuilt by each ServiceOpen("EquipmentService") call on this
        /// instance and closed by ServiceClose; null until then.
        /// </summary>
        private EquipmentServiceClient proxyEquipment;
        /// <summary>
        /// Service order client, filled by ServiceOpen("ServiceOrderService"); btnSubmit_Click uses
        /// this page's own field and ServiceAbort tears it down after a failure.
        /// </summary>
        private ServiceOrderClient proxyServiceOrder;
        #endregion Private Member

        #region Events section

        #region Page Event section

        /// <summary>
        /// Handles Pages Load event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the header keeps following the
            // IsAddUnit query value.
            ApplyCultureSpecificNames();
            // Controls are rebuilt on every request, so the pager handler must be attached each
            // time; otherwise pager clicks would not reach SegmentGrid_PageIndexChanging and the
            // grid would not rebind.
            ucPaging.PageIndexChanged = new System.EventHandler<PageChangedEventArgs>(this.SegmentGrid_PageIndexChanging);
            if (!IsPostBack)
            {
                // Shows "so - sos" HTML-encoded; with both keys missing the label reads " - ".
                lblSerOrdV.Text = HttpUtility.HtmlEncode(Request.QueryString["so"] + " - " + Request.QueryString["sos"]);
                if (Request.QueryString["customer"] != null && Request.QueryString["customer"].ToString() != string.Empty)
                {
                    // The customer value is URL-decoded once more before encoding, so a doubly
                    // encoded %2520 ends up as a space.
                    lblCustomerV.Text = HttpUtility.HtmlEncode(Server.UrlDecode(Request.QueryString["customer"]));
                }
                if (Request.QueryString["so"] != null && Request.QueryString["so"].ToString() != string.Empty)
                {
                    // Later handlers read the hidden fields rather than the query string, so these
                    // values survive postbacks.
                    hdnSO.Value = Request.QueryString["so"].ToString();
                }
                if (Request.QueryString["sos"] != null && Request.QueryString["sos"].ToString() != string.Empty)
                {
                    hdnSOS.Value = Request.QueryString["sos"].ToString();
                }
                if (Request.QueryString["company"] != null && Request.QueryString["company"].ToString() != string.Empty)
                {
                    hdnCompany.Value = Request.QueryString["company"].ToString();
                }
                else
                {
                    // With no company in the query, searches are scoped to the logged-in user's
                    // company.
                    hdnCompany.Value = Authentication.CurrentUser.Company;
                }
                if (Request.QueryString["customercode"] != null && Request.QueryString["customercode"].ToString() != string.Empty)
                {
                    hdnCustomerCode.Value = Request.QueryString["customercode"].ToString();
                }
                if (Request.QueryString["configCode"] != null && Request.QueryString["configCode"].ToString() != string.Empty)
                {
                    hdnConfigurationCode.Value = Request.QueryString["configCode"].ToString();
                }

                if (Request.QueryString["allowunitsmulconfigurations"] != null && Request.QueryString["allowunitsmulconfigurations"].ToString() != string.Empty)
                {
                    hdnAllowUnitsMulConfigurations.Value = Request.QueryString["allowunitsmulconfigurations"].ToString();
                    // Convert.ToBoolean accepts only "true" or "false" (any case) and throws
                    // otherwise. "False" means units may not span configurations, so the
                    // header-change box starts checked; "true" leaves it unchecked.
                    if (!Convert.ToBoolean(Request.QueryString["allowunitsmulconfigurations"].ToString()))
                    {
                        chkChangeUnitOnSOHeader.Checked = true;
                    }
                    else
                    {
                        chkChangeUnitOnSOHeader.Checked = false;
                    }
                }
                // Exact, case-sensitive match: only "true" hides the "or" label and the
                // same-configuration toggle, and "True" does not.
                if (Request.QueryString["IsAddUnit"] != null && Request.QueryString["IsAddUnit"].ToString() == "true")
                {
                    lblOr.Visible = false;
                    divToggle.Visible = false;
                }

                // The pager's size of 10 is what BindEquipmentInfo passes to the service as the
                // page size.
                ucPaging.PageSize = 10;
                ucPaging.CurrentPage = 1;

                // Binding an empty array renders the grid's empty state until the first search.
                equipmentInfoGrid.DataSource = new String[] { };
                equipmentInfoGrid.DataBind();
            }
        }

        /// <summary>
        /// Apply Culture Specific Names
        /// </summary>       
        private void ApplyCultureSpecificNames()
        {
            // Uses the same IsAddUnit test as Page_Load to pick the add-unit or change-unit header
            // text.
            if (Request.QueryString["IsAddUnit"] != null && Request.QueryString["IsAddUnit"].ToString() == "true")
            {
                lblHeader.Text = I18NResources.GetContMappByKey("_AddUnitAdvanceSeachHdr_");
            }
            else
            {
                lblHeader.Text = I18NResources.GetContMappByKey("_ChangeUnitAdvanceSeachHdr_");
            }
            lblChangeUnitOnSOHeader.Text = I18NResources.GetContMappByKey("_ChangeUnitNoSOHeader_");
            lblServiceOrderDetails.Text = I18NResources.GetContMappByKey("_ServiceOrderDetails_");
            lblSerOrdK.Text = I18NResources.GetContMappByKey("_ServiceOrder_Segment_");
            lblCustomerK.Text = I18NResources.GetContMappByKey("_Customer_") + " :";
            lblSearchEquipmentHdr.Text = I18NResources.GetContMappByKey("_SrchEquip_");
            lblUnit.Text = I18NResources.GetContMappByKey("_UnitNum_");
            lblSerialNo.Text = I18NResources.GetContMappByKey("_lblSerialNo_");
            lblCustomerMCCode.Text = I18NResources.GetContMappByKey("_CustomerMachineCode_");
            btnSearch.Text = I18NResources.GetContMappByKey("_Search_");
            btnClear.Text = I18NResources.GetContMappByKey("_Clear_");
            lblEnterInfo.Text = I18NResources.GetContMappByKey("_NoteInfo_");
            lblOr.Text = I18NResources.GetContMappByKey("_Or_");
            lblSameConfigUnits.Text = I18NResources.GetContMappByKey("_ViewSameConfigurationUnits_");
            btnSumbit.Text = I18NResources.GetContMappByKey("_lblMapUnitToSO_");


            // Placeholders reuse the same resource keys as the matching labels.
            txtUnitNo.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_UnitNum_"));
            txtSrNo.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_lblSerialNo_"));
            txtCustMCCode.Attributes.Add("placeholder", I18NResources.GetContMappByKey("_CustomerMachineCode_"));
        }

        /// <summary>
        /// Handles btnSearch_Click event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // In same-configuration mode the three text filters are cleared, disabled and
                // greyed, so the search uses only the configuration code. Otherwise they are
                // re-enabled and keep their text; ColorTranslator.FromHtml("") yields Color.Empty,
                // restoring the default background.
                if (chkSameConfigUnits.Checked)
                {
                    txtUnitNo.Enabled = false;
                    txtUnitNo.Text = "";
                    txtUnitNo.BackColor = ColorTranslator.FromHtml("#d7dbdd");

                    txtSrNo.Enabled = false;
                    txtSrNo.Text = "";
                    txtSrNo.BackColor = ColorTranslator.FromHtml("#d7dbdd");

                    txtCustMCCode.Enabled = false;
                    txtCustMCCode.Text = "";
                    txtCustMCCode.BackColor = ColorTranslator.FromHtml("#d7dbdd");
                }
                else
                {
                    txtUnitNo.Enabled = true;
                    txtUnitNo.BackColor = ColorTranslator.FromHtml("");

                    txtSrNo.Enabled = true;
                    txtSrNo.BackColor = ColorTranslator.FromHtml("");

                    txtCustMCCode.Enabled = true;
                    txtCustMCCode.BackColor = ColorTranslator.FromHtml("");
                }

                // A new search always restarts at page 1, so it never reuses the page number of an
                // earlier search.
                ucPaging.ResetPaging();
                ucPaging.CurrentPage = 1;
                ucPaging.Visible = true;

                BindEquipmentInfo();
                // Selects the first row when results exist, which enables the submit button.
                SetGridDefaultSelection(equipmentInfoGrid, e);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles btnClear_Click event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Same enable/disable rules as the search, except the text boxes are cleared in
                // both branches.
                if (chkSameConfigUnits.Checked)
                {
                    txtUnitNo.Enabled = false;
                    txtUnitNo.Text = "";
                    txtUnitNo.BackColor = ColorTranslator.FromHtml("#d7dbdd");

                    txtSrNo.Enabled = false;
                    txtSrNo.Text = "";
                    txtSrNo.BackColor = ColorTranslator.FromHtml("#d7dbdd");

                    txtCustMCCode.Enabled = false;
                    txtCustMCCode.Text = "";
                    txtCustMCCode.BackColor = ColorTranslator.FromHtml("#d7dbdd");
                }
                else
                {
                    txtUnitNo.Enabled = true;
                    txtUnitNo.Text = "";
                    txtUnitNo.BackColor = ColorTranslator.FromHtml("");

                    txtSrNo.Enabled = true;
                    txtSrNo.Text = "";
                    txtSrNo.BackColor = ColorTranslator.FromHtml("");

                    txtCustMCCode.Enabled = true;
                    txtCustMCCode.Text = "";
                    txtCustMCCode.BackColor = ColorTranslator.FromHtml("");
                }
                // Empties the grid, hides the pager and disables submit, so nothing can be mapped
                // until a new search and selection.
                equipmentInfoGrid.DataSource = new String[] { };
                equipmentInfoGrid.DataBind();
                ucPaging.Visible = false;
               
                btnSumbit.Enabled = false;
                btnSumbit.CssClass = "buttonStyleDisable medium btnCommonStyleDisabled";
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Page Event section

        #region others

        /// <summary>
        /// get grid data
        /// </summary>        
        public void BindEquipmentInfo()
        {
            EquipmentInfo[] eqInfo = null;
            // The service call goes through the proxy of a separately constructed page object,
            // whose proxyEquipment ServiceOpen fills; this page's own proxyEquipment field is not
            // touched here.
            ChangeUnitNoAdvanceSearch ucObj = new ChangeUnitNoAdvanceSearch();
            List<EquipmentInfo> newEquipInfo = null;
            string configCode = "";
            // Customer code is the default filter; same-configuration mode below replaces it.
            string customerCode = hdnCustomerCode.Value;

            try
            {
                // Clearing first means an empty result leaves no rows from the previous page or
                // search.
                equipmentInfoGrid.DataSource = new String[] { };
                equipmentInfoGrid.DataBind();

                // Same-configuration mode sends the stored configuration code and an empty
                // customer code. Otherwise it sends the customer code with an empty configuration
                // code.
                if (chkSameConfigUnits.Checked)
                {
                    configCode = hdnConfigurationCode.Value;
                    customerCode = "";
                }

                ucObj.ServiceOpen("EquipmentService");
                // The page number and page size come from the pager, so which page is fetched
                // depends on ucPaging.CurrentPage, not on the grid's PageIndex.
                eqInfo = ucObj.proxyEquipment.GetEquipments(Authentication.CurrentUser.AccessToken, hdnCompany.Value, "", customerCode, Authentication.CurrentUser.EmployeeNo,
                                                            10, txtUnitNo.Text, txtSrNo.Text, txtCustMCCode.Text, ucPaging.CurrentPage, ucPaging.PageSize, configCode, 
                                                            Authentication.CurrentUser.ERPDataLang);
                ucObj.ServiceClose("EquipmentService");

                if (eqInfo != null && eqInfo.Length > 0)
                {
                    newEquipInfo = new List<EquipmentInfo>();
                    newEquipInfo.AddRange(eqInfo.ToList());
                    // The first record's TotalCount is handed to the pager as the total across all
                    // pages; an empty or null result sets it to 0.
                    ucPaging.TotalCount = eqInfo.FirstOrDefault().TotalCount;
                }
                else
                {
                    ucPaging.TotalCount = 0;
                }

                // newEquipInfo is non-null only when eqInfo had items, so the grid is rebound only
                // for a non-empty result.
                if (newEquipInfo != null && newEquipInfo.Count > 0)
                {
                    equipmentInfoGrid.DataSource = newEquipInfo;
                    equipmentInfoGrid.DataBind();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles btnSubmit_Click event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Carries the header-change choice to the service as the string "yes" or "no".
            String check = string.Empty;
            try
            {

                pribeVik.ServiceTechManager.DataContracts.ServiceOrder updConfigEmp = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder newConfigEmp = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();

                String serviceorder = hdnSO.Value;
                String serviceordersegment = hdnSOS.Value;
                // Needs a selected row. If none is selected, SelectedRow is null and the exception
                // lands in the catch below, which shows its message in an alert.
                String custMachineCode = ((Label)equipmentInfoGrid.SelectedRow.FindControl("lblCustMCCode")).Text;
                // The lblUnitNo text is what the service receives as serialNoSelected and what the
                // success message shows; lblSerialNo is sent separately as serialNo.
                String serialNoSelected = ((Label)equipmentInfoGrid.SelectedRow.FindControl("lblUnitNo")).Text;
                String modelCode = ((Label)equipmentInfoGrid.SelectedRow.FindControl("lblModelCode")).Text;
                String serialNo = ((Label)equipmentInfoGrid.SelectedRow.FindControl("lblSerialNo")).Text;
                if (chkChangeUnitOnSOHeader.Checked)
                {
                    check = "yes";
                }
                else
                {
                    check = "no";
                }

                // Opens this page's own service order client, unlike BindEquipmentInfo.
                ServiceOpen("ServiceOrderService");
                // Only a true result registers the success script; a false result shows nothing
                // and the window stays open.
                if (proxyServiceOrder.ChangeServiceOrder(Authentication.CurrentUser.AccessToken,
                                                        Authentication.CurrentUser.EmployeeNo,
                                                        Authentication.CurrentUser.Company,
                                                        Convert.ToString(Authentication.CurrentUser.CultureID),
                                                        check, serviceorder,
                                                        serviceordersegment, custMachineCode,
                                                        serialNoSelected, modelCode,
                                                        serialNo, Authentication.CurrentUser))
                {
                    String successTitle = String.Empty;
                    String successMsg = String.Empty;
                    successTitle = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    successMsg = String.Format(I18NResources.GetContMappByKey("_ChangeUnitSuccessMsg_"), serialNoSelected);

                    // Calls closeWindow with order, segment, company, unit, status, customer code,
                    // customer, message and title. Each value is JavaScript-string encoded so
                    // quotes cannot end the literals, and newlines are stripped from the message.
                    // A missing "so" or "sos" key makes ToString throw into the catch.
                    ScriptManager.RegisterClientScriptBlock(
                            this, this.GetType(),
                            "Warning",
                        "<script>closeWindow('"
                        + HttpUtility.JavaScriptStringEncode(Request.QueryString["so"].ToString())
                            + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["sos"].ToString())
                            + "','" + HttpUtility.JavaScriptStringEncode(Authentication.CurrentUser.Company)
                            + "','" + HttpUtility.JavaScriptStringEncode(serialNoSelected)
                            + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["status"])
                            + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customercode"])
                            + "','" + HttpUtility.JavaScriptStringEncode(Request.QueryString["customer"])
                            + "','" + HttpUtility.JavaScriptStringEncode(successMsg.Replace(System.Environment.NewLine, ""))
                            + "','" + HttpUtility.JavaScriptStringEncode(successTitle)
                        + "');</script>", false);
                }
                // Reached after either service result; when an exception is thrown the catch
                // aborts the client instead.
                ServiceClose("ServiceOrderService");
            }
            catch (Exception ex)
            {
                //abort communication object.
                ServiceAbort("ServiceOrderService");
                // The error is classified by its message text. ERP-connection markers get a
                // localized connection warning, AUTHORIZATIONFAILED redirects to the forms login
                // page, and anything else is shown as an alert with the JavaScript-encoded
                // message.
                if (ex.Message.Contains("GenericBDEError") || ex.Message.Contains("NORESPONSERECEIVED") || ex.Message.Contains("Failure"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(),
                                                             I18NResources.GetContMappByKey("_Warning_"),
                         "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','"
                         + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    String pageUrl = FormsAuthentication.LoginUrl;
                    Response.Redirect(pageUrl, true);

                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "Alert",
                        "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }
            }
        }

        /// <summary>
        /// Set Grid Default Selection
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        private void SetGridDefaultSelection(object sender, EventArgs e)
        {
            GridView gridView = null;
            try
            {
                // The sender is cast with "as", so a non-GridView sender makes the cast null and
                // this line throws. Nothing happens unless the first row exists and is visible.
                if ((sender as GridView).Rows.Count > 0 && (sender as GridView).Rows[0].Visible)
                {
                    gridView = sender as GridView;
                    if (equipmentInfoGrid.SelectedIndex < 0)
                    {
                        // An existing selection is kept; only an unselected grid is moved to the
                        // first row.
                        equipmentInfoGrid.SelectedIndex = 0;
                    }

                    if (equipmentInfoGrid.Rows.Count > 0)
                    {
                        // Called directly rather than raised by the grid, to enable the submit
                        // button.
                        EquipmentInfoGrid_SelectedIndexChanged(gridView, e);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Handles EquipmentInfoGrid_SelectedIndexChanged event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        public void EquipmentInfoGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores sender and e, which is why SegmentGrid_PageIndexChanging can pass nulls.
            btnSumbit.Enabled = true;
            btnSumbit.CssClass = "buttonStyle medium btnCommonStyle";
        }

        /// <summary>
        ///Handlesthe row data bounded event for equipmentInfoGrid Grid
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">The row event arguments</param>
        protected void EquipmentInfoGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Makes a click anywhere on a data row post back as a grid select command,
                    // which raises SelectedIndexChanged. For example, the third row posts
                    // "Select$2".
                    e.Row.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(this.equipmentInfoGrid, "Select$" + e.Row.RowIndex);
                }

                if (e.Row.RowType == DataControlRowType.Header)
                {
                    // Header labels are localized here because header cells are created during
                    // data binding.
                    ApplyEquipmentInfoGridHeaders(e);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Apply datagridHeaders
        /// </summary>        
        private void ApplyEquipmentInfoGridHeaders(GridViewRowEventArgs e)
        {
            String CultureID = Authentication.CurrentUser.CultureID.ToString();
            ((Label)e.Row.FindControl("lblUnitNoHdr")).Text = I18NResources.GetContMappByKey("_UnitNum_");
            ((Label)e.Row.FindControl("lblEquipmentTypeHdr")).Text = I18NResources.GetContMappByKey("_EquipmentType_");
            ((Label)e.Row.FindControl("lblModelCodeHdr")).Text = I18NResources.GetContMappByKey("_Model_");
            ((Label)e.Row.FindControl("lblSerialNoHdr")).Text = I18NResources.GetContMappByKey("_lblSerialNo_");
            ((Label)e.Row.FindControl("lblManufacturerHdr")).Text = I18NResources.GetContMappByKey("_Manufacturer_");
            ((Label)e.Row.FindControl("lblCustMCCodeHdr")).Text = I18NResources.GetContMappByKey("_CustomerMachineCode_");
            ((Label)e.Row.FindControl("lblPhysicalStatusHdr")).Text = I18NResources.GetContMappByKey("_PhysicalStatus_");


        }

        /// <summary>
        /// Handles EquipmentInfoGrid_PageIndexChanging event
        /// </summary>
        /// <param name="sender">Sentby</param>
        /// <param name="e">PageIndx</param>
        protected void EquipmentInfoGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // Sets the grid's PageIndex, but BindEquipmentInfo fetches by the pager's
                // CurrentPage, so the pager decides which records come back.
                equipmentInfoGrid.PageIndex = e.NewPageIndex;
                equipmentInfoGrid.SelectedIndex = 0;
                BindEquipmentInfo();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Handles SegmentGrid_PageIndexChanging event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs e</param>
        protected void SegmentGrid_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            try
            {
                // Copies the pager's page and section from the sender into ucPaging before
                // rebinding, so BindEquipmentInfo requests the newly chosen page.
                int prevpage = (sender as GridPagingControl).CurrentPage;
                ucPaging.CurrentPage = prevpage;
                int currentSection = (sender as GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = currentSection;
                // NewPageIndex is 1-based while the grid's PageIndex is 0-based; page 3 becomes
                // index 2.
                equipmentInfoGrid.PageIndex = e.NewPageIndex - 1;
                BindEquipmentInfo();
                if (equipmentInfoGrid.Rows.Count > 0)
                {
                    // After each page change the first row is selected and submit is re-enabled,
                    // since the previous selection pointed into the old page.
                    equipmentInfoGrid.SelectedIndex = 0;
                    EquipmentInfoGrid_SelectedIndexChanged(null, null);
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion others

        #endregion Events section

        #region Service Open/Close

        /// <summary>
        /// Opens Service Call
        /// </summary>
        /// <param name="servicesname">Service name</param>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // The test is Contains, so one name holding both service names would open both
                // clients. A new client is built on every call.
                if (servicesname.Contains("EquipmentService"))
                {
                    proxyEquipment = new ServiceOrder.EquipmentService.EquipmentServiceClient();
                }


                // A newly constructed client is in the Created state, so this Faulted check does
                // not fire right after construction and the Open below runs.
                if (servicesname.Contains("EquipmentService") && proxyEquipment.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("EquipmentService");
                }

                if (servicesname.Contains("EquipmentService") && proxyEquipment.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyEquipment.Open();
                }




                // Same create-check-open sequence for the service order client.
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                }


                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("ServiceOrderService");
                }

                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Closes open service call
        /// </summary>
        /// <param name="servicesname">Service name</param>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("EquipmentService"))
                {
                    // Skips a client that is null or already Closed, so calling this twice is
                    // harmless.
                    if (proxyEquipment != null && proxyEquipment.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        proxyEquipment.Close();
                    }
                }


                if (servicesname.Contains("ServiceOrderService"))
                {
                    if (proxyServiceOrder != null && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        proxyServiceOrder.Close();
                    }
                }


            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Service Abort.
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Abort drops the channel without a graceful close; it is used in the submit error
                // path, where the client may be faulted.
                if (servicesname.Contains("EquipmentService") && proxyEquipment != null)
                {
                    // In case of exception at proxy initialiser do not access the object
                    if (proxyEquipment == null)
                    {
                        proxyEquipment = new EquipmentServiceClient();
                    }
                    proxyEquipment.Abort();
                }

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

        #endregion Service Open/Close

    }
}

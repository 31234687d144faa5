/*
 * Helper methods for an employee administration page, which is one part of a larger partial class.
 * BindSOCompleteNotificationSetup fills the segment-complete dropdowns and selects the stored
 * "SegCom_" settings. CheckRights shows, hides or locks tabs and buttons based on the current
 * user's access rights. Other methods restore travel setup from travelDetails and session state,
 * bind date formats and van technicians, and check the authentication setup fields. Every remote
 * call is wrapped as ServiceOpen, call, ServiceClose on the proxy fields the class shares, and the
 * static GetTechnician creates a page instance just to use those proxies.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using pribeVik.ServiceTechManager;
using System.Web.Services;
using pribeVik.OrganisationManager.DataContracts;
using Microsoft.Web.Administration;
using System.Text;
using pribeVik.ServiceTechManager.DataContracts;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.ServiceModel;
using System.Security.Cryptography;
using Microsoft.Owin.Security.OpenIdConnect;
using pribeVik.UserAuthentication;

#endregion

namespace ServiceOrder
{
    public partial class Admin_ManageEmployee : ParentPage
    {
        #region Method

        /// <summary>
        /// Bind the Drop Down List i.e Text field names
        /// </summary>

        private void BindSOCompleteNotificationSetup()
        {
            // Stays null when the settings service returns nothing, and the null check further
            // down relies on that.
            MasterConfig[] arrConfiguration = null;

            string strNone, strWarning, strMandatory;
            string strNoneValue, strWarningValue, strMandatoryValue;

            // Only the display texts are translated. The item values below stay fixed English
            // words, so the stored settings match whatever the UI language is.
            strNone = I18NResources.GetContMappByKey("_lblNone_");
            strWarning = I18NResources.GetContMappByKey("_Warning_");
            strMandatory = I18NResources.GetContMappByKey("_lblMandatory_");

            // These three values must match the MasterValue strings stored under the SegCom_ keys,
            // because the loop below assigns those strings to SelectedValue. The Pictures branch
            // also compares against the literal "None".
            strNoneValue = "None";
            strWarningValue = "Warning";
            strMandatoryValue = "Mandatory";
            // Clearing first stops a repeated bind on postback from adding each option twice.
            // Inserting at positions 0, 1 and 2 then gives every list the order None, Warning,
            // Mandatory.
            ddlComplaintText.Items.Clear();
            ddlCauseText.Items.Clear();
            ddlCoverageText.Items.Clear();
            ddlGeneralText.Items.Clear();
            ddlCorrectionText.Items.Clear();
            ddlSignOffReport.Items.Clear();
            ddlPictures.Items.Clear();
            ddlMeterReadiing.Items.Clear();

            // Every dropdown gets the same three options, so each text section can be set to no
            // check, a warning, or a mandatory requirement.
            ddlComplaintText.Items.Insert(0, new ListItem(strNone, strNoneValue));
            ddlComplaintText.Items.Insert(1, new ListItem(strWarning, strWarningValue));
            ddlComplaintText.Items.Insert(2, new ListItem(strMandatory, strMandatoryValue));

            ddlCauseText.Items.Insert(0, new ListItem(strNone, strNoneValue));
            ddlCauseText.Items.Insert(1, new ListItem(strWarning, strWarningValue));
            ddlCauseText.Items.Insert(2, new ListItem(strMandatory, strMandatoryValue));

            ddlCoverageText.Items.Insert(0, new ListItem(strNone, strNoneValue));
            ddlCoverageText.Items.Insert(1, new ListItem(strWarning, strWarningValue));
            ddlCoverageText.Items.Insert(2, new ListItem(strMandatory, strMandatoryValue));

            ddlGeneralText.Items.Insert(0, new ListItem(strNone, strNoneValue));
            ddlGeneralText.Items.Insert(1, new ListItem(strWarning, strWarningValue));
            ddlGeneralText.Items.Insert(2, new ListItem(strMandatory, strMandatoryValue));

            ddlCorrectionText.Items.Insert(0, new ListItem(strNone, strNoneValue));
            ddlCorrectionText.Items.Insert(1, new ListItem(strWarning, strWarningValue));
            ddlCorrectionText.Items.Insert(2, new ListItem(strMandatory, strMandatoryValue));

            ddlSignOffReport.Items.Insert(0, new ListItem(strNone, strNoneValue));
            ddlSignOffReport.Items.Insert(1, new ListItem(strWarning, strWarningValue));
            ddlSignOffReport.Items.Insert(2, new ListItem(strMandatory, strMandatoryValue));

            ddlPictures.Items.Insert(0, new ListItem(strNone, strNoneValue));
            ddlPictures.Items.Insert(1, new ListItem(strWarning, strWarningValue));
            ddlPictures.Items.Insert(2, new ListItem(strMandatory, strMandatoryValue));

            ddlMeterReadiing.Items.Insert(0, new ListItem(strNone, strNoneValue));
            ddlMeterReadiing.Items.Insert(1, new ListItem(strWarning, strWarningValue));
            ddlMeterReadiing.Items.Insert(2, new ListItem(strMandatory, strMandatoryValue));


            // The settings proxy is opened just before the call and closed right after it, as
            // every service call in this class does.
            ServiceOpen("SettingsService");
            arrConfiguration = proxySettings.GetApplicationConfiguration("SegCom_");
            ServiceClose("SettingsService");

            // With no configuration, each freshly filled list keeps its first item, None, as the
            // selection.
            if (arrConfiguration != null && arrConfiguration.Length != 0)
            {
                // Keys not named below are skipped. If the same key appears twice, the later
                // entry's value wins because it is assigned last.
                foreach (MasterConfig masterConfig in arrConfiguration)
                {
                    // String.Equals here is an ordinal, case-sensitive match, so a key must match
                    // the literal exactly. Each branch ends with continue, so an entry is handled
                    // by one branch at most.
                    if (masterConfig.MasterKey.Equals("SegCom_ComplainText"))
                    {
                        // The stored value must be None, Warning or Mandatory. The list already
                        // has items, so assigning any other value makes the SelectedValue setter
                        // throw ArgumentOutOfRangeException.
                        ddlComplaintText.SelectedValue = masterConfig.MasterValue;
                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_CauseText"))
                    {
                        ddlCauseText.SelectedValue = masterConfig.MasterValue;
                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_CorrectionText"))
                    {
                        ddlCorrectionText.SelectedValue = masterConfig.MasterValue;
                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_CoverageText"))
                    {
                        ddlCoverageText.SelectedValue = masterConfig.MasterValue;
                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_GeneralText"))
                    {
                        ddlGeneralText.SelectedValue = masterConfig.MasterValue;
                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_MeterReading"))
                    {
                        ddlMeterReadiing.SelectedValue = masterConfig.MasterValue;
                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_SignOffReport"))
                    {
                        ddlSignOffReport.SelectedValue = masterConfig.MasterValue;
                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_Pictures"))
                    {
                        ddlPictures.SelectedValue = masterConfig.MasterValue;
                        // When Pictures is None, the ERP-images checkbox and the image-count label
                        // and box are hidden through an inline style. Any other value makes them
                        // visible. visibility:hidden keeps their space in the layout and still
                        // renders them, so client script can show them again.
                        if (masterConfig.MasterValue == "None")
                        {
                            chkIncludeERPImages.Attributes.Add("style", "visibility:hidden");
                            lblIncludeERPImages.Attributes.Add("style", "visibility:hidden");
                            lblImagesCount.Attributes.Add("style", "visibility:hidden");
                            txtImagesCount.Attributes.Add("style", "visibility:hidden");
                        }
                        else
                        {
                            chkIncludeERPImages.Attributes.Add("style", "visibility:visible");
                            lblIncludeERPImages.Attributes.Add("style", "visibility:visible");
                            lblImagesCount.Attributes.Add("style", "visibility:visible");
                            txtImagesCount.Attributes.Add("style", "visibility:visible");
                        }

                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_IncludeERPImages"))
                    {
                        // Convert.ToBoolean accepts "True" or "False" in any letter case and
                        // returns false for null. Any other text throws FormatException.
                        if (Convert.ToBoolean(masterConfig.MasterValue))
                        {
                            chkIncludeERPImages.Checked = true;
                        }
                        else
                        {
                            chkIncludeERPImages.Checked = false;
                        }

                        continue;
                    }
                    else if (masterConfig.MasterKey.Equals("SegCom_ImgsCount"))
                    {
                        // The stored count is copied into the HTML input as raw text, with no
                        // parsing or range check.
                        txtImagesCount.Value = masterConfig.MasterValue;
                        continue;
                    }

                }
            }

            // This check runs after the loop, so it overrides the stored SegCom_IncludeERPImages
            // value. If EnableIDM is off, or unset and converting to false, the checkbox is forced
            // on and locked. Otherwise the user can edit it.
            if (!Convert.ToBoolean(Authentication.CurrentSettings.EnableIDM))
            {               
                chkIncludeERPImages.Checked = true;
                chkIncludeERPImages.Enabled = false;
            }
            else
            {
                chkIncludeERPImages.Enabled = true;
            }

        }

        /// <summary>
        /// To check the rights of the particular user
        /// </summary>
        private void CheckRights()
        {
            // The catch only rethrows, so any failure while applying rights goes unchanged to the
            // caller.
            try
            {
                // MenuCode is lowercased before comparing, so matching ignores case. Most branches
                // only switch controls on for granted rights and leave the rest as the markup set
                // them. A control made visible by one entry stays visible even if a later entry
                // with the same code lacks that right.
                foreach (AccessRights objRights in Authentication.AccessRights)
                {
                    //-Check Rigths On Import Employee       

                    if (objRights.MenuCode.ToLower() == "importemployee")
                    {
                        // View and New are checked separately. New without View shows the import
                        // button while the tab keeps its default visibility.
                        if (objRights.View)
                        {
                            tpImport.Visible = true;
                        }

                        if (objRights.New)
                            btnImport.Visible = true;
                    }

                    //-Check Rigths On Manage Employee Tab        
                    else
                        if (objRights.MenuCode.ToLower() == "manageemployee")
                        {
                            // View shows the Manage Employee tab, and Edit shows the edit button.
                            // New and Delete have no effect for this menu code.
                            if (objRights.View)
                            {
                                tpManageEmployee.Visible = true;
                            }

                            if (objRights.Edit)
                            {
                                btnEditEmployee.Visible = true;
                            }
                        }

                    //-Check Rigths On Manage Shift Tab        
                        else
                            if (objRights.MenuCode.ToLower() == "manageshift")
                            {
                                // Each of the four rights controls its own element: View shows the
                                // shift tab, New the add button, Edit the edit button, and Delete
                                // the delete button.
                                if (objRights.View)
                                {
                                    tpManageShift.Visible = true;
                                }

                                if (objRights.New)
                                    btnAddShift.Visible = true;

                                if (objRights.Edit)
                                {
                                    btnEditShift.Visible = true;
                                }

                                if (objRights.Delete)
                                {
                                    btnDeleteShift.Visible = true;
                                }

                            }

                    //--CHECK RIGHT ON ROLES
                            else
                                if (objRights.MenuCode.ToLower() == "rolemanagement")
                                {
                                    if (objRights.View)
                                    {
                                        tpRoleManagement.Visible = true;
                                    }

                                    if (objRights.New)
                                        btnAddRole.Visible = true;

                                    // Column index 5 depends on the column order of gvManageRole.
                                    // Reordering its columns changes which column Edit reveals.
                                    if (objRights.Edit)
                                        gvManageRole.Columns[5].Visible = true;

                                    if (objRights.Delete)
                                        btnDelete.Visible = true;
                                }

                    //--CHECK RIGHT ON IXBERIA
                                else
                                    if (objRights.MenuCode.ToLower() == "ixberiadistributers")
                                    {
                                        if (objRights.View)
                                        {
                                             // The tab is shown only when the Ixberia setting
                                             // parses as true. An empty or null setting leaves the
                                             // tab as the markup set it.
                                             string IsIxberia = Authentication.CurrentSettings.Ixberia;
                                            if (!string.IsNullOrEmpty(IsIxberia))
                                                TpIxberia.Visible = Convert.ToBoolean(IsIxberia);
                                        }

                                        // Columns 7 and 8 depend on the column order in
                                        // gvIxberia. Edit reveals column 7 and Delete reveals
                                        // column 8.
                                        if (objRights.Edit)
                                            gvIxberia.Columns[7].Visible = true;

                                        // The New right is what shows the save button here, not
                                        // Edit.
                                        if (objRights.New)
                                            BtnSaveIxberia.Visible = true;

                                        if (objRights.Delete)
                                            gvIxberia.Columns[8].Visible = true;
                                    }

                    //--CHECK RIGHT ON Part Issued to Technician
                                    else
                                        if (objRights.MenuCode.ToLower() == "partissuedbytech")
                                        {
                                            if (objRights.View)
                                            {
                                                // The tab appears only when ByTechnician is exactly
                                                // "2". Any other value hides it even for a user with
                                                // View.
                                                if (objAppSettings.ByTechnician == "2")
                                                    TPPartIssuedTechnician.Visible = true;
                                                else
                                                    TPPartIssuedTechnician.Visible = false;
                                            }

                                            // The Edit right, not Delete, is what shows the delete
                                            // button for issued parts.
                                            if (objRights.Edit)
                                                BtnDeletepartIssue.Visible = true;
                                        }

                    //--CHECK RIGHT ON SERVICE CENTER
                                        else
                                            if (objRights.MenuCode.ToLower() == "manageservicecenter")
                                            {
                                                // View shows the service center tab, and Edit shows
                                                // its save button.
                                                if (objRights.View)
                                                    tpServiceCenter.Visible = true;
                                                if (objRights.Edit)
                                                    BtnSaveServiceCenter.Visible = true;
                                            }

                    //--CHECK RIGHT ON ACTIVE DIRECTORY SETUP
                                            else
                                                if (objRights.MenuCode.ToLower() == "ldapsetup")
                                                {
                                                    // Edit shows the tab even without View. The hidden
                                                    // field passes "true" to client script, which uses
                                                    // it to decide whether to show the save button for
                                                    // the authentication settings.
                                                    if (objRights.View)
                                                        tpADSetting.Visible = true;
                                                    if (objRights.Edit)
                                                    {
                                                        tpADSetting.Visible = true;
                                                        hdnShowbtnSaveAuthentication.Value = "true";
                                                    }
                                                }

                    //--CHECK RIGHT ON TOOLS SETUP
                                                else
                                                    if (objRights.MenuCode.ToLower() == "tools")
                                                    {
                                                        // View shows the stuck-records tab, and Delete shows
                                                        // its delete button.
                                                        if (objRights.View)
                                                            tpStuckRecords.Visible = true;
                                                        if (objRights.Delete)
                                                            btnDeleteStuck.Visible = true;
                                                    }
                    else
                                                        if (objRights.MenuCode.ToLower() == "traveltimesetup")
                                                        {
                                                            // View without Edit shows the tab read-only: every
                                                            // input, radio, grid and button is disabled, and the
                                                            // buttons get the disabled style. Traces: View and
                                                            // Edit gives an editable tab; Edit alone is hidden
                                                            // by the next check and then shown again by the one
                                                            // after; neither right hides it.
                                                            if (objRights.View && objRights.Edit == false)
                                                            {
                                                                txtTravelCode.Disabled = true;
                                                                rbWOSpnl1.Enabled = false;
                                                                rbMWOpnl1.Enabled = false;
                                                                btnMWOpnl1.Enabled = false;
                                                                gvMSOforServiceCenterpnl1.Enabled = false;
                                                                txtCostcomp.Disabled = true;
                                                                rbWOSpnl2.Enabled = false;
                                                                rbMWOpnl2.Enabled = false;
                                                                btnMWOpnl2.Enabled = false;
                                                                gvMSOforServiceCenterpnl2.Enabled = false;
                                                                btnTravelSave.Enabled = false;
                                                                tpTravelSetup.Visible = true;
                                                                btnMWOpnl1.CssClass = "buttonStyle medium btnDisabled";
                                                                btnTravelSave.CssClass = "buttonStyle medium btnDisabled";
                                                                chkTravelMiles.Enabled = false;
                                                                divCaptureHours.Disabled = true;
                                                                divCaptureMiles.Disabled = true;
                                                                btnMWOpnl2.CssClass = "buttonStyle medium btnDisabled";                                                               
                                                            }
                                                            // This hide comes before the Edit check, so Edit
                                                            // still wins when both rules apply.
                                                            if (objRights.View == false)
                                                                tpTravelSetup.Visible = false;

                                                            if (objRights.Edit)
                                                                tpTravelSetup.Visible = true;
                                                        }
                    else
                        if (objRights.MenuCode.ToLower() == "applicationconfiguration")
                        {
                            // View without Edit keeps the tab but removes its save button. Both
                            // rights off hides the tab, and Edit always shows it.
                            if (objRights.View && objRights.Edit == false)
                            {
                                btnSaveWorkProgress.Visible = false;
                            }
                           
                            if (objRights.View == false)
                                tpWorkProgress.Visible = false;

                            if (objRights.Edit)
                                tpWorkProgress.Visible = true;

                        }
                     else
                        if (objRights.MenuCode.ToLower() == "notifysegmentcomplete")
                        {
                            // Same pattern as the travel and configuration tabs: read-only users
                            // lose the save button, users without View lose the tab, and Edit
                            // shows it.
                            if (objRights.View && objRights.Edit == false)
                            {
                                btnSaveSOCompleteSetup.Visible = false;
                            }                           
                            if (objRights.View == false)
                                tpSOCompleteSetup.Visible = false;

                            if (objRights.Edit)
                                tpSOCompleteSetup.Visible = true;
                        }

                    else if (objRights.MenuCode.ToLower() == "azurekvsetup")
                    {

                        // Unlike the tabs above, there is no read-only branch. View without Edit
                        // leaves the tab's visibility unchanged, and the save button is only
                        // flagged for client script when Edit is granted.
                        if (objRights.View == false)
                            tpAzureKVSetup.Visible = false;

                        if (objRights.Edit)
                        {
                            tpAzureKVSetup.Visible = true;
                            hdnShowbtnAzureKVSetup.Value = "true";
                        }
                    }
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Applies the travel radio choices to their controls for both panels: hours (panel 1) and
        /// miles (panel 2).
        /// </summary>
        private void DisplayControlforTravel()
        {
            // For each panel, the monthly option enables its button and shows its grid. The
            // work-order option disables the button, applies the disabled style and hides the
            // grid. If neither radio is checked, the panel is left as it is.
            if (rbMWOpnl1.Checked)
            {
                btnMWOpnl1.Enabled = true;
                gvMSOforServiceCenterpnl1.Visible = true;
            }
            else if (rbWOSpnl1.Checked == true)
            {
                btnMWOpnl1.Enabled = false;
                btnMWOpnl1.CssClass = "buttonStyle medium btnDisabled";
                gvMSOforServiceCenterpnl1.Visible = false;
            }

            if (rbMWOpnl2.Checked)
            {
                btnMWOpnl2.Enabled = true;
                gvMSOforServiceCenterpnl2.Visible = true;
            }
            else if (rbWOSpnl2.Checked == true)
            {
                btnMWOpnl2.Enabled = false;
                btnMWOpnl2.CssClass = "buttonStyle medium btnDisabled";
                gvMSOforServiceCenterpnl2.Visible = false;
            }
            // Called with null sender and event args to reapply the miles-related state without a
            // real event, so that handler must not read its parameters.
            chkTravelMiles_CheckedChanged(null, null);
        }


        /// <summary>
        /// Copies the loaded travelDetails into the travel setup controls. Monthly choices kept in
        /// session override the stored flags.
        /// </summary>
        private void SetTravelData()
        {
            // The selected company and the two "true" flags are kept in hidden fields for
            // client-side use alongside the loaded values.
            hdnCompany.Value = lstCompany.SelectedValue.ToString();
            chTravelHours.Checked = travelDetails.IsTravelinHours;

            txtTravelCode.Value = travelDetails.TravelTaskCode;
            hdnTravelCode.Value = "true";
            rbWOSpnl1.Checked = travelDetails.IsHoursWOS;
            // Any non-null "rbMWOhours" session entry checks the monthly option whatever
            // travelDetails holds. This keeps an unsaved choice across postbacks.
            if (Session["rbMWOhours"] != null)
                rbMWOpnl1.Checked = true;
            else
                rbMWOpnl1.Checked = travelDetails.IsHoursMOS;

            chkTravelMiles.Checked = travelDetails.IsTravelinMiles;
            txtCostcomp.Value = travelDetails.CostCompCode;
            hdnCostComp.Value = "true";
            rbWOSpnl2.Checked = travelDetails.IsMilesWOS;

            // Each pair of radios gets exactly one checked: the equipment address or the worksite.
            if (travelDetails.IsDefaultEquipmentAddress)
                rbEquipment.Checked = true;
            else
                rbWorksite.Checked = true;

            // string.Equals is ordinal and case-sensitive, so only "km" selects kilometres. "KM",
            // null or any other value selects miles.
            if (string.Equals(travelDetails.DistanceUnit, "km"))
                rbKm.Checked = true;
            else
                rbMl.Checked = true;

            // The unit is lowercased first, so "CE" and "ce" both select Celsius. Null or any
            // other value selects Fahrenheit.
            if (travelDetails.defaultWeatherUnit != null && string.Equals(travelDetails.defaultWeatherUnit.ToLower(), "ce"))
                rbCelsius.Checked = true;
            else
                rbFahrenheit.Checked = true;

            if (Session["rbMWOMiles"] != null)
                rbMWOpnl2.Checked = true;
            else
                rbMWOpnl2.Checked = travelDetails.IsMilesMOS;

            // Session lists replace the monthly lists on travelDetails. The casts throw
            // InvalidCastException if those keys hold any other type.
            if (Session["MOWforHours"] != null)
                travelDetails.MonthlyWOHours = (List<MWOforHours>)Session["MOWforHours"];
            if (Session["MOWforMiles"] != null)
                travelDetails.MonthlyWOMiles = (List<MWOforMiles>)Session["MOWforMiles"];
        }

        /// <summary>
        /// Fills the date-format dropdown from the settings service. Each dictionary key becomes
        /// the shown text and each value becomes the item value.
        /// </summary>
        private void bindDateFormat()
        {
            try
            {

                Dictionary<string, string> dateFormatDic = null;

                ServiceOpen("SettingsService");
                dateFormatDic = proxySettings.GetDateFormat();
                ServiceClose("SettingsService");

                if (dateFormatDic != null)
                {
                    ddlDateFormat.DataSource = dateFormatDic;
                    ddlDateFormat.DataTextField = "Key";
                    ddlDateFormat.DataValueField = "Value";
                    ddlDateFormat.DataBind();
                }
            }
            catch (Exception)
            {
                // Any failure, including one from the service call, is swallowed. The dropdown is
                // then left unbound and the page still loads.
                return;
            }

        }

        /// <summary>
        /// This method sets all the javascript messages.
        /// </summary>
        public void SetJavascriptMessages()
        {
            // Emits a script block that defines the client variable daySun, holding the text for
            // the "_Company_" key inside single quotes. A second registration with the same type
            // and the key "InitVar" is ignored.
            try
            {
                StringBuilder sb = new StringBuilder();
                string dayNames = "daySun";
                string daySundayName = I18NResources.GetContMappByKey("_Company_");

                sb.Append(dayNames + "=" + "'" + daySundayName + "';");

                ClientScript.RegisterClientScriptBlock(GetType(), "InitVar", "<script>" + sb.ToString() + ";</script>");
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Loads van technicians for the selected company, filtered by the employee and warehouse
        /// held in hidden fields, and binds them to the technician grid.
        /// </summary>
        private void BindTechnician()
        {
            try
            {
                pribeVik.Settings.DataContracts.CompanyParameters objCompanyParameters = new pribeVik.Settings.DataContracts.CompanyParameters();
                VanTechnicianDetails[] arrTechnicians = null;

                string employeeID = string.Empty;

                // An empty hidden field is passed as an empty string, which is sent to the service
                // as-is in place of a filter value.
                if (hdnEmployeeId.Value != string.Empty)
                {
                    employeeID = hdnEmployeeId.Value;
                }

                string warehouseCode = string.Empty;
                if (hdnWarehouseCode.Value != string.Empty)
                {
                    warehouseCode = hdnWarehouseCode.Value;
                }
                ServiceOpen("PartService");
                arrTechnicians = proxyPartService.GetVanTechnicianDetailsFilter(Authentication.CurrentUser.AccessToken, lstCompany.SelectedValue, employeeID, warehouseCode, Authentication.CurrentUser.ERPDataLang,Authentication.CurrentUser.EmployeeNo);
                ServiceClose("PartService");
                // When rows are returned, the array is also kept in session for later use and the
                // delete button is shown. Null or empty still binds, which clears the grid, and
                // hides the button.
                if (arrTechnicians != null && arrTechnicians.Length != 0)
                {
                    GvTechnicianAuthorization.DataSource = arrTechnicians;
                    Session["VanTechnicianDetails"] = arrTechnicians;
                    GvTechnicianAuthorization.DataBind();
                    BtnDeleteEmployee.Visible = true;
                }
                else
                {
                    GvTechnicianAuthorization.DataSource = arrTechnicians;
                    GvTechnicianAuthorization.DataBind();
                    BtnDeleteEmployee.Visible = false;
                }


            }
            catch (Exception)
            {

                throw;
            }
        }


        /// <summary>
        /// Sets translated header texts in the warehouse grid. FindControl returns null on rows
        /// without these labels, and the cast then throws, so call this for the header row only.
        /// </summary>
        private void ApplyGvWarehouseAuthorizationGridCultureSpecificNames(GridViewRowEventArgs e)
        {
            ((Label)e.Row.FindControl("lblWareHouseHdr")).Text = I18NResources.GetContMappByKey("_WarehouseCode_");
            ((Label)e.Row.FindControl("lblWareHouseDescHdr")).Text = I18NResources.GetContMappByKey("_WarehouseDescription_");
            ((Label)e.Row.FindControl("lblPartsIssueAllowedHdr")).Text = I18NResources.GetContMappByKey("_Delete_");

        }





        /// <summary>
        /// Show the warehouse or technician authorization section based on the active tab
        /// </summary>
        public void Visibility(Int32 activeIndex)
        {
            // Index 0 shows the warehouse section and hides the technician one, and index 1 does
            // the reverse. Any other index changes nothing.
            if (activeIndex == 0)
            {
                trWarehouse.Visible = true;
                tbWarehouseAuthorization.Visible = true;

                trTechnician.Visible = false;
                tbTechnicianAuthorization.Visible = false;
            }
            else if (activeIndex == 1)
            {
                trTechnician.Visible = true;
                tbTechnicianAuthorization.Visible = true;

                trWarehouse.Visible = false;
                tbWarehouseAuthorization.Visible = false;
            }
        }
        /// <summary>
        /// Item values "localdb", "ad" and "azuread" are the strings that
        /// ValidateAuthenticationSetup compares against. Clearing first prevents duplicates on
        /// rebinding.
        /// </summary>
        private void BindAuthenticationType()
        {
            rblAuthenticationType.Items.Clear();
            rblAuthenticationType.Items.Add(new ListItem(I18NResources.GetContMappByKey("_LocalDB_"), "localdb"));
            rblAuthenticationType.Items.Add(new ListItem(I18NResources.GetContMappByKey("_OnPremAD_"), "ad"));
            rblAuthenticationType.Items.Add(new ListItem(I18NResources.GetContMappByKey("_AzureAD_"), "azuread"));
        }
        /// <summary>
        /// Returns false and queues a client alert when a required field for the chosen type is
        /// empty. Local DB, or no selection at all, always returns true.
        /// </summary>
        private bool ValidateAuthenticationSetup()
        {
            bool ret = true;
            if (rblAuthenticationType.SelectedValue == "ad")
            {
                if (string.IsNullOrEmpty(txtLDAP.Text) ||
                    string.IsNullOrEmpty(txtUserName.Text) ||
                    string.IsNullOrEmpty(txtPassword.Text))
                {
                    ret = false;
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "ADValidationMsg", "jAlert('" + I18NResources.GetContMappByKey("_fillallmandatory_") + "','" + I18NResources.GetContMappByKey("Admin_Main.btnADSave.SaveHdr") + "');", true);
                }
            }
            else if (rblAuthenticationType.SelectedValue == "azuread")
            {
                if (string.IsNullOrEmpty(txtAzureServiceNane.Text) ||
                    string.IsNullOrEmpty(txtAzureTenantName.Text) ||
                    string.IsNullOrEmpty(txtAzureTenantId.Text) ||
                    string.IsNullOrEmpty(txtAzureApplicationName.Text) ||
                    string.IsNullOrEmpty(txtAzureDomain.Text) ||
                    string.IsNullOrEmpty(txtAzureClientId.Text) ||
                    string.IsNullOrEmpty(txtInstanceUrl.Text) ||
                    string.IsNullOrEmpty(txtClientSecretId.Text) ||
                    string.IsNullOrEmpty(txtClientSecretValue.Text) ||
                    string.IsNullOrEmpty(txtRedirectWebUri.Text) ||
                    string.IsNullOrEmpty(txtRedirectiOSUri.Text) ||
                    string.IsNullOrEmpty(txtMSALCOnfigurationAndroid.Text)
                    )
                {
                    ret = false;
                    // Both failure paths use the key "ADValidationMsg", so at most one alert is
                    // registered per request.
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "ADValidationMsg", "jAlert('" + I18NResources.GetContMappByKey("_fillallmandatory_") + "','" + I18NResources.GetContMappByKey("Admin_Main.btnADSave.SaveHdr") + "');", true);
                }
            }
            return ret;
        }
        /// <summary>
        /// Shows or hides the company and service center lists together with their labels.
        /// </summary>
        private void ShowHideCompanyServiceCenter(bool show)
        {
            lstCompany.Visible = show;
            lblCompany.Visible = show;
            lstServiceCenter.Visible = show;
            lblSerCenter.Visible = show;
        }

        /// <summary>
        /// Keeps the company list visible while hiding the service center list and its label.
        /// </summary>
        private void ShowCompanyHideServiceCenter()
        {
            lstCompany.Visible = true;
            lblCompany.Visible = true;

            lstServiceCenter.Visible = false;
            lblSerCenter.Visible = false;
        }

        /// <summary>
        /// InitiateShutdown only asks the hosting environment to shut the application down. The
        /// current request goes on to clear cached translations, the current user and session data,
        /// abandon the session, and redirect to the login page.
        /// </summary>
        private void RecycleAppPool()
        {
            try
            {
                //Recycle IIS
                System.Web.Hosting.HostingEnvironment.InitiateShutdown();

                //Clear the Resx translations from Cache
                I18NResources.ClearResources();

                Authentication.CurrentUser = null;

                //Clear all the Session variables.
                CacheManager.ClearSession();

                Session.Abandon();

                string siteURL = FormsAuthentication.LoginUrl;
                // Passing false for endResponse avoids the ThreadAbortException that ending the
                // response here would raise. Any exception in this method is swallowed.
                Response.Redirect(siteURL, false);
            }
            catch (Exception) { }
        }


        /// <summary>
        /// To Open Service Proxy
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            // Names are matched with Contains, so one string such as
            // "SettingsService,EmployeeService" opens both. Each matched name creates a new client
            // in its field, replacing any previous reference, and then opens it unless it is
            // already open.
            try
            {
                if (servicesname.Contains("IxberiaService"))
                { proxyIxberia = new IxberiaService.IxberiaClient(); }

                // A client created a line earlier starts in the Created state, so this Faulted
                // branch only runs if the constructor leaves the client faulted.
                if (servicesname.Contains("IxberiaService") && proxyIxberia.State == CommunicationState.Faulted)
                { ServiceClose("IxberiaService"); }

                if (servicesname.Contains("IxberiaService") && proxyIxberia.State != CommunicationState.Opened)
                    proxyIxberia.Open();


                if (servicesname.Contains("SettingsService"))
                { proxySettings = new SettingsService.SettingsClient(); }

                if (servicesname.Contains("SettingsService") && proxySettings.State == CommunicationState.Faulted)
                { ServiceClose("SettingsService"); }

                if (servicesname.Contains("SettingsService") && proxySettings.State != CommunicationState.Opened)
                    proxySettings.Open();


                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new EmployeeService.EmployeeClient();
                }

                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == CommunicationState.Faulted)
                { ServiceClose("EmployeeService"); }

                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != CommunicationState.Opened)
                    proxyEmployee.Open();

                if (servicesname.Contains("ShiftService"))
                {
                    proxyShift = new ShiftService.ShiftClient();
                }

                if (servicesname.Contains("ShiftService") && proxyShift.State == CommunicationState.Faulted)
                { ServiceClose("ShiftService"); }

                if (servicesname.Contains("ShiftService") && proxyShift.State != CommunicationState.Opened)
                    proxyShift.Open();

                if (servicesname.Contains("BreakService"))
                {
                    proxyBreak = new BreakService.BreakClient();
                }

                if (servicesname.Contains("BreakService") && proxyBreak.State == CommunicationState.Faulted)
                { ServiceClose("BreakService"); }

                if (servicesname.Contains("BreakService") && proxyBreak.State != CommunicationState.Opened)
                    proxyBreak.Open();

                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuth = new AuthenticationService.AuthenticationClient();
                }

                if (servicesname.Contains("AuthenticationService") && proxyAuth.State == CommunicationState.Faulted)
                { ServiceClose("AuthenticationService"); }

                if (servicesname.Contains("AuthenticationService") && proxyAuth.State != CommunicationState.Opened)
                    proxyAuth.Open();

                if (servicesname.Contains("PartService"))
                {
                    proxyPartService = new PartService.PartServiceClient();
                }

                if (servicesname.Contains("PartService") && proxyPartService.State == CommunicationState.Faulted)
                { ServiceClose("PartService"); }

                if (servicesname.Contains("PartService") && proxyPartService.State != CommunicationState.Opened)
                    proxyPartService.Open();

                if (servicesname.Contains("LaborTimeRecordsService"))
                {
                    proxyLaborTimeRecord = new LaborTimeRecordsService.LaborTimeRecordsClient();
                }

                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecord.State == CommunicationState.Faulted)
                { ServiceClose("LaborTimeRecordsService"); }

                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecord.State != CommunicationState.Opened)
                    proxyLaborTimeRecord.Open();


                if (servicesname.Contains("TaskService"))
                {
                    proxyTask = new TaskService.TaskClient();
                }

                if (servicesname.Contains("TaskService") && proxyTask.State == CommunicationState.Faulted)
                { ServiceClose("TaskService"); }

                if (servicesname.Contains("TaskService") && proxyTask.State != CommunicationState.Opened)
                    proxyTask.Open();

                if (servicesname.Contains("OthersService"))
                {
                    proxyOthersService = new OthersService.OthersServiceClient();
                }

                if (servicesname.Contains("OthersService") && proxyOthersService.State == CommunicationState.Faulted)
                { ServiceClose("OthersService"); }

                if (servicesname.Contains("OthersService") && proxyOthersService.State != CommunicationState.Opened)
                    proxyOthersService.Open();


            }
            catch { throw; }
        }

        /// <summary>
        /// To Close Service Proxy
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            // Closes each named proxy that exists and is not already closed. Close on a faulted
            // channel throws CommunicationObjectFaultedException, and the catch passes that to the
            // caller.
            try
            {
                if (servicesname.Contains("IxberiaService") && proxyIxberia != null && proxyIxberia.State != CommunicationState.Closed)
                    proxyIxberia.Close();

                if (servicesname.Contains("SettingsService") && proxySettings != null && proxySettings.State != CommunicationState.Closed)
                    proxySettings.Close();

                if (servicesname.Contains("EmployeeService") && proxyEmployee != null && proxyEmployee.State != CommunicationState.Closed)
                    proxyEmployee.Close();

                if (servicesname.Contains("ShiftService") && proxyShift != null && proxyShift.State != CommunicationState.Closed)
                    proxyShift.Close();

                if (servicesname.Contains("BreakService") && proxyBreak != null && proxyBreak.State != CommunicationState.Closed)
                    proxyBreak.Close();

                if (servicesname.Contains("AuthenticationService") && proxyAuth != null && proxyAuth.State != CommunicationState.Closed)
                    proxyAuth.Close();

                if (servicesname.Contains("PartService") && proxyPartService != null && proxyPartService.State != CommunicationState.Closed)
                    proxyPartService.Close();

                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecord != null && proxyLaborTimeRecord.State != CommunicationState.Closed)
                    proxyLaborTimeRecord.Close();

                if (servicesname.Contains("TaskService") && proxyTask != null && proxyTask.State != CommunicationState.Closed)
                    proxyTask.Close();

            }
            catch { throw; }
        }

        /// <summary>
        /// To Abort Service Proxy
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            // Abort tears the channel down immediately and, unlike Close, does not throw on a
            // faulted channel. It is called for every named proxy that is not null, whatever its
            // state.
            try
            {
                if (servicesname.Contains("IxberiaService") && proxyIxberia != null)
                    proxyIxberia.Abort();

                if (servicesname.Contains("SettingsService") && proxySettings != null)
                    proxySettings.Abort();

                if (servicesname.Contains("EmployeeService") && proxyEmployee != null)
                    proxyEmployee.Abort();

                if (servicesname.Contains("ShiftService") && proxyShift != null)
                    proxyShift.Abort();

                if (servicesname.Contains("BreakService") && proxyBreak != null)
                    proxyBreak.Abort();

                if (servicesname.Contains("AuthenticationService") && proxyAuth != null)
                    proxyAuth.Abort();

                if (servicesname.Contains("PartService") && proxyPartService != null)
                    proxyPartService.Abort();

                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecord != null)
                    proxyLaborTimeRecord.Abort();

            }
            catch { throw; }
        }

        #endregion

        /// <summary>
        /// Refreshing reruns the service center selection handler with null arguments, so that
        /// handler must not read its parameters.
        /// </summary>
        public override void RefreshPage()
        {
            try
            {
                lstServiceCenter_SelectedIndexChanged(null, null);

            }
            catch (Exception)
            {
                throw;
            }
        }

        #region "AutoPopulateTechnicians"
        /// <summary>
        /// A static page method that client script can call. Being static, it has no page instance,
        /// so it creates one only to reach the instance proxy fields.
        /// </summary>
        [WebMethod]
        public static Employee[] GetTechnician(string searchText)
        {
            Employee[] arrEmployee = null;
            try
            {
                Admin_ManageEmployee objManageEmployees = new Admin_ManageEmployee();
                objManageEmployees.ServiceOpen("EmployeeService");
                // The search text is lowercased and trimmed, so a null searchText throws
                // NullReferenceException. The current user's token, company, employee number, role
                // and data language scope the search, and an empty string is passed as the third
                // argument.
                arrEmployee = objManageEmployees.proxyEmployee.GetAllTechician(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, "", Authentication.CurrentUser.EmployeeNo.Trim(), Authentication.CurrentUser.RoleName, searchText.ToLower().Trim(), Authentication.CurrentUser.ERPDataLang);
                objManageEmployees.ServiceClose("EmployeeService");
            }
            catch
            {
                throw;
            }

            return arrEmployee;
        }
        #endregion
    }
}

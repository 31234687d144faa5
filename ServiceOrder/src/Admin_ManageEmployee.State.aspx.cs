using System;
using pribeVik.ServiceTechManager.DataContracts;

namespace ServiceOrder
{
    /// <summary>
    /// The page state and the service-centre and travel-miles handlers of the administration page
    /// that its other parts use.
    /// </summary>
    public partial class Admin_ManageEmployee : ParentPage
    {
        private TravelDetails travelDetailsOfServiceCenter;

        /// <summary>Lower-cased search text of the Manage Employees grid, kept across postbacks.</summary>
        private string ManageEmployeeSearchText
        {
            get { return Convert.ToString(ViewState["ManageEmployeeSearchText"]); }
            set { ViewState["ManageEmployeeSearchText"] = value; }
        }

        /// <summary>The employee grids show the result of a search (kept across postbacks).</summary>
        private bool SearchEmployee
        {
            get { return ViewState["SearchEmployee"] is bool search && search; }
            set { ViewState["SearchEmployee"] = value; }
        }

        /// <summary>Name of the technician chosen in the part-issue (warehouse authorisation) tab.</summary>
        private string CurrentTechinician
        {
            get { return Convert.ToString(ViewState["CurrentTechinician"]); }
            set { ViewState["CurrentTechinician"] = value; }
        }

        /// <summary>Employee number of the technician chosen in the part-issue tab.</summary>
        private string CurrentTechinicianCode
        {
            get { return Convert.ToString(ViewState["CurrentTechinicianCode"]); }
            set { ViewState["CurrentTechinicianCode"] = value; }
        }

        /// <summary>
        /// Travel setup of the chosen company and service centre, read from the settings service
        /// on first use in a request.
        /// </summary>
        private TravelDetails travelDetails
        {
            get
            {
                if (travelDetailsOfServiceCenter == null)
                {
                    ServiceOpen("SettingsService");
                    travelDetailsOfServiceCenter = proxySettings.GetTravelSetting(lstCompany.SelectedValue, lstServiceCenter.SelectedValue);
                    ServiceClose("SettingsService");
                }
                return travelDetailsOfServiceCenter;
            }
        }

        /// <summary>
        /// Another service centre was chosen: the employee lists cached for the previous one are
        /// dropped and the employees, shifts and travel setup are bound again.
        /// </summary>
        protected void lstServiceCenter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (string key in new[] { "ImportedEmployee", "ImportedSearch", "ActiveESTEMP", "ActiveERPEMP", "ActiveBothEMP", "SelectAllMngEmp",
                                               "NonImportedEmployee", "NonImportedSearch", "ActImpEmp", "InActImpEmp", "SelectAllImpEmp" })
                {
                    Session[key] = null;
                }
                travelDetailsOfServiceCenter = null;
                BindManageEmployeeGrid(string.Empty);
                BindEmployeesToImport(string.Empty);
                BindShifts();
                SetTravelData();
                DisplayControlforTravel();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Travel in miles switched on or off: the distance unit, cost component and work-order
        /// choice for miles can be changed only while it is on, the monthly work-order list only
        /// when that choice is taken.
        /// </summary>
        protected void chkTravelMiles_CheckedChanged(object sender, EventArgs e)
        {
            bool miles = chkTravelMiles.Checked;
            rbKm.Enabled = miles;
            rbMl.Enabled = miles;
            txtCostcomp.Disabled = !miles;
            rbWOSpnl2.Enabled = miles;
            rbMWOpnl2.Enabled = miles;
            btnMWOpnl2.Enabled = miles && rbMWOpnl2.Checked;
            gvMSOforServiceCenterpnl2.Visible = miles && rbMWOpnl2.Checked;
        }
    }
}

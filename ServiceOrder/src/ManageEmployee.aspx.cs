/*
 * Holds the per-request state and control references for an admin page built on ParentPage, plus
 * sort settings that persist across postbacks. Service client proxies are created with every page
 * instance, because ASP.NET builds a new page object for each request, so nothing assigned to an
 * ordinary field lasts past the request that set it. The protected control fields are filled in by
 * ASP.NET from controls whose IDs match the field names, and they are grouped by tab panel in
 * declaration order. Only the two ViewState-backed properties at the end carry values from one
 * postback to the next.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using ServiceOrder.IxberiaService;
using ServiceOrder.OthersService;
using pribeVik.Settings.DataContracts;
using System.Web.UI.WebControls;
using System.Security.Principal;
using System.Data.SqlClient;
using pribeVik;
using System.Text;
using Newtonsoft.Json;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using NReco.VideoConverter;
using System.DirectoryServices;

namespace ServiceOrder
{
    public partial class Admin_ManageEmployee : ParentPage
    {
        #region "Global Variable Declaration"

        /// <summary>
        /// Field initializers run during construction, before the ParentPage constructor body. An
        /// exception thrown by any proxy constructor here therefore surfaces when the page object
        /// is created, before Page_Load or any event handler, and no handler gets the chance to
        /// catch it.
        /// </summary>
        IxberiaClient proxyIxberia = new IxberiaClient();
        /// <summary>
        /// The full namespace path is needed here, unlike the Ixberia and Others clients, because
        /// PartService is not brought in by a using directive.
        /// </summary>
        ServiceOrder.PartService.PartServiceClient proxyPartService = new ServiceOrder.PartService.PartServiceClient();
        /// <summary>
        /// The Settings, Employee, LaborTimeRecords, Shift, Break and Authentication clients are
        /// all created eagerly like the others. Each request pays for constructing every one of
        /// them, even when only one tab is used.
        /// </summary>
        SettingsService.SettingsClient proxySettings = new SettingsService.SettingsClient();
        EmployeeService.EmployeeClient proxyEmployee = new EmployeeService.EmployeeClient();
        LaborTimeRecordsService.LaborTimeRecordsClient proxyLaborTimeRecord = new LaborTimeRecordsService.LaborTimeRecordsClient();
        ShiftService.ShiftClient proxyShift = new ShiftService.ShiftClient();
        BreakService.BreakClient proxyBreak = new BreakService.BreakClient();
        AuthenticationService.AuthenticationClient proxyAuth = new AuthenticationService.AuthenticationClient();
        /// <summary>
        /// objAppSettings starts as null and is not restored on postback. Any code reading it must
        /// run after whatever assigns it in the same request, or it will hit a
        /// NullReferenceException.
        /// </summary>
        CompanyParameters objAppSettings;
        /// <summary>
        /// Like the other cached lists, serviceCenters is null until assigned in the current
        /// request. It is not kept in ViewState, so each postback needs it loaded again before use.
        /// </summary>
        List<ServiceCenter> serviceCenters;
        /// <summary>
        /// roledetails follows the same lifetime as serviceCenters: it is null at the start of each
        /// request and empty only if code explicitly assigns an empty list.
        /// </summary>
        List<RoleDetails> roledetails;
        /// <summary>
        /// sbADgroups is declared but not created. Calling Append on it before a StringBuilder is
        /// assigned throws a NullReferenceException.
        /// </summary>
        StringBuilder sbADgroups;
        /// <summary>
        /// isStuckChecked is a plain field, so it returns to false on every request. Unlike dir and
        /// SortingColumnName, which live in ViewState, a value set during one postback is gone by
        /// the next.
        /// </summary>
        bool isStuckChecked = false;
        /// <summary>
        /// This proxy is declared after the cached fields but is still created at construction, in
        /// textual order after the earlier initializers.
        /// </summary>
        OthersServiceClient proxyOthersService = new OthersServiceClient();
        #endregion

        #region "Controls"

        /// <summary>
        /// The global:: prefix resolves the type from the root namespace. A type or namespace
        /// called System declared inside ServiceOrder therefore cannot shadow these control types.
        /// The same holds for AjaxControlToolkit below. A HiddenField's Value is always a string,
        /// whatever it is meant to hold.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnYesTitle;
        protected global::System.Web.UI.WebControls.HiddenField hdnNoTitle;
        protected global::System.Web.UI.WebControls.HiddenField hdnDate;
        protected global::System.Web.UI.WebControls.HiddenField hdnTimeZoneDate;
        /// <summary>
        /// hdnRowIndex carries a row position as text. Code that uses it to index a GridView's Rows
        /// must parse it and check that it falls within 0 to Rows.Count minus one.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnRowIndex;
        protected global::System.Web.UI.WebControls.HiddenField hdnGroupNames;
        protected global::System.Web.UI.WebControls.HiddenField hdnCompany;
        protected global::System.Web.UI.WebControls.HiddenField hdnCostComp;
        protected global::System.Web.UI.WebControls.HiddenField hdnTravelCode;
        protected global::System.Web.UI.WebControls.HiddenField hdnBreakCode;
        protected global::System.Web.UI.WebControls.HiddenField hdnGridtaskCode;
        protected global::System.Web.UI.WebControls.HiddenField hdnEmpId;
        protected global::System.Web.UI.WebControls.HiddenField hdnEmployee;
        protected global::System.Web.UI.WebControls.HiddenField hdnWarehouseId;
        protected global::System.Web.UI.WebControls.HiddenField hdnEmployeeId;
        protected global::System.Web.UI.WebControls.HiddenField hdnWarehouseCode;
        protected global::System.Web.UI.WebControls.HiddenField hdnShowbtnSaveAuthentication;
        protected global::System.Web.UI.WebControls.HiddenField hdnShowbtnAzureKVSetup;
        /// <summary>
        /// The company and service-center controls are declared ahead of the tab container. A
        /// DropDownList's SelectedValue is an empty string when it has no items, so code reading
        /// lstCompany or lstServiceCenter before they are bound gets no usable key.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel pnladminCompanySC;
        protected global::System.Web.UI.WebControls.Label lblCompany;
        protected global::System.Web.UI.WebControls.DropDownList lstCompany;
        protected global::System.Web.UI.WebControls.Label lblSerCenter;
        protected global::System.Web.UI.WebControls.DropDownList lstServiceCenter;
        /// <summary>
        /// A System.Web.UI.Timer raises a Tick postback at its Interval while Enabled is true. Any
        /// handler wired to it runs on each tick, along with the full page lifecycle of that
        /// postback.
        /// </summary>
        protected global::System.Web.UI.Timer dummyTimer;
        /// <summary>
        /// tabAdmin's ActiveTabIndex is kept in its own state across postbacks. The TabPanel fields
        /// below are referenced individually, so a panel can be hidden or shown without going
        /// through the container's index.
        /// </summary>
        protected global::AjaxControlToolkit.TabContainer tabAdmin;
        /// <summary>
        /// Each TabPanel field starts a group. The fields that follow it, up to the next TabPanel,
        /// are named for that panel in declaration order, but that order does not decide which
        /// parent they sit under in the control tree.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpImport;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdImportEmp;
        protected global::System.Web.UI.WebControls.Literal lImport;
        protected global::System.Web.UI.WebControls.Literal lEmployeeImport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ImportEmployeeDiv;
        /// <summary>
        /// An UpdatePanel limits an asynchronous postback to re-rendering its own content. Changing
        /// a control outside the panel that posted back has no visible effect in that response
        /// unless the other panel is updated too.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblSearch;
        protected global::System.Web.UI.WebControls.TextBox txtImportSearch;
        protected global::System.Web.UI.WebControls.Button btnImportSearch;
        protected global::System.Web.UI.WebControls.Button btnClearEmployee;
        protected global::System.Web.UI.WebControls.DropDownList ddlImpEmpStatusFilter;
        protected global::System.Web.UI.WebControls.Label lblImpEmpPager;
        protected global::System.Web.UI.WebControls.Button btnImport;
        /// <summary>
        /// A GridView keeps its rows across postbacks only through ViewState. Code that rebinds it
        /// on every request replaces the rows, and with them any checkbox or selection state the
        /// user changed.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gvImportEmployees;
        /// <summary>
        /// Search, filter and action controls for the employee list follow. gvManageEmployee is the
        /// grid whose sort settings the dir and SortingColumnName properties are shaped for, given
        /// that the default column is EmployeeNo.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpManageEmployee;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdManageEmp;
        protected global::System.Web.UI.WebControls.Literal lManageEmp;
        protected global::System.Web.UI.WebControls.Literal lEmployeeManage;
        protected global::System.Web.UI.UpdatePanel upManageEmployee;
        protected global::System.Web.UI.WebControls.Label lblSearch1;
        protected global::System.Web.UI.WebControls.TextBox txtManageSearch;
        protected global::System.Web.UI.WebControls.Button btnManageSearch;
        protected global::System.Web.UI.WebControls.Button btnClearEmployee1;
        protected global::System.Web.UI.WebControls.DropDownList ddlActiveEmpFilter;
        protected global::System.Web.UI.WebControls.Label lblManageEmpRecords;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdBtns;
        protected global::System.Web.UI.WebControls.Button btnResetSession;
        protected global::System.Web.UI.WebControls.Button btnResetPassword;
        protected global::System.Web.UI.WebControls.Button btnEditEmployee;
        protected global::System.Web.UI.WebControls.Label lblmsg;
        /// <summary>
        /// These hidden fields hold message and header text as strings. They are read from Value,
        /// and an empty Value gives an empty message rather than null.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnCantResetPwdMsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnCantResetPwdHdr;
        protected global::System.Web.UI.WebControls.HiddenField hdnSelectEmpMsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnSelectEmpHdr;
        protected global::System.Web.UI.WebControls.HiddenField hdnLogedInEmployee;
        protected global::System.Web.UI.WebControls.HiddenField hdnEmployeeNo;
        protected global::System.Web.UI.WebControls.GridView gvManageEmployee;
        /// <summary>
        /// The shift and break panels share one UpdatePanel field, upManageShift. A postback from
        /// either grid refreshes both groups of buttons declared after it.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpManageShift;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdManageShift;
        protected global::System.Web.UI.WebControls.Literal lManageShift;
        protected global::System.Web.UI.WebControls.Literal lShift;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl manageshiftdiv;
        protected global::System.Web.UI.UpdatePanel upManageShift;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell shiftbuttons;
        protected global::System.Web.UI.WebControls.Button btnAddShift;
        protected global::System.Web.UI.WebControls.Button btnEditShift;
        protected global::System.Web.UI.WebControls.Button btnDeleteShift;
        protected global::System.Web.UI.WebControls.GridView gvShift;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell breakbuttons;
        protected global::System.Web.UI.WebControls.Button btnAddBreak;
        protected global::System.Web.UI.WebControls.Button btnEditBreak;
        protected global::System.Web.UI.WebControls.Button btnDeleteBreak;
        /// <summary>
        /// hdnBreakID and hdnShiftID return whatever string was last posted back. Code treating
        /// them as numeric ids must parse them, and must handle an empty string when nothing has
        /// been selected yet.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnBreakID;
        protected global::System.Web.UI.WebControls.HiddenField hdnShiftID;
        protected global::System.Web.UI.WebControls.GridView gvBreaks;
        protected global::AjaxControlToolkit.TabPanel tpRoleManagement;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdManageRole;
        protected global::System.Web.UI.WebControls.Literal lRole;
        protected global::System.Web.UI.WebControls.Literal lManagement;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl manageroleDiv;
        protected global::System.Web.UI.UpdatePanel upManageRole;
        protected global::System.Web.UI.WebControls.Button btnAddRole;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.GridView gvManageRole;
        /// <summary>
        /// The field name uses a capital T, TpIxberia, unlike the other tpXxx panels. Code that
        /// looks the panel up by ID must match that exact spelling.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel TpIxberia;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdIxberiaDistributer;
        protected global::System.Web.UI.WebControls.Literal lIxberia;
        protected global::System.Web.UI.WebControls.Literal lDistributers;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ixberiadiv;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
        protected global::System.Web.UI.WebControls.Label lblixberiaDistributer;
        protected global::System.Web.UI.WebControls.TextBox txtixberiaDistributer;
        protected global::System.Web.UI.WebControls.Label lblixberiaDistributerpassword;
        protected global::System.Web.UI.WebControls.TextBox txtixberiaDistributerpassword;
        protected global::System.Web.UI.WebControls.Label lblixberiaCallbackurl;
        protected global::System.Web.UI.WebControls.TextBox txtixberiaCallbackurl;
        protected global::System.Web.UI.WebControls.Label lblDistributerId;
        protected global::System.Web.UI.WebControls.TextBox txtDistributerId;
        protected global::System.Web.UI.WebControls.Label lblIxberiaCSSUrl;
        protected global::System.Web.UI.WebControls.TextBox txtIxberiaCSSUrl;
        protected global::System.Web.UI.WebControls.Button BtnSaveIxberia;
        protected global::System.Web.UI.WebControls.Button BtnClear;
        /// <summary>
        /// hdnEditDistributer and hdnDeleteistributer are used under these exact spellings.
        /// Renaming either one also changes the control ID that ASP.NET maps to the field.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnEditDistributer;
        protected global::System.Web.UI.WebControls.HiddenField hdnDeleteistributer;
        protected global::System.Web.UI.WebControls.GridView gvIxberia;
        /// <summary>
        /// This panel declares two parallel sets of search rows, trWarehouse and trTechnician, each
        /// with its own TextBoxes, search and clear buttons and error label. Code toggling between
        /// them has to switch both the rows and the tables tbWarehouseAuthorization and
        /// tbTechnicianAuthorization.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel TPPartIssuedTechnician;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdPartsByTech;
        protected global::System.Web.UI.WebControls.Literal lPartIssued;
        protected global::System.Web.UI.WebControls.Literal lByTechnician;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ServiceEmployeeDiv;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Label lblAuthorizationView;
        protected global::System.Web.UI.WebControls.DropDownList ddlAuthorizationView;
        protected global::System.Web.UI.WebControls.Button btnAddAuthorization;
        /// <summary>
        /// HtmlTableRow and HtmlTable are server-side HTML controls. Setting Visible to false
        /// leaves them out of the rendered output entirely instead of hiding them with CSS, so
        /// client script cannot find them.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trWarehouse;
        protected global::System.Web.UI.WebControls.Label lblServiceEmployee;
        protected global::System.Web.UI.WebControls.TextBox txtServiceEmployeeT;
        protected global::System.Web.UI.WebControls.Label lblTWarehouse;
        protected global::System.Web.UI.WebControls.TextBox txtTWarehouse;
        protected global::System.Web.UI.WebControls.Button btnSearchServiceEmployee;
        protected global::System.Web.UI.WebControls.Button btnClearServiceEmployee;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trTechnician;
        protected global::System.Web.UI.WebControls.Label lblWarehouse;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouse;
        protected global::System.Web.UI.WebControls.Label lblTechnician;
        protected global::System.Web.UI.WebControls.TextBox txtTechnician;
        protected global::System.Web.UI.WebControls.Button btnTechnicianSearch;
        protected global::System.Web.UI.WebControls.Button btnTechnicianClear;
        protected global::System.Web.UI.WebControls.Label lblWarehouseErrorMsg;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbWarehouseAuthorization;
        protected global::System.Web.UI.WebControls.GridView GvWarehouseAuthorization;
        protected global::System.Web.UI.WebControls.Button BtnDeletepartIssue;
        protected global::System.Web.UI.WebControls.Button BtnDeleteWarehouse;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbTechnicianAuthorization;
        protected global::System.Web.UI.WebControls.GridView GvTechnicianAuthorization;
        protected global::System.Web.UI.WebControls.Button BtnDeleteEmployee;
        protected global::System.Web.UI.WebControls.Button BtnDeleteTechnician;
        /// <summary>
        /// This panel exposes a single grid and one save button. Whatever is saved has to be read
        /// from GvServiceCenter's rows during the same postback that the button triggers.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpServiceCenter;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdManageSC;
        protected global::System.Web.UI.WebControls.Literal lManage;
        protected global::System.Web.UI.WebControls.Literal lServiceCenter;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ServicecenterDiv;
        protected global::System.Web.UI.UpdatePanel updateServiceCenter;
        protected global::System.Web.UI.WebControls.GridView GvServiceCenter;
        protected global::System.Web.UI.WebControls.Button BtnSaveServiceCenter;
        /// <summary>
        /// The travel setup panel pairs each capture checkbox with its own radio buttons, code
        /// input, button and GridView, suffixed pnl1 and pnl2. Both sets are posted together when
        /// btnTravelSave is clicked.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpTravelSetup;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTravelSetup;
        protected global::System.Web.UI.WebControls.Literal lTravelTime;
        protected global::System.Web.UI.WebControls.Literal lTravelSetup;
        protected global::System.Web.UI.UpdatePanel upTravelTime;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl traveldiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCaptureHours;
        protected global::System.Web.UI.WebControls.CheckBox chTravelHours;
        protected global::System.Web.UI.WebControls.Label lblTravelHours;
        protected global::System.Web.UI.HtmlControls.HtmlTable Travelhour;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        /// <summary>
        /// RadioButton controls only act as a mutually exclusive set when they share a GroupName.
        /// Without that, rbEquipment and rbWorksite can both be checked, so code reading them
        /// should not assume exactly one is true.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton rbEquipment;
        protected global::System.Web.UI.WebControls.RadioButton rbWorksite;
        protected global::System.Web.UI.WebControls.Label lblWeatherUnit;
        protected global::System.Web.UI.WebControls.RadioButton rbCelsius;
        protected global::System.Web.UI.WebControls.RadioButton rbFahrenheit;
        protected global::System.Web.UI.WebControls.Label lblTravelTask;
        /// <summary>
        /// HtmlInputText exposes its contents through Value, not Text. txtTravelCode, txtCostcomp,
        /// txtbreakcode, txtImgScalingFactor, txtMinResolution and txtImagesCount all have to be
        /// read that way, and their Value is a string that needs parsing for numbers.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTravelCode;
        protected global::System.Web.UI.WebControls.RadioButton rbWOSpnl1;
        protected global::System.Web.UI.WebControls.RadioButton rbMWOpnl1;
        protected global::System.Web.UI.WebControls.Button btnMWOpnl1;
        protected global::System.Web.UI.WebControls.GridView gvMSOforServiceCenterpnl1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCaptureMiles;
        protected global::System.Web.UI.WebControls.CheckBox chkTravelMiles;
        protected global::System.Web.UI.WebControls.Label lblTravelMiles;
        protected global::System.Web.UI.WebControls.Label lblDistanceUnit;
        protected global::System.Web.UI.WebControls.RadioButton rbKm;
        protected global::System.Web.UI.WebControls.RadioButton rbMl;
        protected global::System.Web.UI.WebControls.Label lblCostComp;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCostcomp;
        protected global::System.Web.UI.WebControls.RadioButton rbWOSpnl2;
        protected global::System.Web.UI.WebControls.RadioButton rbMWOpnl2;
        protected global::System.Web.UI.WebControls.Button btnMWOpnl2;
        protected global::System.Web.UI.WebControls.GridView gvMSOforServiceCenterpnl2;
        protected global::System.Web.UI.WebControls.Button btnTravelSave;
        /// <summary>
        /// The directory settings panel holds two groups of fields, fsOnPremAD and fsAzureAD,
        /// beneath one RadioButtonList. Which group applies depends on the list's selection, not on
        /// which text boxes happen to be filled in.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpADSetting;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdLdapSetup;
        protected global::System.Web.UI.WebControls.Literal lLDAP;
        protected global::System.Web.UI.WebControls.Literal lSetup;
        protected global::System.Web.UI.UpdatePanel upADAuthentication;
        protected global::System.Web.UI.WebControls.Label lblEnableAD;
        /// <summary>
        /// A RadioButtonList returns an empty SelectedValue when no item is selected. Code
        /// branching on it needs a case for empty as well as for each expected value.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButtonList rblAuthenticationType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fsOnPremAD;
        protected global::System.Web.UI.WebControls.Label lblOnPremAD;
        protected global::System.Web.UI.WebControls.Label lblLDAP;
        protected global::System.Web.UI.WebControls.TextBox txtLDAP;
        protected global::System.Web.UI.WebControls.Label lblUserNmae;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.Label lblPassword;
        /// <summary>
        /// A TextBox whose TextMode is Password does not write its Text back into the rendered
        /// page. After a postback it shows empty unless the value is set again, so saving without
        /// retyping can send an empty string.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.Label lblADRoot;
        protected global::System.Web.UI.WebControls.TextBox txtADRoot;
        protected global::System.Web.UI.WebControls.Label lblADFilter;
        protected global::System.Web.UI.WebControls.TextBox txtADFilter;
        protected global::System.Web.UI.WebControls.Label lblvalidationby;
        /// <summary>
        /// rb_sAMAccountName and rb_userPrincipalName are separate RadioButton controls. Code
        /// choosing between them should check Checked on each rather than assume one is always set.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton rb_sAMAccountName;
        protected global::System.Web.UI.WebControls.RadioButton rb_userPrincipalName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fsAzureAD;
        protected global::System.Web.UI.WebControls.Label lblAzureAD;
        protected global::System.Web.UI.WebControls.Label lblAzureServiceName;
        protected global::System.Web.UI.WebControls.TextBox txtAzureServiceNane;
        protected global::System.Web.UI.WebControls.Label lblAzureTenantName;
        protected global::System.Web.UI.WebControls.TextBox txtAzureTenantName;
        protected global::System.Web.UI.WebControls.Label lblAzureTenantId;
        protected global::System.Web.UI.WebControls.TextBox txtAzureTenantId;
        protected global::System.Web.UI.WebControls.Label lblAzureApplicationName;
        protected global::System.Web.UI.WebControls.TextBox txtAzureApplicationName;
        protected global::System.Web.UI.WebControls.Label lblAzureDomain;
        protected global::System.Web.UI.WebControls.TextBox txtAzureDomain;
        protected global::System.Web.UI.WebControls.Label lblAzureClientId;
        protected global::System.Web.UI.WebControls.TextBox txtAzureClientId;
        protected global::System.Web.UI.WebControls.Label lblInstanceUrl;
        protected global::System.Web.UI.WebControls.TextBox txtInstanceUrl;
        protected global::System.Web.UI.WebControls.Label lblClientSecretId;
        protected global::System.Web.UI.WebControls.TextBox txtClientSecretId;
        protected global::System.Web.UI.WebControls.Label lblClientSecretValue;
        /// <summary>
        /// txtClientSecretValue is a plain TextBox field here. Whether it hides its text depends on
        /// its TextMode, and saving reads whatever string is present, including an empty one.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtClientSecretValue;
        protected global::System.Web.UI.WebControls.Label lblRedirectWebUri;
        protected global::System.Web.UI.WebControls.TextBox txtRedirectWebUri;
        protected global::System.Web.UI.WebControls.Label lblRedirectiOSUri;
        protected global::System.Web.UI.WebControls.TextBox txtRedirectiOSUri;
        protected global::System.Web.UI.WebControls.Label lblMSALConfigurationAndroid;
        protected global::System.Web.UI.WebControls.TextBox txtMSALCOnfigurationAndroid;
        protected global::System.Web.UI.WebControls.Label lblSaveConfigNote;
        protected global::System.Web.UI.WebControls.Button btnSaveAuthentication;
        /// <summary>
        /// The stuck-records panel contains one grid and one delete button. isStuckChecked,
        /// declared above, starts each request as false no matter what was checked in
        /// gvStuckRecords on the previous request.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpStuckRecords;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTools;
        protected global::System.Web.UI.WebControls.Literal ltools;
        protected global::System.Web.UI.UpdatePanel upStuckRecords;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl stuckrecord;
        protected global::System.Web.UI.WebControls.GridView gvStuckRecords;
        protected global::System.Web.UI.WebControls.Button btnDeleteStuck;
        /// <summary>
        /// The application configuration panel groups its many settings into Fieldset1 to Fieldset5
        /// HtmlGenericControls, each with CheckBox and Label pairs. Every CheckBox's Checked value
        /// is posted when btnSaveWorkProgress submits the form.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpWorkProgress;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdAppConfig;
        protected global::System.Web.UI.WebControls.Literal lApplication;
        protected global::System.Web.UI.WebControls.Literal lConfiguration;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl workprogressDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Fieldset1;
        protected global::System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// rbdAuto and rbdManula are used under these exact spellings, which are also the control
        /// IDs.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton rbdAuto;
        protected global::System.Web.UI.WebControls.RadioButton rbdManula;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Fieldset3;
        protected global::System.Web.UI.WebControls.Label lblSignoffReportSetup;
        protected global::System.Web.UI.WebControls.CheckBox c1;
        protected global::System.Web.UI.WebControls.Label lblcomplaint;
        protected global::System.Web.UI.WebControls.CheckBox c2;
        protected global::System.Web.UI.WebControls.Label lblcause;
        protected global::System.Web.UI.WebControls.CheckBox c3;
        protected global::System.Web.UI.WebControls.Label lblcorrection;
        protected global::System.Web.UI.WebControls.CheckBox c4;
        protected global::System.Web.UI.WebControls.Label lblcoverage;
        protected global::System.Web.UI.WebControls.CheckBox chkPartCode;
        protected global::System.Web.UI.WebControls.Label lblShowPartCode;
        protected global::System.Web.UI.WebControls.CheckBox chkLaborSummary;
        protected global::System.Web.UI.WebControls.Label lblShowLaborSummary;
        protected global::System.Web.UI.WebControls.CheckBox chkLaborDetails;
        protected global::System.Web.UI.WebControls.Label lblShowLaborDetails;
        protected global::System.Web.UI.WebControls.CheckBox chkOtherDetails;
        protected global::System.Web.UI.WebControls.Label lblShowOtherDetails;
        protected global::System.Web.UI.WebControls.CheckBox chkZeroPart;
        protected global::System.Web.UI.WebControls.Label lblShowZeroPart;
        protected global::System.Web.UI.WebControls.CheckBox chkFormsOnSignOff;
        protected global::System.Web.UI.WebControls.Label lblFormsOnSignOff;
        protected global::System.Web.UI.WebControls.CheckBox chkSign;
        protected global::System.Web.UI.WebControls.Label lblSign;
        protected global::System.Web.UI.WebControls.CheckBox chKStoreSign;
        protected global::System.Web.UI.WebControls.Label lblStoreSign;
        protected global::System.Web.UI.WebControls.CheckBox chkPopulateCustEmail;
        protected global::System.Web.UI.WebControls.Label lblPopulateCustEmail;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Fieldset2;
        protected global::System.Web.UI.WebControls.Label lblpaidbreakhdr;
        protected global::System.Web.UI.WebControls.Label lblPaidBreaktask;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtbreakcode;
        protected global::System.Web.UI.WebControls.Label lbltaskdesc;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Fieldset4;
        protected global::System.Web.UI.WebControls.Label lblSegmentTextInCapsHdr;
        protected global::System.Web.UI.WebControls.CheckBox chkIsTextCaps;
        protected global::System.Web.UI.WebControls.Label lblTextCaps;
        /// <summary>
        /// The time and date format DropDownLists return SelectedValue as a string, which is empty
        /// if the lists have no items. Code that stores a format has to handle that empty case.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddl_timeFormat;
        protected global::System.Web.UI.WebControls.Label lblFormat;
        protected global::System.Web.UI.WebControls.DropDownList ddlDateFormat;
        protected global::System.Web.UI.WebControls.Label lblDateFormat;
        protected global::System.Web.UI.WebControls.CheckBox chkShowAllActiveServiceCenters;
        protected global::System.Web.UI.WebControls.Label lblShowAllActiveServiceCenters;
        protected global::System.Web.UI.WebControls.CheckBox chkShowStopButton;
        protected global::System.Web.UI.WebControls.Label lblShowStopButton;
        protected global::System.Web.UI.WebControls.CheckBox chkAddBreakTime;
        protected global::System.Web.UI.WebControls.Label lblAddBreakTime;
        protected global::System.Web.UI.WebControls.CheckBox chkDuarationInTime;
        protected global::System.Web.UI.WebControls.Label lblShowDurationInTime;
        protected global::System.Web.UI.WebControls.CheckBox chkConfirmSegmentTextSave;
        protected global::System.Web.UI.WebControls.Label lblConfirmSegmentTextSave;
        protected global::System.Web.UI.WebControls.CheckBox chkEnableTruckRouting;
        protected global::System.Web.UI.WebControls.Label lblEnableTruckRouting;
        protected global::System.Web.UI.WebControls.CheckBox chkShowTravelMap;
        protected global::System.Web.UI.WebControls.Label lblShowTravelMap;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Fieldset5;
        protected global::System.Web.UI.WebControls.Label lblPictureSettings;
        protected global::System.Web.UI.WebControls.Label lblImgScalingFactor;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtImgScalingFactor;
        protected global::System.Web.UI.WebControls.Label lblMinResolution;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMinResolution;
        protected global::System.Web.UI.WebControls.Label lblAdminSOCreation;
        /// <summary>
        /// rbeSchedulerAsssignment and rbERPAssignment are independent RadioButton fields. Their
        /// exclusivity in the browser depends on a shared GroupName, which these declarations do
        /// not set.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton rbeSchedulerAsssignment;
        protected global::System.Web.UI.WebControls.RadioButton rbERPAssignment;
        protected global::System.Web.UI.WebControls.CheckBox chkStandardAllocation;
        protected global::System.Web.UI.WebControls.Label lblStandardAssignment;
        protected global::System.Web.UI.WebControls.CheckBox chkAssignNotif;
        protected global::System.Web.UI.WebControls.Label lblAssignNotif;
        protected global::System.Web.UI.WebControls.CheckBox chkAddDtEmpInSegText;
        protected global::System.Web.UI.WebControls.Label lblAddDtEmpInSegText;
        protected global::System.Web.UI.WebControls.CheckBox chkSeparatePartSearch;
        protected global::System.Web.UI.WebControls.Label lblSeparatePartSearch;
        protected global::System.Web.UI.WebControls.CheckBox chkHideCompletedOrder;
        protected global::System.Web.UI.WebControls.Label lblHideCompletedOrder;
        protected global::System.Web.UI.WebControls.CheckBox chkHideTravelMap;
        protected global::System.Web.UI.WebControls.Label lblHideTravelMap;
        protected global::System.Web.UI.WebControls.CheckBox chkHideEquipmentMap;
        protected global::System.Web.UI.WebControls.Label lblHideEquipmentMap;
        protected global::System.Web.UI.WebControls.CheckBox chkHideWorkSiteMap;
        protected global::System.Web.UI.WebControls.Label lblHideWorkSiteMap;
        protected global::System.Web.UI.WebControls.CheckBox chkSeparateTaskSearch;
        protected global::System.Web.UI.WebControls.Label lblSeparateTaskSearch;
        protected global::System.Web.UI.WebControls.Button btnSaveWorkProgress;
        /// <summary>
        /// The notification panel binds one DropDownList for each text category plus meter
        /// readings, pictures and the sign-off report. btnSaveSOCompleteSetup is the submit button
        /// that posts all of their SelectedValue strings together.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpSOCompleteSetup;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdSOCompleteSetup;
        protected global::System.Web.UI.WebControls.Literal lNotification;
        protected global::System.Web.UI.WebControls.Literal lCompleteSetup;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div3;
        protected global::System.Web.UI.UpdatePanel UpSOCompleteSetup;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SOCompleteSetupFieldset;
        protected global::System.Web.UI.WebControls.Label lblSOCompleteSetup;
        protected global::System.Web.UI.WebControls.Label lblActions;
        protected global::System.Web.UI.WebControls.Label lblNotificationType;
        protected global::System.Web.UI.WebControls.Label lblComplaintText;
        protected global::System.Web.UI.WebControls.DropDownList ddlComplaintText;
        protected global::System.Web.UI.WebControls.Label lblCauseText;
        protected global::System.Web.UI.WebControls.DropDownList ddlCauseText;
        protected global::System.Web.UI.WebControls.Label lblCorrectionText;
        protected global::System.Web.UI.WebControls.DropDownList ddlCorrectionText;
        protected global::System.Web.UI.WebControls.Label lblCoverageText;
        protected global::System.Web.UI.WebControls.DropDownList ddlCoverageText;
        protected global::System.Web.UI.WebControls.Label lblGeneralText;
        protected global::System.Web.UI.WebControls.DropDownList ddlGeneralText;
        protected global::System.Web.UI.WebControls.Label lblMeterReadiing;
        protected global::System.Web.UI.WebControls.DropDownList ddlMeterReadiing;
        protected global::System.Web.UI.WebControls.Label lblPictures;
        protected global::System.Web.UI.WebControls.DropDownList ddlPictures;
        protected global::System.Web.UI.WebControls.CheckBox chkIncludeERPImages;
        protected global::System.Web.UI.WebControls.Label lblIncludeERPImages;
        protected global::System.Web.UI.WebControls.Label lblImagesCount;
        /// <summary>
        /// txtImagesCount is an HtmlInputText, so its count arrives as a string in Value. Code must
        /// parse it to a number and decide what to do with empty, non-numeric or negative text.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtImagesCount;
        protected global::System.Web.UI.WebControls.Label lblSignOffReport;
        protected global::System.Web.UI.WebControls.DropDownList ddlSignOffReport;
        protected global::System.Web.UI.WebControls.Button btnSaveSOCompleteSetup;
        /// <summary>
        /// The key vault panel attaches a RequiredFieldValidator to each of its four TextBoxes. A
        /// save handler must check Page.IsValid, because server-side validation does not by itself
        /// stop a click event from running.
        /// </summary>
        protected global::AjaxControlToolkit.TabPanel tpAzureKVSetup;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdAzureKVSetup;
        protected global::System.Web.UI.WebControls.Literal lAzureK;
        protected global::System.Web.UI.WebControls.Literal lVSetup;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AzureKVSetupDiv;
        protected global::System.Web.UI.UpdatePanel UpAzureKVSetup;
        protected global::System.Web.UI.WebControls.Label lblEnableAzureKV;
        protected global::System.Web.UI.WebControls.CheckBox chkEnableAzureKV;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Label lblURL;
        protected global::System.Web.UI.WebControls.TextBox txtURL;
        /// <summary>
        /// A RequiredFieldValidator fails when its control's text is empty or whitespace after
        /// trimming. Client-side validation can block a postback from a button with
        /// CausesValidation set, but server code still sees the result only through Page.IsValid.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rvURL;
        protected global::System.Web.UI.WebControls.Label lblClientID;
        protected global::System.Web.UI.WebControls.TextBox txtClientID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rvClientId;
        protected global::System.Web.UI.WebControls.Label lblTenantID;
        protected global::System.Web.UI.WebControls.TextBox txtTenantID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rvTenantID;
        protected global::System.Web.UI.WebControls.Label lblClientSecret;
        protected global::System.Web.UI.WebControls.TextBox txtClientSecret;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rvClientSecret;
        protected global::System.Web.UI.WebControls.Label lblAzureKVNote;
        protected global::System.Web.UI.WebControls.Button btnAzureKVSetup;
        /// <summary>
        /// An UpdateProgress is shown while an asynchronous postback is in flight. Its name links
        /// it to the import section, although the panel it watches is set by its
        /// AssociatedUpdatePanelID, not by this declaration.
        /// </summary>
        protected global::System.Web.UI.UpdateProgress UpdateProgressImportEmployee;
        /// <summary>
        /// The hdnMsg fields that follow are message carriers read through Value. None of them is
        /// filled by this code, so an unset one yields an empty string.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgTaskcodeBlank;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgSelectcodefrList;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgTravelTaskBlank;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgSelectTravelcodeList;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgCostComBlank;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgCostComfromList;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgBreakCodefromList;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgNonServiceDelete;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgSlectChk;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgServiceEmpEmpty;
        protected global::System.Web.UI.WebControls.HiddenField hdnhiddenConfirmMsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnalert;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgImageCount;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgTechnicianEmpty;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgWarehouseDeleteEmpty;
        protected global::System.Web.UI.WebControls.HiddenField hdnDeleteMsg;
        protected global::System.Web.UI.WebControls.HiddenField hdnMsgWarehouseEmpty;
        #endregion

        #region "Property"

        /// <summary>
        /// dir lives in ViewState under the key dirState, so it survives postbacks of this page but
        /// not navigation to a fresh request. Any other code writing a different type under that
        /// key would break the cast in the getter.
        /// </summary>
        public System.Web.UI.WebControls.SortDirection dir
        {
            get
            {
                // On the first read there is no stored value. The getter writes Ascending into
                // ViewState and then returns it, so a first call returns Ascending and later reads
                // return the stored value.
                if (ViewState["dirState"] == null)
                {
                    ViewState["dirState"] = System.Web.UI.WebControls.SortDirection.Ascending;
                }
                // ViewState returns object, and this cast unboxes it back to SortDirection. It
                // succeeds only because the getter and setter store nothing but SortDirection
                // values under this key.
                return (System.Web.UI.WebControls.SortDirection)ViewState["dirState"];
            }
            set
            {
                // SortDirection is a value type, so this setter can never store null. After any
                // assignment, the getter's null check never fires again on this page's ViewState.
                ViewState["dirState"] = value;
            }
        }
        /// <summary>
        /// SortingColumnName lives in ViewState under the key Column. Together with dir, it keeps
        /// the current sort stable across postbacks, so a handler can compare a newly clicked
        /// column against it to decide whether to flip direction.
        /// </summary>
        public string SortingColumnName
        {
            get
            {
                // With nothing stored yet, the getter seeds EmployeeNo and returns it. Assigning
                // null through the setter later sends the next read through this branch again, so
                // it returns EmployeeNo once more.
                if (ViewState["Column"] == null)
                {
                    ViewState["Column"] = "EmployeeNo";
                }
                // ToString is called on whatever object is stored. The setter only accepts
                // strings, so this returns the stored text unchanged.
                return ViewState["Column"].ToString();

            }
            // The setter stores any string as given, including an empty string. An empty string is
            // not null, so the getter returns it as is and does not fall back to EmployeeNo.
            set { ViewState["Column"] = value; }
        }
        #endregion

    }
}

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_ManageEmployee.aspx.cs" Inherits="ServiceOrder.Admin_ManageEmployee" MasterPageFile="~/Site.Master" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Admin_ManageEmployeeContent" ContentPlaceHolderID="MainContent" runat="server">
            <asp:HiddenField ID="hdnYesTitle" runat="server" />
            <asp:HiddenField ID="hdnNoTitle" runat="server" />
            <asp:HiddenField ID="hdnDate" runat="server" />
            <asp:HiddenField ID="hdnTimeZoneDate" runat="server" />
            <asp:HiddenField ID="hdnRowIndex" runat="server" />
            <asp:HiddenField ID="hdnGroupNames" runat="server" />
            <asp:HiddenField ID="hdnCompany" runat="server" />
            <asp:HiddenField ID="hdnCostComp" runat="server" />
            <asp:HiddenField ID="hdnTravelCode" runat="server" />
            <asp:HiddenField ID="hdnBreakCode" runat="server" />
            <asp:HiddenField ID="hdnGridtaskCode" runat="server" />
            <asp:HiddenField ID="hdnEmpId" runat="server" />
            <asp:HiddenField ID="hdnEmployee" runat="server" />
            <asp:HiddenField ID="hdnWarehouseId" runat="server" />
            <asp:HiddenField ID="hdnEmployeeId" runat="server" />
            <asp:HiddenField ID="hdnWarehouseCode" runat="server" />
            <asp:HiddenField ID="hdnShowbtnSaveAuthentication" runat="server" />
            <asp:HiddenField ID="hdnShowbtnAzureKVSetup" runat="server" />
            <br />
            <asp:Panel ID="pnladminCompanySC" runat="server"></asp:Panel>
            <asp:Label ID="lblCompany" runat="server" />
            <asp:DropDownList ID="lstCompany" runat="server" />
            <asp:Label ID="lblSerCenter" runat="server" />
            <asp:DropDownList ID="lstServiceCenter" runat="server" OnSelectedIndexChanged="lstServiceCenter_SelectedIndexChanged" AutoPostBack="true" />
            <asp:Timer ID="dummyTimer" runat="server" Interval="60000" Enabled="false" />
            <ajaxToolkit:TabContainer ID="tabAdmin" runat="server">
            <ajaxToolkit:TabPanel ID="tpImport" runat="server" HeaderText="tpImport"><ContentTemplate>
            <table><tr><td id="tdImportEmp" runat="server"></td></tr></table>
            <asp:Literal ID="lImport" runat="server" />
            <asp:Literal ID="lEmployeeImport" runat="server" />
            <div id="ImportEmployeeDiv" runat="server"></div>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <asp:Label ID="lblSearch" runat="server" />
            <asp:TextBox ID="txtImportSearch" runat="server" />
            <asp:Button ID="btnImportSearch" runat="server" />
            <asp:Button ID="btnClearEmployee" runat="server" />
            <asp:DropDownList ID="ddlImpEmpStatusFilter" runat="server" />
            <asp:Label ID="lblImpEmpPager" runat="server" />
            <asp:Button ID="btnImport" runat="server" />
            <br />
            <asp:GridView ID="gvImportEmployees" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageEmployee" runat="server" HeaderText="tpManageEmployee"><ContentTemplate>
            <table><tr><td id="tdManageEmp" runat="server"></td></tr></table>
            <asp:Literal ID="lManageEmp" runat="server" />
            <asp:Literal ID="lEmployeeManage" runat="server" />
            <asp:UpdatePanel ID="upManageEmployee" runat="server"><ContentTemplate>
            <asp:Label ID="lblSearch1" runat="server" />
            <asp:TextBox ID="txtManageSearch" runat="server" />
            <asp:Button ID="btnManageSearch" runat="server" />
            <asp:Button ID="btnClearEmployee1" runat="server" />
            <asp:DropDownList ID="ddlActiveEmpFilter" runat="server" />
            <asp:Label ID="lblManageEmpRecords" runat="server" />
            <table><tr><td id="tdBtns" runat="server"></td></tr></table>
            <asp:Button ID="btnResetSession" runat="server" />
            <asp:Button ID="btnResetPassword" runat="server" />
            <asp:Button ID="btnEditEmployee" runat="server" />
            <asp:Label ID="lblmsg" runat="server" />
            <asp:HiddenField ID="hdnCantResetPwdMsg" runat="server" />
            <asp:HiddenField ID="hdnCantResetPwdHdr" runat="server" />
            <asp:HiddenField ID="hdnSelectEmpMsg" runat="server" />
            <asp:HiddenField ID="hdnSelectEmpHdr" runat="server" />
            <asp:HiddenField ID="hdnLogedInEmployee" runat="server" />
            <asp:HiddenField ID="hdnEmployeeNo" runat="server" />
            <br />
            <asp:GridView ID="gvManageEmployee" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageShift" runat="server" HeaderText="tpManageShift"><ContentTemplate>
            <table><tr><td id="tdManageShift" runat="server"></td></tr></table>
            <asp:Literal ID="lManageShift" runat="server" />
            <asp:Literal ID="lShift" runat="server" />
            <div id="manageshiftdiv" runat="server"></div>
            <asp:UpdatePanel ID="upManageShift" runat="server"><ContentTemplate>
            <table><tr><td id="shiftbuttons" runat="server"></td></tr></table>
            <asp:Button ID="btnAddShift" runat="server" />
            <asp:Button ID="btnEditShift" runat="server" />
            <asp:Button ID="btnDeleteShift" runat="server" />
            <br />
            <asp:GridView ID="gvShift" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <table><tr><td id="breakbuttons" runat="server"></td></tr></table>
            <asp:Button ID="btnAddBreak" runat="server" />
            <asp:Button ID="btnEditBreak" runat="server" />
            <asp:Button ID="btnDeleteBreak" runat="server" />
            <asp:HiddenField ID="hdnBreakID" runat="server" />
            <asp:HiddenField ID="hdnShiftID" runat="server" />
            <br />
            <asp:GridView ID="gvBreaks" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpRoleManagement" runat="server" HeaderText="tpRoleManagement"><ContentTemplate>
            <table><tr><td id="tdManageRole" runat="server"></td></tr></table>
            <asp:Literal ID="lRole" runat="server" />
            <asp:Literal ID="lManagement" runat="server" />
            <div id="manageroleDiv" runat="server"></div>
            <asp:UpdatePanel ID="upManageRole" runat="server"><ContentTemplate>
            <asp:Button ID="btnAddRole" runat="server" />
            <asp:Button ID="btnDelete" runat="server" />
            <br />
            <asp:GridView ID="gvManageRole" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TpIxberia" runat="server" HeaderText="TpIxberia"><ContentTemplate>
            <table><tr><td id="tdIxberiaDistributer" runat="server"></td></tr></table>
            <asp:Literal ID="lIxberia" runat="server" />
            <asp:Literal ID="lDistributers" runat="server" />
            <div id="ixberiadiv" runat="server"></div>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
            <asp:Label ID="lblErrorMsg" runat="server" />
            <asp:Label ID="lblixberiaDistributer" runat="server" />
            <asp:TextBox ID="txtixberiaDistributer" runat="server" />
            <asp:Label ID="lblixberiaDistributerpassword" runat="server" />
            <asp:TextBox ID="txtixberiaDistributerpassword" runat="server" />
            <asp:Label ID="lblixberiaCallbackurl" runat="server" />
            <asp:TextBox ID="txtixberiaCallbackurl" runat="server" />
            <asp:Label ID="lblDistributerId" runat="server" />
            <asp:TextBox ID="txtDistributerId" runat="server" />
            <asp:Label ID="lblIxberiaCSSUrl" runat="server" />
            <asp:TextBox ID="txtIxberiaCSSUrl" runat="server" />
            <asp:Button ID="BtnSaveIxberia" runat="server" />
            <asp:Button ID="BtnClear" runat="server" />
            <asp:HiddenField ID="hdnEditDistributer" runat="server" />
            <asp:HiddenField ID="hdnDeleteistributer" runat="server" />
            <br />
            <asp:GridView ID="gvIxberia" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TPPartIssuedTechnician" runat="server" HeaderText="TPPartIssuedTechnician"><ContentTemplate>
            <table><tr><td id="tdPartsByTech" runat="server"></td></tr></table>
            <asp:Literal ID="lPartIssued" runat="server" />
            <asp:Literal ID="lByTechnician" runat="server" />
            <div id="ServiceEmployeeDiv" runat="server"></div>
            <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:Label ID="lblAuthorizationView" runat="server" />
            <asp:DropDownList ID="ddlAuthorizationView" runat="server" />
            <asp:Button ID="btnAddAuthorization" runat="server" />
            <table><tr id="trWarehouse" runat="server"><td></td></tr></table>
            <asp:Label ID="lblServiceEmployee" runat="server" />
            <asp:TextBox ID="txtServiceEmployeeT" runat="server" />
            <asp:Label ID="lblTWarehouse" runat="server" />
            <asp:TextBox ID="txtTWarehouse" runat="server" />
            <asp:Button ID="btnSearchServiceEmployee" runat="server" />
            <asp:Button ID="btnClearServiceEmployee" runat="server" />
            <asp:Label ID="lblErrorMsg2" runat="server" />
            <table><tr id="trTechnician" runat="server"><td></td></tr></table>
            <asp:Label ID="lblWarehouse" runat="server" />
            <asp:TextBox ID="txtWarehouse" runat="server" />
            <asp:Label ID="lblTechnician" runat="server" />
            <asp:TextBox ID="txtTechnician" runat="server" />
            <asp:Button ID="btnTechnicianSearch" runat="server" />
            <asp:Button ID="btnTechnicianClear" runat="server" />
            <asp:Label ID="lblWarehouseErrorMsg" runat="server" />
            <br />
            <table id="tbWarehouseAuthorization" runat="server"><tr><td></td></tr></table>
            <br />
            <asp:GridView ID="GvWarehouseAuthorization" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <asp:Button ID="BtnDeletepartIssue" runat="server" />
            <asp:Button ID="BtnDeleteWarehouse" runat="server" />
            <br />
            <table id="tbTechnicianAuthorization" runat="server"><tr><td></td></tr></table>
            <br />
            <asp:GridView ID="GvTechnicianAuthorization" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <asp:Button ID="BtnDeleteEmployee" runat="server" />
            <asp:Button ID="BtnDeleteTechnician" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpServiceCenter" runat="server" HeaderText="tpServiceCenter"><ContentTemplate>
            <table><tr><td id="tdManageSC" runat="server"></td></tr></table>
            <asp:Literal ID="lManage" runat="server" />
            <asp:Literal ID="lServiceCenter" runat="server" />
            <div id="ServicecenterDiv" runat="server"></div>
            <asp:UpdatePanel ID="updateServiceCenter" runat="server"><ContentTemplate>
            <br />
            <asp:GridView ID="GvServiceCenter" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <asp:Button ID="BtnSaveServiceCenter" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpTravelSetup" runat="server" HeaderText="tpTravelSetup"><ContentTemplate>
            <table><tr><td id="tdTravelSetup" runat="server"></td></tr></table>
            <asp:Literal ID="lTravelTime" runat="server" />
            <asp:Literal ID="lTravelSetup" runat="server" />
            <asp:UpdatePanel ID="upTravelTime" runat="server"><ContentTemplate>
            <div id="traveldiv" runat="server"></div>
            <div id="divCaptureHours" runat="server"></div>
            <asp:CheckBox ID="chTravelHours" runat="server" />
            <asp:Label ID="lblTravelHours" runat="server" />
            <br />
            <table id="Travelhour" runat="server"><tr><td></td></tr></table>
            <asp:Label ID="lblAddress" runat="server" />
            <asp:RadioButton ID="rbEquipment" runat="server" />
            <asp:RadioButton ID="rbWorksite" runat="server" />
            <asp:Label ID="lblWeatherUnit" runat="server" />
            <asp:RadioButton ID="rbCelsius" runat="server" />
            <asp:RadioButton ID="rbFahrenheit" runat="server" />
            <asp:Label ID="lblTravelTask" runat="server" />
            <input type="text" id="txtTravelCode" runat="server" />
            <asp:RadioButton ID="rbWOSpnl1" runat="server" />
            <asp:RadioButton ID="rbMWOpnl1" runat="server" />
            <asp:Button ID="btnMWOpnl1" runat="server" />
            <br />
            <asp:GridView ID="gvMSOforServiceCenterpnl1" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <div id="divCaptureMiles" runat="server"></div>
            <asp:CheckBox ID="chkTravelMiles" runat="server" OnCheckedChanged="chkTravelMiles_CheckedChanged" AutoPostBack="true" />
            <asp:Label ID="lblTravelMiles" runat="server" />
            <asp:Label ID="lblDistanceUnit" runat="server" />
            <asp:RadioButton ID="rbKm" runat="server" />
            <asp:RadioButton ID="rbMl" runat="server" />
            <asp:Label ID="lblCostComp" runat="server" />
            <input type="text" id="txtCostcomp" runat="server" />
            <asp:RadioButton ID="rbWOSpnl2" runat="server" />
            <asp:RadioButton ID="rbMWOpnl2" runat="server" />
            <asp:Button ID="btnMWOpnl2" runat="server" />
            <br />
            <asp:GridView ID="gvMSOforServiceCenterpnl2" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <asp:Button ID="btnTravelSave" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpADSetting" runat="server" HeaderText="tpADSetting"><ContentTemplate>
            <table><tr><td id="tdLdapSetup" runat="server"></td></tr></table>
            <asp:Literal ID="lLDAP" runat="server" />
            <asp:Literal ID="lSetup" runat="server" />
            <asp:UpdatePanel ID="upADAuthentication" runat="server"><ContentTemplate>
            <asp:Label ID="lblEnableAD" runat="server" />
            <asp:RadioButtonList ID="rblAuthenticationType" runat="server" />
            <div id="fsOnPremAD" runat="server"></div>
            <asp:Label ID="lblOnPremAD" runat="server" />
            <asp:Label ID="lblLDAP" runat="server" />
            <asp:TextBox ID="txtLDAP" runat="server" />
            <asp:Label ID="lblUserNmae" runat="server" />
            <asp:TextBox ID="txtUserName" runat="server" />
            <asp:Label ID="lblPassword" runat="server" />
            <asp:TextBox ID="txtPassword" runat="server" />
            <asp:Label ID="lblADRoot" runat="server" />
            <asp:TextBox ID="txtADRoot" runat="server" />
            <asp:Label ID="lblADFilter" runat="server" />
            <asp:TextBox ID="txtADFilter" runat="server" />
            <asp:Label ID="lblvalidationby" runat="server" />
            <asp:RadioButton ID="rb_sAMAccountName" runat="server" />
            <asp:RadioButton ID="rb_userPrincipalName" runat="server" />
            <div id="fsAzureAD" runat="server"></div>
            <asp:Label ID="lblAzureAD" runat="server" />
            <asp:Label ID="lblAzureServiceName" runat="server" />
            <asp:TextBox ID="txtAzureServiceNane" runat="server" />
            <asp:Label ID="lblAzureTenantName" runat="server" />
            <asp:TextBox ID="txtAzureTenantName" runat="server" />
            <asp:Label ID="lblAzureTenantId" runat="server" />
            <asp:TextBox ID="txtAzureTenantId" runat="server" />
            <asp:Label ID="lblAzureApplicationName" runat="server" />
            <asp:TextBox ID="txtAzureApplicationName" runat="server" />
            <asp:Label ID="lblAzureDomain" runat="server" />
            <asp:TextBox ID="txtAzureDomain" runat="server" />
            <asp:Label ID="lblAzureClientId" runat="server" />
            <asp:TextBox ID="txtAzureClientId" runat="server" />
            <asp:Label ID="lblInstanceUrl" runat="server" />
            <asp:TextBox ID="txtInstanceUrl" runat="server" />
            <asp:Label ID="lblClientSecretId" runat="server" />
            <asp:TextBox ID="txtClientSecretId" runat="server" />
            <asp:Label ID="lblClientSecretValue" runat="server" />
            <asp:TextBox ID="txtClientSecretValue" runat="server" />
            <asp:Label ID="lblRedirectWebUri" runat="server" />
            <asp:TextBox ID="txtRedirectWebUri" runat="server" />
            <asp:Label ID="lblRedirectiOSUri" runat="server" />
            <asp:TextBox ID="txtRedirectiOSUri" runat="server" />
            <asp:Label ID="lblMSALConfigurationAndroid" runat="server" />
            <asp:TextBox ID="txtMSALCOnfigurationAndroid" runat="server" />
            <asp:Label ID="lblSaveConfigNote" runat="server" />
            <asp:Button ID="btnSaveAuthentication" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpStuckRecords" runat="server" HeaderText="tpStuckRecords"><ContentTemplate>
            <table><tr><td id="tdTools" runat="server"></td></tr></table>
            <asp:Literal ID="ltools" runat="server" />
            <asp:UpdatePanel ID="upStuckRecords" runat="server"><ContentTemplate>
            <div id="stuckrecord" runat="server"></div>
            <br />
            <asp:GridView ID="gvStuckRecords" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <asp:Button ID="btnDeleteStuck" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpWorkProgress" runat="server" HeaderText="tpWorkProgress"><ContentTemplate>
            <table><tr><td id="tdAppConfig" runat="server"></td></tr></table>
            <asp:Literal ID="lApplication" runat="server" />
            <asp:Literal ID="lConfiguration" runat="server" />
            <div id="Div2" runat="server"></div>
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <div id="workprogressDiv" runat="server"></div>
            <div id="Fieldset1" runat="server"></div>
            <asp:Label ID="Label1" runat="server" />
            <asp:RadioButton ID="rbdAuto" runat="server" />
            <asp:RadioButton ID="rbdManula" runat="server" />
            <div id="Fieldset3" runat="server"></div>
            <asp:Label ID="lblSignoffReportSetup" runat="server" />
            <asp:CheckBox ID="c1" runat="server" />
            <asp:Label ID="lblcomplaint" runat="server" />
            <asp:CheckBox ID="c2" runat="server" />
            <asp:Label ID="lblcause" runat="server" />
            <asp:CheckBox ID="c3" runat="server" />
            <asp:Label ID="lblcorrection" runat="server" />
            <asp:CheckBox ID="c4" runat="server" />
            <asp:Label ID="lblcoverage" runat="server" />
            <asp:CheckBox ID="chkPartCode" runat="server" />
            <asp:Label ID="lblShowPartCode" runat="server" />
            <asp:CheckBox ID="chkLaborSummary" runat="server" />
            <asp:Label ID="lblShowLaborSummary" runat="server" />
            <asp:CheckBox ID="chkLaborDetails" runat="server" />
            <br />
            <asp:Label ID="lblShowLaborDetails" runat="server" />
            <asp:CheckBox ID="chkOtherDetails" runat="server" />
            <br />
            <asp:Label ID="lblShowOtherDetails" runat="server" />
            <asp:CheckBox ID="chkZeroPart" runat="server" />
            <asp:Label ID="lblShowZeroPart" runat="server" />
            <asp:CheckBox ID="chkFormsOnSignOff" runat="server" />
            <asp:Label ID="lblFormsOnSignOff" runat="server" />
            <asp:CheckBox ID="chkSign" runat="server" />
            <asp:Label ID="lblSign" runat="server" />
            <asp:CheckBox ID="chKStoreSign" runat="server" />
            <asp:Label ID="lblStoreSign" runat="server" />
            <asp:CheckBox ID="chkPopulateCustEmail" runat="server" />
            <asp:Label ID="lblPopulateCustEmail" runat="server" />
            <div id="Fieldset2" runat="server"></div>
            <asp:Label ID="lblpaidbreakhdr" runat="server" />
            <asp:Label ID="lblPaidBreaktask" runat="server" />
            <input type="text" id="txtbreakcode" runat="server" />
            <asp:Label ID="lbltaskdesc" runat="server" />
            <div id="Fieldset4" runat="server"></div>
            <br />
            <asp:Label ID="lblSegmentTextInCapsHdr" runat="server" />
            <asp:CheckBox ID="chkIsTextCaps" runat="server" />
            <asp:Label ID="lblTextCaps" runat="server" />
            <asp:DropDownList ID="ddl_timeFormat" runat="server" />
            <asp:Label ID="lblFormat" runat="server" />
            <asp:DropDownList ID="ddlDateFormat" runat="server" />
            <asp:Label ID="lblDateFormat" runat="server" />
            <asp:CheckBox ID="chkShowAllActiveServiceCenters" runat="server" />
            <asp:Label ID="lblShowAllActiveServiceCenters" runat="server" />
            <asp:CheckBox ID="chkShowStopButton" runat="server" />
            <asp:Label ID="lblShowStopButton" runat="server" />
            <asp:CheckBox ID="chkAddBreakTime" runat="server" />
            <asp:Label ID="lblAddBreakTime" runat="server" />
            <asp:CheckBox ID="chkDuarationInTime" runat="server" />
            <asp:Label ID="lblShowDurationInTime" runat="server" />
            <asp:CheckBox ID="chkConfirmSegmentTextSave" runat="server" />
            <asp:Label ID="lblConfirmSegmentTextSave" runat="server" />
            <asp:CheckBox ID="chkEnableTruckRouting" runat="server" />
            <asp:Label ID="lblEnableTruckRouting" runat="server" />
            <asp:CheckBox ID="chkShowTravelMap" runat="server" />
            <asp:Label ID="lblShowTravelMap" runat="server" />
            <div id="Fieldset5" runat="server"></div>
            <asp:Label ID="lblPictureSettings" runat="server" />
            <asp:Label ID="lblImgScalingFactor" runat="server" />
            <input type="text" id="txtImgScalingFactor" runat="server" />
            <asp:Label ID="lblMinResolution" runat="server" />
            <input type="text" id="txtMinResolution" runat="server" />
            <asp:Label ID="lblAdminSOCreation" runat="server" />
            <asp:RadioButton ID="rbeSchedulerAsssignment" runat="server" GroupName="Assignment" OnCheckedChanged="rbeSchedulerAsssignment_CheckedChanged" AutoPostBack="true" />
            <asp:RadioButton ID="rbERPAssignment" runat="server" GroupName="Assignment" OnCheckedChanged="rbERPAssignment_CheckedChanged" AutoPostBack="true" />
            <asp:CheckBox ID="chkStandardAllocation" runat="server" />
            <asp:Label ID="lblStandardAssignment" runat="server" />
            <asp:CheckBox ID="chkAssignNotif" runat="server" />
            <asp:Label ID="lblAssignNotif" runat="server" />
            <asp:CheckBox ID="chkAddDtEmpInSegText" runat="server" />
            <asp:Label ID="lblAddDtEmpInSegText" runat="server" />
            <asp:CheckBox ID="chkSeparatePartSearch" runat="server" />
            <asp:Label ID="lblSeparatePartSearch" runat="server" />
            <asp:CheckBox ID="chkHideCompletedOrder" runat="server" />
            <asp:Label ID="lblHideCompletedOrder" runat="server" />
            <asp:CheckBox ID="chkHideTravelMap" runat="server" />
            <asp:Label ID="lblHideTravelMap" runat="server" />
            <asp:CheckBox ID="chkHideEquipmentMap" runat="server" />
            <asp:Label ID="lblHideEquipmentMap" runat="server" />
            <asp:CheckBox ID="chkHideWorkSiteMap" runat="server" />
            <asp:Label ID="lblHideWorkSiteMap" runat="server" />
            <asp:CheckBox ID="chkSeparateTaskSearch" runat="server" />
            <asp:Label ID="lblSeparateTaskSearch" runat="server" />
            <asp:Button ID="btnSaveWorkProgress" runat="server" />
            <asp:Button ID="btnRefreshSettings" runat="server" Text="Refresh settings" OnClick="btnRefreshSettings_Click" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpSOCompleteSetup" runat="server" HeaderText="tpSOCompleteSetup"><ContentTemplate>
            <table><tr><td id="tdSOCompleteSetup" runat="server"></td></tr></table>
            <asp:Literal ID="lNotification" runat="server" />
            <asp:Literal ID="lCompleteSetup" runat="server" />
            <div id="Div3" runat="server"></div>
            <asp:UpdatePanel ID="UpSOCompleteSetup" runat="server"><ContentTemplate>
            <div id="SOCompleteSetupFieldset" runat="server"></div>
            <asp:Label ID="lblSOCompleteSetup" runat="server" />
            <asp:Label ID="lblActions" runat="server" />
            <asp:Label ID="lblNotificationType" runat="server" />
            <asp:Label ID="lblComplaintText" runat="server" />
            <asp:DropDownList ID="ddlComplaintText" runat="server" />
            <asp:Label ID="lblCauseText" runat="server" />
            <asp:DropDownList ID="ddlCauseText" runat="server" />
            <asp:Label ID="lblCorrectionText" runat="server" />
            <asp:DropDownList ID="ddlCorrectionText" runat="server" />
            <asp:Label ID="lblCoverageText" runat="server" />
            <asp:DropDownList ID="ddlCoverageText" runat="server" />
            <asp:Label ID="lblGeneralText" runat="server" />
            <asp:DropDownList ID="ddlGeneralText" runat="server" />
            <asp:Label ID="lblMeterReadiing" runat="server" />
            <asp:DropDownList ID="ddlMeterReadiing" runat="server" />
            <asp:Label ID="lblPictures" runat="server" />
            <asp:DropDownList ID="ddlPictures" runat="server" />
            <asp:CheckBox ID="chkIncludeERPImages" runat="server" />
            <asp:Label ID="lblIncludeERPImages" runat="server" />
            <asp:Label ID="lblImagesCount" runat="server" />
            <input type="text" id="txtImagesCount" runat="server" />
            <asp:Label ID="lblSignOffReport" runat="server" />
            <asp:DropDownList ID="ddlSignOffReport" runat="server" />
            <asp:Button ID="btnSaveSOCompleteSetup" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpAzureKVSetup" runat="server" HeaderText="tpAzureKVSetup"><ContentTemplate>
            <table><tr><td id="tdAzureKVSetup" runat="server"></td></tr></table>
            <asp:Literal ID="lAzureK" runat="server" />
            <asp:Literal ID="lVSetup" runat="server" />
            <div id="AzureKVSetupDiv" runat="server"></div>
            <asp:UpdatePanel ID="UpAzureKVSetup" runat="server"><ContentTemplate>
            <asp:Label ID="lblEnableAzureKV" runat="server" />
            <asp:CheckBox ID="chkEnableAzureKV" runat="server" />
            <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Images/blank.png" />
            <asp:Label ID="lblURL" runat="server" />
            <asp:TextBox ID="txtURL" runat="server" />
            <asp:RequiredFieldValidator ID="rvURL" runat="server" ControlToValidate="txtURL" Display="Dynamic" CssClass="error" Text="*" ValidationGroup="AzureKV" />
            <asp:Label ID="lblClientID" runat="server" />
            <asp:TextBox ID="txtClientID" runat="server" />
            <asp:RequiredFieldValidator ID="rvClientId" runat="server" ControlToValidate="txtClientID" Display="Dynamic" CssClass="error" Text="*" ValidationGroup="AzureKV" />
            <asp:Label ID="lblTenantID" runat="server" />
            <asp:TextBox ID="txtTenantID" runat="server" />
            <asp:RequiredFieldValidator ID="rvTenantID" runat="server" ControlToValidate="txtTenantID" Display="Dynamic" CssClass="error" Text="*" ValidationGroup="AzureKV" />
            <asp:Label ID="lblClientSecret" runat="server" />
            <asp:TextBox ID="txtClientSecret" runat="server" />
            <asp:RequiredFieldValidator ID="rvClientSecret" runat="server" ControlToValidate="txtClientSecret" Display="Dynamic" CssClass="error" Text="*" ValidationGroup="AzureKV" />
            <asp:Label ID="lblAzureKVNote" runat="server" />
            <asp:Button ID="btnAzureKVSetup" runat="server" ValidationGroup="AzureKV" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            <asp:UpdateProgress ID="UpdateProgressImportEmployee" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
            <asp:HiddenField ID="hdnMsgTaskcodeBlank" runat="server" />
            <asp:HiddenField ID="hdnMsgSelectcodefrList" runat="server" />
            <asp:HiddenField ID="hdnMsgTravelTaskBlank" runat="server" />
            <asp:HiddenField ID="hdnMsgSelectTravelcodeList" runat="server" />
            <asp:HiddenField ID="hdnMsgCostComBlank" runat="server" />
            <asp:HiddenField ID="hdnMsgCostComfromList" runat="server" />
            <asp:HiddenField ID="hdnMsgBreakCodefromList" runat="server" />
            <asp:HiddenField ID="hdnMsgNonServiceDelete" runat="server" />
            <asp:HiddenField ID="hdnMsgSlectChk" runat="server" />
            <asp:HiddenField ID="hdnMsgServiceEmpEmpty" runat="server" />
            <asp:HiddenField ID="hdnhiddenConfirmMsg" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            <asp:HiddenField ID="hdnMsgImageCount" runat="server" />
            <asp:HiddenField ID="hdnMsgTechnicianEmpty" runat="server" />
            <asp:HiddenField ID="hdnMsgWarehouseDeleteEmpty" runat="server" />
            <asp:HiddenField ID="hdnDeleteMsg" runat="server" />
            <asp:HiddenField ID="hdnMsgWarehouseEmpty" runat="server" />
</asp:Content>

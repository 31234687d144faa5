<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_ManageEmployee.aspx.cs" Inherits="ServiceOrder.Admin_ManageEmployee" MasterPageFile="~/Site.Master" EnableEventValidation="false" %>
<%-- No event validation: Mono's RadioButton validates its group's posted value even when no button
     of the group is ticked (the travel set-up's miles work-order choice, empty until one is chosen,
     once "capture travel in miles" enables it), which event validation refuses. --%>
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
            <asp:Label ID="lblCompany" runat="server" Text="Company" />
            <asp:DropDownList ID="lstCompany" runat="server" />
            <asp:Label ID="lblSerCenter" runat="server" Text="Service centre" />
            <asp:DropDownList ID="lstServiceCenter" runat="server" DataTextField="Value" DataValueField="Key" OnSelectedIndexChanged="lstServiceCenter_SelectedIndexChanged" AutoPostBack="true" />
            <asp:Timer ID="dummyTimer" runat="server" Interval="60000" Enabled="false" />
            <ajaxToolkit:TabContainer ID="tabAdmin" runat="server">
            <ajaxToolkit:TabPanel ID="tpImport" runat="server" HeaderText="Import employees" Visible="false"><ContentTemplate>
            <table><tr><td id="tdImportEmp" runat="server"></td></tr></table>
            <asp:Literal ID="lImport" runat="server" />
            <asp:Literal ID="lEmployeeImport" runat="server" />
            <div id="ImportEmployeeDiv" runat="server"></div>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <asp:Label ID="lblSearch" runat="server" />
            <asp:TextBox ID="txtImportSearch" runat="server" />
            <asp:Button ID="btnImportSearch" runat="server" Text="Search" />
            <asp:Button ID="btnClearEmployee" runat="server" Text="Clear" />
            <asp:DropDownList ID="ddlImpEmpStatusFilter" runat="server"><asp:ListItem Value="SELECT">All</asp:ListItem><asp:ListItem Value="ERP">Active in the ERP</asp:ListItem><asp:ListItem Value="INACTIVE">Inactive</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblImpEmpPager" runat="server" />
            <asp:Button ID="btnImport" runat="server" Text="Import" OnClick="btnImport_Click" Visible="false" />
            <br />
            <asp:GridView ID="gvImportEmployees" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="EmployeeNo" OnRowDataBound="gvImportEmployees_RowDataBound">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkImport" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="EmployeeNo" HeaderText="Employee no." />
<asp:BoundField DataField="EmployeeName" HeaderText="Name" />
<asp:BoundField DataField="ExtendServiceCenterName" HeaderText="Service centre" />
<asp:BoundField DataField="EmployeeShift" HeaderText="Shift" />
<asp:BoundField DataField="EmployeeForemanName" HeaderText="Foreman" />
<asp:TemplateField HeaderText="Role"><ItemTemplate><asp:DropDownList ID="ddlRole" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Licence"><ItemTemplate><asp:DropDownList ID="ddlLicense" runat="server" /></ItemTemplate></asp:TemplateField>
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageEmployee" runat="server" HeaderText="Manage employees" Visible="false"><ContentTemplate>
            <table><tr><td id="tdManageEmp" runat="server"></td></tr></table>
            <asp:Literal ID="lManageEmp" runat="server" />
            <asp:Literal ID="lEmployeeManage" runat="server" />
            <asp:UpdatePanel ID="upManageEmployee" runat="server"><ContentTemplate>
            <asp:Label ID="lblSearch1" runat="server" />
            <asp:TextBox ID="txtManageSearch" runat="server" />
            <asp:Button ID="btnManageSearch" runat="server" Text="Search" />
            <asp:Button ID="btnClearEmployee1" runat="server" Text="Clear" />
            <asp:DropDownList ID="ddlActiveEmpFilter" runat="server"><asp:ListItem Value="SELECT">All</asp:ListItem><asp:ListItem Value="EST">Active here</asp:ListItem><asp:ListItem Value="ERP">Active in the ERP</asp:ListItem><asp:ListItem Value="BOTH">Active in both</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblManageEmpRecords" runat="server" />
            <table><tr><td id="tdBtns" runat="server"></td></tr></table>
            <asp:Button ID="btnResetSession" runat="server" Text="Reset session" />
            <asp:Button ID="btnResetPassword" runat="server" Text="Reset password" />
            <asp:Button ID="btnEditEmployee" runat="server" Text="Edit" OnClick="btnEditEmployee_Click" Visible="false" />
            <asp:Label ID="lblmsg" runat="server" />
            <asp:HiddenField ID="hdnCantResetPwdMsg" runat="server" />
            <asp:HiddenField ID="hdnCantResetPwdHdr" runat="server" />
            <asp:HiddenField ID="hdnSelectEmpMsg" runat="server" Value="Select an employee first." />
            <asp:HiddenField ID="hdnSelectEmpHdr" runat="server" Value="Manage employees" />
            <asp:HiddenField ID="hdnLogedInEmployee" runat="server" />
            <asp:HiddenField ID="hdnEmployeeNo" runat="server" />
            <br />
            <asp:GridView ID="gvManageEmployee" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="EmployeeNo" OnRowDataBound="gvManageEmployee_RowDataBound" OnRowUpdating="gvManageEmployee_RowUpdating" OnRowCancelingEdit="gvManageEmployee_RowCancelingEdit">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:CommandField ShowSelectButton="true" />
<asp:BoundField DataField="EmployeeNo" HeaderText="Employee no." ReadOnly="true" />
<asp:BoundField DataField="EmployeeName" HeaderText="Name" ReadOnly="true" />
<asp:TemplateField HeaderText="Service centre"><ItemTemplate><%# Eval("ServiceCenter") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlServiceCenter" runat="server" /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Role"><ItemTemplate><%# Eval("RoleName") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlRole" runat="server" /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Licence"><ItemTemplate><%# Eval("LicenseType") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlLicense" runat="server" /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Active"><ItemTemplate><%# Eval("IsActive") %></ItemTemplate><EditItemTemplate><asp:CheckBox ID="chkActive" runat="server" Checked='<%# Eval("IsActive") %>' /></EditItemTemplate></asp:TemplateField>
<asp:TemplateField><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate></asp:TemplateField>
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageShift" runat="server" HeaderText="Shifts and breaks" Visible="false"><ContentTemplate>
            <table><tr><td id="tdManageShift" runat="server"></td></tr></table>
            <asp:Literal ID="lManageShift" runat="server" />
            <asp:Literal ID="lShift" runat="server" />
            <div id="manageshiftdiv" runat="server"></div>
            <asp:UpdatePanel ID="upManageShift" runat="server"><ContentTemplate>
            <table><tr><td id="shiftbuttons" runat="server"><asp:Button ID="btnAddShift" runat="server" Text="Add shift" OnClick="btnAddShift_Click" Visible="false" /> <asp:Button ID="btnEditShift" runat="server" Text="Edit shift" OnClick="btnEditShift_Click" Visible="false" /> <asp:Button ID="btnDeleteShift" runat="server" Text="Delete shift" OnClick="btnDeleteShift_Click" Visible="false" /></td></tr></table>
            <br />
            <asp:GridView ID="gvShift" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="ShiftID" OnSelectedIndexChanged="gvShift_SelectedIndexChanged">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:CommandField ShowSelectButton="true" />
<asp:BoundField DataField="ShiftName" HeaderText="Shift" />
<asp:BoundField DataField="ShiftStart" HeaderText="Start" DataFormatString="{0:t}" />
<asp:BoundField DataField="ShiftEnd" HeaderText="End" DataFormatString="{0:t}" />
            </Columns>
            </asp:GridView>
            <table><tr><td id="breakbuttons" runat="server"><asp:Button ID="btnAddBreak" runat="server" Text="Add break" OnClick="btnAddBreak_Click" /> <asp:Button ID="btnEditBreak" runat="server" Text="Edit break" OnClick="btnEditBreak_Click" /> <asp:Button ID="btnDeleteBreak" runat="server" Text="Delete break" OnClick="btnDeleteBreak_Click" /></td></tr></table>
            <asp:HiddenField ID="hdnBreakID" runat="server" />
            <asp:HiddenField ID="hdnShiftID" runat="server" />
            <br />
            <asp:GridView ID="gvBreaks" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="BreakID" OnSelectedIndexChanged="gvBreaks_SelectedIndexChanged">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:CommandField ShowSelectButton="true" />
<asp:BoundField DataField="BreakName" HeaderText="Break" />
<asp:BoundField DataField="BreakTypestring" HeaderText="Type" />
<asp:BoundField DataField="BreakStart" HeaderText="Start" DataFormatString="{0:t}" />
<asp:BoundField DataField="BreakEnd" HeaderText="End" DataFormatString="{0:t}" />
<asp:BoundField DataField="BreakDuration" HeaderText="Minutes" />
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpRoleManagement" runat="server" HeaderText="Roles" Visible="false"><ContentTemplate>
            <table><tr><td id="tdManageRole" runat="server"></td></tr></table>
            <asp:Literal ID="lRole" runat="server" />
            <asp:Literal ID="lManagement" runat="server" />
            <div id="manageroleDiv" runat="server"></div>
            <asp:UpdatePanel ID="upManageRole" runat="server"><ContentTemplate>
            <asp:Button ID="btnAddRole" runat="server" Text="Add role" OnClick="btnAddRole_Click" Visible="false" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" Visible="false" />
            <br />
            <asp:GridView ID="gvManageRole" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="RoleName" OnRowCommand="gvManageRole_RowCommand">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkRole" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RoleName" HeaderText="Role" />
<asp:BoundField DataField="RoleDescription" HeaderText="Description" />
<asp:BoundField DataField="CreatedOn" HeaderText="Created" />
<asp:BoundField DataField="ModifiedOn" HeaderText="Modified" />
<asp:ButtonField CommandName="EditRole" Text="Edit" Visible="false" />
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TpIxberia" runat="server" HeaderText="Ixberia distributors" Visible="false"><ContentTemplate>
            <table><tr><td id="tdIxberiaDistributer" runat="server"></td></tr></table>
            <asp:Literal ID="lIxberia" runat="server" />
            <asp:Literal ID="lDistributers" runat="server" />
            <div id="ixberiadiv" runat="server"></div>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
            <asp:Label ID="lblErrorMsg" runat="server" />
            <asp:Label ID="lblixberiaDistributer" runat="server" Text="Distributor" />
            <asp:TextBox ID="txtixberiaDistributer" runat="server" />
            <asp:Label ID="lblixberiaDistributerpassword" runat="server" Text="Password" />
            <asp:TextBox ID="txtixberiaDistributerpassword" runat="server" />
            <asp:Label ID="lblixberiaCallbackurl" runat="server" Text="Callback URL" />
            <asp:TextBox ID="txtixberiaCallbackurl" runat="server" />
            <asp:Label ID="lblDistributerId" runat="server" Text="Distributor id" />
            <asp:TextBox ID="txtDistributerId" runat="server" />
            <asp:Label ID="lblIxberiaCSSUrl" runat="server" Text="CSS URL" />
            <asp:TextBox ID="txtIxberiaCSSUrl" runat="server" />
            <asp:Button ID="BtnSaveIxberia" runat="server" Text="Save" OnClick="BtnSaveIxberia_Click" Visible="false" />
            <asp:Button ID="BtnClear" runat="server" Text="Clear" OnClick="BtnClear_Click" />
            <asp:HiddenField ID="hdnEditDistributer" runat="server" />
            <asp:HiddenField ID="hdnDeleteistributer" runat="server" />
            <br />
            <asp:GridView ID="gvIxberia" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="IxberiaDistributerId" OnRowCommand="gvIxberia_RowCommand">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:BoundField DataField="IxberiaDistributerId" HeaderText="Id" />
<asp:BoundField DataField="Distributer" HeaderText="Distributor" />
<asp:BoundField DataField="DistributerId" HeaderText="Distributor id" />
<asp:BoundField DataField="CallbackUrl" HeaderText="Callback URL" />
<asp:BoundField DataField="CSSUrl" HeaderText="CSS URL" />
<asp:BoundField DataField="LastModifiedBy" HeaderText="Modified by" />
<asp:BoundField DataField="LastModifiedDate" HeaderText="Modified" />
<asp:ButtonField CommandName="EditDistributer" Text="Edit" Visible="false" />
<asp:ButtonField CommandName="DeleteDistributer" Text="Delete" Visible="false" />
            </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TPPartIssuedTechnician" runat="server" HeaderText="Van warehouse authorisation" Visible="false"><ContentTemplate>
            <table><tr><td id="tdPartsByTech" runat="server"></td></tr></table>
            <asp:Literal ID="lPartIssued" runat="server" />
            <asp:Literal ID="lByTechnician" runat="server" />
            <div id="ServiceEmployeeDiv" runat="server"></div>
            <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:Label ID="lblAuthorizationView" runat="server" Text="View" />
            <asp:DropDownList ID="ddlAuthorizationView" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAuthorizationView_SelectedIndexChanged"><asp:ListItem Value="0">By technician</asp:ListItem><asp:ListItem Value="1">By warehouse</asp:ListItem></asp:DropDownList>
            <asp:Button ID="btnAddAuthorization" runat="server" Text="Add authorisation" OnClick="btnAddAuthorization_Click" />
            <table><tr id="trWarehouse" runat="server"><td>
            <asp:Label ID="lblServiceEmployee" runat="server" Text="Technician" />
            <asp:TextBox ID="txtServiceEmployeeT" runat="server" />
            <asp:Label ID="lblTWarehouse" runat="server" Text="Warehouse" />
            <asp:TextBox ID="txtTWarehouse" runat="server" />
            <asp:Button ID="btnSearchServiceEmployee" runat="server" Text="Search" OnClick="btnSearchServiceEmployee_Click" />
            <asp:Button ID="btnClearServiceEmployee" runat="server" Text="Clear" />
            <asp:Label ID="lblErrorMsg2" runat="server" />
            </td></tr>
            <tr id="trTechnician" runat="server"><td>
            <asp:Label ID="lblWarehouse" runat="server" Text="Warehouse" />
            <asp:TextBox ID="txtWarehouse" runat="server" />
            <asp:Label ID="lblTechnician" runat="server" Text="Technician" />
            <asp:TextBox ID="txtTechnician" runat="server" />
            <asp:Button ID="btnTechnicianSearch" runat="server" Text="Search" OnClick="btnTechnicianSearch_Click" />
            <asp:Button ID="btnTechnicianClear" runat="server" Text="Clear" />
            <asp:Label ID="lblWarehouseErrorMsg" runat="server" />
            </td></tr></table>
            <br />
            <table id="tbWarehouseAuthorization" runat="server"><tr><td>
            <br />
            <asp:GridView ID="GvWarehouseAuthorization" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="WareHouseCode" OnRowDataBound="GvWarehouseAuthorization_RowDataBound">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblWareHouseHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("WareHouseCode") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblWareHouseDescHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("WarehouseDescription") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPartsIssueAllowedHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateField>
            </Columns>
            </asp:GridView>
            <asp:Button ID="BtnDeletepartIssue" runat="server" Text="Delete" OnClick="BtnDeletepartIssue_Click" Visible="false" />
            <asp:Button ID="BtnDeleteWarehouse" runat="server" Text="Delete" Visible="false" />
            </td></tr></table>
            <br />
            <table id="tbTechnicianAuthorization" runat="server"><tr><td>
            <br />
            <asp:GridView ID="GvTechnicianAuthorization" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="WareHouseCode,EmployeeNum">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:BoundField DataField="WareHouseCode" HeaderText="Warehouse" />
<asp:BoundField DataField="WarehouseDescription" HeaderText="Description" />
<asp:BoundField DataField="EmployeeNum" HeaderText="Technician" />
<asp:BoundField DataField="EmployeeName" HeaderText="Name" />
<asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateField>
            </Columns>
            </asp:GridView>
            <asp:Button ID="BtnDeleteEmployee" runat="server" Text="Delete" OnClick="BtnDeleteEmployee_Click" Visible="false" />
            <asp:Button ID="BtnDeleteTechnician" runat="server" Text="Delete" Visible="false" />
            </td></tr></table>
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpServiceCenter" runat="server" HeaderText="Service centres" Visible="false"><ContentTemplate>
            <table><tr><td id="tdManageSC" runat="server"></td></tr></table>
            <asp:Literal ID="lManage" runat="server" />
            <asp:Literal ID="lServiceCenter" runat="server" />
            <div id="ServicecenterDiv" runat="server"></div>
            <asp:UpdatePanel ID="updateServiceCenter" runat="server"><ContentTemplate>
            <br />
            <asp:GridView ID="GvServiceCenter" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="ServiceCenterCode,ServiceCenterName">
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:BoundField DataField="ServiceCenterCode" HeaderText="Service centre" />
<asp:BoundField DataField="ServiceCenterName" HeaderText="Name" />
<asp:TemplateField HeaderText="Active"><ItemTemplate><asp:CheckBox ID="chkActive" runat="server" Checked='<%# Eval("Isactive") %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
            </asp:GridView>
            <asp:Button ID="BtnSaveServiceCenter" runat="server" Text="Save" OnClick="BtnSaveServiceCenter_Click" Visible="false" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpTravelSetup" runat="server" HeaderText="Travel set-up"><ContentTemplate>
            <table><tr><td id="tdTravelSetup" runat="server"></td></tr></table>
            <asp:Literal ID="lTravelTime" runat="server" />
            <asp:Literal ID="lTravelSetup" runat="server" />
            <asp:UpdatePanel ID="upTravelTime" runat="server"><ContentTemplate>
            <div id="traveldiv" runat="server"></div>
            <div id="divCaptureHours" runat="server"></div>
            <asp:CheckBox ID="chTravelHours" runat="server" />
            <asp:Label ID="lblTravelHours" runat="server" Text="Capture travel in hours" />
            <br />
            <table id="Travelhour" runat="server"><tr><td></td></tr></table>
            <asp:Label ID="lblAddress" runat="server" Text="Default address" />
            <asp:RadioButton ID="rbEquipment" runat="server" Text="Equipment" GroupName="Address" />
            <asp:RadioButton ID="rbWorksite" runat="server" Text="Work site" GroupName="Address" />
            <asp:Label ID="lblWeatherUnit" runat="server" Text="Weather unit" />
            <asp:RadioButton ID="rbCelsius" runat="server" Text="Celsius" GroupName="Weather" />
            <asp:RadioButton ID="rbFahrenheit" runat="server" Text="Fahrenheit" GroupName="Weather" />
            <asp:Label ID="lblTravelTask" runat="server" Text="Travel task" />
            <input type="text" id="txtTravelCode" runat="server" />
            <asp:RadioButton ID="rbWOSpnl1" runat="server" Text="On the work order" GroupName="Hours" />
            <asp:RadioButton ID="rbMWOpnl1" runat="server" Text="On a monthly work order" GroupName="Hours" />
            <asp:Button ID="btnMWOpnl1" runat="server" Text="Monthly work orders" />
            <br />
            <asp:GridView ID="gvMSOforServiceCenterpnl1" runat="server" AutoGenerateColumns="false" CssClass="grid" >
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:BoundField DataField="ServiceCenterName" HeaderText="Service centre" />
<asp:BoundField DataField="MWONo" HeaderText="Monthly work order" />
<asp:BoundField DataField="MWOSeg" HeaderText="Segment" />
            </Columns>
            </asp:GridView>
            <div id="divCaptureMiles" runat="server"></div>
            <asp:CheckBox ID="chkTravelMiles" runat="server" OnCheckedChanged="chkTravelMiles_CheckedChanged" AutoPostBack="true" />
            <asp:Label ID="lblTravelMiles" runat="server" Text="Capture travel in miles" />
            <asp:Label ID="lblDistanceUnit" runat="server" Text="Distance unit" />
            <asp:RadioButton ID="rbKm" runat="server" Text="km" GroupName="Distance" />
            <asp:RadioButton ID="rbMl" runat="server" Text="miles" GroupName="Distance" />
            <asp:Label ID="lblCostComp" runat="server" Text="Cost component" />
            <input type="text" id="txtCostcomp" runat="server" />
            <asp:RadioButton ID="rbWOSpnl2" runat="server" Text="On the work order" GroupName="Miles" />
            <asp:RadioButton ID="rbMWOpnl2" runat="server" Text="On a monthly work order" GroupName="Miles" />
            <asp:Button ID="btnMWOpnl2" runat="server" Text="Monthly work orders" />
            <br />
            <asp:GridView ID="gvMSOforServiceCenterpnl2" runat="server" AutoGenerateColumns="false" CssClass="grid" >
<SelectedRowStyle CssClass="selected" />
            <Columns>
<asp:BoundField DataField="ServiceCenterName" HeaderText="Service centre" />
<asp:BoundField DataField="MWONo" HeaderText="Monthly work order" />
<asp:BoundField DataField="MWOSeg" HeaderText="Segment" />
            </Columns>
            </asp:GridView>
            <asp:Button ID="btnTravelSave" runat="server" Text="Save" OnClick="btnTravelSave_Click" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpADSetting" runat="server" HeaderText="LDAP / Azure AD set-up" Visible="false"><ContentTemplate>
            <table><tr><td id="tdLdapSetup" runat="server"></td></tr></table>
            <asp:Literal ID="lLDAP" runat="server" />
            <asp:Literal ID="lSetup" runat="server" />
            <asp:UpdatePanel ID="upADAuthentication" runat="server"><ContentTemplate>
            <asp:Label ID="lblEnableAD" runat="server" Text="Sign-in" />
            <asp:RadioButtonList ID="rblAuthenticationType" runat="server" />
            <div id="fsOnPremAD" runat="server"></div>
            <asp:Label ID="lblOnPremAD" runat="server" />
            <asp:Label ID="lblLDAP" runat="server" Text="LDAP path" />
            <asp:TextBox ID="txtLDAP" runat="server" />
            <asp:Label ID="lblUserNmae" runat="server" Text="User" />
            <asp:TextBox ID="txtUserName" runat="server" />
            <asp:Label ID="lblPassword" runat="server" Text="Password" />
            <asp:TextBox ID="txtPassword" runat="server" />
            <asp:Label ID="lblADRoot" runat="server" Text="Root" />
            <asp:TextBox ID="txtADRoot" runat="server" />
            <asp:Label ID="lblADFilter" runat="server" Text="Filter" />
            <asp:TextBox ID="txtADFilter" runat="server" />
            <asp:Label ID="lblvalidationby" runat="server" />
            <asp:RadioButton ID="rb_sAMAccountName" runat="server" />
            <asp:RadioButton ID="rb_userPrincipalName" runat="server" />
            <div id="fsAzureAD" runat="server"></div>
            <asp:Label ID="lblAzureAD" runat="server" />
            <asp:Label ID="lblAzureServiceName" runat="server" Text="Service name" />
            <asp:TextBox ID="txtAzureServiceNane" runat="server" />
            <asp:Label ID="lblAzureTenantName" runat="server" Text="Tenant name" />
            <asp:TextBox ID="txtAzureTenantName" runat="server" />
            <asp:Label ID="lblAzureTenantId" runat="server" Text="Tenant id" />
            <asp:TextBox ID="txtAzureTenantId" runat="server" />
            <asp:Label ID="lblAzureApplicationName" runat="server" Text="Application" />
            <asp:TextBox ID="txtAzureApplicationName" runat="server" />
            <asp:Label ID="lblAzureDomain" runat="server" Text="Domain" />
            <asp:TextBox ID="txtAzureDomain" runat="server" />
            <asp:Label ID="lblAzureClientId" runat="server" Text="Client id" />
            <asp:TextBox ID="txtAzureClientId" runat="server" />
            <asp:Label ID="lblInstanceUrl" runat="server" Text="Instance URL" />
            <asp:TextBox ID="txtInstanceUrl" runat="server" />
            <asp:Label ID="lblClientSecretId" runat="server" Text="Client secret id" />
            <asp:TextBox ID="txtClientSecretId" runat="server" />
            <asp:Label ID="lblClientSecretValue" runat="server" Text="Client secret" />
            <asp:TextBox ID="txtClientSecretValue" runat="server" />
            <asp:Label ID="lblRedirectWebUri" runat="server" Text="Redirect URI (web)" />
            <asp:TextBox ID="txtRedirectWebUri" runat="server" />
            <asp:Label ID="lblRedirectiOSUri" runat="server" Text="Redirect URI (iOS)" />
            <asp:TextBox ID="txtRedirectiOSUri" runat="server" />
            <asp:Label ID="lblMSALConfigurationAndroid" runat="server" Text="MSAL configuration (Android)" />
            <asp:TextBox ID="txtMSALCOnfigurationAndroid" runat="server" />
            <asp:Label ID="lblSaveConfigNote" runat="server" />
            <%-- Not offered: the services store the LDAP settings with their own encryption (pribeVik.Common.Security), which the site (ServiceOrder.Security) cannot decrypt when it loads them. --%>
            <asp:Button ID="btnSaveAuthentication" runat="server" Text="Save" Visible="false" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpStuckRecords" runat="server" HeaderText="Tools" Visible="false"><ContentTemplate>
            <table><tr><td id="tdTools" runat="server"></td></tr></table>
            <asp:Literal ID="ltools" runat="server" />
            <asp:UpdatePanel ID="upStuckRecords" runat="server"><ContentTemplate>
            <div id="stuckrecord" runat="server"></div>
            <br />
            <asp:GridView ID="gvStuckRecords" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <asp:Button ID="btnDeleteStuck" runat="server" Text="Delete" Visible="false" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpWorkProgress" runat="server" HeaderText="Application configuration"><ContentTemplate>
            <table><tr><td id="tdAppConfig" runat="server"></td></tr></table>
            <asp:Literal ID="lApplication" runat="server" />
            <asp:Literal ID="lConfiguration" runat="server" />
            <div id="Div2" runat="server"></div>
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <div id="workprogressDiv" runat="server"></div>
            <div id="Fieldset1" runat="server"></div>
            <asp:Label ID="Label1" runat="server" Text="Work progress" />
            <asp:RadioButton ID="rbdAuto" runat="server" Text="Automatic" GroupName="WorkProgress" />
            <asp:RadioButton ID="rbdManula" runat="server" Text="Manual" GroupName="WorkProgress" />
            <div id="Fieldset3" runat="server"></div>
            <asp:Label ID="lblSignoffReportSetup" runat="server" Text="Sign-off report" />
            <asp:CheckBox ID="c1" runat="server" />
            <asp:Label ID="lblcomplaint" runat="server" Text="Complaint" />
            <asp:CheckBox ID="c2" runat="server" />
            <asp:Label ID="lblcause" runat="server" Text="Cause" />
            <asp:CheckBox ID="c3" runat="server" />
            <asp:Label ID="lblcorrection" runat="server" Text="Correction" />
            <asp:CheckBox ID="c4" runat="server" />
            <asp:Label ID="lblcoverage" runat="server" Text="Coverage" />
            <asp:CheckBox ID="chkPartCode" runat="server" />
            <asp:Label ID="lblShowPartCode" runat="server" Text="Show part code" />
            <asp:CheckBox ID="chkLaborSummary" runat="server" />
            <asp:Label ID="lblShowLaborSummary" runat="server" Text="Show labour summary" />
            <asp:CheckBox ID="chkLaborDetails" runat="server" />
            <br />
            <asp:Label ID="lblShowLaborDetails" runat="server" Text="Show labour details" />
            <asp:CheckBox ID="chkOtherDetails" runat="server" />
            <br />
            <asp:Label ID="lblShowOtherDetails" runat="server" Text="Show other lines" />
            <asp:CheckBox ID="chkZeroPart" runat="server" />
            <asp:Label ID="lblShowZeroPart" runat="server" Text="Show parts of quantity 0" />
            <asp:CheckBox ID="chkFormsOnSignOff" runat="server" />
            <asp:Label ID="lblFormsOnSignOff" runat="server" Text="Select forms on sign-off" />
            <asp:CheckBox ID="chkSign" runat="server" />
            <asp:Label ID="lblSign" runat="server" Text="Customer signature required" />
            <asp:CheckBox ID="chKStoreSign" runat="server" />
            <asp:Label ID="lblStoreSign" runat="server" Text="Store signature on mobile" />
            <asp:CheckBox ID="chkPopulateCustEmail" runat="server" />
            <asp:Label ID="lblPopulateCustEmail" runat="server" Text="Fill in the customer e-mail" />
            <div id="Fieldset2" runat="server"></div>
            <asp:Label ID="lblpaidbreakhdr" runat="server" Text="Paid break" />
            <asp:Label ID="lblPaidBreaktask" runat="server" Text="Paid break task" />
            <input type="text" id="txtbreakcode" runat="server" />
            <asp:Label ID="lbltaskdesc" runat="server" />
            <div id="Fieldset4" runat="server"></div>
            <br />
            <asp:Label ID="lblSegmentTextInCapsHdr" runat="server" Text="Segment text" />
            <asp:CheckBox ID="chkIsTextCaps" runat="server" />
            <asp:Label ID="lblTextCaps" runat="server" Text="Segment texts in capitals" />
            <asp:DropDownList ID="ddl_timeFormat" runat="server"><asp:ListItem>12 hr</asp:ListItem><asp:ListItem>24 hr</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblFormat" runat="server" Text="Time format" />
            <asp:DropDownList ID="ddlDateFormat" runat="server" />
            <asp:Label ID="lblDateFormat" runat="server" Text="Date format" />
            <asp:CheckBox ID="chkShowAllActiveServiceCenters" runat="server" />
            <asp:Label ID="lblShowAllActiveServiceCenters" runat="server" Text="Show all active service centres" />
            <asp:CheckBox ID="chkShowStopButton" runat="server" />
            <asp:Label ID="lblShowStopButton" runat="server" Text="Show the stop button" />
            <asp:CheckBox ID="chkAddBreakTime" runat="server" />
            <asp:Label ID="lblAddBreakTime" runat="server" Text="Add breaks to consolidated time" />
            <asp:CheckBox ID="chkDuarationInTime" runat="server" />
            <asp:Label ID="lblShowDurationInTime" runat="server" Text="Show durations as time" />
            <asp:CheckBox ID="chkConfirmSegmentTextSave" runat="server" />
            <asp:Label ID="lblConfirmSegmentTextSave" runat="server" Text="Confirm saving segment texts" />
            <asp:CheckBox ID="chkEnableTruckRouting" runat="server" />
            <asp:Label ID="lblEnableTruckRouting" runat="server" Text="Truck routing" />
            <asp:CheckBox ID="chkShowTravelMap" runat="server" />
            <asp:Label ID="lblShowTravelMap" runat="server" Text="Show travel map" />
            <div id="Fieldset5" runat="server"></div>
            <asp:Label ID="lblPictureSettings" runat="server" Text="Pictures" />
            <asp:Label ID="lblImgScalingFactor" runat="server" Text="Scaling factor" />
            <input type="text" id="txtImgScalingFactor" runat="server" />
            <asp:Label ID="lblMinResolution" runat="server" Text="Minimum resolution edge" />
            <input type="text" id="txtMinResolution" runat="server" />
            <asp:Label ID="lblAdminSOCreation" runat="server" Text="Order assignment" />
            <asp:RadioButton ID="rbeSchedulerAsssignment" runat="server" GroupName="Assignment" OnCheckedChanged="rbeSchedulerAsssignment_CheckedChanged" AutoPostBack="true" />
            <asp:RadioButton ID="rbERPAssignment" runat="server" Text="ERP" GroupName="Assignment" OnCheckedChanged="rbERPAssignment_CheckedChanged" AutoPostBack="true" />
            <asp:CheckBox ID="chkStandardAllocation" runat="server" />
            <asp:Label ID="lblStandardAssignment" runat="server" Text="Standard allocation" />
            <asp:CheckBox ID="chkAssignNotif" runat="server" />
            <asp:Label ID="lblAssignNotif" runat="server" Text="Allocation notification" />
            <asp:CheckBox ID="chkAddDtEmpInSegText" runat="server" />
            <asp:Label ID="lblAddDtEmpInSegText" runat="server" Text="Add date and employee to segment texts" />
            <asp:CheckBox ID="chkSeparatePartSearch" runat="server" />
            <asp:Label ID="lblSeparatePartSearch" runat="server" Text="Separate part search" />
            <asp:CheckBox ID="chkHideCompletedOrder" runat="server" />
            <asp:Label ID="lblHideCompletedOrder" runat="server" Text="Hide completed orders" />
            <asp:CheckBox ID="chkHideTravelMap" runat="server" />
            <asp:Label ID="lblHideTravelMap" runat="server" Text="Hide travel map" />
            <asp:CheckBox ID="chkHideEquipmentMap" runat="server" />
            <asp:Label ID="lblHideEquipmentMap" runat="server" Text="Hide equipment map" />
            <asp:CheckBox ID="chkHideWorkSiteMap" runat="server" />
            <asp:Label ID="lblHideWorkSiteMap" runat="server" Text="Hide work-site map" />
            <asp:CheckBox ID="chkSeparateTaskSearch" runat="server" />
            <asp:Label ID="lblSeparateTaskSearch" runat="server" Text="Separate task search" />
            <asp:Button ID="btnSaveWorkProgress" runat="server" Text="Save" OnClick="btnSaveWorkProgress_Click" />
            <asp:Button ID="btnRefreshSettings" runat="server" Text="Refresh settings" OnClick="btnRefreshSettings_Click" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpSOCompleteSetup" runat="server" HeaderText="Segment-complete notifications"><ContentTemplate>
            <table><tr><td id="tdSOCompleteSetup" runat="server"></td></tr></table>
            <asp:Literal ID="lNotification" runat="server" />
            <asp:Literal ID="lCompleteSetup" runat="server" />
            <div id="Div3" runat="server"></div>
            <asp:UpdatePanel ID="UpSOCompleteSetup" runat="server"><ContentTemplate>
            <div id="SOCompleteSetupFieldset" runat="server"></div>
            <asp:Label ID="lblSOCompleteSetup" runat="server" Text="When a segment is completed" />
            <asp:Label ID="lblActions" runat="server" Text="Action" />
            <asp:Label ID="lblNotificationType" runat="server" Text="Notification" />
            <asp:Label ID="lblComplaintText" runat="server" Text="Complaint text" />
            <asp:DropDownList ID="ddlComplaintText" runat="server" />
            <asp:Label ID="lblCauseText" runat="server" Text="Cause text" />
            <asp:DropDownList ID="ddlCauseText" runat="server" />
            <asp:Label ID="lblCorrectionText" runat="server" Text="Correction text" />
            <asp:DropDownList ID="ddlCorrectionText" runat="server" />
            <asp:Label ID="lblCoverageText" runat="server" Text="Coverage text" />
            <asp:DropDownList ID="ddlCoverageText" runat="server" />
            <asp:Label ID="lblGeneralText" runat="server" Text="General text" />
            <asp:DropDownList ID="ddlGeneralText" runat="server" />
            <asp:Label ID="lblMeterReadiing" runat="server" Text="Meter reading" />
            <asp:DropDownList ID="ddlMeterReadiing" runat="server" />
            <asp:Label ID="lblPictures" runat="server" Text="Pictures" />
            <asp:DropDownList ID="ddlPictures" runat="server" />
            <asp:CheckBox ID="chkIncludeERPImages" runat="server" />
            <asp:Label ID="lblIncludeERPImages" runat="server" Text="Include ERP images" />
            <asp:Label ID="lblImagesCount" runat="server" Text="Number of images" />
            <input type="text" id="txtImagesCount" runat="server" />
            <asp:Label ID="lblSignOffReport" runat="server" Text="Sign-off report" />
            <asp:DropDownList ID="ddlSignOffReport" runat="server" />
            <asp:Button ID="btnSaveSOCompleteSetup" runat="server" Text="Save" OnClick="btnSaveSOCompleteSetup_Click" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpAzureKVSetup" runat="server" HeaderText="Key vault set-up"><ContentTemplate>
            <table><tr><td id="tdAzureKVSetup" runat="server"></td></tr></table>
            <asp:Literal ID="lAzureK" runat="server" />
            <asp:Literal ID="lVSetup" runat="server" />
            <div id="AzureKVSetupDiv" runat="server"></div>
            <asp:UpdatePanel ID="UpAzureKVSetup" runat="server"><ContentTemplate>
            <asp:Label ID="lblEnableAzureKV" runat="server" Text="Use the key vault" />
            <asp:CheckBox ID="chkEnableAzureKV" runat="server" />
            <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Images/blank.png" />
            <asp:Label ID="lblURL" runat="server" Text="Key vault URL" />
            <asp:TextBox ID="txtURL" runat="server" />
            <asp:RequiredFieldValidator ID="rvURL" runat="server" ControlToValidate="txtURL" Display="Dynamic" CssClass="error" Text="*" ValidationGroup="AzureKV" />
            <asp:Label ID="lblClientID" runat="server" Text="Client id" />
            <asp:TextBox ID="txtClientID" runat="server" />
            <asp:RequiredFieldValidator ID="rvClientId" runat="server" ControlToValidate="txtClientID" Display="Dynamic" CssClass="error" Text="*" ValidationGroup="AzureKV" />
            <asp:Label ID="lblTenantID" runat="server" Text="Tenant id" />
            <asp:TextBox ID="txtTenantID" runat="server" />
            <asp:RequiredFieldValidator ID="rvTenantID" runat="server" ControlToValidate="txtTenantID" Display="Dynamic" CssClass="error" Text="*" ValidationGroup="AzureKV" />
            <asp:Label ID="lblClientSecret" runat="server" Text="Client secret" />
            <asp:TextBox ID="txtClientSecret" runat="server" />
            <asp:RequiredFieldValidator ID="rvClientSecret" runat="server" ControlToValidate="txtClientSecret" Display="Dynamic" CssClass="error" Text="*" ValidationGroup="AzureKV" />
            <asp:Label ID="lblAzureKVNote" runat="server" />
            <asp:Button ID="btnAzureKVSetup" runat="server" Text="Save" ValidationGroup="AzureKV" OnClick="btnAzureKVSetup_Click" />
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
            <asp:HiddenField ID="hdnalert" runat="server" Value="Alert" />
            <asp:HiddenField ID="hdnMsgImageCount" runat="server" />
            <asp:HiddenField ID="hdnMsgTechnicianEmpty" runat="server" />
            <asp:HiddenField ID="hdnMsgWarehouseDeleteEmpty" runat="server" Value="Check the authorisations to delete first." />
            <asp:HiddenField ID="hdnDeleteMsg" runat="server" />
            <asp:HiddenField ID="hdnMsgWarehouseEmpty" runat="server" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangeUnitNo.aspx.cs" Inherits="ServiceOrder.ChangeUnitNo" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form runat="server" class="popup">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
            <br />
            <asp:GridView ID="equipmentInfoGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="UnitNumber" OnSelectedIndexChanged="EquipmentInfoGrid_SelectedIndexChanged" OnRowDataBound="EquipmentInfoGrid_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:CommandField ShowSelectButton="true" SelectText="&#9654;" />
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblUnitNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblUnitNo" runat="server" Text='<%# Eval("UnitNumber") %>' /><asp:HiddenField ID="hdnModelCode" runat="server" Value='<%# Eval("ModelCode") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblEquipmentTypeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("EquipmentType") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblModelCodeHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblModelCode" runat="server" Text='<%# Eval("ModelCode") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSerialNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblSerialNo" runat="server" Text='<%# Eval("SerialNo") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblManufacturerHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Manufacturer") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblCustMCCodeHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblCustMCCode" runat="server" Text='<%# Eval("CustomerMachine") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPhysicalStatusHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PhysicalStatus") %></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <input type="text" id="txtEquipment" runat="server" onchange="findEquipment(this.value);" />
            <asp:Button ID="btnAdvanceSearch" runat="server" OnClick="btnAdvanceSearch_Click" OnClientClick="window.location.href = 'ChangeUnitNoAdvanceSearch.aspx' + window.location.search; return false;" />
            <asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" />
            <asp:Button ID="btnSumbit" runat="server" OnClick="btnSubmit_Click" />
            <asp:CheckBox ID="chkChangeUnitOnSOHeader" runat="server" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <br />
            <asp:Label ID="lblServiceOrderDetails" runat="server" />
            <br />
            <asp:Label ID="lblSerOrdK" runat="server" />
            <asp:Label ID="lblSerOrdV" runat="server" />
            <br />
            <asp:Label ID="lblCustomerK" runat="server" />
            <asp:Label ID="lblCustomerV" runat="server" />
            <asp:Label ID="lblEquipment" runat="server" />
            <br />
            <asp:Label ID="lblChangeUnitOnSOHeader" runat="server" />
            <asp:HiddenField ID="hdnSO" runat="server" />
            <asp:HiddenField ID="hdnSOS" runat="server" />
            <asp:HiddenField ID="hdnCompany" runat="server" />
            <asp:HiddenField ID="hdnCustomer" runat="server" />
            <asp:HiddenField ID="hdnCustomerCode" runat="server" />
            <asp:HiddenField ID="hdnConfigurationCode" runat="server" />
            <asp:HiddenField ID="hdnAllowUnitsMulConfigurations" runat="server" />
            <asp:HiddenField ID="hdnIsAddUnit" runat="server" />
            <asp:HiddenField ID="hdnstatus" runat="server" />
            <asp:HiddenField ID="hdnEquipmentInfo" runat="server" />
    </form>
</body>
</html>

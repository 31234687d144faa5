<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangeUnitNoAdvanceSearch.aspx.cs" Inherits="ServiceOrder.ChangeUnitNoAdvanceSearch" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagName="GridPagingControl" TagPrefix="uc" %>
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
            <asp:TextBox ID="txtUnitNo" runat="server" />
            <asp:TextBox ID="txtSrNo" runat="server" />
            <asp:TextBox ID="txtCustMCCode" runat="server" />
            <asp:CheckBox ID="chkSameConfigUnits" runat="server" />
            <asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
            <asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" />
            <div id="divToggle" runat="server"></div>
            <br />
            <asp:GridView ID="equipmentInfoGrid" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
            <asp:Button ID="btnSumbit" runat="server" />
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
            <br />
            <asp:Label ID="lblSearchEquipmentHdr" runat="server" />
            <asp:Label ID="lblEnterInfo" runat="server" />
            <asp:Label ID="lblUnit" runat="server" />
            <asp:Label ID="lblSerialNo" runat="server" />
            <asp:Label ID="lblCustomerMCCode" runat="server" />
            <asp:Label ID="lblOr" runat="server" />
            <asp:Label ID="lblSameConfigUnits" runat="server" />
            <br />
            <asp:Label ID="lblChangeUnitOnSOHeader" runat="server" />
            <asp:HiddenField ID="hdnSO" runat="server" />
            <asp:HiddenField ID="hdnSOS" runat="server" />
            <asp:HiddenField ID="hdnCompany" runat="server" />
            <asp:HiddenField ID="hdnCustomerCode" runat="server" />
            <asp:HiddenField ID="hdnConfigurationCode" runat="server" />
            <asp:HiddenField ID="hdnAllowUnitsMulConfigurations" runat="server" />
    </form>
</body>
</html>

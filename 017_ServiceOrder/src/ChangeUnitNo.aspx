<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangeUnitNo.aspx.cs" Inherits="ServiceOrder.ChangeUnitNo" %>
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
            <asp:GridView ID="equipmentInfoGrid" runat="server" AutoGenerateColumns="false" CssClass="grid">
            <Columns>
            </Columns>
            </asp:GridView>
            <input type="text" id="txtEquipment" runat="server" />
            <asp:Button ID="btnAdvanceSearch" runat="server" OnClick="btnAdvanceSearch_Click" />
            <asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" />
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

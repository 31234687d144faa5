<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddAuthorization.aspx.cs" Inherits="ServiceOrder.AddAuthorization" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:ScriptManager ID="ADUserSM" runat="server" EnablePageMethods="true" />
            <asp:HiddenField ID="hdnMsgTechnicianEmpty" runat="server" />
            <asp:HiddenField ID="hdnMsgWarehouseEmpty" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            <asp:HiddenField ID="hdnAddAuthEmpId" runat="server" />
            <asp:HiddenField ID="hdnAddAuthWarehouseId" runat="server" />
            <asp:HiddenField ID="hdnQueryString" runat="server" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:UpdatePanel ID="upAuthroizationPanel" runat="server"><ContentTemplate>
            <asp:Label ID="lblTechnician" runat="server" />
            <asp:TextBox ID="txtTechnician" runat="server" />
            <asp:Label ID="lblWarehouse" runat="server" />
            <asp:TextBox ID="txtWarehouse" runat="server" />
            <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
            <asp:Button ID="btnSaveClose" runat="server" OnClick="btnSaveClose_Click" />
            </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>

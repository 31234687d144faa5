<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewTaskPercentage.aspx.cs" Inherits="ServiceOrder.ViewTaskPercentage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
            <asp:HiddenField ID="hdnPage" runat="server" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:Label ID="lblTaskPer" runat="server" />
            <asp:TextBox ID="txttaskper" runat="server" />
            <asp:Button ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" />
            <asp:Button ID="btnCancel" runat="server" OnClientClick="return imgcloseWindow();" />
            <asp:RegularExpressionValidator ID="regexpPercenetage" runat="server" ControlToValidate="txttaskper" ValidationExpression="^(100|[1-9]?[0-9])$" Display="Dynamic" CssClass="error" />
    </form>
</body>
</html>

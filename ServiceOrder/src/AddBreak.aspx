<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddBreak.aspx.cs" Inherits="ServiceOrder.AddBreak" %>
<%@ Register Src="~/UserControls/ucDateTime.ascx" TagName="ucDateTime" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:ScriptManager ID="smBreak" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:Label ID="lblbreaktypename" runat="server" />
            <asp:DropDownList ID="ddlBreakType" runat="server"><asp:ListItem Value="1">Paid break</asp:ListItem><asp:ListItem Value="2">Non-paid break</asp:ListItem></asp:DropDownList>
            <br />
            <asp:Label ID="lblBreakNameHdr" runat="server" />
            <asp:TextBox ID="txtBreakName" runat="server" />
            <uc:ucDateTime ID="ucStartTime" runat="server" />
            <uc:ucDateTime ID="ucEndTime" runat="server" />
            <asp:Label ID="lblduration" runat="server" />
            <asp:TextBox ID="txtduration" runat="server" />
            <asp:Label ID="lblMinutes" runat="server" />
            <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
            <asp:Button ID="btnClose" runat="server" OnClientClick="return imgcloseWindow();" />
    </form>
</body>
</html>

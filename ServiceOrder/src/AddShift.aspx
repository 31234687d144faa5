<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddShift.aspx.cs" Inherits="ServiceOrder.AddShift" %>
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
            <asp:ScriptManager ID="smShift" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <div id="lblFailure" runat="server"></div>
            <asp:Label ID="lblShiftName" runat="server" />
            <asp:DropDownList ID="ddlShift" runat="server" />
            <uc:ucDateTime ID="ucStartTime" runat="server" />
            <uc:ucDateTime ID="ucEndTime" runat="server" />
            <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
            <asp:Button ID="btnClose" runat="server" OnClientClick="return imgcloseWindow();" />
    </form>
</body>
</html>

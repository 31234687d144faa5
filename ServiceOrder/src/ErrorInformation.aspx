<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ErrorInformation.aspx.cs" Inherits="ServiceOrder.ErrorInformation" %>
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
            <asp:Label ID="lblErrorMessage" runat="server" />
            <asp:Button ID="btnShowDetail" runat="server" Text="Show Details" OnClick="btnShowDetail_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
            <table><tr><td id="tdDetailError" runat="server"></td></tr></table>
    </form>
</body>
</html>

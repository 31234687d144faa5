<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TimeCardPDFFile.aspx.cs" Inherits="ServiceOrder.TimeCardPDFFile" %>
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
            <asp:HiddenField ID="hdnSO" runat="server" />
            <asp:HiddenField ID="hdnSOS" runat="server" />
    </form>
</body>
</html>

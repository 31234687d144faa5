<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyTimes.aspx.cs" Inherits="ServiceOrder.MyTimes" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:ScriptManager ID="smMyTimes" runat="server" EnablePageMethods="true" />
            <rsweb:ReportViewer ID="rvMain" runat="server" />
    </form>
</body>
</html>

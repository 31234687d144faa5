<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LaborDetailReport.aspx.cs" Inherits="ServiceOrder.LaborDetailReport" %>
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
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:ScriptManager ID="smLaborDetail" runat="server" EnablePageMethods="true" />
            <rsweb:ReportViewer ID="rvLaborDetail" runat="server" />
    </form>
</body>
</html>

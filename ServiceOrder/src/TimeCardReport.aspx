<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TimeCardReport.aspx.cs" Inherits="ServiceOrder.TimeCardReport" %>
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
            <div id="dvSignature" runat="server"></div>
            <asp:Button ID="btnDownload" runat="server" OnClick="btnDownload_Click" />
            <div id="dvPDF" runat="server"></div>
            <div id="pdfmessage" runat="server"></div>
            <iframe id="pdfFrame" runat="server" class="pdfFrame" width="100%" height="600"></iframe>
    </form>
</body>
</html>

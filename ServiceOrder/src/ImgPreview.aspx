<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImgPreview.aspx.cs" Inherits="ServiceOrder.ImgPreview" %>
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
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:ImageButton ID="imgClose" runat="server" ImageUrl="~/Images/close.png" OnClientClick="return imgcloseWindow();" />
            <asp:Image ID="imgEditEmpLarge" runat="server" ImageUrl="~/Images/blank.png" />
    </form>
</body>
</html>

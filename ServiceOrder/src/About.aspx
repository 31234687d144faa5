<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="ServiceOrder.About" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>About</title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form runat="server" class="popup">
        <div class="popupHeader">pribeVik <img src="Images/close.png" alt="X" onclick="return imgcloseWindow();" /></div>
    </form>
</body>
</html>

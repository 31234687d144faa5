<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangeServiceCenter.aspx.cs" Inherits="ServiceOrder.ChangeServiceCenter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Change service centre</title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="ServiceCenterChangeForm" runat="server" class="popup">
        <div class="popupHeader">
            <asp:Label ID="lblHeader" runat="server" Text="Change service centre" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" AlternateText="X" onclick="closeOnly();" />
        </div>
        <p>
            <asp:Label ID="lblServiceCenter" runat="server" Text="Service centre" AssociatedControlID="lstboxServiceCenter" /><br />
            <asp:ListBox ID="lstboxServiceCenter" runat="server" Rows="8" SelectionMode="Single" DataTextField="Value" DataValueField="Key" />
        </p>
        <div class="buttons">
            <asp:Button ID="btnChangeServiceCenter" runat="server" Text="OK" OnClick="btnChangeServiceCenter_Click" />
            <asp:Button ID="btnCancelServiceCenter" runat="server" Text="Cancel" OnClientClick="closeOnly(); return false;" />
        </div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangeCompanyServiceCenter.aspx.cs" Inherits="ServiceOrder.ChangeCompanyServiceCenter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="CompanyServiceCenterForm" runat="server" class="popup">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div class="popupHeader"><asp:Label ID="lblHeader" runat="server" /></div>
        <p>
            <asp:Label ID="lblCompany" runat="server" AssociatedControlID="ddlCompany" /><br />
            <asp:DropDownList ID="ddlCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged" />
        </p>
        <p>
            <asp:Label ID="lblServiceCenter" runat="server" AssociatedControlID="lstboxServiceCenter" /><br />
            <asp:ListBox ID="lstboxServiceCenter" runat="server" Rows="8" SelectionMode="Single" />
        </p>
        <p><asp:Label ID="lblMessage" runat="server" /></p>
        <div class="buttons">
            <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
            <asp:Button ID="btnCancel" runat="server" OnClientClick="return imgcloseWindow();" />
        </div>
    </form>
</body>
</html>

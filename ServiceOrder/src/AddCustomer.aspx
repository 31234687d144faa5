<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddCustomer.aspx.cs" Inherits="ServiceOrder.AddCustomer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnCostComponent" runat="server" />
            <asp:HiddenField ID="hdnDesc" runat="server" />
            <asp:HiddenField ID="hdnactmsg" runat="server" />
            <asp:HiddenField ID="hdnestmsg" runat="server" />
            <asp:HiddenField ID="hdnIndex" runat="server" />
            <asp:ScriptManager ID="ScriptManagerMain" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upAddOthers" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" Text="Add customer" />
            <asp:ImageButton ID="imgClose" runat="server" ImageUrl="~/Images/close.png" OnClick="imgClose_Click" />
            <asp:HiddenField ID="hdnQueryString" runat="server" />
            <asp:HiddenField ID="hdnBusinessPartner" runat="server" />
            <asp:HiddenField ID="hdnBusinessPartnerCurr" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            <asp:Label ID="lblName" runat="server" Text="Name" />
            <asp:TextBox ID="txtName" runat="server" />
            <asp:Label ID="lblAddress" runat="server" Text="Address" />
            <asp:TextBox ID="txtAddress" runat="server" />
            <asp:Label ID="lblContact" runat="server" Text="Contact" />
            <asp:TextBox ID="txtContact" runat="server" />
            <asp:Label ID="lblLineOfBusiness" runat="server" Text="Line of business" />
            <asp:TextBox ID="txtLineOfBusiness" runat="server" />
            <asp:Button ID="btnSaveClose" runat="server" Text="Save" OnClick="btnSaveClose_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddOthers" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddOthers.aspx.cs" Inherits="ServiceOrder.AddOthers" %>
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
            <asp:Label ID="lblHeader" runat="server" />
            <asp:ImageButton ID="imgClose" runat="server" ImageUrl="~/Images/close.png" OnClick="imgClose_Click" />
            <br />
            <asp:Label ID="lblServiceOrderDetails" runat="server" />
            <br />
            <asp:Label ID="lblSOSegmentHeader" runat="server" />
            <asp:Label ID="lblSOSegment" runat="server" />
            <br />
            <asp:Label ID="lblCustomerNameHeader" runat="server" />
            <asp:Label ID="lblCustomerName" runat="server" />
            <asp:HiddenField ID="hdnQueryString" runat="server" />
            <asp:HiddenField ID="hdnBusinessPartner" runat="server" />
            <asp:HiddenField ID="hdnBusinessPartnerCurr" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            <asp:Label ID="lblCostComponent" runat="server" />
            <asp:TextBox ID="txtCostComponent" runat="server" />
            <asp:Label ID="lblDescription" runat="server" />
            <asp:TextBox ID="txtDescription" runat="server" />
            <asp:Label ID="lblEstQuantity" runat="server" />
            <asp:TextBox ID="txtEstQuantity" runat="server" />
            <asp:Label ID="lblActualQuantity" runat="server" />
            <asp:TextBox ID="txtActualQuantity" runat="server" />
            <asp:Button ID="btnSaveNew" runat="server" OnClick="btnSaveNew_Click" />
            <asp:Button ID="btnSaveClose" runat="server" OnClick="btnSaveClose_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddOthers" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

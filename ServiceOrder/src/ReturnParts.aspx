<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReturnParts.aspx.cs" Inherits="ServiceOrder.ReturnParts" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:ScriptManager ID="ScriptManagerMain" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upReturnParts" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <br />
            <asp:Label ID="lblPartDetails" runat="server" />
            <table><tr><td id="tdPartCodeHeader" runat="server"></td></tr></table>
            <br />
            <asp:Label ID="lblPartCodeHeader" runat="server" />
            <asp:Label ID="lblPartCode" runat="server" />
            <table><tr><td id="tdDescriptionHeader" runat="server"></td></tr></table>
            <br />
            <asp:Label ID="lblDescriptionHeader" runat="server" />
            <asp:Label ID="lblDescription" runat="server" />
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
            <asp:Label ID="lblQuantity" runat="server" />
            <asp:TextBox ID="txtQuantity" runat="server" />
            <br />
            <asp:Label ID="lblMaxReturnQtyHeader" runat="server" />
            <asp:Label ID="lblMaxReturnQty" runat="server" />
            <br />
            <asp:Label ID="lblDeliveredQtyHeader" runat="server" />
            <asp:Label ID="lblDeliveredQty" runat="server" />
            <asp:Label ID="lblWarehouse" runat="server" />
            <asp:DropDownList ID="ddlWarehouse" runat="server" />
            <asp:Button ID="btnSaveClose" runat="server" OnClick="btnSaveClose_Click" CommandArgument="false" />
            <asp:Button ID="btnSaveConfirmReceipt" runat="server" OnClick="btnSaveClose_Click" CommandArgument="true" Visible="false" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddPart" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddEquipment.aspx.cs" Inherits="ServiceOrder.AddEquipment" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnCompany" runat="server" />
            <asp:HiddenField ID="hdnDesc" runat="server" />
            <asp:HiddenField ID="hdnactmsg" runat="server" />
            <asp:HiddenField ID="hdnestmsg" runat="server" />
            <asp:HiddenField ID="hdnCustomer" runat="server" />
            <asp:HiddenField ID="hdnEquipment" runat="server" />
            <asp:HiddenField ID="hdnIndex" runat="server" />
            <asp:HiddenField ID="hdnYesTitle" runat="server" />
            <asp:HiddenField ID="hdnNoTitle" runat="server" />
            <asp:HiddenField ID="hdnMsgCustomer" runat="server" />
            <asp:HiddenField ID="hdnMsgModel" runat="server" />
            <asp:ScriptManager ID="ScriptManagerMain" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upAddOthers" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:ImageButton ID="imgClose" runat="server" ImageUrl="~/Images/close.png" OnClick="imgClose_Click" />
            <asp:HiddenField ID="hdnQueryString" runat="server" />
            <asp:HiddenField ID="hdnBusinessPartner" runat="server" />
            <asp:HiddenField ID="hdnBusinessPartnerCurr" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            <asp:Label ID="lblCustomer" runat="server" />
            <asp:TextBox ID="txtCustomer" runat="server" />
            <asp:Label ID="lblModel" runat="server" />
            <input type="text" id="txtEquipment" runat="server" />
            <asp:Label ID="lblEquipmentType" runat="server" />
            <asp:TextBox ID="txtEquipmentType" runat="server" />
            <asp:Label ID="lblProductCategory" runat="server" />
            <asp:TextBox ID="txtProductCategory" runat="server" />
            <asp:Label ID="lblManufacturer" runat="server" />
            <asp:TextBox ID="txtManufacturer" runat="server" />
            <asp:Label ID="lblModelDescription" runat="server" />
            <asp:TextBox ID="txtModelDescription" runat="server" />
            <asp:Label ID="lblSerialNo" runat="server" />
            <asp:TextBox ID="txtSerialNo" runat="server" />
            <asp:Label ID="lblCustomerUnit" runat="server" />
            <asp:TextBox ID="txtCustomerUnit" runat="server" />
            <asp:Label ID="lblLineofBusiness" runat="server" />
            <asp:DropDownList ID="ddlLOB" runat="server" />
            <asp:Button ID="btnSaveClose" runat="server" OnClick="btnSaveClose_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddOthers" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddPart.aspx.cs" Inherits="ServiceOrder.AddPart" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnPartCode" runat="server" />
            <asp:HiddenField ID="hdnPartDesc" runat="server" />
            <asp:HiddenField ID="hdnWarehouse" runat="server" />
            <asp:HiddenField ID="hdnPrice" runat="server" />
            <asp:HiddenField ID="hdnIndex" runat="server" />
            <asp:HiddenField ID="hdnSearchSeparate" runat="server" />
            <asp:HiddenField ID="hdnIsDescType" runat="server" />
            <asp:HiddenField ID="hdnIsSelected" runat="server" Value="false" />
            <asp:HiddenField ID="hdnErrorHeader" runat="server" />
            <asp:HiddenField ID="HdnErrorMsg" runat="server" />
            <asp:ScriptManager ID="ScriptManagerMain" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upAddPart" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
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
            <asp:Label ID="lblPartCode" runat="server" />
            <asp:TextBox ID="txtPartCode" runat="server" onchange="document.getElementById('hdnIsSelected').value = this.value ? 'true' : 'false';" />
            <asp:Label ID="lblReplacement" runat="server" />
            <asp:Button ID="btnClear" runat="server" />
            <asp:Label ID="lblDescription" runat="server" />
            <asp:TextBox ID="txtDescription" runat="server" />
            <asp:Label ID="lblQuantity" runat="server" />
            <asp:TextBox ID="txtQuantity" runat="server" />
            <asp:Label ID="lblSalesPrice" runat="server" />
            <asp:TextBox ID="txtSalesPrice" runat="server" />
            <asp:Label ID="lblWarehouse" runat="server" />
            <asp:DropDownList ID="ddlWarehouse" runat="server" AppendDataBoundItems="true" onchange="document.getElementById('hdnWarehouse').value = this.value;" />
            <asp:HyperLink ID="hlnkViewInv" runat="server" />
            <div id="spanInventory" runat="server"></div>
            <asp:Button ID="btnSaveNew" runat="server" OnClick="btnSaveNew_Click" />
            <asp:Button ID="btnSaveClose" runat="server" OnClick="btnSaveClose_Click" />
            <asp:HiddenField ID="hdnpartaddedSuccess" runat="server" />
            <asp:HiddenField ID="hdnSuccessHdr" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddPart" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

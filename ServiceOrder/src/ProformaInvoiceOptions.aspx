<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProformaInvoiceOptions.aspx.cs" Inherits="ServiceOrder.ProformaInvoice" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnSO" runat="server" />
            <asp:HiddenField ID="hdnSOS" runat="server" />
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
            <asp:Label ID="lblSegments" runat="server" />
            <asp:Label ID="lblFrom" runat="server" />
            <asp:DropDownList ID="ddlFromSegment" runat="server" />
            <asp:Label ID="lblTo" runat="server" />
            <asp:DropDownList ID="ddlToSegment" runat="server" />
            <div id="lblAmt" runat="server"></div>
            <asp:Label ID="lblParts" runat="server" />
            <asp:DropDownList ID="ddlParts" runat="server" />
            <asp:Label ID="lblLabor" runat="server" />
            <asp:DropDownList ID="ddlLabor" runat="server" />
            <asp:Label ID="lblOther" runat="server" />
            <asp:DropDownList ID="ddlOther" runat="server" />
            <asp:Button ID="btnPrintInvoice" runat="server" OnClick="btnPrintInvoice_Click" />
            <asp:HiddenField ID="hdnpartaddedSuccess" runat="server" />
            <asp:HiddenField ID="hdnSuccessHdr" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddPart" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

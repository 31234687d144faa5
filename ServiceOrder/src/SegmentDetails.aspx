<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SegmentDetails.aspx.cs" Inherits="ServiceOrder.SegmentDetails" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form runat="server" class="popup">
            <asp:HiddenField ID="hdnPage" runat="server" />
            <asp:HiddenField ID="hdnCompany" runat="server" />
            <asp:HiddenField ID="hdnIsInternalBP" runat="server" />
            <asp:HiddenField ID="hdnOEMDesc" runat="server" />
            <asp:HiddenField ID="hdnServiceTypeDesc" runat="server" />
            <asp:HiddenField ID="hdnWarrantyDesc" runat="server" />
            <asp:HiddenField ID="hdnChargeableDeptCode" runat="server" />
            <asp:HiddenField ID="hdnEEMSPAPIKey" runat="server" />
            <asp:ScriptManager ID="SegmentDetailSM" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upSegmentDetails" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <br />
            <asp:Label ID="lblSerOrderDetail" runat="server" />
            <br />
            <asp:Label ID="lblSerOrdK" runat="server" />
            <asp:Label ID="lblSerOrdV" runat="server" />
            <br />
            <asp:Label ID="lblSegK" runat="server" />
            <asp:Label ID="lblSegV" runat="server" />
            <br />
            <asp:Label ID="lblSegTypeK" runat="server" />
            <asp:DropDownList ID="ddlSegTypeV" runat="server" OnSelectedIndexChanged="ddlSegTypeV_Change" AutoPostBack="true" />
            <br />
            <asp:Label ID="lblServDescK" runat="server" />
            <asp:Label ID="lblServDescV" runat="server" />
            <br />
            <asp:Label ID="lblServTypeK" runat="server" />
            <asp:TextBox ID="txtServiceType" runat="server" />
            <br />
            <asp:Label ID="lblServiceCtrNameK" runat="server" />
            <asp:Label ID="lblServiceCtrNameV" runat="server" />
            <br />
            <asp:Label ID="lblChargeableDeptK" runat="server" />
            <asp:Label ID="lblChargeableDeptV" runat="server" />
            <br />
            <asp:Label ID="lblJobCodeK" runat="server" />
            <asp:Label ID="lblJobCodeV" runat="server" />
            <br />
            <asp:Label ID="lblWarrantyCodeK" runat="server" />
            <asp:CheckBox ID="chkShowAll" runat="server" />
            <asp:Label ID="lblShowAll" runat="server" />
            <asp:TextBox ID="txtWarrantyCode" runat="server" />
            <asp:Label ID="lblWarrantyDesc" runat="server" />
            <br />
            <asp:Label ID="lblJobDescK" runat="server" />
            <asp:Label ID="lblJobDescV" runat="server" />
            <asp:Label ID="lblOEM" runat="server" />
            <asp:TextBox ID="txtOEM" runat="server" />
            <asp:Label ID="lblOEMDesc" runat="server" />
            <asp:Label ID="lblSegDesc" runat="server" />
            <asp:Label ID="lblSegDescValue" runat="server" />
            <asp:Label ID="lblWorksiteAddress" runat="server" />
            <asp:Label ID="lblWorksiteAddressValue" runat="server" />
            <br />
            <asp:Label ID="lblTimeDetails" runat="server" />
            <br />
            <asp:Label ID="lblStartTimeK" runat="server" />
            <asp:Label ID="lblStartTimeV" runat="server" />
            <br />
            <asp:Label ID="lblEndTimeK" runat="server" />
            <asp:Label ID="lblEndTimeV" runat="server" />
            <br />
            <asp:Label ID="lblDurationK" runat="server" />
            <asp:Label ID="lblDurationV" runat="server" />
            <br />
            <asp:Label ID="lblPromisedDateK" runat="server" />
            <asp:Label ID="lblPromisedDateV" runat="server" />
            <asp:Label ID="lblTotalActHours" runat="server" />
            <asp:Label ID="lblTotalActHrs" runat="server" />
            <br />
            <asp:Label ID="lblComponentDetails" runat="server" />
            <br />
            <asp:Label ID="lblModelK" runat="server" />
            <asp:Label ID="lblModelV" runat="server" />
            <br />
            <asp:Label ID="lblModelDescK" runat="server" />
            <asp:Label ID="lblModelDescV" runat="server" />
            <br />
            <asp:Label ID="lblUnitK" runat="server" />
            <asp:Label ID="lblUnitV" runat="server" />
            <br />
            <asp:Label ID="lblSerialK" runat="server" />
            <asp:Label ID="lblSerialV" runat="server" />
            <br />
            <asp:Label ID="lblComponentCodeK" runat="server" />
            <asp:Label ID="lblComponentCodeV" runat="server" />
            <br />
            <asp:Label ID="lblComponentDescK" runat="server" />
            <asp:Label ID="lblComponentDescv" runat="server" />
            <br />
            <asp:Label ID="lblCustDetails" runat="server" />
            <asp:HyperLink ID="hlnkViewMore" runat="server" />
            <br />
            <asp:Label ID="lblCustK" runat="server" />
            <asp:Label ID="lblCustV" runat="server" />
            <br />
            <asp:Label ID="lblContactNameK" runat="server" />
            <asp:Label ID="lblContactNameV" runat="server" />
            <br />
            <asp:Label ID="lblCustContactK" runat="server" />
            <asp:Label ID="lblCustContactV" runat="server" />
            <br />
            <asp:Label ID="lblPaymentTermsK" runat="server" />
            <asp:Label ID="lblPaymentTermsV" runat="server" />
            <br />
            <asp:Label ID="lblCustomerPOK" runat="server" />
            <asp:Label ID="lblCustomerPOV" runat="server" />
            <asp:Button ID="btnSaveClose" runat="server" Text="Save" OnClick="btnSaveClose_Click" />
            <asp:Button ID="btnWebtop" runat="server" />
            <asp:Button ID="btnCloseSegDetails" runat="server" OnClientClick="return imgcloseWindow();" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateSegmentDetails" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TravelTime.aspx.cs" Inherits="ServiceOrder.TravelTime" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:ScriptManager ID="smTravel" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgTravelEndClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:UpdatePanel ID="upendtravel" runat="server"><ContentTemplate>
            <asp:HiddenField ID="hdnEndQueryString" runat="server" />
            <asp:HiddenField ID="hdnMilesLocalTime" runat="server" />
            <asp:Label ID="lblestdist" runat="server" />
            <asp:Label ID="lblestdistance" runat="server" />
            <asp:Label ID="lblmiles" runat="server" />
            <asp:Label ID="lblactdistance" runat="server" />
            <asp:TextBox ID="txtactDist" runat="server" />
            <asp:Label ID="lblactMiles" runat="server" />
            <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
            <asp:Button ID="btnTravelEndClose" runat="server" OnClientClick="return imgcloseWindow();" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressWorkOrder" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

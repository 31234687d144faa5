<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IxberiaInterface.aspx.cs" Inherits="ServiceOrder.IxberiaInterface" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:ScriptManager ID="IxberiaPartsSM" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:HiddenField ID="hdnQueryString" runat="server" />
            <asp:UpdatePanel ID="upIxberiaParts" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblServiceOrderDetails" runat="server" />
            <br />
            <asp:Label ID="lblSOSegmentHeader" runat="server" />
            <asp:Label ID="lblSerOrdV" runat="server" />
            <br />
            <asp:Label ID="lblCustomerNameHeader" runat="server" />
            <asp:Label ID="lblCustomerV" runat="server" />
            <br />
            <asp:GridView ID="grdIxberiaParts" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="grdIxberiaParts_RowDataBound">
            <Columns>
            </Columns>
            </asp:GridView>
            <asp:Button ID="btnAddPart" runat="server" OnClick="btnAddPart_Click" />
            <asp:Button ID="btnCancelIxberiaPopup" runat="server" OnClientClick="return imgcloseWindow();" />
            <asp:Label ID="lblNote" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressIxberiaParts" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

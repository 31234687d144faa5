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
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelectPart" runat="server" Checked="true" /><asp:HiddenField ID="hdnIsEditable" runat="server" Value='<%# Eval("IsEditable") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPartCodeHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblPartCode" runat="server" Text='<%# Eval("PartCode") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPartDescHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PartDescription") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblManufacturerHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ManufacturerName") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblQunatityHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblQuantity" runat="server" Text='<%# Eval("Quantity") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSalesPriceHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SalesPrice") %></ItemTemplate></asp:TemplateField>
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

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EquipmentLookup.aspx.cs" Inherits="ServiceOrder.EuipmentLookup" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagName="GridPagingControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnCustomerCode" runat="server" />
            <asp:ScriptManager ID="smEquipmentLookup" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:UpdatePanel ID="upEquipmentLookup" runat="server"><ContentTemplate>
            <div id="fdSearch" runat="server"></div>
            <asp:Label ID="lgdSearch" runat="server" />
            <asp:Label ID="lblModel" runat="server" />
            <asp:Label ID="lblUnit" runat="server" />
            <asp:Label ID="lblSerialNo" runat="server" />
            <asp:Label ID="lblProductCategory" runat="server" />
            <asp:TextBox ID="txtModel" runat="server" />
            <asp:TextBox ID="txtUnit" runat="server" />
            <asp:TextBox ID="txtSerialNo" runat="server" />
            <asp:TextBox ID="txtProductCategory" runat="server" />
            <asp:Label ID="lblCustomer" runat="server" />
            <asp:Label ID="lblCustomerUnit" runat="server" />
            <asp:TextBox ID="txtCustomer" runat="server" />
            <asp:TextBox ID="txtCustomerUnit" runat="server" />
            <asp:Button ID="btnSearchEquipment" runat="server" OnClick="btnSearchEquipment_Click" />
            <asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" />
            <asp:Label ID="lblSearchInst" runat="server" />
            <br />
            <asp:GridView ID="gvEquipments" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvEquipments_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:CommandField ShowSelectButton="true" SelectText="&#9654;" />
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblModelHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ModelCode") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblModelDescHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ModelDescription") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblProductCategoryHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ProductCategory") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblUnitHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("UnitNumber") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSerialHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SerialNo") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPhysicalStatusHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PhysicalStatus") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblCustomerNameHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("CustomerName") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblCustomerHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Customer") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblCustomerUnitHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("CustomerUnitNo") %></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
            <asp:Button ID="btnSelectEquipment" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="upgEquipmentLookup" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewInventory.aspx.cs" Inherits="ServiceOrder.ViewInventory" EnableEventValidation="false" %>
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
            <asp:UpdatePanel ID="upAddPart" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <br />
            <asp:Label ID="lblPartDetails" runat="server" />
            <br />
            <asp:Label ID="lblPartCodeHeader" runat="server" />
            <asp:Label ID="lblPartCode" runat="server" />
            <br />
            <asp:Label ID="lblDescriptionHeader" runat="server" />
            <asp:Label ID="lblDescription" runat="server" />
            <asp:TextBox ID="txtSearchWarehouse" runat="server" />
            <asp:Button ID="btnSearchWareHouse" runat="server" OnClick="btnSearchWareHouse_Click" />
            <asp:Button ID="btnClearWareHouse" runat="server" OnClick="btnClearWareHouse_Click" />
            <asp:Label ID="lblInventoryByWarehouse" runat="server" />
            <br />
            <asp:GridView ID="gvWarehouses" runat="server" AutoGenerateColumns="false" CssClass="grid" OnSelectedIndexChanged="gvWarehouses_SelectedIndexChanged" OnRowDataBound="gvWarehouses_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><ItemTemplate><%# Eval("WarehouseCode") %><asp:HiddenField ID="hdnWarehouseCode" runat="server" Value='<%# Eval("WarehouseCode") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="WarehouseDescription" />
<asp:BoundField DataField="InvAvl" />
<asp:BoundField DataField="InventoryOnHand" />
<asp:BoundField DataField="TotalAllocation" />
<asp:BoundField DataField="InventoryOnHold" />
<asp:BoundField DataField="InventoryOnOrder" />
<asp:BoundField DataField="InventoryUnit" />
</Columns>
            </asp:GridView>
            <asp:Label ID="lblInventoryByLoc" runat="server" />
            <br />
            <asp:GridView ID="gvWarehouseLocation" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvWarehouseLocation_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:BoundField DataField="WarehouseCode" />
<asp:BoundField DataField="WarehouseDescription" />
<asp:BoundField DataField="BinLocation" />
<asp:BoundField DataField="InventoryOnHand" />
<asp:BoundField DataField="TotalAllocation" />
<asp:BoundField DataField="InventoryOnHold" />
<asp:BoundField DataField="InventoryUnit" />
</Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddPart" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

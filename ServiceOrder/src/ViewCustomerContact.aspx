<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewCustomerContact.aspx.cs" Inherits="ServiceOrder.ViewCustomerContact" %>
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
            <asp:UpdatePanel ID="upcust" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <br />
            <asp:GridView ID="gvCustomer" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvCustomerContact_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:BoundField DataField="FullName" />
<asp:BoundField DataField="ContactCode" />
<asp:BoundField DataField="EmailID" />
<asp:BoundField DataField="Telephone" />
<asp:BoundField DataField="Cellnumber" />
</Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddPart" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

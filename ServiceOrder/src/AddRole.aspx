<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddRole.aspx.cs" Inherits="ServiceOrder.AddRole" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnRole" runat="server" />
            <asp:ScriptManager ID="ADUserSM" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:Label ID="lblRoleName" runat="server" />
            <asp:TextBox ID="txtRoleName" runat="server" />
            <asp:Label ID="lblRoleDesc" runat="server" />
            <asp:TextBox ID="txtRoleDescription" runat="server" />
            <asp:UpdatePanel ID="upRolePanel" runat="server"><ContentTemplate>
            <br />
            <asp:GridView ID="gvFeatureAccess" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvFeatureAccess_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblMenuHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Menu") %><asp:HiddenField ID="IsHeader" runat="server" Value='<%# Eval("IsHeader") %>' /><asp:HiddenField ID="hdnMenuValue" runat="server" Value='<%# Eval("Menu") %>' /><asp:HiddenField ID="hdnMenuCode" runat="server" Value='<%# Eval("MenuCode") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblViewHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkView" runat="server" Checked='<%# Eval("View") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblNewHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkNew" runat="server" Checked='<%# Eval("New") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblEditHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkEdit" runat="server" Checked='<%# Eval("Edit") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDeleteHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" Checked='<%# Eval("Delete") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblAuthorizeHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkAuthorize" runat="server" Checked='<%# Eval("Authorize") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressRole" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

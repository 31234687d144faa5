<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Customize_Grid.aspx.cs" Inherits="ServiceOrder.Customise_Grid" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:ScriptManager ID="smCustomeGrid" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:Label ID="lblHiddenColumn" runat="server" />
            <asp:Label ID="lblVisibleColumn" runat="server" />
            <asp:HiddenField ID="hdnFldhdncol" runat="server" />
            <asp:ListView ID="lstboxhiddencolumn" runat="server" OnSelectedIndexChanging="lstboxhiddencolumn_SelectedIndexChanging">
                <LayoutTemplate><ul class="columnList"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
                <ItemTemplate><li><asp:LinkButton ID="lnkSelect" runat="server" CommandName="Select" CommandArgument='<%# Eval("ColumnName") %>' Text='<%# Eval("ColumnValue") %>' /></li></ItemTemplate>
                <SelectedItemTemplate><li class="selectedItem"><asp:LinkButton ID="lnkSelect" runat="server" CommandName="Select" CommandArgument='<%# Eval("ColumnName") %>' Text='<%# Eval("ColumnValue") %>' /></li></SelectedItemTemplate>
            </asp:ListView>
            <asp:ImageButton ID="imgbtnRemove" runat="server" ImageUrl="~/Images/blank.png" OnClick="imgbtnRemove_Click" />
            <asp:ImageButton ID="imgbtnInsert" runat="server" ImageUrl="~/Images/blank.png" OnClick="imgbtnInsert_Click" />
            <asp:HiddenField ID="hdnfldVisiblecol" runat="server" />
            <asp:ListView ID="lstboxvisiblecolumn" runat="server" OnSelectedIndexChanging="lstboxvisiblecolumn_SelectedIndexChanging" OnItemDataBound="lstboxvisiblecolumn_ItemDataBound">
                <LayoutTemplate><ul class="columnList"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
                <ItemTemplate><li><asp:LinkButton ID="lnkSelect" runat="server" CommandName="Select" CommandArgument='<%# Eval("ColumnName") %>' Text='<%# Eval("ColumnValue") %>' /></li></ItemTemplate>
                <SelectedItemTemplate><li class="selectedItem"><asp:LinkButton ID="lnkSelect" runat="server" CommandName="Select" CommandArgument='<%# Eval("ColumnName") %>' Text='<%# Eval("ColumnValue") %>' /></li></SelectedItemTemplate>
            </asp:ListView>
            <asp:ImageButton ID="imgbtnMoveUp" runat="server" ImageUrl="~/Images/blank.png" OnClick="imgbtnMoveUp_Click" />
            <asp:ImageButton ID="imgbtnMoveDown" runat="server" ImageUrl="~/Images/blank.png" OnClick="imgbtnMoveDown_Click" />
            <asp:Label ID="lblMsgMandatory" runat="server" />
            <asp:Label ID="lblMsgVisibility" runat="server" />
            <asp:Button ID="btnSaveGridColumn" runat="server" OnClick="btnSaveGridColumn_Click" />
            <asp:Button ID="btnClose" runat="server" OnClientClick="return imgcloseWindow();" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditTasks.aspx.cs" Inherits="ServiceOrder.EditTasks" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnSearchSeparate" runat="server" />
            <asp:HiddenField ID="hdnQueryString" runat="server" />
            <asp:ScriptManager ID="EditTasksSM" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upEditTasks" runat="server"><ContentTemplate>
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
            <asp:Label ID="lblTaskCode" runat="server" />
            <asp:TextBox ID="txtTaskCode" runat="server" />
            <asp:CheckBox ID="chkShowAll" runat="server" />
            <asp:Label ID="lblDescription" runat="server" />
            <asp:TextBox ID="txtDescription" runat="server" />
            <asp:Label ID="lblEstimatedHours" runat="server" />
            <asp:TextBox ID="txtEstimatedHours" runat="server" />
            <asp:Button ID="btnSaveNew" runat="server" />
            <asp:Button ID="btnSaveClose" runat="server" OnClientClick="return imgcloseWindow();" />
            </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>

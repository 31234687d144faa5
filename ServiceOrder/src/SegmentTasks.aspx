<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SegmentTasks.aspx.cs" Inherits="ServiceOrder.SegmentTasks" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnYesTitle" runat="server" />
            <asp:HiddenField ID="hdnNoTitle" runat="server" />
            <asp:ScriptManager ID="SegmentTasksSM" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:UpdatePanel ID="upSegmentTasks" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblServiceOrderDetails" runat="server" />
            <br />
            <asp:Label ID="lblSerOrdK" runat="server" />
            <asp:Label ID="lblSerOrdV" runat="server" />
            <br />
            <asp:Label ID="lblCustomerK" runat="server" />
            <asp:Label ID="lblCustomerV" runat="server" />
            <br />
            <asp:GridView ID="SegmentTasksGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="SegmentTasksGrid_RowDataBound" OnRowCommand="SegmentTasksGrid_RowCommand">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblTaskCodeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("TaskCode") %><asp:HiddenField ID="hdnLineNumber" runat="server" Value='<%# Eval("SegmentID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblTaskDescHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Description") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblEstHoursHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:TextBox ID="txtEstHours" runat="server" Width="60px" Enabled="false" Text='<%# Eval("EstimatedHours") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblEditHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server"><asp:Image ID="imgEdit" runat="server" ImageUrl="~/Images/icon_edit_in_grid_disabled.png" AlternateText="Edit" /></asp:LinkButton></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDeleteHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server"><asp:Image ID="imgDelete" runat="server" ImageUrl="~/Images/icon_delete_in_grid_disabled.png" AlternateText="Delete" /></asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <asp:Button ID="btnAddTask" runat="server" OnClientClick="window.location.href = 'AddTasks.aspx' + window.location.search; return false;" />
            <asp:HiddenField ID="hdnServiceOrder" runat="server" />
            <asp:HiddenField ID="hdnServiceOrderSegment" runat="server" />
            <asp:HiddenField ID="hdnCompany" runat="server" />
            <asp:HiddenField ID="hdnCustomer" runat="server" />
            <asp:HiddenField ID="hdnCustomerCode" runat="server" />
            <asp:HiddenField ID="hdnCustomerCurrency" runat="server" />
            <asp:HiddenField ID="hdnBrowserMsg" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            <asp:HiddenField ID="hdnstatus" runat="server" />
            <asp:HiddenField ID="hdnInterfaceID" runat="server" />
            <asp:HiddenField ID="hdnSerialNo" runat="server" />
            <asp:HiddenField ID="hdnModelCode" runat="server" />
            <asp:HiddenField ID="hdnservicecenter" runat="server" />
            <asp:HiddenField ID="hdnCanIsEdit" runat="server" />
            <asp:HiddenField ID="hdnCanIsDelete" runat="server" />
            <asp:HiddenField ID="hdnRowIndex" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressSegmentTasks" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

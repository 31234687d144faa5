<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReportFilter.aspx.cs" Inherits="ServiceOrder.ReportFilter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form runat="server" class="popup">
            <asp:ScriptManager ID="SignatureSM" runat="server" EnablePageMethods="true" />
            <asp:HiddenField ID="hdnPage" runat="server" />
            <asp:HiddenField ID="HdnSO" runat="server" />
            <asp:HiddenField ID="HdnSOS" runat="server" />
            <asp:HiddenField ID="HdnUnit" runat="server" />
            <asp:HiddenField ID="HdnCompany" runat="server" />
            <asp:HiddenField ID="HdnEmp" runat="server" />
            <asp:HiddenField ID="HiddenField3" runat="server" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:UpdatePanel ID="UPFilter" runat="server"><ContentTemplate>
            <asp:Label ID="Label1" runat="server" />
            <asp:Label ID="lblSelect" runat="server" />
            <br />
            <asp:GridView ID="gvFilter" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvFilter_RowDataBound" DataKeyNames="ServiceOrderSegmentNo,IsAssignedOrder,status">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkSOS" runat="server" onclick="var c=this.checked;var l=document.querySelectorAll('input[id*=chkSeg]');for(var i=0;i<l.length;i++)l[i].checked=c;" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkSeg" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ServiceOrderSegmentNo" />
<asp:BoundField DataField="Status" />
<asp:TemplateField><HeaderTemplate><asp:Label ID="Label1" runat="server" /></HeaderTemplate><ItemTemplate><asp:Image ID="imgStatus" runat="server" ImageUrl="~/Images/cross.png" AlternateText="" /></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <asp:Label ID="lblMaxSeg" runat="server" />
            <asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" />
            <asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" />
            </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>

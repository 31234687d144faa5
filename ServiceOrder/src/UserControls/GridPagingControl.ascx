<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="GridPagingControl.ascx.cs" Inherits="ServiceOrder.UserControls.GridPagingControl" %>
<div id="pagination" runat="server" class="pager">
    <asp:LinkButton ID="lnkFirst" runat="server" Text="&laquo;" OnClick="lnkFirst_Click" />
    <asp:LinkButton ID="lnkPrevious" runat="server" Text="&lsaquo;" OnClick="lnkPrevious_Click" />
    <span id="pagingcontrol" runat="server"></span>
    <asp:LinkButton ID="lnkNext" runat="server" Text="&rsaquo;" OnClick="lnkNext_Click" />
    <asp:LinkButton ID="lnkLast" runat="server" Text="&raquo;" OnClick="lnkLast_Click" />
</div>

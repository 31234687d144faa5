<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="GanttChart.ascx.cs" Inherits="ServiceOrder.UserControls.GanttChart" %>
<asp:DataList ID="rpt" runat="server" RepeatDirection="Vertical">
    <ItemTemplate>
        <span title='<%# Eval("ToolTipText") %>'><%# doGantt(Eval("ResourceName"), Eval("Starttime"), Eval("Endtime"), Eval("Color")) %></span>
    </ItemTemplate>
</asp:DataList>

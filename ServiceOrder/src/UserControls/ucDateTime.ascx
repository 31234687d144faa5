<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ucDateTime.ascx.cs" Inherits="ServiceOrder.UserControls.ucDateTime" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Panel ID="pnlDate" runat="server" CssClass="dateTime">
    <table>
        <tr>
            <td id="Labeltd" runat="server"><asp:Label ID="lblDate" runat="server" /><span id="snmandatory" runat="server" class="mandatory" visible="false">*</span></td>
            <td>
                <asp:TextBox ID="txtDate" runat="server" Width="90px" OnTextChanged="txtDate_TextChanged" />
                <asp:ImageButton ID="DateImageButton" runat="server" ImageUrl="~/Images/calendar.png" AlternateText="" OnClientClick="return pickDate(this.previousElementSibling.id);" />
                <ajaxToolkit:CalendarExtender ID="DateCE" runat="server" TargetControlID="txtDate" PopupButtonID="DateImageButton" />
            </td>
        </tr>
    </table>
</asp:Panel>
<asp:Panel ID="pnlTime" runat="server" CssClass="dateTime">
    <asp:Panel ID="pnlTimeLabel" runat="server"><asp:Label ID="lblTime" runat="server" /></asp:Panel>
    <asp:TextBox ID="txtHour" runat="server" Width="24px" MaxLength="2" />:<asp:TextBox ID="txtMinute" runat="server" Width="24px" MaxLength="2" />
    <asp:DropDownList ID="ddlAMPM" runat="server">
        <asp:ListItem Value="AM">AM</asp:ListItem>
        <asp:ListItem Value="PM">PM</asp:ListItem>
    </asp:DropDownList>
</asp:Panel>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LaborReportParameterForm.aspx.cs" Inherits="ServiceOrder.LaborReportParameterForm" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form runat="server" class="popup">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblFromDate" runat="server" AssociatedControlID="txtFromDate" Text="From date" /></td>
                <td>
                    <asp:TextBox ID="txtFromDate" runat="server" Width="90px" />
                    <asp:ImageButton ID="FromDateImageButton" runat="server" ImageUrl="~/Images/calendar.png" AlternateText="" OnClientClick="return pickDate('txtFromDate');" />
                    <ajaxToolkit:CalendarExtender ID="FromDateCE" runat="server" TargetControlID="txtFromDate" PopupButtonID="FromDateImageButton" />
                    <ajaxToolkit:MaskedEditExtender ID="maskedEditExtenderFromDate" runat="server" TargetControlID="txtFromDate" MaskType="Date" Mask="99/99/9999" />
                    <ajaxToolkit:MaskedEditValidator ID="maskedEditValidatorFromDate" runat="server" ControlToValidate="txtFromDate" ControlExtender="maskedEditExtenderFromDate" Display="Dynamic" CssClass="error" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblToDate" runat="server" AssociatedControlID="txtToDate" Text="To date" /></td>
                <td>
                    <asp:TextBox ID="txtToDate" runat="server" Width="90px" />
                    <asp:ImageButton ID="ToDateImageButton" runat="server" ImageUrl="~/Images/calendar.png" AlternateText="" OnClientClick="return pickDate('txtToDate');" />
                    <ajaxToolkit:CalendarExtender ID="ToDateCE" runat="server" TargetControlID="txtToDate" PopupButtonID="ToDateImageButton" />
                    <ajaxToolkit:MaskedEditExtender ID="maskedEditExtenderToDate" runat="server" TargetControlID="txtToDate" MaskType="Date" Mask="99/99/9999" />
                    <ajaxToolkit:MaskedEditValidator ID="maskedEditValidatorToDate" runat="server" ControlToValidate="txtToDate" ControlExtender="maskedEditExtenderToDate" Display="Dynamic" CssClass="error" Text="*" />
                </td>
            </tr>
            <tr id="trTechnician" runat="server">
                <td><asp:Label ID="lblTechnicians" runat="server" AssociatedControlID="lstTechnicians" Text="Technicians" /></td>
                <td><asp:ListBox ID="lstTechnicians" runat="server" SelectionMode="Multiple" Rows="6" /></td>
            </tr>
        </table>
        <div class="buttons">
            <asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" />
            <asp:LinkButton ID="lnkTest" runat="server" Visible="false" />
        </div>
        <rsweb:ReportViewer ID="rvLaborSummary" runat="server" />
    </form>
</body>
</html>

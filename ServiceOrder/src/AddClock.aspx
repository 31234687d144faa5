<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddClock.aspx.cs" Inherits="ServiceOrder.AddClock" %>
<%@ Register Src="~/UserControls/ucDateTime.ascx" TagName="ucDateTime" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form runat="server" class="popup">
            <asp:HiddenField ID="hdnEmployee" runat="server" />
            <asp:HiddenField ID="hdnValidEmployee" runat="server" />
            <asp:HiddenField ID="hdnCompany" runat="server" />
            <asp:HiddenField ID="hdnServiceCenter" runat="server" />
            <asp:ScriptManager ID="AddClockSM" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" />
            <asp:UpdatePanel ID="upAddClock" runat="server"><ContentTemplate>
            <asp:Label ID="lblTechnician" runat="server" Visible="false" />
            <input type="text" id="txtTechnician" runat="server" visible="false" onchange="FindTechnician(this);" />
            <table><tr id="showSC" runat="server" visible="false"><td>
            <asp:Label ID="lblServiceCenter" runat="server" />
            <asp:DropDownList ID="lstServiceCenter" runat="server" />
            </td></tr></table>
            <br />
            <asp:Label ID="lblAddClockDateK" runat="server" />
            <asp:Label ID="lblAddClockDateV" runat="server" />
            <asp:RadioButtonList ID="rd" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">Clock in</asp:ListItem><asp:ListItem Value="1">Meal break</asp:ListItem></asp:RadioButtonList>
            <uc:ucDateTime ID="ucStartDate" runat="server" />
            <uc:ucDateTime ID="ucEndDate" runat="server" />
            <asp:Button ID="btnMPAddClock" runat="server" OnClick="btnAddClock_Click" />
            <asp:Button ID="btnMPClose" runat="server" />
            <asp:HiddenField ID="hdnvalidEmp" runat="server" />
            <asp:HiddenField ID="hdnenterEmp" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddClock" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

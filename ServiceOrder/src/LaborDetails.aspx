<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LaborDetails.aspx.cs" Inherits="ServiceOrder.LaborDetails" %>
<%@ Register Src="~/UserControls/ucDateTime.ascx" TagName="ucDateTime" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <div id="bodytag" runat="server"></div>
            <asp:HiddenField ID="hdnTrLocalTime" runat="server" />
            <asp:HiddenField ID="hdnPage" runat="server" />
            <asp:HiddenField ID="hndTechStatusClockOut" runat="server" />
            <asp:HiddenField ID="hdnEndTime" runat="server" />
            <asp:ScriptManager ID="AddLaborSM" runat="server" EnablePageMethods="true" />
            <div id="maindiv" runat="server"></div>
            <div id="divCommonMod" runat="server"></div>
            <div id="divFaderMod" runat="server"></div>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:UpdatePanel ID="upLaborDetails" runat="server"><ContentTemplate>
            <br />
            <table id="idtable" runat="server"><tr><td></td></tr></table>
            <asp:Label ID="lblShift" runat="server" />
            <asp:DropDownList ID="ddlShift" runat="server"><asp:ListItem Value="Days" /></asp:DropDownList>
            <asp:Label ID="lblField" runat="server" />
            <asp:CheckBox ID="chkField" runat="server" />
            <asp:Label ID="lblTravel" runat="server" />
            <asp:CheckBox ID="chkTravel" runat="server" />
            <asp:Label ID="lblDstTrvl" runat="server" />
            <asp:TextBox ID="txtDstTrvl" runat="server" />
            <asp:DropDownList ID="ddlDistUnit" runat="server" />
            <asp:Label ID="lblPerDeim" runat="server" />
            <asp:CheckBox ID="chkPerDeim" runat="server" />
            <asp:Label ID="lblLivingOut" runat="server" />
            <asp:CheckBox ID="chkLivingOut" runat="server" />
            <asp:Label ID="lblCustTrans" runat="server" />
            <asp:CheckBox ID="chkCustTrans" runat="server" />
            <table><tr><td id="tdlLeadHand" runat="server"></td></tr></table>
            <asp:Label ID="lblLeadHand" runat="server" />
            <asp:CheckBox ID="chkLeadHand" runat="server" />
            <asp:Label ID="lblChargeHand" runat="server" />
            <asp:CheckBox ID="chkChargeHand" runat="server" />
            <asp:Label ID="lblFirstAid" runat="server" />
            <asp:CheckBox ID="chkFirstAid" runat="server" />
            <asp:Label ID="lblCoSpace" runat="server" />
            <asp:CheckBox ID="ChkCoSpace" runat="server" />
            <asp:Label ID="lblPainter" runat="server" />
            <asp:CheckBox ID="chkPainter" runat="server" />
            <asp:Label ID="lblInjuryFee" runat="server" />
            <asp:CheckBox ID="chkInjuryFee" runat="server" />
            <table><tr id="tdInjuryComments" runat="server"><td></td></tr></table>
            <asp:Label ID="lblInjuryComments" runat="server" />
            <asp:TextBox ID="txtInjuryComments" runat="server" />
            <asp:Label ID="lblIncidentFee" runat="server" />
            <asp:CheckBox ID="chkIncidentFee" runat="server" />
            <table><tr id="tdIncidentComments" runat="server"><td></td></tr></table>
            <asp:Label ID="lblIncidentComments" runat="server" />
            <asp:TextBox ID="txtIncidentComments" runat="server" />
            <asp:Label ID="lblBankedTime" runat="server" />
            <asp:TextBox ID="txtBankedTime" runat="server" />
            <asp:Label ID="lblToolCrip" runat="server" />
            <asp:CheckBox ID="chkToolCrip" runat="server" />
            <asp:Label ID="lblWarehouse" runat="server" />
            <asp:CheckBox ID="chkWarehouse" runat="server" />
            <uc:ucDateTime ID="ucStartDate" runat="server" />
            <uc:ucDateTime ID="ucEndDate" runat="server" />
            <asp:Label ID="lblDuration" runat="server" />
            <asp:TextBox ID="txtDurationHr" runat="server" />
            <asp:TextBox ID="txtDurationMin" runat="server" />
            <asp:Label ID="lblNT" runat="server" />
            <asp:TextBox ID="txtNTHrs" runat="server" />
            <asp:TextBox ID="txtNTMins" runat="server" />
            <asp:Label ID="lblOT" runat="server" />
            <asp:TextBox ID="txtOTHrs" runat="server" Text="00" />
            <asp:TextBox ID="txtOTMins" runat="server" Text="00" />
            <asp:Label ID="lblPT" runat="server" />
            <asp:TextBox ID="txtPTHrs" runat="server" Text="00" />
            <asp:TextBox ID="txtPTMins" runat="server" Text="00" />
            <asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressLaborDetails" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

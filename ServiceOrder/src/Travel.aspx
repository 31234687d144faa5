<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Travel.aspx.cs" Inherits="ServiceOrder.Travel" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form runat="server" class="popup">
            <link id="Link1" runat="server" rel="stylesheet" type="text/css" href="~/Styles/DefaultStyle.css" />
            <link id="Link2" runat="server" rel="stylesheet" type="text/css" href="~/Styles/DefaultStyle.css" />
            <asp:ScriptManager ID="smTravelMap" runat="server" EnablePageMethods="true" />
            <asp:HiddenField ID="hfDefaultAddress" runat="server" />
            <asp:HiddenField ID="hdnTrLocalTime" runat="server" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:UpdatePanel ID="upbuttons" runat="server"><ContentTemplate>
            <asp:Timer ID="dummyTimer" runat="server" Interval="100" OnTick="dummyTimer_Tick" />
            <table><tr id="trradiobuttons" runat="server"><td></td></tr></table>
            <asp:RadioButtonList ID="RbList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rb_CheckedChanged"><asp:ListItem Value="0" Selected="True">Equipment address</asp:ListItem><asp:ListItem Value="1">Work site address</asp:ListItem></asp:RadioButtonList>
            <table><tr id="trbutton" runat="server"><td></td></tr></table>
            <asp:Label ID="lblsource" runat="server" />
            <input type="text" id="txtSource" runat="server" />
            <asp:Label ID="lbldestination" runat="server" />
            <input type="text" id="txtDestination" runat="server" />
            <asp:Button ID="btnChangeDestination" runat="server" />
            <asp:Button ID="btnstarttravel" runat="server" OnClick="btnstarttravel_Click" />
            <asp:HiddenField ID="hdnSourcelat" runat="server" />
            <asp:HiddenField ID="hdnSourcelong" runat="server" />
            <asp:HiddenField ID="hfaddress" runat="server" />
            <asp:HiddenField ID="hfSourcelatlng" runat="server" />
            <asp:HiddenField ID="hfImagedata" runat="server" />
            <asp:HiddenField ID="hfdistance" runat="server" />
            <asp:HiddenField ID="hfduration" runat="server" />
            <asp:HiddenField ID="hdnlanguage" runat="server" />
            <asp:HiddenField ID="hdnmileslbl" runat="server" />
            <asp:HiddenField ID="hdnkmlbl" runat="server" />
            <asp:Label ID="lblDistancelbl" runat="server" />
            <asp:Label ID="lbldistance" runat="server" />
            <asp:Label ID="lblDurationlbl" runat="server" />
            <asp:Label ID="lblduration" runat="server" />
            <ajaxToolkit:TabContainer ID="tabMap" runat="server">
            <ajaxToolkit:TabPanel ID="tpTravel" runat="server" HeaderText="tpTravel"><ContentTemplate>
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="upmap" runat="server"><ContentTemplate>
            <div id="MapView" runat="server"></div>
            <asp:HiddenField ID="hdnTravelUnit" runat="server" />
            <asp:HiddenField ID="hdnTravelDistanceInKm" runat="server" />
            <asp:HiddenField ID="hdnMsgSouanddesc" runat="server" />
            <asp:HiddenField ID="hdnMsgSource" runat="server" />
            <asp:HiddenField ID="hdnMsgDestination" runat="server" />
            <asp:HiddenField ID="hdnMsgErr" runat="server" />
            <asp:HiddenField ID="hdnMsgUnabletofind" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressWorkOrder" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewManageSetup.aspx.cs" Inherits="ServiceOrder.ViewManageSetup" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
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
            <asp:HiddenField ID="hdnEmpTimeZone" runat="server" />
            <asp:HiddenField ID="hdnValidEmployee" runat="server" />
            <asp:HiddenField ID="hdnIsFirstReq" runat="server" />
            <asp:HiddenField ID="hdnOldCompanyName" runat="server" />
            <asp:HiddenField ID="hdnEnableAzureKV" runat="server" />
            <asp:ScriptManager ID="smViewManageSetup" runat="server" EnablePageMethods="true" />
            <ajaxToolkit:TabContainer ID="tcViewManageSetup" runat="server">
            <ajaxToolkit:TabPanel ID="tpManageNLog" runat="server" HeaderText="tpManageNLog"><ContentTemplate>
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            <asp:UpdatePanel ID="upManageNLog" runat="server"><ContentTemplate>
            <asp:RadioButtonList ID="rdbLogType" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
                <asp:ListItem Value="all" Text="All" Selected="True" />
                <asp:ListItem Value="trace" Text="Trace" />
                <asp:ListItem Value="exception" Text="Exception" />
            </asp:RadioButtonList>
            <asp:Label ID="lblLogType" runat="server" />
            <uc:ucDateTime ID="ucStartDate" runat="server" OnDateChanged="ucStartDate_DateChanged" />
            <uc:ucDateTime ID="ucEndDate" runat="server" OnDateChanged="ucEndDate_DateChanged" />
            <asp:Label ID="lblCompany" runat="server" />
            <asp:DropDownList ID="ddlCompany" runat="server" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged" AutoPostBack="true" />
            <asp:Label ID="lblTechnician" runat="server" />
            <input type="text" id="txtTechnician" runat="server" />
            <asp:Label ID="lblTimeZone" runat="server" />
            <asp:DropDownList ID="ddlTimeZone" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClientClick="return LoadNlog(0);" />
            <asp:Button ID="btnPurgeLogs" runat="server" />
            <asp:Button ID="btnArchiveLogs" runat="server" />
            <div id="divNlog"></div>
            <ajaxToolkit:TabPanel ID="tpManageCompany" runat="server" HeaderText="tpManageCompany"><ContentTemplate>
            <asp:Label ID="lblCompanyNo" runat="server" />
            <asp:TextBox ID="txtCompanyNo" runat="server" />
            <asp:Label ID="lblOTCalType" runat="server" />
            <asp:DropDownList ID="ddlOTCalType" runat="server" />
            <asp:Label ID="lblOTCalHours" runat="server" />
            <asp:TextBox ID="txtOTCalHours" runat="server" />
            <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
            <asp:Button ID="btnDelete" runat="server" OnClick="btnDelete_Click" />
            <asp:Button ID="btnClear" runat="server" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageConfig" runat="server" HeaderText="tpManageConfig"><ContentTemplate>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageBuildVersions" runat="server" HeaderText="tpManageBuildVersions"><ContentTemplate>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageAppPool" runat="server" HeaderText="tpManageAppPool"><ContentTemplate>
            <asp:Button ID="btnStopAppPool" runat="server" OnClick="btnStopAppPool_Click" />
            <asp:Button ID="btnRecycleAppPool" runat="server" OnClick="btnRecycleAppPool_Click" />
            <asp:Label ID="lblLgOrigin" runat="server" />
            <asp:TextBox ID="txtLogOrigin" runat="server" />
            <asp:Label ID="lblTraceData" runat="server" />
            <asp:TextBox ID="txtTraceData" runat="server" />
            <asp:Label ID="lblException" runat="server" />
            <asp:TextBox ID="txtException" runat="server" />
            <asp:TextBox ID="txtSecretKey" runat="server" />
            <asp:Label ID="lblMasterKey" runat="server" />
            <asp:TextBox ID="txtMasterKey" runat="server" />
            <asp:Label ID="lblMasterValue" runat="server" />
            <asp:TextBox ID="txtMasterValue" runat="server" />
            <asp:Label ID="lblAppPlatform" runat="server" />
            <asp:DropDownList ID="ddlAppPlatform" runat="server" />
            <asp:Label ID="lblVersionId" runat="server" />
            <asp:TextBox ID="txtVersionId" runat="server" />
            <asp:Label ID="lblBuildNo" runat="server" />
            <asp:TextBox ID="txtBuildNo" runat="server" />
            <asp:Label ID="lblIsActive" runat="server" />
            <asp:DropDownList ID="ddlIsActive" runat="server" />
            <asp:Label ID="lblUpdateWarning" runat="server" />
            <asp:DropDownList ID="ddlUpdateWarn" runat="server" />
            <asp:Label ID="lblUpdateMandatory" runat="server" />
            <asp:DropDownList ID="ddlUpdateMandatory" runat="server" />
            <asp:Label ID="lblVersionMismatch" runat="server" />
            <asp:DropDownList ID="ddlVersionMismatch" runat="server" />
            <asp:Label ID="lblDownloadURL" runat="server" />
            <asp:TextBox ID="txtDownLoadURL" runat="server" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>

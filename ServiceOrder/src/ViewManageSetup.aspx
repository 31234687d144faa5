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
            <div id="divSecretKey">Secret key <input type="password" id="txtSecretKey" /> <input type="button" value="Open" onclick="return vmsValidateKey();" /></div>
            <div id="divConsole" style="display:none">
            <ajaxToolkit:TabContainer ID="tcViewManageSetup" runat="server">
            <ajaxToolkit:TabPanel ID="tpManageNLog" runat="server" HeaderText="Logs"><ContentTemplate>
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
            <asp:Label ID="lblLgOrigin" runat="server" />
            <asp:TextBox ID="txtLogOrigin" runat="server" />
            <asp:Label ID="lblTraceData" runat="server" />
            <asp:TextBox ID="txtTraceData" runat="server" />
            <asp:Label ID="lblException" runat="server" />
            <asp:TextBox ID="txtException" runat="server" />
            <asp:TextBox ID="txtSecretKey" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageCompany" runat="server" HeaderText="Companies"><ContentTemplate>
            <div id="divCompanies"></div>
            <asp:Label ID="lblCompanyNo" runat="server" Text="Company" />
            <asp:TextBox ID="txtCompanyNo" runat="server" />
            <asp:Label ID="lblOTCalType" runat="server" Text="Overtime per" />
            <asp:DropDownList ID="ddlOTCalType" runat="server"><asp:ListItem>Daily</asp:ListItem><asp:ListItem>Weekly</asp:ListItem><asp:ListItem>Normal</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblOTCalHours" runat="server" Text="Hours" />
            <asp:TextBox ID="txtOTCalHours" runat="server" />
            <asp:Button ID="btnSave" runat="server" Text="Add" OnClick="btnSave_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return vmsConfirmDelete();" />
            <asp:Button ID="btnClear" runat="server" Text="Clear" OnClientClick="return vmsClearCompany();" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageConfig" runat="server" HeaderText="Application configuration"><ContentTemplate>
            <div id="divConfig"></div>
            <asp:Label ID="lblMasterKey" runat="server" Text="Key" />
            <asp:TextBox ID="txtMasterKey" runat="server" />
            <asp:Label ID="lblMasterValue" runat="server" Text="Value" />
            <asp:TextBox ID="txtMasterValue" runat="server" />
            <input type="button" value="Save" onclick="vmsSaveConfig('');" />
            <input type="button" value="Delete" onclick="vmsSaveConfig('delete');" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageBuildVersions" runat="server" HeaderText="Application versions"><ContentTemplate>
            <div id="divVersions"></div>
            <asp:Label ID="lblAppPlatform" runat="server" Text="Platform" />
            <asp:DropDownList ID="ddlAppPlatform" runat="server"><asp:ListItem>Android</asp:ListItem><asp:ListItem>iOS</asp:ListItem><asp:ListItem>Windows</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblVersionId" runat="server" Text="Version" />
            <asp:TextBox ID="txtVersionId" runat="server" />
            <asp:Label ID="lblBuildNo" runat="server" Text="Build" />
            <asp:TextBox ID="txtBuildNo" runat="server" />
            <asp:Label ID="lblIsActive" runat="server" Text="Active" />
            <asp:DropDownList ID="ddlIsActive" runat="server"><asp:ListItem>true</asp:ListItem><asp:ListItem>false</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblUpdateWarning" runat="server" Text="Update warning" />
            <asp:DropDownList ID="ddlUpdateWarn" runat="server"><asp:ListItem>false</asp:ListItem><asp:ListItem>true</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblUpdateMandatory" runat="server" Text="Update mandatory" />
            <asp:DropDownList ID="ddlUpdateMandatory" runat="server"><asp:ListItem>false</asp:ListItem><asp:ListItem>true</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblVersionMismatch" runat="server" Text="Version mismatch" />
            <asp:DropDownList ID="ddlVersionMismatch" runat="server"><asp:ListItem>false</asp:ListItem><asp:ListItem>true</asp:ListItem></asp:DropDownList>
            <asp:Label ID="lblDownloadURL" runat="server" Text="Download URL" />
            <asp:TextBox ID="txtDownLoadURL" runat="server" />
            <input type="button" value="Save" onclick="vmsSaveVersion('');" />
            <input type="button" value="Delete" onclick="vmsSaveVersion('delete');" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpManageAppPool" runat="server" HeaderText="Application pool"><ContentTemplate>
            <asp:Button ID="btnStopAppPool" runat="server" Text="Stop" OnClick="btnStopAppPool_Click" />
            <asp:Button ID="btnRecycleAppPool" runat="server" Text="Recycle" OnClick="btnRecycleAppPool_Click" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            </div>
    </form>
</body>
</html>

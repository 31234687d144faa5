<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SegmentText.aspx.cs" Inherits="ServiceOrder.SegmentText" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnPage" runat="server" />
            <asp:HiddenField ID="hdnIsSegmentTextCaps" runat="server" />
            <asp:HiddenField ID="hdnConfirmSegmentTextSave" runat="server" />
            <asp:HiddenField ID="hdnYesTitle" runat="server" />
            <asp:HiddenField ID="hdnNoTitle" runat="server" />
            <asp:HiddenField ID="hdnMobileView" runat="server" />
            <asp:HiddenField ID="hdnMsg" runat="server" />
            <asp:HiddenField ID="hdnHeader" runat="server" />
            <asp:HiddenField ID="hdnStatus" runat="server" />
            <asp:HiddenField ID="hdnHideCompletedOrder" runat="server" />
            <asp:HiddenField ID="hdnLanguage" runat="server" />
            <asp:HiddenField ID="hdnERPCultureID" runat="server" />
            <asp:HiddenField ID="hdnMsgComplaint" runat="server" />
            <asp:HiddenField ID="hdnMsgCause" runat="server" />
            <asp:HiddenField ID="hdnMsgCorrection" runat="server" />
            <asp:HiddenField ID="hdnMsgCoverage" runat="server" />
            <asp:HiddenField ID="hdnMsgGeneral" runat="server" />
            <asp:HiddenField ID="hdnCurrentTab" runat="server" />
            <asp:ScriptManager ID="SegmentTextSM" runat="server" EnablePageMethods="true" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <asp:UpdatePanel ID="upADUser" runat="server"><ContentTemplate>
            <asp:Timer ID="dummyTimer" runat="server" Interval="100" OnTick="dummyTimer_Tick" />
            <asp:HiddenField ID="hdnlength" runat="server" />
            <ajaxToolkit:TabContainer ID="tabSegement" runat="server" OnActiveTabChanged="tabSegement_ActiveTabChanged" AutoPostBack="true">
            <ajaxToolkit:TabPanel ID="tpComplaint" runat="server" HeaderText="tpComplaint"><ContentTemplate>
            <asp:Button ID="btnGetHelp" runat="server" />
            <asp:Label ID="lbleVAFail" runat="server" />
            <asp:HiddenField ID="hdnPunchoutPayload" runat="server" />
            <asp:ImageButton ID="btnComplaintRefresh" runat="server" ImageUrl="~/Images/blank.png" OnClick="btnComplaintRefresh_Click" />
            <asp:TextBox ID="txtComplaint" runat="server" onchange="markEdited('hdnComplaintEdit');" TextMode="MultiLine" Rows="10" Columns="90" OnTextChanged="txtComplaint_TextChanged" />
            <asp:HiddenField ID="hdnComplaintEdit" runat="server" />
            <asp:HiddenField ID="hdnComplaintFillup" runat="server" />
            <asp:HiddenField ID="hdnComplaintData" runat="server" />
            <asp:Button ID="BtnComplaint" runat="server" OnClick="BtnComplaint_Click" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpCause" runat="server" HeaderText="tpCause"><ContentTemplate>
            <asp:ImageButton ID="btnCauseRefresh" runat="server" ImageUrl="~/Images/blank.png" OnClick="btnCauseRefresh_Click" />
            <asp:TextBox ID="txtCause" runat="server" onchange="markEdited('hdnCauseEdit');" TextMode="MultiLine" Rows="10" Columns="90" OnTextChanged="txtCause_TextChanged" />
            <asp:HiddenField ID="hdnCauseEdit" runat="server" />
            <asp:HiddenField ID="hdnCauseFillup" runat="server" />
            <asp:HiddenField ID="hdnCauseData" runat="server" />
            <asp:Button ID="BtnCause" runat="server" OnClick="BtnCause_Click" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpCorrection" runat="server" HeaderText="tpCorrection"><ContentTemplate>
            <asp:ImageButton ID="btnCorrectionRefresh" runat="server" ImageUrl="~/Images/blank.png" OnClick="btnCorrectionRefresh_Click" />
            <asp:TextBox ID="txtCorrection" runat="server" onchange="markEdited('hdnCorrectionEdit');" TextMode="MultiLine" Rows="10" Columns="90" OnTextChanged="txtCorrection_TextChanged" />
            <asp:HiddenField ID="hdnCorrectionEdit" runat="server" />
            <asp:HiddenField ID="hdnCorrectionFillup" runat="server" />
            <asp:HiddenField ID="hdnCorrectionData" runat="server" />
            <asp:Button ID="BtnCorrection" runat="server" OnClick="BtnCorrection_Click" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpCoverage" runat="server" HeaderText="tpCoverage"><ContentTemplate>
            <asp:ImageButton ID="btnCoverageRefresh" runat="server" ImageUrl="~/Images/blank.png" OnClick="btnCoverageRefresh_Click" />
            <asp:TextBox ID="txtCoverage" runat="server" onchange="markEdited('hdnCoverageEdit');" TextMode="MultiLine" Rows="10" Columns="90" OnTextChanged="txtCoverage_TextChanged" />
            <asp:HiddenField ID="hdnCoverageEdit" runat="server" />
            <asp:HiddenField ID="hdnCoverageFillup" runat="server" />
            <asp:HiddenField ID="hdnCoverageData" runat="server" />
            <asp:Button ID="BtnCoverage" runat="server" OnClick="BtnCoverage_Click" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpGeneralText" runat="server" HeaderText="tpGeneralText"><ContentTemplate>
            <asp:ImageButton ID="btnGeneralRefresh" runat="server" ImageUrl="~/Images/blank.png" OnClick="btnGeneralRefresh_Click" />
            <asp:TextBox ID="txtGeneralText" runat="server" onchange="markEdited('hdnGeneralEdit');" TextMode="MultiLine" Rows="10" Columns="90" OnTextChanged="txtGeneralText_TextChanged" />
            <asp:HiddenField ID="hdnGeneralEdit" runat="server" />
            <asp:HiddenField ID="hdnGeneralFillup" runat="server" />
            <asp:HiddenField ID="hdnGeneralData" runat="server" />
            <asp:Button ID="BtnGeneralText" runat="server" OnClick="BtnGeneralText_Click" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressADUser" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DocumentManagement.aspx.cs" Inherits="ServiceOrder.DocumentManagement" %>
<%@ Register Namespace="ServiceOrder" Assembly="ServiceOrder" TagPrefix="site" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:ScriptManager ID="SMImageCapture" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upImageCapture" runat="server"><ContentTemplate>
            <asp:HiddenField ID="hdnServiceOrderNo" runat="server" />
            <asp:HiddenField ID="hdnServiceOrderSegmentNo" runat="server" />
            <asp:HiddenField ID="hdnUnitNo" runat="server" />
            <asp:HiddenField ID="hdnModelNo" runat="server" />
            <asp:HiddenField ID="hdnTechncian" runat="server" />
            <asp:HiddenField ID="hdnStatus" runat="server" />
            <asp:HiddenField ID="hdnCallFor" runat="server" />
            <asp:HiddenField ID="hdnSaveFiles" runat="server" />
            <asp:HiddenField ID="hdnFileExt" runat="server" />
            <asp:HiddenField ID="hdnMaxFileSize" runat="server" />
            <asp:HiddenField ID="hdnMaxUploadCount" runat="server" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Label ID="lblHdrSOSNo" runat="server" />
            <asp:ImageButton ID="imgClose" runat="server" ImageUrl="~/Images/close.png" OnClick="imgClose_Click" />
            <br />
            <asp:LinkButton ID="lnkimagestab" runat="server" OnClick="lnkimagestab_Click"><asp:Label ID="imagesHdr" runat="server" /> (<asp:Label ID="imagesCnt" runat="server" />)</asp:LinkButton>
            <asp:LinkButton ID="lnkvideostab" runat="server" OnClick="lnkvideostab_Click"><asp:Label ID="videosHdr" runat="server" /> (<asp:Label ID="videosCnt" runat="server" />)</asp:LinkButton>
            <asp:LinkButton ID="lnkotherstab" runat="server" OnClick="lnkotherstab_Click"><asp:Label ID="othersHdr" runat="server" /> (<asp:Label ID="othersCnt" runat="server" />)</asp:LinkButton>
            <br />
            <site:MultipleFileUpload ID="fu_images" runat="server" multiple="multiple" />
            <asp:Button ID="btnUploadFiles" runat="server" OnClientClick="document.getElementById('hdnSaveFiles').value = 'true'; return true;" />
            <asp:Button ID="btnRetryUpload" runat="server" Visible="false" />
            <asp:Label ID="lblWIPCnt" runat="server" />
            <div id="divImgValMsgBlock" runat="server"></div>
            <div id="divVidValMsgBlock" runat="server"></div>
            <div id="divDocValMsgBlock" runat="server"></div>
            <div id="ValidationView" runat="server" style="display:none"><asp:Label ID="lblValidationMsg" runat="server" /></div>
            <div id="divImgBlock" runat="server"><div id="imgListBlock" runat="server"></div><div id="imgPropBlock" runat="server"></div></div>
            <div id="divVidBlock" runat="server"><div id="vidListBlock" runat="server"></div><div id="vidPropBlock" runat="server"></div></div>
            <div id="divDocBlock" runat="server"><div id="docListBlock" runat="server"></div><div id="DocPropBlock" runat="server"></div></div>
            <div id="divImgNoDataBlock" runat="server"></div>
            <div id="divVidNoDataBlock" runat="server"></div>
            <div id="divDocNoDataBlock" runat="server"></div>
            <%-- Templates that the code renders and fills ({url}, {thumbnailurl}, {fileName}, {yyyy-MM-dd}, {tt:mm}, {list}); the failed ones are the files kept here that are not in the document store (IDM). --%>
            <div id="NoDataPresentView" runat="server" style="display:none"><asp:Image ID="imgNoData" runat="server" ImageUrl="~/Images/blank.png" /> <asp:Label ID="lblNoDataMsg" runat="server" /> <asp:Label ID="lblNoDataGenericMsg" runat="server" /></div>
            <div id="dateSectionView" runat="server" style="display:none"><div class="dateSection"><b>{yyyy-MM-dd}</b><div>{list}</div></div></div>
            <div id="uploadedImgView" runat="server" style="display:none"><a href="#" onclick="return previewFile('{url}');"><img src="{thumbnailurl}" alt="{fileName}" width="120" /></a> {fileName} {yyyy-MM-dd} {tt:mm}</div>
            <div id="failedImgView" runat="server" style="display:none"><a href="#" onclick="return previewFile('{url}');"><img src="{thumbnailurl}" alt="{fileName}" width="120" /></a> {fileName} {yyyy-MM-dd} {tt:mm}</div>
            <div id="uploadedVidView" runat="server" style="display:none"><video src="{url}" controls="controls" width="240"></video> {fileName} {yyyy-MM-dd} {tt:mm}</div>
            <div id="failedVidView" runat="server" style="display:none"><video src="{url}" controls="controls" width="240"></video> {fileName} {yyyy-MM-dd} {tt:mm}</div>
            <div id="uploadedDocView" runat="server" style="display:none"><a href="{url}" target="_blank">{fileName}</a> {yyyy-MM-dd} {tt:mm}</div>
            <div id="failedDocView" runat="server" style="display:none"><a href="{url}" target="_blank">{fileName}</a> {yyyy-MM-dd} {tt:mm}</div>
            <div id="dateView" runat="server" style="display:none"></div>
            <div id="imageThumbnailsView" runat="server" style="display:none"></div>
            <div style="display:none"><asp:Label ID="lblFileProp" runat="server" /> <asp:Label ID="lblInfo" runat="server" /> <asp:Label ID="lblCreated" runat="server" /></div>
            </ContentTemplate>
            <Triggers><asp:PostBackTrigger ControlID="btnUploadFiles" /></Triggers>
            </asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressDocumentManagement" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
    <script type="text/javascript">
        // Only the chosen tab's files are shown; a file opens in the preview.
        function tabsScript() {
            var type = document.getElementById('hdnCallFor').value;
            [['images', 'Img'], ['videos', 'Vid'], ['others', 'Doc']].forEach(function (tab) {
                ['div' + tab[1] + 'Block', 'div' + tab[1] + 'NoDataBlock', 'div' + tab[1] + 'ValMsgBlock'].forEach(function (id) {
                    var block = document.getElementById(id);
                    if (block) block.style.display = tab[0] === type ? '' : 'none';
                });
            });
        }
        function previewFile(url) { return showDialog('ImgPreview.aspx?Source=' + encodeURIComponent(url)); }
        tabsScript();
    </script>
</body>
</html>

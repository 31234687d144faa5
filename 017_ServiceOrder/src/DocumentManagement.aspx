<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DocumentManagement.aspx.cs" Inherits="ServiceOrder.DocumentManagement" %>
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
            <asp:LinkButton ID="lnkimagestab" runat="server" OnClick="lnkimagestab_Click" />
            <br />
            <asp:Label ID="imagesHdr" runat="server" />
            <asp:Label ID="imagesCnt" runat="server" />
            <asp:LinkButton ID="lnkvideostab" runat="server" OnClick="lnkvideostab_Click" />
            <br />
            <asp:Label ID="videosHdr" runat="server" />
            <asp:Label ID="videosCnt" runat="server" />
            <asp:LinkButton ID="lnkotherstab" runat="server" OnClick="lnkotherstab_Click" />
            <br />
            <asp:Label ID="othersHdr" runat="server" />
            <asp:Label ID="othersCnt" runat="server" />
            <asp:Button ID="btnRetryUpload" runat="server" />
            <asp:Button ID="btnUploadFiles" runat="server" />
            <asp:FileUpload ID="fu_images" runat="server" />
            <asp:Label ID="lblWIPCnt" runat="server" />
            <div id="divImgBlock" runat="server"></div>
            <div id="imgListBlock" runat="server"></div>
            <div id="imgPropBlock" runat="server"></div>
            <div id="divImgNoDataBlock" runat="server"></div>
            <div id="divImgValMsgBlock" runat="server"></div>
            <div id="divVidBlock" runat="server"></div>
            <div id="vidListBlock" runat="server"></div>
            <div id="vidPropBlock" runat="server"></div>
            <div id="divVidNoDataBlock" runat="server"></div>
            <div id="divVidValMsgBlock" runat="server"></div>
            <div id="divDocBlock" runat="server"></div>
            <div id="docListBlock" runat="server"></div>
            <div id="DocPropBlock" runat="server"></div>
            <div id="divDocNoDataBlock" runat="server"></div>
            <div id="divDocValMsgBlock" runat="server"></div>
            <div id="NoDataPresentView" runat="server"></div>
            <asp:Image ID="imgNoData" runat="server" ImageUrl="~/Images/blank.png" />
            <asp:Label ID="lblNoDataMsg" runat="server" />
            <asp:Label ID="lblNoDataGenericMsg" runat="server" />
            <div id="ValidationView" runat="server"></div>
            <asp:Label ID="lblValidationMsg" runat="server" />
            <asp:Label ID="lblFileProp" runat="server" />
            <asp:Label ID="lblInfo" runat="server" />
            <asp:Label ID="lblCreated" runat="server" />
            <div id="dateSectionView" runat="server"></div>
            <div id="dateView" runat="server"></div>
            <div id="imageThumbnailsView" runat="server"></div>
            <div id="uploadedImgView" runat="server"></div>
            <div id="failedImgView" runat="server"></div>
            <div id="uploadedVidView" runat="server"></div>
            <div id="failedVidView" runat="server"></div>
            <div id="uploadedDocView" runat="server"></div>
            <div id="failedDocView" runat="server"></div>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressDocumentManagement" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>

/*
 * Lists the files attached to a service order segment and unit under three tabs (images, videos,
 * other documents), and uploads new ones to a remote document service. The current tab is kept in
 * the hidden field hdnCallFor as the lowercase Description of a DocumentsTab value, and nearly
 * every method branches on it. A first load or a tab click runs the same sequence: access check,
 * validation hints, localized labels, file list, then work-in-progress count. A postback with
 * hdnSaveFiles set to "true" instead validates and uploads the posted files, compressing and
 * chunking where needed, then reloads the list. Each service call creates a fresh client through
 * ServiceOpen and closes it through ServiceClose.
 */
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.UserAuthentication;
using ImageProcessor;
using ImageProcessor.Imaging;
using ImageProcessor.Imaging.Formats;
using NReco.VideoConverter;
using ServiceOrder.AuthenticationService;
using ServiceOrder.DocumentService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ServiceOrder
{
    public partial class DocumentManagement : System.Web.UI.Page
    {
        /// <summary>
        /// Replaced by a new client on every ServiceOpen call for the document service. Methods
        /// must call ServiceOpen before using it, and ServiceClose, or ServiceAbort after a
        /// failure, afterwards.
        /// </summary>
        DocumentServiceClient proxyDocument;
        AuthenticationClient proxyAuthentication;
        /// <summary>
        /// Number of files returned by GetFiles in this request. GetWIPFilesCount adds it to the
        /// in-progress count for the tab header, so GetFiles must run first. A new page instance
        /// serves each request, so it starts at zero every time.
        /// </summary>
        private int UploadedCnt = 0;
        /// <summary>
        /// In-progress file count from the staging service, set only when the service reports more
        /// than zero.
        /// </summary>
        private int WIPCnt = 0;
        /// <summary>
        /// Each member's Description is the lowercase string stored in hdnCallFor and sent to the
        /// service as the file type; DocumentsTab.Videos, for example, becomes "videos" through
        /// DescriptionAttr.
        /// </summary>
        private enum DocumentsTab
        {
            [Description("images")]
            Images,
            [Description("videos")]
            Videos,
            [Description("others")]
            Others
        };
        /// <summary>
        /// With no signed-in user, asks the parent window to close and reload the popup. On first
        /// load, it builds the page for the tab named in the query string. On a postback, it does
        /// nothing unless hdnSaveFiles reads "true" in any case, which triggers the upload; tab
        /// switches are handled by the link click handlers instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Authentication.CurrentUser == null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
                // Returning here keeps any control from being built for an anonymous request.
                return;
            }
            if (!IsPostBack)
            {
                // The query string is read only on first load; postbacks rely on these hidden
                // fields to keep the order, segment, unit, model, technician, tab and status.
                hdnServiceOrderNo.Value = Request.QueryString["ServiceOrder"];
                hdnServiceOrderSegmentNo.Value = Request.QueryString["ServiceOrderSegment"];
                hdnUnitNo.Value = Request.QueryString["UnitNo"];
                hdnModelNo.Value = Request.QueryString["modelNo"];
                hdnTechncian.Value = Request.QueryString["techncian"];
                hdnCallFor.Value = Request.QueryString["callFor"];
                hdnStatus.Value = Request.QueryString["status"];
                // Order and segment are joined by a dash, so order 1234 and segment 2 show as
                // "1234-2".
                lblHdrSOSNo.Text = hdnServiceOrderNo.Value + "-" + hdnServiceOrderSegmentNo.Value;
                CheckAccess(hdnCallFor.Value, Convert.ToString(hdnStatus.Value));
                ShowValidationBlock(hdnCallFor.Value);
                // Must follow ShowValidationBlock, because it fills the {size}, {ext} and {cnt}
                // placeholders from the hidden fields that method sets.
                ApplyCultureSpecificNames(hdnCallFor.Value);
                GetFiles(hdnCallFor.Value);
                // Must follow GetFiles, because it adds UploadedCnt, which GetFiles sets, to the
                // header count.
                GetWIPFilesCount(hdnCallFor.Value);
            }
            else
            {
                // The flag is reset to "false" after the upload so that a later postback does not
                // upload again.
                if (hdnSaveFiles.Value.ToLower() == "true")
                {
                    SaveFiles();
                    // Reloading after the save refreshes the list and header count with the new
                    // files.
                    GetFiles(hdnCallFor.Value);
                    GetWIPFilesCount(hdnCallFor.Value);
                    hdnSaveFiles.Value = "false";
                }
            }
        }
        /// <summary>
        /// Fetches the tab's files from the document service and builds the list as HTML by
        /// rendering hidden template controls to strings and filling their placeholders. Each file
        /// becomes one item from the uploaded or failed template, chosen by its Status. Items are
        /// then grouped under one date section per distinct upload date, in the order the dates
        /// first appear. The result is added as a new div inside the tab's list block, and any
        /// exception replaces the tab with an error block through ShowExceptionBlock.
        /// </summary>
        private void GetFiles(string fileType)
        {
            try
            {
                ServiceOpen("DocumentService");
                pribeVik.ServiceTechManager.DataContracts.FilesUserData[] objFileList = proxyDocument.GetAllFiles(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, hdnServiceOrderNo.Value.ToString(), hdnServiceOrderSegmentNo.Value.ToString(), hdnUnitNo.Value, false, fileType, Authentication.CurrentUser.EmployeeNo);
                ServiceClose("DocumentService");
                string htmlString = string.Empty;
                List<string> dateList = new List<string>();
                List<string> imgList = new List<string>();
                if (objFileList != null && objFileList.Length > 0)
                {
                    // The date section template is rendered once and reused as a string for every
                    // date; it carries the {yyyy-MM-dd} and {list} placeholders.
                    StringBuilder dateSection = new StringBuilder(); HtmlTextWriter dateSecwriter = new HtmlTextWriter(new StringWriter(dateSection));
                    dateSectionView.RenderControl(dateSecwriter);
                    StringBuilder uploadedFile = new StringBuilder();
                    StringBuilder failedFile = new StringBuilder();
                    ControlCollection currentTabParentCtrl ;
                    // Picks the uploaded and failed item templates and the target container for
                    // the tab. Any type other than images or videos uses the document templates.
                    if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
                    {
                        HtmlTextWriter uploadedImgwriter = new HtmlTextWriter(new StringWriter(uploadedFile));
                        uploadedImgView.RenderControl(uploadedImgwriter);
                        HtmlTextWriter failedImgwriter = new HtmlTextWriter(new StringWriter(failedFile));
                        failedImgView.RenderControl(failedImgwriter);
                        currentTabParentCtrl = imgListBlock.Controls;
                    }
                    else if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
                    {
                        HtmlTextWriter uploadedVidwriter = new HtmlTextWriter(new StringWriter(uploadedFile));
                        uploadedVidView.RenderControl(uploadedVidwriter);
                        HtmlTextWriter failedVidwriter = new HtmlTextWriter(new StringWriter(failedFile));
                        failedVidView.RenderControl(failedVidwriter);
                        currentTabParentCtrl = vidListBlock.Controls;
                    }
                    else
                    {
                        HtmlTextWriter uploadedDocwriter = new HtmlTextWriter(new StringWriter(uploadedFile));
                        uploadedDocView.RenderControl(uploadedDocwriter);
                        HtmlTextWriter failedDocwriter = new HtmlTextWriter(new StringWriter(failedFile));
                        failedDocView.RenderControl(failedDocwriter);

                        currentTabParentCtrl = docListBlock.Controls;
                    }
                    // A display format containing "12" selects 12-hour time with AM/PM, so 14:05
                    // shows as "02:05 PM"; otherwise it shows "14:05".
                    string timeFormat = Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12") ? "hh:mm tt" : "HH:mm";
                    objFileList.ToList().ForEach(a =>
                    {
                        // Dates are compared as formatted strings, so two uploads on the same
                        // calendar day under the user's date format share one section.
                        if (!dateList.Contains(a.DateUploaded.ToString(Authentication.CurrentSettings.DateFormat)))
                        {
                            dateList.Add(a.DateUploaded.ToString(Authentication.CurrentSettings.DateFormat));
                        }
                        string file = string.Empty;
                        if (a.Status)
                        {
                            file = uploadedFile.ToString();
                        }
                        else
                        {
                            file = failedFile.ToString();
                        }
                        // Templates are hidden by an inline display:none, which is removed here so
                        // the copy shows. URLs and file names are HTML-encoded before insertion,
                        // and videos use the file URL itself as the thumbnail. The date
                        // placeholder receives the same formatted string stored in dateList, which
                        // is what the grouping below matches on.
                        imgList.Add(file.Replace("display:none", "").Replace("{url}", HttpUtility.HtmlEncode(a.FileUrl)).Replace("{thumbnailurl}", HttpUtility.HtmlEncode(fileType.Equals(DescriptionAttr(DocumentsTab.Videos)) ? a.FileUrl : a.ThumbnailUrl)).Replace("{yyyy-MM-dd}", a.DateUploaded.ToString(Authentication.CurrentSettings.DateFormat)).Replace("{tt:mm}", a.DateUploaded.ToString(timeFormat)).Replace("{fileName}", HttpUtility.HtmlEncode(a.FileName)));
                    });
                    dateList.ForEach(a =>
                    {
                        // Each date appends a fresh section whose {list} placeholder is still
                        // unfilled.
                        htmlString += dateSection.ToString().Replace("{yyyy-MM-dd}", a).Replace("display:none", "");
                        string dateWiseList = string.Empty;
                        imgList.ForEach(b =>
                        {
                            // An item belongs to a date when its HTML contains that formatted date
                            // string.
                            if (b.Contains(a))
                            {
                                dateWiseList += b;
                            }
                        });
                        // Replace runs on the whole accumulated string, but earlier sections
                        // already had {list} filled. Only the newest section therefore receives
                        // this date's items.
                        htmlString = htmlString.Replace("{list}", dateWiseList);
                    });
                    HideNoDataBlock(fileType);
                    HtmlGenericControl parentCtrl = new HtmlGenericControl("div");
                    parentCtrl.InnerHtml = htmlString;
                    currentTabParentCtrl.Add(parentCtrl);
                    // Recorded so that GetWIPFilesCount can add it to the in-progress count.
                    UploadedCnt = objFileList.Length;
                    SetHeaderCount(fileType, objFileList.Length);
                }
                else
                {
                    // A null or empty result shows the tab's no-data block and a header count of
                    // 0.
                    SetNoDataBlock(fileType);
                    SetHeaderCount(fileType, 0);
                }
            }
            catch (Exception ex)
            {
                ShowExceptionBlock(ex.Message, fileType);
            }
        }
        /// <summary>
        /// Uploads every posted file for the current tab and returns how many completed; it returns
        /// 0 when validation fails or an error escapes the inner block. Images always pass through
        /// CreateCompressImage, videos over the configured size through CreateCompressVideo, and
        /// other files are sent as read. Each file goes to SaveChunkFiles whole when it fits in the
        /// tab's chunk size, otherwise in consecutive pieces. A file counts as uploaded only when
        /// the service reports success for its last piece, and the success message appears only
        /// when every nonempty file counted.
        /// </summary>
        public int SaveFiles()
        {
            try
            {
                if (ValidateRequest())
                {
                    string serviceOrder = hdnServiceOrderNo.Value;
                    string serviceOrderSegmentNumber = hdnServiceOrderSegmentNo.Value;
                    string unitNo = hdnUnitNo.Value;
                    string techncian = hdnTechncian.Value;
                    string modelNo = hdnModelNo.Value;
                    string fileType = hdnCallFor.Value;
                    // Remembers the last generated base name so that two files stamped in the same
                    // millisecond get distinct names.
                    string hashPrefix = string.Empty;
                    pribeVik.ServiceTechManager.DataContracts.FilesUserData[] fileUserDataInsert ;
                    pribeVik.ServiceTechManager.DataContracts.ChunkResults objResult = new pribeVik.ServiceTechManager.DataContracts.ChunkResults();
                    // actualFileUploadCount counts files whose final chunk succeeded.
                    // fileNameAppendCnt counts files attempted and also serves as the suffix for a
                    // repeated base name.
                    int actualFileUploadCount = 0, fileNameAppendCnt = 0;
                    try
                    {
                        ServiceOpen("DocumentService");
                        // Chunk size comes from the settings for the tab and is compared against
                        // the file's byte length.
                        long chunkSize = fileType.Equals(DescriptionAttr(DocumentsTab.Images)) ? Authentication.CurrentSettings.ImagesChunkSize : fileType.Equals(DescriptionAttr(DocumentsTab.Videos)) ? Authentication.CurrentSettings.VideosChunkSize : Authentication.CurrentSettings.OthersChunkSize;
                        foreach (HttpPostedFile file in fu_images.PostedFiles)
                        {
                            // A file that fits in one chunk is sent whole, so the count defaults
                            // to 1.
                            int fileCunksCnt = 1;
                            // Empty files are skipped: nothing is sent and neither counter moves.
                            if (file.ContentLength > 0)
                            {
                                // Runs of whitespace in the model number collapse to a single
                                // space before it enters the file name.
                                modelNo = Regex.Replace(modelNo, @"\s+", " ");
                                // The base name is model, trimmed technician and UTC time, written
                                // as day, month and year, then hours, minutes, seconds and
                                // milliseconds.
                                string fileName = modelNo + "_" + techncian.Trim() + "_" + DateTime.UtcNow.ToString("ddMMyyyy_HHmmssfff");
                                // When the timestamp matches the previous file's, the running file
                                // count is appended. If the second file repeats the first's name,
                                // fileNameAppendCnt is 1 and "_1" is added. A third match gets
                                // "_2", because hashPrefix keeps the unsuffixed base.
                                if (hashPrefix == fileName)
                                {
                                    fileName = fileName + "_" + fileNameAppendCnt.ToString();
                                }
                                else
                                {
                                    hashPrefix = fileName;
                                }

                                // The extension comes from the client file name, which
                                // ValidateRequest has already checked against the allowed list.
                                fileName = fileName + Path.GetExtension(file.FileName);
                                byte[] completeFile = null;
                                if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
                                {
                                    // Images always go through the compression routine, which
                                    // returns the raw bytes when the scaling settings are zero or
                                    // less.
                                    completeFile = CreateCompressImage(file);
                                }
                                else if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
                                {
                                    // The threshold is set in megabytes: a setting of 20
                                    // compresses videos larger than 20 * 1048576 = 20,971,520
                                    // bytes.
                                    int CompressionThresholdMb = Convert.ToInt32(Authentication.CurrentSettings.VideoCompressionFromFileSizeWeb);
                                    if (file.ContentLength > CompressionThresholdMb * 1048576)//1MB Threshold
                                    {
                                        completeFile = CreateCompressVideo(file, fileName);
                                    }
                                    else
                                    {
                                        // Videos at or below the threshold are read as they are.
                                        using (BinaryReader br = new BinaryReader(file.InputStream))
                                        {
                                            // Get the bytes of the file
                                            completeFile = br.ReadBytes(file.ContentLength);
                                        }
                                    }
                                }
                                else
                                {
                                    using (BinaryReader br = new BinaryReader(file.InputStream))
                                    {
                                        completeFile = br.ReadBytes(file.ContentLength);
                                    }
                                }
                                byte[][] allChunks = null;
                                // Only files larger than the chunk size are split; a file exactly
                                // equal to it is sent whole.
                                if (completeFile.Length > chunkSize)
                                {
                                    // For example, 2,500,000 bytes with a chunk size of 1,000,000
                                    // gives three chunks of 1,000,000, 1,000,000 and 500,000
                                    // bytes.
                                    allChunks = ByteArrayToChunks(completeFile, chunkSize);
                                    fileCunksCnt = allChunks.Length;
                                }
                                for (int i = 0; i < fileCunksCnt; i++)
                                {
                                    // The attempted-file counter moves once per file, on its last
                                    // chunk, before the call, so it counts the file even if that
                                    // chunk fails.
                                    if (i == (fileCunksCnt - 1))
                                    {
                                        fileNameAppendCnt++;
                                    }

                                    // Each chunk goes in its own one-element array carrying the
                                    // full file name, so all chunks of a file share FileName while
                                    // ChunkName tells them apart.
                                    fileUserDataInsert = new pribeVik.ServiceTechManager.DataContracts.FilesUserData[1];
                                    fileUserDataInsert[0] = new pribeVik.ServiceTechManager.DataContracts.FilesUserData();
                                    fileUserDataInsert[0].Company = Authentication.CurrentUser.Company;
                                    fileUserDataInsert[0].FileId = 0;
                                    fileUserDataInsert[0].EmployeeName = Authentication.CurrentUser.EmployeeName;
                                    fileUserDataInsert[0].EmployeeNo = Authentication.CurrentUser.EmployeeNo;
                                    fileUserDataInsert[0].chunkData = fileCunksCnt.Equals(1) ? completeFile : allChunks[i];
                                    fileUserDataInsert[0].FileName = fileName;
                                    // Chunk names carry the zero-based index and the total, so the
                                    // second of three is "name.jpg.part_1.3".
                                    fileUserDataInsert[0].ChunkName = fileName + ".part_" + i.ToString() + "." + fileCunksCnt.ToString();
                                    fileUserDataInsert[0].FileType = fileType;
                                    fileUserDataInsert[0].ServiceOrderNumber = serviceOrder;
                                    fileUserDataInsert[0].ServiceOrderSegment = serviceOrderSegmentNumber;
                                    fileUserDataInsert[0].UnitNo = unitNo;
                                    fileUserDataInsert[0].DateUploaded = DateTime.UtcNow;
                                    fileUserDataInsert[0].Source = "pribeVikWeb";
                                    // Each call overwrites the previous result, so only the last
                                    // chunk's Status decides whether the file counts.
                                    objResult = proxyDocument.SaveChunkFiles(Authentication.CurrentUser.AccessToken, fileUserDataInsert);
                                    if (i == (fileCunksCnt - 1) && objResult.Status)
                                    {
                                        actualFileUploadCount++;
                                    }
                                }
                            }
                        }

                        ServiceClose("DocumentService");
                        // Equal counts mean that every attempted file's final chunk succeeded.
                        if (actualFileUploadCount == fileNameAppendCnt)
                        {
                            // The message key depends on staging mode and tab; staging with
                            // videos, for example, gives "_StagingVidUploadSuccMsg_".
                            string key = Authentication.CurrentSettings.IsStagingUpload ? (fileType.Equals(DescriptionAttr(DocumentsTab.Images)) ? "_StagingUploadSuccMsg_" : (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)) ? "_StagingVidUploadSuccMsg_" : "_StagingDocUploadSuccMsg_")) : (fileType.Equals(DescriptionAttr(DocumentsTab.Images)) ? "_UploadSuccMsg_" : (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)) ? "_VidUploadSuccMsg_" : "_DocUploadSuccMsg_"));
                            // Outside staging, the count is prefixed, such as "3 " before the
                            // localized text.
                            ShowSuccessBlock((!Authentication.CurrentSettings.IsStagingUpload ? actualFileUploadCount.ToString() + " " : string.Empty) + I18NResources.GetContMappByKey(key));
                        }
                        else
                        {
                            ShowErrorBlock(I18NResources.GetContMappByKey("_UploadUnsuccessfull_"));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Abort is used rather than Close, since Close on a faulted WCF channel
                        // throws.
                        ServiceAbort("DocumentService");
                        ShowErrorBlock(I18NResources.GetContMappByKey("_GenericFailMsg_"));
                    }
                    return actualFileUploadCount;
                }
                // A validation failure has already shown its own error message.
                return 0;
            }
            catch (Exception ex)
            {
                ShowErrorBlock(I18NResources.GetContMappByKey("SOMETHINGWRONG"));
                return 0;
            }
        }
        /// <summary>
        /// In staging mode, asks the service how many files for this order segment and tab are
        /// still in progress. When there are some, it shows a localized notice and raises the tab
        /// header to that number plus UploadedCnt, so 2 pending and 5 listed show 7. Outside
        /// staging, with none pending or on any error, the label is cleared but left visible.
        /// </summary>
        public void GetWIPFilesCount(string fileType)
        {
            try
            {
                if (Authentication.CurrentSettings.IsStagingUpload)
                {
                    int wipFilecount = 0;
                    ServiceOpen("DocumentService");
                    wipFilecount = proxyDocument.GetIDMWIPDocCount(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, hdnServiceOrderNo.Value.ToString(), hdnServiceOrderSegmentNo.Value.ToString(), fileType, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("DocumentService");
                    if (wipFilecount > 0)
                    {
                        WIPCnt = wipFilecount;
                        lblWIPCnt.Text = I18NResources.GetContMappByKey("_lblWIPCntMsg_").Replace("{cnt}", wipFilecount.ToString());
                        // The {tab} placeholder is filled from a key built from the tab name, such
                        // as "_tabimages_".
                        if (lblWIPCnt.Text.Contains("{tab}"))
                        {
                            lblWIPCnt.Text = lblWIPCnt.Text.Replace("{tab}", I18NResources.GetContMappByKey("_tab" + fileType + "_"));
                        }
                        lblWIPCnt.Visible = true;
                        SetHeaderCount(fileType, WIPCnt + UploadedCnt);
                    }
                    else
                    {
                        lblWIPCnt.Text = string.Empty;
                        lblWIPCnt.Visible = true;
                    }
                }
                else
                {
                    lblWIPCnt.Text = string.Empty;
                    lblWIPCnt.Visible = true;
                }
            }
            catch (Exception ex)
            {
                lblWIPCnt.Text = string.Empty;
                lblWIPCnt.Visible = true;
            }
        }
        /// <summary>
        /// Sets each tab link's visibility from the View right, and the upload button from the New
        /// right for the current tab, using the first access entry whose menu code matches
        /// case-insensitively. The button is then hidden in mobile view or when the order status is
        /// "open". A tab with no matching entry leaves its controls as the markup set them.
        /// </summary>
        private void CheckAccess(string fileType, string orderStatus)
        {
            var dataImages = Authentication.AccessRights.Cast<AccessRights>().Where(item => item.MenuCode.ToLower() == "captureimages");
            var dataVideos = Authentication.AccessRights.Cast<AccessRights>().Where(item => item.MenuCode.ToLower() == "capturevideos");
            var dataDocuments = Authentication.AccessRights.Cast<AccessRights>().Where(item => item.MenuCode.ToLower() == "uploaddocuments");
            if (dataImages != null && dataImages.Count() > 0)
            {
                lnkimagestab.Visible = dataImages.ElementAt(0).View;
                if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
                {
                    btnUploadFiles.Visible = dataImages.ElementAt(0).New;
                }
            }
            if (dataVideos != null && dataVideos.Count() > 0)
            {
                lnkvideostab.Visible = dataVideos.ElementAt(0).View;
                if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
                {
                    btnUploadFiles.Visible = dataVideos.ElementAt(0).New;
                }
            }
            if (dataDocuments != null && dataDocuments.Count() > 0)
            {
                lnkotherstab.Visible = dataDocuments.ElementAt(0).View;
                if (fileType.Equals(DescriptionAttr(DocumentsTab.Others)))
                {
                    btnUploadFiles.Visible = dataDocuments.ElementAt(0).New;
                }
            }
            if (Authentication.CurrentUser.MobileView || Convert.ToString(orderStatus).Trim().ToLower() == "open")
            {
                btnUploadFiles.Visible = false;
            }
        }
        /// <summary>
        /// Picks the empty-state icon for the tab and renders the shared hidden no-data template to
        /// HTML. It places that HTML, made visible, into the tab's no-data container and hides the
        /// tab's list block.
        /// </summary>
        private void SetNoDataBlock(string fileType)
        {
            StringBuilder noDataBlock = new StringBuilder(); HtmlTextWriter noDatawriter = new HtmlTextWriter(new StringWriter(noDataBlock));
            imgNoData.ImageUrl = fileType.Equals(DescriptionAttr(DocumentsTab.Images)) ? "~/Images/nodocumentimage.png" : (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)) ? "~/Images/novideoicon.png" : "~/Images/nodoucmenticon.png");
            // The template control itself stays hidden; only its rendered copy is shown.
            NoDataPresentView.RenderControl(noDatawriter); NoDataPresentView.Style.Value = "display:none";
            if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
            {
                divImgBlock.Visible = false;
                divImgNoDataBlock.Visible = true;
                divImgNoDataBlock.InnerHtml = noDataBlock.ToString().Replace("display:none", "");
            }
            else if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
            {
                divVidBlock.Visible = false;
                divVidNoDataBlock.Visible = true;
                divVidNoDataBlock.InnerHtml = noDataBlock.ToString().Replace("display:none", "");
            }
            else
            {
                divDocBlock.Visible = false;
                divDocNoDataBlock.Visible = true;
                divDocNoDataBlock.InnerHtml = noDataBlock.ToString().Replace("display:none", "");
            }
        }
        /// <summary>
        /// Reverses SetNoDataBlock for the tab: the list block is shown and the no-data container
        /// is cleared and hidden.
        /// </summary>
        private void HideNoDataBlock(string fileType)
        {
            NoDataPresentView.Style.Value = "display:none";
            if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
            {
                divImgBlock.Visible = true;
                divImgNoDataBlock.Visible = false;
                divImgNoDataBlock.InnerHtml = string.Empty;
            }
            else if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
            {
                divVidBlock.Visible = true;
                divVidNoDataBlock.Visible = false;
                divVidNoDataBlock.InnerHtml = string.Empty;
            }
            else
            {
                divDocBlock.Visible = true;
                divDocNoDataBlock.Visible = false;
                divDocNoDataBlock.InnerHtml = string.Empty;
            }
        }
        /// <summary>
        /// Renders the validation template into the tab's message container and stores the tab's
        /// allowed extensions, maximum file count and maximum size in hidden fields.
        /// ApplyCultureSpecificNames later reads those fields to fill its placeholders.
        /// </summary>
        private void ShowValidationBlock(string fileType)
        {
            StringBuilder validationBlock = new StringBuilder(); HtmlTextWriter valiwriter = new HtmlTextWriter(new StringWriter(validationBlock));
            ValidationView.RenderControl(valiwriter);
            if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
            {
                divImgValMsgBlock.Visible = true;
                divImgValMsgBlock.InnerHtml = validationBlock.ToString();
                ((HtmlControl)divImgNoDataBlock.FindControl("ValidationView")).Style.Value = "display:block";

                hdnFileExt.Value = Authentication.CurrentSettings.ImagesExt;
                hdnMaxUploadCount.Value = Authentication.CurrentSettings.MaxImageSelectionWeb;
                hdnMaxFileSize.Value = Authentication.CurrentSettings.MaxSizeOfImageWeb;
            }
            else if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
            {
                divVidValMsgBlock.Visible = true;
                divVidValMsgBlock.InnerHtml = validationBlock.ToString();
                ((HtmlControl)divVidNoDataBlock.FindControl("ValidationView")).Style.Value = "display:block";

                hdnFileExt.Value = Authentication.CurrentSettings.VideosExt;
                hdnMaxUploadCount.Value = Authentication.CurrentSettings.MaxVideoSelectionWeb;
                hdnMaxFileSize.Value = Authentication.CurrentSettings.MaxSizeOfVideoWeb;
            }
            else
            {
                divDocValMsgBlock.Visible = true;
                divDocValMsgBlock.InnerHtml = validationBlock.ToString();
                ((HtmlControl)divDocNoDataBlock.FindControl("ValidationView")).Style.Value = "display:block";

                hdnFileExt.Value = Authentication.CurrentSettings.OthersExt;
                hdnMaxUploadCount.Value = Authentication.CurrentSettings.MaxDocumentSelectionWeb;
                hdnMaxFileSize.Value = Authentication.CurrentSettings.MaxSizeOfDocumentWeb;
            }

            // Any existing accept attribute is removed before the new one is added. The new list
            // drops spaces and prefixes each extension with a dot, so "jpg, png" becomes
            // ".jpg,.png".
            fu_images.Attributes.Remove("accept");
            fu_images.Attributes.Add("accept", "." + hdnFileExt.Value.Replace(" ", "").Replace(",", ",."));
        }
        /// <summary>
        /// Clears every tab's content through ResetControls, then runs the first-load sequence for
        /// the chosen tab so that only that tab is filled. Finally it registers a client call to
        /// tabsScript().
        /// </summary>
        private void SwitchTabs(DocumentsTab tab)
        {
            // Storing the tab in the hidden field makes later postbacks, including uploads, act on
            // it.
            hdnCallFor.Value = DescriptionAttr(tab);
            ResetControls();
            CheckAccess(hdnCallFor.Value, Convert.ToString(hdnStatus.Value));
            ShowValidationBlock(hdnCallFor.Value);
            ApplyCultureSpecificNames(hdnCallFor.Value);
            GetFiles(hdnCallFor.Value);
            GetWIPFilesCount(hdnCallFor.Value);
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>tabsScript();</script>", false);
        }
        /// <summary>
        /// Writes the count into the given tab's header label and shows it. Any type other than
        /// images or videos goes to the others label.
        /// </summary>
        private void SetHeaderCount(string fileType, int fileCount)
        {
            if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
            {
                imagesCnt.Text = fileCount.ToString();
                imagesCnt.Visible = true;
            }
            else if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
            {
                videosCnt.Text = fileCount.ToString();
                videosCnt.Visible = true;
            }
            else
            {
                othersCnt.Text = fileCount.ToString();
                othersCnt.Visible = true;
            }
        }
        /// <summary>
        /// Each tab link rebuilds the page for its own tab through SwitchTabs.
        /// </summary>
        protected void lnkimagestab_Click(object sender, EventArgs e)
        {
            SwitchTabs(DocumentsTab.Images);
        }
        protected void lnkvideostab_Click(object sender, EventArgs e)
        {
            SwitchTabs(DocumentsTab.Videos);
        }
        protected void lnkotherstab_Click(object sender, EventArgs e)
        {
            SwitchTabs(DocumentsTab.Others);
        }
        /// <summary>
        /// Fills the static labels from the localized resource table, then the tab-specific
        /// validation and no-data messages. The validation message's placeholders are replaced from
        /// the hidden fields, so "{size}" becomes "5" when the size setting is 5.
        /// </summary>
        private void ApplyCultureSpecificNames(string fileType)
        {
            lblHeader.Text = I18NResources.GetContMappByKey("_DocumentManagement_");
            imagesHdr.Text = I18NResources.GetContMappByKey("_Images_");
            videosHdr.Text = I18NResources.GetContMappByKey("_Videos_");
            othersHdr.Text = I18NResources.GetContMappByKey("_Documents_");
            btnRetryUpload.Text = I18NResources.GetContMappByKey("_lblRetryUpload_");
            btnUploadFiles.Text = I18NResources.GetContMappByKey("_lblUploadFiles_");
            lblNoDataGenericMsg.Text = I18NResources.GetContMappByKey("_lblNoDataGenericMsg_");
            lblFileProp.Text = I18NResources.GetContMappByKey("_lblFileProp_");
            lblInfo.Text = I18NResources.GetContMappByKey("_lblInformation_");
            lblCreated.Text = I18NResources.GetContMappByKey("_lblCreated_");
            if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
            {
                lblValidationMsg.Text = I18NResources.GetContMappByKey("_lblImgValidationMsg_");
                lblNoDataMsg.Text = I18NResources.GetContMappByKey("_lblImgNoDataMsg_");
            }
            else if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
            {
                lblValidationMsg.Text = I18NResources.GetContMappByKey("_lblVidValidationMsg_");
                lblNoDataMsg.Text = I18NResources.GetContMappByKey("_lblVidNoDataMsg_");
            }
            else
            {
                lblValidationMsg.Text = I18NResources.GetContMappByKey("_lblDocValidationMsg_");
                lblNoDataMsg.Text = I18NResources.GetContMappByKey("_lblDocNoDataMsg_");
            }
            lblValidationMsg.Text = lblValidationMsg.Text.Replace("{size}", hdnMaxFileSize.Value).Replace("{ext}", hdnFileExt.Value).Replace("{cnt}", hdnMaxUploadCount.Value);
        }
        //Important Method - To Open Service.
        private void ServiceOpen(string servicesname)
        {
            // Creates a new client for each service named in the argument, matched by substring,
            // and opens it unless it is already open. Exceptions from creating or opening pass to
            // the caller, whose catch decides what the page shows.
            try
            {
                if (servicesname.Contains("DocumentService"))
                    proxyDocument = new DocumentServiceClient();

                if (servicesname.Contains("DocumentService") && proxyDocument.State == CommunicationState.Faulted)
                    ServiceClose("DocumentService");

                if (servicesname.Contains("DocumentService") && proxyDocument.State != System.ServiceModel.CommunicationState.Opened)
                    proxyDocument.Open();

                if (servicesname.Contains("AuthenticationService"))
                    proxyAuthentication = new AuthenticationClient();

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == CommunicationState.Faulted)
                    ServiceClose("AuthenticationService");

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != System.ServiceModel.CommunicationState.Opened)
                    proxyAuthentication.Open();
            }
            catch
            {
                throw;
            }
        }
        //Important Method - To Close Service.
        private void ServiceClose(string servicesname)
        {
            // Closes each named client that exists and is not already closed; a failure from Close
            // passes to the caller.
            try
            {
                if (servicesname.Contains("DocumentService") && proxyDocument != null && proxyDocument.State != CommunicationState.Closed)
                    proxyDocument.Close();

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null && proxyAuthentication.State != CommunicationState.Closed)
                    proxyAuthentication.Close();
            }
            catch
            {
                throw;
            }
        }
        private void ServiceAbort(string servicesname)
        {
            // Abort tears down the document client at once without a graceful close, for use after
            // a failure.
            try
            {
                if (servicesname.Contains("DocumentService") && proxyDocument != null)
                    proxyDocument.Abort();
            }
            catch
            {
                throw;
            }
        }
        private string DescriptionAttr(DocumentsTab source)
        {
            // Reads the member's Description attribute by reflection, so DocumentsTab.Images gives
            // "images"; a member without the attribute falls back to its name. The reflection runs
            // again on every call.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])source.GetType().GetField(source.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : source.ToString();
        }

        /// <summary>
        /// Resize the image to fit in standard size with Height / Width - Minimum Edge
        /// </summary>
        public byte[] CreateCompressImage(HttpPostedFile postedFile)
        {
            byte[] file;
            try
            {
                // The scaling factor is a percentage and the minimum edge is in pixels. Resizing
                // happens only when both are positive; otherwise the uploaded bytes are returned
                // unchanged.
                int compressionRatio = 0, compressMinEdge = 0, ConvertedHeight = 0, ConvertedWidth = 0;
                compressionRatio = Convert.ToInt32(Authentication.CurrentSettings.ImgScalingFactor);
                compressMinEdge = Convert.ToInt32(Authentication.CurrentSettings.MinResolutionEdge);
                if (compressionRatio > 0 && compressMinEdge > 0)
                {
                    #region Compression
                    // On this branch, the output is re-encoded as JPEG at quality 100, whatever
                    // the input format.
                    JpegFormat compressFormat = new JpegFormat
                    {
                        Quality = 100
                    };
                    ISupportedImageFormat format = compressFormat;
                    using (var inputStreamBinReader = new BinaryReader(postedFile.InputStream))
                    {
                        using (MemoryStream memoryStream = new MemoryStream(inputStreamBinReader.ReadBytes(postedFile.ContentLength)))
                        {
                            Bitmap orginalImage = new Bitmap(1, 1);
                            orginalImage = new Bitmap(memoryStream);
                            double originalWidthDouble = (double)orginalImage.Width;
                            double originalHeightDouble = (double)orginalImage.Height;
                            double compressionRatioDouble = Convert.ToDouble(compressionRatio) / 100.0;
                            // For a portrait image whose width exceeds the minimum edge, the width
                            // is scaled by the factor but not below that edge, and the height
                            // keeps the aspect ratio. For example, 3000x4000 at 50% with a 1080
                            // edge gives width max(1080, 1500) = 1500 and height 4000/3000*1500 =
                            // 2000.
                            if (originalWidthDouble < originalHeightDouble && originalWidthDouble > compressMinEdge)
                            {
                                ConvertedWidth = Math.Max(compressMinEdge, (Convert.ToInt32(compressionRatioDouble * originalWidthDouble)));
                                ConvertedHeight = Convert.ToInt32((originalHeightDouble / originalWidthDouble) * ConvertedWidth);
                            }
                            else if (originalWidthDouble > originalHeightDouble && originalHeightDouble > compressMinEdge)
                            {
                                // Landscape mirrors the portrait case on the height: 4000x3000 at
                                // 30% with a 1080 edge gives height max(1080, 900) = 1080 and
                                // width 4000/3000*1080 = 1440.
                                ConvertedHeight = Math.Max(compressMinEdge, (Convert.ToInt32(compressionRatioDouble * originalHeightDouble)));
                                ConvertedWidth = Convert.ToInt32((originalWidthDouble / originalHeightDouble) * ConvertedHeight);
                            }
                            else
                            {
                                // Square images, and those whose short edge is already at or below
                                // the minimum, keep their size.
                                ConvertedWidth = Convert.ToInt32(orginalImage.Width);
                                ConvertedHeight = Convert.ToInt32(orginalImage.Height);
                            }
                            using (MemoryStream outStream = new MemoryStream())
                            {
                                using (ImageFactory imageFactory = new ImageFactory(false))
                                {
                                    // AutoRotate applies the image's orientation metadata before
                                    // the resize to the computed size.
                                    imageFactory
                                    .Load(memoryStream.ToArray())
                                    .AutoRotate()
                                    .Resize(new ResizeLayer(new Size(ConvertedWidth, ConvertedHeight), ResizeMode.Min))
                                    .Format(format)
                                    .Save(outStream);
                                }
                                file = outStream.ToArray();
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    using (var inputStreamBinReader = new BinaryReader(postedFile.InputStream))
                    {
                        file = inputStreamBinReader.ReadBytes(postedFile.ContentLength);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return file;
        }
        /// <summary>
        /// Convert the video to an h264 mp4 with 720p frame size
        /// </summary>
        public byte[] CreateCompressVideo(HttpPostedFile postedFile, string fileName)
        {
            byte[] file;
            try
            {
                // Writes the upload to a file under the application's Videos\Original folder and
                // has FFmpeg convert it to an H.264 MP4 at 720p frame size under Videos\Converted,
                // with the same name. It reads the result back and deletes both files. Both paths
                // go through CombineWithinFolder, so a name that resolves outside those folders
                // throws before anything is written.
                string root = System.AppDomain.CurrentDomain.BaseDirectory;
                string OriginalRootPath = CombineWithinFolder(root + "Videos\\Original\\", fileName);
                string CompressVideoRootPath = CombineWithinFolder(root + "Videos\\Converted\\", fileName);
                using (var inputStreamBinReader = new BinaryReader(postedFile.InputStream))
                {
                    byte[] fileBytes = inputStreamBinReader.ReadBytes(postedFile.ContentLength);
                    FileStream fs = File.Create(OriginalRootPath);
                    fs.Write(fileBytes, 0, fileBytes.Length);
                    fs.Close();
                    FFMpegConverter ffMpeg = new FFMpegConverter();
                    // The input format is given as mp4 regardless of the uploaded extension.
                    ffMpeg.ConvertMedia(OriginalRootPath, "mp4", CompressVideoRootPath, "mp4", new ConvertSettings { VideoCodec = "h264", VideoFrameSize = "hd720" });
                    file = File.ReadAllBytes(CompressVideoRootPath);
                    File.Delete(OriginalRootPath);
                    File.Delete(CompressVideoRootPath);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return file;
        }
        private static string CombineWithinFolder(string baseFolder, string name)
        {
            // Resolves the name against the folder and rejects any result that is not strictly
            // inside it, including names with ".." segments that climb out and an empty name that
            // resolves to the folder itself. The comparison ignores case. The trailing separator
            // on basePath keeps a sibling such as Original2 from passing the prefix test for
            // Original.
            string basePath = Path.GetFullPath(baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(basePath, name));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || fullPath.Length == basePath.Length)
            {
                throw new ArgumentException("Invalid file name.", nameof(name));
            }
            return fullPath;
        }
        private byte[][] ByteArrayToChunks(byte[] byteData, long BufferSize)
        {
            // Splits the array into consecutive pieces of BufferSize bytes by grouping each byte
            // on floor(index / BufferSize), so the last piece holds the remainder. For example, 5
            // bytes with size 2 give [0,1], [2,3], [4].
            return byteData
                .Select((value, index) => new { PairNum = Math.Floor((double)index / (double)BufferSize), value })
                .GroupBy(pair => pair.PairNum)
                .Select(grp => grp.Select(g => g.value).ToArray())
                .ToArray();
        }
        private bool ValidateRequest()
        {
            // Reloads the tab's limits from settings into the hidden fields, then checks, in
            // order, that at least one file was posted, that the count is within the maximum, and
            // that each file's size and extension are allowed. It stops at the first failing file.
            // A conversion error from the settings becomes a generic validation failure. On
            // failure, it shows the localized message with its placeholders filled.
            string msg = string.Empty;
            bool status = true;
            try
            {
                bool isImages = hdnCallFor.Value.Equals(DescriptionAttr(DocumentsTab.Images)), isVideos = hdnCallFor.Value.Equals(DescriptionAttr(DocumentsTab.Videos));
                // The limits are taken from settings rather than from the values posted back in
                // the hidden fields.
                hdnFileExt.Value = isImages ? Authentication.CurrentSettings.ImagesExt : (isVideos ? Authentication.CurrentSettings.VideosExt : Authentication.CurrentSettings.OthersExt);
                hdnMaxUploadCount.Value = isImages ? Authentication.CurrentSettings.MaxImageSelectionWeb : (isVideos ? Authentication.CurrentSettings.MaxVideoSelectionWeb : Authentication.CurrentSettings.MaxDocumentSelectionWeb);
                hdnMaxFileSize.Value = isImages ? Authentication.CurrentSettings.MaxSizeOfImageWeb : (isVideos ? Authentication.CurrentSettings.MaxSizeOfVideoWeb : Authentication.CurrentSettings.MaxSizeOfDocumentWeb);
                if (fu_images.PostedFiles.Count == 0)
                {
                    msg = "_errNoFileSelected_";
                    status = false;
                }
                else if (fu_images.PostedFiles.Count > Convert.ToInt32(hdnMaxUploadCount.Value))
                {
                    msg = "_errMaxUpoadCountExceeded_";
                    status = false;
                }
                else
                {
                    // Extensions are compared with Path.GetExtension using exact, case-sensitive
                    // matching. For example, "jpg,png" gives [".jpg", ".png"], and a file named
                    // "A.JPG" is rejected.
                    var validExts = ("." + hdnFileExt.Value.Replace(" ", "").Replace(",", ",.")).Split(',').ToList();
                    foreach (HttpPostedFile file in fu_images.PostedFiles)
                    {
                        // The limit is in megabytes: a setting of 5 allows up to 5,242,880 bytes.
                        if (file.ContentLength > Convert.ToInt32(hdnMaxFileSize.Value) * 1048576)//1MB
                        {
                            msg = "_errFileSizeExceeded_";
                            status = false;
                            break;
                        }
                        if (!validExts.Contains(Path.GetExtension(file.FileName)))
                        {
                            msg = "_errFileExtNotSupported_";
                            status = false;
                            break;
                        }
                    }
                }
            }
            catch
            {
                msg = "_UploadValidationFailed_";
                status = false;
            }
            if (!status)
            {
                ShowErrorBlock(I18NResources.GetContMappByKey(msg).Replace("{size}", hdnMaxFileSize.Value).Replace("{cnt}", hdnMaxUploadCount.Value).Replace("{ext}", hdnFileExt.Value));
            }
            return status;
        }
        private void ShowSuccessBlock(string msg)
        {
            // Registers a client script that calls jAlert with the message and the localized
            // success title.
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("SuccessHdr"), "<script>jAlert('" + msg + "','" + I18NResources.GetContMappByKey("_Hdr_Succ_") + "');</script>", false);
        }
        private void ShowErrorBlock(string msg)
        {
            // Registers a client script that calls jAlert with the message and the localized error
            // title.
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("ErrorHdr"), "<script>jAlert('" + msg + "','" + I18NResources.GetContMappByKey("ErrorHdr") + "');</script>", false);
        }
        private void ShowExceptionBlock(string msg, string fileType)
        {
            // The exception text chooses the message: exactly "idmdown", or any text containing
            // "index", ignoring case, gives "IDMDwon_Msg", and anything else gives
            // "SOMETHINGWRONG". The no-data template is then rendered with an error icon into the
            // tab's no-data container, as SetNoDataBlock does.
            string error = (msg.ToLower() == "idmdown" || msg.ToLower().Contains("index")) ? "IDMDwon_Msg" : "SOMETHINGWRONG";
            lblNoDataMsg.Text = I18NResources.GetContMappByKey(error);
            lblNoDataGenericMsg.Text = string.Empty;
            StringBuilder expBlock = new StringBuilder(); HtmlTextWriter expBlwriter = new HtmlTextWriter(new StringWriter(expBlock));
            imgNoData.ImageUrl = "~/Images/somthing-wrong.png";
            NoDataPresentView.RenderControl(expBlwriter); NoDataPresentView.Style.Value = "display:none";
            if (fileType.Equals(DescriptionAttr(DocumentsTab.Images)))
            {
                divImgBlock.Visible = false;
                divImgNoDataBlock.Visible = true;
                divImgNoDataBlock.InnerHtml = expBlock.ToString().Replace("display:none", "");
            }
            else if (fileType.Equals(DescriptionAttr(DocumentsTab.Videos)))
            {
                divVidBlock.Visible = false;
                divVidNoDataBlock.Visible = true;
                divVidNoDataBlock.InnerHtml = expBlock.ToString().Replace("display:none", "");
            }
            else
            {
                divDocBlock.Visible = false;
                divDocNoDataBlock.Visible = true;
                divDocNoDataBlock.InnerHtml = expBlock.ToString().Replace("display:none", "");
            }
        }
        protected void imgClose_Click(object sender, EventArgs e)
        {
            // Asks the client to close the window through imgcloseWindow().
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>imgcloseWindow();</script>", false);
        }
        private void ResetControls()
        {
            // Clears the counts and the list, property, no-data and validation containers of all
            // three tabs, and restores their default visibility, so that SwitchTabs fills only the
            // selected tab.
            WIPCnt = 0;
            UploadedCnt = 0;
            imgListBlock.InnerHtml = string.Empty;
            vidListBlock.InnerHtml = string.Empty;
            docListBlock.InnerHtml = string.Empty;
            imgPropBlock.InnerHtml = string.Empty;
            vidPropBlock.InnerHtml = string.Empty;
            DocPropBlock.InnerHtml = string.Empty;
            divImgBlock.Visible = true;
            divVidBlock.Visible = true;
            divDocBlock.Visible = true;
            divImgNoDataBlock.InnerHtml = string.Empty;
            divVidNoDataBlock.InnerHtml = string.Empty;
            divDocNoDataBlock.InnerHtml = string.Empty;
            divImgNoDataBlock.Visible = false;
            divVidNoDataBlock.Visible = false;
            divDocNoDataBlock.Visible = false;
            divImgValMsgBlock.InnerHtml = string.Empty;
            divVidValMsgBlock.InnerHtml = string.Empty;
            divDocValMsgBlock.InnerHtml = string.Empty;
            divImgValMsgBlock.Visible = false;
            divVidValMsgBlock.Visible = false;
            divDocValMsgBlock.Visible = false;
            ValidationView.Style.Value = "display:none";
        }
    }
}

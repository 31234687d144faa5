/*
 * Exposes file and document operations over WCF. It streams images and files back over HTTP with a
 * content type chosen from the extension, saves uploaded files and chunks against service orders,
 * lists attached files, and records upload acknowledgements. Most operations follow one pattern:
 * decide whether tracing is on for the employee, write a start entry with key parameters, validate
 * the access token, call a new DocumentControl, then write an end entry. On an exception they log
 * the parameters with the error and rethrow the original exception. GetImages, GetFiles and
 * GetAttachedFile do no token check or logging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using pribeVik.Common.Core;
using pribeVik.ServiceTechManager.ServiceContract;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Common;
using System.Linq;
using pribeVik.Logging;

namespace pribeVik.ServiceTechManager.Services
{
    /// <summary>
    /// With PerCall every request gets a fresh instance, so the DocControl field starts out null on
    /// each call.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DocumentService : IDocumentService
    {
        /// <summary>
        /// Created lazily only by GetImages and GetFiles and lives for one request; the other
        /// methods create their own local DocumentControl instead.
        /// </summary>
        private DocumentControl DocControl;
        /// <summary>
        /// Static prefix for funcName, giving log names such as DocumentService.SaveAllFiles.
        /// </summary>
        private static string className = nameof(DocumentService);

        /// <summary>
        /// Returns the stream DocumentControl.ImageToStream gives for imgfile and always labels the
        /// response image/png, whatever the file's real format.
        /// </summary>
        public Stream GetImages(string imgfile)
        {
            Stream para = null;
            try
            {
                if (DocControl == null)
                {
                    DocControl = new DocumentControl();
                }
                para = DocControl.ImageToStream(imgfile);

                // Set only after the stream is obtained, so a failure in ImageToStream leaves the
                // response header untouched.
                WebOperationContext.Current.OutgoingResponse.ContentType = "image/png";
            }
            catch (Exception)
            {
                throw;
            }
            return para;
        }

        /// <summary>
        /// Sorts filesUrl by extension into one of four configured categories, fetches the stream
        /// through DocumentControl.FilesToStream, and sets a matching HTTP content type where a
        /// mapping exists.
        /// </summary>
        public Stream GetFiles(string filesUrl)
        {
            Stream para = null;
            string ext = string.Empty;
            string filetype = string.Empty;
            // Path.GetExtension keeps the dot, so report.PDF gives .PDF, which becomes pdf after
            // the dot is removed and the text is lowercased. A path without an extension yields an
            // empty ext.
            ext = Path.GetExtension(filesUrl);
            ext = ext.Replace(".", "").ToLower();
            // Each setting is a comma-separated extension list. The lists are split, trimmed and
            // lowercased so an entry such as " JPG" compares equal to the normalised ext.
            string imgext = ApplicationParameters.Instance.AppConfigs.ImagesExt.ToString();
            string vedioext = ApplicationParameters.Instance.AppConfigs.VideosExt.ToString();
            string othersext = ApplicationParameters.Instance.AppConfigs.OthersExt.ToString();
            string sigext = ApplicationParameters.Instance.AppConfigs.SignoffExt.ToString();
            string[] imgvalidext = imgext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
            string[] videovalidext = vedioext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
            string[] othersvalidext = othersext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
            string[] sigvalidext = sigext.Split(',').Select(s => s.ToLower().Trim()).ToArray();

            // A category matches when ext contains any entry as a substring, not only on exact
            // equality. The four checks run in order and each match overwrites filetype. If an
            // extension appears in several lists, the last match wins, with signoff taking
            // precedence. No match leaves filetype empty.
            if (imgvalidext.Any(x => ext.Contains(x))) { filetype = "images"; }
            if (videovalidext.Any(x => ext.Contains(x))) { filetype = "videos"; }
            if (othersvalidext.Any(x => ext.Contains(x))) { filetype = "others"; }
            if (sigvalidext.Any(x => ext.Contains(x))) { filetype = "signoff"; }

            try
            {
                if (DocControl == null)
                {
                    DocControl = new DocumentControl();
                }
               
                // The stream is fetched before any content type is set, so a FilesToStream failure
                // leaves the header unset.
                para = DocControl.FilesToStream(filesUrl);
                // Images use the extension directly, so png gives image/png. Videos and others map
                // only the extensions listed below. Any other extension in those categories, the
                // signoff category and the no-match case all leave the content type unset.
                if (filetype.ToLower() == "images")
                {
                    WebOperationContext.Current.OutgoingResponse.ContentType = "image/" + ext;
                }
                else if (filetype.ToLower() == "videos")
                {
                    if (ext == "mov")
                    {
                        WebOperationContext.Current.OutgoingResponse.ContentType = "video/quicktime";
                    }
                    if (ext == "mp4")
                    {
                        WebOperationContext.Current.OutgoingResponse.ContentType = "video/mp4";
                    }
                    if (ext == "3gp")
                    {
                        WebOperationContext.Current.OutgoingResponse.ContentType = "video/3gpp";
                    }
                }
                else if (filetype.ToLower() == "others")
                {
                    if (ext == "pdf")
                    {
                        WebOperationContext.Current.OutgoingResponse.ContentType = "application/pdf";
                    }
                    // Both xlsx and xls get the same application/vnd.ms-excel type.
                    if (ext == "xlsx" || ext == "xls")
                    {
                        WebOperationContext.Current.OutgoingResponse.ContentType = "application/vnd.ms-excel";
                    }
                    if (ext == "doc")
                    {
                        WebOperationContext.Current.OutgoingResponse.ContentType = "application/ms-word";
                    }
                    if (ext == "docx")
                    {
                        WebOperationContext.Current.OutgoingResponse.ContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return para;
        }

        public void AttachFileToServiceOrder(string accesstoken, string serviceOrder, string serviceOrdersegment, string fileName, byte[] filecontent, string employeeNo)
        {
            string funcName = className + "." + nameof(AttachFileToServiceOrder);
            string SOMessages = string.Empty;
            try
            {
                // Tracing needs both the global LoggingConstants.EnableLog switch and a
                // per-employee check. When it is off, no start or end entries are written, but
                // exceptions are still logged in the catch below.
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceEnabled) { SOMessages = "Parameters -serviceOrder" + serviceOrder + System.Environment.NewLine + "serviceOrdersegment" + serviceOrdersegment + System.Environment.NewLine + "fileName" + fileName + System.Environment.NewLine; ; LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                // Validation runs after the start entry, so a traced call with a bad token still
                // gets a start entry. The UnauthorizedAccessException thrown below is caught,
                // logged as an exception and rethrown.
                bool isValidated = Security.ValidateAccessToken(employeeNo, accesstoken);
                if (!isValidated)
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                DocumentControl doc = new DocumentControl();
                doc.AttachFileToServiceOrder(serviceOrder, serviceOrdersegment, fileName, filecontent, employeeNo);
                if (isTraceEnabled) { LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
            }
            catch (Exception ex)
            {
                // SOMessages is still empty when tracing was off or failed before the text was
                // built, so the parameter text is rebuilt here for the exception entry.
                if (SOMessages == string.Empty) { SOMessages = "Parameters -serviceOrder" + serviceOrder + System.Environment.NewLine + "serviceOrdersegment" + serviceOrdersegment + System.Environment.NewLine + "fileName" + fileName + System.Environment.NewLine;  }

                LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Same flow as AttachFileToServiceOrder, but the employee, order, segment and file name
        /// all come from objUserData, which is handed whole to the DocumentControl overload.
        /// </summary>
        public void SaveOnlineFiles(string accesstoken, FilesUserData objUserData)
        {
            string funcName = className + "." + nameof(SaveOnlineFiles);
            string SOMessages = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objUserData.EmployeeNo);
                if (isTraceEnabled) { SOMessages = "Parameters -serviceOrder" + objUserData.ServiceOrderNumber + System.Environment.NewLine + "serviceOrdersegment" + objUserData.ServiceOrderSegment + System.Environment.NewLine + "fileName" + objUserData.FileName + System.Environment.NewLine; ; LogUtility.AddLogDetails(objUserData.EmployeeNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                bool isValidated = Security.ValidateAccessToken(objUserData.EmployeeNo, accesstoken);
                if (!isValidated)
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                DocumentControl doc = new DocumentControl();
                doc.AttachFileToServiceOrder(objUserData);
                if (isTraceEnabled) { LogUtility.AddLogDetails(objUserData.EmployeeNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
            }
            catch (Exception ex)
            {
                if (SOMessages == string.Empty) { SOMessages = "Parameters -serviceOrder" + objUserData.ServiceOrderNumber + System.Environment.NewLine + "serviceOrdersegment" + objUserData.ServiceOrderSegment + System.Environment.NewLine + "fileName" + objUserData.FileName + System.Environment.NewLine; }

                LogUtility.AddLogDetails(objUserData.EmployeeNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns the file's bytes, or null when filePath does not exist.
        /// </summary>
        public byte[] GetAttachedFile(string filePath)
        {
            byte[] _data = null;
            if (File.Exists(filePath))
            {
                _data = File.ReadAllBytes(filePath);
            }
            return _data;
        }

        /// <summary>
        /// Returns the list DocumentControl.GetAttachedFilesToServiceOrder gives for the order and
        /// segment. The log text carries no file name because this call has none.
        /// </summary>
        public List<ImageDetails> GetAttachedFilesToServiceOrder(string accesstoken, string serviceOrder, string serviceOrdersegment, string employeeNo)
        {
            string funcName = className + "." + nameof(GetAttachedFilesToServiceOrder);
            string SOMessages = string.Empty;
            List<ImageDetails> ImageList = new List<ImageDetails>();
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceEnabled) { SOMessages = "Parameters -serviceOrder" + serviceOrder + System.Environment.NewLine + "serviceOrdersegment" + serviceOrdersegment + System.Environment.NewLine ; LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                bool isValidated = Security.ValidateAccessToken(employeeNo, accesstoken);
                if (!isValidated)
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                DocumentControl doc = new DocumentControl();
                // Replaces the initial empty list with whatever DocumentControl returns.
                ImageList = doc.GetAttachedFilesToServiceOrder(serviceOrder, serviceOrdersegment, employeeNo);
                if (isTraceEnabled) { LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
            }
            catch (Exception ex)
            {
                if (SOMessages == string.Empty) { SOMessages = "Parameters -serviceOrder" + serviceOrder + System.Environment.NewLine + "serviceOrdersegment" + serviceOrdersegment + System.Environment.NewLine ;}

                LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                throw;
            }
           return ImageList;
        }

        /// <summary>
        /// Treats the array as one batch from one employee. ObjUserData[0] alone supplies the
        /// employee number for tracing and token validation, plus the order, segment and file name
        /// for the log text, so the array must hold at least one element. Returns the id produced
        /// by DocumentControl.SaveAllFiles.
        /// </summary>
        public int SaveAllFiles(string accesstoken, FilesUserData[] ObjUserData)
        {
            int ChunkDocId;
            string SOMessages = string.Empty;
            string funcName = className + "." + nameof(SaveAllFiles);
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjUserData[0].EmployeeNo);
                if (isTraceEnabled) { SOMessages = "Parameters -serviceOrder" + ObjUserData[0].ServiceOrderNumber + System.Environment.NewLine + "serviceOrdersegment" + ObjUserData[0].ServiceOrderSegment + System.Environment.NewLine + "fileName" + ObjUserData[0].FileName + System.Environment.NewLine; ; LogUtility.AddLogDetails(ObjUserData[0].EmployeeNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                bool isValidated = Security.ValidateAccessToken(ObjUserData[0].EmployeeNo, accesstoken);
                if (!isValidated)
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                DocumentControl doc = new DocumentControl();
                // ChunkDocId is assigned only here. The catch always rethrows, so the return below
                // is reached only after this assignment.
                ChunkDocId = doc.SaveAllFiles(ObjUserData);
                if (isTraceEnabled) { LogUtility.AddLogDetails(ObjUserData[0].EmployeeNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
            }
            catch (Exception ex)
            {
                if (SOMessages == string.Empty) { SOMessages = "Parameters -serviceOrder" + ObjUserData[0].ServiceOrderNumber + System.Environment.NewLine + "serviceOrdersegment" + ObjUserData[0].ServiceOrderSegment + System.Environment.NewLine + "fileName" + ObjUserData[0].FileName + System.Environment.NewLine;; }

                LogUtility.AddLogDetails(ObjUserData[0].EmployeeNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ChunkDocId;
        }

        /// <summary>
        /// Same batch rules as SaveAllFiles: the first element supplies identity and log text.
        /// Returns the ChunkResults from DocumentControl.SaveChunkFiles.
        /// </summary>
        public ChunkResults SaveChunkFiles(string accesstoken,FilesUserData[] ObjUserData)
        {
            ChunkResults result = new ChunkResults();
            string SOMessages = string.Empty;
            string funcName = className + "." + nameof(SaveChunkFiles);
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjUserData[0].EmployeeNo);
                if (isTraceEnabled) { SOMessages = "Parameters -serviceOrder" + ObjUserData[0].ServiceOrderNumber + System.Environment.NewLine + "serviceOrdersegment" + ObjUserData[0].ServiceOrderSegment + System.Environment.NewLine + "fileName" + ObjUserData[0].FileName + System.Environment.NewLine; ; LogUtility.AddLogDetails(ObjUserData[0].EmployeeNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                bool isValidated = Security.ValidateAccessToken(ObjUserData[0].EmployeeNo, accesstoken);
                if (!isValidated)
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Forces a full garbage collection before the chunk data is handed to
                // DocumentControl.
                GC.Collect();
                DocumentControl doc = new DocumentControl();
                result = doc.SaveChunkFiles(ObjUserData);
                if (isTraceEnabled) { LogUtility.AddLogDetails(ObjUserData[0].EmployeeNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
            }
            catch (Exception ex)
            {
                if (SOMessages == string.Empty) { SOMessages = "Parameters -serviceOrder" + ObjUserData[0].ServiceOrderNumber + System.Environment.NewLine + "serviceOrdersegment" + ObjUserData[0].ServiceOrderSegment + System.Environment.NewLine + "fileName" + ObjUserData[0].FileName + System.Environment.NewLine; ; }

                LogUtility.AddLogDetails(ObjUserData[0].EmployeeNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the file list from DocumentControl.GetFilesDetails. IsDataRequired and FileType
        /// are forwarded but not logged; the log text records order, segment, Company and UnitNo.
        /// </summary>
        public List<FilesUserData> GetAllFiles(string accesstoken, string Company, string ServiceOrderNumber, string ServiceOrderSegment, string UnitNo, bool IsDataRequired, string FileType,string employeeNo)
        {
            string SOMessages = string.Empty;
            string funcName = className + "." + nameof(GetAllFiles);
            List<FilesUserData> ObjMetadata = new List<FilesUserData>();
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceEnabled) { SOMessages = "Parameters -serviceOrder" + ServiceOrderNumber + System.Environment.NewLine + "serviceOrdersegment" + ServiceOrderSegment + System.Environment.NewLine + "Company" + Company + System.Environment.NewLine + "UnitNo" + UnitNo; LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                bool isValidated = Security.ValidateAccessToken(employeeNo, accesstoken);
                if (!isValidated)
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                DocumentControl doc = new DocumentControl();
                ObjMetadata = doc.GetFilesDetails(Company, ServiceOrderNumber, ServiceOrderSegment, UnitNo, IsDataRequired, FileType, employeeNo);
                if (isTraceEnabled) { LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
            }
            catch (Exception ex)
            {
                if (SOMessages == string.Empty) { SOMessages = "Parameters -serviceOrder" + ServiceOrderNumber + System.Environment.NewLine + "serviceOrdersegment" + ServiceOrderSegment + System.Environment.NewLine + "Company" + Company + System.Environment.NewLine + "UnitNo" + UnitNo; }

                LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ObjMetadata;
        }

        /// <summary>
        /// Takes no access token. Returns the string "true" once both DocumentControl calls finish
        /// and "false" when documentDetails is null. Any exception is logged and rethrown.
        /// </summary>
        public string GetAcknowledgement(DocumentDetails documentDetails)
        {
            string strReturn = "false";
            string SOMessages = string.Empty;
            string funcName = className + "." + nameof(GetAcknowledgement);
            try
            {
                // The null check comes first so a null documentDetails never reaches the property
                // reads in the trace branch.
                bool isTraceEnabled = documentDetails != null && LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(documentDetails.userId);
                if (isTraceEnabled) { SOMessages = "Parameters -fileName" + documentDetails.fileName + System.Environment.NewLine + "isUploaded" + documentDetails.isUploaded.ToString() + System.Environment.NewLine + "message" + documentDetails.message + System.Environment.NewLine + "status" + documentDetails.status; LogUtility.AddLogDetails(documentDetails.userId, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                if (documentDetails != null)
                {
                    DocumentControl doc = new DocumentControl();
                    string[] strArr;
                    // transactionNo must contain a hyphen. "A-B" splits into "A" and "B", which
                    // become the first two arguments of both calls below. Without a hyphen,
                    // strArr[1] throws IndexOutOfRangeException, which is logged and rethrown.
                    // Pieces after a second hyphen are ignored.
                    strArr = documentDetails.transactionNo.Split('-');
                    string fileName = documentDetails.fileName;
                    string userId = documentDetails.userId;
                    string pId = documentDetails.pId;
                    // The push is sent before the upload status is stored, so a failure in
                    // UpdateIDMUploadStatus happens after the push has already gone out.
                    doc.SendPushForIDMUpload(strArr[0], strArr[1], userId, fileName, pId, documentDetails.isUploaded);
                    // documentID is turned into a string with Convert.ToString before it is passed
                    // on.
                    doc.UpdateIDMUploadStatus(strArr[0], strArr[1], Convert.ToString(documentDetails.documentID), documentDetails.isUploaded, pId, documentDetails.userId);
                    if (isTraceEnabled) { LogUtility.AddLogDetails(documentDetails.userId, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
                    strReturn = "true";
                }
            }
            catch (Exception ex)
            {
                if (SOMessages == string.Empty) { SOMessages = "Parameters -fileName" + documentDetails.fileName + System.Environment.NewLine + "isUploaded" + documentDetails.isUploaded.ToString() + System.Environment.NewLine + "message" + documentDetails.message + System.Environment.NewLine + "status" + documentDetails.status; }

                LogUtility.AddLogDetails(documentDetails.userId, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                strReturn = strReturn + " Error:" + ex.Message;
                throw;
            }
            return strReturn;
        }

        /// <summary>
        /// Returns the list from DocumentControl.GetIDMUploadedFiles. PageIndex, PageSize and
        /// EmployeeTimeZone are passed as given; the page values are not logged.
        /// </summary>
        public List<FilesUserData> GetIDMUploadedFiles(string accesstoken, string EmpNo, string Company, string EmployeeTimeZone, int PageIndex, int PageSize)
        {
            string SOMessages = string.Empty;
            string funcName = className + "." + nameof(GetIDMUploadedFiles);
            List<FilesUserData> ObjFilesStatus = new List<FilesUserData>();
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo);
                if (isTraceEnabled) { SOMessages = "Parameters -EmpNo" + EmpNo + System.Environment.NewLine + "Company" + Company + System.Environment.NewLine + "EmployeeTimeZone" + EmployeeTimeZone + System.Environment.NewLine; LogUtility.AddLogDetails(EmpNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                bool isValidated = Security.ValidateAccessToken(EmpNo, accesstoken);
                if (!isValidated)
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                DocumentControl doc = new DocumentControl();
                ObjFilesStatus = doc.GetIDMUploadedFiles(EmpNo, Company, EmployeeTimeZone, PageIndex, PageSize);
                if (isTraceEnabled) { LogUtility.AddLogDetails(EmpNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
            }
            catch (Exception ex)
            {
                if (SOMessages == string.Empty) { SOMessages = "Parameters -EmpNo" + EmpNo + System.Environment.NewLine + "Company" + Company + System.Environment.NewLine + "EmployeeTimeZone" + EmployeeTimeZone + System.Environment.NewLine; }

                LogUtility.AddLogDetails(EmpNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ObjFilesStatus;
        }
        /// <summary>
        /// Forwards the report details and the ReportURL list to SendPushForEFormsReportData and
        /// returns the string "true" once it completes. It takes no access token and does no
        /// validation.
        /// </summary>
        public string GetEFromsReportData(string EmpNo, string Company, string ServiceOrder, string SegmentNo, string TransactionId, string TemplateName, string ActivityName, List<global::DataContracts.ServiceManager.DataContracts.DownloadUrl> ReportURL)
        {
            string strReturn = "false";
            string SOMessages = string.Empty;
            string funcName = className + "." + nameof(GetEFromsReportData);
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo);
                if (isTraceEnabled) { SOMessages = "Parameters -EmpNo" + EmpNo + System.Environment.NewLine + "Company" + Company + System.Environment.NewLine + "ServiceOrder" + ServiceOrder + System.Environment.NewLine + "SegmentNo" + SegmentNo + System.Environment.NewLine + "TransactionId" + TransactionId + System.Environment.NewLine + "TemplateName" + TemplateName + System.Environment.NewLine + "ActivityName" + ActivityName + System.Environment.NewLine; LogUtility.AddLogDetails(EmpNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                DocumentControl doc = new DocumentControl();
                // The ReportURL list goes to DocumentControl as received and is not included in
                // the log text.
                doc.SendPushForEFormsReportData(EmpNo, Company, ServiceOrder, SegmentNo, TransactionId, TemplateName, ActivityName, ReportURL);
                if (isTraceEnabled) { LogUtility.AddLogDetails(EmpNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
                strReturn = "true";
            }
            catch (Exception ex)
            {
                if (SOMessages == string.Empty) { SOMessages = "Parameters -EmpNo" + EmpNo + System.Environment.NewLine + "Company" + Company + System.Environment.NewLine + "ServiceOrder" + ServiceOrder + System.Environment.NewLine + "SegmentNo" + SegmentNo + System.Environment.NewLine + "TransactionId" + TransactionId + System.Environment.NewLine + "TemplateName" + TemplateName + System.Environment.NewLine + "ActivityName" + ActivityName + System.Environment.NewLine ; }

                LogUtility.AddLogDetails(EmpNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                strReturn = strReturn + " Error:" + ex.Message;
                throw;
            }
            return strReturn;
        }
        /// <summary>
        /// Returns the count from DocumentControl.GetIDMWIPDocCount. The log text uses
        /// Convert.ToString, which turns a null argument into an empty string.
        /// </summary>
        public int GetIDMWIPDocCount(string accesstoken, string Company, string ServiceOrderNo, string SegmentNo, string FileType, string employeeNo)
        {
            string SOMessages = string.Empty;
            string funcName = className + "." + nameof(GetIDMWIPDocCount);
            int WIPDocCount = 0;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceEnabled) { SOMessages = "Parameters - Company: " + Convert.ToString(Company) + ", ServiceOrderNo: " + Convert.ToString(ServiceOrderNo) + ", SegmentNo: " + Convert.ToString(SegmentNo) + ", FileType: " + Convert.ToString(FileType) + ", employeeNo: " + Convert.ToString(employeeNo); LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); }
                bool isValidated = Security.ValidateAccessToken(employeeNo, accesstoken);
                if (!isValidated)
                {
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                DocumentControl doc = new DocumentControl();

                WIPDocCount = doc.GetIDMWIPDocCount(Company,ServiceOrderNo,SegmentNo,FileType, employeeNo);
                if (isTraceEnabled) { LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_END, "", "", "", ""); }
            }
            catch (Exception ex)
            {
                // This catch always rebuilds the parameter text and writes a start entry followed
                // by an exception entry, whatever the tracing setting.
                SOMessages = "Parameters - Company: " + Convert.ToString(Company) + ", ServiceOrderNo: " + Convert.ToString(ServiceOrderNo) + ", SegmentNo: " + Convert.ToString(SegmentNo) + ", FileType: " + Convert.ToString(FileType) + ", employeeNo: " + Convert.ToString(employeeNo);
                LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_START, SOMessages, "", "", ""); 

                LogUtility.AddLogDetails(employeeNo, funcName, LoggingConstants.MSG_METHOD_EXCEPTION, SOMessages, "", ex.Message, ex.StackTrace);
                throw;
            }
            return WIPDocCount;
        }
    }
}

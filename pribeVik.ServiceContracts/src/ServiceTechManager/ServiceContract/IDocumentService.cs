/*
 * WCF contract for files tied to service orders and segments. Files are read as streams
 * (GetImages, GetFiles) or as byte arrays (GetAttachedFile). They are written one at a time from a
 * byte array, or as FilesUserData records: one at a time, as a whole array, or as an array that
 * returns ChunkResults. The same FilesUserData type comes back from GetAllFiles and
 * GetIDMUploadedFiles, so records read here share their shape with the ones sent to the save
 * operations.
 */
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using DataContracts.ServiceManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.ServiceTechManager.ServiceContract
{
    /// <summary>
    /// Files, images and documents attached to service orders, implemented by DocumentService.
    /// </summary>
    [ServiceContract]
    public interface IDocumentService
    {
        [OperationContract]
        Stream GetImages(string imgfile);

        /// <summary>
        /// This has the same name and signature as IDocumentFiles.GetFiles, but there it is bound
        /// to an HTTP GET URI template and here it is a plain operation.
        /// </summary>
        [OperationContract]
        Stream GetFiles(string filesUrl);

        /// <summary>
        /// The file arrives whole as filecontent, unlike SaveChunkFiles, which takes an array of
        /// FilesUserData.
        /// </summary>
        [OperationContract]
        void AttachFileToServiceOrder(string accesstoken, string serviceOrder, string serviceOrdersegment, string fileName, byte[] filecontent, string employeeNo);

        [OperationContract]
        void SaveOnlineFiles(string accesstoken, FilesUserData objUserData);

        [OperationContract]
        byte[] GetAttachedFile(string filePath);

        [OperationContract]
        List<ImageDetails> GetAttachedFilesToServiceOrder(string accesstoken, string serviceOrder, string serviceOrdersegment, string employeeNo);

        [OperationContract]
        List<FilesUserData> GetAllFiles(string accesstoken, string Company, string ServiceOrderNumber, string ServiceOrderSegment, string UnitNo, bool IsDataRequired, string FileType, string employeeNo);

        /// <summary>
        /// In the message the array is named Files, the same name SaveChunkFiles uses, so both
        /// operations accept the same payload shape.
        /// </summary>
        [OperationContract]
        int SaveAllFiles(string accesstoken, [MessageParameter(Name = "Files")] FilesUserData[] ObjUserData);

        [OperationContract]
        ChunkResults SaveChunkFiles(string accesstoken, [MessageParameter(Name = "Files")] FilesUserData[] ObjUserData);

        [OperationContract]
        string GetAcknowledgement(DocumentDetails documentDetails);

        [OperationContract]
        string GetEFromsReportData(string EmpNo, string Company, string ServiceOrder, string SegmentNo, string TransactionId, string TemplateName, string ActivityName, List<DownloadUrl> ReportURL);

        /// <summary>
        /// PageIndex and PageSize page the list. EmployeeTimeZone is passed with them.
        /// </summary>
        [OperationContract]
        List<FilesUserData> GetIDMUploadedFiles(string accesstoken, string EmpNo, string Company, string EmployeeTimeZone, int PageIndex, int PageSize);

        /// <summary>
        /// Takes the same company, service order, segment and file type filters as GetAllFiles,
        /// without UnitNo, and returns an int instead of the records.
        /// </summary>
        [OperationContract]
        int GetIDMWIPDocCount(string accesstoken, string Company, string ServiceOrderNo, string SegmentNo, string FileType, string employeeNo);
    }
}

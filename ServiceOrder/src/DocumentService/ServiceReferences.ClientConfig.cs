namespace ServiceOrder.DocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DocumentService.IDocumentService")]
    public interface IDocumentService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetImages", ReplyAction="http://tempuri.org/IDocumentService/GetImagesResponse")]
        System.IO.Stream GetImages(string imgfile);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetFiles", ReplyAction="http://tempuri.org/IDocumentService/GetFilesResponse")]
        System.IO.Stream GetFiles(string filesUrl);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AttachFileToServiceOrder", ReplyAction="http://tempuri.org/IDocumentService/AttachFileToServiceOrderResponse")]
        void AttachFileToServiceOrder(string accesstoken, string serviceOrder, string serviceOrdersegment, string fileName, byte[] filecontent, string employeeNo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SaveOnlineFiles", ReplyAction="http://tempuri.org/IDocumentService/SaveOnlineFilesResponse")]
        void SaveOnlineFiles(string accesstoken, pribeVik.ServiceTechManager.DataContracts.FilesUserData objUserData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetAttachedFile", ReplyAction="http://tempuri.org/IDocumentService/GetAttachedFileResponse")]
        byte[] GetAttachedFile(string filePath);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetAttachedFilesToServiceOrder", ReplyAction="http://tempuri.org/IDocumentService/GetAttachedFilesToServiceOrderResponse")]
        pribeVik.ServiceTechManager.DataContracts.ImageDetails[] GetAttachedFilesToServiceOrder(string accesstoken, string serviceOrder, string serviceOrdersegment, string employeeNo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetAllFiles", ReplyAction="http://tempuri.org/IDocumentService/GetAllFilesResponse")]
        pribeVik.ServiceTechManager.DataContracts.FilesUserData[] GetAllFiles(string accesstoken, string Company, string ServiceOrderNumber, string ServiceOrderSegment, string UnitNo, bool IsDataRequired, string FileType, string employeeNo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SaveAllFiles", ReplyAction="http://tempuri.org/IDocumentService/SaveAllFilesResponse")]
        int SaveAllFiles(string accesstoken, pribeVik.ServiceTechManager.DataContracts.FilesUserData[] Files);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SaveChunkFiles", ReplyAction="http://tempuri.org/IDocumentService/SaveChunkFilesResponse")]
        pribeVik.ServiceTechManager.DataContracts.ChunkResults SaveChunkFiles(string accesstoken, pribeVik.ServiceTechManager.DataContracts.FilesUserData[] Files);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetAcknowledgement", ReplyAction="http://tempuri.org/IDocumentService/GetAcknowledgementResponse")]
        string GetAcknowledgement(pribeVik.ServiceTechManager.DataContracts.DocumentDetails documentDetails);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetEFromsReportData", ReplyAction="http://tempuri.org/IDocumentService/GetEFromsReportDataResponse")]
        string GetEFromsReportData(string EmpNo, string Company, string ServiceOrder, string SegmentNo, string TransactionId, string TemplateName, string ActivityName, DataContracts.ServiceManager.DataContracts.DownloadUrl[] ReportURL);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetIDMUploadedFiles", ReplyAction="http://tempuri.org/IDocumentService/GetIDMUploadedFilesResponse")]
        pribeVik.ServiceTechManager.DataContracts.FilesUserData[] GetIDMUploadedFiles(string accesstoken, string EmpNo, string Company, string EmployeeTimeZone, int PageIndex, int PageSize);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/GetIDMWIPDocCount", ReplyAction="http://tempuri.org/IDocumentService/GetIDMWIPDocCountResponse")]
        int GetIDMWIPDocCount(string accesstoken, string Company, string ServiceOrderNo, string SegmentNo, string FileType, string employeeNo);
    }
}

namespace ServiceOrder.DocumentService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DocumentServiceClient : System.ServiceModel.ClientBase<ServiceOrder.DocumentService.IDocumentService>, ServiceOrder.DocumentService.IDocumentService {
        
        public DocumentServiceClient() {
        }
        
        public DocumentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DocumentServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.IO.Stream GetImages(string imgfile) {
            return base.Channel.GetImages(imgfile);
        }
        
        public System.IO.Stream GetFiles(string filesUrl) {
            return base.Channel.GetFiles(filesUrl);
        }
        
        public void AttachFileToServiceOrder(string accesstoken, string serviceOrder, string serviceOrdersegment, string fileName, byte[] filecontent, string employeeNo) {
            base.Channel.AttachFileToServiceOrder(accesstoken, serviceOrder, serviceOrdersegment, fileName, filecontent, employeeNo);
        }
        
        public void SaveOnlineFiles(string accesstoken, pribeVik.ServiceTechManager.DataContracts.FilesUserData objUserData) {
            base.Channel.SaveOnlineFiles(accesstoken, objUserData);
        }
        
        public byte[] GetAttachedFile(string filePath) {
            return base.Channel.GetAttachedFile(filePath);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ImageDetails[] GetAttachedFilesToServiceOrder(string accesstoken, string serviceOrder, string serviceOrdersegment, string employeeNo) {
            return base.Channel.GetAttachedFilesToServiceOrder(accesstoken, serviceOrder, serviceOrdersegment, employeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.FilesUserData[] GetAllFiles(string accesstoken, string Company, string ServiceOrderNumber, string ServiceOrderSegment, string UnitNo, bool IsDataRequired, string FileType, string employeeNo) {
            return base.Channel.GetAllFiles(accesstoken, Company, ServiceOrderNumber, ServiceOrderSegment, UnitNo, IsDataRequired, FileType, employeeNo);
        }
        
        public int SaveAllFiles(string accesstoken, pribeVik.ServiceTechManager.DataContracts.FilesUserData[] Files) {
            return base.Channel.SaveAllFiles(accesstoken, Files);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ChunkResults SaveChunkFiles(string accesstoken, pribeVik.ServiceTechManager.DataContracts.FilesUserData[] Files) {
            return base.Channel.SaveChunkFiles(accesstoken, Files);
        }
        
        public string GetAcknowledgement(pribeVik.ServiceTechManager.DataContracts.DocumentDetails documentDetails) {
            return base.Channel.GetAcknowledgement(documentDetails);
        }
        
        public string GetEFromsReportData(string EmpNo, string Company, string ServiceOrder, string SegmentNo, string TransactionId, string TemplateName, string ActivityName, DataContracts.ServiceManager.DataContracts.DownloadUrl[] ReportURL) {
            return base.Channel.GetEFromsReportData(EmpNo, Company, ServiceOrder, SegmentNo, TransactionId, TemplateName, ActivityName, ReportURL);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.FilesUserData[] GetIDMUploadedFiles(string accesstoken, string EmpNo, string Company, string EmployeeTimeZone, int PageIndex, int PageSize) {
            return base.Channel.GetIDMUploadedFiles(accesstoken, EmpNo, Company, EmployeeTimeZone, PageIndex, PageSize);
        }
        
        public int GetIDMWIPDocCount(string accesstoken, string Company, string ServiceOrderNo, string SegmentNo, string FileType, string employeeNo) {
            return base.Channel.GetIDMWIPDocCount(accesstoken, Company, ServiceOrderNo, SegmentNo, FileType, employeeNo);
        }
    }
}

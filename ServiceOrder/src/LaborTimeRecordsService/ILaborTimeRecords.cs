namespace ServiceOrder.LaborTimeRecordsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LaborTimeRecordsService.ILaborTimeRecords")]
    public interface ILaborTimeRecords {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/Insert", ReplyAction="http://tempuri.org/ILaborTimeRecords/InsertResponse")]
        void Insert(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string AddedFrom, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, string createdBy, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/Update", ReplyAction="http://tempuri.org/ILaborTimeRecords/UpdateResponse")]
        void Update(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string addedFrom, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, int timeLogID, string createdBy, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData, string prcChanged, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/Delete", ReplyAction="http://tempuri.org/ILaborTimeRecords/DeleteResponse")]
        void Delete(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string AddedFrom, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord objLaborTimeRecord, string company, string createdBy, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetAndSaveIdelTaskListAfterDelete", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetAndSaveIdelTaskListAfterDeleteResponse")]
        void GetAndSaveIdelTaskListAfterDelete(string accesstoken, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord LaborTimeRecord, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime startDate, string applicationServiceCenter, string AddedFrom, string companyName, string computername, string MealIdleServiceCenter, string createdBy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetLaborTimeRecords", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetLaborTimeRecordsResponse")]
        pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetLaborTimeRecords(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime date, string company, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetMatchingLaborTimeRecords", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetMatchingLaborTimeRecordsResponse")]
        int GetMatchingLaborTimeRecords(string accesstoken, System.DateTime starttime, System.DateTime endtime, int labortimerecordid, pribeVik.OrganisationManager.DataContracts.Employee employee, string segmentid, string company, int timeLogID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetLaborTimeRecord", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetLaborTimeRecordResponse")]
        pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord GetLaborTimeRecord(string accesstoken, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, pribeVik.ServiceTechManager.DataContracts.Task objTask, string servicecenter, string company, string TimeZone, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetMatchingLaborTimeRecord", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetMatchingLaborTimeRecordResponse")]
        pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord GetMatchingLaborTimeRecord(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime date, string company, string applicationServiceCenter, int labortimerecordid, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetLaborTimeRecordsFromAllCompanies", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetLaborTimeRecordsFromAllCompaniesResponse")]
        pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetLaborTimeRecordsFromAllCompanies(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime date, string company, string applicationServiceCenter, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetLaborSummaryRecords", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetLaborSummaryRecordsResponse")]
        DataContracts.ServiceManager.DataContracts.LaborSummary[] GetLaborSummaryRecords(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime fromDate, System.DateTime toDate, string EmployeeIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetLaborDetailRecords", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetLaborDetailRecordsResponse")]
        DataContracts.ServiceManager.DataContracts.LaborDetail[] GetLaborDetailRecords(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime fromDate, System.DateTime toDate, string EmployeeIds, string recordType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetTimelogData", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetTimelogDataResponse")]
        pribeVik.ServiceTechManager.DataContracts.Timelog[] GetTimelogData(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/DeleteTimelogData", ReplyAction="http://tempuri.org/ILaborTimeRecords/DeleteTimelogDataResponse")]
        int DeleteTimelogData(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string timelogIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/GetALLLaborTimeRecordsForApproveLabor", ReplyAction="http://tempuri.org/ILaborTimeRecords/GetALLLaborTimeRecordsForApproveLaborResponse")]
        pribeVik.ServiceTechManager.DataContracts.ApproveLaborDetails[] GetALLLaborTimeRecordsForApproveLabor(string accesstoken, string employee, System.DateTime fromdate, System.DateTime toDate, string company, string applicationServiceCenter, string isApprove, string serviceOrder, int pageIndex, int pageSize, string DataLanguage, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/ApproveLabors", ReplyAction="http://tempuri.org/ILaborTimeRecords/ApproveLaborsResponse")]
        bool ApproveLabors(string accesstoken, string company, string approver, string origin, string language, int[] sequenceNos, string EmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILaborTimeRecords/UpdateLaborRecord", ReplyAction="http://tempuri.org/ILaborTimeRecords/UpdateLaborRecordResponse")]
        void UpdateLaborRecord(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string addedFrom, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, int timeLogID, string createdBy, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData, string prcChanged, string loggedInEmployeeNo);
    }
}

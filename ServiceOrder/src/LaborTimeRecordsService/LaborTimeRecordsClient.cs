namespace ServiceOrder.LaborTimeRecordsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LaborTimeRecordsClient : System.ServiceModel.ClientBase<global::ServiceOrder.LaborTimeRecordsService.ILaborTimeRecords>, global::ServiceOrder.LaborTimeRecordsService.ILaborTimeRecords {
        
        public LaborTimeRecordsClient() {
        }
        
        public LaborTimeRecordsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LaborTimeRecordsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LaborTimeRecordsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LaborTimeRecordsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Insert(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string AddedFrom, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, string createdBy, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData) {
            base.Channel.Insert(accesstoken, employee, AddedFrom, objLaborTimeRecord, company, appServicenter, computername, createdBy, laborData);
        }
        
        public void Update(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string addedFrom, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, int timeLogID, string createdBy, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData, string prcChanged, string loggedInEmployeeNo) {
            base.Channel.Update(accesstoken, employee, addedFrom, objLaborTimeRecord, company, appServicenter, computername, timeLogID, createdBy, laborData, prcChanged, loggedInEmployeeNo);
        }
        
        public void Delete(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string AddedFrom, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord objLaborTimeRecord, string company, string createdBy, string loggedInEmployeeNo) {
            base.Channel.Delete(accesstoken, employee, AddedFrom, objLaborTimeRecord, company, createdBy, loggedInEmployeeNo);
        }
        
        public void GetAndSaveIdelTaskListAfterDelete(string accesstoken, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord LaborTimeRecord, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime startDate, string applicationServiceCenter, string AddedFrom, string companyName, string computername, string MealIdleServiceCenter, string createdBy) {
            base.Channel.GetAndSaveIdelTaskListAfterDelete(accesstoken, LaborTimeRecord, employee, startDate, applicationServiceCenter, AddedFrom, companyName, computername, MealIdleServiceCenter, createdBy);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetLaborTimeRecords(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime date, string company, string applicationServiceCenter) {
            return base.Channel.GetLaborTimeRecords(accesstoken, employee, date, company, applicationServiceCenter);
        }
        
        public int GetMatchingLaborTimeRecords(string accesstoken, System.DateTime starttime, System.DateTime endtime, int labortimerecordid, pribeVik.OrganisationManager.DataContracts.Employee employee, string segmentid, string company, int timeLogID) {
            return base.Channel.GetMatchingLaborTimeRecords(accesstoken, starttime, endtime, labortimerecordid, employee, segmentid, company, timeLogID);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord GetLaborTimeRecord(string accesstoken, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, pribeVik.ServiceTechManager.DataContracts.Task objTask, string servicecenter, string company, string TimeZone, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            return base.Channel.GetLaborTimeRecord(accesstoken, objServiceOrder, objTask, servicecenter, company, TimeZone, employee);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord GetMatchingLaborTimeRecord(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime date, string company, string applicationServiceCenter, int labortimerecordid, string loggedInEmployeeNo) {
            return base.Channel.GetMatchingLaborTimeRecord(accesstoken, employee, date, company, applicationServiceCenter, labortimerecordid, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetLaborTimeRecordsFromAllCompanies(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime date, string company, string applicationServiceCenter, string loggedInEmployeeNo) {
            return base.Channel.GetLaborTimeRecordsFromAllCompanies(accesstoken, employee, date, company, applicationServiceCenter, loggedInEmployeeNo);
        }
        
        public DataContracts.ServiceManager.DataContracts.LaborSummary[] GetLaborSummaryRecords(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime fromDate, System.DateTime toDate, string EmployeeIds) {
            return base.Channel.GetLaborSummaryRecords(accesstoken, employee, fromDate, toDate, EmployeeIds);
        }
        
        public DataContracts.ServiceManager.DataContracts.LaborDetail[] GetLaborDetailRecords(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime fromDate, System.DateTime toDate, string EmployeeIds, string recordType) {
            return base.Channel.GetLaborDetailRecords(accesstoken, employee, fromDate, toDate, EmployeeIds, recordType);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Timelog[] GetTimelogData(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string status) {
            return base.Channel.GetTimelogData(accesstoken, employee, status);
        }
        
        public int DeleteTimelogData(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string timelogIds) {
            return base.Channel.DeleteTimelogData(accesstoken, employee, timelogIds);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ApproveLaborDetails[] GetALLLaborTimeRecordsForApproveLabor(string accesstoken, string employee, System.DateTime fromdate, System.DateTime toDate, string company, string applicationServiceCenter, string isApprove, string serviceOrder, int pageIndex, int pageSize, string DataLanguage, string loggedInEmployeeNo) {
            return base.Channel.GetALLLaborTimeRecordsForApproveLabor(accesstoken, employee, fromdate, toDate, company, applicationServiceCenter, isApprove, serviceOrder, pageIndex, pageSize, DataLanguage, loggedInEmployeeNo);
        }
        
        public bool ApproveLabors(string accesstoken, string company, string approver, string origin, string language, int[] sequenceNos, string EmployeeNo) {
            return base.Channel.ApproveLabors(accesstoken, company, approver, origin, language, sequenceNos, EmployeeNo);
        }
        
        public void UpdateLaborRecord(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string addedFrom, pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, int timeLogID, string createdBy, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData, string prcChanged, string loggedInEmployeeNo) {
            base.Channel.UpdateLaborRecord(accesstoken, employee, addedFrom, objLaborTimeRecord, company, appServicenter, computername, timeLogID, createdBy, laborData, prcChanged, loggedInEmployeeNo);
        }
    }
}

namespace ServiceOrder.TaskService {
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.OrganisationManager.DataContracts;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TaskClient : System.ServiceModel.ClientBase<global::ServiceOrder.TaskService.ITask>, global::ServiceOrder.TaskService.ITask {
        
        public TaskClient() {
        }
        
        public TaskClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TaskClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TaskClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TaskClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task[] GetEstimatedTasksForSegment(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, System.DateTime eststarttime, System.DateTime estendtime, string companyName, string applicationServiceCenter, string loggedInEmployeeNo) {
            return base.Channel.GetEstimatedTasksForSegment(accesstoken, employee, SONumber, SOSegmentNo, eststarttime, estendtime, companyName, applicationServiceCenter, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task[] GetStartedTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string applicationServiceCenter, string loggedInEmployeeNo) {
            return base.Channel.GetStartedTasks(accesstoken, employee, companyName, applicationServiceCenter, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task GetLastPerformedTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime fordate, string companyName, string applicationServiceCenter) {
            return base.Channel.GetLastPerformedTask(accesstoken, employee, fordate, companyName, applicationServiceCenter);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task GetTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, string SegmentID, string companyName, string applicationServiceCenter) {
            return base.Channel.GetTask(accesstoken, employee, SONumber, SOSegmentNo, SegmentID, companyName, applicationServiceCenter);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task GetGenericTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter) {
            return base.Channel.GetGenericTask(accesstoken, employee, SONumber, SOSegmentNo, companyName, applicationServiceCenter);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task GetClockInOutGenericTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter) {
            return base.Channel.GetClockInOutGenericTask(accesstoken, employee, SONumber, SOSegmentNo, companyName, applicationServiceCenter);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task GetLunchGenericTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter) {
            return base.Channel.GetLunchGenericTask(accesstoken, employee, SONumber, SOSegmentNo, companyName, applicationServiceCenter);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task[] GetSegmentTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, System.DateTime eststarttime, System.DateTime estendtime, string companyName, string applicationServiceCenter) {
            return base.Channel.GetSegmentTasks(accesstoken, employee, SONumber, SOSegmentNo, eststarttime, estendtime, companyName, applicationServiceCenter);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task GetLastActivatedTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string applicationServiceCenter) {
            return base.Channel.GetLastActivatedTask(accesstoken, employee, companyName, applicationServiceCenter);
        }
        
        public void Save(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task objTask) {
            base.Channel.Save(accesstoken, employee, objTask);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task[] GetPercentageTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, System.DateTime eststarttime, System.DateTime estendtime, string companyName, string applicationServiceCenter) {
            return base.Channel.GetPercentageTasks(accesstoken, employee, SONumber, SOSegmentNo, eststarttime, estendtime, companyName, applicationServiceCenter);
        }
        
        public int SavePercentageTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, pribeVik.ServiceTechManager.DataContracts.Task objTask) {
            return base.Channel.SavePercentageTasks(accesstoken, objEmployee, objTask);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] GetAllTask(string accesstoken, string company, string searchText, bool excludePredefinedTasks, string employeeNo, string DataLanguage) {
            return base.Channel.GetAllTask(accesstoken, company, searchText, excludePredefinedTasks, employeeNo, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] GetCostComponet(string accesstoken, string company, string searchText, string employeeNo, string DataLanguage) {
            return base.Channel.GetCostComponet(accesstoken, company, searchText, employeeNo, DataLanguage);
        }
        
        public string AddTask(string accesstoken, string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string taskCode, string employeeNo, string DataLanguage, string CultureID) {
            return base.Channel.AddTask(accesstoken, companyNo, serviceOrder, segment, estimatedHrs, taskCode, employeeNo, DataLanguage, CultureID);
        }
        
        public string UpdateTask(string accesstoken, string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string lineNo, string employeeNo, string DataLanguage, string CultureID) {
            return base.Channel.UpdateTask(accesstoken, companyNo, serviceOrder, segment, estimatedHrs, lineNo, employeeNo, DataLanguage, CultureID);
        }
        
        public string DeleteTask(string accesstoken, string companyNo, string serviceOrder, string segment, string lineNo, string employeeNo, string DataLanguage, string CultureID) {
            return base.Channel.DeleteTask(accesstoken, companyNo, serviceOrder, segment, lineNo, employeeNo, DataLanguage, CultureID);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] GetTasksForAutoSuggest(string accesstoken, string searchText, bool IsShowAll, string interfaceId, string modelCode, string serialNo, int noOfRecords, string companyNo, string employeeNo, string dataLanguage, string searchDesc, string searchSeparate) {
            return base.Channel.GetTasksForAutoSuggest(accesstoken, searchText, IsShowAll, interfaceId, modelCode, serialNo, noOfRecords, companyNo, employeeNo, dataLanguage, searchDesc, searchSeparate);
        }
        
        public decimal GetTaskEstimatedHours(string accesstoken, string serviceOrder, string segment, string taskCode, string companyNo, string employeeNo, string dataLanguage, string CultureID) {
            return base.Channel.GetTaskEstimatedHours(accesstoken, serviceOrder, segment, taskCode, companyNo, employeeNo, dataLanguage, CultureID);
        }
    }
}

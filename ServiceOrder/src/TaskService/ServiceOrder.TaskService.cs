namespace ServiceOrder.TaskService {
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.OrganisationManager.DataContracts;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TaskService.ITask")]
    public interface ITask {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetEstimatedTasksForSegment", ReplyAction="http://tempuri.org/ITask/GetEstimatedTasksForSegmentResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task[] GetEstimatedTasksForSegment(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, System.DateTime eststarttime, System.DateTime estendtime, string companyName, string applicationServiceCenter, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetStartedTasks", ReplyAction="http://tempuri.org/ITask/GetStartedTasksResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task[] GetStartedTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string applicationServiceCenter, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetLastPerformedTask", ReplyAction="http://tempuri.org/ITask/GetLastPerformedTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task GetLastPerformedTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime fordate, string companyName, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetTask", ReplyAction="http://tempuri.org/ITask/GetTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task GetTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, string SegmentID, string companyName, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetGenericTask", ReplyAction="http://tempuri.org/ITask/GetGenericTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task GetGenericTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetClockInOutGenericTask", ReplyAction="http://tempuri.org/ITask/GetClockInOutGenericTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task GetClockInOutGenericTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetLunchGenericTask", ReplyAction="http://tempuri.org/ITask/GetLunchGenericTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task GetLunchGenericTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetSegmentTasks", ReplyAction="http://tempuri.org/ITask/GetSegmentTasksResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task[] GetSegmentTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, System.DateTime eststarttime, System.DateTime estendtime, string companyName, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetLastActivatedTask", ReplyAction="http://tempuri.org/ITask/GetLastActivatedTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task GetLastActivatedTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/Save", ReplyAction="http://tempuri.org/ITask/SaveResponse")]
        void Save(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task objTask);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetPercentageTasks", ReplyAction="http://tempuri.org/ITask/GetPercentageTasksResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task[] GetPercentageTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SONumber, string SOSegmentNo, System.DateTime eststarttime, System.DateTime estendtime, string companyName, string applicationServiceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/SavePercentageTasks", ReplyAction="http://tempuri.org/ITask/SavePercentageTasksResponse")]
        int SavePercentageTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, pribeVik.ServiceTechManager.DataContracts.Task objTask);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetAllTask", ReplyAction="http://tempuri.org/ITask/GetAllTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] GetAllTask(string accesstoken, string company, string searchText, bool excludePredefinedTasks, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetCostComponet", ReplyAction="http://tempuri.org/ITask/GetCostComponetResponse")]
        pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] GetCostComponet(string accesstoken, string company, string searchText, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/AddTask", ReplyAction="http://tempuri.org/ITask/AddTaskResponse")]
        string AddTask(string accesstoken, string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string taskCode, string employeeNo, string DataLanguage, string CultureID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/UpdateTask", ReplyAction="http://tempuri.org/ITask/UpdateTaskResponse")]
        string UpdateTask(string accesstoken, string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string lineNo, string employeeNo, string DataLanguage, string CultureID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/DeleteTask", ReplyAction="http://tempuri.org/ITask/DeleteTaskResponse")]
        string DeleteTask(string accesstoken, string companyNo, string serviceOrder, string segment, string lineNo, string employeeNo, string DataLanguage, string CultureID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetTasksForAutoSuggest", ReplyAction="http://tempuri.org/ITask/GetTasksForAutoSuggestResponse")]
        pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] GetTasksForAutoSuggest(string accesstoken, string searchText, bool IsShowAll, string interfaceId, string modelCode, string serialNo, int noOfRecords, string companyNo, string employeeNo, string dataLanguage, string searchDesc, string searchSeparate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITask/GetTaskEstimatedHours", ReplyAction="http://tempuri.org/ITask/GetTaskEstimatedHoursResponse")]
        decimal GetTaskEstimatedHours(string accesstoken, string serviceOrder, string segment, string taskCode, string companyNo, string employeeNo, string dataLanguage, string CultureID);
    }
}

using System;
using System.Linq;
using System.ServiceModel;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;

namespace pribeVik.ServiceTechManager.ServiceContract
{
    /// <summary>
    /// This Interface handles the activities that are needed for 
    /// performing operations on the Task object
    /// </summary>
    [ServiceContract]
    public partial interface ITask
    {
        #region "Public Methods"
        /// <summary>
        /// Returns estimated tasks based on selection of a task and estimated dates
        /// </summary>
        /// <returns>Task objects</returns>
        [OperationContract]
        Task[] GetEstimatedTasksForSegment(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter, string loggedInEmployeeNo);

        /// <summary>
        /// Returns collection of tasks with 50% and 75% completion where they have started records in the labor time table
        /// This method specially used to add the custom made partial completion tasks in the UI display collection for multiple instances of
        /// 50% and customized %'s ranging from 25 to 99% for different instances for a particular segmentcode
        /// </summary>
        /// <param name="employee">Employee Object</param>
        /// <param name="companyName">company</param>
        /// <param name="applicationServiceCenter">servicecenter in which working</param>
        /// <returns>TasksCollection</returns>
        [OperationContract]
        Task[] GetStartedTasks(string accesstoken, Employee employee, string companyName, string applicationServiceCenter, string loggedInEmployeeNo);

        /// <summary>
        /// Returns last performed task details
        /// </summary>
        /// <param name="employee">Employee Object</param>
        /// <param name="fordate">The DateTime for which to return</param>
        /// <param name="companyName">company</param>
        /// <param name="applicationServiceCenter">servicecenter in which working</param>
        /// <returns>Task object</returns>
        [OperationContract]
        Task GetLastPerformedTask(string accesstoken, Employee employee, DateTime fordate, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Returns task details for a task
        /// </summary>
        /// <param name="employee">Employee Object</param>
        /// <param name="SONumber">Service Order</param>
        /// <param name="SOSegmentNo">SOS</param>
        /// <param name="SegmentID">SegmentID</param>
        /// <param name="companyName">Company Name</param>
        /// <param name="applicationServiceCenter">Service Center</param>
        /// <returns></returns>
        [OperationContract]
        Task GetTask(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, string SegmentID, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Returns the generic task for the SO and segment number given.
        /// </summary>
        [OperationContract]
        Task GetGenericTask(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Generic task used for clock in/out.
        /// </summary>
        [OperationContract]
        Task GetClockInOutGenericTask(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Generic task used for lunch.
        /// </summary>
        [OperationContract]
        Task GetLunchGenericTask(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Gets all the tasks that are started in the configured segment(but do not have endrecord in time table)
        /// </summary>
        /// <param name="employee">Employee object</param>
        /// <param name="SONumber">ServiceOrder No</param>
        /// <param name="SOSegmentNo">ServiceOrder Segment No</param>
        /// <param name="eststarttime">estimated segment starttime</param>
        /// <param name="estendtime">estimated segment endtime</param>
        /// <param name="companyName">Company</param>
        /// <param name="applicationServiceCenter">Service Center</param>
        /// <returns>TasksCollection</returns>
        [OperationContract]
        Task[] GetSegmentTasks(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Returns last activated task details
        /// </summary>
        /// <param name="employee">Employee Object</param>        
        /// <param name="companyName">company</param>
        /// <param name="applicationServiceCenter">servicecenter in which working</param>
        /// <returns>Task object</returns>
        [OperationContract]
        Task GetLastActivatedTask(string accesstoken, Employee employee, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Save task object
        /// </summary>
        /// <param name="employee">Employee Object</param>  
        [OperationContract]
        void Save(string accesstoken, Employee employee, Task objTask);

        /// <summary>
        /// Returns 50% and 75% completion tasks where they have started records in the labor time table
        /// </summary>
        /// <param name="employee">employee object</param>
        /// <param name="SONumber">SO No</param>
        /// <param name="SOSegmentNo">SOS</param>
        /// <param name="eststarttime">Estimate start time</param>
        /// <param name="estendtime">estimate end tie</param>
        /// <param name="companyName">company</param>
        /// <param name="applicationServiceCenter">Service Center in which performing</param>
        /// <returns>TasksCollection</returns>
        [OperationContract]
        Task[] GetPercentageTasks(string accesstoken, Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Saves a percentage completion task and returns an int result.
        /// </summary>
        [OperationContract]
        int SavePercentageTasks(string accesstoken, Employee objEmployee, Task objTask);

        /// <summary>
        /// excludePredefinedTasks leaves built-in task codes out of the search results.
        /// </summary>
        [OperationContract]
        TaskCodesMaster[] GetAllTask(string accesstoken, string company, string searchText, bool excludePredefinedTasks, string employeeNo, string DataLanguage);

        /// <summary>
        /// This method gets all the task description that matches with the search string.
        /// </summary>
        /// <param name="company"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        [OperationContract]
        TaskCodesMaster[] GetCostComponet(string accesstoken, string company, string searchText, string employeeNo, string DataLanguage);

        /// <summary>
        /// This function will add new task
        /// </summary>
        [OperationContract]
        string AddTask(string accesstoken, string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string taskCode, string employeeNo, string DataLanguage, string CultureID);

        /// <summary>
        /// This function will update the task
        /// </summary>
        [OperationContract]
        string UpdateTask(string accesstoken, string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string lineNo, string employeeNo, string DataLanguage, string CultureID);

        /// <summary>
        /// This function will delete the task
        /// </summary>
        [OperationContract]
        string DeleteTask(string accesstoken, string companyNo, string serviceOrder, string segment, string lineNo, string employeeNo, string DataLanguage, string CultureID);

        /// <summary>
        /// This method get tasks to autosuggest for adding or updating a task
        /// </summary>
        [OperationContract]
        TaskCodesMaster[] GetTasksForAutoSuggest(string accesstoken, string searchText, bool IsShowAll, string interfaceId, string modelCode, string serialNo, int noOfRecords, string companyNo, string employeeNo, string dataLanguage, string searchDesc, string searchSeparate);

        /// <summary>
        /// This function will fetch estimated hours for a task for a given segment
        /// </summary>
        [OperationContract]
        decimal GetTaskEstimatedHours(string accesstoken, string serviceOrder, string segment, string taskCode, string companyNo, string employeeNo, string dataLanguage, string CultureID);

        #endregion
    }
}

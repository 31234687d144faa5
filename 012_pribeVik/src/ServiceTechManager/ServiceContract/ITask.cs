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
        Task[] GetEstimatedTasksForSegment(Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime, string companyName, string applicationServiceCenter);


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
        Task[] GetStartedTasks(Employee employee, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Returns last performed task details
        /// </summary>
        /// <param name="employee">Employee Object</param>
        /// <param name="fordate">The DateTime for which to return</param>
        /// <param name="companyName">company</param>
        /// <param name="applicationServiceCenter">servicecenter in which working</param>
        /// <returns>Task object</returns>
        [OperationContract]
        Task GetLastPerformedTask(Employee employee, DateTime fordate, string companyName, string applicationServiceCenter);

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
        Task GetTask(Employee employee, string SONumber, string SOSegmentNo, string SegmentID, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Returns the generic task for the SO and segment number given.
        /// </summary>
        [OperationContract]
        Task GetGenericTask(Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Generic task used for clock in/out.
        /// </summary>
        [OperationContract]
        Task GetClockInOutGenericTask(Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Generic task used for lunch.
        /// </summary>
        [OperationContract]
        Task GetLunchGenericTask(Employee employee, string SONumber, string SOSegmentNo, string companyName, string applicationServiceCenter);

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
        Task[] GetSegmentTasks(Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime,
            string companyName, string applicationServiceCenter);

        /// <summary>
        /// Returns last activated task details
        /// </summary>
        /// <param name="employee">Employee Object</param>        
        /// <param name="companyName">company</param>
        /// <param name="applicationServiceCenter">servicecenter in which working</param>
        /// <returns>Task object</returns>
        [OperationContract]
        Task GetLastActivatedTask(Employee employee, string companyName, string applicationServiceCenter);

        /// <summary>
        /// Save task object
        /// </summary>
        /// <param name="employee">Employee Object</param>  
        [OperationContract]
        void Save(Employee employee, Task objTask);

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
        Task[] GetPercentageTasks(Employee employee, string SONumber, string SOSegmentNo, DateTime eststarttime, DateTime estendtime,
                                    string companyName, string applicationServiceCenter);


        /// <summary>
        /// Saves a percentage completion task and returns an int result.
        /// </summary>
        [OperationContract]
        int SavePercentageTasks(Employee objEmployee, pribeVik.ServiceTechManager.DataContracts.Task objTask);

        /// <summary>
        /// excludePredefinedTasks leaves built-in task codes out of the search results.
        /// </summary>
        [OperationContract]
        TaskCodesMaster[] GetAllTask(string company, string searchText, bool excludePredefinedTasks);
        /// <summary>
        /// This method gets all the task description that matches with the search string.
        /// </summary>
        /// <param name="company"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        [OperationContract]
        TaskCodesMaster[] GetCostComponet(string company, string searchText);
        #endregion
    }
}

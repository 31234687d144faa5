using System;
using System.Collections.Generic;
using System.Linq;
using pribeVik.ServiceTechManager.DataContracts;
using System.ServiceModel;
using pribeVik.OrganisationManager.DataContracts;
using System.Data;
using pribeVik.CommonComponents.DataContracts;
using DataContracts.ServiceManager;

namespace pribeVik.ServiceTechManager.ServiceContract
{
    [ServiceContract]
    public partial interface IServiceOrder
    {
        #region "Public methods"

        /// <summary>
        /// Creates the service order used to book lunch. CreateLunchTask then needs the
        /// ServiceOrder returned here, so the order must exist before the task is made.
        /// </summary>
        [OperationContract]
        ServiceOrder CreateLunchOrder(string accesstoken, string companyName, string ServiceCenter, string TimeZone, string employeeNo);

        /// <summary>
        /// Takes the order built by CreateLunchOrder, so this call comes after it.
        /// </summary>
        [OperationContract]
        Task CreateLunchTask(string accesstoken, string companyName, string ServiceCenter, ServiceOrder objServiceOrder, string TimeZone, string employeeNo);

        /// <summary>
        /// IsNonService is passed through when the clock in/out order is created, and the order is
        /// built for the given service center, company and time zone.
        /// </summary>
        [OperationContract]
        ServiceOrder CreateClockInOutOrder(string accesstoken, string appServicecenter, string company, string TimeZone, bool IsNonService, string employeeNo);

        /// <summary>
        /// Books a clock in/out span after the fact from explicit start and end times. It does not
        /// use the current time.
        /// </summary>
        [OperationContract]
        void CreateClockInOutTaskManual(string accesstoken, Employee objEmployee, DateTime startTime, DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo);

        /// <summary>
        /// Manual counterpart for meal time, taking the same parameters as
        /// CreateClockInOutTaskManual.
        /// </summary>
        [OperationContract]
        void CreateMealTaskManual(string accesstoken, Employee objEmployee, DateTime startTime, DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo);

        /// <summary>
        /// Adds manual labor against a given order and task. EstimatedMiles goes with isTravelTask,
        /// and laborData carries the user-defined fields as key/value pairs.
        /// </summary>
        [OperationContract]
        void AddLaborManual(string accesstoken, Employee objEmployee, ServiceOrder objServiceOrder, Task objTask, DateTime startTime, DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, bool isTravelTask, decimal EstimatedMiles, string createdBy, KeyValuePair[] laborData, string loggedInEmployeeNo, string prcChanged);

        /// <summary>
        /// Creates a generic task on an existing ServiceOrder for the given company, service center
        /// and time zone.
        /// </summary>
        [OperationContract]
        Task CreateGenericTask(string accesstoken, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, string TimeZone, string employeeNo);

        /// <summary>
        /// Method to start a segment,the details of all tasks for that particular service code get loaded 
        /// according to the master configuration defined in PTM admin.
        /// </summary>
        /// <param name="employee">Employee object</param>
        /// <param name="objServiceOrder">Service Order object of the selected order</param>
        /// <returns>SegmentTask object with task details for all tasks</returns>
        [OperationContract]
        SegmentTask StartSegment(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount, DateTime dtUTCStartTime);

        /// <summary>
        /// Method to start a task,the result object is a segment task object with task details for all single
        /// tasks but contains mainly details of the selected task
        /// </summary>
        /// <param name="employee">Employee object</param>
        /// <param name="starttask">task object that movr details to be loadedcan have details or empty object is passed based on task selection i.e. from estimated tasks grid or after segmentselection </param>       
        /// <param name="objServiceOrder">Service Order object of the selected order</param>
        /// <returns>SegmentTask object with task details for all tasks but mainly tasks details of the selected task</returns>
        [OperationContract]
        SegmentTask StartTask(string accesstoken, Employee employee, Task starttask, ServiceOrder objServiceOrder, string company, bool loadImageCount, bool loadTPOCount, DateTime dtUTCStartTime);

        /// <summary>
        /// Method to start a travel task,travel log timestamp saved additinally
        /// </summary>
        /// <param name="employee">Employee object</param>         
        /// <param name="objServiceOrder">Service Order object of the selected order</param>
        /// <returns>SegmentTask object with task details for all tasks but mainly tasks details of the selected task</returns>
        [OperationContract]
        SegmentTask StartTravel(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, Travelinfo Triinfo, FilesUserData map, bool loadImageCount, bool loadTPOCount, DateTime dtUTCStartTime);

        /// <summary>
        /// Method to end the travel,update the odometer based on the odometer rules configured
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="objServiceOrder"></param>
        /// <returns></returns>
        [OperationContract]
        SegmentTask EndTravel(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, decimal EstimateMiles, decimal ActualMiles, bool loadImageCount, bool loadTPOCount, string createdBy, DateTime dtUTCEndTime);

        /// <summary>
        /// The method ends the started segment if any or if segmentid exists in the labor record than end the task..
        /// It is useful in clocking out moments
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="objServiceOrder"></param>
        /// <returns></returns>
        [OperationContract]
        SegmentTask EndSegment(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, DateTime dtUTCEndTime, KeyValuePair[] laborData);

        /// <summary>
        /// Method to end a task,the return is a segment tasks object with again task details for all occurrances
        /// </summary>
        /// <param name="employee">Employee object</param>
        /// <param name="endtask">task details object</param>
        /// <param name="objServiceOrder">Service Order object of the selected order</param>
        /// <returns>SegmentTask object with task details for all occurances of tasks and mainly tasks details of the selected task</returns>
        [OperationContract]
        SegmentTask EndTask(string accesstoken, Employee employee, Task endtask, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, DateTime dtUTCEndTime, KeyValuePair[] laborData);

        /// <summary>
        /// Method to send the segment to approval
        /// </summary>
        /// <param name="employee">Employee object</param>
        /// <param name="objServiceOrder">Service Order object of the selected order</param>
        /// <returns>SegmentTask object with all loaded service order items details for a segment</returns>
        [OperationContract]
        SegmentTask SendSegmentForApproval(string accesstoken, Employee employee, string approvedfrom, ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy);

        /// <summary>
        /// Method to send the task for approval
        /// </summary>
        /// <param name="employee">Employee object</param>
        /// <param name="approvetask">Task object that holds the task details</param>
        /// <param name="objServiceOrder">Service Order object of the selected order</param>
        /// <returns>SegmentTask object with task details</returns>
        [OperationContract]
        SegmentTask SendForApproval(string accesstoken, Employee employee, Task approvetask, string approvedfrom, ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy);

        /// <summary>
        /// Method to edit the estimated start and endtime of the selected task
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="edittask">task object that has details of the task being edited</param>
        /// <param name="starttime">start time</param>
        /// <param name="endtime">end time</param>
        /// <param name="objServiceOrder">Service Order object of the selected order</param>
        [OperationContract]
        void EditTask(string accesstoken, Employee employee, Task edittask, DateTime starttime, DateTime endtime, ServiceOrder objServiceOrder, string company, [MessageParameter(Name = "loggedInEmployeeNp")] string loggedInEmployeeNo);

        /// <summary>
        /// Method to delete a task,if occurance is one single task is deleted the else all the tasks are 
        /// deleted for a particular service code
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="deltask"></param>
        /// <param name="objServiceOrder">Service Order object of the selected order</param>
        [OperationContract]
        SegmentTask DeleteTask(string accesstoken, Employee employee, Task deltask, ServiceOrder objServiceOrder, string company);

        /// <summary>
        /// Method to get the current clockin time of the employee from the records
        /// </summary>
        /// <param name="employee">Employee object</param>
        /// <returns>Current employee clock in time object</returns>
        [OperationContract]
        DateTime GetCurrentClockInTime(string accesstoken, Employee employee, string company, string appServicecenter, DateTime dateTime);

        /// <summary>
        /// get the list of records of the clockedin and clockedout labor records
        /// </summary>
        /// <param name="employee"></param>
        /// <returns></returns>
        [OperationContract]
        List<ClockInOut> GetEmployeeClockInOutTimes(string accesstoken, Employee employee, DateTime date, string company);

        /// <summary>
        /// managelabor changes how the list is built. currentdateTime is the location's current
        /// time and entereddateTime is the time the user typed, and the two can differ.
        /// </summary>
        [OperationContract]
        List<LaborTimeRecord> GetIdleTaskList(string accesstoken, Employee employee, string company, string applicationServiceCenter, DateTime currentdateTime, DateTime entereddateTime, bool managelabor, string loggedInEmployeeNo);

        /// <summary>
        /// Saves idle time starting at startTime. It takes no end time, so the end is worked out on
        /// the server.
        /// </summary>
        [OperationContract]
        void SaveIdleTaskList(string accesstoken, Employee employee, string addedfrom, string company, string appServicecenter, string computername, DateTime startTime, string createdBy);

        /// <summary>
        /// This method loads the segment details of started segment either getting the details from saved records or from
        /// started segment properly by using startsegment method of the segtask rule configured in PTM admin
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        /// <param name="applicationServiceCenter"></param>
        /// <param name="loadImageCount"></param>
        /// <returns></returns>
        [OperationContract]
        SegmentTask GetStartedSegmentTask(string accesstoken, Employee employee, string companyName, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount);

        /// <summary>
        /// SO and SOS are strings here, while some other contracts use int for the segment number.
        /// </summary>
        [OperationContract]
        ServiceOrder GetServiceOrder(string accesstoken, Employee employee, string SO, string SOS, [MessageParameter(Name = "eststarttime")] DateTime estStartTime, [MessageParameter(Name = "estendtime")] DateTime estEndTime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo);

        /// <summary>
        /// This method gets network service order object that matcles service order,service code and segment id from the company
        /// and service center specified in the url
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="SO"></param>
        /// <param name="SOS"></param>
        /// <param name="segmentid"></param>
        /// <param name="eststarttime"></param>
        /// <param name="estendtime"></param>
        /// <param name="company"></param>
        /// <param name="ServiceCenter"></param>
        /// <returns></returns>
        [OperationContract]
        SegmentTask GetSegmentTask(string accesstoken, Employee employee, string SO, string SOS, string segmentid, DateTime eststarttime, DateTime estendtime, string company, string ServiceCenter, string loggedInEmployeeNo);

        /// <summary>
        /// The loadImageCount and loadTPOCount flags let a caller skip loading those counts in
        /// order to lighten list responses.
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetServiceOrdersByServiceCenter(string accesstoken, Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount);

        /// <summary>
        /// Paged variant. orderBy and searchKey are free strings that are read by the
        /// implementation.
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetPagedServiceOrdersByServiceCenter(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount);

        /// <summary>
        /// orderDate is nullable, so a caller can leave the date filter unset.
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetAssignedServiceOrders(string accesstoken, Employee employee, string companyName, string serviceCenter, DateTime? orderDate, bool loadImageCount, bool loadTPOCount);

        /// <summary>
        /// Adds an optional end date and an action string on top of the paged assigned list.
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetPagedAssignedServiceOrders(string accesstoken, Employee employee, string companyName, string serviceCenter, DateTime? orderDate, DateTime? orderEndDate, string action, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo);

        /// <summary>
        /// Paged list taking company, service center, paging, sort and search parameters, with no
        /// date or action filter.
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetPagedAssignedPlusAllOrderDetails(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, bool showAllOrders, string loggedInEmployeeNo);

        /// <summary>
        /// Returns orders that have tasks which are currently started.
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetStartedOrderTasks(string accesstoken, Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount);

        /// <summary>
        /// Paged form of GetStartedOrderTasks.
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetPagedStartedOrderTasks(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount);

        /// <summary>
        /// Takes a nullable order date, like GetAssignedServiceOrders.
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetServiceOrdersWithAssignedOrders(string accesstoken, Employee employee, string companyName, string serviceCenter, DateTime? orderDate, bool loadImageCount, bool loadTPOCount);

        /// <summary>
        /// This method gets the set of labor time records that have started tasks in it.
        /// For a employee he can have no of records of clocked in,
        /// And each might have may tasks that are started, for simeno of 5 to 6 hours of time records,
        /// and each time record with one task, so there will 5 to 6 tasks having started tasks.
        /// </summary>
        /// <param name="employee">employee object</param>
        /// <param name="currentdateTime">current location time</param>
        /// <param name="entereddateTime">datetime enteredby the user</param>
        /// <param name="company">Company</param>
        /// <param name="applicationServiceCenter">Service Center for which logged in</param>
        /// <returns>array of time records, that has startedTasks contained in it</returns>
        [OperationContract]
        LaborTimeRecord[] GetLaborTimeRecordsWithCurrentTasks(string accesstoken, Employee employee, DateTime currentdateTime, DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo);

        /// <summary>
        /// This method gets the set of labor time records that have current tasks in it
        /// For a employee he can have no of records of clocked in, and each might have may tasks that are started, for simeno of 5 to 6 hours of time records
        /// and each time record with one task, so there will 5 to 6 tasks having current tasks.
        /// </summary>
        /// <param name="employee">employee object</param>
        /// <param name="currentdateTime">current location time</param>
        /// <param name="entereddateTime">datetime enteredby the user</param>
        /// <param name="company">Company</param>
        /// <param name="applicationServiceCenter">Service Center for which logged in</param>
        /// <returns>array of time records, that has currentTasks contained in it</returns>
        [OperationContract]
        LaborTimeRecord[] GetLaborTimeRecordsWithStartedTasks(string accesstoken, Employee employee, DateTime currentdateTime, DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo, string source);

        /// <summary>
        /// Loads the clock-in details for the given startTime.
        /// </summary>
        [OperationContract]
        SegmentTask GetCurrentClockInDetails(string accesstoken, Employee employee, string companyName, string applicationServiceCenter, DateTime startTime);

        /// <summary>
        /// Explicit-time variants like this one take a supplied DateTime instead of the
        /// dtUTCStartTime parameter used by StartTask.
        /// </summary>
        [OperationContract]
        SegmentTask StartTaskWithTime(string accesstoken, Employee employee, Task starttask, ServiceOrder objServiceOrder, string company, DateTime startTime);

        /// <summary>
        /// Explicit-time end of a task. Unlike EndTask, it takes no laborData and no image or TPO
        /// count flags.
        /// </summary>
        [OperationContract]
        SegmentTask EndTaskWithTime(string accesstoken, Employee employee, Task endtask, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, DateTime endTime, string createdBy);

        /// <summary>
        /// Explicit-time end of a segment. Like EndTaskWithTime, it takes no laborData.
        /// </summary>
        [OperationContract]
        SegmentTask EndSegmentWithTime(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, DateTime endTime, string createdBy);

        /// <summary>
        /// Takes only the employee, so company and service center must be resolved on the server.
        /// </summary>
        [OperationContract]
        void StartLastActivatedTaskForAutoMealBreak(string accesstoken, Employee employee);

        /// <summary>
        /// Gets the custom gird column display order for segment detail grid for particular employee
        /// </summary>
        /// <param name="employeeNo">The employee no.</param>
        /// <param name="company">The company no.</param>
        /// <returns></returns>
        [OperationContract]
        List<CustomizeGridColumn> GetSegmentGridColumnOrder(string accesstoken, string employeeNo, string company);

        /// <summary>
        /// Saves the custom grid column display order for segment detail grid for particular employee
        /// </summary>
        /// <param name="employeeNo">The employee no.</param>
        /// <param name="company">The company no.</param>
        /// <param name="gridColumns"></param>
        [OperationContract]
        void SaveSegmentGridColumnOrder(string accesstoken, string employeeNo, string company, CustomizeGridColumn[] gridColumns);

        /// <summary>
        /// Updates the SOS status
        /// </summary>
        /// <param name="company">The company.</param>
        /// <param name="isComplete">if set to <c>true</c> [is complete].</param>
        /// <param name="EmployeeNo">The employee no.</param>
        /// <param name="ForemanCode">The foreman code.</param>
        /// <param name="EmployeeName">Name of the employee.</param>
        /// <param name="CultureID">The culture ID.</param>
        /// <param name="objSelectedOrder">The object selected order.</param>
        /// <returns></returns>
        [OperationContract]
        string UpdateSOSStatus(string accesstoken, string company, bool isComplete, string EmployeeNo, string ForemanCode, string EmployeeName, int CultureID, ServiceOrder objSelectedOrder, string DataLanguage, bool IsContinue);

        /// <summary>
        /// Returns labor details for one employee between startDate and endDate, and takes no
        /// service center.
        /// </summary>
        [OperationContract]
        List<LaborSpecificDetails> GetLaborSpecificDetailForSpecificDates(string accesstoken, string employeeNo, DateTime startDate, DateTime endDate, string company, string DataLanguage);

        /// <summary>
        /// Records an employee action against the given service order.
        /// </summary>
        [OperationContract]
        void SaveEmployeeAction(string accesstoken, Employee employee, ServiceOrder serviceOrder);

        /// <summary>
        /// Returns the unactioned data as one string, not a typed result.
        /// </summary>
        [OperationContract]
        string GetAllUnactionedData(string accesstoken, string Company, string ServiceCenter, string EmployeeNum);

        /// <summary>
        /// Returns an int for a clock-in entry at Starttime in the given service center and
        /// company.
        /// </summary>
        [OperationContract]
        int CheckClockInEntry(string accesstoken, Employee employee, DateTime Starttime, string ClockedinServiceCenter, string ClockedinCompany);

        /// <summary>
        /// Returns the segment status as a string for the SO and SOS numbers given.
        /// </summary>
        [OperationContract]
        string GetSOSStatus(string accesstoken, string companyName, string SONumber, string SOSNumber, string employeeNo);

        /// <summary>
        /// Returns an untyped DataSet, so callers depend on its table and column names rather than
        /// on a data contract.
        /// </summary>
        [OperationContract]
        DataSet GetWorkOrder(string accesstoken, string company, [MessageParameter(Name = "Searchtext")] string SearchText, [MessageParameter(Name = "ServiceCenter")] string Servicecenter, string employeeNo);

        /// <summary>
        /// Exists is passed in by the caller rather than looked up here. The result is the list of
        /// notifications to send.
        /// </summary>
        [OperationContract]
        ServiceQuoteRequestNotification[] SaveServiceQuoteRequest(string accesstoken, UnitDetails Unitdetails, CustomerDetails Cusdetails, string Mobileno, string Email, string Notes, Employee employee, bool Exists, ItemDetails[] itemdetails, ServiceOrder ServiceOrder);

        /// <summary>
        /// sendCustomerMsg controls whether the customer is messaged as well.
        /// </summary>
        [OperationContract]
        void WorkSiteSMS(string accesstoken, Employee objEmployee, string SO, string SOS, bool sendCustomerMsg);

        /// <summary>
        /// Returns the notification settings for service quote requests.
        /// </summary>
        [OperationContract]
        ServiceQuoteRequestNotification[] ServiceQuoteSettings(string accesstoken, string employeeNo, string Company, string ServiceCenter);

        /// <summary>
        /// The estimated times are taken as UTC.
        /// </summary>
        [OperationContract]
        ServiceOrder GetServiceOrderByUTC(string accesstoken, Employee employee, string SO, string SOS, DateTime estStartTime, DateTime estEndTime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount);

        /// <summary>
        /// Customer contacts are looked up by SO and business partner ID within a company.
        /// </summary>
        [OperationContract]
        CustomerContact[] GetCustomerContactDetails(string accesstoken, string SO, string BPid, string company, string employeeNo, string DataLanguage);

        /// <summary>
        /// This method returns the data regarding notifications.
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceCenter"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        [OperationContract]
        KeyValuePair[] GetNotificationCount(string accesstoken, Employee employee, string companyName, string serviceCenter, string action);

        /// <summary>
        /// Service center, time zone and company are taken from the employee object, not from
        /// separate arguments. The employee object must therefore be fully filled in for the log
        /// and the manager.
        /// </summary>
        [OperationContract]
        KeyValuePair[] CreateNewServiceOrder(string accesstoken, Employee employee, ServiceOrder serviceOrder);

        /// <summary>
        /// The Employee parameter is named employeeNo. Its EmployeeNo field is the one used for
        /// logging and for the token check.
        /// </summary>
        [OperationContract]
        Address AddNewAddress(string accesstoken, Employee employeeNo, Address address);

        /// <summary>
        /// Looks up the default values for new orders for a company and service center.
        /// DataLanguage is passed on but not logged.
        /// </summary>
        [OperationContract]
        SODefaultParameters GetSODefaultParameters(string accesstoken, string employeeNo, string company, string serviceCenter, string DataLanguage);

        /// <summary>
        /// bpType and isLookup are integers passed through unchanged. Their meaning is decided by
        /// the manager; they appear in the log as plain numbers.
        /// </summary>
        [OperationContract]
        Address[] GetBusinessPartnerAddress(string accesstoken, string employeeNo, string businessPartnerID, int bpType, string company, string searchText, int isLookup, string DataLanguage);

        /// <summary>
        /// byModel is an integer flag handed to the manager unchanged. model and manufacturer are
        /// logged whatever its value.
        /// </summary>
        [OperationContract]
        JobGroup[] GetJobGroups(string accesstoken, string employeeNo, string company, int byModel, string model, string manufacturer, string searchText, string DataLanguage);

        /// <summary>
        /// Returns job codes that match searchText for the company, in the given data language.
        /// </summary>
        [OperationContract]
        JobCodes[] GetJobCodes(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage);

        /// <summary>
        /// This method is to Get Service Types
        /// </summary>
        [OperationContract]
        ServiceTypes[] GetServiceTypes(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage);

        /// <summary>
        /// This method is to  Get LineOfBusinesses
        /// </summary>
        [OperationContract]
        LineOfBusiness[] GetLineOfBusinesses(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage);

        /// <summary>
        /// This method is to Get Addresses
        /// </summary>
        [OperationContract]
        Address[] GetAllAddresses(string accesstoken, string employeeNo, string businessPartnerID, string company, string searchText, int isLookup, string DataLanguage);

        /// <summary>
        /// Releases a single segment and returns the updated order as built by the manager.
        /// cultureID is passed on but not logged.
        /// </summary>
        [OperationContract]
        ServiceOrder ReleaseOrderSegment(string accesstoken, string employeeNo, string company, string cultureID, ServiceOrder serviceOrder);

        /// <summary>
        /// Assigns a segment and may pass the integration settings on to the manager. Company is
        /// taken from the employee object.
        /// </summary>
        [OperationContract]
        KeyValuePair[] AssignServiceOrderSegment(string accesstoken, Employee employee, ServiceOrder serviceOrder);

        /// <summary>
        /// Two employee identities arrive here. The employeeNo string is used for logging and the
        /// token check, while the Employee object supplies only ERPDataLang. Both must be present.
        /// </summary>
        [OperationContract]
        KeyValuePair[] ReleaseOrderSegments(string accesstoken, string employeeNo, string company, string cultureID, ServiceOrder serviceOrder, Employee employee);

        /// <summary>
        /// This method is to Get Orders For SOS Retry
        /// </summary>
        [OperationContract]
        ServiceOrder[] GetOrdersForSOSRetry(string accesstoken, Employee employee, string company, string servicecenter);

        /// <summary>
        /// This method is to Get Alarm Details For SOS
        /// </summary>
        [OperationContract]
        AlarmCode[] GetAlarmDetails(string accesstoken, string company, string SO, string SOS, string employeeNo);

        /// <summary>
        /// This method is to create the part receipt for a service order segment
        /// </summary>
        [OperationContract]
        KeyValuePair[] CreatePartReceipt(string accesstoken, string companyName, string employeeNo, string serviceOrder, string segment);

        /// <summary>
        /// This Method is to Change Service Order
        /// </summary>
        [OperationContract]
        bool ChangeServiceOrder(string accesstoken, string employeeNo, string company, string cultureID, string ChangeUnitOnSOHeader, string serviceOrderNo, string serviceOrderSegmentNo, string customerCode, string unitNo, string modelNo, string serialNo, Employee employee);

        /// <summary>
        /// Get Oems & Segment Type By Unit Number
        /// </summary>
        [OperationContract]
        SegmentDetailsMaster[] GetSegmentDetailsForAutoSuggest(string accesstoken, string searchText, string NoofRecords, bool showAll, string serviceOrderNo, string segmentNo, string unitNo, string segmentType, string companyNo, string employeeNo, string dataLanguage);

        /// <summary>
        /// Get Oems For All Search
        /// </summary>
        [OperationContract]
        SegmentDetailsMaster[] GetOEMForAutoSuggest(string accesstoken, string searchText, [MessageParameter(Name = "NoofRecords")] string noOfRecords, string companyNo, string employeeNo, string dataLanguage);

        /// <summary>
        /// This Method is to Update Segment Details
        /// </summary>
        [OperationContract]
        bool UpdateSegmentDetails(string accesstoken, string employeeNo, string company, string orderNo, string segmentNo, string segmentType, string chargeableDepartment, string serviceType, string warrantyCode, string OEM, string EEMSPAPIKey);

        /// <summary>
        /// Returns the segment numbers of one service order as strings. Communication failures
        /// reach the caller as a generic error, and other failures are rethrown as they are.
        /// </summary>
        [OperationContract]
        List<string> GetServiceOrderSegments(string accesstoken, string companyNo, string employeeNo, string serviceOrder);

        /// <summary>
        /// Records one notification line. The nullable times and messageCode are passed to the
        /// manager unchanged and are not written to the log.
        /// </summary>
        [OperationContract]
        void SaveNotification(string accesstoken, string company, string serviceCenter, string serviceOrder, string seg, DateTime? estStartTime, DateTime? estEndTime, int lineNo, string employeeNo, string employeeForemen, string messageCode);

        #endregion "Public methods"
    }
}

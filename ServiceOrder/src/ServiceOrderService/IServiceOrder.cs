/*
 * Declares a WCF service contract for service-order work: lunch, meal and clock-in/out orders and
 * tasks, starting and ending segments, tasks and travel, approvals, labor-time lookups, order
 * queries with paged variants, and creating, assigning, releasing and changing orders and
 * segments. Each method is one request-reply SOAP operation. A channel or proxy built on the
 * interface serialises the arguments into a request message tagged with the method's Action
 * string, then blocks until the reply tagged with its ReplyAction comes back. Every operation
 * takes an access token string first, and no state lives in the interface: Employee, ServiceOrder
 * and Task objects are passed in on each call, and the ServiceOrder, Task and SegmentTask values
 * some operations return are the same types others accept.
 */
namespace ServiceOrder.ServiceOrderService {
    using System.Data;
    
    
    /// <summary>
    /// ConfigurationName is the string an endpoint's contract setting in configuration must match
    /// for a channel factory or proxy to use that endpoint with this interface. Renaming the C#
    /// interface does not change it, and changing it without changing the configuration breaks
    /// endpoint lookup. Each Action below is formed from the contract namespace, the interface name
    /// and the operation name, and the ReplyAction appends Response. The service dispatches on
    /// these strings rather than on the C# method names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceOrderService.IServiceOrder")]
    public interface IServiceOrder {
        
        /// <summary>
        /// No operation sets IsOneWay, so every call, including those returning void, waits for a
        /// reply and surfaces a service fault as an exception at the caller. Because the Action is
        /// explicit, renaming this method leaves the wire contract unchanged. Its parameter names,
        /// however, become element names in the request body and its parameter order sets their
        /// sequence, so both must stay as the service expects. Note that companyName comes before
        /// ServiceCenter here.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateLunchOrder", ReplyAction="http://tempuri.org/IServiceOrder/CreateLunchOrderResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder CreateLunchOrder(string accesstoken, string companyName, string ServiceCenter, string TimeZone, string employeeNo);
        
        /// <summary>
        /// Accepts a ServiceOrder, the type CreateLunchOrder returns, so that result can be passed
        /// straight back in. The company, service center, time zone and employee number strings
        /// keep CreateLunchOrder's order, with the order object placed between the service center
        /// and the time zone.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateLunchTask", ReplyAction="http://tempuri.org/IServiceOrder/CreateLunchTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task CreateLunchTask(string accesstoken, string companyName, string ServiceCenter, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string TimeZone, string employeeNo);
        
        /// <summary>
        /// Unlike CreateLunchOrder, the service center string comes before the company string here.
        /// Both are plain strings, so swapping them compiles without warning and only the service
        /// sees the wrong values. IsNonService is a bool, so only true or false can be sent.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateClockInOutOrder", ReplyAction="http://tempuri.org/IServiceOrder/CreateClockInOutOrderResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder CreateClockInOutOrder(string accesstoken, string appServicecenter, string company, string TimeZone, bool IsNonService, string employeeNo);
        
        /// <summary>
        /// Returns nothing, yet the caller still blocks until the reply arrives, so a failure on
        /// the service side reaches the caller as an exception. startTime and endTime are
        /// serialised with their DateTimeKind: a Utc value is written with a Z suffix, a Local one
        /// with the client's offset, and an Unspecified one with neither. The Kind the caller sets
        /// therefore decides how the service reads the instant.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateClockInOutTaskManual", ReplyAction="http://tempuri.org/IServiceOrder/CreateClockInOutTaskManualResponse")]
        void CreateClockInOutTaskManual(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo);
        
        /// <summary>
        /// Takes exactly the same parameter list, in the same order, as CreateClockInOutTaskManual.
        /// Only the Action differs, so identical arguments reach a different service handler.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateMealTaskManual", ReplyAction="http://tempuri.org/IServiceOrder/CreateMealTaskManualResponse")]
        void CreateMealTaskManual(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo);
        
        /// <summary>
        /// Carries an employee, an order and a task together with a time range, a travel flag and
        /// mileage, plus laborData, an array of the KeyValuePair contract from the common
        /// components namespace. EstimatedMiles is a decimal, so a value such as 12.5 travels as
        /// the exact decimal 12.5 rather than a binary approximation. prcChanged is a string, not a
        /// bool, so whatever text the caller puts there is sent unchanged.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/AddLaborManual", ReplyAction="http://tempuri.org/IServiceOrder/AddLaborManualResponse")]
        void AddLaborManual(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, pribeVik.ServiceTechManager.DataContracts.Task objTask, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, bool isTravelTask, decimal EstimatedMiles, string createdBy, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData, string loggedInEmployeeNo, string prcChanged);
        
        /// <summary>
        /// Returns a Task built from a ServiceOrder plus company, service center, time zone and
        /// employee number. StartTask, EndTask, SendForApproval, EditTask and DeleteTask take that
        /// same Task type, so a returned task can be passed to them directly.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateGenericTask", ReplyAction="http://tempuri.org/IServiceOrder/CreateGenericTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.Task CreateGenericTask(string accesstoken, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string applicationServiceCenter, string TimeZone, string employeeNo);
        
        /// <summary>
        /// The start and end operations in this group return SegmentTask, while most order lookups
        /// further down return ServiceOrder. loadImageCount and loadTPOCount recur as an adjacent
        /// pair of bools in the same order across many operations, so swapping them compiles
        /// silently. dtUTCStartTime is an ordinary DateTime that carries its DateTimeKind on the
        /// wire; its name does not convert it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartSegment", ReplyAction="http://tempuri.org/IServiceOrder/StartSegmentResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask StartSegment(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime);
        
        /// <summary>
        /// Differs from StartSegment by taking the Task to start and by having no service center
        /// parameter, so company is the only location string it sends.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartTask", ReplyAction="http://tempuri.org/IServiceOrder/StartTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask StartTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task starttask, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime);
        
        /// <summary>
        /// Adds a Travelinfo object and a FilesUserData object to the StartSegment arguments,
        /// between applicationServiceCenter and the two load flags. Either object can be sent as
        /// null, which the serializer writes as a nil element; how the service treats that is
        /// decided on its side.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartTravel", ReplyAction="http://tempuri.org/IServiceOrder/StartTravelResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask StartTravel(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string applicationServiceCenter, pribeVik.ServiceTechManager.DataContracts.Travelinfo Triinfo, pribeVik.ServiceTechManager.DataContracts.FilesUserData map, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime);
        
        /// <summary>
        /// Reverses the StartTravel order of the location strings: appServicecenter comes before
        /// company here. EstimateMiles and ActualMiles are adjacent decimals, so swapping them also
        /// compiles silently. sendforapproval rides on this end call as a bool.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndTravel", ReplyAction="http://tempuri.org/IServiceOrder/EndTravelResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask EndTravel(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, decimal EstimateMiles, decimal ActualMiles, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime);
        
        /// <summary>
        /// Uses EndTravel's leading arguments without the two mileage values, then appends
        /// laborData, the KeyValuePair array that AddLaborManual and EndTask also take. createdBy
        /// comes before dtUTCEndTime, which in turn comes before laborData.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndSegment", ReplyAction="http://tempuri.org/IServiceOrder/EndSegmentResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask EndSegment(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData);
        
        /// <summary>
        /// Matches EndSegment except that the Task to end is inserted after the employee, so the
        /// two calls differ only in that argument and in their Action.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndTask", ReplyAction="http://tempuri.org/IServiceOrder/EndTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask EndTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task endtask, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData);
        
        /// <summary>
        /// Here approvedfrom comes before the order, and company precedes appServicecenter, the
        /// reverse of the end operations, which put appServicecenter first. Code moved between
        /// these calls must be reordered by name, not by position.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SendSegmentForApproval", ReplyAction="http://tempuri.org/IServiceOrder/SendSegmentForApprovalResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask SendSegmentForApproval(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string approvedfrom, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy);
        
        /// <summary>
        /// Same list as SendSegmentForApproval with the Task to approve added right after the
        /// employee.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SendForApproval", ReplyAction="http://tempuri.org/IServiceOrder/SendForApprovalResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask SendForApproval(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task approvetask, string approvedfrom, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy);
        
        /// <summary>
        /// Returns void, so success is known only from the absence of an exception. To see the
        /// stored times, the caller has to call another read operation.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EditTask", ReplyAction="http://tempuri.org/IServiceOrder/EditTaskResponse")]
        void EditTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task edittask, System.DateTime starttime, System.DateTime endtime, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string loggedInEmployeeNp);
        
        /// <summary>
        /// Unlike EditTask, this returns a SegmentTask, so the caller gets an object back from the
        /// delete. It takes no service center or time arguments.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/DeleteTask", ReplyAction="http://tempuri.org/IServiceOrder/DeleteTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask DeleteTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task deltask, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company);
        
        /// <summary>
        /// Returns a plain DateTime rather than a nullable one, so the reply always carries some
        /// date value. What the service sends when there is no clock-in cannot be told from the
        /// type.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetCurrentClockInTime", ReplyAction="http://tempuri.org/IServiceOrder/GetCurrentClockInTimeResponse")]
        System.DateTime GetCurrentClockInTime(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string appServicecenter, System.DateTime dateTime);
        
        /// <summary>
        /// Takes one date and returns an array of ClockInOut. The contract rules out neither an
        /// empty array nor a null reply, so callers iterating the result should allow for both.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetEmployeeClockInOutTimes", ReplyAction="http://tempuri.org/IServiceOrder/GetEmployeeClockInOutTimesResponse")]
        pribeVik.ServiceTechManager.DataContracts.ClockInOut[] GetEmployeeClockInOutTimes(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime date, string company);
        
        /// <summary>
        /// currentdateTime and entereddateTime are adjacent DateTimes of the same type, so only
        /// position keeps them apart. managelabor is a bool sent as given.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetIdleTaskList", ReplyAction="http://tempuri.org/IServiceOrder/GetIdleTaskListResponse")]
        pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetIdleTaskList(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string applicationServiceCenter, System.DateTime currentdateTime, System.DateTime entereddateTime, bool managelabor, string loggedInEmployeeNo);
        
        /// <summary>
        /// No list is passed in despite the operation's name, so whatever the service stores comes
        /// from these arguments and its own data. startTime is the only time value sent.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SaveIdleTaskList", ReplyAction="http://tempuri.org/IServiceOrder/SaveIdleTaskListResponse")]
        void SaveIdleTaskList(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string addedfrom, string company, string appServicecenter, string computername, System.DateTime startTime, string createdBy);
        
        /// <summary>
        /// Takes no time or order argument, so its result depends only on the employee, company,
        /// service center, the two load flags and what the service has stored.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetStartedSegmentTask", ReplyAction="http://tempuri.org/IServiceOrder/GetStartedSegmentTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask GetStartedSegmentTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount);
        
        /// <summary>
        /// Identifies one order by the strings SO and SOS together with an estimated start and end
        /// time. Both numbers are strings, so leading zeros or other formatting are sent exactly as
        /// the caller provides them.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrder", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrderResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder GetServiceOrder(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SO, string SOS, System.DateTime eststarttime, System.DateTime estendtime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo);
        
        /// <summary>
        /// Adds segmentid to the GetServiceOrder lookup keys, drops the two load flags, and returns
        /// a SegmentTask instead of a ServiceOrder.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSegmentTask", ReplyAction="http://tempuri.org/IServiceOrder/GetSegmentTaskResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask GetSegmentTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SO, string SOS, string segmentid, System.DateTime eststarttime, System.DateTime estendtime, string company, string ServiceCenter, string loggedInEmployeeNo);
        
        /// <summary>
        /// Returns the unpaged list for a service center. The next operation is its paged form,
        /// which inserts pageIndex, pageSize, orderBy and searchKey after serviceCenter and keeps
        /// the remaining arguments in the same order.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrdersByServiceCenter", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrdersByServiceCenterResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetServiceOrdersByServiceCenter(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount);
        
        /// <summary>
        /// pageIndex and pageSize are ints passed straight through, and orderBy and searchKey are
        /// free strings. The contract fixes neither whether pages count from zero or one nor which
        /// orderBy texts the service accepts.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetPagedServiceOrdersByServiceCenter", ReplyAction="http://tempuri.org/IServiceOrder/GetPagedServiceOrdersByServiceCenterResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetPagedServiceOrdersByServiceCenter(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount);
        
        /// <summary>
        /// orderDate is a nullable DateTime. Passing null sends a nil element, which the service
        /// can tell apart from any real date, including DateTime.MinValue.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetAssignedServiceOrders", ReplyAction="http://tempuri.org/IServiceOrder/GetAssignedServiceOrdersResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetAssignedServiceOrders(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, bool loadImageCount, bool loadTPOCount);
        
        /// <summary>
        /// Takes orderDate and orderEndDate as two nullable DateTimes, so either can be sent as nil
        /// independently of the other. It also adds an action string and the four paging arguments,
        /// and ends with loggedInEmployeeNo.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetPagedAssignedServiceOrders", ReplyAction="http://tempuri.org/IServiceOrder/GetPagedAssignedServiceOrdersResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetPagedAssignedServiceOrders(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, System.Nullable<System.DateTime> orderEndDate, string action, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo);
        
        /// <summary>
        /// Shares the paging arguments of the other paged queries but has no date range.
        /// showAllOrders is a bool placed right after the two load flags, so a positional literal
        /// list such as true, false, true is easy to misalign.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetPagedAssignedPlusAllOrderDetails", ReplyAction="http://tempuri.org/IServiceOrder/GetPagedAssignedPlusAllOrderDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetPagedAssignedPlusAllOrderDetails(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, bool showAllOrders, string loggedInEmployeeNo);
        
        /// <summary>
        /// Unpaged started-order query. The paged form below inserts the same four paging arguments
        /// after serviceCenter.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetStartedOrderTasks", ReplyAction="http://tempuri.org/IServiceOrder/GetStartedOrderTasksResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetStartedOrderTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount);
        
        /// <summary>
        /// Returns an array of ServiceOrder, the same element type as the other paged order
        /// queries, so its pages have the same shape as those of
        /// GetPagedServiceOrdersByServiceCenter.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetPagedStartedOrderTasks", ReplyAction="http://tempuri.org/IServiceOrder/GetPagedStartedOrderTasksResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetPagedStartedOrderTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount);
        
        /// <summary>
        /// Has the same parameter list as GetAssignedServiceOrders, including the nullable
        /// orderDate. Only the Action tells the service which query to run.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrdersWithAssignedOrders", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrdersWithAssignedOrdersResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetServiceOrdersWithAssignedOrders(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, bool loadImageCount, bool loadTPOCount);
        
        /// <summary>
        /// Returns LaborTimeRecord, the element type GetIdleTaskList also returns. Unlike that
        /// call, the two DateTimes here come before the company and service center.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetLaborTimeRecordsWithCurrentTasks", ReplyAction="http://tempuri.org/IServiceOrder/GetLaborTimeRecordsWithCurrentTasksResponse")]
        pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetLaborTimeRecordsWithCurrentTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime currentdateTime, System.DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo);
        
        /// <summary>
        /// Identical to GetLaborTimeRecordsWithCurrentTasks apart from a trailing source string and
        /// its Action.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetLaborTimeRecordsWithStartedTasks", ReplyAction="http://tempuri.org/IServiceOrder/GetLaborTimeRecordsWithStartedTasksResponse")]
        pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetLaborTimeRecordsWithStartedTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime currentdateTime, System.DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo, string source);
        
        /// <summary>
        /// Takes a startTime and returns a whole SegmentTask, whereas GetCurrentClockInTime takes a
        /// dateTime and returns only a DateTime. Both send employee, company and service center in
        /// that order.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetCurrentClockInDetails", ReplyAction="http://tempuri.org/IServiceOrder/GetCurrentClockInDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask GetCurrentClockInDetails(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string applicationServiceCenter, System.DateTime startTime);
        
        /// <summary>
        /// A shorter form of StartTask: the same employee, task, order and company in the same
        /// order, without the two load flags, and with startTime in place of dtUTCStartTime.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartTaskWithTime", ReplyAction="http://tempuri.org/IServiceOrder/StartTaskWithTimeResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask StartTaskWithTime(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task starttask, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, System.DateTime startTime);
        
        /// <summary>
        /// Compared with EndTask, this drops the load flags and laborData and puts endTime before
        /// createdBy instead of after it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndTaskWithTime", ReplyAction="http://tempuri.org/IServiceOrder/EndTaskWithTimeResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask EndTaskWithTime(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task endtask, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, System.DateTime endTime, string createdBy);
        
        /// <summary>
        /// Mirrors EndTaskWithTime without the task argument, again with endTime before createdBy.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndSegmentWithTime", ReplyAction="http://tempuri.org/IServiceOrder/EndSegmentWithTimeResponse")]
        pribeVik.ServiceTechManager.DataContracts.SegmentTask EndSegmentWithTime(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, System.DateTime endTime, string createdBy);
        
        /// <summary>
        /// Sends only the token and the employee, so any company, service center or time the
        /// service uses must come from the Employee object or its own records. Because it returns
        /// void, seeing which task was started needs a later read.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartLastActivatedTaskForAutoMealBreak", ReplyAction="http://tempuri.org/IServiceOrder/StartLastActivatedTaskForAutoMealBreakResponse")]
        void StartLastActivatedTaskForAutoMealBreak(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        /// <summary>
        /// Returns the CustomizeGridColumn array that SaveSegmentGridColumnOrder takes back. Both
        /// calls send the same employee number and company pair and no service center.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSegmentGridColumnOrder", ReplyAction="http://tempuri.org/IServiceOrder/GetSegmentGridColumnOrderResponse")]
        pribeVik.ServiceTechManager.DataContracts.CustomizeGridColumn[] GetSegmentGridColumnOrder(string accesstoken, string employeeNo, string company);
        
        /// <summary>
        /// Sends the whole column array in one call. An empty array serialises as an empty element
        /// and null as a nil element, and the service may treat the two differently.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SaveSegmentGridColumnOrder", ReplyAction="http://tempuri.org/IServiceOrder/SaveSegmentGridColumnOrderResponse")]
        void SaveSegmentGridColumnOrder(string accesstoken, string employeeNo, string company, pribeVik.ServiceTechManager.DataContracts.CustomizeGridColumn[] gridColumns);
        
        /// <summary>
        /// CultureID is an int here, while ReleaseOrderSegment, ReleaseOrderSegments and
        /// ChangeServiceOrder take cultureID as a string. The same value is passed as a number here
        /// and as text there. isComplete and IsContinue are both bools far apart in the list, and
        /// the returned string is the only result.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/UpdateSOSStatus", ReplyAction="http://tempuri.org/IServiceOrder/UpdateSOSStatusResponse")]
        string UpdateSOSStatus(string accesstoken, string company, bool isComplete, string EmployeeNo, string ForemanCode, string EmployeeName, int CultureID, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objSelectedOrder, string DataLanguage, bool IsContinue);
        
        /// <summary>
        /// The return type is written as DataContracts.ServiceManager.LaborSpecificDetails without
        /// a root prefix. C# resolves it by searching outward from ServiceOrder.ServiceOrderService
        /// through ServiceOrder to the global namespace, so a DataContracts namespace or type added
        /// closer in that chain would change what this binds to.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetLaborSpecificDetailForSpecificDates", ReplyAction="http://tempuri.org/IServiceOrder/GetLaborSpecificDetailForSpecificDatesResponse")]
        DataContracts.ServiceManager.LaborSpecificDetails[] GetLaborSpecificDetailForSpecificDates(string accesstoken, string employeeNo, System.DateTime startDate, System.DateTime endDate, string company, string DataLanguage);
        
        /// <summary>
        /// Sends an Employee and a ServiceOrder and returns nothing. The parameter is named
        /// serviceOrder rather than objServiceOrder, and that name is the element name the service
        /// reads.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SaveEmployeeAction", ReplyAction="http://tempuri.org/IServiceOrder/SaveEmployeeActionResponse")]
        void SaveEmployeeAction(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder);
        
        /// <summary>
        /// Returns a single string rather than a typed contract, so any structure in the result has
        /// to be parsed by the caller. Company, ServiceCenter and EmployeeNum are plain strings
        /// sent in that order.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetAllUnactionedData", ReplyAction="http://tempuri.org/IServiceOrder/GetAllUnactionedDataResponse")]
        string GetAllUnactionedData(string accesstoken, string Company, string ServiceCenter, string EmployeeNum);
        
        /// <summary>
        /// Returns an int whose meaning the contract does not describe. The service center and
        /// company arguments follow Starttime, in that order.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CheckClockInEntry", ReplyAction="http://tempuri.org/IServiceOrder/CheckClockInEntryResponse")]
        int CheckClockInEntry(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime Starttime, string ClockedinServiceCenter, string ClockedinCompany);
        
        /// <summary>
        /// Names the order and segment numbers SONumber and SOSNumber, where other operations use
        /// SO and SOS. Since these become element names, they cannot be renamed to match without
        /// the service matching too.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSOSStatus", ReplyAction="http://tempuri.org/IServiceOrder/GetSOSStatusResponse")]
        string GetSOSStatus(string accesstoken, string companyName, string SONumber, string SOSNumber, string employeeNo);
        
        /// <summary>
        /// The only operation returning a DataSet, the System.Data type the using directive above
        /// brings in. A DataSet carries its schema with its data in the reply, so the caller reads
        /// tables and columns by name rather than through a typed contract.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetWorkOrder", ReplyAction="http://tempuri.org/IServiceOrder/GetWorkOrderResponse")]
        DataSet GetWorkOrder(string accesstoken, string company, string Searchtext, string ServiceCenter, string employeeNo);
        
        /// <summary>
        /// Sends unit, customer and item details with contact strings, a Notes string, an Exists
        /// flag and the ServiceOrder. It returns ServiceQuoteRequestNotification entries, the type
        /// ServiceQuoteSettings also returns. The parameter named ServiceOrder shares its type's
        /// class name, but the type is spelled with its full namespace, so the two do not clash.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SaveServiceQuoteRequest", ReplyAction="http://tempuri.org/IServiceOrder/SaveServiceQuoteRequestResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceQuoteRequestNotification[] SaveServiceQuoteRequest(string accesstoken, pribeVik.ServiceTechManager.DataContracts.UnitDetails Unitdetails, pribeVik.ServiceTechManager.DataContracts.CustomerDetails Cusdetails, string Mobileno, string Email, string Notes, pribeVik.OrganisationManager.DataContracts.Employee employee, bool Exists, pribeVik.ServiceTechManager.DataContracts.ItemDetails[] itemdetails, pribeVik.ServiceTechManager.DataContracts.ServiceOrder ServiceOrder);
        
        /// <summary>
        /// Identifies the order by SO and SOS and passes sendCustomerMsg as a bool. It returns
        /// void, so nothing beyond the absence of a fault reports what was sent.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/WorkSiteSMS", ReplyAction="http://tempuri.org/IServiceOrder/WorkSiteSMSResponse")]
        void WorkSiteSMS(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, string SO, string SOS, bool sendCustomerMsg);
        
        /// <summary>
        /// Takes only strings and returns the same ServiceQuoteRequestNotification element type as
        /// SaveServiceQuoteRequest.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/ServiceQuoteSettings", ReplyAction="http://tempuri.org/IServiceOrder/ServiceQuoteSettingsResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceQuoteRequestNotification[] ServiceQuoteSettings(string accesstoken, string employeeNo, string Company, string ServiceCenter);
        
        /// <summary>
        /// Same types in the same order as GetServiceOrder, minus the trailing loggedInEmployeeNo.
        /// The time parameters here are named estStartTime and estEndTime, and XML element names
        /// are case-sensitive, so they do not match eststarttime and estendtime.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrderByUTC", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrderByUTCResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder GetServiceOrderByUTC(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SO, string SOS, System.DateTime estStartTime, System.DateTime estEndTime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount);
        
        /// <summary>
        /// BPid is a string key sent after SO. The return type is another
        /// DataContracts.ServiceManager type resolved by outward name lookup from the enclosing
        /// namespace.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetCustomerContactDetails", ReplyAction="http://tempuri.org/IServiceOrder/GetCustomerContactDetailsResponse")]
        DataContracts.ServiceManager.CustomerContact[] GetCustomerContactDetails(string accesstoken, string SO, string BPid, string company, string employeeNo, string DataLanguage);
        
        /// <summary>
        /// Returns an array of KeyValuePair entries rather than a fixed structure, so which entries
        /// appear is up to the service and the action string sent.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetNotificationCount", ReplyAction="http://tempuri.org/IServiceOrder/GetNotificationCountResponse")]
        pribeVik.CommonComponents.DataContracts.KeyValuePair[] GetNotificationCount(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, string action);
        
        /// <summary>
        /// Returns KeyValuePair entries rather than the created ServiceOrder.
        /// AssignServiceOrderSegment and ReleaseOrderSegments share this return type.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateNewServiceOrder", ReplyAction="http://tempuri.org/IServiceOrder/CreateNewServiceOrderResponse")]
        pribeVik.CommonComponents.DataContracts.KeyValuePair[] CreateNewServiceOrder(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder);
        
        /// <summary>
        /// The parameter named employeeNo has the type Employee, so the caller passes a full
        /// Employee object here. The reply is a single Address, the type the address lookups return
        /// as arrays.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/AddNewAddress", ReplyAction="http://tempuri.org/IServiceOrder/AddNewAddressResponse")]
        pribeVik.ServiceTechManager.DataContracts.Address AddNewAddress(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employeeNo, pribeVik.ServiceTechManager.DataContracts.Address address);
        
        /// <summary>
        /// Returns one SODefaultParameters value, resolved like the other
        /// DataContracts.ServiceManager types by outward name lookup.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSODefaultParameters", ReplyAction="http://tempuri.org/IServiceOrder/GetSODefaultParametersResponse")]
        DataContracts.ServiceManager.SODefaultParameters GetSODefaultParameters(string accesstoken, string employeeNo, string company, string serviceCenter, string DataLanguage);
        
        /// <summary>
        /// bpType and isLookup are ints, so any flag-like value is sent as a number.
        /// GetAllAddresses takes the same strings and isLookup but has no bpType.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetBusinessPartnerAddress", ReplyAction="http://tempuri.org/IServiceOrder/GetBusinessPartnerAddressResponse")]
        pribeVik.ServiceTechManager.DataContracts.Address[] GetBusinessPartnerAddress(string accesstoken, string employeeNo, string businessPartnerID, int bpType, string company, string searchText, int isLookup, string DataLanguage);
        
        /// <summary>
        /// byModel is an int placed before model and manufacturer. Those two are adjacent strings,
        /// so their order must be kept by hand.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetJobGroups", ReplyAction="http://tempuri.org/IServiceOrder/GetJobGroupsResponse")]
        pribeVik.ServiceTechManager.DataContracts.JobGroup[] GetJobGroups(string accesstoken, string employeeNo, string company, int byModel, string model, string manufacturer, string searchText, string DataLanguage);
        
        /// <summary>
        /// GetJobCodes, GetServiceTypes and GetLineOfBusinesses share one parameter list of
        /// employee number, company, search text and data language. They differ only in Action and
        /// in the element type returned.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetJobCodes", ReplyAction="http://tempuri.org/IServiceOrder/GetJobCodesResponse")]
        pribeVik.ServiceTechManager.DataContracts.JobCodes[] GetJobCodes(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceTypes", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceTypesResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceTypes[] GetServiceTypes(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetLineOfBusinesses", ReplyAction="http://tempuri.org/IServiceOrder/GetLineOfBusinessesResponse")]
        pribeVik.ServiceTechManager.DataContracts.LineOfBusiness[] GetLineOfBusinesses(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage);
        
        /// <summary>
        /// Same list as GetBusinessPartnerAddress without bpType, returning the same Address
        /// element type.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetAllAddresses", ReplyAction="http://tempuri.org/IServiceOrder/GetAllAddressesResponse")]
        pribeVik.ServiceTechManager.DataContracts.Address[] GetAllAddresses(string accesstoken, string employeeNo, string businessPartnerID, string company, string searchText, int isLookup, string DataLanguage);
        
        /// <summary>
        /// Returns a ServiceOrder. ReleaseOrderSegments instead returns KeyValuePair entries and
        /// adds an Employee after the order, while the first four string arguments are the same in
        /// both.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/ReleaseOrderSegment", ReplyAction="http://tempuri.org/IServiceOrder/ReleaseOrderSegmentResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder ReleaseOrderSegment(string accesstoken, string employeeNo, string company, string cultureID, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder);
        
        /// <summary>
        /// Takes only the Employee and the ServiceOrder after the token, so the company, service
        /// center and segment the service uses must come from those objects or its own records.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/AssignServiceOrderSegment", ReplyAction="http://tempuri.org/IServiceOrder/AssignServiceOrderSegmentResponse")]
        pribeVik.CommonComponents.DataContracts.KeyValuePair[] AssignServiceOrderSegment(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder);
        
        /// <summary>
        /// Takes both an employee number string and a full Employee object, the latter as the last
        /// argument.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/ReleaseOrderSegments", ReplyAction="http://tempuri.org/IServiceOrder/ReleaseOrderSegmentsResponse")]
        pribeVik.CommonComponents.DataContracts.KeyValuePair[] ReleaseOrderSegments(string accesstoken, string employeeNo, string company, string cultureID, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        /// <summary>
        /// Returns ServiceOrder entries for a company and a service center. Nothing in the request
        /// limits how many come back.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetOrdersForSOSRetry", ReplyAction="http://tempuri.org/IServiceOrder/GetOrdersForSOSRetryResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetOrdersForSOSRetry(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string servicecenter);
        
        /// <summary>
        /// Returns AlarmCode entries for one order and segment. company comes before SO and SOS,
        /// and employeeNo comes last.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetAlarmDetails", ReplyAction="http://tempuri.org/IServiceOrder/GetAlarmDetailsResponse")]
        pribeVik.ServiceTechManager.DataContracts.AlarmCode[] GetAlarmDetails(string accesstoken, string company, string SO, string SOS, string employeeNo);
        
        /// <summary>
        /// The order and segment are plain strings named serviceOrder and segment, not the
        /// ServiceOrder contract, and the result comes back as KeyValuePair entries.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreatePartReceipt", ReplyAction="http://tempuri.org/IServiceOrder/CreatePartReceiptResponse")]
        pribeVik.CommonComponents.DataContracts.KeyValuePair[] CreatePartReceipt(string accesstoken, string companyName, string employeeNo, string serviceOrder, string segment);
        
        /// <summary>
        /// Many string fields, such as customerCode, unitNo, modelNo and serialNo, are passed
        /// positionally, so a swap between any two compiles silently. The bool result is the only
        /// outcome reported, and the Employee is passed last.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/ChangeServiceOrder", ReplyAction="http://tempuri.org/IServiceOrder/ChangeServiceOrderResponse")]
        bool ChangeServiceOrder(string accesstoken, string employeeNo, string company, string cultureID, string ChangeUnitOnSOHeader, string serviceOrderNo, string serviceOrderSegmentNo, string customerCode, string unitNo, string modelNo, string serialNo, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        /// <summary>
        /// NoofRecords is typed as a string, so a record count such as 25 is sent as the text 25.
        /// showAll is a bool placed between it and the order number.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSegmentDetailsForAutoSuggest", ReplyAction="http://tempuri.org/IServiceOrder/GetSegmentDetailsForAutoSuggestResponse")]
        DataContracts.ServiceManager.SegmentDetailsMaster[] GetSegmentDetailsForAutoSuggest(string accesstoken, string searchText, string NoofRecords, bool showAll, string serviceOrderNo, string segmentNo, string unitNo, string segmentType, string companyNo, string employeeNo, string dataLanguage);
        
        /// <summary>
        /// Same leading search arguments and the same SegmentDetailsMaster element type as
        /// GetSegmentDetailsForAutoSuggest, without showAll or the order, segment, unit and segment
        /// type filters.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetOEMForAutoSuggest", ReplyAction="http://tempuri.org/IServiceOrder/GetOEMForAutoSuggestResponse")]
        DataContracts.ServiceManager.SegmentDetailsMaster[] GetOEMForAutoSuggest(string accesstoken, string searchText, string NoofRecords, string companyNo, string employeeNo, string dataLanguage);
        
        /// <summary>
        /// Sends every segment field as a separate string and returns only a bool.
        /// chargeableDepartment, serviceType, warrantyCode and OEM are adjacent strings, so their
        /// order must be kept exactly.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/UpdateSegmentDetails", ReplyAction="http://tempuri.org/IServiceOrder/UpdateSegmentDetailsResponse")]
        bool UpdateSegmentDetails(string accesstoken, string employeeNo, string company, string orderNo, string segmentNo, string segmentType, string chargeableDepartment, string serviceType, string warrantyCode, string OEM, string EEMSPAPIKey);
        
        /// <summary>
        /// Returns a plain string array for one order. Here serviceOrder is typed as string, so
        /// only the order number text is sent rather than the ServiceOrder contract used elsewhere.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrderSegments", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrderSegmentsResponse")]
        string[] GetServiceOrderSegments(string accesstoken, string companyNo, string employeeNo, string serviceOrder);
    }
}

#pragma warning disable 1591

namespace ServiceOrder.ServiceOrderService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceOrderClient : System.ServiceModel.ClientBase<ServiceOrder.ServiceOrderService.IServiceOrder>, ServiceOrder.ServiceOrderService.IServiceOrder {
        
        public ServiceOrderClient() {
        }
        
        public ServiceOrderClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceOrderClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceOrderClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceOrderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder CreateLunchOrder(string accesstoken, string companyName, string ServiceCenter, string TimeZone, string employeeNo) {
            return base.Channel.CreateLunchOrder(accesstoken, companyName, ServiceCenter, TimeZone, employeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task CreateLunchTask(string accesstoken, string companyName, string ServiceCenter, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string TimeZone, string employeeNo) {
            return base.Channel.CreateLunchTask(accesstoken, companyName, ServiceCenter, objServiceOrder, TimeZone, employeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder CreateClockInOutOrder(string accesstoken, string appServicecenter, string company, string TimeZone, bool IsNonService, string employeeNo) {
            return base.Channel.CreateClockInOutOrder(accesstoken, appServicecenter, company, TimeZone, IsNonService, employeeNo);
        }
        
        public void CreateClockInOutTaskManual(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo) {
            base.Channel.CreateClockInOutTaskManual(accesstoken, objEmployee, startTime, endTime, addedFrom, servicecenter, companyName, computerName, createdBy, loggedInEmployeeNo);
        }
        
        public void CreateMealTaskManual(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo) {
            base.Channel.CreateMealTaskManual(accesstoken, objEmployee, startTime, endTime, addedFrom, servicecenter, companyName, computerName, createdBy, loggedInEmployeeNo);
        }
        
        public void AddLaborManual(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, pribeVik.ServiceTechManager.DataContracts.Task objTask, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, bool isTravelTask, decimal EstimatedMiles, string createdBy, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData, string loggedInEmployeeNo, string prcChanged) {
            base.Channel.AddLaborManual(accesstoken, objEmployee, objServiceOrder, objTask, startTime, endTime, addedFrom, servicecenter, companyName, computerName, isTravelTask, EstimatedMiles, createdBy, laborData, loggedInEmployeeNo, prcChanged);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.Task CreateGenericTask(string accesstoken, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string applicationServiceCenter, string TimeZone, string employeeNo) {
            return base.Channel.CreateGenericTask(accesstoken, objServiceOrder, company, applicationServiceCenter, TimeZone, employeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask StartSegment(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime) {
            return base.Channel.StartSegment(accesstoken, employee, objServiceOrder, company, applicationServiceCenter, loadImageCount, loadTPOCount, dtUTCStartTime);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask StartTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task starttask1, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime) {
            return base.Channel.StartTask(accesstoken, employee, starttask1, objServiceOrder, company, loadImageCount, loadTPOCount, dtUTCStartTime);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask StartTravel(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string applicationServiceCenter, pribeVik.ServiceTechManager.DataContracts.Travelinfo Triinfo, pribeVik.ServiceTechManager.DataContracts.FilesUserData map, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime) {
            return base.Channel.StartTravel(accesstoken, employee, objServiceOrder, company, applicationServiceCenter, Triinfo, map, loadImageCount, loadTPOCount, dtUTCStartTime);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask EndTravel(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, decimal EstimateMiles, decimal ActualMiles, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime) {
            return base.Channel.EndTravel(accesstoken, employee, objServiceOrder, appServicecenter, company, approvedfrom, computername, sendforapproval, EstimateMiles, ActualMiles, loadImageCount, loadTPOCount, createdBy, dtUTCEndTime);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask EndSegment(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData) {
            return base.Channel.EndSegment(accesstoken, employee, objServiceOrder, appServicecenter, company, approvedfrom, computername, sendforapproval, loadImageCount, loadTPOCount, createdBy, dtUTCEndTime, laborData);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask EndTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task endtask1, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime, pribeVik.CommonComponents.DataContracts.KeyValuePair[] laborData) {
            return base.Channel.EndTask(accesstoken, employee, endtask1, objServiceOrder, appServicecenter, company, approvedfrom, computername, sendforapproval, loadImageCount, loadTPOCount, createdBy, dtUTCEndTime, laborData);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask SendSegmentForApproval(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string approvedfrom, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy) {
            return base.Channel.SendSegmentForApproval(accesstoken, employee, approvedfrom, objServiceOrder, company, appServicecenter, computername, createdBy);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask SendForApproval(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task approvetask, string approvedfrom, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy) {
            return base.Channel.SendForApproval(accesstoken, employee, approvetask, approvedfrom, objServiceOrder, company, appServicecenter, computername, createdBy);
        }
        
        public void EditTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task edittask1, System.DateTime starttime, System.DateTime endtime, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, string loggedInEmployeeNp) {
            base.Channel.EditTask(accesstoken, employee, edittask1, starttime, endtime, objServiceOrder, company, loggedInEmployeeNp);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask DeleteTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task deltask, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company) {
            return base.Channel.DeleteTask(accesstoken, employee, deltask, objServiceOrder, company);
        }
        
        public System.DateTime GetCurrentClockInTime(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string appServicecenter, System.DateTime dateTime) {
            return base.Channel.GetCurrentClockInTime(accesstoken, employee, company, appServicecenter, dateTime);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ClockInOut[] GetEmployeeClockInOutTimes(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime date, string company) {
            return base.Channel.GetEmployeeClockInOutTimes(accesstoken, employee, date, company);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetIdleTaskList(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string applicationServiceCenter, System.DateTime currentdateTime, System.DateTime entereddateTime, bool managelabor, string loggedInEmployeeNo) {
            return base.Channel.GetIdleTaskList(accesstoken, employee, company, applicationServiceCenter, currentdateTime, entereddateTime, managelabor, loggedInEmployeeNo);
        }
        
        public void SaveIdleTaskList(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string addedfrom, string company, string appServicecenter, string computername, System.DateTime startTime, string createdBy) {
            base.Channel.SaveIdleTaskList(accesstoken, employee, addedfrom, company, appServicecenter, computername, startTime, createdBy);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask GetStartedSegmentTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount) {
            return base.Channel.GetStartedSegmentTask(accesstoken, employee, companyName, applicationServiceCenter, loadImageCount, loadTPOCount);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder GetServiceOrder(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SO, string SOS, System.DateTime eststarttime, System.DateTime estendtime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo) {
            return base.Channel.GetServiceOrder(accesstoken, employee, SO, SOS, eststarttime, estendtime, company, ServiceCenter, loadImageCount, loadTPOCount, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask GetSegmentTask(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SO, string SOS, string segmentid, System.DateTime eststarttime, System.DateTime estendtime, string company, string ServiceCenter, string loggedInEmployeeNo) {
            return base.Channel.GetSegmentTask(accesstoken, employee, SO, SOS, segmentid, eststarttime, estendtime, company, ServiceCenter, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetServiceOrdersByServiceCenter(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount) {
            return base.Channel.GetServiceOrdersByServiceCenter(accesstoken, employee, companyName, serviceCenter, loadImageCount, loadTPOCount);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetPagedServiceOrdersByServiceCenter(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount) {
            return base.Channel.GetPagedServiceOrdersByServiceCenter(accesstoken, employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey, loadImageCount, loadTPOCount);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetAssignedServiceOrders(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, bool loadImageCount, bool loadTPOCount) {
            return base.Channel.GetAssignedServiceOrders(accesstoken, employee, companyName, serviceCenter, orderDate, loadImageCount, loadTPOCount);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetPagedAssignedServiceOrders(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, System.Nullable<System.DateTime> orderEndDate, string action, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo) {
            return base.Channel.GetPagedAssignedServiceOrders(accesstoken, employee, companyName, serviceCenter, orderDate, orderEndDate, action, pageIndex, pageSize, orderBy, searchKey, loadImageCount, loadTPOCount, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetPagedAssignedPlusAllOrderDetails(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, bool showAllOrders, string loggedInEmployeeNo) {
            return base.Channel.GetPagedAssignedPlusAllOrderDetails(accesstoken, employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey, loadImageCount, loadTPOCount, showAllOrders, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetStartedOrderTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount) {
            return base.Channel.GetStartedOrderTasks(accesstoken, employee, companyName, serviceCenter, loadImageCount, loadTPOCount);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetPagedStartedOrderTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount) {
            return base.Channel.GetPagedStartedOrderTasks(accesstoken, employee, companyName, serviceCenter, pageIndex, pageSize, orderBy, searchKey, loadImageCount, loadTPOCount);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetServiceOrdersWithAssignedOrders(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, bool loadImageCount, bool loadTPOCount) {
            return base.Channel.GetServiceOrdersWithAssignedOrders(accesstoken, employee, companyName, serviceCenter, orderDate, loadImageCount, loadTPOCount);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetLaborTimeRecordsWithCurrentTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime currentdateTime, System.DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo) {
            return base.Channel.GetLaborTimeRecordsWithCurrentTasks(accesstoken, employee, currentdateTime, entereddateTime, company, applicationServiceCenter, loggedInEmployeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord[] GetLaborTimeRecordsWithStartedTasks(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime currentdateTime, System.DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo, string source) {
            return base.Channel.GetLaborTimeRecordsWithStartedTasks(accesstoken, employee, currentdateTime, entereddateTime, company, applicationServiceCenter, loggedInEmployeeNo, source);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask GetCurrentClockInDetails(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string applicationServiceCenter, System.DateTime startTime) {
            return base.Channel.GetCurrentClockInDetails(accesstoken, employee, companyName, applicationServiceCenter, startTime);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask StartTaskWithTime(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task starttask, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string company, System.DateTime startTime) {
            return base.Channel.StartTaskWithTime(accesstoken, employee, starttask, objServiceOrder, company, startTime);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask EndTaskWithTime(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.Task endtask, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, System.DateTime endTime, string createdBy) {
            return base.Channel.EndTaskWithTime(accesstoken, employee, endtask, objServiceOrder, appServicecenter, company, approvedfrom, computername, sendforapproval, endTime, createdBy);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask EndSegmentWithTime(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, System.DateTime endTime, string createdBy) {
            return base.Channel.EndSegmentWithTime(accesstoken, employee, objServiceOrder, appServicecenter, company, approvedfrom, computername, sendforapproval, endTime, createdBy);
        }
        
        public void StartLastActivatedTaskForAutoMealBreak(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee) {
            base.Channel.StartLastActivatedTaskForAutoMealBreak(accesstoken, employee);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.CustomizeGridColumn[] GetSegmentGridColumnOrder(string accesstoken, string employeeNo, string company) {
            return base.Channel.GetSegmentGridColumnOrder(accesstoken, employeeNo, company);
        }
        
        public void SaveSegmentGridColumnOrder(string accesstoken, string employeeNo, string company, pribeVik.ServiceTechManager.DataContracts.CustomizeGridColumn[] gridColumns) {
            base.Channel.SaveSegmentGridColumnOrder(accesstoken, employeeNo, company, gridColumns);
        }
        
        public string UpdateSOSStatus(string accesstoken, string company, bool isComplete, string EmployeeNo, string ForemanCode, string EmployeeName, int CultureID, pribeVik.ServiceTechManager.DataContracts.ServiceOrder objSelectedOrder, string DataLanguage, bool IsContinue) {
            return base.Channel.UpdateSOSStatus(accesstoken, company, isComplete, EmployeeNo, ForemanCode, EmployeeName, CultureID, objSelectedOrder, DataLanguage, IsContinue);
        }
        
        public DataContracts.ServiceManager.LaborSpecificDetails[] GetLaborSpecificDetailForSpecificDates(string accesstoken, string employeeNo, System.DateTime startDate, System.DateTime endDate, string company, string DataLanguage) {
            return base.Channel.GetLaborSpecificDetailForSpecificDates(accesstoken, employeeNo, startDate, endDate, company, DataLanguage);
        }
        
        public void SaveEmployeeAction(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder) {
            base.Channel.SaveEmployeeAction(accesstoken, employee, serviceOrder);
        }
        
        public string GetAllUnactionedData(string accesstoken, string Company, string ServiceCenter, string EmployeeNum) {
            return base.Channel.GetAllUnactionedData(accesstoken, Company, ServiceCenter, EmployeeNum);
        }
        
        public int CheckClockInEntry(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, System.DateTime Starttime, string ClockedinServiceCenter, string ClockedinCompany) {
            return base.Channel.CheckClockInEntry(accesstoken, employee, Starttime, ClockedinServiceCenter, ClockedinCompany);
        }
        
        public string GetSOSStatus(string accesstoken, string companyName, string SONumber, string SOSNumber, string employeeNo) {
            return base.Channel.GetSOSStatus(accesstoken, companyName, SONumber, SOSNumber, employeeNo);
        }
        
        public System.Data.DataSet GetWorkOrder(string accesstoken, string company, string Searchtext, string ServiceCenter, string employeeNo) {
            return base.Channel.GetWorkOrder(accesstoken, company, Searchtext, ServiceCenter, employeeNo);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceQuoteRequestNotification[] SaveServiceQuoteRequest(string accesstoken, pribeVik.ServiceTechManager.DataContracts.UnitDetails Unitdetails, pribeVik.ServiceTechManager.DataContracts.CustomerDetails Cusdetails, string Mobileno, string Email, string Notes, pribeVik.OrganisationManager.DataContracts.Employee employee, bool Exists, pribeVik.ServiceTechManager.DataContracts.ItemDetails[] itemdetails, pribeVik.ServiceTechManager.DataContracts.ServiceOrder ServiceOrder) {
            return base.Channel.SaveServiceQuoteRequest(accesstoken, Unitdetails, Cusdetails, Mobileno, Email, Notes, employee, Exists, itemdetails, ServiceOrder);
        }
        
        public void WorkSiteSMS(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee objEmployee, string SO, string SOS, bool sendCustomerMsg) {
            base.Channel.WorkSiteSMS(accesstoken, objEmployee, SO, SOS, sendCustomerMsg);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceQuoteRequestNotification[] ServiceQuoteSettings(string accesstoken, string employeeNo, string Company, string ServiceCenter) {
            return base.Channel.ServiceQuoteSettings(accesstoken, employeeNo, Company, ServiceCenter);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder GetServiceOrderByUTC(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string SO, string SOS, System.DateTime estStartTime, System.DateTime estEndTime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount) {
            return base.Channel.GetServiceOrderByUTC(accesstoken, employee, SO, SOS, estStartTime, estEndTime, company, ServiceCenter, loadImageCount, loadTPOCount);
        }
        
        public DataContracts.ServiceManager.CustomerContact[] GetCustomerContactDetails(string accesstoken, string SO, string BPid, string company, string employeeNo, string DataLanguage) {
            return base.Channel.GetCustomerContactDetails(accesstoken, SO, BPid, company, employeeNo, DataLanguage);
        }

        public pribeVik.CommonComponents.DataContracts.KeyValuePair[] GetNotificationCount(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string companyName, string serviceCenter, string action) {
            return base.Channel.GetNotificationCount(accesstoken, employee, companyName, serviceCenter, action);
        }
						
		public pribeVik.CommonComponents.DataContracts.KeyValuePair[] CreateNewServiceOrder(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder)
        {
            return base.Channel.CreateNewServiceOrder(accesstoken, employee, serviceOrder);
        }

        public pribeVik.ServiceTechManager.DataContracts.Address AddNewAddress(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employeeNo, pribeVik.ServiceTechManager.DataContracts.Address address)
        {
            return base.Channel.AddNewAddress(accesstoken, employeeNo, address);
        }

        public DataContracts.ServiceManager.SODefaultParameters GetSODefaultParameters(string accesstoken, string employeeNo, string company, string serviceCenter, string DataLanguage)
        {
            return base.Channel.GetSODefaultParameters(accesstoken, employeeNo, company, serviceCenter, DataLanguage);
        }

        public pribeVik.ServiceTechManager.DataContracts.Address[] GetBusinessPartnerAddress(string accesstoken, string employeeNo, string businessPartnerID, int bpType, string company, string searchText, int isLookup, string DataLanguage)
        {
            return base.Channel.GetBusinessPartnerAddress(accesstoken, employeeNo, businessPartnerID, bpType, company, searchText, isLookup, DataLanguage);
        }

        public pribeVik.ServiceTechManager.DataContracts.JobGroup[] GetJobGroups(string accesstoken, string employeeNo, string company, int byModel, string model, string manufacturer, string searchText, string DataLanguage)
        {
            return base.Channel.GetJobGroups(accesstoken, employeeNo, company, byModel, model, manufacturer, searchText, DataLanguage);
        }

        public pribeVik.ServiceTechManager.DataContracts.JobCodes[] GetJobCodes(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            return base.Channel.GetJobCodes(accesstoken, employeeNo, company, searchText, DataLanguage);
        }

        public pribeVik.ServiceTechManager.DataContracts.ServiceTypes[] GetServiceTypes(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            return base.Channel.GetServiceTypes(accesstoken, employeeNo, company, searchText, DataLanguage);
        }

        public pribeVik.ServiceTechManager.DataContracts.LineOfBusiness[] GetLineOfBusinesses(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            return base.Channel.GetLineOfBusinesses(accesstoken, employeeNo, company, searchText, DataLanguage);

        }

        public pribeVik.ServiceTechManager.DataContracts.Address[] GetAllAddresses(string accesstoken, string employeeNo, string businessPartnerID, string company, string searchText, int isLookup, string DataLanguage)
        {
            return base.Channel.GetAllAddresses(accesstoken, employeeNo, businessPartnerID, company, searchText, isLookup, DataLanguage);
        }
        
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder ReleaseOrderSegment(string accesstoken, string employeeNo, string company, string cultureID, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder)
        {
            return base.Channel.ReleaseOrderSegment(accesstoken, employeeNo, company, cultureID, serviceOrder);
        }

        public pribeVik.CommonComponents.DataContracts.KeyValuePair[] AssignServiceOrderSegment(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder)
        {
            return base.Channel.AssignServiceOrderSegment(accesstoken, employee, serviceOrder);
        }

        public pribeVik.CommonComponents.DataContracts.KeyValuePair[] ReleaseOrderSegments(string accesstoken, string employeeNo, string company, string cultureID, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder, pribeVik.OrganisationManager.DataContracts.Employee employee)
        {
            return base.Channel.ReleaseOrderSegments(accesstoken, employeeNo, company, cultureID, serviceOrder, employee);
        }
		
        public pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] GetOrdersForSOSRetry(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee employee, string company, string servicecenter)
        {
            return base.Channel.GetOrdersForSOSRetry(accesstoken, employee, company, servicecenter);
        }

        public pribeVik.ServiceTechManager.DataContracts.AlarmCode[] GetAlarmDetails(string accesstoken, string company, string SO, string SOS, string employeeNo)
        {
            return base.Channel.GetAlarmDetails(accesstoken, company, SO, SOS, employeeNo);
        }

	

        public pribeVik.CommonComponents.DataContracts.KeyValuePair[] CreatePartReceipt(string accesstoken, string companyName, string employeeNo, string serviceOrder, string segment)
        {
            return base.Channel.CreatePartReceipt(accesstoken, companyName, employeeNo, serviceOrder, segment);
        }

        public bool ChangeServiceOrder(string accesstoken, string employeeNo, string company, string cultureID, string ChangeUnitOnSOHeader, string serviceOrderNo, string serviceOrderSegmentNo, string customerCode, string unitNo, string modelNo, string serialNo, pribeVik.OrganisationManager.DataContracts.Employee employee)
        {
            return base.Channel.ChangeServiceOrder(accesstoken, employeeNo, company, cultureID, ChangeUnitOnSOHeader, serviceOrderNo, serviceOrderSegmentNo, customerCode, unitNo, modelNo, serialNo, employee);
        }

        public DataContracts.ServiceManager.SegmentDetailsMaster[] GetSegmentDetailsForAutoSuggest(string accesstoken, string searchText, string NoofRecords, bool showAll, string serviceOrderNo, string segmentNo, string unitNo, string segmentType, string companyNo, string employeeNo, string dataLanguage) {
            return base.Channel.GetSegmentDetailsForAutoSuggest(accesstoken, searchText, NoofRecords, showAll, serviceOrderNo, segmentNo, unitNo, segmentType, companyNo, employeeNo, dataLanguage);
        }

        public DataContracts.ServiceManager.SegmentDetailsMaster[] GetOEMForAutoSuggest(string accesstoken, string searchText, string NoofRecords, string companyNo, string employeeNo, string dataLanguage) {
            return base.Channel.GetOEMForAutoSuggest(accesstoken, searchText, NoofRecords, companyNo, employeeNo, dataLanguage);
        }

        public bool UpdateSegmentDetails(string accesstoken, string employeeNo, string company, string orderNo, string segmentNo, string segmentType, string chargeableDepartment, string serviceType, string warrantyCode, string OEM, string EEMSPAPIKey) {
            return base.Channel.UpdateSegmentDetails(accesstoken, employeeNo, company, orderNo, segmentNo, segmentType, chargeableDepartment, serviceType, warrantyCode, OEM, EEMSPAPIKey);
        }

        public string[] GetServiceOrderSegments(string accesstoken, string companyNo, string employeeNo, string serviceOrder) {
            return base.Channel.GetServiceOrderSegments(accesstoken, companyNo, employeeNo, serviceOrder);
        }
    }
}
#pragma warning restore 1591

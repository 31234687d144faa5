using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using DataContracts.ServiceManager.DataContracts;
using pribeVik.CommonComponents.DataContracts;

namespace pribeVik.ServiceTechManager.ServiceContract
{
    [ServiceContract]
    public partial interface ILaborTimeRecords
    {

        #region "Public methods"

        /// <summary>
        /// Inserts a new record of LaborTimeStamp in the database
        /// </summary>
        /// <param name="objLaborTimeRecord">LaborTimeRecord object</param>
        [OperationContract]
        void Insert(string accesstoken, Employee employee, string AddedFrom, LaborTimeRecord objLaborTimeRecord, string company, [MessageParameter(Name = "appServicenter")] string appServicecenter, string computername, string createdBy, KeyValuePair[] laborData);

        /// <summary>
        /// Updates an existing record of LaborTimeStamp in the database
        /// </summary>
        /// <param name="objLaborTimeRecord">LaborTimeRecord</param>
        /// <param name="company">Company Name</param>
        [OperationContract]
        void Update(string accesstoken, Employee employee, string addedFrom, LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, int timeLogID, string createdBy, KeyValuePair[] laborData, string prcChanged, string loggedInEmployeeNo);

        /// <summary>
        /// Deletes an existing record of LaborTimeStamp from the database
        /// </summary>
        /// <param name="objLaborTimeRecord">LaborTimeRecord</param>
        /// <param name="company">Company Name</param>
        [OperationContract]
        void Delete(string accesstoken, Employee employee, string AddedFrom, LaborTimeRecord objLaborTimeRecord, string company, string createdBy, string loggedInEmployeeNo);

        /// <summary>
        /// Rebuilds the idle task list after a labor record is removed, from startDate onward. The
        /// meal or idle service center is passed separately from the application service center, so
        /// the two can differ.
        /// </summary>
        [OperationContract]
        void GetAndSaveIdelTaskListAfterDelete(string accesstoken, LaborTimeRecord LaborTimeRecord, Employee employee, DateTime startDate, string applicationServiceCenter, string AddedFrom, string companyName, string computername, string MealIdleServiceCenter, string createdBy);

        /// <summary>
        /// Returns LaborTime object based on required parameters
        /// </summary>
        /// <returns>LaborTimeRecord objects</returns>
        [OperationContract]
        LaborTimeRecord[] GetLaborTimeRecords(string accesstoken, Employee employee, DateTime date, string company, string applicationServiceCenter);

        /// <summary>
        /// Returns an int count of labor records whose span matches starttime to endtime for the
        /// employee and segment. The labor record ID and time log ID are passed in, so a caller
        /// checking an edit can name the record that is being changed.
        /// </summary>
        [OperationContract]
        int GetMatchingLaborTimeRecords(string accesstoken, DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, string segmentid, string company, int timeLogID);

        /// <summary>
        /// This method gets Last Logged labor record for employee on a given service order.
        /// If the empno and so is not matching it returns null
        /// </summary>
        /// <param name="objServiceOrder"></param>
        /// <param name="objTask"></param>
        /// <param name="servicecenter"></param>
        /// <param name="company"></param>
        /// <param name="TimeZone"></param>
        /// <returns>LaborTimeRecord found using date>=laborrecord.startime date</returns>
        [OperationContract]
        LaborTimeRecord GetLaborTimeRecord(string accesstoken, ServiceOrder objServiceOrder, Task objTask, string servicecenter, string company, string TimeZone, Employee employee);

        /// <summary>
        /// This method gets Last Logged labor record for employee on a given service order.
        /// If the empno and so is not matching it returns null
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="date"></param>
        /// <param name="company"></param>
        /// <returns>LaborTimeRecord found using labortimerecordid</returns>
        [OperationContract]
        LaborTimeRecord GetMatchingLaborTimeRecord(string accesstoken, Employee employee, DateTime date, string company, string applicationServiceCenter, int labortimerecordid, string loggedInEmployeeNo);

        /// <summary>
        /// Same shape as GetLaborTimeRecords, but the name says results are not limited to the
        /// single company passed in.
        /// </summary>
        [OperationContract]
        LaborTimeRecord[] GetLaborTimeRecordsFromAllCompanies(string accesstoken, Employee employee, DateTime date, string company, string applicationServiceCenter, string loggedInEmployeeNo);

        /// <summary>
        /// EmployeeIds is a single string rather than an array, so several employees must be packed
        /// into one value in whatever format the implementation parses.
        /// </summary>
        [OperationContract]
        LaborSummary[] GetLaborSummaryRecords(string accesstoken, Employee employee, DateTime fromDate, DateTime toDate, string EmployeeIds);

        /// <summary>
        /// Takes the same date range and packed EmployeeIds string as the summary call, plus
        /// recordType to choose which kind of detail rows come back.
        /// </summary>
        [OperationContract]
        LaborDetail[] GetLaborDetailRecords(string accesstoken, Employee employee, DateTime fromDate, DateTime toDate, string EmployeeIds, string recordType);

        /// <summary>
        /// Status is free text, so a value the implementation does not recognise is not rejected by
        /// the contract itself.
        /// </summary>
        [OperationContract]
        Timelog[] GetTimelogData(string accesstoken, Employee employee, string status);

        /// <summary>
        /// timelogIds is one string holding every ID to delete, not an array. The int result is
        /// returned to the caller and its meaning is set by the implementation.
        /// </summary>
        [OperationContract]
        int DeleteTimelogData(string accesstoken, Employee employee, [MessageParameter(Name = "timelogIds")] string timelogIDs);

        /// <summary>
        /// Paged with pageIndex and pageSize. isApprove is a string, not a bool, so the caller
        /// sends the approval filter as text.
        /// </summary>
        [OperationContract]
        ApproveLaborDetails[] GetALLLaborTimeRecordsForApproveLabor(string accesstoken, string employee, DateTime fromdate, DateTime toDate, string company, string applicationServiceCenter, string isApprove, string serviceOrder, int pageIndex, int pageSize, string DataLanguage, string loggedInEmployeeNo);

        /// <summary>
        /// This method approves the labor records.
        /// </summary>
        /// <param name="company"></param>
        /// <param name="approver"></param>
        /// <param name="origin"></param>
        /// <param name="language"></param>
        /// <param name="sequenceNos"></param>
        [OperationContract]
        bool ApproveLabors(string accesstoken, string company, string approver, string origin, string language, int[] sequenceNos, string EmployeeNo);

        /// <summary>
        /// given the labortimerecord details, we can update the old labor records in the database
        /// and it records timelog data regarding who placed the old entries.
        /// </summary>
        /// <param name="employee">employee information(based on the empno, names will be taken)</param>
        /// <param name="addedFrom">Is it modified from client or ui(web)</param>
        /// <param name="objLaborTimeRecord">labor record which to be modified, it contains which labor record to be modified
        /// </param>
        /// <param name="company">The Company of the user (in which the labor record is being modified)</param>
        /// <param name="appServicenter">Servicecenter in which the loged user is working</param>
        /// <param name="computername">computername of the user, It will be saved in the timelog to verify from where it is being accessed.</param>
        /// <param name="timeLogID">It is the timelogID, If it is there, it will be written in the plt_LaborTime, if not it does not fill</param>
        /// <param name="createdBy">Person/entity who is using this method</param>
        /// <param name="laborData">if there are user defined fields (we can make use of generic keyvalue pair to make any no of User Defined Fields</param>
        [OperationContract]
        void UpdateLaborRecord(string accesstoken, Employee employee, string addedFrom, LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, int timeLogID, string createdBy, KeyValuePair[] laborData, string prcChanged, string loggedInEmployeeNo);

        #endregion "Public methods"


    }
}

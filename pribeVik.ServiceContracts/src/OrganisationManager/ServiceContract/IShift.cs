/*
 * WCF contract for reading, saving and deleting shifts. Most operations come in pairs: a plain
 * form and an Extend/eXtend form that also takes a company and often a service center. The plain
 * delete works on a numeric id, while its eXtend counterpart identifies the shift by name, service
 * center and company. Shifts are read by id, by name or as a list for a service center and
 * employee.
 */
using System.ServiceModel;
using pribeVik.OrganisationManager.DataContracts;

namespace pribeVik.OrganisationManager.ServiceContract
{
    /// <summary>
    /// Shift definitions, implemented by ShiftService.
    /// </summary>
    [ServiceContract]
    public interface IShift
    {
        [OperationContract]
        Shift[] GetShiftsFromExtend(string accesstoken, string servicecenter, Employee employee, string company);

        [OperationContract]
        Shift[] GetShifts(string accesstoken, string servicecenter, Employee employee);

        [OperationContract]
        bool DeleteShift(string accesstoken, string employeeNo, int shiftid);

        [OperationContract]
        bool DeleteShiftFromeXtend(string accesstoken, string employeeNo, string servicecenter, string shiftname, string companyname);

        /// <summary>
        /// In the message this argument is named ShiftID. Renaming the C# parameter leaves clients
        /// working, but changing that Name breaks existing callers.
        /// </summary>
        [OperationContract]
        Shift GetShiftByID(string accesstoken, [MessageParameter(Name = "ShiftID")] int shiftid, string servicecenter, Employee employee);

        [OperationContract]
        Shift GetShiftByName(string accesstoken, string shftname, string servicecenter, Employee employee);

        [OperationContract]
        Shift GetShiftByNameFromeXtend(string accesstoken, string shftname, string servicecenter, Employee employee, string company);

        [OperationContract]
        string[] GetMasterShifts(string accesstoken, string employeeNo);

        [OperationContract]
        int SaveShift(string accesstoken, Shift shift, Employee employee);

        /// <summary>
        /// Unlike SaveShift, this form takes the service center and company explicitly instead of
        /// only the employee.
        /// </summary>
        [OperationContract]
        int SaveShiftInExtend(string accesstoken, Shift shift, Employee employee, string servicecenter, string company);
    }
}

using System.ServiceModel;
using pribeVik.OrganisationManager.DataContracts;

namespace pribeVik.OrganisationManager.ServiceContract
{
    /// <summary>
    /// Break definitions of shifts, implemented by BreakService.
    /// </summary>
    [ServiceContract]
    public interface IBreak
    {
        /// <summary>
        /// Gets the breaks.
        /// </summary>
        [OperationContract]
        Break[] GetAllBreaks(string accesstoken, int shiftid, Employee employee);

        /// <summary>
        /// Gets the breaks.
        /// </summary>
        [OperationContract]
        Break[] GetAllBreaksbyShift(string accesstoken, string shiftname, Employee employee);

        /// <summary>
        /// Deletes the break.
        /// </summary>
        [OperationContract]
        bool DeleteBreak(string accesstoken, string employeeNo, int shiftid, int breakid);

        /// <summary>
        /// Deletes a break by break id and company name.
        /// </summary>
        [OperationContract]
        bool DeleteBreakFromeXtend(string accesstoken, int breakid, string companyname, string employeeNo);

        [OperationContract]
        int SaveBreak(string accesstoken, Break newbreak, Employee employee);

        [OperationContract]
        int SaveBreakIneXtend(string accesstoken, Break newbreak, Employee employee, string servicecenter, string companyname);

        [OperationContract]
        Break[] GetAllBreaksFromeXtend(string accesstoken, int shiftid, Employee employee, string servicecenter, string companyname);
    }
}

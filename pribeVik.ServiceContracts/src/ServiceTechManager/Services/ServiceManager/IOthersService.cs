/*
 * WCF service contract for listing, adding, updating and deleting the "other" lines of a service
 * order segment, and for auto-suggesting cost components. Every operation takes the access token
 * first.
 */
using System.ServiceModel;
using pribeVik.ServiceTechManager.DataContracts;


namespace pribeVik.ServiceTechManager.Services.ServiceManager
{
    [ServiceContract]
    public interface IOthersService
    {
        [OperationContract]
        Others[] GetOthers(string accesstoken, string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage);

        [OperationContract]
        Others[] GetCostComponentForAutoSuggest(string accesstoken, string searchText, int noOfRecords, string companyName, string serviceCenter, string employeeNo, string DataLanguage);

        /// <summary>
        /// Adds a line for a cost component with estimated and actual quantities, and returns an
        /// int.
        /// </summary>
        [OperationContract]
        int SaveOtherlines(string accesstoken, string companyName, string serviceOrder, string segment, string costcomp, decimal estimatedQuantity, decimal actualQuantity, string EmployeeID);

        /// <summary>
        /// The line to delete is identified by a string number here, but UpdateOtherLines takes an
        /// int.
        /// </summary>
        [OperationContract]
        string DeleteOtherlines(string accesstoken, string companyName, string serviceOrder, string segment, string otherLineNo, string employeeNo);

        [OperationContract]
        string UpdateOtherLines(string accesstoken, string companyName, string serviceOrder, string segment, decimal quantity, int otherLineNo, string employeeNo);

    }
}

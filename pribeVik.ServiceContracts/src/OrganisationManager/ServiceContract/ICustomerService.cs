/*
 * WCF contract for customer look-ups and quick adds. Every operation takes the access token first.
 * Results come back as CustomerDetails, either one record or an array.
 */
using System.ServiceModel;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.OrganisationManager.ServiceContract
{
    /// <summary>
    /// Customer look-ups, implemented by CustomerService.
    /// </summary>
    [ServiceContract]
    public interface ICustomerService
    {
        /// <summary>
        /// NoofRecords is a string here, while GetCustomers takes its paging values as ints.
        /// </summary>
        [OperationContract]
        CustomerDetails[] GetCustomerDetails(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage);

        [OperationContract]
        CustomerDetails QuickAddCustomer(string accesstoken, string employeeNo, CustomerDetails customerDetails);

        /// <summary>
        /// company and employeeNo are in the opposite order from GetCustomerDetails, so callers
        /// that pass arguments by position must follow each signature.
        /// </summary>
        [OperationContract]
        CustomerDetails[] GetCustomers(string accesstoken, string employeeNo, string company, string searchText, int isLookup, int pageSize, int index, string DataLanguage);
    }
}

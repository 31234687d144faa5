/*
 * WCF service contract for Ixberia settings kept per distributor, a user session link and
 * validation of parts against Ixberia. Every operation except GetUser takes an access token and
 * employee number first.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DataContracts.IxberiaSetup;
using pribeVik.IxberiaSetup.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.Ixberia.Services
{
    /// <summary>
    /// Ixberia parts catalogue settings and part validation, implemented by the Ixberia service class.
    /// </summary>
    [ServiceContract]
    public interface IIxberia
    {
        /// <summary>
        /// Only this operation declares IxberiaExceptions as a typed fault, with the action, name
        /// and namespace shown, so clients can catch FaultException&lt;IxberiaExceptions&gt; from
        /// it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxberiaExceptions), Action = "http://tempuri.org/IIxberia/SaveIxberiaDetailsIxberiaExceptionsFault", Name = "IxberiaExceptions", Namespace = "http://schemas.datacontract.org/2004/07/pribeVik.Ixberia.Services")]
        string SaveIxberiaDetails(string accesstoken, string employeeNo, string IxberiadistributerId, string Ixberiadistributer, string DistributerPassword, string DistributercallbackUrl, string Distributerid, string IxberiaCSSUrl, string Username);

        /// <summary>
        /// Distributerid is the same key that GetIxberiaDetails takes to select one record.
        /// </summary>
        [OperationContract]
        int DeleteIxberiaDetails(string accesstoken, string employeeNo, string Distributerid);

        [OperationContract]
        IxberiaDetails[] GetAllIxberiaDetails(string accesstoken, string employeeNo);

        [OperationContract]
        IxberiaDetails GetIxberiaDetails(string accesstoken, string employeeNo, string Distributerid);

        [OperationContract]
        int SaveUserSessionID(string accesstoken, string employeeNo, int employeeId, string userSessionId);

        /// <summary>
        /// Keyed only by a session id; unlike every other operation here, it takes no access token.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> GetUser(string userSessionId);

        /// <summary>
        /// Parts are passed both as the partList string and as itemDetails.
        /// </summary>
        [OperationContract]
        ServiceOrderParts[] ValidatePartsFromIxberia(string accesstoken, string employeeNo, string companyName, string businessPartnerId, string businessPartnerCurrency, string partList, Items[] itemDetails, string ixberiaSession, string userSession, string userId, int segmentLength, string DataLanguage);
    }
}

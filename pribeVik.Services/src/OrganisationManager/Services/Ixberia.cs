/*
 * Exposes Ixberia distributor settings, user session mapping and parts validation as per-call WCF
 * operations. Most methods first check the access token against employeeNo, throwing
 * UnauthorizedAccessException("AUTHORIZATIONFAILED") on a mismatch. They then pass their remaining
 * arguments to KManager and return its result; employeeNo and the token go no further than that
 * check. GetUser takes only a session id and hands it to KManager. Exceptions reach the caller
 * unchanged, since every catch only rethrows.
 */
using DataContracts.IxberiaSetup;
using pribeVik.Common;
using pribeVik.Ixberia.Services;
using pribeVik.ZalbeDor;
using pribeVik.IxberiaSetup.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace pribeVik.OrganisationManager.Services
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class Ixberia : IIxberia
    {
        /// <summary>
        /// Hands the seven distributor settings to KManager in the order received and returns its
        /// string result.
        /// </summary>
        public string SaveIxberiaDetails(string accesstoken, string employeeNo, string IxberiadistributerId, string Ixberiadistributer, string DistributerPassword, string DistributercallbackUrl, string Distributerid, string IxberiaCSSUrl, string Username)
        {
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");

                return KManager.SaveIxberiaDetails(IxberiadistributerId, Ixberiadistributer, DistributerPassword, DistributercallbackUrl, Distributerid, IxberiaCSSUrl, Username);
            }
            catch
            {
                // The bare throw rethrows with the original stack trace, so the try block changes
                // nothing about what the caller sees.
                throw;
            }

        }
        public int DeleteIxberiaDetails(string accesstoken, string employeeNo, string Distributerid)
        {
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                // Returns KManager's int result for the given distributor id unchanged.
                return KManager.DeleteIxberiaDetails(Distributerid);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IxberiaDetails[] GetAllIxberiaDetails(string accesstoken, string employeeNo)
        {
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                return KManager.GetAllIxberiaDetails();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IxberiaDetails GetIxberiaDetails(string accesstoken, string employeeNo, string Distributerid)
        {
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                return KManager.GetIxberiaDetails(Distributerid);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// employeeNo authorises the call, while employeeId is what KManager stores against the
        /// session id. 0 is returned once that call completes, so a failed save shows up only as an
        /// exception.
        /// </summary>
        public int SaveUserSessionID(string accesstoken, string employeeNo, int employeeId, string userSessionId)
        {
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                KManager.SaveUserSessionID(employeeId, userSessionId);
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Returns the key-value map KManager builds for the given session id.
        /// </summary>
        public Dictionary<string, string> GetUser(string userSessionId)
        {
            try
            {
                return KManager.GetUser(userSessionId);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// There is no try block here, so any exception from the token check or from KManager
        /// propagates directly. In effect this matches the rethrowing methods above.
        /// </summary>
        public ServiceOrderParts[] ValidatePartsFromIxberia(string accesstoken, string employeeNo, string companyName, string businessPartnerId,string businessPartnerCurrency, string partList, Items[] itemDetails, string ixberiaSession, string userSession, string userId, int segmentLength, string DataLanguage)
        {
            if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
            return KManager.ValidatePartsFromIxberia(companyName, businessPartnerId, businessPartnerCurrency, partList, itemDetails, ixberiaSession, userSession, userId, segmentLength, DataLanguage);
        }
    }
}

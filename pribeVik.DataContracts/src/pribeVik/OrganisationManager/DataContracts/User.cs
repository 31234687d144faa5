/*
 * Holds a user's employee number, name, type, phone, email, service center code and name, and an
 * access token, all as strings for data contract and binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class User
    {
        [DataMember]
        public string UserEmployeeNo { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserType { get; set; }

        [DataMember]
        public string CellNo { get; set; }

        [DataMember]
        public string EmailId { get; set; }

        [DataMember]
        public string ServiceCenterCode { get; set; }

        [DataMember]
        public string ServiceCenterName { get; set; }

        /// <summary>
        /// The token is a plain serialized string, so it is sent and logged along with the rest of
        /// the object.
        /// </summary>
        [DataMember]
        public string AccessToken { get; set; }

    }
}

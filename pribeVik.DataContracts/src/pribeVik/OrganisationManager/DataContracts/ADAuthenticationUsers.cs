/*
 * Carries a user's login name, display name and email as three strings for data contract transfer.
 */
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [DataContract]
    public class ADAuthenticationUsers
    {
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Email { get; set; }
    }
}

/*
 * Holds a role's name, description, creation and modification times and an edit flag; it has a
 * data contract but, unlike most types here, no [Serializable].
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [DataContract]
    public class RoleDetails
    {
        [DataMember]
        public string RoleName { get; set; }

        [DataMember]
        public string RoleDescription { get; set; }

        [DataMember]
        public DateTime CreatedOn { get; set; }

        [DataMember]
        public DateTime ModifiedOn { get; set; }

        [DataMember]
        public bool Edit { get; set; }
    }
}

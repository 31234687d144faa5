/*
 * A job code with its description, integer unique id and service type; marked [Serializable] as
 * well as [DataContract], so serializers that look for either attribute accept it.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{

    [Serializable]
    [DataContract]
    public class JobCodes
    {
        [DataMember]
        public string JobCode { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int JobCodeUniqueID { get; set; }
        [DataMember]
        public string ServiceType { get; set; }
        [DataMember]
        public string ServiceTypeDescription { get; set; }
    }
}

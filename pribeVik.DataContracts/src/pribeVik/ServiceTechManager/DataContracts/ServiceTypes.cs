/*
 * A service type code and its description, marked both [Serializable] and [DataContract].
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{

    [Serializable]
    [DataContract]
    public class ServiceTypes
    {
        [DataMember]
        public string ServiceType { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}

/*
 * Links a job group code and description to a model and manufacturer; like JobCodes, it is marked
 * both [Serializable] and [DataContract].
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class JobGroup
    {
        [DataMember]
        public string JobGroupCode { get; set; }
        [DataMember]
        public string JobGroupDescription { get; set; }
        [DataMember]
        public string Model { get; set; }
        [DataMember]
        public string Manufacturer { get; set; }
    }
}

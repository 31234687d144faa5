/*
 * A service center's code and name, with an Isactive flag that defaults to false when not set.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class ServiceCenter
    {
        [DataMember]
        public string ServiceCenterCode { get; set; }
        [DataMember]
        public string ServiceCenterName { get; set; }
        [DataMember]
        public bool Isactive { get; set; }
    }
}

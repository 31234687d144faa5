/*
 * A line-of-business code and its description, serialized under these exact member names.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class LineOfBusiness
    {
        [DataMember]
        public string LineOfBusinessCode { get; set; }
        [DataMember]
        public string LineOfBusinessDesc { get; set; }
    }
}

/*
 * Carries one file's bytes with its company, order, segment, name and type; each member is
 * serialized under its exact property name, SeviceOrder included.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class FileDetails
    {
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public string SeviceOrder { get; set; }
        [DataMember]
        public string SegmentNo { get; set; }
        [DataMember]
        public string FileName { get; set; }
        [DataMember]
        public byte[] FileData { get; set; }
        [DataMember]
        public string FileType { get; set; }
    }
}

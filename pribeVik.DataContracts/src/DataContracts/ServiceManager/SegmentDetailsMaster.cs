/*
 * Pairs a warranty code and an OEM code, each with its description, as four strings.
 */
namespace DataContracts.ServiceManager {
    using System.Runtime.Serialization;

    public class SegmentDetailsMaster
    {
        [DataMember]
        public string WarrantyCode { get; set; }

        [DataMember]
        public string WarrantyDescription { get; set; }

        [DataMember]
        public string OEMCode { get; set; }

        [DataMember]
        public string OEMDescription { get; set; }
    }
}

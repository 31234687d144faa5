/*
 * A model row with its manufacturer, equipment type, product category and line of business;
 * LOBCode and LOBDescription are flattened strings here, not a nested LineOfBusiness object.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class Models
    {
        [DataMember]
        public string ModelCode { get; set; }
        [DataMember]
        public string ModelDescription { get; set; }
        [DataMember]
        public string ManufacturerCode { get; set; }
        [DataMember]
        public string ManufacturerDescription { get; set; }
        [DataMember]
        public string EquipmentType { get; set; }
        [DataMember]
        public string ProductCategory { get; set; }
        [DataMember]
        public string LOBCode { get; set; }
        [DataMember]
        public string LOBDescription { get; set; }
    }
}

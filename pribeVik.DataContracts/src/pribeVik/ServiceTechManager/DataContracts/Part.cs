/*
 * Describes one part line as a data contract: its code, description, warehouse, unit, price,
 * delivery type and delivered quantity as a whole number.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class Part
    {
        [DataMember]
        public string PartCode { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string SCWarehouse { get; set; }
        [DataMember]
        public string Unit { get; set; }
        [DataMember]
        public decimal YourPrice { get; set; }
        [DataMember]
        public string DeliveryType { get; set; }
        [DataMember]
        public int DeliveredQuantity { get; set; }

    }
}

/*
 * Describes one item by code, description, type and decimal quantity; unlike its neighbors, the
 * class carries no [DataContract] attribute.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{

    public class ItemDetails
    {
        [DataMember]
        public string ItemCode { get; set; }
        [DataMember]
        public string ItemDescription { get; set; }
        [DataMember]
        public decimal Quantity { get; set; }
        [DataMember]
        public string ItemType { get; set; }
    }
}

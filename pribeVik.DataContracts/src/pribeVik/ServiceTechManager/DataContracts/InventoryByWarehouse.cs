/*
 * Holds one part's stock figures at one warehouse: on-hand, allocated, on-order, rental, on-hold
 * and InvAvl quantities as doubles, plus the unit, description and bin location.
 * OfflineServiceOrderTaskList uses this same shape for both its PartsWarehouse and PartsLocation
 * lists.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class InventoryByWarehouse
    {
        [DataMember]
        public string PartCode { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string WarehouseCode { get; set; }
        [DataMember]
        public string WarehouseDescription { get; set; }
        [DataMember]
        public double InventoryOnHand { get; set; }
        [DataMember]
        public double TotalAllocation { get; set; }
        [DataMember]
        public double InventoryOnOrder { get; set; }
        [DataMember]
        public double RentalAllocation { get; set; }
        [DataMember]
        public double InventoryOnHold { get; set; }
        [DataMember]
        public string InventoryUnit { get; set; }
        [DataMember]
        public double InvAvl { get; set; }
        [DataMember]
        public string BinLocation { get; set; }
    }
    
}

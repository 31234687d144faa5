/*
 * Describes one part line on a service-order segment, with ordered, to-be-delivered, back-ordered
 * and delivered quantities as decimals, plus price, stock and shipping details.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class ServiceOrderParts
    {
        /// <summary>
        /// SONumber and SOSNumber are public fields rather than properties; DataMember serializes
        /// fields as well.
        /// </summary>
        [DataMember]
        public String SONumber;
        [DataMember]
        public String SOSNumber;
        [DataMember]
        public String PartCode { get; set; }
        [DataMember]
        public String PartDescription { get; set; }
        [DataMember]
        public String Warehouse { get; set; }
        [DataMember]
        public decimal Quantity { get; set; }
        [DataMember]
        public decimal ToBeDelivered { get; set; }
        [DataMember]
        public decimal BackOrder { get; set; }
        [DataMember]
        public decimal Delivered { get; set; }
        [DataMember]
        public decimal SalesPrice { get; set; }
        /// <summary>
        /// Typed decimal here, while Part.DeliveryType is a string, so converting between the two
        /// contracts needs an explicit conversion.
        /// </summary>
        [DataMember]
        public decimal DeliveryType { get; set; }
        [DataMember]
        public bool IsEditable { get; set; }
        [DataMember]
        public int LineNumber { get; set; }
        [DataMember]
        public string UnitCode { get; set; }
        /// <summary>
        /// Inventory is a whole-number long, unlike the decimal quantity fields above.
        /// </summary>
        [DataMember]
        public long Inventory { get; set; }
        [DataMember]
        public string ManufacturerName { get; set; }
        [DataMember]
        public string ShipToAddress { get; set; }
        [DataMember]
        public string WarehouseType { get; set; }

        [DataMember]
        public decimal MaxReturnQty { get; set; }
    }
}

/*
 * Carries one requested part line, with the requesting user and session, as a WCF data contract;
 * all twelve properties are marked DataMember, so each one is serialized.
 */
using System.Runtime.Serialization;

namespace DataContracts.IxberiaSetup
{
    [DataContract]
    public class CSSParts
    {
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string ManufacturerName { get; set; }
        [DataMember]
        public string ManufacturerPartID { get; set; }
        [DataMember]
        public int Quantity { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public string SupplierPartAuxID { get; set; }
        [DataMember]
        public string SupplierPartID { get; set; }
        /// <summary>
        /// Stored as float, which is binary floating point, so a price such as 0.1 is held only
        /// approximately.
        /// </summary>
        [DataMember]
        public float UnitPrice { get; set; }
        [DataMember]
        public string UOM { get; set; }
        [DataMember]
        public string UOMDescription { get; set; }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string UserSessionID { get; set; }        
    }
}

/*
 * Describes one unit: its model code and description, serial and unit numbers, owning customer,
 * and manufacturer code and name.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class UnitDetails
    {
        [DataMember]
        public String ModelCode { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public String SerialNo { get; set; }
        [DataMember]
        public String UnitNo { get; set; }
        [DataMember]
        public String CustomerID{ get; set; }
        [DataMember]
        public String CustomerName { get; set; }
        [DataMember]
        public String ManufacturerCode { get; set; }
        [DataMember]
        public String Manufacturer { get; set; }
    }
}

/*
 * Describes one warranty on a unit: code, description, certificate number, start and end dates,
 * status, and start and end readings. It also carries the order, segment and unit numbers it is
 * linked to.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class WarrantyInfo
    {
        [DataMember]
        public String WarrantyCode { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public String WarrantyCertNo { get; set; }
        [DataMember]
        public DateTime StartDate { get; set; }
        [DataMember]
        public DateTime EndDate { get; set; }
        [DataMember]
        public String Status { get; set; }
        /// <summary>
        /// Readings are decimals, separate from StartDate and EndDate.
        /// </summary>
        [DataMember]
        public decimal StartReading { get; set; }
        [DataMember]
        public decimal EndReading { get; set; }
        [DataMember]
        public String SONumber { get; set; }
        [DataMember]
        public String SOSNumber { get; set; }

        [DataMember]
        public String UnitNo { get; set; }
    }
}

/*
 * Defines the header of a service order segment and that segment's history detail.
 * ServiceOrderHeader holds the customer, center, types, dates, money totals and status.
 * ServiceOrderHistorySegment gathers the part, labor and other-cost arrays for one order and
 * segment. OfflineServiceOrderTaskList carries lists of both.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class ServiceOrderHeader
    {
        [DataMember]
        public string BusinessPartnerID { get; set; }
        [DataMember]
        public string Customer { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string ServiceOrder { get; set; }
        [DataMember]
        public int ServiceOrderSegment { get; set; }
        [DataMember]
        public string ServiceCenter { get; set; }
        [DataMember]
        public string SegmentType { get; set; }
        [DataMember]
        public string ServiceType { get; set; }
        [DataMember]
        public string JobDescription { get; set; }
        [DataMember]
        public string Component { get; set; }
        /// <summary>
        /// OrderDate and PromiseDate are nullable, so a missing date serializes as nil rather than
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? OrderDate { get; set; }
        [DataMember]
        public DateTime? PromiseDate { get; set; }
        [DataMember]
        public double Tax { get; set; }
        [DataMember]
        public double Amount { get; set; }
        [DataMember]
        public double Total { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string UnitNo { get; set; }
        [DataMember]
        public string LegacyRecord { get; set; }
        /// <summary>
        /// A public field, not a property; [DataMember] serializes it the same way.
        /// </summary>
        [DataMember]
        public double TotalRecords;
    }

    [DataContract]
    public class ServiceOrderHistorySegment
    {
        [DataMember]
        public double TotalRecords { get; set; }
        [DataMember]
        public string ServiceOrderNo { get; set; }
        /// <summary>
        /// A string here, while ServiceOrderHeader.ServiceOrderSegment is an int, so matching the
        /// two needs a conversion.
        /// </summary>
        [DataMember]
        public string SegNo { get; set; }
        [DataMember]
        public Part[] PartDetails { get; set; }
        [DataMember]
        public LaborDetailsServiceHistory[] LaborDetails { get; set; }
        [DataMember]
        public Others[] Others { get; set; }
    }

}

/*
 * Holds source and destination coordinates for a travel leg, the estimated miles and hours as
 * decimals, and the order, segment and estimated window the travel belongs to.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Marked both Serializable and DataContract. DataContractSerializer follows the DataMember
    /// marks, while the Serializable flag serves serializers that look for that attribute.
    /// </summary>
    [Serializable, DataContract]
    public class Travelinfo
    {
        [DataMember]
        public double SourceLatitude { get; set; }
        [DataMember]
        public double SourceLongitude { get; set; }
        [DataMember]
        public double DestinationLatitude { get; set; }
        [DataMember]
        public double DestinationLongitude { get; set; }
        [DataMember]
        public Decimal EstimatedMiles { get; set; }
        [DataMember]
        public Decimal EstimatedHours { get; set; }
        [DataMember]
        public String TravelSONumber { get; set; }
        [DataMember]
        public String TravelSOSNumber { get; set; }
        [DataMember]
        public DateTime TravelEstimatedStartTime { get; set; }
        [DataMember]
        public DateTime TravelEstimatedEndTime { get; set; }

    }
}

/*
 * Describes travel settings: whether travel applies and is counted in hours or miles, its task and
 * cost component, WOS and MOS flags for each unit, distance and weather units, and lists of MWO
 * entries for hours and for miles. MWOforHours and MWOforMiles have identical members but stay
 * separate types, so each serializes under its own contract name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{

    [Serializable]
    [DataContract]
    public class TravelDetails
    {
        [DataMember]
        public bool IsTravel { get; set; }
        [DataMember]
        public bool IsTravelinHours { get; set; }
        [DataMember]
        public bool IsTravelinMiles { get; set; }
        [DataMember]
        public string TravelTaskCode { get; set; }
        [DataMember]
        public string TravelTaskDesc { get; set; }
        [DataMember]
        public string CostCompCode { get; set; }
        [DataMember]
        public string CostCompDesc { get; set; }
        /// <summary>
        /// The four flags pair each of hours and miles with WOS and MOS; they are independent
        /// booleans, so any combination can be sent.
        /// </summary>
        [DataMember]
        public bool IsHoursWOS { get; set; }
        [DataMember]
        public bool IsHoursMOS { get; set; }
        [DataMember]
        public bool IsMilesWOS { get; set; }
        [DataMember]
        public bool IsMilesMOS { get; set; }
        /// <summary>
        /// Null unless set, and a null list serializes as nil rather than as an empty list.
        /// </summary>
        [DataMember]
        public List<MWOforHours> MonthlyWOHours { get; set; }
        [DataMember]
        public List<MWOforMiles> MonthlyWOMiles { get; set; }
        [DataMember]
        public string DistanceUnit { get; set; }
        [DataMember]
        public bool IsDefaultEquipmentAddress { get; set; }

        /// <summary>
        /// Serialized under the exact name defaultWeatherUnit, lower-case first letter included, so
        /// renaming it changes the wire format.
        /// </summary>
        [DataMember]
        public string defaultWeatherUnit { get; set; }
    }

    [Serializable]
    [DataContract]
    public class MWOforHours
    {
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public string ServiceCenter { get; set; }
        [DataMember]
        public string ServiceCenterName { get; set; }
        [DataMember]
        public string MWONo { get; set; }
        [DataMember]
        public string MWOSeg { get; set; }
        [DataMember]
        public string TravelMode { get; set; }
    }

    [Serializable]
    [DataContract]
    public class MWOforMiles
    {
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public string ServiceCenter { get; set; }
        [DataMember]
        public string ServiceCenterName { get; set; }
        [DataMember]
        public string MWONo { get; set; }
        [DataMember]
        public string MWOSeg { get; set; }
        [DataMember]
        public string TravelMode { get; set; }
    }
}

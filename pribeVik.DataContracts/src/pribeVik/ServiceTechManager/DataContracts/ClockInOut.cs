/*
 * Value-type contract for one clock-in/clock-out record, with approval state and the service
 * center and company it belongs to. The two time setters cut each value down to whole minutes, and
 * deserialization also goes through these setters, so the stored times never carry seconds.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Being a struct, copies are independent and an unset instance holds DateTime.MinValue for
    /// both times.
    /// </summary>
    [DataContract()]
    public struct ClockInOut
    {
        /// <summary>
        /// Backing field; only the property is a data member, so serialization always goes through
        /// the rounding setter.
        /// </summary>
        private DateTime clockin;
        [DataMember()]
        public DateTime ClockIn
        {
            get { return clockin; }

            // Drops seconds and anything smaller, e.g. 08:15:42.5 is stored as 08:15:00; the new
            // DateTime also has DateTimeKind.Unspecified, whatever kind the input had.
            set { clockin = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0); }
        }
        private DateTime clockout;
        [DataMember()]
        public DateTime ClockOut
        {
            get { return clockout; }

            // Same whole-minute truncation as ClockIn, so the two times always share minute
            // precision.
            set { clockout = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0); }
        }
        [DataMember()]
        public bool IsApproved
        {
            get;
            set;
        }

        [DataMember()]
        public string ServiceCenter
        {
            get;
            set;
        }
        [DataMember()]
        public string Company
        {
            get;
            set;
        }
    }
}

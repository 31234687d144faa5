/*
 * Describes one labor hour span for WCF: actual and rounded start and end, a labor type, and a
 * rounded hour count taken as given rather than computed.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.LaborManager.DataContracts
{
    [DataContract]
    public class TaskLaborHour
    {
        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public DateTime End { get; set; }

        [DataMember]
        public DateTime RoundedStart { get; set; }

        [DataMember]
        public DateTime RoundedEnd { get; set; }

        /// <summary>
        /// Computed from End minus Start in minutes over 60, rounded to two places: 08:00 to 09:20
        /// gives 80/60 = 1.33; the empty setter discards incoming values.
        /// </summary>
        [DataMember]
        public double Hours { get { return Math.Round(this.End.Subtract(this.Start).TotalMinutes / 60.0, 2); } set { } }

        [DataMember]
        public string HourLaborType { get; set; }

        [DataMember]
        public double RoundedHours { get; set; }

        public TaskLaborHour(DateTime start, DateTime end, string surtype, DateTime roundstart,
            DateTime roundend, double roundedHours)
        {
            this.Start = start;
            this.End = end;
            this.HourLaborType = surtype;
            this.RoundedStart = roundstart;
            this.RoundedEnd = roundend;
            this.RoundedHours = roundedHours;
        }
    }
}

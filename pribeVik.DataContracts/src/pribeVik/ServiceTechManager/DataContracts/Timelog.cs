/*
 * Records one technician time-log entry against a service order, segment and task, with a shift
 * number, start and end times and a parent log ID. It also holds the reason, registration date,
 * task status, optional estimated times and where the work started.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class Timelog
    {
        [DataMember]
        public int TimeLogID { get; set; }
        [DataMember]
        public string Technician { get; set; }
        [DataMember]
        public string ServiceOrder { get; set; }
        [DataMember]
        public int SOSegment { get; set; }
        [DataMember]
        public string Task { get; set; }
        [DataMember]
        public int Shift { get; set; }
        [DataMember]
        public DateTime StartTime { get; set; }
        [DataMember]
        public DateTime EndTime { get; set; }
        /// <summary>
        /// An int that is 0 when no parent is assigned.
        /// </summary>
        [DataMember]
        public int ParentTimeLogID { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public DateTime RegistrationDate { get; set; }
        [DataMember]
        public string TaskStatus { get; set; }
        /// <summary>
        /// Nullable, unlike StartTime and EndTime, so a missing estimate can be sent as null
        /// instead of DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? EstimatedStartTime { get; set; }
        [DataMember]
        public DateTime? EstimatedEndTime { get; set; }
        [DataMember]
        public string StartedServiceCenter { get; set; }

        [DataMember]
        public string StartedCompany { get; set; }
    }
}

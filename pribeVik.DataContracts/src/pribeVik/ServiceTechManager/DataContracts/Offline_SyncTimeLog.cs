/*
 * Records one time-log entry for a technician against a service order segment and task. It holds
 * actual start and end times, estimated times and registration date as strings, the company and
 * service center where work started, travel info and labor key/value pairs. The class has no
 * [DataContract] attribute.
 */
using pribeVik.CommonComponents.DataContracts;
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    
    public class Offline_SyncTimeLog
    {
        [DataMember]
        public bool alreadyProcessed;


        [DataMember]
        public string Technician { get; set; }

        [DataMember]
        public string ServiceOrder { get; set; }

        [DataMember]
        public string SOSegment { get; set; }

        [DataMember]
        public string Task { get; set; }

        [DataMember]
        public string Shift { get; set; }

        /// <summary>
        /// StartTime and EndTime are non-nullable DateTime, so an entry without an end time carries
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public string ParentTimeLogID { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string RegistrationDate { get; set; }

        [DataMember]
        public string TaskStatus { get; set; }

        [DataMember]
        public string EstimatedStartTime { get; set; }

        [DataMember]
        public string EstimatedEndTime { get; set; }

        [DataMember]
        public string StartedServiceCenter { get; set; }

        [DataMember]
        public string StartedCompany { get; set; }

        [DataMember]
        public Travelinfo Triinfo { get; set; }

        /// <summary>
        /// Uses a non-generic KeyValuePair type, not
        /// System.Collections.Generic.KeyValuePair&lt;TKey,TValue&gt;, which is not imported here.
        /// </summary>
        [DataMember]
        public KeyValuePair[] LaborData { get; set; }
    }
}

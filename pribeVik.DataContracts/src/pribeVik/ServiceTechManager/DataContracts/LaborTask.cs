/*
 * One recorded labor entry for an employee on a service order segment, with its sequence number,
 * task and a decimal DisplayDuration.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class LaborTask
    {
        [DataMember]
        public string SequenceNo { get; set; }
        /// <summary>
        /// A DateTime, unlike the string WorkDate in LaborDetailsServiceHistory; left unset, it
        /// serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime WorkDate { get; set; }
        [DataMember]
        public string EmployeeNo { get; set; }
        [DataMember]
        public string ServiceOrder { get; set; }
        [DataMember]
        public string SOSegment { get; set; }
        [DataMember]
        public string SegmentID { get; set; }
        [DataMember]
        public string TaskCode { get; set; }
        [DataMember]
        public string TaskDescription { get; set; }
        [DataMember]
        public decimal DisplayDuration { get; set; }
    }
}

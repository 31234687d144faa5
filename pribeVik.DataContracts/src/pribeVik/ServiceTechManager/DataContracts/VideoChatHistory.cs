using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Describes one video call between a caller and a receiver, with their codes and names,
    /// duration, start and end times, and login and clock-in flags. A record count and a status
    /// integer travel in the same object.
    /// </summary>
    public class VideoChatHistory
    {
        [DataMember]
        public String Company { get; set; }
        [DataMember]
        public String CallerEmployeeCode { get; set; }
        [DataMember]
        public String ReceiverEmployeeCode { get; set; }
        [DataMember]
        public String CallerEmployeeName { get; set; }
        [DataMember]
        public String ReceiverEmployeeName { get; set; }
        [DataMember]
        public int Duration { get; set; }
        /// <summary>
        /// A non-nullable DateTime, as is EndTime, so an unset value arrives as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }
        [DataMember]
        public DateTime EndTime { get; set; }
        [DataMember]
        public bool IsLoggedIn { get; set; }
        [DataMember]
        public bool IsClockedIn { get; set; }
        [DataMember]
        public int NoofRecords { get; set; }

        [DataMember]
        public int Status { get; set; }

    }
}

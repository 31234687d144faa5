using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Describes one user available for video chat: company, employee code and name, and whether
    /// the user is logged in and clocked in.
    /// </summary>
    public class VideoChatUserDetails
    {
        [DataMember]
        public String Company { get; set; }
        [DataMember]
        public String EmployeeCode { get; set; }
        [DataMember]
        public String EmployeeName { get; set; }
        [DataMember]
        public bool IsLoggedIn { get; set; }

        [DataMember]
        public bool IsClockedIn { get; set; }
    }
}

using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Notification type enum.
    /// </summary>
    [DataContract]
    [Flags]
    public enum NotificationType
    {
        [EnumMember]
        NtfTaskCompleted = 0,
        [EnumMember]
        NtfReleased = 1,
        [EnumMember]
        NtfReachedDestination = 2,
        [EnumMember]
        NtfPartAdded = 3,
        [EnumMember]
        NtfAccepted = 4,
        [EnumMember]
        NtfRejected = 5,
        [EnumMember]
        NtfPartDeleted = 6,
        [EnumMember]
        NtfSignOffReportGenerated = 7,
        [EnumMember]
        NtfStarted = 8,
        [EnumMember]
        NtfPartUpdated = 9,
        [EnumMember]
        NtfTravelStarted = 10,
        [EnumMember]
        NtfTravelDelaye = 11,
        // The names stored with a notification (ToString), so each has its own value.
        [EnumMember]
        TravelStarted = 12,
        [EnumMember]
        PerformTask = 13,
        [EnumMember]
        MonthlyWO = 14,
        [EnumMember]
        SignedOffReport = 15,
        [EnumMember]
        PartUpdated = 16
    }
}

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
        [EnumMember]
        DocumentComplete = 12
    }
}

/*
 * Lists notification kinds as consecutive values from 0 to 17, serialized by member name.
 */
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
        /// <summary>
        /// Being 0, this is also the default of any unset NotificationType field, so an
        /// uninitialized notification reads as a completed task.
        /// </summary>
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
        DocumentComplete = 12,
        // The names stored with a notification (ToString), so each has its own value.
        [EnumMember]
        TravelStarted = 13,
        [EnumMember]
        PerformTask = 14,
        [EnumMember]
        MonthlyWO = 15,
        [EnumMember]
        SignedOffReport = 16,
        [EnumMember]
        PartUpdated = 17
    }
}

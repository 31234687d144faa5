/*
 * Declares two contract enums: one for whether a segment is billed, one for the outcome of a video
 * call.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Type of segment
    /// </summary>
    [DataContract]
    [Flags]
    public enum SegmentType
    {
        /// <summary>
        /// With no explicit values these number from 0, so Chargeable is also the default of an
        /// unset field.
        /// </summary>
        [EnumMember]
        Chargeable,
        [EnumMember]
        NonChargeable,
        [EnumMember]
        PolicyWarranty
    }

    [DataContract]
    [Flags]
    public enum VideoCallStatus
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no outcome.
        /// </summary>
        [EnumMember]
        CallFailed = 1,
        [EnumMember]
        CallNotAttended = 2,
        [EnumMember]
        CallConnected = 3,
        [EnumMember]
        CallRejected = 4,
        [EnumMember]
        CallBusy = 5,
        [EnumMember]
        CallDisconnected = 6
    }
}

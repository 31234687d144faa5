/*
 * Lists the actions an employee can take on a segment, carried by name in data contracts through
 * EnumMember.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Type of action that a employee can do on a segment
    /// </summary>
    [DataContract]
    [Flags]
    public enum EmployeeAction 
    {
        /// <summary>
        /// The values are spaced in steps of ten, from 10 to 140. The enum has no member for 0, so
        /// an unset field of this type holds a value with no name.
        /// </summary>
        [EnumMember]
        Unactioned = 10, 
        [EnumMember]
        Accepted = 20,
        [EnumMember]
        Rejected = 30,
        [EnumMember]
        Started = 40,
        [EnumMember]
        Stopped = 50,
        [EnumMember]
        Completed = 60,
        [EnumMember]
        TravelStarted = 70,
        [EnumMember]
        TravelStopped = 80,
        [EnumMember]
        Assign = 90,
        [EnumMember]
        Busy = 100,
        [EnumMember]
        InProgress = 110,
        [EnumMember]
        SAP_PENDING_ACCEPTED = 120,
        [EnumMember]
        SAP_PENDING_REJECTED = 130,
        [EnumMember]
        ASSIGNEDORDERSEGSTART = 140,
    }
}

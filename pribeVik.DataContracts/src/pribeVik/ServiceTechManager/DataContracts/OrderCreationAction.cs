/*
 * Lists steps for creating and releasing orders, serialized by member name.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    [Flags]
    public enum OrderCreationAction 
    {
        /// <summary>
        /// These five have implicit values 0 to 4. The explicit numbering below resumes at 5, so no
        /// two members share a value.
        /// </summary>
        [EnumMember]
        CreateHeader,
        [EnumMember]
        CreateSegment,
        [EnumMember]
        ReleaseHeader,
        [EnumMember]
        ReleaseSegment,
        [EnumMember]
        AssignSegment,
        // The ERP's action names, sent and stored as text (ToString), so each has its own value.
        [EnumMember]
        HeaderAdd = 5,
        [EnumMember]
        HeaderRelease = 6,
        [EnumMember]
        SegmentAdd = 7,
        [EnumMember]
        SegmentRelease = 8,
        [EnumMember]
        OrderCreateRelease = 9,
        [EnumMember]
        OrderCreateSOS = 10,
        [EnumMember]
        SegmentCreateRelease = 11,
        [EnumMember]
        SegmentCreateSOS = 12,
        /// <summary>
        /// The upper-case members are meant to be read as text with ToString, so their spelling
        /// must stay as is.
        /// </summary>
        [EnumMember]
        ASSIGN = 13,
        [EnumMember]
        COMPLETE = 14,
        [EnumMember]
        RELEASE = 15
    }
}

using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    [Flags]
    public enum OrderCreationAction 
    {
        [EnumMember]
        CreateHeader,
        [EnumMember]
        CreateSegment,
        [EnumMember]
        ReleaseHeader,
        [EnumMember]
        ReleaseSegment,
        [EnumMember]
        AssignSegment
    }
}

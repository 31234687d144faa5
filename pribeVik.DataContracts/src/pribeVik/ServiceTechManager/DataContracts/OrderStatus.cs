/*
 * Gives each order status a fixed numeric code; the members are listed out of numeric order.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    [Flags]
    public enum OrderStatus
    {
        [EnumMember]
        Open                =   5,
        [EnumMember]
        Realesed            =   15,
        [EnumMember]
        Complete            =   20,
        [EnumMember]
        Costed              =   23,
        [EnumMember]
        Cancelled           =   35,
        [EnumMember]
        Unknown             =   25,
        [EnumMember]
        Planned             =   10,
        [EnumMember]
        OUTBOUND            =   30,
        /// <summary>
        /// Estimated, at 1, is the lowest code. No member has 0, so an unset field holds an unnamed
        /// value.
        /// </summary>
        [EnumMember]
        Estimated           =   1
    }
}

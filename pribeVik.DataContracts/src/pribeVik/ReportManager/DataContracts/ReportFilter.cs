/*
 * Filter criteria for service order reports: order and segment numbers, an optional status, an
 * assigned-order flag and an e-mail address. Only members marked [DataMember] go over the wire.
 * The two estimated-time fields are not marked, so they exist only in memory. The constructor
 * starts both fields at the first of January 1970. The nested OrderStatus enum gives fixed numeric
 * codes to the possible order states.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ReportManager.DataContracts
{
    [DataContract()]
    public class ReportFilter
    {
        /// <summary>
        /// Public fields without [DataMember], so a deserialized filter gets these through the
        /// constructor's start value rather than from the sender.
        /// </summary>
        public DateTime estimatedstarttime;
        public DateTime estimatedendtime;

        #region Service Order Properties
        [DataMember()]
        public string ServiceOrderNo
        {
            get;
            set;
        }

        [DataMember()]
        public string ServiceOrderSegmentNo
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a filter can leave the status unset instead of being forced to a default
        /// enum member.
        /// </summary>
        [DataMember()]
        public OrderStatus? Status
        {
            get;
            set;
        }

        [DataMember()]
        public Boolean IsAssignedOrder
        {
            get;
            set;
        }
        #endregion

        [DataMember()]
        public string EmailId
        {
            get;
            set;
        } 

        /// <summary>
        /// Starts both estimated times at the first of January 1970 so they never hold
        /// DateTime.MinValue.
        /// </summary>
        public ReportFilter()
        {
            estimatedstarttime = Convert.ToDateTime("1/1/1970");
            estimatedendtime = Convert.ToDateTime("1/1/1970");
        }

        /// <summary>
        /// The member values are explicit codes rather than bit positions, so each status should be
        /// compared as a whole value.
        /// </summary>
        [DataContract()]
        [Flags]
        public enum OrderStatus
        {
            [EnumMember()]
            Open = 5,
            [EnumMember()]
            Realesed = 15,
            [EnumMember()]
            Complete = 20,
            [EnumMember()]
            Costed = 23,
            [EnumMember()]
            Cancelled = 35,
            [EnumMember()]
            Unknown = 25
        }
    }
}

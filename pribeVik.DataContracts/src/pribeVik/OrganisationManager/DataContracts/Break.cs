using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    /// <summary>
    /// Compared by name, start and end; CompareTo gives no ordering, so it suits equality checks
    /// only, not sorting.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Break : IComparable
    {
        /// <summary>
        /// BreakkType
        /// </summary>
        [DataContract]
        [Flags]
        public enum BreakkType
        {
            /// <summary>
            /// paid
            /// </summary>
            [EnumMember]
            PaidBreak = 1,
            /// <summary>
            /// nonpaid
            /// </summary>
            [EnumMember]
            NonPaidBreak = 2
        }

        /// <summary>
        /// Starts at -1 so a break not yet saved is told apart from a stored id.
        /// </summary>
        private int breakid = -1;
        private System.DateTime breakstart;
        private System.DateTime breakend;

        /// <summary>
        /// Get the Shift Id 
        /// </summary>
        [DataMember]
        public int ShiftID { get { return shiftid; } set { shiftid = value; } }

        /// <summary>
        /// Get the Break Id 
        /// </summary>
        [DataMember]
        public int BreakID { get { return breakid; } set { breakid = value; } }

        /// <summary>
        /// Get Break Type
        /// </summary>
        [DataMember]
        public int BreakTyp { get { return breaktyp; } set { breaktyp = value; } }

        /// <summary>
        /// Get Break Duration
        /// </summary>
        [DataMember]
        public int BreakDuration { get { return breakduration; } set { breakduration = value; } }

        /// <summary>
        /// Get BreakName
        /// </summary>
        [DataMember]
        public string BreakName { get; set; }

        /// <summary>
        /// Get BreakTypestring
        /// </summary>
        [DataMember]
        public string BreakTypestring { get; set; }

        /// <summary>
        /// Get BreakStart
        /// </summary>
        [DataMember]
        public System.DateTime BreakStart { get { return breakstart; } set { breakstart = Convert.ToDateTime(value.ToShortDateString() + " " + value.Hour.ToString() + ":" + value.Minute.ToString()); } }

        /// <summary>
        /// Get BreakEnd
        /// </summary>
        [DataMember]
        public System.DateTime BreakEnd { get { return breakend; } set { breakend = Convert.ToDateTime(value.ToShortDateString() + " " + value.Hour.ToString() + ":" + value.Minute.ToString()); } }

        /// <summary>
        /// Get BreakStart Time Span
        /// </summary>
        [DataMember]
        public System.TimeSpan BreakStartTime { get { return breakstart.TimeOfDay; } set { } }

        /// <summary>
        /// Get BreakEnd Time Span
        /// </summary>
        [DataMember]
        public System.TimeSpan BreakEndTime { get { return breakend.TimeOfDay; } set { } }

        /// <summary>
        /// Get BreakStart Time
        /// </summary>
        [DataMember]
        public string BreakStartTimeString { get { return breakstart.ToShortTimeString(); } set { } }

        /// <summary>
        /// Get BreakEnd Time
        /// </summary>
        [DataMember]
        public string BreakEndTimeString { get { return breakend.ToShortTimeString(); } set { } }

        /// <summary>
        /// Compare the break
        /// </summary>
        public int CompareTo(object obj)
        {
            // The cast throws for a non-Break argument, and a null argument fails on member
            // access.
            Break a = (Break)obj;
            if (this.BreakName == a.BreakName && this.BreakStart == a.BreakStart && this.BreakEnd == a.BreakEnd)
            {
                return 0;
            }
            // Unequal breaks always return 1, so a sort using this comparison is not consistent.
            return 1;
        }

        /// <summary>
        /// Public parameterless constructor for serializers.
        /// </summary>
        public Break()
        { }

        /// <summary>
        /// Backing fields declared after use; ShiftID, BreakTyp and BreakDuration read them.
        /// </summary>
        protected int shiftid;
        protected int breaktyp;
        protected int breakduration;
    }
}

using System;

namespace pribeVik.LaborManager
{
    /// <summary>
    /// Marked as flags so values can be combined with bitwise OR; Normal is 0 and so can never be
    /// tested as a set flag.
    /// </summary>
    [Flags]
    public enum LaborType
    {
        Normal = 0,
        /// <summary>
        /// There is no value 1; the defined flags start at 2.
        /// </summary>
        OverTime = 2,
        Premium = 4,
        BreakTime = 8
    }

    public enum RoundDateType
    {
        StartTime = 1,
        EndTime = 2,
        // The names 009 (ServiceOrderManager) rounds a start and an end time under.
        Normal = StartTime, Plus = EndTime
    }


}

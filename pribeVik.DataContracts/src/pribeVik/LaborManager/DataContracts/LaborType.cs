/*
 * Kinds of labor as bit flags; Normal, zero, means none set.
 */
using System;

namespace pribeVik.LaborManager.DataContracts
{
    [Flags]
    public enum LaborType
    {
        Normal = 0,
        OverTime = 2,
        Premium = 4,
        BreakTime = 8
    }
}

namespace pribeVik.Settings.DataContracts
{
    /// <summary>
    /// These are the various Rounding options 
    /// </summary>
    public enum RoundingType
    { 
        None = 0,
        Round7_8 = 1,
        Round15 = 2,
        Round_FixedDuration = 10,
        // The names the settings loaders (003, 011) read the stored codes 0, 1, 2 and 10 under.
        Down = None, Up = Round7_8, Normal = Round15, NormalLunch = Round_FixedDuration,
        Default = None, TotalWithin = Round7_8, PerDay = Round15, ClockInOut = Round_FixedDuration,
        // The name the labour rounding (013 RoundTimeCalculator) gives the fixed-duration rounding.
        Hoursfromrecordedtime = Round_FixedDuration
    }
}

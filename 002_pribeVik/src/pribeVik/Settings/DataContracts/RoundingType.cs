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
        Round_FixedDuration = 10
    }
}

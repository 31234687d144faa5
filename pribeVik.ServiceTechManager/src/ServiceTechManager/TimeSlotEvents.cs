namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// The event code that ServiceOrderDAL.ManageTask passes as its shift value; every task
    /// change (start, end, edit, delete) is written with TaskFinished.
    /// </summary>
    public enum TimeSlotEvents
    {
        TaskFinished = 1
    }
}

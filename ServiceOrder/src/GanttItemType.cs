namespace ServiceOrder
{
    /// <summary>
    /// Kind of a bar in the Gantt chart of a day's labor (GanttChartList): each kind of work, and
    /// its *Active form for the one still running.
    /// </summary>
    public enum GanttItemType
    {
        ClockInOut,
        ClockInOutActive,
        Task,
        TaskActive,
        Idle,
        IdleActive,
        Meal,
        MealActive
    }
}

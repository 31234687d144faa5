using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// The employee action codes (EmployeeAction values, column Action of the employee-action
    /// record) that a manually added labour writes, named by where it was recorded.
    /// </summary>
    public static class EmployeeActivityTypes
    {
        /// <summary>Travel ended on the miles work order, as EndTravel records it.</summary>
        public const int SaveWorkOrder = (int)EmployeeAction.TravelStopped;

        /// <summary>The labour of the time slot was taken back after the ERP refused it.</summary>
        public const int FromTimeSlot = (int)EmployeeAction.Stopped;
    }
}

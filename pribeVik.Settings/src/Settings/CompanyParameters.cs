/*
 * Carries company-level settings whose values, apart from TextSize, only this assembly can assign.
 */
namespace pribeVik.Settings
{
    public class CompanyParameters
    {
        public int Culture { get; internal set; }

        public string ClientName { get; internal set; }

        public int SessionTimeOut { get; internal set; }

        public string EmployeeShiftType { get; internal set; }

        public int EmployeeShiftHrs { get; internal set; }

        /// <summary>
        /// Publicly writable; starts at 0.
        /// </summary>
        public int TextSize { get; set; } = 0;
    }
}

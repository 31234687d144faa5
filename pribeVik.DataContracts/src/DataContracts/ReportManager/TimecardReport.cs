/*
 * Shapes a timecard report as plain classes with no serialization attributes. TC_Header holds one
 * employee's hours for a transaction date, split into NT, OT and PT totals. TC_ListBody wraps an
 * array of TC_Details, and each TC_Details row describes one time segment with its customer,
 * order, task, safety and approval data.
 */
using System;

namespace DataContracts.ReportManager
{
    public class TC_Header
    {
        public DateTime TransactionDate { get; set; }
        public string EmployeeNo { get; set; }
        public string EmployeeName { get; set; }
        public decimal NTHours { get; set; }
        public decimal OTHours { get; set; }
        public decimal PTHours { get; set; }
        /// <summary>
        /// TotalHours is stored on its own and is not computed from the three hour fields in this
        /// class.
        /// </summary>
        public decimal TotalHours { get; set; }
    }

    public class TC_ListBody
    {
        /// <summary>
        /// The array is null until it is assigned, so an empty report body has DETAILS null rather
        /// than a zero-length array.
        /// </summary>
        public TC_Details[] DETAILS { get; set; }
    }

    public class TC_Details
    {
        public string CustomerName { get; set; }
        public string CustomerSite { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string SONo { get; set; }
        public string SOSNo { get; set; }
        public string CustomerPO { get; set; }
        public string Field { get; set; }
        public string Model { get; set; }
        public string UnitNo { get; set; }
        public string SerialNo { get; set; }
        public string CustomerUnitNo { get; set; }
        public string LeadHand { get; set; }
        public string ChargeHand { get; set; }
        public decimal DistanceTravelled { get; set; }
        public string FieldWithCustTransport { get; set; }
        public string TaskCode { get; set; }
        public string TaskDescription { get; set; }
        public string HLT { get; set; }
        public string Shift { get; set; }
        public string Travel { get; set; }
        public string ForemanName { get; set; }
        public decimal Duration { get; set; }
        public string SegmentDescription { get; set; }
        /// <summary>
        /// The safety and allowance flags are strings, not bools, so their allowed values are not
        /// limited here.
        /// </summary>
        public string InjuryFree { get; set; }
        public string InjuryComments { get; set; }
        public string IncidentFree { get; set; }
        public string IncidentComments { get; set; }
        public string PerDiem { get; set; }
        public string LivingOutAllowance { get; set; }
        public string FirstAid { get; set; }
        public string ConfinedSpace { get; set; }
        public decimal BankedTime { get; set; }
        public string Painter { get; set; }
        public string ToolCrib { get; set; }
        public string Warehouse { get; set; }
        public string SubmittedBy { get; set; }
        /// <summary>
        /// The approval dates are non-nullable DateTime, so a stage that has not happened reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime SubmittedDate { get; set; }
        public string ReviewedBy { get; set; }
        public DateTime ReviewedDate { get; set; }
        public string ApprovedBy { get; set; }
        public DateTime ApprovedDate { get; set; }
        public string Warranty { get; set; }
    }
}

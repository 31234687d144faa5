/*
 * Exercises the labour calculator against company settings that each test's constructor writes
 * into the shared ApplicationParameters singleton, so every calculator the factory builds for the
 * company key sees quarter-hour rounding and the five labour-type codes that appear in the
 * expected strings. GetLaborRecords is checked for cutting at the day end and for laying out
 * booked hours, whose array it updates in place. The protected shift-rule split is reached through
 * a small subclass, and GetIdleTimeRecords is checked against lists of time records. Each result
 * is flattened to one string so that a single assertion compares the whole split.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pribeVik.Common.Core;
using pribeVik.LaborManager;
using pribeVik.LaborManager.DataContracts;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Settings.DataContracts;
using CommonKeyValuePair = pribeVik.CommonComponents.DataContracts.KeyValuePair;
using LaborTimeRecord = pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord;

namespace Tests.LaborManager
{
    using Xunit;

    /// <summary>
    /// Splitting a task's time into labour records by hour type (normal, overtime, premium, Sunday),
    /// through the calculator the factory gives a company whose client name is "default".
    /// </summary>
    public class LaborCalculatorTests
    {
        /// <summary>
        /// Key under which the settings are stored and which every calculator call is given, so the
        /// factory and the calculation read the same entry.
        /// </summary>
        private const string Company = "LC1";
        /// <summary>
        /// A Monday, so the shift-rule test can step one day back to reach a Sunday.
        /// </summary>
        private static readonly DateTime Monday = new DateTime(2024, 3, 4);
        private static readonly Employee Technician = new Employee { EmployeeNo = "LCT1" };

        public LaborCalculatorTests()
        {
            // Logging is switched off for every test through this shared flag.
            LoggingConstants.EnableLog = false;
            // Round15 is what rounds starts down and ends up to the quarter in the expected
            // strings.
            ApplicationParameters.Instance.CompanySettings[Company] = new CompanyParameters
            {
                ClientName = "Default",
                SelectedRounding = RoundingType.Round15,
                NormalHLT = "NT", OverTimeHLT = "OT", PremiumHLT = "PT", OverTimePremiumHLT = "OP", SundayHLT = "SU",
            };
        }

        /// <summary>
        /// A fresh calculator per call, built from the factory's calculation for the company, so no
        /// test reuses state left by another.
        /// </summary>
        private static LaborCalculator Calculator() => new LaborCalculator(new LaborFactory().createLaborCalculation(Company));

        /// <summary>
        /// One entry per record: start and end with the day of month, so a split across midnight
        /// shows, then labour type, rounded times and rounded hours.
        /// </summary>
        private static string Describe(IEnumerable<TaskLaborHour> hours) =>
            string.Join(" ", hours.Select(h => $"{h.Start:dd HH:mm}-{h.End:dd HH:mm}/{h.HourLaborType}/{h.RoundedStart:HH:mm}-{h.RoundedEnd:HH:mm}/{h.RoundedHours}"));

        [Fact]
        public void ClockTimeOverMidnightGivesOneNormalRecordPerDayCutAt2359()
        {
            // Company hours run 08 to 17, and the task runs from 22:10 to 01:05 the next morning,
            // past the 23:59 cut.
            List<TaskLaborHour> hours = Calculator().GetLaborRecords(Technician, Monday.AddHours(8), Monday.AddHours(17),
                Monday.AddHours(22).AddMinutes(10), Monday.AddHours(25).AddMinutes(5), "-3", 0, Company, "SC1", 0, null);
            // 22:10 rounds down to 22:00 and 23:59 up to 00:00, which gives 2 hours; the next
            // day's 00:00 to 01:05 rounds to 00:00 to 01:15, which gives 1.25.
            Assert.Equal("04 22:10-04 23:59/NT/22:00-00:00/2 05 00:00-05 01:05/NT/00:00-01:15/1.25", Describe(hours));
        }

        [Fact]
        public void BookedHoursAreLaidOutNormalThenOvertimeThenPremiumAndTheRestIsCarriedPastTheDayEnd()
        {
            // The booked hours are laid out back to back from the task start in this order, 2 + 1
            // + 0.5 = 3.5 hours inside a 4-hour task.
            var booked = new[] { new CommonKeyValuePair { Key = "NT", Value = "2" }, new CommonKeyValuePair { Key = "OT", Value = "1" }, new CommonKeyValuePair { Key = "PT", Value = "0.5" } };
            List<TaskLaborHour> hours = Calculator().GetLaborRecords(Technician, Monday.AddHours(8), Monday.AddHours(17),
                Monday.AddHours(8), Monday.AddHours(12), "5", 0, Company, "SC1", 0, booked);
            Assert.Equal("04 08:00-04 10:00/NT/08:00-10:00/2 04 10:00-04 11:00/OT/10:00-11:00/1 04 11:00-04 11:30/PT/11:00-11:30/0.5", Describe(hours));
            // The calculator writes back what it used: each Value drops to "0" once its hours are
            // placed.
            Assert.Equal(new[] { "0", "0", "0" }, booked.Select(b => b.Value));

            // Three normal hours booked from 22:00: two fit before the day ends, one is left.
            booked = new[] { new CommonKeyValuePair { Key = "nt", Value = "3" } };
            // The lower-case key still matches "NT"; the task ends at 23:30, yet the record runs
            // to the 23:59 cut, 22:00 to 00:00 once rounded.
            hours = Calculator().GetLaborRecords(Technician, Monday.AddHours(8), Monday.AddHours(17),
                Monday.AddHours(22), Monday.AddHours(23).AddMinutes(30), "5", 0, Company, "SC1", 0, booked);
            Assert.Equal("04 22:00-04 23:59/NT/22:00-00:00/2", Describe(hours));
            // The hour that did not fit stays in the booked entry for the caller to carry on.
            Assert.Equal("1", booked[0].Value);
        }

        /// <summary>Reaches the shift-rule split that GetLaborRecords runs for the shift it looks up.</summary>
        private class ShiftRules : GenericLaborCalculatorAlgo
        {
            /// <summary>
            /// Company hours 08 to 17 and a task from 06 to 18, with the day ending at 23:59, so
            /// every hour-type boundary falls inside the task.
            /// </summary>
            public List<TaskLaborHour> Split(DateTime day, Shift shift, string segmentID)
            {
                // No booked hours, so the split follows the shift and company hours alone.
                CommonKeyValuePair[] none = null;
                return GetTaskLaborCalculations(day.AddHours(8), day.AddHours(17), shift, day.AddHours(6), day.AddHours(18), Company, segmentID, ref none, Technician.EmployeeNo, day.AddHours(23).AddMinutes(59));
            }
        }

        /// <summary>
        /// An 07 to 15 shift on the given day, for service centre SC1.
        /// </summary>
        private static Shift Shift(DateTime day) => new Shift("SC1") { ShiftStart = day.AddHours(7), ShiftEnd = day.AddHours(15) };

        /// <summary>
        /// 06-07 lies outside both the shift and company hours, so it is OP; 07-08 is in the shift
        /// but before company hours, so PT; 15-17 is after the shift but within company hours, so
        /// OT.
        /// </summary>
        [Fact]
        public void OutsideTheShiftIsOvertimeOutsideCompanyHoursPremiumAndSundayIsAllSunday()
        {
            // Shift 07-15, company hours 08-17, task 06-18.
            Assert.Equal("04 06:00-04 07:00/OP/06:00-07:00/1 04 07:00-04 08:00/PT/07:00-08:00/1 04 08:00-04 15:00/NT/08:00-15:00/7 "
                + "04 15:00-04 17:00/OT/15:00-17:00/2 04 17:00-04 18:00/OP/17:00-18:00/1", Describe(new ShiftRules().Split(Monday, Shift(Monday), "5")));
            // The lunch segment is normal time throughout.
            Assert.Equal(new[] { "NT" }, new ShiftRules().Split(Monday, Shift(Monday), "-2").Select(h => h.HourLaborType).Distinct());
            // The day before the Monday is a Sunday; every piece of the same 06 to 18 task is then
            // SU, whatever the shift says.
            DateTime sunday = Monday.AddDays(-1);
            Assert.Equal(new[] { "SU" }, new ShiftRules().Split(sunday, Shift(sunday), "5").Select(h => h.HourLaborType).Distinct());
        }

        [Fact]
        public void IdleTimeIsTheClockedInTimeThatNoTaskCovers()
        {
            // Builds a time record for the company and service centre; approval defaults to off.
            LaborTimeRecord Record(string segment, int startHour, int startMinute, int endHour, int endMinute, bool approved = false) => new LaborTimeRecord
            {
                SegmentID = segment, ServiceCenter = "SC1", Company = Company, isapproved = approved,
                StartTime = Monday.AddHours(startHour).AddMinutes(startMinute), EndTime = Monday.AddHours(endHour).AddMinutes(endMinute),
            };
            // A clock-in from 08 to 17 with tasks 09-12, 12-12:30 and 13-16:30 and an unapproved
            // idle segment 12:30-13 leaves the gaps 08-09, 12:30-13 and 16:30-17.
            var records = new List<LaborTimeRecord>
            {
                Record("-3", 8, 0, 17, 0),
                Record("5", 9, 0, 12, 0),
                // Back to back with the task before: no idle time between them.
                Record("6", 12, 0, 12, 30),
                Record("7", 13, 0, 16, 30),
                // An idle segment counts as a task only once approved.
                Record("-4", 12, 30, 13, 0),
            };
            // Each idle record gets the normal labour type NT.
            List<IdleTaskLabor> idle = Calculator().GetIdleTimeRecords(records, Technician, Company);
            Assert.Equal("08:00-09:00/NT 12:30-13:00/NT 16:30-17:00/NT", string.Join(" ", idle.Select(i => $"{i.Start:HH:mm}-{i.End:HH:mm}/{i.HLT}")));
        }

        [Fact]
        public void TasksMeetingInTheSameMinuteLeaveNoIdleTimeWhateverTheirMilliseconds()
        {
            LaborTimeRecord Record(string segment, DateTime start, DateTime end) => new LaborTimeRecord
            {
                SegmentID = segment, ServiceCenter = "SC1", Company = Company, StartTime = start, EndTime = end,
            };
            // The first task ends 300 ms after 12:00 and the second starts 100 ms after it, so the
            // second begins 200 ms before the first ends.
            var records = new List<LaborTimeRecord>
            {
                Record("-3", Monday.AddHours(8), Monday.AddHours(17)),
                // Stored times carry milliseconds: the next task's start reads a little before this one's end.
                Record("5", Monday.AddHours(9), Monday.AddHours(12).AddMilliseconds(300)),
                Record("6", Monday.AddHours(12).AddMilliseconds(100), Monday.AddHours(16).AddMinutes(30)),
            };
            List<IdleTaskLabor> idle = Calculator().GetIdleTimeRecords(records, Technician, Company);
            // Only the gaps before the first task and after the last count as idle.
            Assert.Equal("08:00-09:00/NT 16:30-17:00/NT", string.Join(" ", idle.Select(i => $"{i.Start:HH:mm}-{i.End:HH:mm}/{i.HLT}")));
        }
    }
}

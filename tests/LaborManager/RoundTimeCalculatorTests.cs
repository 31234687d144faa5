/*
 * Checks RoundTimeCalculator for each rounding type: Round moves a single clock time depending on
 * whether it is a start or an end, and RoundDuration gives the hours between two times.
 */
using System;
using pribeVik.LaborManager;
using pribeVik.Settings.DataContracts;
using Xunit;

namespace Tests.LaborManager
{
    /// <summary>The company's labour rounding: of clock times, and of the hours between two times.</summary>
    public class RoundTimeCalculatorTests
    {
        /// <summary>
        /// A fixed day, so each expected time differs from its input only in hours, minutes and
        /// seconds.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 3, 4);

        private static DateTime At(int hour, int minute, int second = 0) => Day.AddHours(hour).AddMinutes(minute).AddSeconds(second);

        [Fact]
        public void QuarterHourRoundingTakesAStartDownAndAnEndUp()
        {
            var calc = new RoundTimeCalculator(RoundingType.Round15);
            Assert.Equal(At(9, 0), calc.Round(At(9, 1), RoundDateType.StartTime));
            // The same 09:01 goes to 09:15 when it is an end, so Round15 widens a span at both
            // ends.
            Assert.Equal(At(9, 15), calc.Round(At(9, 1), RoundDateType.EndTime));
            // A time on the quarter stays, its seconds dropped.
            Assert.Equal(At(9, 15), calc.Round(At(9, 15, 40), RoundDateType.EndTime));
        }

        [Fact]
        public void SevenEightRoundingGoesToTheNearestQuarterForStartsAndEndsAlike()
        {
            var calc = new RoundTimeCalculator(RoundingType.Round7_8);
            // 7 minutes 30 seconds past the hour rounds down, even for an end; 8 minutes past goes
            // up.
            Assert.Equal(At(9, 0), calc.Round(At(9, 7, 30), RoundDateType.EndTime));
            Assert.Equal(At(9, 15), calc.Round(At(9, 8), RoundDateType.StartTime));
            // 09:52 is 7 minutes past 09:45 and rounds back to it; 09:53 is 8 minutes past and
            // goes on to 10:00.
            Assert.Equal(At(9, 45), calc.Round(At(9, 52), RoundDateType.StartTime));
            Assert.Equal(At(10, 0), calc.Round(At(9, 53), RoundDateType.StartTime));
        }

        [Fact]
        public void NoRoundingKeepsTheTimeAndCountsPlainHours()
        {
            var calc = new RoundTimeCalculator(RoundingType.None);
            Assert.Equal(At(9, 7, 30), calc.Round(At(9, 7, 30), RoundDateType.StartTime));
            // 128 minutes is 2.133 hours, kept to two decimals.
            Assert.Equal(2.13, calc.RoundDuration(At(10, 0), At(12, 8)));
            // A day slice cut at 23:59 counts its last minute.
            Assert.Equal(24.0, calc.RoundDuration(At(0, 0), At(23, 59)));
        }

        [Fact]
        public void HoursFromRecordedTimeRoundTheTotalToTheNearestQuarterHour()
        {
            var calc = new RoundTimeCalculator(RoundingType.Hoursfromrecordedtime);
            // The times themselves are not rounded.
            Assert.Equal(At(9, 7), calc.Round(At(9, 7), RoundDateType.StartTime));
            // The total is rounded, not the times: 128 minutes goes up to 2.25, 113 and 127
            // minutes go to 2.0, and 23 minutes goes to 0.5, so 7 minutes past a quarter rounds
            // down and 8 rounds up.
            Assert.Equal(2.25, calc.RoundDuration(At(10, 0), At(12, 8)));
            Assert.Equal(2.0, calc.RoundDuration(At(10, 0), At(11, 53)));
            Assert.Equal(2.0, calc.RoundDuration(At(10, 0), At(12, 7)));
            Assert.Equal(0.5, calc.RoundDuration(At(10, 0), At(10, 23)));
        }
    }
}

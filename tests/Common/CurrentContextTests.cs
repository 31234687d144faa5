using System;
using pribeVik.Logging;
using pribeVik.Settings;
using Xunit;

namespace Tests.Common
{
    /// <summary>The employee time-zone cache and the conversions between the employee's local time and UTC.</summary>
    public class CurrentContextTests
    {
        public CurrentContextTests()
        {
            LoggingConstants.EnableLog = false;
        }

        [Fact]
        public void LocalTimeOfTheEmployeesZoneConvertsToUtcAndBackWithoutMilliseconds()
        {
            // Etc/GMT+5 is UTC-05:00 all year.
            CurrentContext.SetEmployeeTimeZone(" CC1 ", "100", "SC1", "Etc/GMT+5");
            DateTime utc = CurrentContext.GetUtctime(new DateTime(2024, 3, 1, 9, 30, 15, 750), "CC1", "100", "SC1");
            Assert.Equal(new DateTime(2024, 3, 1, 14, 30, 15), utc);
            Assert.Equal(new DateTime(2024, 3, 1, 9, 30, 15), CurrentContext.GetLocaltime(utc, "CC1", "100", "SC1"));
            // A zone given by the caller wins over the cached one.
            Assert.Equal(new DateTime(2024, 3, 1, 6, 30, 15), CurrentContext.GetLocaltime(utc, "CC1", "100", "SC1", "Etc/GMT+8"));
        }

        [Fact]
        public void LookupWidensToTheNewestZoneOfTheEmployeeAndSavingAgainReplacesTheEntry()
        {
            CurrentContext.SetEmployeeTimeZone("CC2", "100", "SC1", "Etc/GMT+5");
            CurrentContext.SetEmployeeTimeZone("CC2", "200", "SC9", "Etc/GMT-2");
            Assert.Equal("Etc/GMT+5", CurrentContext.GetEmployeeTimeZone("CC2", "100", "SC1"));
            // Another service centre of company 100: the employee's zone in that company.
            Assert.Equal("Etc/GMT+5", CurrentContext.GetEmployeeTimeZone("CC2", "100", "OTHER"));
            // No company given: the employee's most recently saved zone.
            Assert.Equal("Etc/GMT-2", CurrentContext.GetEmployeeTimeZone("CC2"));

            CurrentContext.SetEmployeeTimeZone("CC2", "100", "SC1", "Etc/GMT-3");
            Assert.Equal("Etc/GMT-3", CurrentContext.GetEmployeeTimeZone("CC2", "100", "SC1"));
            Assert.Equal("Etc/GMT-3", CurrentContext.GetEmployeeTimeZone("CC2"));
        }

        [Fact]
        public void AnUnknownZoneIdIsAnError()
        {
            Assert.Throws<TimeZoneNotFoundException>(() => CurrentContext.GetUtctime(DateTime.Now, "CC3", "100", "SC1", "No/SuchZone"));
        }
    }
}

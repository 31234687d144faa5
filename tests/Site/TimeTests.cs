/*
 * Checks the site's conversions between the signed-in employee's time zone and UTC, its current
 * time, its date texts and a Gantt bar's placement, all held as static state on Authentication and
 * CommonFunctions. Each test works inside a SiteContext.Start() scope and sets the current user,
 * time or settings it needs. SignIn puts an employee with the given zone in
 * Authentication.CurrentUser, and an empty zone makes times pass through unchanged.
 */
using System;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.UserAuthentication;
using Xunit;

namespace Tests.Site
{
    /// <summary>
    /// The site's conversions between the signed-in employee's time zone and UTC, and its date
    /// texts in the configured format (Authentication, CommonFunctions).
    /// </summary>
    public class TimeTests
    {
        private const string India = "Asia/Kolkata"; // UTC+05:30, no daylight saving

        public TimeTests()
        {
            // Runs before each test, since xUnit builds a new instance of the class for each one.
            SiteContext.InitialiseCommonFunctions();
        }

        private static void SignIn(string timeZone)
        {
            // Only the number and the time zone are set, and the conversions below work from this
            // current user's zone.
            Authentication.CurrentUser = new Employee { EmployeeNo = "E1", EmployeeTimeZone = timeZone };
        }

        [Fact]
        public void AuthenticationConvertsBetweenTheEmployeesZoneAndUtc()
        {
            using (SiteContext.Start())
            {
                SignIn(India);
                DateTime local = new DateTime(2024, 3, 1, 10, 0, 0);
                // 10:00 at UTC+05:30 is 04:30 UTC the same day. The result is marked with Utc
                // kind, and converting it back gives 10:00.
                DateTime utc = Authentication.GetUtctime(local);
                Assert.Equal(new DateTime(2024, 3, 1, 4, 30, 0), utc);
                Assert.Equal(DateTimeKind.Utc, utc.Kind);
                Assert.Equal(local, Authentication.GetLocaltime(utc));
            }
        }

        [Fact]
        public void AuthenticationKeepsTheTimeWithoutAZone()
        {
            using (SiteContext.Start())
            {
                // With an empty zone, both directions return the time as given.
                SignIn(string.Empty);
                DateTime time = new DateTime(2024, 3, 1, 10, 0, 0);
                Assert.Equal(time, Authentication.GetUtctime(time));
                Assert.Equal(time, Authentication.GetLocaltime(time));
            }
        }

        [Fact]
        public void CommonFunctionsConvertInTheEmployeesZoneAndKeepTheTimeWithoutAZone()
        {
            using (SiteContext.Start())
            {
                SignIn(India);
                DateTime local = new DateTime(2024, 3, 1, 0, 15, 30, 999);
                // Just after midnight the UTC time falls on the previous day: 00:15:30 on 1 March
                // minus 5:30 is 18:45:30 on 29 February, since 2024 is a leap year. The expected
                // value also drops the 999 milliseconds.
                Assert.Equal(new DateTime(2024, 2, 29, 18, 45, 30), CommonFunctions.GetUtctime(local));
                Assert.Equal(new DateTime(2024, 3, 1, 0, 15, 30), CommonFunctions.GetLocaltime(new DateTime(2024, 2, 29, 18, 45, 30)));
                // This variant takes the zone as an argument instead of using the current user's
                // zone.
                Assert.Equal(new DateTime(2024, 3, 1, 0, 15, 30), CommonFunctions.GetLocaltimeTechStatusClockOut(new DateTime(2024, 2, 29, 18, 45, 30), India));

                SignIn(string.Empty);
                // Without a zone, and with a null zone argument below, the time comes back
                // unchanged, milliseconds included.
                Assert.Equal(local, CommonFunctions.GetUtctime(local));
                Assert.Equal(local, CommonFunctions.GetLocaltime(local));
                Assert.Equal(local, CommonFunctions.GetLocaltimeTechStatusClockOut(local, null));
            }
        }

        [Fact]
        public void CurrentTimeIsTheSessionsClockOrElseTheServers()
        {
            using (SiteContext.Start())
            {
                DateTime before = DateTime.Now;
                // When unset, CurrentTime must lie between two readings of the server clock taken
                // around it.
                Assert.InRange(Authentication.CurrentTime, before, DateTime.Now);

                DateTime employeeTime = new DateTime(2024, 3, 1, 10, 0, 0);
                Authentication.CurrentTime = employeeTime;
                Assert.Equal(employeeTime, Authentication.CurrentTime);
            }
        }

        [Fact]
        public void TheDateFormatIsReadOnceFromTheSettingsService()
        {
            using (SiteContext.Start())
            {
                Assert.Equal(SiteContext.ServiceDateFormat, CommonFunctions.DateFormat);
                // Both time formats are the date format with a time part appended: hh:mm tt for
                // the 12-hour clock and HH:mm for the 24-hour clock.
                Assert.Equal(SiteContext.ServiceDateFormat + " hh:mm tt", CommonFunctions.TwelveHr);
                Assert.Equal(SiteContext.ServiceDateFormat + " HH:mm", CommonFunctions.TwentyFourHr);
            }
        }

        [Fact]
        public void DateTextsFollowTheConfiguredDateFormatAndClock()
        {
            using (SiteContext.Start())
            {
                Authentication.CurrentSettings = new pribeVik.Settings.DataContracts.Settings { DateFormat = "dd/MM/yyyy", DisplayDateTimeFormat = "24 hr" };
                DateTime time = new DateTime(2024, 3, 1, 14, 5, 0);
                Assert.Equal("01/03/2024", CommonFunctions.convertDateToString(time, false));
                string text = CommonFunctions.convertDateToString(time, true);
                // The 24-hour text ends with a trailing space, and parsing it back must still
                // yield 14:05.
                Assert.Equal("01/03/2024 14:05 ", text);
                Assert.Equal(time, CommonFunctions.convertStringToDate(text, true));
                Assert.Equal(new DateTime(2024, 3, 1), CommonFunctions.parseStringToDate("01/03/2024"));

                Authentication.CurrentSettings.DisplayDateTimeFormat = "12 hr";
                // Switching to 12 hr gives 02:05 PM for 14:05, and that text also parses back to
                // the same time.
                Assert.Equal("01/03/2024 02:05 PM", CommonFunctions.convertDateToString(time, true));
                Assert.Equal(time, CommonFunctions.convertStringToDate(CommonFunctions.convertDateToString(time, true), true));
                // A text without a time parses to midnight of the date.
                Assert.Equal(time.Date, CommonFunctions.convertStringToDate("01/03/2024", false));
                Assert.Equal("2024-03-01", CommonFunctions.convertDateToString(time, "yyyy-MM-dd"));
            }
        }

        [Fact]
        public void AGanttBarStartsAtItsTimeOfDayAndSpansItsWholeLength()
        {
            using (SiteContext.Start())
            {
                Authentication.CurrentTime = new DateTime(2024, 3, 1, 12, 0, 0);
                var chart = new ServiceOrder.UserControls.GanttChart();
                // dateSpan is set from the chart's own range before the bar is drawn.
                chart.dateSpan = (chart.dtMax - chart.dtMin).Days;
                string bar = chart.doGantt("Task", new DateTime(2024, 3, 1, 6, 0, 0), new DateTime(2024, 3, 1, 8, 30, 0), "#0000ff");
                // A bar starting at 06:00 begins a quarter of the way across, since 6 of 24 hours
                // is 25%.
                Assert.Contains("margin-left:25%", bar);
                Assert.Contains("width:906px", bar);
            }
        }
    }
}

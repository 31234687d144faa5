/*
 * Drives the service-order and authentication services in process as TECH01 to check time records.
 * An offline WIP event replayed through Synchronize starts a task, an order's segments are listed,
 * and a meal entered by hand is split into a break booking and a meal booking. Each clocking test
 * works on its own past day, 12 and 13 days back, so its records do not overlap those of other
 * tests or of today. The meal test changes a shared configuration key, restores it in finally, and
 * then reads the labour records straight from the database.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using pribeVik.Settings.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// A task start replayed from the mobile app, the segments of an order, and the paid-break code
    /// the meal split books, for the seeded technician TECH01 (time zone UTC) on days of their own.
    /// </summary>
    [Collection("Services")]
    public class SegmentTaskRecordsTests
    {
        private const string Company = "100", Center = "SC01";
        private readonly AuthenticationService authentication = new AuthenticationService();
        private readonly ServiceOrderService orders = new ServiceOrderService();

        public SegmentTaskRecordsTests(ServicesHost host)
        {
        }

        private Employee SignIn() => authentication.Authenticate("TECH01", "Tech#2024", Company, Center, "Web", DateTime.UtcNow, false, "quicklms", "Web", "");

        [Fact]
        public void AReplayedStartOfATaskRunsOnThatTask()
        {
            Employee technician = SignIn();
            // The shift starts at 09:00 twelve days ago, so the task start at 09:10 falls inside
            // the shift clocked in here.
            DateTime start = DateTime.UtcNow.Date.AddDays(-12).AddHours(9);
            // The Employee returned by ClockIn replaces the signed-in one, and every later call in
            // this test uses it.
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);

            // The app's WIP event of task line 10 (DIAG) of SO100002-1; a WIP event has no end yet.
            string[] result = new Synchronize().OfflineSyncTimelog(technician.AccessToken, technician, new[] { new Offline_SyncTimeLog
            {
                // The start at 09:10 comes after the 09:00 clock-in. The estimated window of
                // 09:00–13:00 is sent as sortable "s" format strings.
                Technician = "TECH01", ServiceOrder = "SO100002", SOSegment = "1", Task = "10", TaskStatus = "WIP", StartTime = start.AddMinutes(10),
                EndTime = new DateTime(1900, 1, 1), EstimatedStartTime = start.ToString("s"), EstimatedEndTime = start.AddHours(4).ToString("s"),
                StartedCompany = Company, StartedServiceCenter = Center
            } }, "Mobile", "TECH01");
            // The result holds one entry for the one event sent, and that entry must be "0".
            Assert.Equal(new[] { "0" }, result);

            SegmentTask running = orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false);
            Assert.Equal("10", running.Task.SegmentID);
            Assert.Equal("DIAG", running.Task.TaskCode);
            // Ending the task at 09:40 and clocking out at 10:00 closes the day, so the technician
            // is not left with a running task or an open shift.
            orders.EndTask(technician.AccessToken, technician, running.Task, running.ServiceOrder, Center, Company, "Web", "Web", true, false, false, technician.EmployeeName, start.AddMinutes(40), null);
            authentication.ClockOut(technician.AccessToken, "Web", technician, Company, Center, "Web", Center, technician.EmployeeName, start.AddHours(1));
        }

        [Fact]
        public void TheSegmentsOfAnOrderComeOnePerEntry()
        {
            // SO100001 is seeded with segments 1 and 2, and each must appear once, in that order.
            Assert.Equal(new List<string> { "1", "2" }, orders.GetServiceOrderSegments(SignIn().AccessToken, Company, "TECH01", "SO100001"));
        }

        [Fact]
        public void ThePlannedBreakOfAMealIsBookedUnderThePaidBreakCodeTheConfigurationSaves()
        {
            SettingsService settings = new SettingsService();
            Employee technician = SignIn();
            // Thirteen days back, one day apart from the replay test's day, so the two tests'
            // records never share a date.
            DateTime day = DateTime.UtcNow.Date.AddDays(-13);
            // Saved as the application configuration page saves it.
            settings.SaveConfigurationSetup(new Dictionary<string, string> { { "BreakTaskCode", "GEN" } });
            try
            {
                // The shift runs from clock-in at 08:00 to clock-out at 13:00, around the meal
                // entered from 12:00 to 12:45.
                technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, day.AddHours(8));
                // The meal overlaps the shift's planned break 12:00-12:30.
                orders.CreateMealTaskManual(technician.AccessToken, technician, day.AddHours(12), day.AddHours(12.75), "AddClock", Center, Company, "Web", technician.EmployeeName, "TECH01");
                authentication.ClockOut(technician.AccessToken, "Web", technician, Company, Center, "Web", Center, technician.EmployeeName, day.AddHours(13));
            }
            finally
            {
                // Done in finally so MEAL is restored even when a call above throws. GEN was still
                // in force when the meal was entered.
                settings.SaveConfigurationSetup(new Dictionary<string, string> { { "BreakTaskCode", "MEAL" } });
            }

            // The expected string traces the split. The 12:00–12:45 meal overlaps the planned
            // break of 12:00–12:30, so 12:00–12:30 is booked under GEN, the code saved above, and
            // the rest, 12:30–12:45, under MEAL. GROUP_CONCAT joins the rows in start order.
            using (MySqlConnection connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            using (MySqlCommand command = new MySqlCommand("SELECT GROUP_CONCAT(CONCAT_WS('|', TaskCode, TIME(StartTime), TIME(EndTime)) ORDER BY StartTime) FROM erp_LaborTimeRecord "
                + "WHERE EmployeeNo = 'TECH01' AND SegmentID = -2 AND DATE(StartTime) = @day AND IsActive = 1", connection))
            {
                // The date is passed as a parameter and compared with DATE(StartTime), so only the
                // chosen day's rows are read.
                command.Parameters.AddWithValue("@day", day);
                connection.Open();
                Assert.Equal("GEN|12:00:00|12:30:00,MEAL|12:30:00|12:45:00", command.ExecuteScalar());
            }
        }
    }
}

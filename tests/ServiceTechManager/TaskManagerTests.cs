/*
 * Checks how TaskManager builds a technician's task lists from two stored procedures that each
 * test swaps out through TestProcedures.Replace. One procedure gives a segment's labor lines and
 * the other gives the time log's running tasks. GetSegmentEstimatedlines merges the running rows
 * into the segment's lines. GetStartedTasks returns the running rows alone. Each replacement lasts
 * only inside its using block, so a procedure must be replaced before the TaskManager call that
 * reads it. The constructor points both connection strings at the test database and registers the
 * company's task codes first.
 */
using System;
using System.Linq;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager;
using pribeVik.Settings.DataContracts;
using Tests.OrganisationManager;
using Xunit;
using Task = pribeVik.ServiceTechManager.DataContracts.Task;

namespace Tests.ServiceTechManager
{
    /// <summary>The tasks of a technician: the segment's labor lines from the ERP and the running tasks of the time log (procedures put in place by the tests).</summary>
    public class TaskManagerTests
    {
        /// <summary>
        /// Company key under which the constructor registers CompanyParameters; every TaskManager
        /// call here passes the same key.
        /// </summary>
        private const string Company = "TM1";
        /// <summary>
        /// Passed for the estimated start and end, the same 1900-01-01 value the replaced
        /// procedures return for the estimated times.
        /// </summary>
        private static readonly DateTime Unset = new DateTime(1900, 1, 1);

        // Two hours east of UTC: the time log's 06:00 is 08:00 for the technician.
        private static readonly Employee Technician = new Employee { EmployeeNo = "TMT1", Company = Company, ServiceCenter = "SC1", EmployeeTimeZone = "Etc/GMT-2", ERPDataLang = "en_US" };

        /// <summary>
        /// xUnit builds a new instance for each test, so these settings are written again before
        /// every test.
        /// </summary>
        public TaskManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
            // ClockInOutTaskCode "CLK" is the code the running clock-in row is expected to carry.
            ApplicationParameters.Instance.CompanySettings[Company] = new CompanyParameters { ClientName = "Default", GeneralTaskCode = "GEN", ClockInOutTaskCode = "CLK" };
        }

        /// <summary>TMT1's running time log: line 2 of SO1-10 and the clock in, both since 06:00 UTC.</summary>
        private static IDisposable RunningLogs() => TestProcedures.Replace(LocalDBProperties.TASK_GET_ACTIVE,
            "(IN employeeno VARCHAR(50), IN Company VARCHAR(20)) BEGIN "
            + "SELECT * FROM (SELECT 77 AS TimeLogID, 'SO1' AS ServiceOrder, '10' AS SoSegment, '2' AS task, 1 AS shift, CAST('2024-03-04 06:00:00' AS DATETIME) AS starttime, "
            + "CAST(NULL AS DATETIME) AS endtime, 'WIP' AS taskstatus, CAST('1900-01-01' AS DATETIME) AS EstimatedStartTime, CAST('1900-01-01' AS DATETIME) AS EstimatedEndTime, "
            + "'SC1' AS StartedServiceCenter, '' AS SOtravel, '' AS SOStravel, CAST(NULL AS DECIMAL(10,2)) AS EstimatedMiles, CAST(NULL AS SIGNED) AS OtherLineNo, '' AS Reason "
            + "UNION ALL SELECT 76, 'CLK1', '1', '-3', 1, '2024-03-04 05:30:00', NULL, 'WIP', '1900-01-01', '1900-01-01', 'SC1', '', '', NULL, NULL, '') l "
            + "WHERE employeeno = 'TMT1'; END");

        [Fact]
        public void TheLinesOfASegmentShowTheOneTheTechnicianIsRunningAndASegmentWithoutLinesGivesAnEmptyList()
        {
            using (RunningLogs())
            using (TestProcedures.Replace(LocalDBProperties.GET_TASK_DETAILS_FOR_SEGMENT,
                "(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN EmployeeNo VARCHAR(50), IN DLCode VARCHAR(20)) BEGIN "
                + "SELECT * FROM (SELECT '1' AS SegmentID, 'T01' AS TaskCode, 'Inspect' AS Description, 2.5 AS EstimatedHours, 0 AS ActualHours, 'NT' AS LaborType "
                + "UNION ALL SELECT '2', 'T02', 'Repair', 4, 1, 'NT') l WHERE ServiceOrder = 'SO1' AND ServiceSegment = '10'; END"))
            {
                // The technician is TMT1, the only employee the running-log procedure returns rows
                // for.
                Task[] lines = TaskManager.GetSegmentEstimatedlines(Technician, "SO1", "10", Unset, Unset, Company, "SC1");
                Assert.Equal(new[] { "1", "2" }, lines.Select(line => line.SegmentID));
                Task running = lines[1];
                Assert.True(running.IsStarted);
                Assert.Equal("WIP", running.TaskStatus);
                // The time log's 06:00 UTC start comes back in the technician's zone.
                Assert.Equal(new DateTime(2024, 3, 4, 8, 0, 0), running.TaskStart);
                Assert.Equal(77, running.TimeLogID);
                Assert.False(lines[0].IsStarted);
                Assert.Equal(2.5, lines[0].EstimatedHours);

                // SO2 matches no row, and the result is an empty array rather than null.
                Task[] none = TaskManager.GetSegmentEstimatedlines(Technician, "SO2", "10", Unset, Unset, Company, "SC1");
                Assert.NotNull(none);
                Assert.Empty(none);
            }
        }

        [Fact]
        public void TheRunningClockInCarriesTheCompanysClockInCodeAndATechnicianWithNothingRunningGetsNull()
        {
            using (RunningLogs())
            {
                Task[] running = TaskManager.GetStartedTasks(Technician, Company, "SC1");
                Task clockIn = running.Single(task => task.SegmentID == "-3");
                // The clock-in row carries no task code of its own; "CLK" comes from the company's
                // ClockInOutTaskCode.
                Assert.Equal("CLK", clockIn.TaskCode);
                // 05:30 UTC plus two hours gives 07:30 local.
                Assert.Equal(new DateTime(2024, 3, 4, 7, 30, 0), clockIn.TaskStart);
                Assert.Equal("SO1", running.Single(task => task.SegmentID == "2").SONumber);

                // TMT2 matches no running-log row.
                Employee idle = new Employee { EmployeeNo = "TMT2", Company = Company, ServiceCenter = "SC1", EmployeeTimeZone = "Etc/GMT-2" };
                // Unlike the segment lines, no running tasks yields null rather than an empty
                // array.
                Assert.Null(TaskManager.GetStartedTasks(idle, Company, "SC1"));
            }
        }
    }
}

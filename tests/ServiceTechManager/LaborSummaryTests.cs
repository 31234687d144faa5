/*
 * Checks the labour summary end to end. It puts an ERP company config, three employees and labour
 * records into the test database, asks LaborTimeRecordManager for a two-day summary for one
 * manager, and compares the totals for each technician. Each row is expected to split hours into
 * normal and overtime by labour type, and into meal, idle and clock-in by special segment IDs,
 * counting only records inside the period. All seeded rows share one company code and are deleted
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager;
using Tests.OrganisationManager;
using Xunit;

namespace Tests.ServiceTechManager
{
    /// <summary>The labour summary report over the database's own procedure and the ERP's labour records.</summary>
    public class LaborSummaryTests
    {
        /// <summary>
        /// Every insert and each cleanup DELETE is keyed on this company, so the test's rows can be
        /// removed without touching other companies' data.
        /// </summary>
        private const string Company = "733";

        /// <summary>
        /// Points both the application's own connection and the ERP connection at the one test
        /// database, so the ERP tables the test fills and the summary's procedure are read from the
        /// same place. Logging is turned off.
        /// </summary>
        public LaborSummaryTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
        }

        private static void Run(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(TestProcedures.Connection))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts one labour record for the service order and centre fixed in the SQL, ending the
        /// given hours after its start: a start of 08:30 with 2 hours gives an end of 10:30 and
        /// ActualHours 2.
        /// </summary>
        private static void Labor(string employeeNo, int segmentId, string hlt, string start, double hours)
        {
            DateTime from = DateTime.Parse(start);
            Run("INSERT INTO erp_LaborTimeRecord (Company, ServiceOrder, EmployeeNo, StartTime, EndTime, ActualHours, SegmentID, HLT, ServiceCenter) " +
                "VALUES (@p0, 'SO1', @p1, @p2, @p3, @p4, @p5, @p6, 'SC3')", Company, employeeNo, from, from.AddHours(hours), hours, segmentId, hlt);
        }

        [Fact]
        public void EachTechnicianGetsOneRowWithTheHoursOfEachLabourTypeMealIdleAndClockInOfThePeriodsDays()
        {
            try
            {
                Run("INSERT INTO erp_CompanyConfig (Company, CompanyName, NormalHlT, OverTimeHLT) VALUES (@p0, 'Summary', 'N', 'OT')", Company);
                Run("INSERT INTO erp_Employee (Company, EmployeeNo, EmployeeName, Foreman, ServiceCenter) VALUES (@p0, 'LS1', 'Ann', 'LS9', 'SC3'), " +
                    "(@p0, 'LS2', 'Ben', '', 'SC3'), (@p0, 'LS9', 'Fay Foreman', '', 'SC3')", Company);
                // Worked sums for the first technician: segment -3 gives ClockIn 8 and the segment
                // 10 hours inside the period give Normal 2. The OT labour type, which the company
                // config names as overtime, gives OverTime 1.5. Segment -2 gives Meal 0.5, and the
                // 4-hour record after the period's last day is left out.
                Labor("LS1", -3, "N", "2024-05-06 08:00", 8);
                Labor("LS1", 10, "N", "2024-05-06 08:30", 2);
                Labor("LS1", 20, "OT", "2024-05-07 17:00", 1.5);
                Labor("LS1", -2, "N", "2024-05-06 12:00", 0.5);
                Labor("LS1", 10, "N", "2024-05-09 08:00", 4);
                // The second technician has one segment -4 hour, expected as Idle 1, plus 3 normal
                // hours and no clock-in, so ClockIn is 0.
                Labor("LS2", -4, "N", "2024-05-07 09:00", 1);
                Labor("LS2", 10, "N", "2024-05-07 10:00", 3);

                Employee manager = new Employee
                {
                    EmployeeNo = "LS9", Company = Company, ServiceCenter = "SC3", EmployeeTimeZone = "UTC",
                    MappedCompaniesServiceCenters = new List<CompanyServiceCenterPair> { new CompanyServiceCenterPair(Company, "SC3", "SC3") }
                };
                // The employee list goes in as one comma-separated string whose numbers are
                // already quoted. The manager's mapped company and centre pair matches the one the
                // records carry.
                var rows = LaborTimeRecordManager.GetLaborSummaryRecords(manager, new DateTime(2024, 5, 6), new DateTime(2024, 5, 7), "'LS1','LS2'", false);

                Assert.Equal(new[] { "LS1", "LS2" }, rows.Select(r => r.EmployeeNo).ToArray());
                // The Foreman column holds the foreman's employee number, but the row is expected
                // to carry that employee's name.
                Assert.Equal(("Ann", "Fay Foreman", 2m, 1.5m, 0.5m, 0m, 8m), (rows[0].EmployeeName, rows[0].Foreman, rows[0].Normal, rows[0].OverTime, rows[0].Meal, rows[0].Idle, rows[0].ClockIn));
                Assert.Equal((3m, 1m, 0m), (rows[1].Normal, rows[1].Idle, rows[1].ClockIn));
            }
            finally
            {
                // Runs even when an assertion fails, removing the labour rows first, then the
                // employees and the company config.
                Run("DELETE FROM erp_LaborTimeRecord WHERE Company = @p0", Company);
                Run("DELETE FROM erp_Employee WHERE Company = @p0", Company);
                Run("DELETE FROM erp_CompanyConfig WHERE Company = @p0", Company);
            }
        }
    }
}

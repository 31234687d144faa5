/*
 * Tests ServiceOrderManager's order lists, running-task lookup, creation of generic orders and
 * tasks, segment completion check and labour helpers. Each test swaps database procedures for
 * stubs through TestProcedures.Replace inside using blocks. The constructor registers company and
 * service-centre settings in ApplicationParameters that both the expectations and the stubbed rows
 * rely on, so they must change together. Segment builds one fake segment row as SQL. Some stubs
 * return such rows; others log their inputs into a scratch table that Calls reads back, letting a
 * test check what was sent and in which order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings.DataContracts;
using Tests.OrganisationManager;
using Xunit;
using Task = pribeVik.ServiceTechManager.DataContracts.Task;

namespace Tests.ServiceTechManager
{
    using ServiceOrder = pribeVik.ServiceTechManager.DataContracts.ServiceOrder;

    /// <summary>
    /// The order lists, the running task, the generic orders and tasks, the completion check and the
    /// labour rules of ServiceOrderManager, against procedures the tests put in place.
    /// </summary>
    public class ServiceOrderManagerOrderTests
    {
        private const string Company = "SOM1";
        private const string Center = "SC1";
        private static readonly DateTime Day = new DateTime(2024, 3, 4);

        /// <summary>
        /// Builds a new technician on each call, clocked in to the same company and centre the
        /// settings are registered for, with a UTC time zone and the en_US data language.
        /// </summary>
        private static Employee Technician() => new Employee
        {
            EmployeeNo = "SOMT1", EmployeeID = 41, EmployeeName = "Tech One", Company = Company, ServiceCenter = Center,
            EmployeeTimeZone = "Etc/UTC", ERPDataLang = "en_US", ClockInCompany = Company, ClockInServiceCenter = Center
        };

        /// <summary>
        /// Sets up the shared ApplicationParameters before every test: both connections go to the
        /// test database, and logging is off.
        /// </summary>
        public ServiceOrderManagerOrderTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
            // Company settings supply the clock-in order, segment and task code, the general task
            // code GEN, the normal labour type and rounding None. The creation and duration tests
            // read these values back.
            ApplicationParameters.Instance.CompanySettings[Company] = new CompanyParameters
            {
                CompanyName = "Company One", ClientName = "Default", SelectedRounding = RoundingType.None, NormalHLT = "NT",
                GeneralTaskCode = "GEN", ClockInOutTaskCode = "CLK", ClockInOutServiceOrderNo = "CLOCKSO", ClockInOutServiceOrderSegmentNo = "1"
            };
            // Centre settings hold the lunch, idle and centre-level clock-in orders, segments and
            // task codes, such as MEALSO segment 2 with task MEAL.
            ApplicationParameters.Instance.SetServiceCenterParameters(Company, Center, new ServiceCenterParameters
            {
                ServiceCenterName = "Centre One", lunchServiceOrderNo = "MEALSO", lunchServiceOrderSegmentNo = "2", LunchTaskCode = "MEAL",
                IdleServiceOrderNo = "IDLESO", IdleServiceOrderSegmentNo = "3", IdleTaskCode = "IDLE",
                ClockinServiceOrderNo = "NSCLOCK", ClockinSegmentNo = "4", ClockinTaskCode = "NSCLK"
            });
            var configs = ApplicationParameters.Instance.AppConfigs;
            // Read when ServiceOrderManager is first touched and when one is made.
            configs.BDESourceApp = "pribeVik";
            // The chained assignment sets all three folder values to the empty string.
            configs.FolderUserDomain = configs.FolderUID = configs.FolderPWD = "";
            configs.EnableIDM = false;
            configs.ShowAlarmCodes = false;
            configs.MaintainExtendShift = false;
        }

        /// <summary>One segment row with every column the order lists map (est: '1900-01-01' for an order that is not assigned).</summary>
        private static string Segment(string so, string est, string status, string action, string description = "'Pump repair'") =>
            "SELECT '" + so + "' AS ServiceOrderNo, '10' AS ServiceOrderSegmentNo, " + description + " AS ServiceOrderDescription, "
            + "TIMESTAMP(" + est + ") AS EstimatedStartTime, TIMESTAMP(" + est + ") + INTERVAL 2 HOUR AS EstimatedEndTime, "
            + "TIMESTAMP('2024-03-01') AS ESTStartTime, TIMESTAMP('2024-03-09') AS ESTEndTime, 'Customer A' AS Customer, 'REP' AS ServiceType, "
            + "'Repair' AS ServiceDescription, 'S1' AS SerialNo, TIMESTAMP('2024-03-10') AS PromiseDate, 'U1' AS UnitNo, 'N' AS SegmentType, "
            + "'" + status + "' AS ServiceOrderStatus, 'J1' AS JobCode, 'Job' AS JobDescription, 'M1' AS ModelNo, 'Model' AS ModelDescription, "
            + "'1' AS Priority, '' AS CustUnit, '' AS ComponentCode, '' AS ComponentDescription, '' AS JobWar, '' AS CustomerContact, "
            + "'' AS ContactName, '' AS OrderForeman, '" + Center + "' AS ServiceCenter, 'Centre One' AS ServiceCenterName, '0' AS OverTime, "
            + "'C1' AS CustomerCode, 'EUR' AS CustomerCurrency, 3 AS `LineNo`, '" + action + "' AS EmployeeAction, '' AS WorksiteAddress, "
            + "'' AS WorksiteCity, '' AS WorksiteZipCode, '' AS WorksiteState, '' AS WorksiteCountry, '' AS DisplayWorksiteAddress, "
            + "0 AS PartCount, 0 AS TaskCount, '' AS CheckList, NULL AS OthersCount, '' AS ManufacturerCode, '' AS Manufacturer, '' AS JobGroup";

        /// <summary>
        /// Runs one statement without parameters on its own connection; it creates and drops the
        /// call-log table.
        /// </summary>
        private static void Sql(string statement)
        {
            using (var connection = new MySqlConnection(TestProcedures.Connection))
            {
                connection.Open();
                new MySqlCommand(statement, connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads back what the stub procedures logged, ordered by the auto-increment Id, so
        /// assertions check the order of the calls as well as their content.
        /// </summary>
        private static List<string> Calls()
        {
            var calls = new List<string>();
            using (var connection = new MySqlConnection(TestProcedures.Connection))
            {
                connection.Open();
                using (var reader = new MySqlCommand("SELECT Call_ FROM som_test_calls ORDER BY Id", connection).ExecuteReader())
                {
                    while (reader.Read()) calls.Add(reader.GetString(0));
                }
            }
            return calls;
        }

        [Fact]
        public void AnAssignedOrderPageIsAskedWithItsPagingSortSearchAndSettingsAndCarriesTheTotal()
        {
            // Both settings are expected to reach the procedure: HideCompletedOrders true arrives
            // as HideCompletedOrder 1 and IsWorkProgress "1" as WorkProgress 1. This test does not
            // reset them afterwards.
            ApplicationParameters.Instance.AppConfigs.HideCompletedOrders = true;
            ApplicationParameters.Instance.AppConfigs.IsWorkProgress = "1";
            // The stub returns one segment whose description joins the procedure's inputs with
            // '|', then a second result set whose RecordCount becomes the order's TotalRecords.
            using (TestProcedures.Replace(LocalDBProperties.GET_PAGED_PENDING_SOSEGMENT_DETAILS,
                "(IN CompanyName VARCHAR(20), IN EmployeeNumber VARCHAR(50), IN ServiceCenter VARCHAR(20), IN PageIndex INT, IN PageSize INT, "
                + "IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN OrderDate DATETIME, IN OrderEndDate DATETIME, IN Action VARCHAR(20), "
                + "IN WorkProgress INT, IN LoadTPOCount TINYINT, IN HideCompletedOrder TINYINT, IN DLCode VARCHAR(20)) BEGIN "
                + Segment("SO1", "'2024-03-04 08:00'", "Realesed", "20",
                          "CONCAT_WS('|', CompanyName, EmployeeNumber, PageIndex, PageSize, OrderBy, SearchKey, DATE(OrderDate), Action, WorkProgress, HideCompletedOrder)")
                + "; SELECT 17 AS RecordCount; END"))
            {
                // Page index 2 and size 5 are passed through as given. The action "20" is sent to
                // the procedure and, as the row's EmployeeAction, is read back as Accepted.
                ServiceOrder[] page = ServiceOrderManager.GetPagedAssignedServiceOrders(Technician(), Company, Center, Day, Day.AddDays(1), "20",
                    2, 5, "ServiceOrderNo Desc", "pump", false, false);
                ServiceOrder order = Assert.Single(page);
                // DATE(OrderDate) gives only the day passed as Day, so the echoed text shows that
                // the start of the range arrives as the order date.
                Assert.Equal("SOM1|SOMT1|2|5|ServiceOrderNo Desc|pump|2024-03-04|20|1|1", order.ServiceOrderDescription);
                Assert.Equal(17, order.TotalRecords);
                Assert.Equal(EmployeeAction.Accepted, order.Action);
                Assert.Equal(Day.AddHours(8), order.EstimatedStartTime);
                Assert.True(order.IsAssignedOrder);
            }
        }

        [Fact]
        public void AnOrderThatIsNotAssignedTakesTheActionOfTheEmployeesLastTimeLogOnIt()
        {
            // Every row has the placeholder start that marks an order that is not assigned. Their
            // EmployeeAction is "10" in each row, yet the expected actions differ, so these come
            // from the action procedure.
            using (TestProcedures.Replace(LocalDBProperties.GET_PAGED_ALL_SO_SEGMENT_DETAILS,
                "(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20), IN PageIndex INT, IN PageSize INT, IN OrderBy VARCHAR(200), "
                + "IN SearchKey VARCHAR(200), IN LoadTPOCount TINYINT, IN HideCompletedOrder TINYINT, IN DLCode VARCHAR(20)) BEGIN "
                + Segment("SO1", "'1900-01-01'", "Realesed", "10") + " UNION ALL " + Segment("SO2", "'1900-01-01'", "Complete", "10")
                + " UNION ALL " + Segment("SO3", "'1900-01-01'", "Realesed", "10") + "; SELECT 3 AS RecordCount; END"))
            using (TestProcedures.Replace(LocalDBProperties.pribeVik_GetSOSAction,
                "(IN Company VARCHAR(20), IN EmployeeNo VARCHAR(50), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10)) BEGIN "
                + "SELECT CASE ServiceOrder WHEN 'SO1' THEN 'TravelStarted' ELSE 'Unactioned' END AS TaskStatus; END"))
            {
                ServiceOrder[] page = ServiceOrderManager.GetPagedServiceOrdersByServiceCenter(Technician(), Company, Center, 1, 10, "", "", false, false);
                // SO1 takes TravelStarted from the stub and SO3 takes Unactioned. SO2 shows
                // Completed, though the stub would answer Unactioned, because its status is
                // Complete.
                Assert.Equal(new[] { "TravelStarted", "Completed", "Unactioned" }, page.Select(o => o.Action.ToString()));
                Assert.All(page, o => Assert.False(o.IsAssignedOrder));
            }
        }

        [Fact]
        public void AssignedOrdersOfADayAreTheOnesWhosePlannedTimeCoversThatDay()
        {
            // Each segment ends two hours after its start (see Segment), which is what the day
            // filter is tested against.
            using (TestProcedures.Replace(LocalDBProperties.GET_PENDING_SO_SEGMENT_DETAILS,
                "(IN CompanyName VARCHAR(20), IN EmployeeNumber VARCHAR(50), IN ServiceCenter VARCHAR(20), IN DLCode VARCHAR(20)) BEGIN "
                + Segment("SO1", "'2024-03-03 23:00'", "Realesed", "20") + " UNION ALL " + Segment("SO2", "'2024-03-04 09:00'", "Realesed", "20")
                + " UNION ALL " + Segment("SO3", "'2024-03-05 09:00'", "Realesed", "20") + "; END"))
            {
                // SO1 starts an hour before the day begins and ends at 01:00 inside it, so it is
                // kept. SO3 starts the next day and is dropped. With no day given, all three come
                // back.
                Assert.Equal(new[] { "SO1", "SO2" }, ServiceOrderManager.GetAssignedServiceOrders(Technician(), Company, Center, Day, false).Select(o => o.ServiceOrderNo));
                Assert.Equal(3, ServiceOrderManager.GetAssignedServiceOrders(Technician(), Company, Center, null, false).Length);
            }
        }

        [Fact]
        public void TheStartedSegmentTaskIsTheRunningWorkNotTheClockInAndALunchRunsOnTheMealOrder()
        {
            // The stub's first row is the clock-in, segment -3 on the company clock-in order. The
            // lunch row relies on UNION ALL taking its column names from this first SELECT.
            string clockIn = "SELECT 1 AS TimeLogID, 'CLOCKSO' AS ServiceOrder, '1' AS SoSegment, '-3' AS task, '1' AS shift, TIMESTAMP('2024-03-04 08:00') AS starttime, "
                + "NULL AS endtime, 'WIP' AS taskstatus, TIMESTAMP('2024-03-04 08:00') AS EstimatedStartTime, TIMESTAMP('2024-03-04 08:30') AS EstimatedEndTime, "
                + "'SC1' AS StartedServiceCenter, '' AS SOtravel, '' AS SOStravel, NULL AS EstimatedMiles, NULL AS OtherLineNo, '' AS Reason";
            string lunch = "SELECT 2, 'MEALSO', '2', '-2', '1', TIMESTAMP('2024-03-04 12:00'), NULL, 'WIP', TIMESTAMP('2024-03-04 12:00'), "
                + "TIMESTAMP('2024-03-04 12:30'), 'SC1', '', '', NULL, NULL, ''";
            using (TestProcedures.Replace(LocalDBProperties.TASK_GET_ACTIVE, "(IN employeeno VARCHAR(50), IN Company VARCHAR(20)) BEGIN " + clockIn + " UNION ALL " + lunch + "; END"))
            {
                // Expected to pick the lunch over the clock-in and to build its order from the
                // lunch row: order and segment from the row, and the planned end of 12:30 from its
                // EstimatedEndTime.
                SegmentTask running = ServiceOrderManager.GetStartedSegmentTask(Technician(), Company, Center, false, false);
                Assert.Equal("-2", running.Task.SegmentID);
                Assert.Equal(2, running.Task.TimeLogID);
                Assert.Equal("MEALSO", running.ServiceOrder.ServiceOrderNo);
                Assert.Equal("2", running.ServiceOrder.ServiceOrderSegmentNo);
                Assert.Equal(Day.AddHours(12.5), running.ServiceOrder.EstimatedEndTime);
                Assert.True(running.ServiceOrder.IsPending);
            }
            // With only the clock-in running, null is expected; the clock-in does not count as a
            // started task.
            using (TestProcedures.Replace(LocalDBProperties.TASK_GET_ACTIVE, "(IN employeeno VARCHAR(50), IN Company VARCHAR(20)) BEGIN " + clockIn + "; END"))
            {
                Assert.Null(ServiceOrderManager.GetStartedSegmentTask(Technician(), Company, Center, false, false));
            }
        }

        [Fact]
        public void LunchClockInAndGeneralOrdersAndTasksTakeTheServiceCentreAndCompanySettings()
        {
            var manager = new ServiceOrderManager();
            // The lunch order takes the centre's lunch order and segment and runs 30 minutes, so a
            // 12:00 start gives a 12:30 end.
            ServiceOrder meal = ServiceOrderManager.CreateLunchOrder(Company, Center, Day.AddHours(12), "SOMT1");
            Assert.Equal(new[] { "MEALSO", "2", Company, Center }, new[] { meal.ServiceOrderNo, meal.ServiceOrderSegmentNo, meal.Company, meal.TaskStartedServiceCenter });
            Assert.Equal(Day.AddHours(12.5), meal.EstimatedEndTime);
            // The lunch task is segment -2 with the centre's LunchTaskCode, is not started, and
            // copies the order's planned start.
            Task lunch = manager.CreateLunchTask(Company, Center, meal, "SOMT1");
            Assert.Equal(new[] { "MEALSO", "2", "-2", "MEAL" }, new[] { lunch.SONumber, lunch.SOSNumber, lunch.SegmentID, lunch.TaskCode });
            Assert.False(lunch.IsStarted);
            Assert.Equal(meal.EstimatedStartTime, lunch.EstimatedStartTime);

            // CreateClockInOutOrder takes the centre before the company, while CreateLunchOrder
            // takes the company first.
            ServiceOrder clock = ServiceOrderManager.CreateClockInOutOrder(Center, Company, Day.AddHours(8), false, "SOMT1");
            // The bool picks the code: false gives the company's ClockInOutTaskCode CLK and true
            // gives the centre's ClockinTaskCode NSCLK. With true, the segment is -3.
            Assert.Equal("CLK", manager.CreateClockInTask(Center, clock, Company, false, "SOMT1").TaskCode);
            Assert.Equal("NSCLK", manager.CreateClockInTask(Center, clock, Company, true, "SOMT1").TaskCode);
            Assert.Equal("-3", manager.CreateClockInTask(Center, clock, Company, true, "SOMT1").SegmentID);
            // A generic task is segment -1 with the company's GeneralTaskCode, and a travel task
            // keeps the miles passed to it, 12.5 here.
            Assert.Equal(new[] { "-1", "GEN" }, new[] { manager.CreateGenericTask(meal, Company, Center, "SOMT1").SegmentID, manager.CreateGenericTask(meal, Company, Center, "SOMT1").TaskCode });
            Assert.Equal(12.5m, manager.CreateTravelTask(meal, Company, Center, "TRV", 12.5m, "SOMT1").EstimatedMiles);
        }

        [Fact]
        public void CompletingASegmentStopsAtTheTextsTheSettingsAskForAndContinuingPassesOnlyTheWarnings()
        {
            // Each text setting decides what a missing text yields: Mandatory blocks completion,
            // Warning only reports, and None or null report nothing.
            var configs = ApplicationParameters.Instance.AppConfigs;
            configs.SegComComplainText = "Warning";
            configs.SegComCauseText = "Mandatory";
            configs.SegComCorrectionText = "None";
            configs.SegComCoverageText = null;
            configs.SegComGeneralText = "Warning";
            configs.SegComMeterReading = "Mandatory";
            // The stub procedures log into this table; dropping any leftover copy first keeps rows
            // from earlier runs out of Calls.
            Sql("DROP TABLE IF EXISTS som_test_calls");
            Sql("CREATE TABLE som_test_calls (Id INT AUTO_INCREMENT PRIMARY KEY, Call_ VARCHAR(200))");
            try
            {
                // Text counts: meter 1 and general 2 are present, complaint, correction and
                // coverage are 0, and cause is present only for SO2.
                using (TestProcedures.Replace(LocalDBProperties.VALIDATE_COMPLETE_SO,
                    "(IN CompanyName VARCHAR(20), IN ServiceOrderNo VARCHAR(20), IN ServiceSegment VARCHAR(10)) BEGIN "
                    + "SELECT 1 AS MeterCount, 0 AS ComplaintCount, IF(ServiceOrderNo = 'SO2', 1, 0) AS CauseCount, 0 AS correctionCount, "
                    + "0 AS coverageCount, 2 AS generalCount; END"))
                using (TestProcedures.Replace(LocalDBProperties.UPDATE_SEGMENT_STATUS,
                    "(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN IsComplete TINYINT, IN EmployeeNo VARCHAR(50)) "
                    + "BEGIN INSERT INTO som_test_calls (Call_) VALUES (CONCAT_WS('|', 'status', ServiceOrder, ServiceSegment, IsComplete, EmployeeNo)); END"))
                using (TestProcedures.Replace(LocalDBProperties.UPDATE_SOS,
                    "(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN UpdatedDate DATETIME) "
                    + "BEGIN INSERT INTO som_test_calls (Call_) VALUES (CONCAT_WS('|', 'local', ServiceOrder, ServiceSegment)); END"))
                {
                    // Completes segment 10 of the given order for the test technician; only the
                    // order and the continue flag vary.
                    string Complete(string so, bool isContinue) =>
                        ServiceOrderManager.UpdateSOSStatus(Company, so, "10", true, "SOMT1", "F1", "Tech One", 1, "en_US", "U1", isContinue);

                    // SO1 without continuing: the missing complaint gives its warning and the
                    // missing cause its mandatory message, joined by '|'.
                    Assert.Equal("ComplaintTextWarning|CauseTextMandatory", Complete("SO1", false));
                    // Continuing drops the warning but not the mandatory message, and no update
                    // runs, as the empty log shows.
                    Assert.Equal("CauseTextMandatory", Complete("SO1", true));
                    Assert.Empty(Calls());

                    // SO2 has its cause text, so only the complaint warning is left. Continuing
                    // then returns an empty string and runs both updates.
                    Assert.Equal("ComplaintTextWarning", Complete("SO2", false));
                    Assert.Equal("", Complete("SO2", true));
                    // Marking a segment as not complete is expected to skip the text check and go
                    // straight to the updates with IsComplete 0.
                    Assert.Equal("", ServiceOrderManager.UpdateSOSStatus(Company, "SO1", "10", false, "SOMT1", "F1", "Tech One", 1, "en_US", "U1", false));
                    // Each accepted change logs the status update before the local one.
                    Assert.Equal(new[] { "status|SO2|10|1|SOMT1", "local|SO2|10", "status|SO1|10|0|SOMT1", "local|SO1|10" }, Calls());
                }
            }
            finally
            {
                Sql("DROP TABLE IF EXISTS som_test_calls");
            }
        }

        [Fact]
        public void ALunchIsSplitAtThePlannedBreaksOfTheDaysShift()
        {
            // Shift 7 runs 07:00–16:00 with breaks at 11:50–12:05, 12:15–12:30 and 15:00–15:15.
            using (TestProcedures.Replace(LocalDBProperties.EMPLOYEE_GET_SHIFT,
                "(IN employeeid INT, IN shiftdate DATETIME, IN isactive TINYINT) BEGIN SELECT 7 AS ShiftId; END"))
            using (TestProcedures.Replace(LocalDBProperties.SHIFT_GET,
                "(IN shiftid INT, IN shiftname VARCHAR(50), IN servicecenter VARCHAR(20)) BEGIN SELECT 7 AS ShiftId, 'Day' AS ShiftName, "
                + "TIMESTAMP('2024-03-04 07:00') AS STartTime, TIMESTAMP('2024-03-04 16:00') AS EndTime, 'SC1' AS ServiceCenter; END"))
            using (TestProcedures.Replace(LocalDBProperties.BREAK_GET_ALL,
                "(IN shiftid INT) BEGIN SELECT 7 AS ShiftId, 1 AS BreakId, 'Coffee' AS BreakName, 15 AS Duration, 1 AS BreakType, "
                + "TIMESTAMP('2024-03-04 11:50') AS BreakStartTime, TIMESTAMP('2024-03-04 12:05') AS BreakEndTime "
                + "UNION ALL SELECT 7, 2, 'Rest', 15, 1, TIMESTAMP('2024-03-04 12:15'), TIMESTAMP('2024-03-04 12:30') "
                + "UNION ALL SELECT 7, 3, 'Tea', 15, 1, TIMESTAMP('2024-03-04 15:00'), TIMESTAMP('2024-03-04 15:15'); END"))
            {
                var lunch = new Task(Center) { SegmentID = "-2", TaskStart = Day.AddHours(12), TaskEnd = Day.AddHours(13), TaskStartedServiceCenter = Center };
                // Keys are the points where a 12:00–13:00 lunch switches between break and
                // non-break time, with 1 starting a stretch inside a planned break and 0 one
                // outside. The first break is cut at the lunch start, so 12:00=1 lasts until
                // 12:05. The 15:00 break lies outside the lunch and adds nothing, and 13:00=0
                // marks the end.
                SortedDictionary<DateTime, int> split = new ServiceOrderManager().MealBreakSplit(Technician(), lunch, Company);
                Assert.Equal("12:00=1 12:05=0 12:15=1 12:30=0 13:00=0", string.Join(" ", split.Select(s => s.Key.ToString("HH:mm") + "=" + s.Value)));

                // A lunch of zero length is expected to give no entries at all.
                lunch.TaskEnd = lunch.TaskStart;
                Assert.Empty(new ServiceOrderManager().MealBreakSplit(Technician(), lunch, Company));
            }
        }

        [Fact]
        public void TheDurationOfATaskRunsToItsEndOrToNowWithTheCompanysRounding()
        {
            var manager = new ServiceOrderManager();
            Employee technician = Technician();
            // A task with neither start nor end counts as 0 hours.
            Assert.Equal(0, manager.CalculateDuration(new Task(Center), technician));

            var ended = new Task(Center) { TaskStart = Day.AddHours(9), TaskEnd = Day.AddHours(11).AddMinutes(8) };
            // 09:00 to 11:08 is 128 minutes, or 2.1333 hours, which shows as 2.13 under rounding
            // None; the recorded-time rounding turns it into 2.25.
            Assert.Equal(2.13, manager.CalculateDuration(ended, technician));
            ApplicationParameters.Instance.CompanySettings[Company].SelectedRounding = RoundingType.Hoursfromrecordedtime;
            Assert.Equal(2.25, manager.CalculateDuration(ended, technician));
            // Set back so later tests get the rounding the constructor registers.
            ApplicationParameters.Instance.CompanySettings[Company].SelectedRounding = RoundingType.None;

            // A task with no end runs to now: started 90 minutes ago, it is about 1.5 hours, and
            // the range leaves room for the time the test itself takes.
            var running = new Task(Center) { TaskStart = DateTime.UtcNow.AddMinutes(-90) };
            Assert.InRange(manager.CalculateDuration(running, technician), 1.5, 1.52);
        }
    }
}

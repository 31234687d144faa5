/*
 * Drives a seeded technician's working day through AuthenticationService, ServiceOrderService and
 * TaskService against the test database. It checks the results through the services' own reads or
 * through direct SQL on TimeLog and erp_LaborTimeRecord. Most tests sign in, clock in at a time
 * from HoursAgo or at 09:00 on a fixed past day, start and end one piece of work, then clock out.
 * Every test that clocks in clocks out one hour later, so it leaves no open clock log or running
 * task. Each test uses hours or days of its own, so its periods and the rows its queries match
 * don't meet another test's.
 */
using System;
using System.Linq;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using Xunit;

namespace Tests.Services
{
    using ServiceOrder = pribeVik.ServiceTechManager.DataContracts.ServiceOrder;
    using Task = pribeVik.ServiceTechManager.DataContracts.Task;

    /// <summary>
    /// The technician's day through the services the work orders page calls, for the seeded
    /// technician TECH01 of company 100 at service centre SC01 (time zone UTC): each test leaves
    /// the technician clocked out with nothing running.
    /// </summary>
    [Collection("Services")]
    public class TechnicianDayTests
    {
        /// <summary>
        /// Company and service centre codes passed to every service call together with the
        /// technician code TECH01.
        /// </summary>
        private const string Company = "100", Center = "SC01";
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// service objects.
        /// </summary>
        private readonly AuthenticationService authentication = new AuthenticationService();
        private readonly ServiceOrderService orders = new ServiceOrderService();

        public TechnicianDayTests(ServicesHost host)
        {
        }

        /// <summary>
        /// The time to the second, some hours back (UTC): each test works in hours of its own, days
        /// before the seeded labour of yesterday.
        /// </summary>
        private static DateTime HoursAgo(double hours)
        {
            // For example, at 12:34:56.789 on day D, HoursAgo(95) gives 13:34:56 on day D-4, since
            // 95 hours is 3 days and 23 hours.
            DateTime time = DateTime.UtcNow.AddHours(-hours);
            // Drops the fraction of a second, so a time compared with what the services read back,
            // or matched exactly in Logs, has no sub-second part.
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
        }

        private Employee SignIn()
        {
            // A fresh sign-in returns the employee as stored now, so tests call it again to see
            // ClockInTime and IsClockedIn as saved rather than as an earlier returned object had
            // them.
            return authentication.Authenticate("TECH01", "Tech#2024", Company, Center, "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
        }

        private Employee ClockOut(Employee technician, DateTime end)
        {
            // end is the clock-out time, and the returned employee's IsClockedIn shows whether the
            // shift closed.
            return authentication.ClockOut(technician.AccessToken, "Web", technician, Company, Center, "Web", Center, technician.EmployeeName, end);
        }

        [Fact]
        public void ClockingInOpensTheClockLogThatClockingOutEnds()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(95);

            // ClockIn returns the updated employee, which replaces technician so that later calls
            // use it.
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);
            Assert.True(technician.IsClockedIn);
            // Signing in anew reads the stored clock-in time, and because start has whole seconds
            // it must match exactly.
            technician = SignIn();
            Assert.Equal(start, technician.ClockInTime);

            // The shift ends one hour after it began, and the second sign-in proves that the
            // stored state is closed, not only the returned object.
            technician = ClockOut(technician, start.AddHours(1));
            Assert.False(technician.IsClockedIn);
            Assert.False(SignIn().IsClockedIn);
        }
    
        [Fact]
        public void AMealBreakRunsOnTheMealOrderUntilItIsEndedWithinTheClockPeriod()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(93);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);

            // The meal runs on an order and a task the service creates for it, in time zone UTC
            // like the centre.
            ServiceOrder meal = orders.CreateLunchOrder(technician.AccessToken, Company, Center, "UTC", "TECH01");
            Task mealTask = orders.CreateLunchTask(technician.AccessToken, Company, Center, meal, "UTC", "TECH01");
            // The meal starts 30 minutes into the shift.
            orders.StartTask(technician.AccessToken, technician, mealTask, meal, Company, false, false, start.AddMinutes(30));
            SegmentTask running = orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false);
            // The running task of a meal carries segment id "-2", the same id the meal test
            // further down passes to Logs.
            Assert.Equal("-2", running.Task.SegmentID);
            Assert.Equal(start.AddMinutes(30), running.Task.TaskStart);

            // Ending at +60 closes the meal at the same moment the shift is later clocked out, so
            // the meal stays within the clock period.
            orders.EndTask(technician.AccessToken, technician, running.Task, running.ServiceOrder, Center, Company, "Web", "Web", true, false, false, technician.EmployeeName, start.AddMinutes(60), null);
            // Null means that nothing is running any more.
            Assert.Null(orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false));
            Assert.False(ClockOut(technician, start.AddHours(1)).IsClockedIn);
        }
    
        /// <summary>The seeded segment SO100002-1 as the technician's assigned orders give it.</summary>
        private ServiceOrder AssignedOrder(Employee technician)
        {
            // Single throws if the segment is missing from the list or appears twice, so a change
            // in the seed fails here rather than in a later assert.
            return orders.GetAssignedServiceOrders(technician.AccessToken, technician, Company, Center, null, false, false)
                .Single(order => order.ServiceOrderNo == "SO100002" && order.ServiceOrderSegmentNo == "1");
        }

        [Fact]
        public void AStartedSegmentRunsUntilItIsEnded()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(91);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);
            ServiceOrder order = AssignedOrder(technician);

            // Work on the whole segment begins 10 minutes into the shift. The running task then
            // reports segment id "-1", and its order has IsSegmentStarted set.
            orders.StartSegment(technician.AccessToken, technician, order, Company, Center, false, false, start.AddMinutes(10));
            SegmentTask running = orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false);
            Assert.True(running.ServiceOrder.IsSegmentStarted);
            Assert.Equal("SO100002", running.ServiceOrder.ServiceOrderNo);
            Assert.Equal("-1", running.Task.SegmentID);

            // The order passed is the one returned with the running task, whose started flag the
            // assert above checked. Ending it at +40 leaves nothing running.
            orders.EndSegment(technician.AccessToken, technician, running.ServiceOrder, Center, Company, "Web", "Web", true, false, false, technician.EmployeeName, start.AddMinutes(40), null);
            Assert.Null(orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false));
            ClockOut(technician, start.AddHours(1));
        }

        [Fact]
        public void AStartedTaskRunsWithItsLinesCodeUntilItIsEnded()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(89);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);
            ServiceOrder order = AssignedOrder(technician);
            // Reads the segment's estimated tasks over the order's estimated window and takes the
            // one with code DIAG; Single fails if the seed has none or several.
            Task diagnosis = new TaskService().GetEstimatedTasksForSegment(technician.AccessToken, technician, "SO100002", "1", order.EstimatedStartTime, order.EstimatedEndTime, Company, Center, "TECH01")
                .Single(task => task.TaskCode == "DIAG");

            // Starting a single task keeps that task's own segment id on the running task, which
            // the next assert compares with the estimated task's id.
            orders.StartTask(technician.AccessToken, technician, diagnosis, order, Company, false, false, start.AddMinutes(10));
            SegmentTask running = orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false);
            Assert.Equal(diagnosis.SegmentID, running.Task.SegmentID);
            Assert.Equal("DIAG", running.Task.TaskCode);

            orders.EndTask(technician.AccessToken, technician, running.Task, running.ServiceOrder, Center, Company, "Web", "Web", true, false, false, technician.EmployeeName, start.AddMinutes(40), null);
            Assert.Null(orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false));
            ClockOut(technician, start.AddHours(1));
        }
    
        [Fact]
        public void TravelBegunToASegmentRunsUntilItIsEnded()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(87);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);
            ServiceOrder order = AssignedOrder(technician);
            // The travel info names the order and segment the travel leads to, and both estimated
            // times get the same fixed value.
            Travelinfo travel = new Travelinfo { TravelSONumber = "SO100002", TravelSOSNumber = "1", TravelEstimatedStartTime = new DateTime(1970, 1, 1, 5, 30, 0), TravelEstimatedEndTime = new DateTime(1970, 1, 1, 5, 30, 0) };

            // Travel starts 10 minutes into the shift. The running task then has segment id "-5"
            // and carries the travel info back.
            orders.StartTravel(technician.AccessToken, technician, order, Company, Center, travel, null, false, false, start.AddMinutes(10));
            SegmentTask running = orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false);
            Assert.True(running.ServiceOrder.IsTravelStarted);
            Assert.Equal("-5", running.Task.SegmentID);
            Assert.Equal("SO100002", running.Task.travelinfo.TravelSONumber);

            // Travel is ended at +40 from the running order, after which no task is left running.
            orders.EndTravel(technician.AccessToken, technician, running.ServiceOrder, Center, Company, "Web", "Web", true, 0, 0, false, false, technician.EmployeeName, start.AddMinutes(40));
            Assert.Null(orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false));
            ClockOut(technician, start.AddHours(1));
        }
    
        /// <summary>The technician's time logs of a segment id that run from start to end, with their status.</summary>
        private static string[] Logs(string segmentID, DateTime start, DateTime end)
        {
            // Each call opens its own connection from the application's connection string and
            // closes it on leaving the using blocks.
            using (MySqlConnection connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            using (MySqlCommand command = new MySqlCommand("SELECT TaskStatus FROM TimeLog WHERE Technician = 'TECH01' AND Task = @task AND StartTime = @start AND EndTime = @end", connection))
            {
                // Segment id and both ends must match exactly, which is why callers pass times
                // with whole seconds.
                command.Parameters.AddWithValue("@task", segmentID);
                command.Parameters.AddWithValue("@start", start);
                command.Parameters.AddWithValue("@end", end);
                connection.Open();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // Reads rows until Read returns false and keeps the first column of each.
                    // ToArray runs the lazy sequence before the reader is disposed. One matching
                    // Approved row gives { "Approved" }, and no match gives an empty array.
                    return Enumerable.Range(0, int.MaxValue).TakeWhile(row => reader.Read()).Select(row => reader.GetString(0)).ToArray();
                }
            }
        }

        [Fact]
        public void AClockPeriodAddedByHandIsBookedAsAnEndedClockLog()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(85);

            // No clock-in comes first, and the two-hour period is booked directly. It must appear
            // as exactly one Approved "-3" log for that period, and signing in again must show the
            // technician still not clocked in.
            orders.CreateClockInOutTaskManual(technician.AccessToken, technician, start, start.AddHours(2), "AddClock", Center, Company, "Web", technician.EmployeeName, "TECH01");
            Assert.Equal(new[] { "Approved" }, Logs("-3", start, start.AddHours(2)));
            Assert.False(SignIn().IsClockedIn);
        }

        /// <summary>
        /// While the technician is clocked in, a clock period added by hand on an earlier day is
        /// booked and the open clock log stays; one that touches the open shift is refused.
        /// </summary>
        [Fact]
        public void AClockPeriodAddedByHandWhileClockedInIsBookedUnlessItTouchesTheOpenShift()
        {
            Employee technician = SignIn();
            // The earlier period lies 120 hours back, 43 hours before the clock-in at 77 hours
            // back, so it cannot touch the open shift.
            DateTime clockIn = HoursAgo(77), earlier = HoursAgo(120);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, clockIn);

            orders.CreateClockInOutTaskManual(technician.AccessToken, technician, earlier, earlier.AddHours(2), "AddClock", Center, Company, "Web", technician.EmployeeName, "TECH01");
            Assert.Equal(new[] { "Approved" }, Logs("-3", earlier, earlier.AddHours(2)));
            technician = SignIn();
            // The open clock log stays: the stored clock-in time is unchanged after booking the
            // earlier period.
            Assert.Equal(clockIn, technician.ClockInTime);
            // This period runs from an hour before the clock-in to 30 minutes after it, so it
            // overlaps the open shift. Assert.Throws<Exception> demands exactly Exception, not a
            // subclass.
            Exception refused = Assert.Throws<Exception>(() => orders.CreateClockInOutTaskManual(technician.AccessToken, technician, clockIn.AddHours(-1), clockIn.AddMinutes(30), "AddClock", Center, Company, "Web", technician.EmployeeName, "TECH01"));
            Assert.Equal("CURRENTLYCLOCKEDIN", refused.Message);
            ClockOut(technician, clockIn.AddHours(1));
        }

        [Fact]
        public void AMealAddedByHandInsideTheOpenClockPeriodIsBookedAsAnEndedMealLog()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(83);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);

            // The meal from +30 to +60 minutes lies inside the open shift, which is clocked out at
            // +60, and it is booked as one Approved log under "-2".
            orders.CreateMealTaskManual(technician.AccessToken, technician, start.AddMinutes(30), start.AddMinutes(60), "AddClock", Center, Company, "Web", technician.EmployeeName, "TECH01");
            Assert.Equal(new[] { "Approved" }, Logs("-2", start.AddMinutes(30), start.AddMinutes(60)));
            ClockOut(technician, start.AddHours(1));
        }

        [Fact]
        public void AClockPeriodOrMealAddedByHandForAnotherEmployeeIsRefused()
        {
            Employee technician = SignIn();
            // The manager is read with the technician's token and is then passed as the subject of
            // the manual entries under that same token.
            Employee manager = new EmployeeService().GetEmployeeByEmployeeCode(technician.AccessToken, "MGR01", Company, Center, "TECH01");
            DateTime start = HoursAgo(75);

            // Both calls must throw exactly UnauthorizedAccessException. The technician never
            // clocks in here, so there is nothing to clock out.
            Assert.Throws<UnauthorizedAccessException>(() => orders.CreateClockInOutTaskManual(technician.AccessToken, manager, start, start.AddHours(2), "AddClock", Center, Company, "Web", technician.EmployeeName, "TECH01"));
            Assert.Throws<UnauthorizedAccessException>(() => orders.CreateMealTaskManual(technician.AccessToken, manager, start.AddMinutes(30), start.AddMinutes(60), "AddClock", Center, Company, "Web", technician.EmployeeName, "TECH01"));
        }

        /// <summary>The status of segment SO100001-2 as the technician's assigned orders give it.</summary>
        private OrderStatus? SegmentStatus(Employee technician)
        {
            // Reads the list afresh on each call, so the status reflects the last update; Single
            // fails if the segment is absent or duplicated.
            return orders.GetAssignedServiceOrders(technician.AccessToken, technician, Company, Center, null, false, false)
                .Single(order => order.ServiceOrderNo == "SO100001" && order.ServiceOrderSegmentNo == "2").ServiceOrderStatus;
        }

        private static void SetSmtpPort(string port)
        {
            // Writes the port as text into the SMTPPort row of SmtpSetting. Key is quoted with
            // backticks because KEY is a reserved word in MySQL.
            using (MySqlConnection connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            using (MySqlCommand command = new MySqlCommand("UPDATE SmtpSetting SET Value = @port WHERE `Key` = 'SMTPPort'", connection))
            {
                command.Parameters.AddWithValue("@port", port);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ASegmentIsCompletedFromItsStatusAndReleasedAgain()
        {
            Employee technician = SignIn();
            // The order is read once and reused for both status updates.
            ServiceOrder order = orders.GetAssignedServiceOrders(technician.AccessToken, technician, Company, Center, null, false, false)
                .Single(o => o.ServiceOrderNo == "SO100001" && o.ServiceOrderSegmentNo == "2");

            // The completion mail goes to the mail server of the mail settings (here one of the test's own).
            using (OneMailServer mailServer = new OneMailServer(47325))
            {
                // The mail setting points at port 47325 only inside the try. The finally block
                // sets it to 8025 even when an assert fails, so later tests don't send mail to
                // this test's server.
                SetSmtpPort("47325");
                try
                {
                    // With true the segment is completed, and the test expects an empty string
                    // back from this update and from the next one.
                    Assert.Equal("", orders.UpdateSOSStatus(technician.AccessToken, Company, true, "TECH01", technician.EmployeeForeman, technician.EmployeeName, 1, order, "en_US", false));
                    // Mail holds the message the local server received. Its text must contain the
                    // subject and the sentence naming the order, the customer and the technician.
                    string mail = mailServer.Mail;
                    Assert.Contains("Subject: Work order completed", mail);
                    Assert.Contains("The work on order SO100001 for Acme Manufacturing is completed by Tom Technician [TECH01].", mail);
                }
                finally
                {
                    SetSmtpPort("8025");
                }
            }
            // After the completion the stored status is Complete. The second update, with false,
            // must move it to Realesed.
            Assert.Equal(OrderStatus.Complete, SegmentStatus(technician));
            Assert.Equal("", orders.UpdateSOSStatus(technician.AccessToken, Company, false, "TECH01", technician.EmployeeForeman, technician.EmployeeName, 1, order, "en_US", false));
            Assert.Equal(OrderStatus.Realesed, SegmentStatus(technician));
        }

        [Fact]
        public void ATaskEndedWithTheLabourDetailsIsBookedAsTheirNormalAndOvertimeLines()
        {
            Employee technician = SignIn();
            // A whole day six days back at 09:00 UTC is used instead of HoursAgo, so the booked
            // lines can be compared as fixed clock texts such as 09:10:00. DATE(StartTime) in the
            // query then picks only this day's lines.
            DateTime start = DateTime.UtcNow.Date.AddDays(-6).AddHours(9);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);
            ServiceOrder order = AssignedOrder(technician);
            Task repair = new TaskService().GetEstimatedTasksForSegment(technician.AccessToken, technician, "SO100002", "1", order.EstimatedStartTime, order.EstimatedEndTime, Company, Center, "TECH01")
                .Single(task => task.TaskCode == "REP");
            // The repair task starts at 09:10 and ends at 09:40, 30 minutes in all.
            orders.StartTask(technician.AccessToken, technician, repair, order, Company, false, false, start.AddMinutes(10));
            SegmentTask running = orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false);
            // The popup's hours: a quarter hour normal time, a quarter hour overtime.
            KeyValuePair[] details = { new KeyValuePair { Key = "days", Value = "Days" }, new KeyValuePair { Key = "nt", Value = "0.25" }, new KeyValuePair { Key = "ot", Value = "0.25" }, new KeyValuePair { Key = "pt", Value = "0" } };

            // With these details the 30 minutes split into a normal line from 09:10 to 09:25 and
            // an overtime line from 09:25 to 09:40, each 0.25 h or 15 minutes. The expected text
            // has no line for pt, which is 0.
            orders.EndTask(technician.AccessToken, technician, running.Task, running.ServiceOrder, Center, Company, "Web", "Web", true, false, false, technician.EmployeeName, start.AddMinutes(40), details);
            // GROUP_CONCAT joins the code, HLT, start and end of each active line in start order
            // into one string, so one Equal checks both lines and their order.
            using (MySqlConnection connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            using (MySqlCommand command = new MySqlCommand("SELECT GROUP_CONCAT(CONCAT_WS('|', TaskCode, HLT, TIME(StartTime), TIME(EndTime)) ORDER BY StartTime, TaskCode) FROM erp_LaborTimeRecord "
                + "WHERE EmployeeNo = 'TECH01' AND ServiceOrder = 'SO100002' AND DATE(StartTime) = @day AND IsActive = 1", connection))
            {
                command.Parameters.AddWithValue("@day", start.Date);
                connection.Open();
                Assert.Equal("REP|N|09:10:00|09:25:00,REP|OT|09:25:00|09:40:00", command.ExecuteScalar());
            }
            ClockOut(technician, start.AddHours(1));
        }

        [Fact]
        public void ClockingOutBooksTheClockPeriodsTimeWithoutWorkAsIdle()
        {
            Employee technician = SignIn();
            // Eight days back, away from the six days of the labour-details test, so the day
            // filter of the query sees only this test's lines.
            DateTime start = DateTime.UtcNow.Date.AddDays(-8).AddHours(9);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);
            // No work is started between the clock-in at 09:00 and the clock-out at 10:00.
            ClockOut(technician, start.AddHours(1));

            using (MySqlConnection connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            using (MySqlCommand command = new MySqlCommand("SELECT GROUP_CONCAT(CONCAT_WS('|', TaskCode, TIME(StartTime), TIME(EndTime)) ORDER BY StartTime, TaskCode) FROM erp_LaborTimeRecord "
                + "WHERE EmployeeNo = 'TECH01' AND DATE(StartTime) = @day AND IsActive = 1", connection))
            {
                command.Parameters.AddWithValue("@day", start.Date);
                connection.Open();
                // The whole hour is booked twice, as the clock line CLK and as IDLE, and sorting
                // by start and then by code puts CLK first.
                Assert.Equal("CLK|09:00:00|10:00:00,IDLE|09:00:00|10:00:00", command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Starting a segment of company 100 while not clocked in (no clock-in company yet): the
        /// work orders page clocks out and in (ClockOutClockIn) first, which has nothing to end and
        /// clocks the technician in.
        /// </summary>
        [Fact]
        public void ClockOutClockInOfATechnicianNotClockedInClocksIn()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(81);

            // Called with no open shift, ClockOutClockIn still sets the clock-in company and
            // stores start as the clock-in time.
            technician = authentication.ClockOutClockIn(technician.AccessToken, technician, "WorkOrders", "Web", Center, Company, Center, technician.EmployeeName, start);
            Assert.Equal(Company, technician.ClockInCompany);
            technician = SignIn();
            Assert.Equal(start, technician.ClockInTime);
            ClockOut(technician, start.AddHours(1));
        }

        [Fact]
        public void AnAssignedSegmentIsAcceptedAndRejected()
        {
            Employee technician = SignIn();
            ServiceOrder order = orders.GetAssignedServiceOrders(technician.AccessToken, technician, Company, Center, null, false, false)
                .Single(o => o.ServiceOrderNo == "SO100001" && o.ServiceOrderSegmentNo == "2");
            // Sets the action on the shared order, saves it, and reads the segment back from a
            // fresh list, so the result is the stored action and not the object's own field.
            EmployeeAction Saved(EmployeeAction action)
            {
                order.Action = action;
                orders.SaveEmployeeAction(technician.AccessToken, technician, order);
                return orders.GetAssignedServiceOrders(technician.AccessToken, technician, Company, Center, null, false, false)
                    .Single(o => o.ServiceOrderNo == "SO100001" && o.ServiceOrderSegmentNo == "2").Action;
            }

            Assert.Equal(EmployeeAction.SAP_PENDING_ACCEPTED, Saved(EmployeeAction.SAP_PENDING_ACCEPTED));
            Assert.Equal(EmployeeAction.SAP_PENDING_REJECTED, Saved(EmployeeAction.SAP_PENDING_REJECTED));
            // Ends by saving Unactioned, so the segment doesn't keep the rejected action.
            Saved(EmployeeAction.Unactioned);
        }

        [Fact]
        public void StartedOrdersListTheRunningSegmentAndAllOrdersTheServiceCentresOrders()
        {
            Employee technician = SignIn();
            DateTime start = HoursAgo(79);
            technician = authentication.ClockIn(technician.AccessToken, technician, Company, Center, start);
            // The segment runs from +10 minutes while both lists are read.
            orders.StartSegment(technician.AccessToken, technician, AssignedOrder(technician), Company, Center, false, false, start.AddMinutes(10));

            // Page 1 with a page size of 10, so the four expected segments fit in that one page.
            ServiceOrder[] started = orders.GetPagedStartedOrderTasks(technician.AccessToken, technician, Company, Center, 1, 10, "", "", false, false);
            ServiceOrder[] all = orders.GetPagedServiceOrdersByServiceCenter(technician.AccessToken, technician, Company, Center, 1, 10, "", "", false, false);
            Assert.Equal(new[] { "SO100002-1" }, started.Select(o => o.ServiceOrderNo + "-" + o.ServiceOrderSegmentNo));
            // The list of all orders is sorted by key before comparing, so only its contents
            // matter and not the order the service returns.
            Assert.Equal(new[] { "SO100001-1", "SO100001-2", "SO100002-1", "SO100003-1" }, all.Select(o => o.ServiceOrderNo + "-" + o.ServiceOrderSegmentNo).OrderBy(key => key));

            // The running segment is ended at +40 and the shift closed at +60, leaving nothing
            // started for later tests.
            SegmentTask running = orders.GetStartedSegmentTask(technician.AccessToken, technician, Company, Center, false, false);
            orders.EndSegment(technician.AccessToken, technician, running.ServiceOrder, Center, Company, "Web", "Web", true, false, false, technician.EmployeeName, start.AddMinutes(40), null);
            ClockOut(technician, start.AddHours(1));
        }
    }
}

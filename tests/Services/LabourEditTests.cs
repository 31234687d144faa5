using System;
using System.Linq;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The manager edits and deletes a technician's labour record and adds his labour as the approval page
    /// (ManageLabor, with the LaborDetails popup) calls the services: signed in as MGR01, the
    /// technician TECH01 as the page's technician lookup gives him, over his records of a day 40 days
    /// ahead (out of the other tests' periods: a deletion or an addition works out his idle time
    /// again from that day onward); the ERP (its stand-in on the services host)
    /// keeps the records in erp_LaborTimeRecord.
    /// </summary>
    [Collection("Services")]
    public class LabourEditTests : IDisposable
    {
        private const string Company = "100", Center = "SC01";
        private readonly string token;
        private readonly Employee technician;
        private readonly DateTime day = DateTime.UtcNow.Date.AddDays(40);
        private readonly LaborTimeRecordsService service = new LaborTimeRecordsService();

        public LabourEditTests(ServicesHost host)
        {
            token = new AuthenticationService().Authenticate("MGR01", "Manager#2024", Company, Center, "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
            technician = new EmployeeService().GetAllTechician(token, Company, string.Empty, "MGR01", "Administrator", "tech01", "en_US").Single(e => e.EmployeeNo == "TECH01");
        }

        public void Dispose()
        {
            new AuthenticationService().Logout("MGR01", Company, Center, "Web");
        }

        /// <summary>Books TECH01's record of the task (segment id) from the hour to the next of the day, alone on that day; gives its id.</summary>
        private int Book(string task, int segmentId, int hour, int hours)
        {
            using (MySqlConnection connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            {
                connection.Open();
                MySqlCommand insert = new MySqlCommand("DELETE FROM erp_LaborTimeRecord WHERE EmployeeNo = 'TECH01' AND DATE(StartTime) = @day; " +
                    "INSERT INTO erp_LaborTimeRecord (Company, ServiceOrder, SOSegment, TaskCode, EmployeeNo, Shift, StartTime, EndTime, ActualHours, SegmentID, HLT, " +
                    "ServiceCenter, RoundedStartTime, RoundedEndTime, RoundedDuration) VALUES ('100', 'SO100002', 1, @task, 'TECH01', 1, @day + INTERVAL @hour HOUR, " +
                    "@day + INTERVAL @hour + @hours HOUR, @hours, @segment, 'N', 'SC01', @day + INTERVAL @hour HOUR, @day + INTERVAL @hour + @hours HOUR, @hours); SELECT LAST_INSERT_ID()", connection);
                insert.Parameters.AddWithValue("@day", day);
                insert.Parameters.AddWithValue("@task", task);
                insert.Parameters.AddWithValue("@segment", segmentId);
                insert.Parameters.AddWithValue("@hour", hour);
                insert.Parameters.AddWithValue("@hours", hours);
                return Convert.ToInt32(insert.ExecuteScalar());
            }
        }

        /// <summary>TECH01's diagnosis on SO100002 from 09:00 to 10:00 of the day, as the page reads it.</summary>
        private LaborTimeRecord BookedRecord()
        {
            return service.GetMatchingLaborTimeRecord(token, technician, day, Company, Center, Book("DIAG", 10, 9, 1), "MGR01");
        }

        private object[] Record(string condition, int id)
        {
            using (MySqlConnection connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            {
                connection.Open();
                MySqlCommand select = new MySqlCommand("SELECT IsActive, EditedReason, TIME(StartTime), TIME(EndTime), ParentSeq FROM erp_LaborTimeRecord WHERE " + condition, connection);
                select.Parameters.AddWithValue("@id", id);
                using (MySqlDataReader reader = select.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    return new object[] { reader.GetBoolean(0), reader.GetString(1), reader.GetValue(2).ToString(), reader.GetValue(3).ToString(), reader.GetInt32(4) };
                }
            }
        }

        [Fact]
        public void AnEditedRecordIsReplacedInTheErpByOneWithTheNewTimesAndTheOldOneKeepsTheReason()
        {
            LaborTimeRecord record = BookedRecord();
            record.StartTime = record.TaskStart = day.AddHours(9.5);
            record.EndTime = record.TaskEnd = day.AddHours(10.5);
            record.EditedReason = "Started later";
            service.Update(token, technician, "labordetails_aspx", record, Company, record.ServiceCenter, "", record.TimeLogID, "Mary Manager", null, "0", "MGR01");

            Assert.Equal(new object[] { false, "Started later", "09:00:00", "10:00:00", 0 }, Record("LaborTimeRecordID = @id", record.LaborTimeRecordID));
            Assert.Equal(new object[] { true, "", "09:30:00", "10:30:00", record.LaborTimeRecordID }, Record("ParentSeq = @id AND IsActive = 1", record.LaborTimeRecordID));
        }

        [Fact]
        public void ADeletedRecordLeavesTheTechniciansLabourWithItsReason()
        {
            LaborTimeRecord record = BookedRecord();
            record.EditedReason = "Booked twice";
            service.Delete(token, technician, "managelabor_aspx", record, Company, "Mary Manager", "MGR01");

            Assert.Equal(new object[] { false, "Booked twice", "09:00:00", "10:00:00", 0 }, Record("LaborTimeRecordID = @id", record.LaborTimeRecordID));
            Assert.Null(service.GetMatchingLaborTimeRecord(token, technician, day, Company, Center, record.LaborTimeRecordID, "MGR01"));
        }

        [Fact]
        public void LabourAddedForTheTechniciansClockedDayIsBookedOnTheOrderInTheErp()
        {
            Book("CLK", -3, 8, 9);
            DateTime start = day.AddHours(10), end = day.AddHours(11);
            ServiceOrderService orders = new ServiceOrderService();
            var order = orders.GetServiceOrder(token, technician, "SO100002", "1", start, end, Company, Center, false, false, "MGR01");
            // LaborDetails adds it so (the company activates segments, not tasks: the segment's general task).
            orders.AddLaborManual(token, technician, order, null, start, end, "labordetails_aspx", technician.ServiceCenter, technician.Company, "127.0.0.1", false, 0, "Mary Manager", null, "MGR01", "0");

            // The approval page's list of the day shows it.
            ApproveLaborDetails added = service.GetALLLaborTimeRecordsForApproveLabor(token, "TECH01", day, day.AddDays(1), Company, "'" + Center + "'", "", "", 1, 20, "en_US", "MGR01")
                .Single(r => r.SegmentID != "-3" && r.SegmentID != "-4");
            Assert.Equal(new object[] { "SO100002", start, end, false }, new object[] { added.SONum, added.StartTime, added.EndTime, added.Approved });
        }

        [Fact]
        public void LabourAddedByATechnicianForAnotherEmployeeIsRefused()
        {
            Employee signedIn = new AuthenticationService().Authenticate("TECH01", "Tech#2024", Company, Center, "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
            try
            {
                DateTime start = day.AddHours(10), end = day.AddHours(11);
                ServiceOrderService orders = new ServiceOrderService();
                var order = orders.GetServiceOrder(signedIn.AccessToken, signedIn, "SO100002", "1", start, end, Company, Center, false, false, "TECH01");
                Employee manager = new EmployeeService().GetEmployeeByEmployeeCode(signedIn.AccessToken, "MGR01", Company, Center, "TECH01");
                Assert.Throws<UnauthorizedAccessException>(() => orders.AddLaborManual(signedIn.AccessToken, manager, order, null, start, end, "labordetails_aspx", Center, Company, "127.0.0.1", false, 0, signedIn.EmployeeName, null, "TECH01", "0"));
            }
            finally
            {
                new AuthenticationService().Logout("TECH01", Company, Center, "Web");
            }
        }
    }
}

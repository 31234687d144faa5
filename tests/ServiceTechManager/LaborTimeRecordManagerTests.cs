/*
 * Tests the labor time record manager for company 731 and a technician two hours east of UTC.
 * Stored procedures are replaced per test, and the labor entry service is played by a local server
 * that answers one request and keeps its body. The static constructor creates one SOAP client
 * before any test and then restores the configuration. The instance constructor sets the
 * connection strings, endpoint, timeout, source app and quarter-hour rounding for the company. The
 * tests check reads in local time, edits (the overlap refusal, the rounded request, a service
 * error) and when a delete works the idle time out again.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings.DataContracts;
using Tests.OrganisationManager;
using Tests.ServiceTextBOI;
using Xunit;

namespace Tests.ServiceTechManager
{
    /// <summary>The labor records of a technician: read from the ERP's database, edited through its labor entry service (a one-request server), and the idle time worked out again after a delete.</summary>
    public class LaborTimeRecordManagerTests
    {
        private const string Company = "731";
        /// <summary>
        /// The endpoint given to the manager and the prefix the one-request server listens on are
        /// this same string.
        /// </summary>
        private const string LaborEntry = "http://127.0.0.1:47313/LaborEntry/";

        // Two hours east of UTC: the ERP's 06:00 is 08:00 for the technician.
        private static Employee Technician() => new Employee
        {
            EmployeeNo = "LTT1", Company = Company, ServiceCenter = "SC1", EmployeeTimeZone = "Etc/GMT-2", ERPDataLang = "en_US", CultureID = 1,
            MappedCompaniesServiceCenters = new List<CompanyServiceCenterPair> { new CompanyServiceCenterPair(Company, "SC1", "SC1") }
        };

        /// <summary>
        /// Under Mono the first SOAP client of the AppDomain replaces the test assembly's
        /// configuration (see ServiceTextManagerDALTests); it is put back after that first start.
        /// </summary>
        static LaborTimeRecordManagerTests()
        {
            // Reflection reads the private configSystem field; if it is absent, nothing is saved
            // and nothing is put back.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object appConfig = configSystem?.GetValue(null);
            new pribeVik.ServiceTechManager.LaborEntry.AddEditDeleteService();
            if (configSystem != null) configSystem.SetValue(null, appConfig);
        }

        public LaborTimeRecordManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.AppConfigs.LaborEntry = LaborEntry;
            ApplicationParameters.Instance.AppConfigs.BDETimeout = "10000";
            ApplicationParameters.Instance.AppConfigs.BDESourceApp = "pribeVik";
            // Round15 drives the rounded times checked in the edit test; the entry is written into
            // the shared CompanySettings each time a test instance is built.
            ApplicationParameters.Instance.CompanySettings[Company] = new CompanyParameters { ClientName = "Default", SelectedRounding = RoundingType.Round15, MealIdleServiceCenter = "0" };
        }

        [Fact]
        public void TheRecordsOfADayAreReadInTheTechniciansLocalTimeAndADayWithoutRecordsGivesNull()
        {
            // The replaced procedure returns record 501 only for LTT1, and only when the asked
            // range holds its 06:00 UTC start. A row therefore shows that the UTC range the
            // manager asks for covers that start.
            using (TestProcedures.Replace(LocalDBProperties.GET_TIME_LOG,
                "(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20), IN LaborTimeRecordID INT, IN DLCode VARCHAR(20)) BEGIN "
                + "SELECT 501 AS LaborTimeRecordID, 'SO1' AS ServiceOrderNo, '10' AS ServiceOrderSegmentNo, '1' AS SegmentID, 'T01' AS TaskCode, 'NT' AS HLT, "
                + "CAST('2024-03-04 06:00:00' AS DATETIME) AS StartTime, CAST('2024-03-04 07:30:00' AS DATETIME) AS EndTime, 1 AS Approved "
                + "FROM DUAL WHERE employeeNo = 'LTT1' AND startdate <= '2024-03-04 06:00:00' AND enddate > '2024-03-04 06:00:00'; END"))
            {
                // A 15:00 local time on the day is enough: the range asked for holds the 06:00 UTC
                // start, and the record comes back as 08:00 to 09:30 local.
                LaborTimeRecord[] records = LaborTimeRecordManager.GetLaborTimeRecords(Technician(), new DateTime(2024, 3, 4, 15, 0, 0), Company, "SC1", 0);
                LaborTimeRecord record = Assert.Single(records);
                Assert.Equal(new DateTime(2024, 3, 4, 8, 0, 0), record.StartTime);
                Assert.Equal(new DateTime(2024, 3, 4, 9, 30, 0), record.EndTime);
                // 1.5 is the hours between 06:00 and 07:30.
                Assert.Equal(1.5, record.Duration);
                Assert.True(record.isapproved);
                Assert.Equal("SO1", record.SONumber);

                // The next day's range does not hold the 06:00 start of the day before, so the
                // procedure gives no rows and the manager returns null rather than an empty array.
                Assert.Null(LaborTimeRecordManager.GetLaborTimeRecords(Technician(), new DateTime(2024, 3, 5), Company, "SC1", 0));
            }
        }

        /// <summary>Record 502 (SO9) is booked from 11:00 to 12:00 UTC.</summary>
        private static IDisposable BookedRecord() => TestProcedures.Replace(LocalDBProperties.GET_MATCHING_LABOR_TIME_RECORD,
            "(IN CompanyName VARCHAR(20), IN starttime DATETIME, IN endtime DATETIME, IN labortimerecordid INT, IN employeeno VARCHAR(50), IN Segmentid VARCHAR(20)) BEGIN "
            + "SELECT 0 AS TimeLogID, 'SO9' AS ServiceOrder, 502 AS Sequence, 'T09' AS TaskCode, 1 AS SegmentID, '1' AS Approved, "
            + "CAST('2024-03-04 11:00:00' AS DATETIME) AS StartTime, CAST('2024-03-04 12:00:00' AS DATETIME) AS EndTime "
            + "FROM DUAL WHERE starttime < '2024-03-04 12:00:00' AND endtime > '2024-03-04 11:00:00' AND labortimerecordid <> 502; END");

        /// <summary>
        /// Always returns an empty set, so no time log clashes with any edit.
        /// </summary>
        private static IDisposable NoTimeLogs() => TestProcedures.Replace(LocalDBProperties.GET_MATCHING_LABOR_TIMERECORD,
            "(IN CompanyName VARCHAR(20), IN StartTime DATETIME, IN EndTime DATETIME, IN EmployeeNo VARCHAR(50), IN TimeLogID INT) SELECT 1 AS TimeLogID FROM DUAL WHERE 1 = 0");

        /// <summary>
        /// Maps culture 1 to ERP culture '2' and en_US, plus a second culture the technician here
        /// does not use.
        /// </summary>
        private static IDisposable ErpCultures() => TestProcedures.Replace(LocalDBProperties.GET_ERPCULTUREID,
            "() BEGIN SELECT 1 AS CultureID, '2' AS ERPCultureID, 'en_US' AS ERPDataLang, 'en-US' AS CultureCode "
            + "UNION ALL SELECT 7, '3', 'de_DE', 'de-DE'; END");

        /// <summary>
        /// An answer with an empty response element and no InformationArea, which the accepted edit
        /// takes as success; the error test puts an Error message into it.
        /// </summary>
        private const string LaborEntryAnswer = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>"
            + "<ns:addEditDeleteLaborEntryResponse xmlns:ns=\"http://www.infor.com/businessinterface/AddEditDelete\"><addEditDeleteLaborEntryResponse/></ns:addEditDeleteLaborEntryResponse>"
            + "</soapenv:Body></soapenv:Envelope>";

        /// <summary>
        /// Record 501 with the same order, segment and task as the one read back above; the start
        /// and end are in the technician's local time.
        /// </summary>
        private static LaborTimeRecord Edited(DateTime start, DateTime end) => new LaborTimeRecord
        {
            LaborTimeRecordID = 501, ServiceOrderNo = "SO1", ServiceOrderSegmentNo = "10", SegmentID = "1", TaskCode = "T01", HLT = "NT",
            ComponentCode = "", TaskComponentCode = "", EditedReasonCode = "R1", EditedReason = "Wrong end", StartTime = start, EndTime = end
        };

        [Fact]
        public void AnEditOverlappingAnotherRecordIsRefusedAndAnyOtherReplacesTheRecordWithItsTimesRoundedAgain()
        {
            // All three replacements stay in force for both the refused and the accepted update.
            using (BookedRecord())
            using (NoTimeLogs())
            using (ErpCultures())
            {
                // 12:30 to 13:30 local is 10:30 to 11:30 UTC, over record 502.
                Exception refusal = Assert.ThrowsAny<Exception>(() => new LaborTimeRecordManager().Update(Technician(), "EditLabor_aspx",
                    Edited(new DateTime(2024, 3, 4, 12, 30, 0), new DateTime(2024, 3, 4, 13, 30, 0)), Company, "SC1", "PC1", 0, "Foreman", null, "0"));
                // This is checked before the one-request server below is started, so the refusal
                // is reached without an answer from the labor entry service.
                Assert.Equal("RECORDWITHTIMEFRAMEEXISTS", refusal.Message);

                // 08:10 to 09:05 local is 06:10 to 07:05 UTC, clear of record 502's 11:00 to
                // 12:00, so this update goes through to the service.
                using (var erp = new OneRequestServer(LaborEntry, "text/xml", LaborEntryAnswer))
                {
                    new LaborTimeRecordManager().Update(Technician(), "EditLabor_aspx",
                        Edited(new DateTime(2024, 3, 4, 8, 10, 0), new DateTime(2024, 3, 4, 9, 5, 0)), Company, "SC1", "PC1", 0, "Foreman", null, "0");
                    // RequestBody is the body of the single request the server took.
                    string request = erp.RequestBody;
                    Assert.Contains("<actionFlag>2</actionFlag>", request);
                    Assert.Contains("<sequence>501</sequence>", request);
                    // With Round15, the start of 08:10 goes down to 08:00 and the end of 09:05
                    // goes up to 09:15. Both are in local time, with the day first; 09:15 less
                    // 08:00 gives the 1.25 rounded hours.
                    Assert.Contains("<roundedStartTime>04-03-2024 08:00:00</roundedStartTime>", request);
                    Assert.Contains("<roundedEndTime>04-03-2024 09:15:00</roundedEndTime>", request);
                    Assert.Contains("<roundedHours>1.25</roundedHours>", request);
                }
            }
        }

        [Fact]
        public void AnErrorTheLaborEntryServiceAnswersFailsTheEdit()
        {
            // Same edit as the accepted one above, so the overlap check passes and the only
            // failure left is the service's answer.
            using (BookedRecord())
            using (NoTimeLogs())
            using (ErpCultures())
            using (new OneRequestServer(LaborEntry, "text/xml", LaborEntryAnswer.Replace("<addEditDeleteLaborEntryResponse/>",
                "<addEditDeleteLaborEntryResponse><InformationArea><Message><messageText>Order is closed</messageText><messageType>Error</messageType></Message></InformationArea></addEditDeleteLaborEntryResponse>")))
            {
                Exception failure = Assert.ThrowsAny<Exception>(() => new LaborTimeRecordManager().Update(Technician(), "EditLabor_aspx",
                    Edited(new DateTime(2024, 3, 4, 8, 10, 0), new DateTime(2024, 3, 4, 9, 5, 0)), Company, "SC1", "PC1", 0, "Foreman", null, "0"));
                // The service's messageText is not passed on; an Error message in its answer comes
                // out as the key GenericBDEError.
                Assert.Equal("GenericBDEError", failure.Message);
            }
        }

        [Fact]
        public void DeletingARecordWorksTheIdleTimeOutAgainUnlessTheDeletedRecordIsIdle()
        {
            // Working the idle time out reads the day's records first; here that read fails loudly.
            using (TestProcedures.Replace(LocalDBProperties.GET_TIME_LOG,
                "(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20), IN LaborTimeRecordID INT, IN DLCode VARCHAR(20)) "
                + "SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'day read'"))
            {
                // The current UTC date is the day passed; the failing read does not depend on
                // which day it is.
                DateTime today = DateTime.UtcNow.Date;
                // With segment -4 the call must return without the day read, since any read of
                // GET_TIME_LOG here throws.
                LaborTimeRecordManager.GetAndSaveIdelTaskListAfterDelete(new LaborTimeRecord { SegmentID = "-4" }, Technician(), today, "SC1", "EditLabor_aspx", Company, "PC1", "0", "Foreman");

                // With segment 1 the day's records are read, and the SIGNAL error comes out of the
                // manager with its text kept in the message.
                Exception read = Assert.ThrowsAny<Exception>(() => LaborTimeRecordManager.GetAndSaveIdelTaskListAfterDelete(
                    new LaborTimeRecord { SegmentID = "1" }, Technician(), today, "SC1", "EditLabor_aspx", Company, "PC1", "0", "Foreman"));
                Assert.Contains("day read", read.Message);
            }
        }
    }
}

/*
 * Tests ServiceOrderManager's unit change through the ERP integrator, its alarm ordering and its
 * meal-break checks. The unit change goes to a local server that answers one request with a canned
 * SOAP reply. A test can then read the request the server received and see how each reply is
 * turned into true, false or an exception. Culture and clock-in data come from stub procedures
 * swapped in for the length of a using block.
 */
using System;
using System.Linq;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager;
using Tests.OrganisationManager;
using Tests.ServiceTextBOI;
using Xunit;

namespace Tests.ServiceTechManager
{
    /// <summary>Jobs of ServiceOrderManager that need only the database (procedures put in place by the tests) and the ERP integrator (a one-request server).</summary>
    public class ServiceOrderManagerTests
    {
        /// <summary>
        /// The manager is given this integrator address, and each OneRequestServer listens on the
        /// same prefix, so the change request reaches the test server.
        /// </summary>
        private const string ErpPrefix = "http://127.0.0.1:47312/ERPIntegrator/";

        public ServiceOrderManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.AppConfigs.BDESourceApp = "pribeVik";
            ApplicationParameters.Instance.AppConfigs.ERPIntegratorService = ErpPrefix;
            ApplicationParameters.Instance.AppConfigs.ESTInterfaceID = "EST";
        }

        /// <summary>Culture 1 is ERP culture 2; the data language en_US is ERP culture 2, de_DE 3.</summary>
        private static IDisposable ErpCultures() => TestProcedures.Replace(LocalDBProperties.GET_ERPCULTUREID,
            "() BEGIN SELECT 1 AS CultureID, '2' AS ERPCultureID, 'en_US' AS ERPDataLang, 'en-US' AS CultureCode "
            + "UNION ALL SELECT 7, '3', 'de_DE', 'de-DE'; END");

        /// <summary>
        /// Builds the SOAP reply to a change-order request with the given Status and ErrorMessage,
        /// while the other details repeat the requested order, unit and technician.
        /// </summary>
        private static string ErpAnswer(string status, string errorMessage) =>
            "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>"
            + "<ns:getRequestXMLResponse xmlns:ns=\"http://www.infor.com/businessinterface/ERPIntegrator\"><getRequestXMLResponse><DataArea>"
            + "<ChangeServiceOrderResponse><CompanyNo>100</CompanyNo><Source>pribeVik</Source><ApplicationUser>E1</ApplicationUser><Language>1</Language>"
            + "<OrderDetails><ServiceOrderNo>SO1</ServiceOrderNo><SegmentNo>10</SegmentNo><Customer>C1</Customer><UnitNo>U2</UnitNo>"
            + "<ModelCode>M2</ModelCode><SerialNumber>S2</SerialNumber><Technician>E1</Technician><ChangeUnitOnSOHeader>1</ChangeUnitOnSOHeader>"
            + "<Status>" + status + "</Status><ErrorMessage>" + errorMessage + "</ErrorMessage></OrderDetails></ChangeServiceOrderResponse>"
            + "</DataArea></getRequestXMLResponse></ns:getRequestXMLResponse></soapenv:Body></soapenv:Envelope>";

        /// <summary>
        /// Asks to move SO1 segment 10 to unit U2, model M2 and serial S2 as technician E1 in
        /// company 100; only the data language varies between calls.
        /// </summary>
        private static bool ChangeUnit(string dataLanguage) =>
            ServiceOrderManager.ChangeServiceOrder("E1", "100", "1", "1", "SO1", "10", "C1", "U2", "M2", "S2", dataLanguage);

        [Fact]
        public void TheUnitOfAnOrderSegmentIsChangedThroughTheErpIntegrator()
        {
            using (ErpCultures())
            using (var erp = new OneRequestServer(ErpPrefix, "text/xml", ErpAnswer("Success", "")))
            {
                // Culture 1 among the arguments goes out as system language 2 and the data
                // language de_DE as 3, both taken from the stub table.
                Assert.True(ChangeUnit("de_DE"));
                string request = erp.RequestBody;
                Assert.Contains("<ServiceOrderNo>SO1</ServiceOrderNo>", request);
                Assert.Contains("<UnitNo>U2</UnitNo>", request);
                Assert.Contains("<Technician>E1</Technician>", request);
                Assert.Contains("<SysLanguage>2</SysLanguage>", request);
                Assert.Contains("<DataLanguage>3</DataLanguage>", request);
            }
        }

        [Fact]
        public void AChangeTheErpRefusesOrDoesNotAnswerFailsWithItsReason()
        {
            using (ErpCultures())
            {
                // A Failure status throws, carrying the ERP's own error message.
                using (new OneRequestServer(ErpPrefix, "text/xml", ErpAnswer("Failure", "Unit U2 is not known")))
                {
                    Assert.Equal("Unit U2 is not known", Assert.ThrowsAny<Exception>(() => ChangeUnit("")).Message);
                }
                // A reply that is not the expected answer throws GenericBDEError, and a blank
                // reply throws NORESPONSERECEIVED.
                using (new OneRequestServer(ErpPrefix, "text/xml", "<fault>NullPointerException</fault>"))
                {
                    Assert.Equal("GenericBDEError", Assert.ThrowsAny<Exception>(() => ChangeUnit("")).Message);
                }
                using (new OneRequestServer(ErpPrefix, "text/xml", " "))
                {
                    Assert.Equal("NORESPONSERECEIVED", Assert.ThrowsAny<Exception>(() => ChangeUnit("")).Message);
                }
                // Another status is neither a change nor a refusal.
                using (new OneRequestServer(ErpPrefix, "text/xml", ErpAnswer("Pending", "")))
                {
                    Assert.False(ChangeUnit(""));
                }
            }
        }

        [Fact]
        public void AlarmsAreOrderedByColourWithFreeTextReasonsAsColourFour()
        {
            string json = "{\"Complaint\":{\"AlarmCodes\":[{\"Code\":\"A5\",\"Description\":\"grey\",\"Color\":5},"
                + "{\"Code\":\"A1\",\"Description\":\"red\",\"Color\":1},{\"Code\":\"A4\",\"Description\":\"green\",\"Color\":4}],"
                + "\"AlarmReasonTexts\":[\"Oil leak\"]}}";
            // Codes come back in colour order 1, 4, 5. The free-text reason counts as colour 4 and
            // comes after the coded colour-4 alarm, with an empty code and the text as its
            // description.
            var alarms = ServiceOrderManager.GetAlarmDetailsForSOS("", "", "", true, json, "E1");
            Assert.Equal(new[] { "A1", "A4", "", "A5" }, alarms.Select(a => a.Code));
            Assert.Equal("Oil leak", alarms[2].Description);
            // A complaint of null gives null, not an empty list.
            Assert.Null(ServiceOrderManager.GetAlarmDetailsForSOS("", "", "", true, "{\"Complaint\":null}", "E1"));
        }

        [Fact]
        public void AMealBreakNeedsAnOpenClockPeriodThatHoldsIt()
        {
            var employee = new Employee { EmployeeNo = "E1", Company = "100", ServiceCenter = "SC1", EmployeeTimeZone = "Etc/UTC" };
            var day = new DateTime(2024, 3, 4);
            // Clock periods: 07:00–11:00 is approved and 13:00–17:00 is still open, so only a span
            // inside the second can hold a meal.
            using (TestProcedures.Replace(LocalDBProperties.GET_EMPLOYEE_CLOCK_INOUT_TIMES,
                "(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(50)) BEGIN "
                + "SELECT TIMESTAMP('2024-03-04 07:00:00') AS StartTime, TIMESTAMP('2024-03-04 11:00:00') AS EndTime, 1 AS IsApproved, 'SC1' AS ServiceCenter "
                + "UNION ALL SELECT TIMESTAMP('2024-03-04 13:00:00'), TIMESTAMP('2024-03-04 17:00:00'), 0, 'SC1'; END"))
            {
                // Runs the manual meal creation for the given span of the day and returns the
                // message of the exception it is expected to throw.
                string Refusal(int fromHour, int fromMinute, int toHour, int toMinute) => Assert.ThrowsAny<Exception>(() =>
                    ServiceOrderManager.CreateMealTaskManual(employee, day.AddHours(fromHour).AddMinutes(fromMinute), day.AddHours(toHour).AddMinutes(toMinute), "Web", "SC1", "100", "PC1", "E1")).Message;

                // Inside an approved period, between periods, and running past the end of the open one.
                Assert.Equal("NOTCLOCKEDIN", Refusal(9, 0, 9, 30));
                Assert.Equal("NOTCLOCKEDIN", Refusal(11, 30, 12, 0));
                Assert.Equal("NOTCLOCKEDIN", Refusal(16, 45, 17, 15));
            }
        }
    }
}

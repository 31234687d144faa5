/*
 * Checks the equipment manager against three sources: rows added to the shared test database, a
 * local SOAP service for order history and a replaced customer-equipment procedure. A static
 * constructor creates one SOAP client before any test and then puts ConfigurationManager's private
 * configuration back. The instance constructor, run before every test, points the connection
 * strings and both order-history endpoints at local addresses with a BDETimeout of 10000. One test
 * adds company 200 rows and removes them in a finally block. Another reads order lines across two
 * companies, and the last pages five units through the manager.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager;
using Tests.OrganisationManager;
using Xunit;

namespace Tests.ServiceTechManager
{
    /// <summary>The customer's equipment list, paged by the manager over the rows the database gives; a unit's order history from the ERP stand-in that test.sh starts.</summary>
    public class EquipmentManagerTests
    {
        /// <summary>Under Mono the first SOAP client of the AppDomain replaces the test assembly's configuration (see ServiceTextManagerDALTests).</summary>
        static EquipmentManagerTests()
        {
            // configSystem is a private static field, so it is read by reflection; if the field is
            // not found, the client is still created but nothing is put back.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object appConfig = configSystem?.GetValue(null);
            // Only the side effect of creating the client matters; the instance is dropped at
            // once.
            new pribeVik.ServiceTechManager.ServiceOrderHeaderService.ESTOpenServiceOrdersService();
            if (configSystem != null) configSystem.SetValue(null, appConfig);
        }

        public EquipmentManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.AppConfigs.ServiceOrderHistoryHeader = "http://127.0.0.1:8081/c4ws/services/ESTOpenServiceOrders/eST_Default";
            ApplicationParameters.Instance.AppConfigs.ServiceOrderHistoryOrderLines = "http://127.0.0.1:8081/c4ws/services/ESTOrderLines/eST_Default";
            ApplicationParameters.Instance.AppConfigs.BDETimeout = "10000";
        }

        /// <summary>
        /// The same Employee instance is passed to every call in the class.
        /// </summary>
        private static readonly Employee Technician = new Employee { EmployeeNo = "TECH01", Company = "100", ServiceCenter = "SC01", CultureID = 1, ERPDataLang = "en_US" };

        /// <summary>
        /// Both company codes are passed to each call that takes this list, so results of company
        /// 200 must be joined with those of 100.
        /// </summary>
        private static readonly List<string> TwoCompanies = new List<string> { "100", "200" };

        /// <summary>
        /// Opens a new connection for each call and runs the text without reading any result; the
        /// callers pass several statements separated by semicolons in one call.
        /// </summary>
        private static void Sql(string statement)
        {
            using (var connection = new MySqlConnection(TestProcedures.Connection))
            {
                connection.Open();
                new MySqlCommand(statement, connection).ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheUnitsOrdersOfEveryCompanyAskedAreListed()
        {
            // Besides company 100's seeded SO100001, company 200 has an order on unit U-1001.
            Sql("INSERT INTO erp_ServiceOrder (Company, ServiceOrder, ServiceCenter, CreatedOn) VALUES ('200', 'SO700001', 'SC01', UTC_TIMESTAMP()); "
                + "INSERT INTO erp_ServiceOrderSegment (Company, ServiceOrder, Segment, UnitNo, EstimatedStartTime, EstimatedEndTime, ServiceCenter) "
                + "VALUES ('200', 'SO700001', 1, 'U-1001', UTC_TIMESTAMP(), UTC_TIMESTAMP(), 'SC01')");
            // The finally removes every company 200 row of both tables, segments first, so the
            // added order is gone even when an assertion fails.
            try
            {
                // A single page of 100 rows holds every order of the unit. Order numbers are made
                // distinct and then sorted, because the asked sort is by date and an order may
                // come back more than once.
                string[] orders = new EquipmentManager().GetEquipmentServiceOrders("U-1001", 1, 100, "OrderDate", "DESC", "", "", "", "", TwoCompanies, Technician)
                    .Select(o => o.ServiceOrder).Distinct().OrderBy(o => o).ToArray();
                Assert.Equal(new[] { "SO100001", "SO700001" }, orders);
            }
            finally
            {
                Sql("DELETE FROM erp_ServiceOrderSegment WHERE Company = '200'; DELETE FROM erp_ServiceOrder WHERE Company = '200'");
            }
        }

        [Fact]
        public void AnOrdersLinesAreKeptWhenALaterCompanyHasNone()
        {
            // SO100001 is asked for in both companies; its part code must still be in the result
            // after company 200 has been read.
            var lines = new EquipmentManager().GetServiceOrderHistoryLines("SO100001", 1, 1, 1000, "", "", "", "", "", TwoCompanies, "TECH01", Technician);
            Assert.Contains("P-OF-100", lines.PartDetails.Select(p => p.PartCode));
        }

        [Fact]
        public void TheCustomersEquipmentComesInPagesCountedFromZeroWithTheFullCountOnEachUnit()
        {
            // The replaced procedure ignores its search arguments and always returns units U1 to
            // U5 in order, so any paging seen comes from the manager.
            using (TestProcedures.Replace(LocalDBProperties.GET_CUSTOMER_EQUIPMENTS,
                "(IN Company VARCHAR(50), IN CustomerCode VARCHAR(50), IN SearchText VARCHAR(100), IN IsLookup INT, IN IsAddEquipment INT, IN DLCode VARCHAR(10)) BEGIN "
                + "SELECT CONCAT('U', n) AS UnitNo, 'Loader' AS Description, 'EQ' AS EquipmentType, 'MF' AS Manufacturer, 'M1' AS ModelCode, 'Model 1' AS ModelDescription, "
                + "'PC' AS ProductCategory, CONCAT('S', n) AS SerialNo, 'A' AS PhysicalStatus, 'O' AS OwnershipStatus, CustomerCode AS Customer, 'Customer' AS CustomerName, "
                + "'LOB' AS LineOfBusinessDesc, 'L1' AS LineOfBusinessCode, '' AS CustomerUnit, NULL AS RentalCustomerCode, NULL AS RentalCustomerName "
                + "FROM (SELECT 1 AS n UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5) AS units ORDER BY n; END"))
            {
                // Pages hold two units and the index counts from zero: index 1 skips two units and
                // takes U3 and U4, while index 2 gets only the leftover U5.
                string[] Page(int index) => EquipmentManager.getGetCustomerEquipments("100", "", "C1", "E1", 0, 2, index, 0, "en_US").Select(e => e.UnitNumber).ToArray();

                Assert.Equal(new[] { "U1", "U2" }, Page(0));
                Assert.Equal(new[] { "U3", "U4" }, Page(1));
                Assert.Equal(new[] { "U5" }, Page(2));
                // A page past the last one gives every unit.
                Assert.Equal(new[] { "U1", "U2", "U3", "U4", "U5" }, Page(3));
                // TotalCount is the full five on each unit of a page, not the two units the page
                // holds.
                Assert.All(EquipmentManager.getGetCustomerEquipments("100", "", "C1", "E1", 0, 2, 1, 0, "en_US"), e => Assert.Equal(5, e.TotalCount));
            }
        }
    }
}

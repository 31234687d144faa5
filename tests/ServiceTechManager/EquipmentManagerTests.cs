using System.Linq;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.ServiceTechManager;
using Tests.OrganisationManager;
using Xunit;

namespace Tests.ServiceTechManager
{
    /// <summary>The customer's equipment list, paged by the manager over the rows the database gives.</summary>
    public class EquipmentManagerTests
    {
        public EquipmentManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
        }

        [Fact]
        public void TheCustomersEquipmentComesInPagesCountedFromZeroWithTheFullCountOnEachUnit()
        {
            // Five units, U1 to U5 in that order, whatever the search text or flags.
            using (TestProcedures.Replace(LocalDBProperties.GET_CUSTOMER_EQUIPMENTS,
                "(IN Company VARCHAR(50), IN CustomerCode VARCHAR(50), IN SearchText VARCHAR(100), IN IsLookup INT, IN IsAddEquipment INT, IN DLCode VARCHAR(10)) BEGIN "
                + "SELECT CONCAT('U', n) AS UnitNo, 'Loader' AS Description, 'EQ' AS EquipmentType, 'MF' AS Manufacturer, 'M1' AS ModelCode, 'Model 1' AS ModelDescription, "
                + "'PC' AS ProductCategory, CONCAT('S', n) AS SerialNo, 'A' AS PhysicalStatus, 'O' AS OwnershipStatus, CustomerCode AS Customer, 'Customer' AS CustomerName, "
                + "'LOB' AS LineOfBusinessDesc, 'L1' AS LineOfBusinessCode, '' AS CustomerUnit, NULL AS RentalCustomerCode, NULL AS RentalCustomerName "
                + "FROM (SELECT 1 AS n UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5) AS units ORDER BY n; END"))
            {
                // Page size 2 with a page index counted from zero. The other arguments stay fixed.
                string[] Page(int index) => EquipmentManager.getGetCustomerEquipments("100", "", "C1", "E1", 0, 2, index, 0, "en_US").Select(e => e.UnitNumber).ToArray();

                Assert.Equal(new[] { "U1", "U2" }, Page(0));
                Assert.Equal(new[] { "U3", "U4" }, Page(1));
                // 5 units at 2 per page leave 1 unit for the third page.
                Assert.Equal(new[] { "U5" }, Page(2));
                // A page past the last one gives every unit.
                Assert.Equal(new[] { "U1", "U2", "U3", "U4", "U5" }, Page(3));
                // TotalCount is the unpaged count, 5, even on a page holding 2 units.
                Assert.All(EquipmentManager.getGetCustomerEquipments("100", "", "C1", "E1", 0, 2, 1, 0, "en_US"), e => Assert.Equal(5, e.TotalCount));
            }
        }
    }
}

/*
 * Calls EquipmentService as the seeded technician. A unit is read with a valid token, the same
 * read is refused with a wrong one, and a unit is added and then deleted again.
 */
using System;
using MySqlConnector;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>The equipment service over EquipmentManager, behind the access-token check.</summary>
    [Collection("Services")]
    public class EquipmentServiceTests
    {
        public EquipmentServiceTests(ServicesHost host)
        {
        }

        [Fact]
        public void ASignedInTechnicianGetsTheUnitAndAWrongTokenIsRefused()
        {
            // SignInTechnician signs in the seeded technician and gives the access token.
            string token = ServicesHost.SignInTechnician();
            EquipmentService service = new EquipmentService();

            EquipmentInfo unit = service.GetEquipmentDetails(token, "U-1001", "100", "", 0, "TECH01", "en_US");
            Assert.Equal("PG500-19-0042", unit.SerialNo);
            Assert.Equal("Acme Manufacturing", unit.CustomerName);
            Assert.False(unit.Allocated);

            // The token is checked before any lookup, and a failure throws
            // UnauthorizedAccessException.
            UnauthorizedAccessException refusal = Assert.Throws<UnauthorizedAccessException>(() => service.GetEquipmentDetails("wrong", "U-1001", "100", "", 0, "TECH01", "en_US"));
            Assert.Equal("AUTHORIZATIONFAILED", refusal.Message);
        }

        [Fact]
        public void AUnitAddedForACustomerComesBackAsTheERPKeepsIt()
        {
            string token = ServicesHost.SignInTechnician();
            // The empty line-of-business code and the final "1" are passed as they are.
            EquipmentInfo unit = new EquipmentService().QuickAddEquipment(token, "TECH01", new EquipmentInfo
            {
                Company = "100", Customer = "C1002", ModelCode = "PG-500", SerialNo = "PG500-26-0001", CustomerMachine = "RH-GEN-2", LineOfBusinessCode = ""
            }, "en_US", "1");

            // The unit number comes back from the ERP with a "U-" prefix.
            Assert.StartsWith("U-", unit.UnitNumber);
            Assert.Equal("PG500-26-0001 PG-500", unit.SerialNo + " " + unit.ModelCode);
            // Deletes the added unit from erp_Unit by its number so the seed is left as it was.
            using (MySqlConnection connection = new MySqlConnection(pribeVik.Common.Core.ApplicationParameters.Instance.pribeVikConnectionString))
            using (MySqlCommand command = new MySqlCommand("DELETE FROM erp_Unit WHERE UnitNo = @unit", connection))
            {
                command.Parameters.AddWithValue("@unit", unit.UnitNumber);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}

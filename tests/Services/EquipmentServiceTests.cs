using System;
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
            string token = ServicesHost.SignInTechnician();
            EquipmentService service = new EquipmentService();

            EquipmentInfo unit = service.GetEquipmentDetails(token, "U-1001", "100", "", 0, "TECH01", "en_US");
            Assert.Equal("PG500-19-0042", unit.SerialNo);
            Assert.Equal("Acme Manufacturing", unit.CustomerName);
            Assert.False(unit.Allocated);

            UnauthorizedAccessException refusal = Assert.Throws<UnauthorizedAccessException>(() => service.GetEquipmentDetails("wrong", "U-1001", "100", "", 0, "TECH01", "en_US"));
            Assert.Equal("AUTHORIZATIONFAILED", refusal.Message);
        }
    }
}

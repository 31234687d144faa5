/*
 * Checks part stock lookups through PartService for the seeded part P-OF-100. Because xUnit builds
 * a new instance for each test, each test signs TECH01 in through the constructor and signs out in
 * Dispose.
 */
using System;
using System.Linq;
using pribeVik.OrganisationManager.Services;
using pribeVik.OrganisationManager.Services.ServiceManager;
using pribeVik.ServiceTechManager.DataContracts;
using Xunit;

namespace Tests.Services
{
    /// <summary>The stock of a part per warehouse and per bin, as the site's inventory popup (ViewInventory) asks for it.</summary>
    [Collection("Services")]
    public class PartInventoryTests : IDisposable
    {
        private readonly string token;

        public PartInventoryTests(ServicesHost host)
        {
            token = ServicesHost.SignInTechnician();
        }

        public void Dispose()
        {
            new AuthenticationService().Logout("TECH01", "100", "SC01", "Web");
        }

        [Fact]
        public void APartsStockIsGivenPerWarehouseAndPerBinOfOne()
        {
            PartService service = new PartService();

            InventoryByWarehouse[] stock = service.GetInventoryByWarehouse(token, "100", "P-OF-100", "TECH01", "en_US");
            // The warehouses come in this order, so stock[1] below is WH01.
            Assert.Equal(new[] { "VAN01", "WH01" }, stock.Select(s => s.WarehouseCode));
            InventoryByWarehouse main = stock[1];
            Assert.Equal("Main store Springfield", main.WarehouseDescription);
            // The asserted figures fit available stock = 24 on hand − 2 allocated = 22, with the
            // 10 on order left out.
            Assert.Equal(new[] { 24d, 2d, 10d, 22d }, new[] { main.InventoryOnHand, main.TotalAllocation, main.InventoryOnOrder, main.InvAvl });
            Assert.Equal("EA", main.InventoryUnit);

            // Assert.Single fails unless WH01 holds the part in exactly one bin, and that bin
            // holds all 24 on hand.
            InventoryByWarehouse bin = Assert.Single(service.GetInventoryByWarehouseLocation(token, "100", "P-OF-100", "WH01", "TECH01", "en_US"));
            Assert.Equal("A-01-01", bin.BinLocation);
            Assert.Equal(24d, bin.InventoryOnHand);
        }
    }
}

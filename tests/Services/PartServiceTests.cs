/*
 * Gives MGR01 a van warehouse authorisation, checks it from the technician side and from the
 * warehouse side, then takes it back. The token comes from a manager sign-in in the constructor,
 * and Dispose signs that manager out. The test starts and ends with MGR01 holding no authorisation
 * for VAN01, so the seeded state is left as it was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pribeVik.OrganisationManager.Services;
using pribeVik.OrganisationManager.Services.ServiceManager;
using pribeVik.ServiceTechManager.DataContracts;
using Xunit;

namespace Tests.Services
{
    /// <summary>The administration's van warehouse authorisations: given, listed by technician and by warehouse, taken back.</summary>
    [Collection("Services")]
    public class PartServiceTests : IDisposable
    {
        private readonly string token;

        public PartServiceTests(ServicesHost host)
        {
            token = new AuthenticationService().Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
        }

        [Fact]
        public void AnAuthorisationGivenIsListedBothWaysAndOneTakenBackIsNot()
        {
            PartService service = new PartService();
            // A null result is treated as an empty list, so either form counts as holding no
            // authorisations.
            Assert.Empty(service.GetVanWareHouseDetailsFilter(token, "100", "MGR01", "VAN01", "en_US", "MGR01") ?? new List<VanWareHouseDetails>());

            service.SetVanWareHouseDetails(token, new List<VanWareHouseDetails> { new VanWareHouseDetails { EmployeeNum = "MGR01", WareHouseCode = "VAN01", PartIssueAllowed = true } }, "100", "MGR01");
            // An empty warehouse filter lists every warehouse the employee is authorised for.
            Assert.Equal(new[] { "VAN01" }, service.GetVanWareHouseDetailsFilter(token, "100", "MGR01", "", "en_US", "MGR01").Select(auth => auth.WareHouseCode));
            // TECH01 already holds VAN01 in the seed, so once MGR01 is added both are listed, in
            // this order.
            Assert.Equal(new[] { "MGR01", "TECH01" }, service.GetVanTechnicianDetailsFilter(token, "100", "", "VAN01", "en_US", "MGR01").Select(auth => auth.EmployeeNum));

            // Saving with PartIssueAllowed false removes the authorisation rather than storing a
            // refused one. The checks below expect it gone from both sides.
            service.SetVanWareHouseDetails(token, new List<VanWareHouseDetails> { new VanWareHouseDetails { EmployeeNum = "MGR01", WareHouseCode = "VAN01", PartIssueAllowed = false } }, "100", "MGR01");
            Assert.Empty(service.GetVanWareHouseDetailsFilter(token, "100", "MGR01", "", "en_US", "MGR01") ?? new List<VanWareHouseDetails>());
            Assert.Equal(new[] { "TECH01" }, service.GetVanTechnicianDetailsFilter(token, "100", "", "VAN01", "en_US", "MGR01").Select(auth => auth.EmployeeNum));
        }

        public void Dispose()
        {
            new AuthenticationService().Logout("MGR01", "100", "SC01", "Web");
        }
    }
}

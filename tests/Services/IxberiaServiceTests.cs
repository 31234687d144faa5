/*
 * Adds, lists, reads, changes and deletes an Ixberia distributor through the Ixberia service as
 * the signed-in manager. Dispose signs the manager out afterwards.
 */
using System;
using System.Linq;
using pribeVik.IxberiaSetup.DataContracts;
using pribeVik.OrganisationManager.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>The administration's Ixberia distributors: added, read for editing, changed and deleted.</summary>
    [Collection("Services")]
    public class IxberiaServiceTests : IDisposable
    {
        private readonly string token;

        public IxberiaServiceTests(ServicesHost host)
        {
            // Signs in before each test; the token is used for every call.
            token = new AuthenticationService().Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
        }

        [Fact]
        public void ADistributorIsAddedEditedAndDeleted()
        {
            Ixberia service = new Ixberia();
            // An empty distributor id saves a new distributor.
            service.SaveIxberiaDetails(token, "MGR01", "", "Parts Direct", "secret", "http://127.0.0.1/cb", "PD1", "http://127.0.0.1/css", "MGR01");
            // The seed's distributor is listed beside it.
            IxberiaDetails listed = Assert.Single(service.GetAllIxberiaDetails(token, "MGR01"), d => d.Distributer == "Parts Direct");
            // The list masks the password.
            Assert.Equal("******", listed.DistributerPassword);

            IxberiaDetails edited = service.GetIxberiaDetails(token, "MGR01", listed.IxberiaDistributerId);
            // Reading one distributor by its id gives the real password back.
            Assert.Equal("secret", edited.DistributerPassword);
            // Saving with the id updates the row. Only the DistributerId changes, to PD2, and
            // Single shows that no second row was added.
            service.SaveIxberiaDetails(token, "MGR01", listed.IxberiaDistributerId, edited.Distributer, edited.DistributerPassword, edited.CallbackUrl, "PD2", edited.CSSUrl, "MGR01");
            Assert.Equal("PD2", Assert.Single(service.GetAllIxberiaDetails(token, "MGR01"), d => d.Distributer == "Parts Direct").DistributerId);

            service.DeleteIxberiaDetails(token, "MGR01", listed.IxberiaDistributerId);
            // After the delete, the distributor is gone from the list.
            Assert.DoesNotContain(service.GetAllIxberiaDetails(token, "MGR01"), d => d.Distributer == "Parts Direct");
        }

        public void Dispose()
        {
            new AuthenticationService().Logout("MGR01", "100", "SC01", "Web");
        }
    }
}

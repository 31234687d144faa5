/*
 * Signs in as the seeded technician through AuthenticationService and checks the token it issues
 * with Security.ValidateAccessToken. A wrong password must be refused with the message "INVALID".
 */
using System;
using pribeVik.Common;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>Sign-in through the authentication service against the seeded technician.</summary>
    [Collection("Services")]
    public class AuthenticationServiceTests
    {
        /// <summary>
        /// The ServicesHost fixture is requested so the host is up before the test.
        /// </summary>
        public AuthenticationServiceTests(ServicesHost host)
        {
        }

        [Fact]
        public void TheSeededTechnicianSignsInWithATokenAndAWrongPasswordIsRefused()
        {
            AuthenticationService service = new AuthenticationService();
            Employee technician = service.Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");

            Assert.Equal("Tom Technician", technician.EmployeeName);
            Assert.Equal("Technician", technician.RoleName);
            // The issued token must validate for the same employee number.
            Assert.True(Security.ValidateAccessToken("TECH01", technician.AccessToken));

            // Same arguments but the password, which the service refuses with an exception.
            Exception refusal = Assert.ThrowsAny<Exception>(() => service.Authenticate("TECH01", "wrong", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", ""));
            Assert.Equal("INVALID", refusal.Message);
        }
    }
}

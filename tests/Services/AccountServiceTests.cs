/*
 * Exercises the authentication, employee, settings and service order services with accounts TECH01
 * and MGR01 of company 100, through the ServicesHost fixture shared by the Services collection.
 * The data and the signed-in state outlive each test. Tests that change a password or theme
 * therefore put the old value back in a finally block, and sign-ins are ended with Logout. xUnit
 * builds a new instance for every test and calls Dispose after it.
 */
using System;
using System.Linq;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.Services;
using pribeVik.Settings.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>The user's own settings: password, theme and service centre, and signing out.</summary>
    [Collection("Services")]
    public class AccountServiceTests : IDisposable
    {
        /// <summary>
        /// The fixture shared by the collection; only its settings are read here.
        /// </summary>
        private readonly ServicesHost host;
        /// <summary>
        /// Each test gets its own AuthenticationService, since xUnit creates the class once per
        /// test.
        /// </summary>
        private readonly AuthenticationService service = new AuthenticationService();

        public AccountServiceTests(ServicesHost host)
        {
            this.host = host;
        }

        [Fact]
        public void ThePasswordIsChangedOnlyWithTheRightCurrentOne()
        {
            // Authenticate also signs the user in; the finally below signs out, so a later sign-in
            // by TECH01 is not refused.
            string token = service.Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
            try
            {
                // A wrong current password gives false rather than an exception, and the stored
                // password stays as it was for the next call.
                Assert.False(service.ValidateAndSavePassword(token, "TECH01", "wrong", "Tech#2025", "100", "SC01", "Web"));
                Assert.True(service.ValidateAndSavePassword(token, "TECH01", "Tech#2024", "Tech#2025", "100", "SC01", "Web"));
                // The new password must now sign in; token is replaced so the finally restores the
                // password with a current token.
                token = service.Authenticate("TECH01", "Tech#2025", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
            }
            finally
            {
                // SavePassword needs no current password, so the seeded one is put back even when
                // an assertion failed.
                service.SavePassword(token, "TECH01", "Tech#2024", "100", "SC01", "TECH01");
                service.Logout("TECH01", "100", "SC01", "Web");
            }
        }

        [Fact]
        public void AnotherEmployeesPasswordIsSetOnlyByARoleThatEditsEmployees()
        {
            string technician = service.Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
            string manager = service.Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
            try
            {
                // A technician's token may not set another employee's password: the call throws
                // UnauthorizedAccessException rather than returning false.
                Assert.Throws<UnauthorizedAccessException>(() => service.SavePassword(technician, "MGR01", "Manager#2024", "100", "SC01", "TECH01"));
                // The manager sets the technician's password to the value it already holds, so
                // nothing changes for other tests; MGR01 is signed out by Dispose.
                Assert.True(service.SavePassword(manager, "TECH01", "Tech#2024", "100", "SC01", "MGR01"));
            }
            finally
            {
                service.Logout("TECH01", "100", "SC01", "Web");
            }
        }

        [Fact]
        public void TheThemesAreOfferedAndTheOneChosenIsSaved()
        {
            // The theme keys are sorted so the comparison does not depend on the order the
            // collection gives.
            Assert.Equal(new[] { "Blue", "Green", "Grey" }, host.Settings.htThemes.Keys.Cast<string>().OrderBy(theme => theme));
            string token = service.Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
            try
            {
                // SaveTheme takes no token; the theme is read back through the employee record the
                // employee service returns.
                service.SaveTheme("TECH01", "Green", "100");
                Assert.Equal("Green", new EmployeeService().GetEmployeeByEmployeeCode(token, "TECH01", "100", "SC01", "TECH01").SelectedTheme);
            }
            finally
            {
                // The theme goes back to Blue whether or not the check passed.
                service.SaveTheme("TECH01", "Blue", "100");
                service.Logout("TECH01", "100", "SC01", "Web");
            }
        }

        [Fact]
        public void AUserSignedOutMaySignInOnAnotherComputer()
        {
            service.Authenticate("MGR01", "Manager#2024", "100", "SC01", "PC-A", DateTime.UtcNow, false, "quicklms", "Web", "");
            // The refusal is the exception's whole message, so the key is compared exactly.
            Exception refusal = Assert.ThrowsAny<Exception>(() => service.Authenticate("MGR01", "Manager#2024", "100", "SC01", "PC-B", DateTime.UtcNow, false, "quicklms", "Web", ""));
            Assert.Equal("ALREADYLOGGEDIN", refusal.Message);

            // After a successful Logout the PC-B sign-in works; that session stays open until
            // Dispose.
            Assert.True(service.Logout("MGR01", "100", "SC01", "Web"));
            Assert.Equal("MGR01", service.Authenticate("MGR01", "Manager#2024", "100", "SC01", "PC-B", DateTime.UtcNow, false, "quicklms", "Web", "").EmployeeNo);
        }

        [Fact]
        public void TheServiceCentresAUserMaySwitchToAreThoseMappedToHimWithTheirNames()
        {
            string token = service.Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
            // The keys of the returned map are centre codes: MGR01 is mapped to two centres and
            // TECH01 to one.
            Assert.Equal(new[] { "SC01", "SC02" }, service.GetServiceCenterwithEmployeeNoandCompany("MGR01", "100", "localdb").Keys.OrderBy(code => code));
            Assert.Equal(new[] { "SC01" }, service.GetServiceCenterwithEmployeeNoandCompany("TECH01", "100", "localdb").Keys);
            // The settings key joins the company code and centre code, here 100 and SC02.
            Assert.Equal("North Service Centre", new SettingsService().GetServiceCenterSettings(token, "100SC02", "MGR01").ServiceCenterName);
        }

        [Fact]
        public void TheOrdersListedForTheServiceCentreSwitchedToAreThatCentresOnly()
        {
            var manager = service.Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
            // Order numbers are made distinct, so an order listed more than once counts once.
            Func<string, string[]> orders = center => new ServiceOrderService().GetPagedServiceOrdersByServiceCenter(manager.AccessToken, manager, "100", center, 1, 50, "", "", false, false)
                .Select(order => order.ServiceOrderNo).Distinct().ToArray();
            Assert.Contains("SO100001", orders("SC01"));
            // SC02 must give exactly its own order, with no order of SC01 in it.
            Assert.Equal(new[] { "SO200001" }, orders("SC02"));
        }

        public void Dispose()
        {
            // Runs after every test in the class and signs MGR01 out, so a session left open does
            // not make the next sign-in fail with ALREADYLOGGEDIN.
            service.Logout("MGR01", "100", "SC01", "Web");
        }
    }
}

/*
 * Runs the administration's employee jobs through EmployeeService as the seeded manager MGR01. The
 * jobs are importing the one ERP employee not yet imported, editing TECH01 under the licence rule,
 * and saving and deleting a role with its access rights. The constructor signs in before each test
 * and Dispose signs out after it. A test that changes seeded rows puts them back with direct SQL
 * in a finally block.
 */
using System;
using System.Linq;
using MySqlConnector;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using pribeVik.Settings.Services;
using pribeVik.Common.Core;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The administration's employee jobs: ERP employees imported, employees edited under the licence
    /// rule, roles saved with their rights and deleted.
    /// </summary>
    [Collection("Services")]
    public class EmployeeServiceTests : IDisposable
    {
        private readonly EmployeeService service = new EmployeeService();
        /// <summary>
        /// The signed-in manager; the role calls take the whole employee, the other calls its
        /// token.
        /// </summary>
        private readonly Employee manager;
        private readonly string token;

        public EmployeeServiceTests(ServicesHost host)
        {
            // Runs before every test, since xUnit creates the class for each one.
            manager = new AuthenticationService().Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
            token = manager.AccessToken;
        }

        [Fact]
        public void AnErpEmployeeNotYetImportedIsImportedAndThenListedAsImported()
        {
            try
            {
                // TECH02 must be the only ERP employee of SC01 not yet imported.
                Employee erpEmployee = Assert.Single(service.GetNonImportedEmployees(token, "100", "SC01", "", "MGR01", "", "en_US"));
                Assert.Equal("TECH02", erpEmployee.EmployeeNo);
                Assert.Equal(new[] { "MGR01", "TECH01" }, service.GetImportedEmployees(token, "100", "SC01", "", "MGR01", "", "en_US").Select(emp => emp.EmployeeNo));

                // Shift, role, licence, service centre and time zone are set before import.
                erpEmployee.CurrentShift = new Shift("SC01") { ShiftID = 1 };
                erpEmployee.RoleName = "Technician";
                erpEmployee.LicenseType = Employee.licenseType.Both;
                erpEmployee.ServiceCenter = "SC01";
                erpEmployee.EmployeeTimeZone = "UTC";
                service.ImportEmployee(token, erpEmployee, "Welcome#2024", "100", "SC01", "quicklms", null, "MGR01");

                Employee imported = service.GetImportedEmployees(token, "100", "SC01", "", "MGR01", "", "en_US").Single(emp => emp.EmployeeNo == "TECH02");
                // A positive EmployeeID shows that the import wrote an Employee row.
                Assert.True(imported.EmployeeID > 0);
                Assert.Equal("Technician", imported.RoleName);
                Assert.Equal(Employee.licenseType.Both, imported.LicenseType);
                // With nothing left to import, the list is null rather than empty.
                Assert.Null(service.GetNonImportedEmployees(token, "100", "SC01", "", "MGR01", "", "en_US"));
            }
            finally
            {
                // The left join deletes the employee row even when no service-centre row exists.
                Execute("DELETE m, e FROM Employee e LEFT JOIN EmployeeCompanyServiceCenter m ON m.EmployeeID = e.EmployeeID WHERE e.EmployeeNo = 'TECH02'");
            }
        }

        [Fact]
        public void AnEmployeeEditIsRefusedWithoutAFreeLicenceOfItsTypeAndSavedWithOne()
        {
            Employee technician = service.GetEmployeeByEmployeeCode(token, "TECH01", "100", "SC01", "MGR01");
            try
            {
                technician.LicenseType = Employee.licenseType.Web;
                // A Web licence has no free seat, so the save throws with this message.
                Exception refusal = Assert.ThrowsAny<Exception>(() => service.Save(token, technician, "100", "quicklms", null, "SC02", "MGR01"));
                Assert.Equal("No more licenses available for the selected license type.", refusal.Message);

                technician.LicenseType = Employee.licenseType.Both;
                technician.RoleName = "Administrator";
                // With the Both licence the save passes and moves TECH01 to SC02 as an
                // Administrator.
                Assert.True(service.Save(token, technician, "100", "quicklms", null, "SC02", "MGR01"));

                Employee edited = service.GetImportedEmployees(token, "100", "SC01", "", "MGR01", "", "en_US").Single(emp => emp.EmployeeNo == "TECH01");
                Assert.Equal("SC02", edited.ServiceCenter);
                Assert.Equal("Administrator", edited.RoleName);
                // SC02 is added beside SC01 rather than replacing it.
                Assert.Equal(new[] { "SC01", "SC02" }, new AuthenticationService().GetServiceCenterwithEmployeeNoandCompany("TECH01", "100", "localdb").Keys.OrderBy(code => code));
            }
            finally
            {
                Execute("UPDATE Employee SET OrderServiceCenter = 'SC01', RoleName = 'Technician' WHERE EmployeeNo = 'TECH01'");
                // Takes TECH01's EmployeeID to be 2 in the seed.
                Execute("DELETE FROM EmployeeCompanyServiceCenter WHERE EmployeeID = 2 AND ServiceCenter = 'SC02'");
            }
        }

        [Fact]
        public void ARoleIsSavedWithItsRightsAndDeletedWhileARoleHeldByAnEmployeeIsReportedHeld()
        {
            SettingsService settings = new SettingsService();
            // The rights listed for an empty role name serve as the template of a new role.
            AccessRights[] rights = service.GetAccessRightsByRole(token, "", "MGR01").ToArray();
            rights.Single(right => right.MenuCode == "allorders").View = true;
            // Saves the new role "Dispatcher" with only the allorders view granted.
            service.SaveAccessRights(token, rights, "Dispatcher", "Plans the orders", manager);

            Assert.Equal("Plans the orders", Assert.Single(settings.GetRoleDetails(manager, "Dispatcher")).RoleDescription);
            Assert.Equal(new[] { "allorders" }, service.GetAccessRightsByRole(token, "Dispatcher", "MGR01").Where(right => right.View).Select(right => right.MenuCode));
            // CheckRoleofEmployee gives 0 for a role no employee holds and 1 for Technician, which
            // TECH01 holds.
            Assert.Equal(0, service.CheckRoleofEmployee(token, "Dispatcher", "MGR01"));
            Assert.Equal(1, service.CheckRoleofEmployee(token, "Technician", "MGR01"));

            settings.DeleteRole(new[] { "Dispatcher" });
            Assert.Empty(settings.GetRoleDetails(manager, "Dispatcher"));
        }

        /// <summary>The manager signs out again (a user signed in elsewhere is refused).</summary>
        public void Dispose()
        {
            new AuthenticationService().Logout("MGR01", "100", "SC01", "Web");
        }

        /// <summary>
        /// Opens its own connection for each statement and closes it afterwards.
        /// </summary>
        private static void Execute(string sql)
        {
            using (var connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }
    }
}

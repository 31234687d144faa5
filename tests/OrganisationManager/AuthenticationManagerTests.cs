using System;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager;
using Xunit;

namespace Tests.OrganisationManager
{
    /// <summary>Sign-in with the database password check (ADCheck neither "azuread" nor "ad").</summary>
    public class AuthenticationManagerTests
    {
        public AuthenticationManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
            ApplicationParameters.Instance.AppConfigs.ADCheck = "localdb";
        }

        private static string SignInRefusal(string employeeNo, string password)
        {
            Exception refusal = Assert.ThrowsAny<Exception>(() => AuthenticationManager.Authenticate(employeeNo, password, "C1", "SC1", "PC1", false, "", "Web", ""));
            return refusal.Message;
        }

        [Fact]
        public void SignInIsRefusedForAWrongPasswordThenForAnOpenSessionThenForNoServiceCenter()
        {
            // The lookup gives the employee id only for the right password, the kiosk of an open
            // session, and the employee's home service centre.
            using (TestProcedures.Replace(LocalDBProperties.EMPLOYEE_VALIDATE,
                "(IN employeeno VARCHAR(50), IN password VARCHAR(100), IN servicecentername VARCHAR(50), IN computername VARCHAR(100), IN company VARCHAR(50)) BEGIN "
                + "SELECT IF(password = 'right', '7', '') AS EmployeeId, IF(employeeno = 'BUSY', 'PC2', '') AS KioskName, IF(employeeno = 'NOSC', '', 'SC1') AS ServiceCetner; "
                + "SELECT 'C1' AS Company, 'SC1' AS ServiceCenter; END"))
            {
                Assert.Equal("INVALID", SignInRefusal("T1", "wrong"));
                // A wrong password tells nothing about an open session.
                Assert.Equal("INVALID", SignInRefusal("BUSY", "wrong"));
                Assert.Equal("ALREADYLOGGEDIN", SignInRefusal("BUSY", "right"));
                Assert.Equal("SERVICECENTERNOTASSIGNED", SignInRefusal("NOSC", "right"));
            }
        }
    }
}

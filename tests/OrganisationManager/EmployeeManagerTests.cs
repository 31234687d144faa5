using System;
using System.Collections.Generic;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using Xunit;

namespace Tests.OrganisationManager
{
    public class EmployeeManagerTests
    {
        public EmployeeManagerTests()
        {
            LoggingConstants.EnableLog = false;
            ApplicationParameters.Instance.pribeVikConnectionString = TestProcedures.Connection;
        }

        [Fact]
        public void QuickLmsImportIsRefusedWhenNoLicenceOfTheTypeIsFree()
        {
            // Web licences (1) are all taken; the import procedure is never reached.
            using (TestProcedures.Replace(LocalDBProperties.CHECKLICENSEAVAILABILITY,
                "(IN licensetype INT, IN isimport TINYINT, IN employeeno VARCHAR(50)) SELECT IF(licensetype = 1, 'False', 'True') AS AvailableLicenseCount"))
            {
                var employee = new Employee { EmployeeNo = "NEW1", EmployeeName = "New", CurrentShift = new Shift("SC1") { ShiftID = 1 }, LicenseType = Employee.licenseType.Web };
                Exception refusal = Assert.ThrowsAny<Exception>(() => EmployeeManager.ImportEmployee(employee, "pw", "C1", "SC1", new Dictionary<string, string>(), "QuickLMS"));
                Assert.Equal("You have reached the Maximum Licenses for the Web license type.", refusal.Message);
            }
        }
    }
}

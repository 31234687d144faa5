/*
 * Checks two EmployeeManager paths against stored procedures swapped into the test database: a
 * QuickLMS import stopped by the licence check, and an ERP shift whose end time is earlier than
 * its start. Both tests point shared connection settings at that database, and the shift test also
 * sets a shared config flag and restores it afterwards.
 */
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
                // LicenseType Web is the licence type 1 that the replaced check reports as
                // unavailable.
                var employee = new Employee { EmployeeNo = "NEW1", EmployeeName = "New", CurrentShift = new Shift("SC1") { ShiftID = 1 }, LicenseType = Employee.licenseType.Web };
                Exception refusal = Assert.ThrowsAny<Exception>(() => EmployeeManager.ImportEmployee(employee, "pw", "C1", "SC1", new Dictionary<string, string>(), "QuickLMS"));
                // The message names the licence type that ran out.
                Assert.Equal("You have reached the Maximum Licenses for the Web license type.", refusal.Message);
            }
        }

        [Fact]
        public void AnErpNightShiftEndsOnTheNextDay()
        {
            // The ERP shift lookup is run against the same test database.
            ApplicationParameters.Instance.eXtendConnectionString = TestProcedures.Connection;
            // The flag lives on the shared singleton, so its value is saved here and put back in
            // the finally block for the tests that follow.
            bool maintain = ApplicationParameters.Instance.AppConfigs.MaintainExtendShift;
            ApplicationParameters.Instance.AppConfigs.MaintainExtendShift = true;
            try
            {
                // Start and end come back as hhmm integers, 2200 and 600.
                using (TestProcedures.Replace(LocalDBProperties.EMPLOYEE_SHIFT_GET,
                    "(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeno VARCHAR(50), IN currentdate DATETIME) "
                    + "SELECT 3 AS ShiftId, 'Night' AS ShiftName, 2200 AS StartTime, 600 AS EndTime, 'SC1' AS ServiceCenter"))
                {
                    Shift night = EmployeeManager.GetEmployeeShift(new DateTime(2024, 3, 1), new Employee { EmployeeNo = "E1" }, "SC1", "C1");
                    Assert.Equal(new DateTime(2024, 3, 1, 22, 0, 0), night.ShiftStart);
                    // An end earlier than the start is placed on the following day.
                    Assert.Equal(new DateTime(2024, 3, 2, 6, 0, 0), night.ShiftEnd);
                }
            }
            finally
            {
                ApplicationParameters.Instance.AppConfigs.MaintainExtendShift = maintain;
            }
        }
    }
}

/*
 * Exercises SettingsService and EmployeeService against the seeded services host: service-centre
 * activity, travel set-up, configuration keys, company overtime settings and master configuration
 * rows. Each test that writes seeded data either reads the old values first and writes them back
 * in a finally block, or deletes what it created. Later tests therefore see the seed unchanged.
 * Several checks depend on the seed holding exactly the service centres SC01 and SC02 for company
 * 100.
 */
using System.Collections.Generic;
using System.Linq;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>The administration's set-up tabs: service centres made inactive, travel set-up, configuration keys; ViewManageSetup's companies and configuration rows.</summary>
    [Collection("Services")]
    public class AdministrationSetupTests
    {
        /// <summary>
        /// One SettingsService per test instance, as xUnit creates the class again for every test.
        /// </summary>
        private readonly SettingsService service = new SettingsService();

        /// <summary>
        /// The ServicesHost parameter is the fixture of the "Services" collection, taken so that
        /// the host is set up before these tests.
        /// </summary>
        public AdministrationSetupTests(ServicesHost host)
        {
        }

        [Fact]
        public void AServiceCentreMadeInactiveIsShownInactiveAndLeftOutOfTheActiveOnes()
        {
            // SC02 is made inactive only inside the try, and the finally block reactivates it even
            // when an assertion fails.
            try
            {
                service.SetInactiveServiceCenter(new List<ServiceCenter> { new ServiceCenter { ServiceCenterCode = "SC02", ServiceCenterName = "North Service Centre", Isactive = false } });
                // With false, inactive centres are still listed, so SC02 is found and shows
                // inactive.
                Assert.False(service.GetActiveServiceCenter("100", false, "en_US").Single(center => center.ServiceCenterCode == "SC02").Isactive);
                // With true, only active centres are listed, which leaves SC01.
                Assert.Equal(new[] { "SC01" }, service.GetActiveServiceCenter("100", true, "en_US").Select(center => center.ServiceCenterCode));
            }
            finally
            {
                service.SetInactiveServiceCenter(new List<ServiceCenter> { new ServiceCenter { ServiceCenterCode = "SC02", ServiceCenterName = "North Service Centre", Isactive = true } });
            }
            // After the restore, every centre of company 100 is active again.
            Assert.True(service.GetActiveServiceCenter("100", false, "en_US").All(center => center.Isactive));
        }

        [Fact]
        public void TheTravelSetUpSavedIsReadBack()
        {
            // Kept unchanged so that the finally block can save it back.
            TravelDetails before = service.GetTravelSetting("100", "SC01");
            try
            {
                // Read a second time so that editing it leaves the saved copy untouched.
                TravelDetails changed = service.GetTravelSetting("100", "SC01");
                changed.IsTravelinMiles = true;
                changed.IsMilesWOS = true;
                changed.DistanceUnit = "km";
                changed.defaultWeatherUnit = "ce";
                Assert.True(service.SaveTravelDetails("100", "SC01", false, false, changed));

                TravelDetails saved = service.GetTravelSetting("100", "SC01");
                // IsTravelinHours is expected true although this test does not set it.
                Assert.True(saved.IsTravelinMiles && saved.IsMilesWOS && saved.IsTravelinHours);
                Assert.Equal("km", saved.DistanceUnit);
                Assert.Equal("ce", saved.defaultWeatherUnit);
            }
            finally
            {
                // Puts back the set-up read before the test.
                service.SaveTravelDetails("100", "SC01", false, false, before);
            }
        }

        [Fact]
        public void ConfigurationKeysSavedAreReadBack()
        {
            // The two keys' current values, written back in the finally block.
            Dictionary<string, string> before = Values("HideCompletedOrders", "SegCom_CauseText");
            try
            {
                Assert.True(service.SaveConfigurationSetup(new Dictionary<string, string> { { "HideCompletedOrders", "True" }, { "SegCom_CauseText", "Mandatory" } }));
                // Dictionary equality compares the key-value pairs, not their order.
                Assert.Equal(new Dictionary<string, string> { { "HideCompletedOrders", "True" }, { "SegCom_CauseText", "Mandatory" } }, Values("HideCompletedOrders", "SegCom_CauseText"));
            }
            finally
            {
                service.SaveConfigurationSetup(before);
            }
        }

        [Fact]
        public void ACompanyIsAddedAndChangedWithItsOvertimeTypeAndHoursAndDeleted()
        {
            EmployeeService employees = new EmployeeService();
            try
            {
                // "save" of a new company gives 1. Saving company 200 again gives 0 and leaves it
                // unchanged.
                Assert.Equal(1, employees.SaveCompanyConfig("save", "", "200", "Weekly", "40"));
                Assert.Equal(0, employees.SaveCompanyConfig("save", "", "200", "Daily", "8"));
                // "update" takes the old and the new company code, both 200 here.
                Assert.Equal(1, employees.SaveCompanyConfig("update", "200", "200", "Daily", "9"));
                var company = employees.GetCompanyDetails().Single(c => c.Company == "200");
                Assert.Equal(new[] { "Daily", "9" }, new[] { company.OTCalType, company.OTCalHours });
            }
            finally
            {
                // The delete runs even if an assertion failed, so company 200 never outlives the
                // test.
                employees.SaveCompanyConfig("delete", "200", "", "", "");
            }
            Assert.DoesNotContain(employees.GetCompanyDetails(), c => c.Company == "200");
        }

        [Fact]
        public void AConfigurationRowIsAddedChangedByItsIdAndDeleted()
        {
            // ID 0 with "save" adds a row.
            service.AddApplicationConfiguration(0, "QAKey", "one", "MGR01", "save");
            MasterConfig row = service.GetApplicationConfiguration("QAKey").Single();
            // Saving with the row's ID changes that row instead of adding one, so Single still
            // finds just one.
            service.AddApplicationConfiguration(row.ID, "QAKey", "two", "MGR01", "save");
            Assert.Equal("two", service.GetApplicationConfiguration("QAKey").Single().MasterValue);
            service.AddApplicationConfiguration(row.ID, "", "", "MGR01", "delete");
            // With no rows left, the lookup gives null, not an empty list.
            Assert.Null(service.GetApplicationConfiguration("QAKey"));
        }

        private Dictionary<string, string> Values(params string[] keys)
        {
            // An empty key lists every row. ToDictionary throws if a key appears in two rows.
            return service.GetApplicationConfiguration("").Where(config => keys.Contains(config.MasterKey)).ToDictionary(config => config.MasterKey, config => config.MasterValue);
        }
    }
}

/*
 * Checks the settings service in process against the seeded database, covering three things: the
 * settings the shared fixture loaded, adding and deleting an application version, and saving
 * master configuration keys. The version test deletes what it adds. The key test saves the earlier
 * values back at the end.
 */
using System.Collections.Generic;
using System.Linq;
using pribeVik.Common.Core;
using pribeVik.Settings.Services;
using pribeVik.ServiceTechManager.DataContracts;
using Xunit;

namespace Tests.Services
{
    /// <summary>Settings loading and the configuration pages' application versions and master keys.</summary>
    [Collection("Services")]
    public class SettingsServiceTests
    {
        private readonly ServicesHost host;

        public SettingsServiceTests(ServicesHost host)
        {
            this.host = host;
        }

        [Fact]
        public void GetSettingsLoadsTheSeededMasterConfigurationAndCompany()
        {
            // host.Settings is what GetSettings returned when the fixture was built, not a fresh
            // load.
            Assert.Equal("localdb", host.Settings.ADCheck);
            Assert.Equal("MM/dd/yyyy", host.Settings.DateFormat);
            Assert.True(ApplicationParameters.Instance.IsDataLoaded);
            Assert.Equal("Default", ApplicationParameters.Instance.CompanySettings["100"].ClientName);
        }

        [Fact]
        public void AnApplicationVersionAddedIsListedWithItsFlagsAndDeletedAgain()
        {
            SettingsService service = new SettingsService();
            // The service takes every value as a string, and this add must return 1. The 9.9.1
            // version string is what the lookup below searches for.
            Assert.Equal(1, service.ApplicationVersionCRUD("0", "Android", "9.9.1", "991", "true", "true", "false", "1", "http://127.0.0.1/app.apk", "MGR01", "add"));

            AppVersion added = Assert.Single(service.GetApplicationVersions("9.9.1"));
            Assert.Equal("Android", added.AppPlatform);
            // These three flags must read back true and UpdateMandatory false.
            Assert.True(added.IsActive && added.UpdateWarning && added.VersionMisMatch);
            Assert.False(added.UpdateMandatory);

            service.ApplicationVersionCRUD(added.AppVersionId.ToString(), "", "", "", "", "", "", "", "", "MGR01", "delete");
            // Once the version is deleted, the lookup returns null rather than an empty list.
            Assert.Null(service.GetApplicationVersions("9.9.1"));
        }

        [Fact]
        public void SaveMasterConfigSavesEachKeyByName()
        {
            SettingsService service = new SettingsService();
            // The current values are kept by key so they can be saved back when the test ends.
            Dictionary<string, string> before = new[] { "ImageCountRestriction", "MaxFormsSelect" }.ToDictionary(key => key, Value);

            // The service must return 2 for the two keys saved.
            Assert.Equal(2, service.SaveMasterConfig(new Dictionary<string, string> { { "ImageCountRestriction", "Mandatory" }, { "MaxFormsSelect", "9" } }, "MGR01"));
            Assert.Equal("Mandatory", Value("ImageCountRestriction"));
            Assert.Equal("9", Value("MaxFormsSelect"));

            service.SaveMasterConfig(before, "MGR01");
        }

        private static string Value(string key)
        {
            // Single fails if the lookup returns no entry, or more than one, for the key.
            return new SettingsService().GetApplicationConfiguration(key).Single(c => c.MasterKey == key).MasterValue;
        }
    }
}

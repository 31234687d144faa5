/*
 * Checks that a content mapping stored in the application parameters is returned by key through
 * SettingsClass, and that an unmapped key comes back as its own text.
 */
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.Settings;
using Xunit;

namespace Tests.Settings
{
    public class SettingsClassTests
    {
        public SettingsClassTests()
        {
            // Turns logging off before each test.
            LoggingConstants.EnableLog = false;
        }

        [Fact]
        public void ContentMappingsLoadedWithTheSettingsAreReadByKeyAndAnUnmappedKeyIsItsOwnText()
        {
            // Settings loading (ServiceSettings.BindContentMapping) stores the mappings here.
            ApplicationParameters.Instance.SetContMapp("lblClockIn", "Clock in");
            Assert.Equal("Clock in", SettingsClass.GetContMappByKey("lblClockIn"));
            Assert.Equal("lblUnmapped", SettingsClass.GetContMappByKey("lblUnmapped"));
        }
    }
}

/*
 * An xUnit collection fixture shared by the classes in the "Services" collection: it is built
 * before the first of them and disposed after the last. The constructor uses reflection to swap
 * ConfigurationManager's internal configuration system for a wrapper that serves encrypted
 * connection strings. It then makes sure NLog has a configuration, marks the settings as not
 * loaded and calls GetSettings under the swapped strings. Dispose puts back the configuration
 * system and the ApplicationParameters and logging values captured when the fixture was built.
 */
using System;
using System.Configuration;
using System.Configuration.Internal;
using System.Reflection;
using NLog;
using NLog.Config;
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.OrganisationManager.Services;
using pribeVik.Settings.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The services as their host starts them: settings loaded by SettingsService.GetSettings from
    /// the database test.sh loads, with the connection strings the services read encrypted as in
    /// their Web.config. They are the program's encryption of App.config's "ConnectionString"
    /// (whose port test.sh sets), put in place of the plain ones while the services' tests run;
    /// the plain ones and the settings the other tests set are put back afterwards.
    /// </summary>
    public sealed class ServicesHost : IDisposable
    {
        /// <summary>
        /// Every listed name receives the same encrypted value, taken from the plain
        /// "ConnectionString", so each service reading any of these names reaches one database.
        /// </summary>
        private static readonly string[] EncryptedNames =
        {
            "ConnectionString", "ServerConnString", "eSchedulerConnectionString", "ePriroRiaConnectionString",
            "NLogConnectionString", "XIConnectionString", "eServiceJobsConnectionString"
        };

        /// <summary>
        /// This is the private static field holding ConfigurationManager's active configuration
        /// system. Reading and replacing it depends on a field with this name existing on the
        /// runtime in use.
        /// </summary>
        private static readonly FieldInfo ConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly IInternalConfigSystem applicationConfigSystem;
        /// <summary>
        /// These values are captured when the fixture is created, before the constructor's
        /// GetSettings call runs, so that Dispose can put them back afterwards.
        /// </summary>
        private readonly pribeVik.Settings.DataContracts.Settings appConfigs = ApplicationParameters.Instance.AppConfigs;
        private readonly string pribeVikConnection = ApplicationParameters.Instance.pribeVikConnectionString;
        private readonly string eXtendConnection = ApplicationParameters.Instance.eXtendConnectionString;
        private readonly bool enableLog = LoggingConstants.EnableLog;

        public ServicesHost()
        {
            applicationConfigSystem = (IInternalConfigSystem)ConfigSystem.GetValue(null);
            ConfigSystem.SetValue(null, new EncryptedConnectionStrings(applicationConfigSystem));
            // An empty configuration is set only when none exists, so an existing logging
            // configuration is kept.
            if (LogManager.Configuration == null)
            {
                LogManager.Configuration = new LoggingConfiguration();
            }
            // Cleared so the settings count as not loaded yet when GetSettings runs under the
            // encrypted strings.
            ApplicationParameters.Instance.IsDataLoaded = false;
            Settings = new SettingsService().GetSettings();
        }

        public pribeVik.Settings.DataContracts.Settings Settings { get; }

        /// <summary>Signs the seeded technician in; gives the access token.</summary>
        public static string SignInTechnician()
        {
            return new AuthenticationService().Authenticate("TECH01", "Tech#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
        }

        public void Dispose()
        {
            // The original configuration system goes back first, so later reads see the plain
            // connection strings again.
            ConfigSystem.SetValue(null, applicationConfigSystem);
            // Cleared again so the settings count as not loaded under the restored configuration.
            ApplicationParameters.Instance.IsDataLoaded = false;
            ApplicationParameters.Instance.AppConfigs = appConfigs;
            ApplicationParameters.Instance.pribeVikConnectionString = pribeVikConnection;
            ApplicationParameters.Instance.eXtendConnectionString = eXtendConnection;
            LoggingConstants.EnableLog = enableLog;
        }

        private sealed class EncryptedConnectionStrings : IInternalConfigSystem
        {
            private readonly IInternalConfigSystem inner;
            /// <summary>
            /// The wrapper owns this section, so the inner system's section is read but never
            /// changed.
            /// </summary>
            private readonly ConnectionStringsSection section = new ConnectionStringsSection();

            public EncryptedConnectionStrings(IInternalConfigSystem inner)
            {
                this.inner = inner;
                ConnectionStringSettingsCollection plain = ((ConnectionStringsSection)inner.GetSection("connectionStrings")).ConnectionStrings;
                foreach (ConnectionStringSettings entry in plain)
                {
                    // Every plain entry is copied first, so names not listed in EncryptedNames
                    // keep their plain values.
                    section.ConnectionStrings.Add(new ConnectionStringSettings(entry.Name, entry.ConnectionString, entry.ProviderName));
                }
                string encrypted = Security.Encrypt(plain["ConnectionString"].ConnectionString);
                foreach (string name in EncryptedNames)
                {
                    // Each listed name is removed before it is added, so it ends up holding only
                    // the encrypted entry, with the provider of the plain "ConnectionString".
                    section.ConnectionStrings.Remove(name);
                    section.ConnectionStrings.Add(new ConnectionStringSettings(name, encrypted, plain["ConnectionString"].ProviderName));
                }
            }

            /// <summary>
            /// Only the connectionStrings section is replaced. Every other section, refresh and
            /// user-config query goes to the original system.
            /// </summary>
            public object GetSection(string configKey) => configKey == "connectionStrings" ? section : inner.GetSection(configKey);

            public void RefreshConfig(string sectionName) => inner.RefreshConfig(sectionName);

            public bool SupportsUserConfig => inner.SupportsUserConfig;
        }
    }

    /// <summary>
    /// Ties the "Services" collection name to this fixture. Classes in the collection receive the
    /// one shared instance through their constructors, and xUnit does not run them in parallel with
    /// each other.
    /// </summary>
    [CollectionDefinition("Services")]
    public class ServicesCollection : ICollectionFixture<ServicesHost>
    {
    }
}

/*
 * Groups key vault connection settings as plain properties; EnableKeyVault defaults to false when
 * it is never set.
 */
namespace DataContracts.Settings
{
    public class KeyVaultInfo
    {
        public bool EnableKeyVault { get; set; }

        public string KeyVaultURL { get; set; }

        public string ClientID { get; set; }

        public string TenantID { get; set; }

        public string ClientSecret { get; set; }

    }
}

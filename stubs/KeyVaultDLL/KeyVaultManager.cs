// Stand-in for MELNELIN.KeyVaultDLL.KeyVaultManager of the maker's key-vault library (not available):
// reads the key-vault configuration record from the tenant database (KeyVaultConfig), decrypts it
// with CommonCls and reads the secrets from that Azure key vault with the Azure SDK. Errors come
// back in the dictionary under the key "|ERROR|", as its callers expect. Written from its
// callers; only the members they call.
using System;
using System.Collections.Generic;
using Azure.Identity;
using Azure.Security.KeyVault.Secrets;

namespace MELNELIN.KeyVaultDLL
{
    public class KeyVaultManager
    {
        private readonly KeyVaultConfig config;

        public KeyVaultManager(string connectionString, string product, string environment, string tenantCode, int company, string enterpriseUnit)
        {
            config = new KeyVaultConfig(connectionString, product, environment, tenantCode, company, enterpriseUnit);
        }

        /// <summary>All enabled secrets of the configured key vault by name; on failure one entry "|ERROR|" with the message.</summary>
        public Dictionary<string, string> GetKeyVaultSecrets()
        {
            Dictionary<string, string> secrets = new Dictionary<string, string>();
            try
            {
                SecretClient client = Client();
                foreach (SecretProperties properties in client.GetPropertiesOfSecrets())
                {
                    if (properties.Enabled != false)
                    {
                        secrets[properties.Name] = client.GetSecret(properties.Name).Value.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                secrets = new Dictionary<string, string> { { "|ERROR|", ex.Message } };
            }
            return secrets;
        }

        public string GetSecretByName(string name)
        {
            return Client().GetSecret(name).Value.Value;
        }

        private SecretClient Client()
        {
            KeyVaultInfo info = config.GetKeyVaultConfig();
            if (info == null)
            {
                throw new InvalidOperationException("No key vault configuration.");
            }
            return new SecretClient(new Uri(CommonCls.Decrypt(info.KeyVaultURL)),
                new ClientSecretCredential(CommonCls.Decrypt(info.TenantID), CommonCls.Decrypt(info.ClientID), CommonCls.Decrypt(info.ClientSecret)));
        }
    }
}

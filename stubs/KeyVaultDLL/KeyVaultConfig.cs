// Stand-in for MELNELIN.KeyVaultDLL.KeyVaultConfig of the maker's key-vault library (not available):
// reads and writes the key-vault configuration record of a product, environment, tenant, company
// and enterprise unit in the tenant database (procedures of database/20_keyvault.sql). The values
// are stored as the callers give them (encrypted). Written from its callers; only the members they call.
using System;
using System.Data;

namespace MELNELIN.KeyVaultDLL
{
    public class KeyVaultConfig
    {
        private readonly string connectionString;
        private readonly object[] key;

        public KeyVaultConfig(string connectionString, string product, string environment, string tenantCode, int company, string enterpriseUnit)
        {
            this.connectionString = connectionString;
            key = new object[] { "@Product", product, "@Environment", environment, "@TenantCode", tenantCode, "@Company", company, "@EnterpriseUnit", enterpriseUnit };
        }

        /// <summary>The stored record, or null when there is none.</summary>
        public KeyVaultInfo GetKeyVaultConfig()
        {
            DataSet ds = TenantDatabase.ExecuteDataset(connectionString, "KeyVaultConfig_Get", key);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            return new KeyVaultInfo
            {
                KeyVaultURL = row["KeyVaultURL"].ToString(),
                ClientID = row["ClientID"].ToString(),
                ClientSecret = row["ClientSecret"].ToString(),
                TenantID = row["TenantID"].ToString(),
                IsActive = Convert.ToBoolean(row["IsActive"]),
            };
        }

        /// <summary>Stores the record, replacing the one of the same key.</summary>
        public void SetKeyVaultConfig(string keyVaultUrl, string clientId, string clientSecret, string tenantId, string createdBy, bool isActive)
        {
            TenantDatabase.ExecuteNonQuery(connectionString, "KeyVaultConfig_Set", Values(keyVaultUrl, clientId, clientSecret, tenantId, isActive, "@CreatedBy", createdBy));
        }

        /// <summary>Changes the stored record of this key.</summary>
        public void UpdateKeyValueConfig(string keyVaultUrl, string clientId, string clientSecret, string tenantId, bool isActive, string modifiedBy)
        {
            TenantDatabase.ExecuteNonQuery(connectionString, "KeyVaultConfig_Update", Values(keyVaultUrl, clientId, clientSecret, tenantId, isActive, "@ModifiedBy", modifiedBy));
        }

        private object[] Values(string keyVaultUrl, string clientId, string clientSecret, string tenantId, bool isActive, string userParameter, string user)
        {
            object[] values = new object[key.Length + 12];
            key.CopyTo(values, 0);
            new object[] { "@KeyVaultURL", keyVaultUrl, "@ClientID", clientId, "@ClientSecret", clientSecret, "@TenantID", tenantId, "@IsActive", isActive, userParameter, user }.CopyTo(values, key.Length);
            return values;
        }
    }
}

/*
 * Wraps access to Azure Key Vault secrets and to the per-product Key Vault settings stored behind
 * the tenant connection. The constructor reads the product, environment and tenant connection
 * string from application config, and these feed the KeyVaultManager and KeyVaultConfig objects
 * built by the other methods. GetKeyVaultAppConfig loads every secret into a static cache that all
 * instances share, and GetKeyVaultAppConfigByKey reads that cache before asking the vault for one
 * secret. The settings methods encrypt credentials before saving or updating them and decrypt them
 * after reading, through EncryptString and DecryptString. Most methods write start, end and
 * exception log entries and rethrow any exception.
 */
using DataContracts.Settings;
using MELNELIN.KeyVaultDLL;
using KeyVaultInfo = DataContracts.Settings.KeyVaultInfo;
using pribeVik.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

namespace pribeVik.DataLibrary
{
    public class AzureDataHelper
    {
        #region Variables
        Dictionary<string, object> parameters;
        /// <summary>
        /// Prefix for the method names written to the log, giving names such as
        /// "AzureDataHelper.GetKeyVaultAppConfig".
        /// </summary>
        static string className = "AzureDataHelper";
        string ProductName = string.Empty;
        string EnvironmentName = string.Empty;
        string tenantConnection = string.Empty;
        /// <summary>
        /// Static, so every instance shares it; it starts empty and is replaced as a whole by each
        /// successful GetKeyVaultAppConfig call.
        /// </summary>
        private static Dictionary<string, string> keyVaultDictionary = new Dictionary<string, string>();
        #endregion

        #region Public Methods
        /// <summary>
        /// AppSettings returns null for a missing key, so ProductName or EnvironmentName can be
        /// null; a missing "TenantConnectionString" entry makes the indexer return null and
        /// ToString throw NullReferenceException, so construction fails.
        /// </summary>
        public AzureDataHelper()
        {
             ProductName = ConfigurationManager.AppSettings["BDESourceApp"];
             EnvironmentName = ConfigurationManager.AppSettings["Environment"];
            tenantConnection = ConfigurationManager.ConnectionStrings["TenantConnectionString"].ToString();
        }

        /// <summary>
        /// This function is used to get the Key value from the
        /// Azure Key Vault
        /// </summary>
        public Dictionary<string, string> GetKeyVaultAppConfig()
        {
            string methodName = className + ".GetKeyVaultAppConfig";
            string paramlist = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog)
                {
                    // The connection string is masked as *** so it never appears in the start log
                    // entry.
                    paramlist = "Parameters - connString: *** ,ProductName: " + ProductName + " ,EnvironmentName: " + EnvironmentName;
                    LogUtility.AddLogDetails("Employee", methodName, LoggingConstants.MSG_METHOD_START, paramlist, "", "", "");
                }
                Dictionary<string, string> keyVaultSecrets = new Dictionary<string, string>();

                keyVaultSecrets = new KeyVaultManager(tenantConnection, ProductName, EnvironmentName, "", 0, "").GetKeyVaultSecrets();

                // handle key vault response error conditions
                if (keyVaultSecrets != null && keyVaultSecrets.ContainsKey("|ERROR|"))
                {
                    // The vault reports failure as a dictionary entry keyed "|ERROR|" and does not
                    // throw; its text becomes the exception message, and the static cache keeps
                    // its previous contents because the assignment below is skipped.
                    throw new Exception(keyVaultSecrets["|ERROR|"]);
                }
                // The cache holds the same dictionary object that is returned, so a caller that
                // changes the returned dictionary also changes what GetKeyVaultAppConfigByKey
                // reads.
                keyVaultDictionary = keyVaultSecrets;
                if (LoggingConstants.EnableLog)
                {
                    LogUtility.AddLogDetails("Employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
                }
                return keyVaultSecrets;
            }
            catch (Exception ex)
            {
                // The exception entry is written even when EnableLog is false; in that case
                // paramlist was never filled, so the placeholder text is logged instead.
                if (paramlist == string.Empty) paramlist = "Parameters - NA";
                LogUtility.AddLogDetails("Employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramlist, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// This function is used to fetch the value of the key from the
        /// keys retreived through KEY VAULT
        /// </summary>
        public string GetKeyVaultAppConfigByKey(string key)
        {
            // Unlike the other public methods, this one writes no log entries; the catch only
            // rethrows.
            try
            {
                string result;
                // The cache field is initialized to an empty dictionary and only replaced by
                // GetKeyVaultAppConfig; a key that is absent from it, including before any load,
                // falls back to the vault lookup.
                if (keyVaultDictionary == null || !keyVaultDictionary.TryGetValue(key, out result))
                    result = new KeyVaultManager(EncryptString(tenantConnection), ProductName, EnvironmentName, "", 0, "").GetSecretByName(key);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a new KeyVaultInfo even when no stored configuration is found, with its fields
        /// left at their defaults; when employeeNo is empty, logging depends only on EnableLog.
        /// </summary>
        public KeyVaultInfo GetKeyVaultConfiguration(string product, string company, string environment, string enterpriseUnit, string employeeNo = "")
        {
            string methodName = className + ".GetKeyVaultConfiguration";
            string paramlist = string.Empty;
            KeyVaultInfo keyVaultInfo = new KeyVaultInfo();
            bool getlogDetails = true;
            try
            {
                // Per-employee tracing: for a given employee number, GetEmpForTraceLog decides
                // whether start and end entries are written, while exception entries are always
                // written.
                if (!string.IsNullOrEmpty(employeeNo))
                    getlogDetails = LogUtility.GetEmpForTraceLog(employeeNo);

                if (LoggingConstants.EnableLog && getlogDetails)
                {
                    paramlist = "Parameters - EmployeeNo:" + employeeNo + ", Product:" + product + ", Company:"
                        + company + ", Environment:" + environment + ", EnterpriseUnit:" + enterpriseUnit;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramlist, "", "", "");
                }

                // Convert.ToInt32 turns a null company into 0 and throws FormatException for
                // non-numeric text such as "A1"; EnableKeyVault passes "0".
                MELNELIN.KeyVaultDLL.KeyVaultInfo _keyVaultInfo = new KeyVaultConfig(tenantConnection, product, environment, string.Empty, Convert.ToInt32(company), enterpriseUnit).GetKeyVaultConfig();
                if (_keyVaultInfo != null)
                {
                    // Stored values are encrypted, so each non-empty field is decrypted; a null or
                    // empty field becomes "" without calling DecryptString.
                    keyVaultInfo.KeyVaultURL = !string.IsNullOrEmpty(_keyVaultInfo.KeyVaultURL) ? DecryptString(_keyVaultInfo.KeyVaultURL) : "";
                    keyVaultInfo.EnableKeyVault = _keyVaultInfo.IsActive;
                    keyVaultInfo.ClientID = !string.IsNullOrEmpty(_keyVaultInfo.ClientID) ? DecryptString(_keyVaultInfo.ClientID) : "";
                    keyVaultInfo.ClientSecret = !string.IsNullOrEmpty(_keyVaultInfo.ClientSecret) ? DecryptString(_keyVaultInfo.ClientSecret) : "";
                    keyVaultInfo.TenantID = !string.IsNullOrEmpty(_keyVaultInfo.TenantID) ? DecryptString(_keyVaultInfo.TenantID) : "";
                }
                if (LoggingConstants.EnableLog && getlogDetails)
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
            }
            catch (Exception ex)
            {
                if (paramlist == string.Empty)
                    paramlist = "Parameters - EmployeeNo:" + employeeNo + ", Product:" + product + ", Company:" + company
                        + ", Environment:" + environment + ", EnterpriseUnit:" + enterpriseUnit;
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramlist, "", ex.Message, ex.StackTrace);
                throw;
            }
            return keyVaultInfo;
        }

        /// <summary>
        /// Counterpart of GetKeyVaultConfiguration: the four credential values are encrypted here
        /// and decrypted there, so both must use the same CommonCls cipher.
        /// </summary>
        public void SaveKeyVaultConfiguration(string keyValueUrl, string clientId, string clientSecret, string tenantId, string product, string environment, string createdBy, string company, string enterpriseUnit, string isActive, string employeeNo = "")
        {
            string methodName = className + ".SaveKeyVaultConfiguration";
            string paramlist = string.Empty;
            bool getlogDetails = true;

            try
            {
                if (!string.IsNullOrEmpty(employeeNo))
                    getlogDetails = LogUtility.GetEmpForTraceLog(employeeNo);

                if (LoggingConstants.EnableLog && getlogDetails)
                {
                    // The client secret is logged as *** while the other values, including the
                    // client ID and tenant ID, are logged as given.
                    paramlist = "Parameters - EmployeeNo:" + employeeNo
                        + ", Product :" + product + ", Company :" + company + ", Environment :" + environment + ", EnterpriseUnit :" + enterpriseUnit
                        + ", keyValueUrl :" + keyValueUrl + ", clientId :" + clientId + ", clientSecret :***" + ", tenantId :" + tenantId + ", createdBy :" + createdBy + ", isActive :" + isActive;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramlist, "", "", "");
                }

                string encryptKeyValueUrl = EncryptString(keyValueUrl);
                string encryptClientId = EncryptString(clientId);
                string encryptClientSecret = EncryptString(clientSecret);
                // Each value goes through EncryptString separately, so each one writes its own
                // start and end log entries when logging is on.
                string encryptTenantId = EncryptString(tenantId);

                // Convert.ToBoolean accepts "true" or "false" in any letter case, returns false
                // for null, and throws FormatException for anything else, such as "1" or "yes".
                new KeyVaultConfig(tenantConnection, product, environment, "", Convert.ToInt32(company), enterpriseUnit).SetKeyVaultConfig(encryptKeyValueUrl, encryptClientId, encryptClientSecret, encryptTenantId, createdBy, Convert.ToBoolean(isActive));
                if (LoggingConstants.EnableLog && getlogDetails)
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
            }
            catch (Exception ex)
            {
                // This catch always rebuilds paramlist, so the exception entry has the full
                // parameter text whether or not logging was enabled.
                paramlist = "Parameters - EmployeeNo:" + employeeNo
                       + ", Product :" + product + ", Company :" + company + ", Environment :" + environment + ", EnterpriseUnit :" + enterpriseUnit
                        + ", keyValueUrl :" + keyValueUrl + ", clientId :" + clientId + ", clientSecret :***" + ", tenantId :" + tenantId + ", createdBy :" + createdBy + ", isActive :" + isActive;
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramlist, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Same steps as SaveKeyVaultConfiguration, but the encrypted values go to
        /// UpdateKeyValueConfig and the user is recorded as modifiedBy.
        /// </summary>
        public DataSet UpdateKeyVaultConfiguration(string keyValueUrl, string clientId, string clientSecret, string tenantId, string product, string environment, string modifiedBy, string tenantCode, string company, string enterpriseUnit, string isActive, string employeeNo = "")
        {
            string methodName = className + ".UpdateKeyVaultConfiguration";
            string paramlist = string.Empty;
            DataSet output = null;
            bool getlogDetails = true;
            try
            {
                if (!string.IsNullOrEmpty(employeeNo))
                    getlogDetails = LogUtility.GetEmpForTraceLog(employeeNo);

                if (LoggingConstants.EnableLog && getlogDetails)
                {
                    paramlist = "Parameters - EmployeeNo:" + employeeNo
                        + ", Product :" + product + ", Company :" + company + ", Environment :" + environment + ", EnterpriseUnit :" + enterpriseUnit
                        + ", keyValueUrl :" + keyValueUrl + ", clientId :" + clientId + ", clientSecret :***" + ", tenantId :" + tenantId + ", modifiedBy :" + modifiedBy + ", isActive :" + isActive;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, paramlist, "", "", "");
                }

                string encryptKeyValueUrl = EncryptString(keyValueUrl);
                string encryptClientId = EncryptString(clientId);
                string encryptClientSecret = EncryptString(clientSecret);
                string encryptTenantId = EncryptString(tenantId);

                // UpdateKeyValueConfig takes the active flag before the user name, the reverse of
                // the order SetKeyVaultConfig uses.
                new KeyVaultConfig(tenantConnection, product, environment, "", Convert.ToInt32(company), enterpriseUnit).UpdateKeyValueConfig(encryptKeyValueUrl, encryptClientId, encryptClientSecret, encryptTenantId, Convert.ToBoolean(isActive), modifiedBy);
                if (LoggingConstants.EnableLog && getlogDetails)
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
            }
            catch (Exception ex)
            {
                if (paramlist == string.Empty)
                    paramlist = "Parameters - EmployeeNo:" + employeeNo
                        + ", Product :" + product + ", Company :" + company + ", Environment :" + environment + ", EnterpriseUnit :" + enterpriseUnit
                        + ", keyValueUrl :" + keyValueUrl + ", clientId :" + clientId + ", clientSecret :***" + ", tenantId :" + tenantId + ", modifiedBy :" + modifiedBy + ", isActive :" + isActive;
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramlist, "", ex.Message, ex.StackTrace);
                throw;
            }
            return output;
        }

        /// <summary>
        /// Reads the configuration for the configured product and environment with company "0", an
        /// empty enterprise unit and no employee number, and returns its EnableKeyVault flag, which
        /// comes from the stored IsActive value.
        /// </summary>
        public bool EnableKeyVault()
        {
            try
            {
                KeyVaultInfo keyVaultInfo = GetKeyVaultConfiguration(ProductName, "0", EnvironmentName, string.Empty);
                return Convert.ToBoolean(keyVaultInfo != null ? keyVaultInfo.EnableKeyVault : false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Thin logged wrapper over CommonCls.Encrypt; the input is always logged as *** and
        /// entries are recorded under the fixed user "employee".
        /// </summary>
        public string EncryptString(string orgData)
        {
            string methodName = className + ".EncryptString";
            string paramlist = String.Empty;
            string encryptKeyValueUrl;
            try
            {
                if (LoggingConstants.EnableLog)
                {
                    paramlist = "Parameters - orgData:***";
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramlist, "", "", "");
                }
                // Any exception from CommonCls.Encrypt is logged and rethrown, so callers such as
                // SaveKeyVaultConfiguration stop before anything is written.
                encryptKeyValueUrl = CommonCls.Encrypt(orgData);
                if (LoggingConstants.EnableLog)
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
            }
            catch (Exception ex)
            {
                if (paramlist == String.Empty)
                    paramlist = "Parameters - orgData:***";
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramlist, "", ex.Message, ex.StackTrace);
                throw;
            }
            return encryptKeyValueUrl;

        }

        /// <summary>
        /// Logged wrapper over CommonCls.Decrypt, used by GetKeyVaultConfiguration to turn stored
        /// values back into plain text; entries are recorded under the fixed user "employee".
        /// </summary>
        public string DecryptString(string orgData)
        {
            string methodName = className + ".DecryptString";
            string paramlist = String.Empty;
            string encryptKeyValueUrl;
            try
            {
                if (LoggingConstants.EnableLog)
                {
                    paramlist = "Parameters - orgData:" + orgData;
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramlist, "", "", "");
                }
                // The input must be text produced by CommonCls.Encrypt, or whatever
                // CommonCls.Decrypt throws is logged here and rethrown to the caller.
                encryptKeyValueUrl = CommonCls.Decrypt(orgData);
                if (LoggingConstants.EnableLog)
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
            }
            catch (Exception ex)
            {
                if (paramlist == String.Empty)
                    paramlist = "Parameters - orgData:" + orgData;
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramlist, "", ex.Message, ex.StackTrace);
                throw;
            }
            return encryptKeyValueUrl;

        }
        #endregion
    }
}

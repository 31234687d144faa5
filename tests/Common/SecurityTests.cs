/*
 * Tests for the program's encryption: Security.Encrypt and Decrypt round-trip a value and give the
 * same ciphertext for the same input, Decrypt throws on text that Encrypt did not produce, and
 * AzureDataHelper writes the key-vault record to the tenant database encrypted and reads it back
 * decrypted. The key-vault test needs the database named by TenantConnectionString and leaves a
 * row for product TestProduct, company 7, behind. Each test starts with logging switched off by
 * the constructor.
 */
using System;
using System.Configuration;
using MySqlConnector;
using pribeVik.Common;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using Xunit;

namespace Tests.Common
{
    /// <summary>The program's encryption of configuration values and of the key-vault record.</summary>
    public class SecurityTests
    {
        public SecurityTests()
        {
            LoggingConstants.EnableLog = false;
        }

        [Fact]
        public void EncryptedValuesDecryptToTheOriginalAndTheSameValueAlwaysEncryptsAlike()
        {
            string plain = "Server=127.0.0.1;Password=pä55;";
            string cipher = Security.Encrypt(plain);
            Assert.NotEqual(plain, cipher);
            // Encryption is deterministic: encrypting the same text twice must give the same
            // ciphertext.
            Assert.Equal(cipher, Security.Encrypt(plain));
            Assert.Equal(plain, Security.Decrypt(cipher));
            // A null input comes back as the empty string, so null and empty cannot be told apart
            // after a round trip.
            Assert.Equal("", Security.Decrypt(Security.Encrypt(null)));
        }

        [Fact]
        public void DecryptingTextThatWasNotEncryptedFails()
        {
            Assert.ThrowsAny<Exception>(() => Security.Decrypt("not encrypted"));
            // Well-formed Base64 that Encrypt did not produce must also throw, not only text that
            // fails to parse as Base64.
            Assert.ThrowsAny<Exception>(() => Security.Decrypt(Convert.ToBase64String(new byte[16])));
        }

        [Fact]
        public void TheKeyVaultRecordIsStoredEncryptedAndReadBackDecrypted()
        {
            AzureDataHelper helper = new AzureDataHelper();
            // Argument order here is URL, client id, secret, tenant id, product, environment,
            // creator, company (as text), unit, active flag (as text).
            helper.SaveKeyVaultConfiguration("https://vault.example/", "client-1", "secret-1", "tenant-1", "TestProduct", "TEST", "tester", "7", "unit", "True");

            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["TenantConnectionString"].ConnectionString))
            {
                connection.Open();
                // Reads the raw column, bypassing the helper, to prove the secret is stored
                // encrypted rather than as given.
                var command = new MySqlCommand("SELECT ClientSecret FROM KeyVaultConfig WHERE Product = 'TestProduct' AND Company = 7", connection);
                string stored = (string)command.ExecuteScalar();
                Assert.NotEqual("secret-1", stored);
                Assert.Equal("secret-1", helper.DecryptString(stored));
            }

            // The read takes product, company, environment and unit, an order different from the
            // save.
            var info = helper.GetKeyVaultConfiguration("TestProduct", "7", "TEST", "unit");
            Assert.True(info.EnableKeyVault);
            Assert.Equal("https://vault.example/", info.KeyVaultURL);
            Assert.Equal("client-1", info.ClientID);
            Assert.Equal("secret-1", info.ClientSecret);
            Assert.Equal("tenant-1", info.TenantID);

            helper.UpdateKeyVaultConfiguration("https://vault2.example/", "client-2", "secret-2", "tenant-2", "TestProduct", "TEST", "tester", "", "7", "unit", "False");
            info = helper.GetKeyVaultConfiguration("TestProduct", "7", "TEST", "unit");
            Assert.False(info.EnableKeyVault);
            Assert.Equal("secret-2", info.ClientSecret);

            // No record: the key vault is off and every value is empty.
            info = helper.GetKeyVaultConfiguration("TestProduct", "8", "TEST", "unit");
            Assert.False(info.EnableKeyVault);
            Assert.Null(info.KeyVaultURL);
        }
    }
}

// Stand-in for MELNELIN.KeyVaultDLL.CommonCls of the maker's key-vault library (not available):
// encrypts and decrypts configuration values. Written from its callers; only the members they
// call. LogUtility decrypts with it the same NLogConnectionString entry that the program's own
// pribeVik.Common.Security decrypts at settings loading, so it uses the program's scheme (AES with
// a key and IV derived from the program's key text, UTF-16 text, Base64).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MELNELIN.KeyVaultDLL
{
    public static class CommonCls
    {
        private static ICryptoTransform Transform(bool encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes("ENCRYPTION_KEY_PLACEHOLDER", new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
                aes.Key = pdb.GetBytes(32);
                aes.IV = pdb.GetBytes(16);
                return encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
            }
        }

        private static byte[] Run(byte[] data, bool encrypt)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, Transform(encrypt), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        public static string Encrypt(string clearText)
        {
            return Convert.ToBase64String(Run(Encoding.Unicode.GetBytes(clearText ?? ""), true));
        }

        public static string Decrypt(string cipherText)
        {
            return Encoding.Unicode.GetString(Run(Convert.FromBase64String(cipherText ?? ""), false));
        }
    }
}

// Stand-in for MELNELIN.KeyVaultDLL.CommonCls of the maker's key-vault library (not available):
// encrypts and decrypts configuration values (AES-256, random IV stored in front of the cipher
// text, Base64). Written from its callers; only the members they call.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MELNELIN.KeyVaultDLL
{
    public static class CommonCls
    {
        private const string PassPhrase = "pribeVik-KeyVaultDLL-stand-in";

        private static byte[] Key()
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(PassPhrase));
            }
        }

        public static string Encrypt(string clearText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key();
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] clearBytes = Encoding.UTF8.GetBytes(clearText);
                        cs.Write(clearBytes, 0, clearBytes.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string Decrypt(string cipherText)
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key();
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(cipherBytes, iv, iv.Length);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream(cipherBytes, iv.Length, cipherBytes.Length - iv.Length))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}

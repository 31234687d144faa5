/*
 * Encrypts and decrypts strings with AES and returns the ciphertext as Base64. Both directions
 * derive the key and IV the same way from a fixed password through Rfc2898DeriveBytes, so only
 * text produced by Encrypt can be read back by Decrypt. The two byte helpers create random salt
 * and join arrays.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ServiceOrder
{
    public class Security
    {
        public static string Encrypt(string clearText)
        {
            try
            {
                // Null is treated as an empty string. Even empty input yields one 16-byte padded
                // block, so the result is 24 Base64 characters.
                if (clearText == null)
                {
                    clearText = "";
                }
                string str = "<encryption-password>";
                // The text is turned into UTF-16 bytes, 2 per character. For example, "abc"
                // becomes 6 bytes, is padded to 16, and comes out as 24 Base64 characters.
                byte[] bytes = Encoding.Unicode.GetBytes(clearText);
                using (Aes aes = Aes.Create())
                {
                    // The key takes the first 32 bytes of the derived stream and the IV the next
                    // 16, so Decrypt must request them in the same order and sizes.
                    Rfc2898DeriveBytes pwd = new Rfc2898DeriveBytes(str, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                    aes.Key = pwd.GetBytes(0x20);
                    aes.IV = pwd.GetBytes(0x10);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(bytes, 0, bytes.Length);
                            cs.Close();
                        }
                        clearText = Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the whole text of
                // the original exception, including its stack trace.
                throw new Exception(ex.ToString());
            }
            return clearText;
        }
        public static string Decrypt(string cipherText)
        {
            try
            {
                if (cipherText == null)
                {
                    cipherText = "";
                }
                string str = "<encryption-password>";
                // A '+' in Base64 text that passed through a URL query arrives as a space, so
                // spaces are turned back into '+' before decoding.
                cipherText = cipherText.Replace(" ", "+");
                byte[] bytes = Convert.FromBase64String(cipherText);
                using (Aes aes = Aes.Create())
                {
                    Rfc2898DeriveBytes pwd = new Rfc2898DeriveBytes(str, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                    aes.Key = pwd.GetBytes(0x20);
                    aes.IV = pwd.GetBytes(0x10);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(bytes, 0, bytes.Length);
                            cs.Close();
                        }
                        // The bytes are decoded as UTF-16 to match Encrypt. Wrong input fails
                        // either in Base64 decoding or when the padding is removed as the stream
                        // closes.
                        cipherText = Encoding.Unicode.GetString(ms.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return cipherText;
        }
        // Generates a Salt value of the given size. 
        static private byte[] GenerateSalt(int saltSize)
        {
            // Fills a buffer of saltSize bytes from the cryptographic random generator.
            var rs = new RNGCryptoServiceProvider();
            byte[] buffer = new byte[saltSize];
            rs.GetBytes(buffer);

            return buffer;
        }
        // Append the byte arrays.
        static private byte[] AppendByteArrays(byte[] byteArray1, byte[] byteArray2)
        {
            // Joins the arrays, second after first; lengths 3 and 2 give 5 bytes, with the second
            // array starting at index 3.
            byte[] byteArray3 = new byte[byteArray1.Length + byteArray2.Length];
            for (int i = 0; i < byteArray1.Length; i++)
            {
                byteArray3[i] = byteArray1[i];
            }
            for (int i = 0; i < byteArray2.Length; i++)
            {
                byteArray3[(byteArray1.Length) + i] = byteArray2[i];
            }

            return byteArray3;
        }
    }
}

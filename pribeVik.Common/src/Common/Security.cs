/*
 * Provides reversible string encryption and decryption, plus an access-token check for employees.
 * Encrypt and Decrypt each derive the same AES key and IV from a fixed password and salt through
 * PBKDF2, so text produced by Encrypt can only be read back by Decrypt or by code that repeats
 * that exact derivation. ValidateAccessToken passes an employee number and token to a stored
 * procedure and reads the verdict back from an in/out parameter, with optional trace logging
 * around the call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using pribeVik.Logging;
using pribeVik.DataLibrary;
using pribeVik.Common.Core;
using System.Data.SqlClient;
using System.Data;

namespace pribeVik.Common
{
    /// <summary>
    /// Holds no state: every member is static and nothing is shared between calls.
    /// </summary>
    public class Security
    {

        #region Methods
        /// <summary>
        /// The encryption.
        /// </summary>
        /// <param name="clearText">text to be processed </param>
        /// <returns>encypted text </returns>
        public static string Encrypt(string clearText)
        {

            try
            {
                // A null input is treated as empty text, so Encrypt(null) returns the same result
                // as Encrypt("").
                if (clearText == null)
                {
                    clearText = "";
                }
                string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
                // Text is encoded as UTF-16 (two bytes per character), and Decrypt decodes with
                // the same encoding. For example, "abc" becomes 6 bytes, which the default PKCS7
                // padding fills out to one 16-byte block, giving a 24-character Base64 string.
                byte[] clearBytes =System.Text.Encoding.Unicode.GetBytes(clearText);
                using (Aes encryptor = Aes.Create())
                {
                    // Because the password and salt are constants, every call derives identical
                    // bytes. Decrypt repeats this derivation, so any change here must be made
                    // there too, or existing ciphertext stops decrypting.
                    Rfc2898DeriveBytes pdb =new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
                    // The first 32 derived bytes form a 256-bit key, and the IV comes from the
                    // next 16 bytes of the same stream, so the order of these two GetBytes calls
                    // matters.
                    encryptor.Key = pdb.GetBytes(32);
                    encryptor.IV = pdb.GetBytes(16);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(clearBytes, 0, clearBytes.Length);
                            // Closing the CryptoStream writes the final padded block into ms,
                            // which must happen before ToArray. ToArray still works even though
                            // this close also closes the MemoryStream.
                            cs.Close();
                        }
                        clearText = Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure surfaces as a plain Exception whose message is the original
                // exception's full text, so callers cannot catch the specific exception type.
                throw new Exception(ex.ToString());
            }
            return clearText;
        }

        /// <summary>
        /// The decryption.
        /// </summary>
        /// <param name="cipherText">
        /// The cipher text.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public static string Decrypt(string cipherText)
        {
            try
            {
                if (cipherText == null)
                {
                    cipherText = "";
                }
                string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
                // The input must be Base64 as produced by Encrypt. Other text raises
                // FormatException, and corrupted bytes or a different key raise a padding
                // CryptographicException; the catch below wraps both.
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                using (Aes encryptor = Aes.Create())
                {
                    Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
                    encryptor.Key = pdb.GetBytes(32);
                    encryptor.IV = pdb.GetBytes(16);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Decryption also writes through a CryptoStream in write mode, mirroring
                        // Encrypt. The padding is checked and removed when the stream is closed.
                        using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(cipherBytes, 0, cipherBytes.Length);
                            cs.Close();
                        }
                        cipherText = System.Text.Encoding.Unicode.GetString(ms.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return cipherText;
        }

        /// <summary>
        /// Validates the access token of an employee
        /// </summary>
        /// <param name="EmployeeNo"></param>
        /// <param name="AccessToken"></param>
        /// <returns></returns>
        public static bool ValidateAccessToken(string EmployeeNo, string AccessToken)
        {
            // Starts as false, and this value also seeds the in/out parameter sent to the
            // procedure.
            bool IsValid = false;
            string className = "Security.ValidateAccessToken";
            string strParameterInfo=string.Empty;
            try
            {
                // Start and end entries are written only when logging is enabled globally and this
                // employee is selected for trace logging. The token is never written, only a
                // masked value.
                bool logFlag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (logFlag)
                {
                    strParameterInfo = "Parameters -" +
                                       "AccessToken:****";
                    LogUtility.AddLogDetails(EmployeeNo, className, LoggingConstants.MSG_METHOD_START, strParameterInfo," ", "", "");
                }
                SqlParameter[] parameters = new SqlParameter[3];
                parameters[0] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmployeeNo);
                parameters[1] = new SqlParameter(LocalDBProperties.Param_AccessToken, AccessToken);
                parameters[2] = new SqlParameter(LocalDBProperties.Param_IsValid, IsValid);
                // The procedure writes its verdict into this parameter, and the value is read back
                // once the call returns.
                parameters[2].Direction = ParameterDirection.InputOutput;
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, CommandType.StoredProcedure, LocalDBProperties.VALIDATE_ACCESSTOKEN, parameters);
                IsValid = Convert.ToBoolean(parameters[2].Value);
                if (logFlag)
                {
                    LogUtility.AddLogDetails(EmployeeNo, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged whether or not tracing was on, so the masked parameter
                // text is built here if the start entry did not already build it.
                if (strParameterInfo == string.Empty)
                {
                    strParameterInfo = "Parameters -" +
                                        "AccessToken:****";
                }
                LogUtility.AddLogDetails(EmployeeNo, className, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterInfo, "", ex.Message, ex.StackTrace);
                // After logging, the exception is rethrown, so callers see the failure instead of
                // a false result.
                throw ex;
            }
            return IsValid;
        }
        #endregion Methods
    }
}

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BarcodeGen
{
    /// <summary>
    /// Encrypts the credentials that are kept in the registry.
    /// </summary>
    public static class Cipher
    {
        #region Fields

        private static readonly byte[] salt = Encoding.ASCII.GetBytes("BarcodeGen.Cipher");

        #endregion Fields
        #region Methods

        /// <summary>
        /// Encrypts the text with AES, under a key and IV derived from the given key string.
        /// </summary>
        /// <param name="plainText">The text to encrypt.</param>
        /// <param name="key">The string the key is derived from.</param>
        /// <returns>The encrypted text in Base64.</returns>
        public static string cs(string plainText, string key)
        {
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key, salt, 1000))
            using (Aes aes = Aes.Create())
            {
                aes.Key = derived.GetBytes(32);
                aes.IV = derived.GetBytes(16);
                using (MemoryStream output = new MemoryStream())
                {
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }
        #endregion Methods
    }
}

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DataImporterDAO.Utility
{
    /// <summary>
    /// Symmetric encryption of the passwords and keys stored in the settings files: AES with a key
    /// and IV derived from the given key text, written as Base64. An empty value stays empty.
    /// </summary>
    public static class Encryption
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("DataImporterSettings");

        public static string Encrypt(string plainText, string key)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return plainText;
            }
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
            }
        }

        /// <summary>
        /// Throws a CryptographicException or FormatException when the text was not encrypted with
        /// this key.
        /// </summary>
        public static string Decrypt(string cipherText, string key)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (var derivation = new Rfc2898DeriveBytes(key, Salt, 1000))
            {
                aes.Key = derivation.GetBytes(32);
                aes.IV = derivation.GetBytes(16);
            }
            return aes;
        }
    }
}

using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Licensing6;

namespace Encryption
{
    /// <summary>
    /// Provides methods to encrypt and decrypt streams and strings
    /// </summary>
    [LicenseProvider(typeof(CipherLicenseProvider))]
    internal static class RijndaelCipher
    {
        #region "Symmetric encryption methods"

        /// <summary>
        /// Encrypts a string
        /// </summary>
        /// <param name="plainText">Text to be encrypted</param>
        /// <param name="passwordKey">Encryption password</param>
        /// <param name="salt">Salt string for password</param>
        /// <returns>Encrypted data</returns>
        public static byte[] EncryptToBytes(string plainText, string passwordKey, string salt)
        {
            using (RijndaelManaged manager = CreateCryptoAlgorithm(passwordKey, salt))
            {
                return EncryptToByteArray(plainText, manager);
            }
        }

        /// <summary>
        /// Encrypts a stream.
        /// </summary>
        /// <param name="plainText">Stream to be encrypted</param>
        /// <param name="cypherStream">An encrypted stream</param>
        /// <param name="passwordKey">Encryption password</param>
        /// <param name="salt">Salt string for password</param>
        public static void EncryptStream(Stream plainText, Stream cypherStream, string passwordKey, string salt)
        {
            using (RijndaelManaged manager = CreateCryptoAlgorithm(passwordKey, salt))
            {
                var encryptor = manager.CreateEncryptor(manager.Key, manager.IV);
                using (CryptoStream cryptoStream = new CryptoStream(cypherStream, encryptor, CryptoStreamMode.Write))
                {
                    plainText.CopyTo(cryptoStream);
                }
            }
        }

        /// <summary>
        /// Decrypts a stream.
        /// </summary>
        /// <param name="cypherStream">Stream to be decrypted</param>
        /// <param name="plainStream">A decrypted stream</param>
        /// <param name="passwordKey">Encryption password</param>
        /// <param name="salt">Salt string for password</param>
        public static void DecryptStream(Stream cypherStream, Stream plainStream, string passwordKey, string salt)
        {
            using (RijndaelManaged manager = CreateCryptoAlgorithm(passwordKey, salt))
            {
                var decryptor = manager.CreateDecryptor(manager.Key, manager.IV);
                using (CryptoStream cryptoStream = new CryptoStream(cypherStream, decryptor, CryptoStreamMode.Read))
                {
                    cryptoStream.CopyTo(plainStream);
                }
            }
        }

        /// <summary>
        /// Decrypts an encrypted string.
        /// </summary>
        /// <param name="cipherText">Text to be decrypted</param>
        /// <param name="passwordKey">Encryption password</param>
        /// <param name="salt">Salt string for password</param>
        /// <returns>A decrypted string</returns>
        public static string DecryptToString(byte[] cipherText, string passwordKey, string salt)
        {
            using (RijndaelManaged manager = CreateCryptoAlgorithm(passwordKey, salt))
            {
                return DecryptFromByteArray(cipherText, manager);
            }
        }
        #endregion

        /// <summary>
        /// Creates a shared cryptographic algorithm for different methods.
        /// </summary>
        /// <param name="passwordKey">Password used for shared password key in crypto algorithm.</param>
        /// <param name="salt">Salt for shared password key in crypto algorithm.</param>
        /// <returns>New cryptographic algorithm.</returns>
        private static RijndaelManaged CreateCryptoAlgorithm(string passwordKey, string salt)
        {
            RijndaelManaged manager = new RijndaelManaged();
            byte[] saltBytes = Encoding.UTF8.GetBytes(salt);
            // The password key generator
            Rfc2898DeriveBytes passwordKeyGenerator = new Rfc2898DeriveBytes(passwordKey, saltBytes);
            manager.Key = passwordKeyGenerator.GetBytes(manager.KeySize / 8);
            manager.IV = passwordKeyGenerator.GetBytes(manager.BlockSize / 8);
            return manager;
        }

        /// <summary>
        /// Encrypts a string and saves it to an array of bytes.
        /// </summary>
        /// <param name="plainText">Text to be encrypted.</param>
        /// <param name="manager">Cryptographic algorithm.</param>
        /// <returns>Encrypted data.</returns>
        private static byte[] EncryptToByteArray(string plainText, RijndaelManaged manager)
        {
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException("plainText");
            }
            ICryptoTransform encryptor = manager.CreateEncryptor(manager.Key, manager.IV);
            byte[] retvalue;
            using (var cypherStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(cypherStream, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                    {
                        //All the data goes through the crypto stream and is saved to the memory.
                        streamWriter.Write(plainText);
                    }
                    retvalue = cypherStream.ToArray();
                }
            }
            return retvalue;
        }

        /// <summary>
        /// Decrypts a string from an array of bytes.
        /// </summary>
        /// <param name="cipherData">Encrypted data.</param>
        /// <param name="manager">Cryptographic algorithm.</param>
        /// <returns>Decrypted text.</returns>
        private static string DecryptFromByteArray(byte[] cipherData, RijndaelManaged manager)
        {
            if (cipherData == null || cipherData.Length <= 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            string plainText = null;
            ICryptoTransform decryptor = manager.CreateDecryptor(manager.Key, manager.IV);
            using (var cipherText = new MemoryStream(cipherData))
            {
                using (CryptoStream cryptoStream = new CryptoStream(cipherText, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader streamReader = new StreamReader(cryptoStream))
                    {
                        plainText = streamReader.ReadToEnd();
                    }
                }
            }
            return plainText;
        }

        static RijndaelCipher()
        {
            LicenseManager.Validate(typeof(RijndaelCipher));
        }
    }
}

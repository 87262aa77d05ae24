/*
 * Encrypts and decrypts document text and the stored password with a password. The key and IV
 * are derived from the password and a random salt; the salt is kept in front of the cipher text
 * and the whole is returned as base64. A wrong password throws (bad padding or text that is not
 * UTF-8), which the callers catch.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DocumentOrganizer
{
    public static class EncryptedFileHelper
    {
        public static string Encrypt(string text, string key)
        {
            byte[] salt = new byte[16];
            new RNGCryptoServiceProvider().GetBytes(salt);
            byte[] data = Encoding.UTF8.GetBytes(text);
            byte[] encrypted = CreateAes(key, salt).CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
            byte[] result = new byte[salt.Length + encrypted.Length];
            salt.CopyTo(result, 0);
            encrypted.CopyTo(result, salt.Length);
            return Convert.ToBase64String(result);
        }

        public static string Decrypt(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            byte[] salt = new byte[16];
            Array.Copy(data, salt, salt.Length);
            byte[] decrypted = CreateAes(key, salt).CreateDecryptor().TransformFinalBlock(data, salt.Length, data.Length - salt.Length);
            return new UTF8Encoding(false, true).GetString(decrypted);
        }

        private static Aes CreateAes(string key, byte[] salt)
        {
            Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key, salt, 1000);
            Aes aes = Aes.Create();
            aes.Key = derived.GetBytes(32);
            aes.IV = derived.GetBytes(16);
            return aes;
        }
    }
}

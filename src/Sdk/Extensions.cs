using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin.Sdk.Extensions
{
    /// <summary>
    /// RSA with OAEP padding, as base64 text. The key names a key container of this machine, made
    /// on first use.
    /// </summary>
    public static class Extensions
    {
        private static RSACryptoServiceProvider Rsa(string key) =>
            new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
        }
    }
}

// Stand-in for the payment gateway's crypto kit (not served by any registry).
// AES-256-CBC, key = SHA-256 of the working key, a random IV in front, all as hex.
using System;
using System.Security.Cryptography;
using System.Text;

namespace CCA.Util
{
    public class CCACrypto
    {
        public string Encrypt(string plainText, string workingKey)
        {
            using (Aes aes = Create(workingKey))
            {
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                return ToHex(aes.IV) + ToHex(cipher);
            }
        }

        public string Decrypt(string encText, string workingKey)
        {
            byte[] all = new byte[encText.Length / 2];
            for (int i = 0; i < all.Length; i++)
                all[i] = Convert.ToByte(encText.Substring(2 * i, 2), 16);
            using (Aes aes = Create(workingKey))
            {
                aes.IV = SubArray(all, 0, 16);
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static Aes Create(string workingKey)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(workingKey));
            return aes;
        }

        private static byte[] SubArray(byte[] a, int start, int length)
        {
            byte[] r = new byte[length];
            Array.Copy(a, start, r, 0, length);
            return r;
        }

        private static string ToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}

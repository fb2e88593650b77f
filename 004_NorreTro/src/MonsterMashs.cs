using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NorreTro
{
    /// <summary>
    /// Encrypts and decrypts one line of a request or license file, and gives the random numbers
    /// and strings the key segments and computer ids are made from.
    /// </summary>
    public static class MonsterMashs
    {
        // 32 characters, so it serves as an AES-256 key as it stands or hashed.
        private const string Key = "NorreTro.GearCalc.Licence.Key.04";

        private static readonly Random random = new Random();

        private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        /// <summary>
        /// A random whole number from min up to, but not including, max.
        /// </summary>
        public static int RandomInt(int min, int max)
        {
            return random.Next(min, max);
        }

        /// <summary>
        /// A string of capital letters and digits only, so it can name a file.
        /// </summary>
        public static string RandomString(int size)
        {
            var sb = new StringBuilder(size);
            for (int i = 0; i < size; i++)
            {
                sb.Append(Letters[random.Next(Letters.Length)]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns one line of Base64 text: the random IV followed by the AES cipher text.
        /// </summary>
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = KeyBytes(useHashing);
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] clear = Encoding.UTF8.GetBytes(toEncrypt);
                        cs.Write(clear, 0, clear.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Reverses Encrypt made with the same useHashing. Text that is not such a line throws.
        /// </summary>
        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] data = Convert.FromBase64String(cipherString);
            using (Aes aes = Aes.Create())
            {
                aes.Key = KeyBytes(useHashing);
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] clear = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(clear);
                }
            }
        }

        private static byte[] KeyBytes(bool useHashing)
        {
            byte[] key = Encoding.UTF8.GetBytes(Key);
            if (useHashing)
            {
                using (SHA256 sha = SHA256.Create())
                {
                    key = sha.ComputeHash(key);
                }
            }
            return key;
        }
    }
}

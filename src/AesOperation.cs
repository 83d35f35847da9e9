/*
 * Encrypts and decrypts strings with AES, turning a text key into an AES key by hashing it with
 * SHA-256 and carrying the ciphertext as Base64. The two methods are inverses only because both
 * derive the key the same way and build the same 16-byte IV. Text encrypted under one key string
 * decrypts only with that same key string.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WorshipTime
{
    internal class AesOperation
    {
        public static string EncryptString(string key, string plainText)
        {
            byte[] iv = new byte[16];
            byte[] array;

            using (SHA256 sha256 = SHA256.Create())
            {
                // SHA-256 always yields 32 bytes, so a key string of any length becomes a 256-bit
                // AES key. The same array later holds the ciphertext.
                array = sha256.ComputeHash(Encoding.UTF8.GetBytes(key));
            }

            using (Aes aes = Aes.Create())
            {
                aes.Key = array;
                aes.IV = iv;

                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream, Encoding.UTF8))
                        {
                            streamWriter.Write(plainText);
                        }

                        // This is read only after the writer's using block ends, because disposing
                        // the writer closes the CryptoStream, which writes the final padded block.
                        // For example, a plaintext that encodes to 20 bytes pads to 32 bytes,
                        // which become 44 Base64 characters.
                        array = memoryStream.ToArray();
                    }
                }
            }

            return System.Convert.ToBase64String(array);
        }
        internal static string DecryptString(string key, string cipherText)
        {

            byte[] iv = new byte[16];
            byte[] array;
            // This throws FormatException when cipherText is not Base64. A wrong key usually fails
            // later with a CryptographicException when the padding is checked.
            byte[] cipherBytes = System.Convert.FromBase64String(cipherText);
            string result;

            using (SHA256 sha256 = SHA256.Create())
            {
                array = sha256.ComputeHash(Encoding.UTF8.GetBytes(key));
            }

            using (Aes aes = Aes.Create())
            {
                aes.Key = array;
                aes.IV = iv;

                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream(cipherBytes))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(cryptoStream, Encoding.UTF8))
                        {
                            result = streamReader.ReadToEnd();
                        }
                    }
                }
            }

            return result;
        }
    }
}

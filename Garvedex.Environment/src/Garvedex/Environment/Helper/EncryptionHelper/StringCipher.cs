/*
 * Encrypts and decrypts strings with a passphrase, and builds and compares MD5 hex digests.
 * Encrypt turns the passphrase and a fresh 32-byte random salt into a 256-bit key with PBKDF2. It
 * encrypts the UTF-8 text with Rijndael (256-bit block, CBC, PKCS7) under a fresh 32-byte IV and
 * returns Base64 of salt, IV and ciphertext joined. Decrypt splits that layout at the same 32-byte
 * offsets and derives the same key again. Text therefore decrypts only with the same passphrase,
 * iteration count and block settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Garvedex.Environment.Helper.EncryptionHelper
{
    public static class StringCipher
    {
        // This constant is used to determine the keysize of the encryption algorithm in bits.
        // We divide this by 8 within the code below to get the equivalent number of bytes.
        private const int Keysize = 256;

        // This constant determines the number of iterations for the password bytes generation function.
        private const int DerivationIterations = 1000;

        /// <summary>
        /// Random salt and IV make each call give different output for the same input. For "abc": 3
        /// bytes pad to one 32-byte block, so 32 salt + 32 IV + 32 cipher = 96 bytes, which is 128
        /// Base64 characters.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase)
        {
            byte[] saltStringBytes = Generate256BitsOfRandomEntropy();
            byte[] ivStringBytes = Generate256BitsOfRandomEntropy();
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                // Keysize/8 = 32 bytes of key taken from the PBKDF2 stream.
                byte[] keyBytes = password.GetBytes(Keysize/8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    // A 256-bit block needs a 32-byte IV, which is why the IV comes from the same
                    // 32-byte generator as the salt; the standard Aes class only supports 128-bit
                    // blocks.
                    symmetricKey.BlockSize = 256;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (
                                var cryptoStream = new CryptoStream(memoryStream, encryptor,
                                    CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                // Writes the padded last block into memoryStream; without it the
                                // ToArray below would miss the final block.
                                cryptoStream.FlushFinalBlock();
                                // Output layout is salt (bytes 0–31), IV (32–63), then ciphertext;
                                // Decrypt depends on exactly this order.
                                byte[] cipherTextBytes = saltStringBytes;
                                cipherTextBytes = cipherTextBytes.Concat(ivStringBytes).ToArray();
                                cipherTextBytes = cipherTextBytes.Concat(memoryStream.ToArray()).ToArray();
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            // Throws FormatException if the input is not valid Base64.
            byte[] cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            byte[] saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize/8).ToArray();
            byte[] ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize/8).Take(Keysize/8).ToArray();
            // Everything after the first 64 bytes is ciphertext.
            byte[] cipherTextBytes =
                cipherTextBytesWithSaltAndIv.Skip((Keysize/8)*2).Take(cipherTextBytesWithSaltAndIv.Length -
                                                                      ((Keysize/8)*2)).ToArray();

            // The stored salt with the same iteration count regenerates the key Encrypt used.
            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                byte[] keyBytes = password.GetBytes(Keysize/8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.BlockSize = 256;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor,
                                                                       CryptoStreamMode.Read))
                            {
                                // Plaintext is never longer than its ciphertext, since padding
                                // only adds bytes, so this buffer is large enough.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                // decryptedByteCount trims the buffer to the bytes actually
                                // produced, dropping the slack left by removed padding.
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills 32 bytes from the cryptographic random generator; used for both salt and IV, so
        /// each encryption gets new values.
        /// </summary>
        private static byte[] Generate256BitsOfRandomEntropy()
        {
            var randomBytes = new byte[32]; // 32 Bytes will give us 256 bits.
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }

        /// <summary>
        /// The caller supplies and owns the MD5 instance. The result is 16 hash bytes as 32
        /// lowercase hex characters.
        /// </summary>
        public static string GetMd5Hash(MD5 md5Hash, string input)
        {
            // Convert the input string to a byte array and compute the hash. 
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes 
            // and create a string.
            var sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data  
            // and format each one as a hexadecimal string. 
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" gives two lowercase digits per byte with a leading zero, e.g. 0x0A becomes
                // "0a".
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string. 
            return sBuilder.ToString();
        }

        /// <summary>
        /// Re-hashes the input and compares hex strings without regard to case, so an uppercase
        /// stored hash still matches.
        /// </summary>
        public static bool VerifyMd5Hash(MD5 md5Hash, string input, string hash)
        {
            // Hash the input. 
            string hashOfInput = GetMd5Hash(md5Hash, input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            return false;
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Text;

namespace BaseUpdateLib
{
    /// <summary>
    /// Crypting | Encrypting RSA
    /// </summary>
    public sealed class Cryptics
    {
        private static readonly RSAParameters Keys = CreateKeys();

        private static RSAParameters CreateKeys()
        {
            using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
            {
                return RSA.ExportParameters(true);
            }
        }
        /// <summary>
        /// Do the job
        /// </summary>
        /// <param name="IsEncryption">Bool - true if encrypting; false for decrypting</param>
        /// <param name="InputString">strig object</param>
        /// <returns>string object or string.empty if error.</returns>
        public static string Crypt(bool IsEncryption, string InputString)
        {
            // Only ArgumentNullException is caught here, and it gives string.Empty. Any other
            // exception, for example a bad hex string during decryption, propagates to the caller.
            string RS = string.Empty;
            try
            {
                UnicodeEncoding UnEnc = new UnicodeEncoding();
                byte[] DataToEncrypt = UnEnc.GetBytes(InputString);
                byte[] encryptedData;
                byte[] decryptedData;
                // Create a new instance of RSACryptoServiceProvider holding the shared asym keys
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {
                    RSA.ImportParameters(Keys);
                    if (IsEncryption)
                    {
                        // Uses PKCS#1 v1.5 padding because the OAEP flag is false. The input is
                        // UTF-16, two bytes per character, so a 1024-bit key allows at most 117
                        // bytes, which is 58 characters.
                        encryptedData = RSAEncrypt(DataToEncrypt, RSA.ExportParameters(false), false);
                        // If RSAEncrypt returns null after a CryptographicException,
                        // BitConverter.ToString throws ArgumentNullException, and the caller then
                        // receives string.Empty.
                        RS = ByteArrayToString(encryptedData);
                    }
                    else
                    {
                        // Exporting with true includes the private key, which decryption requires.
                        decryptedData = RSADecrypt(StringToByteArray(InputString), RSA.ExportParameters(true), false);
                        RS = UnEnc.GetString(decryptedData);
                    }
                }
            }
            catch (ArgumentNullException) { RS = string.Empty; }
            return RS;
        }
        /// <summary>
        /// RSA Encrypt
        /// </summary>
        /// <param name="DataToEncrypt"> - of bytes to calc encryption</param>
        /// <param name="RSAKeyInfo"> - RSAParameters</param>
        /// <param name="DoOAEPPadding"> - true to do OAEPPadding, false not</param>
        /// <returns></returns>
        public static byte[] RSAEncrypt(byte[] DataToEncrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding)
        {
            try
            {
                byte[] encryptedData;
                //Create a new instance of RSACryptoServiceProvider.
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {

                    //Import the RSA Key information. This only needs
                    //toinclude the public key information.
                    RSA.ImportParameters(RSAKeyInfo);

                    //Encrypt the passed byte array and specify OAEP padding.  
                    //OAEP padding is only available on Microsoft Windows XP or
                    //later.  
                    encryptedData = RSA.Encrypt(DataToEncrypt, DoOAEPPadding);
                }
                return encryptedData;
            }
            catch (CryptographicException) { return null; }
        }
        /// <summary>
        /// RSA Decrypt
        /// </summary>
        /// <param name="DataToDecrypt"> - of bytes to calc decryption</param>
        /// <param name="RSAKeyInfo"> - RSAParameters</param>
        /// <param name="DoOAEPPadding"> - true to do OAEPPadding, false not</param>
        /// <returns></returns>
        public static byte[] RSADecrypt(byte[] DataToDecrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding)
        {
            try
            {
                byte[] decryptedData;
                //Create a new instance of RSACryptoServiceProvider.
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {
                    //Import the RSA Key information. This needs
                    //to include the private key information.
                    RSA.ImportParameters(RSAKeyInfo);

                    //Decrypt the passed byte array and specify OAEP padding.  
                    //OAEP padding is only available on Microsoft Windows XP or
                    //later.  
                    decryptedData = RSA.Decrypt(DataToDecrypt, DoOAEPPadding);
                }
                return decryptedData;
            }
            catch (CryptographicException) { return null; }
        }
        /// <summary>
        /// Convert binary array to string
        /// </summary>
        /// <param name="ba">- byte array</param>
        /// <returns></returns>
        public static string ByteArrayToString(byte[] ba)
        {
            string hex = BitConverter.ToString(ba);
            // Produces uppercase hex with two characters per byte, e.g. {0x0A, 0xFF} becomes
            // "0AFF".
            return hex.Replace("-", "");
        }
        /// <summary>
        /// Convert string to binary array
        /// </summary>
        /// <param name="hex">- string to convert</param>
        /// <returns></returns>
        public static byte[] StringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            // The input should have an even length. With an odd length the final Substring(i, 2)
            // goes past the end and throws ArgumentOutOfRangeException, and a non-hex pair throws
            // FormatException.
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2) bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
    }
}

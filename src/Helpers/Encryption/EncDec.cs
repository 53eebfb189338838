/*
 * Encrypts and decrypts data with Rijndael, either as raw byte arrays with a caller-supplied key
 * and IV or as strings protected by a password. The string overloads turn text into UTF-16 bytes,
 * derive a 32-byte key and then a 16-byte IV from the password and a fixed salt via
 * PasswordDeriveBytes, and carry the ciphertext as Base64. A round trip only works if both string
 * overloads use the same salt and the same order of derivation.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CydaNix.Helpers.Encryption
{
    static class EncDec
    {
        private const string PASSWORD = "PASSWORD_PLACEHOLDER";

        public static string Password { get { return PASSWORD; } }

        //Encrypt
        public static  byte[] Encrypt(byte[] clearData, byte[] key, byte[] iv) 
        {
            MemoryStream ms = new MemoryStream(); 

            Rijndael rijndael = Rijndael.Create(); 
            rijndael.Key = key;
            rijndael.IV = iv;
            CryptoStream cs = new CryptoStream(ms, rijndael.CreateEncryptor(), CryptoStreamMode.Write); 
            cs.Write(clearData, 0, clearData.Length); 
            // Close flushes the final padded block into ms, so ToArray must come after it.
            cs.Close(); 

            byte[] encryptedData = ms.ToArray(); 
            return encryptedData; 
        }

        public static string Encrypt(string clearText, string password) 
        { 
            try
            {
                byte[] clearBytes = Encoding.Unicode.GetBytes(clearText); 
                PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, new byte[]
                    { 0x01, 0x02, 0x03, 0x04, 
                        0x05, 0x06, 0x07, 0x08, 
                        0x09, 0x0a, 0x0b, 0x0c, 0x0d });
             
                // The key is taken before the IV from one derivation stream, so the IV continues
                // where the key bytes end; Decrypt must request them in the same order.
                byte[] encryptedData = Encrypt(clearBytes, 
                    deriveBytes.GetBytes(32), deriveBytes.GetBytes(16)); 
             
                return Convert.ToBase64String(encryptedData); 
            }
            catch 
            {
                // Any failure, such as a null argument, returns an empty string instead of
                // throwing.
                return "";
            }
        }

        //Decrypt
        public static byte[] Decrypt(byte[] cipherData, byte[] key, byte[] iv) 
        { 
            MemoryStream ms = new MemoryStream(); 

            // Disposed also when a bad padding makes the final block throw.
            using (Rijndael rijndael = Rijndael.Create())
            {
                rijndael.Key = key;
                rijndael.IV = iv;
                using (ICryptoTransform transform = rijndael.CreateDecryptor())
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                    cs.Write(cipherData, 0, cipherData.Length);
            }

            byte[] decryptedData = ms.ToArray(); 
            return decryptedData; 
        }

        /// <summary>
        /// Declared with this, so it can be called as an extension method on a Base64 string.
        /// </summary>
        public static string Decrypt(this string cipherText, string password) 
        { 
            try
            {
                byte[] cipherBytes = Convert.FromBase64String(cipherText); 
                PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, new byte[] {0x01, 0x02, 0x03, 0x04, 
                        0x05, 0x06, 0x07, 0x08, 
                        0x09, 0x0a, 0x0b, 0x0c, 0x0d });

                byte[] decryptedData = Decrypt(cipherBytes, deriveBytes.GetBytes(32), deriveBytes.GetBytes(16));
             
                return Encoding.Unicode.GetString(decryptedData); 
            }
            catch
            {
                // A wrong password, bad Base64 or bad padding all end here as an empty string,
                // which looks the same as an empty plaintext.
                return "";
            }
        }
    }
}

/*
 * Encrypts strings with AES to Base64 and decrypts them back, using the same key and IV built
 * inside each method, so the output of EncryptString reads back only through DecryptString.
 */
using System;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TalvaLor.Helpers
{
    public class SymtericEncrypt
    {
        public static String EncryptString(String plainText)
        {
            String strKeys = "ENCRYPTION_KEY__";
            // Encoding.Unicode is UTF-16, two bytes per character, so the string's length sets the
            // key size. Aes accepts only 16, 24 or 32 bytes and throws otherwise, so both methods
            // must derive the key identically.
            byte[] key = Encoding.Unicode.GetBytes(strKeys);
            byte[] IV = new byte[16];
            byte[] encrypted;
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = IV;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream((Stream)msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the StreamWriter closes the CryptoStream, which writes the
                        // final padded block; ToArray must run after that or the last block is
                        // missing.
                        using (StreamWriter swEncrypt = new StreamWriter((Stream)csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            return Convert.ToBase64String(encrypted);
        }

        public static string DecryptString(string cipherText)
        {
            String strKeys = "ENCRYPTION_KEY__";
            byte[] key = Encoding.Unicode.GetBytes(strKeys);
            byte[] IV = new byte[16];
            // Text that isn't valid Base64 throws FormatException here; a wrong key or altered
            // data fails the padding check with CryptographicException while reading.
            byte[] cipher = Convert.FromBase64String(cipherText);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = IV;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(cipher))
                {
                    using (CryptoStream csDecrypt = new CryptoStream((Stream)msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader((Stream)csDecrypt))
                        {
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}

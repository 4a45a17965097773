/*
 * Encrypt turns text into UTF-8 bytes, runs them through AES with the fixed key and vector and
 * returns Base64; Decrypt reverses the steps with the same pair. With the Aes defaults of CBC and
 * PKCS7 padding, 5 bytes of text pad to one 16-byte block and give 24 Base64 characters.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TalriRex
{
    /// <summary>
    /// The cipher of the config.dat file: AES with a fixed key, the result in Base64.
    /// </summary>
    static class Sifrovanie
    {
        private static byte[] kluc = Encoding.ASCII.GetBytes("TalriRex.config.dat.kluc.2011.#1");
        private static byte[] vektor = Encoding.ASCII.GetBytes("TalriRex.vektor1");

        public static string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform sifra = aes.CreateEncryptor(kluc, vektor))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(sifra.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decrypt(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform sifra = aes.CreateDecryptor(kluc, vektor))
            {
                // Input that isn't Base64 throws FormatException, and ciphertext from another key
                // can fail at the padding check.
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(sifra.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}

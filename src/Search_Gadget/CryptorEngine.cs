/*
 * Encrypts and decrypts whole strings for the config and language files. Both methods hash the
 * UTF-8 bytes of KEY with MD5 to get the key, then run TripleDES in ECB mode with PKCS7 padding.
 * Desencriptar therefore inverts Encriptar only when both use the same KEY. Ciphertext is carried
 * as Base64 text so it can be written to and read from text files.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Search_Gadget
{
    class CryptorEngine
    {
        private const string KEY = "ENCRYPTION_KEY_PLACEHOLDER";
        public static string Encriptar(string texto)
        {
            byte[] llaveArreglo;
            var textoArreglo = Encoding.UTF8.GetBytes(texto);

            var hashmd5 = new MD5CryptoServiceProvider();
            // MD5 yields 16 bytes, a key length TripleDES accepts.
            llaveArreglo = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(KEY));
            hashmd5.Clear();

            var tdes = new TripleDESCryptoServiceProvider { Key = llaveArreglo, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };

            ICryptoTransform cTransform = tdes.CreateEncryptor();
            // PKCS7 pads to the next multiple of 8 bytes, always adding at least one byte: 13
            // input bytes give 16, and 16 give 24.
            byte[] sArreglo = cTransform.TransformFinalBlock(textoArreglo, 0, textoArreglo.Length);
            tdes.Clear();

            return Convert.ToBase64String(sArreglo, 0, sArreglo.Length);
        }

        public static string Desencriptar(string textoEncriptado)
        {
            byte[] llaveArreglo;
            // Throws FormatException when the input is not valid Base64.
            byte[] textoEncriptadoArreglo = Convert.FromBase64String(textoEncriptado);

            var hashmd5 = new MD5CryptoServiceProvider();
            llaveArreglo = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(KEY));
            hashmd5.Clear();

            var tdes = new TripleDESCryptoServiceProvider { Key = llaveArreglo, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] textoArreglo = cTransform.TransformFinalBlock(textoEncriptadoArreglo, 0, textoEncriptadoArreglo.Length);
            tdes.Clear();

            return Encoding.UTF8.GetString(textoArreglo);
        }
    }
}

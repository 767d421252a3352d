// PKCS#5 v1.5 PBES1 (MD5, DES-CBC) decryption of Base64 text laid out as an 8-byte salt and the ciphertext.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace velvetixClass
{
    public static class PBEWithMD5AndDES
    {
        public static string Decrypt(string text, string password)
        {
            byte[] data = Convert.FromBase64String(text);
            byte[] dk = Encoding.UTF8.GetBytes(password).Concat(data.Take(8)).ToArray();
            using (MD5 md5 = MD5.Create())
                for (int i = 0; i < 1000; i++) dk = md5.ComputeHash(dk);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform t = des.CreateDecryptor(dk.Take(8).ToArray(), dk.Skip(8).ToArray()))
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 8, data.Length - 8));
        }
    }
}

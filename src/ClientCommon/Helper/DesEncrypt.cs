using System;
using System.Security.Cryptography;
using System.Text;

namespace ClientCommon.Helper
{
    /// <summary>
    /// DES 加密（CBC、PKCS7；密钥与向量均为 key 的前 8 个字节），结果为 Base64
    /// </summary>
    public static class DesEncrypt
    {
        public static string Encrypt(string text, string key)
        {
            // The key is padded with spaces or cut to 8 characters, so "abc" becomes "abc     ".
            // Non-ASCII characters make it longer than 8 bytes, and DES then rejects it.
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.PadRight(8).Substring(0, 8));
            using (var des = DES.Create())
            using (var encryptor = des.CreateEncryptor(keyBytes, keyBytes))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // The same key and text always give the same Base64 output, because the IV is the
                // key.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}

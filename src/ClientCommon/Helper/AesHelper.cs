using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using System.IO;

namespace ClientCommon.Helper
{
    /// <summary>
    /// AES加密解密类
    /// </summary>
    public static class AesHelper
    {
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Encrypt(string toEncrypt, string key)
        {
            // SHA-256 of the UTF-8 key always yields 32 bytes, so the key of any length becomes a
            // 256-bit AES key.
            byte[] keyArray = SHA256Managed.Create().ComputeHash(System.Text.UTF8Encoding.UTF8.GetBytes(key));
            byte[] toEncryptArray = System.Text.UTF8Encoding.UTF8.GetBytes(toEncrypt);
            // Encrypt and Decrypt must keep the same mode and padding, or decryption fails or
            // returns garbage.
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7; 
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            // PKCS7 padding grows the output to the next 16-byte block; an empty string encrypts
            // to one full block. The random 16-byte IV goes before it, for Decrypt to read back.
            byte[] resultArray = rDel.IV.Concat(cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length)).ToArray();
            // Base64 makes the IV and ciphertext storable as text; Decrypt expects exactly this form.
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="toDecrypt"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Decrypt(string toDecrypt, string key)
        {
            byte[] keyArray = SHA256Managed.Create().ComputeHash(System.Text.UTF8Encoding.UTF8.GetBytes(key));
            // Throws FormatException if the input is not valid Base64.
            byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7;
            // The first 16 bytes are the IV that Encrypt used.
            rDel.IV = toDecryptArray.Take(16).ToArray();
            ICryptoTransform cTransform = rDel.CreateDecryptor();
            // A wrong key or damaged data normally surfaces here as a CryptographicException from
            // bad padding.
            byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 16, toDecryptArray.Length - 16);
            return Encoding.UTF8.GetString(resultArray);
        }

        /// <summary>
        /// byte[] to stream
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Stream BytesToStream(byte[] bytes)
        {
            // The stream wraps the array rather than copying it, and is positioned at 0.
            MemoryStream stream = new MemoryStream(bytes);
            return stream;
        }
        /// <summary>
        /// 转换字节数组为文件
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="fileName"></param>
        public static void StreamToFile(Stream stream, string fileName)
        {
            // 把Stream转换成byte[]
            byte[] bytes = new byte[stream.Length];
            // Needs a stream that supports Length and Seek; a non-seekable stream throws here.
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            // Delete is needed because CreateNew throws if the file already exists; Delete does
            // nothing when the file is missing.
            File.Delete(fileName);
            FileStream fileStream = new FileStream(fileName, FileMode.CreateNew);
            byte[] buffer = new byte[stream.Length];
            //从内存流中获取byte数组
            stream.Read(buffer, 0, (int)stream.Length);
            //开始写入
            fileStream.Write(buffer, 0, buffer.Length);
            //按类型向数据流写入此前缓冲区中清除的所有缓冲区数据，并执行写入基础设备命令
            fileStream.Flush();
            //关闭当前流并释放资源
            fileStream.Close();
        }
    }
}

/*
 * Wraps string encryption and decryption as static helpers that pass the text and a key to
 * DESEncrypt.Encrypt or DESEncrypt.Decrypt and turn a false result into null. The key comes from
 * the configuration value AESkey. When that lookup yields null, the AESEncrypt/AESDecrypt pair
 * falls back to the Key property's built-in default, while Encrypt/Decrypt fall back to
 * DESEncrypt.InitKey. So text encrypted by one pair may not decrypt with the other unless AESkey
 * is configured.
 */
using System.Data;
using System.Security.Cryptography;

namespace Apps.Common
{
    public class AESEncryptHelper
    {
        #region key和vi值
        private static string Key
        {
            get
            {
                // The ?? fallback applies only when Config.GetValue returns null; a configured
                // empty string is used as the key.
                return Config.GetValue("AESkey") ?? "AES_KEY_PLACEHOLDER_0123456789AB";
            }
        }

        private static string IV
        {
            get
            {
                return Config.GetValue("AESiv") ?? "AES_IV_PLACEHOLD";
            }
        }
        #endregion

        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="plainStr">待加密字符串</param>
        public static string AESEncrypt(string plainStr)
        {
            return AESEncrypt(plainStr, true);
        }

        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="plainStr">待加密字符串</param>
        /// <param name="returnNull">空字符如何返回 true:返回null false:返回""</param>
        public static string AESEncrypt(string plainStr, bool returnNull)
        {
            string res;
            // DESEncrypt.Encrypt reports success through its bool result and puts the ciphertext
            // in res; on false the caller gets null whatever res holds.
            return DESEncrypt.Encrypt(plainStr, Key, out res) ? res : null;
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string AESDecrypt(string encryptStr)
        {
            return AESDecrypt(encryptStr, true);
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="encryptStr">待解密字符串</param>
        /// <param name="returnNull">空字符如何返回 true:返回null false:返回""</param>
        public static string AESDecrypt(string encryptStr, bool returnNull)
        {
            string res;
            // Same contract as encryption: a false result from DESEncrypt.Decrypt yields null.
            return DESEncrypt.Decrypt(encryptStr, Key, out res) ? res : null;
        }

        #region 加密解密
        /// <summary>
        /// 加密数据
        /// </summary>
        /// <param name="toEncrypt">加密前字符串</param>
        public static string Encrypt(string toEncrypt)
        {
            string res;
            // Reads AESkey directly rather than through Key, so a missing setting falls back to
            // DESEncrypt.InitKey instead of Key's default.
            return DESEncrypt.Encrypt(toEncrypt, Config.GetValue("AESkey") ?? DESEncrypt.InitKey, out res) ? res : null;
        }

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="toDecrypt">解密前字符串</param>
        public static string Decrypt(string toDecrypt)
        {
            string res;
            return DESEncrypt.Decrypt(toDecrypt, Config.GetValue("AESkey") ?? DESEncrypt.InitKey, out res) ? res : null;
        }
        #endregion
    }
}

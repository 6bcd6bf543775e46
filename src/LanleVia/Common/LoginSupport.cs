using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CefSharp.WinForms;
using Newtonsoft.Json;

namespace LanleVia.Common
{
    /// <summary>
    /// 本地文件位置
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// 本地缓存目录（以分隔符结尾，首次使用时创建）
        /// </summary>
        public static string LocalCookpath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LanleVia")).FullName + Path.DirectorySeparatorChar;

        /// <summary>
        /// 已登录用户列表
        /// </summary>
        public static string userpath = LocalCookpath + "user.json";
    }

    /// <summary>
    /// 皮肤与登录页链接配置
    /// </summary>
    public class SkinConfig
    {
        public static string ForgetPasswordUrl => ConfigurationManager.AppSettings["forgetPasswordUrl"];

        public static string SendPhoneCodePicUrl => ConfigurationManager.AppSettings["sendPhoneCodePicUrl"];

        /// <summary>
        /// 上次使用的手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 读取缓存目录下的 skin.json，没有时返回 null
        /// </summary>
        public static SkinConfig GetSkinConfig()
        {
            string path = Constant.LocalCookpath + "skin.json";
            return File.Exists(path) ? JsonConvert.DeserializeObject<SkinConfig>(File.ReadAllText(path)) : null;
        }
    }

    public static class Base
    {
        /// <summary>
        /// 在程序自己的浏览器窗口中打开链接
        /// </summary>
        public static void OpenURLWithWebView(string url)
        {
            var form = new Form { Text = url, Width = 1024, Height = 768, StartPosition = FormStartPosition.CenterScreen };
            var browser = new ChromiumWebBrowser(url) { Dock = DockStyle.Fill };
            form.Controls.Add(browser);
            form.Show();
        }
    }

    public static class WebImageHandler
    {
        /// <summary>
        /// 下载图片并缩放到指定大小；失败时返回 null
        /// </summary>
        public static Bitmap GetBitmapImage(string url, int width, int height)
        {
            try
            {
                using (var client = new WebClient())
                using (var stream = new MemoryStream(client.DownloadData(url)))
                using (var image = Image.FromStream(stream))
                {
                    return new Bitmap(image, width, height);
                }
            }
            catch (WebException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }

    public static class Base64
    {
        /// <summary>
        /// DES 解密；iv 为空时用密钥作向量
        /// </summary>
        public static string DESDecrypt(byte[] key, byte[] data, string iv)
        {
            using (var des = DES.Create())
            {
                des.Key = Fit(key);
                des.IV = string.IsNullOrEmpty(iv) ? des.Key : Fit(Encoding.UTF8.GetBytes(iv));
                using (var decryptor = des.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }

        private static byte[] Fit(byte[] bytes)
        {
            var fitted = new byte[8];
            Array.Copy(bytes, fitted, Math.Min(8, bytes.Length));
            return fitted;
        }
    }

    /// <summary>
    /// 密码框
    /// </summary>
    public class Password : TextBox
    {
        public Password()
        {
            UseSystemPasswordChar = true;
        }
    }

    /// <summary>
    /// 登录密码框
    /// </summary>
    public class SafeTextBox : Password
    {
    }
}

namespace Natasha
{
    /// <summary>
    /// 协议对密码做的 RC4 变换，密钥为配置 rc4Key，结果为十六进制
    /// </summary>
    public static class Rc4
    {
        public static string Decrypt(string text)
        {
            var key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["rc4Key"] ?? "");
            var data = Encoding.UTF8.GetBytes(text ?? "");
            var s = new byte[256];
            for (int i = 0; i < 256; i++)
                s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            var hex = new StringBuilder(data.Length * 2);
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                hex.Append(((byte)(data[n] ^ s[(s[i] + s[j]) & 255])).ToString("x2"));
            }
            return hex.ToString();
        }
    }
}

namespace Neatly.Common
{
    public static class StringExtensions
    {
        public static int AsInt32(this string value, int defaultValue)
        {
            int result;
            return int.TryParse(value, out result) ? result : defaultValue;
        }
    }
}

namespace System.Util
{
    public static class ObjectExtensions
    {
        public static string ToStringObject(this object value)
        {
            return global::Common.ExpansionHelper._ToString(value);
        }
    }
}

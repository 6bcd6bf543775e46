using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LanleVia
{
    public static class Utils
    {
        /// <summary>
        /// 本机机器码：计算机名与网卡地址的 MD5
        /// </summary>
        public static string GetMachineCode()
        {
            // The first non-loopback interface with a non-empty physical address is used. With
            // none, only the machine name varies the hash.
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => !string.IsNullOrEmpty(a)) ?? "";
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + mac));
                // Lowercase hex, two characters per byte, so the code is always 32 characters
                // long.
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// 指定长度的随机字母数字串
        /// </summary>
        public static string RandomCode(int length)
        {
            return common.RandomHelper.getRandomData(length);
        }

        /// <summary>
        /// 解析登录接口返回的用户
        /// </summary>
        public static bool TryParseLoginUser(object users, string handlerId, out LoginUser user)
        {
            user = null;
            var token = users as JToken;
            // An array response is judged by its first element. An empty array gives null and the
            // parse fails.
            if (token is JArray array)
            {
                token = array.FirstOrDefault();
            }
            if (token == null || token.Type != JTokenType.Object)
            {
                return false;
            }
            user = token.ToObject<LoginUser>();
            // A user whose Id is not positive does not count as parsed.
            return user != null && user.Id > 0;
        }
    }
}

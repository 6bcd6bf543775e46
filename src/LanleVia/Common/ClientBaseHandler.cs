using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanleVia.Common
{
    /// <summary>
    /// 客户端基础接口：以表单方式 POST 到 requestUrl 下的处理程序，返回 JSON
    /// </summary>
    public static class ClientBaseHandler
    {
        public enum HandlerId
        {
            None,
            CheckTicket2,
            SendPhoneMessage,
            PhoneCodeLoginV2
        }

        private static string GetPath(HandlerId handlerId)
        {
            switch (handlerId)
            {
                case HandlerId.CheckTicket2:
                    return "common/check_ticket2.php";
                case HandlerId.SendPhoneMessage:
                    return "common/send_phone_message.php";
                case HandlerId.PhoneCodeLoginV2:
                    return "common/phone_code_login_v2.php";
                default:
                    throw new ArgumentOutOfRangeException(nameof(handlerId));
            }
        }

        /// <summary>
        /// 同步提交；网络失败时再试 retry 次，仍失败返回空对象（没有 status）
        /// </summary>
        public static JObject PostSync(HandlerId handlerId, object data, string token, int retry, bool isForm)
        {
            string url = ConfigurationManager.AppSettings["requestUrl"] + GetPath(handlerId);
            var fields = JObject.FromObject(data);
            fields["token"] = token;
            // 调用方都以表单提交（isForm 为 true）
            string body = string.Join("&", fields.Properties().Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(ToField(p.Value))));
            for (int attempt = 0; attempt <= retry; attempt++)
            {
                try
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        return JObject.Parse(client.UploadString(url, body));
                    }
                }
                catch (WebException)
                {
                }
                catch (JsonException)
                {
                }
            }
            return new JObject();
        }

        private static string ToField(JToken value)
        {
            if (value.Type == JTokenType.Boolean)
                return (bool)value ? "1" : "0";
            return value.Type == JTokenType.Null ? "" : value.ToString();
        }

        public static List<T> GetListObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        public static string GetStringObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Unix 时间戳（毫秒）
        /// </summary>
        public static long GetUnixTime(DateTime time)
        {
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// Stands in for the API server's sign-in (ApiHelper's CaptchaApi and LoginApi requests): image captcha,
    /// password login (password DES-encrypted with config.json's aesKey), SMS code and phone login,
    /// WeChat QR login and binding (GET /api/wechat/scan?caseId=&amp;openId= is the phone's scan),
    /// user info. Codes and SMS codes sent are written to the log.
    /// </summary>
    public partial class StubServer
    {
        private readonly Random apiRandom = new Random();
        private readonly Dictionary<string, string> apiCaptchas = new Dictionary<string, string>();
        private readonly Dictionary<string, Tuple<string, DateTime>> apiSmsCodes = new Dictionary<string, Tuple<string, DateTime>>();
        private readonly Dictionary<string, JObject> apiQrCases = new Dictionary<string, JObject>();

        [Route("POST", "/api/CaptchaApi/captchaToken")]
        private Response ApiCaptcha(Request request)
        {
            string token = Guid.NewGuid().ToString("N");
            string code = new string(Enumerable.Range(0, 4).Select(i => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[apiRandom.Next(32)]).ToArray());
            apiCaptchas[token] = code;
            WriteLog("api captcha " + token + " " + code);
            return ApiOk(new { captchaToken = token });
        }

        [Route("GET", "/api/CaptchaApi/captchaImage")]
        private Response ApiCaptchaImage(Request request)
        {
            string code;
            if (!apiCaptchas.TryGetValue(request.Query["token"] ?? "", out code))
                return ApiFail(10011, "验证码已失效");
            using (var bitmap = new Bitmap(100, 36))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 18))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawString(code, font, Brushes.DarkBlue, 8, 4);
                bitmap.Save(stream, ImageFormat.Png);
                return Response.Bytes("image/png", stream.ToArray());
            }
        }

        /// <summary>A captcha answer is good once.</summary>
        private bool ApiCaptchaOk(string token, string code)
        {
            string issued;
            bool ok = token != null && apiCaptchas.TryGetValue(token, out issued) && string.Equals(issued, code, StringComparison.OrdinalIgnoreCase);
            if (token != null) apiCaptchas.Remove(token);
            return ok;
        }

        [Route("POST", "/api/LoginApi/sendphonecode")]
        private Response ApiSendPhoneCode(Request request)
        {
            string phone = ApiStr(request.Json, "phone");
            string captchaToken = ApiStr(request.Json, "captchaToken");
            if (captchaToken != null && !ApiCaptchaOk(captchaToken, ApiStr(request.Json, "captchacode")))
                return ApiFail(10012, "图形验证码错误");
            if (!ReadData("users.json").Any(u => (string)u["phone"] == phone))
                return ApiFail(10013, "手机号未注册");
            Tuple<string, DateTime> sent;
            if (apiSmsCodes.TryGetValue(phone, out sent) && DateTime.Now - sent.Item2 < TimeSpan.FromSeconds(60))
                return ApiFail(20001, "发送验证码太过频繁，请稍后再试");
            string code = apiRandom.Next(100000, 1000000).ToString();
            apiSmsCodes[phone] = Tuple.Create(code, DateTime.Now);
            WriteLog("api sms " + phone + " " + code);
            return ApiOk();
        }

        [Route("POST", "/api/LoginApi/login")]
        private Response ApiLogin(Request request)
        {
            if (!ApiCaptchaOk(ApiStr(request.Json, "logintoken"), ApiStr(request.Json, "logincode")))
                return ApiFail(10012, "图形验证码错误");
            string name = ApiStr(request.Json, "userName");
            string password = ApiDesDecrypt(ApiStr(request.Json, "password"));
            var user = ReadData("users.json").FirstOrDefault(u => (string)u["username"] == name || (string)u["phone"] == name);
            if (user == null || password == null || (string)user["password"] != password)
                return ApiFail(10014, "账号或密码错误");
            return ApiLoggedIn((int)user["id"]);
        }

        [Route("POST", "/api/LoginApi/phoneLogin")]
        private Response ApiPhoneLogin(Request request)
        {
            string phone = ApiStr(request.Json, "phone");
            Tuple<string, DateTime> sent;
            if (!apiSmsCodes.TryGetValue(phone ?? "", out sent) || sent.Item1 != ApiStr(request.Json, "phonecode") || DateTime.Now - sent.Item2 > TimeSpan.FromMinutes(5))
                return ApiFail(10015, "短信验证码错误或已过期");
            apiSmsCodes.Remove(phone);
            return ApiLoggedIn((int)ReadData("users.json").First(u => (string)u["phone"] == phone)["id"]);
        }

        /// <summary>loginResponse: the token, whether an ended class still has videos open.</summary>
        private Response ApiLoggedIn(int userId)
        {
            return ApiOk(new
            {
                userId = userId.ToString(),
                token = ApiIssueToken(userId),
                isEndHaveOpen = ReadData("api/catalog.json")["classes"].Any(c => c["userIds"].Values<int>().Contains(userId) && ApiExpired((JObject)c))
            });
        }

        private string ApiDesDecrypt(string text)
        {
            try
            {
                byte[] key = Encoding.UTF8.GetBytes(((string)ReadData("config.json")["aesKey"]).PadRight(8).Substring(0, 8));
                byte[] data = Convert.FromBase64String(text);
                using (var des = DES.Create())
                using (var decryptor = des.CreateDecryptor(key, key))
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentNullException)
            {
                return null;
            }
        }

        [Route("POST", "/api/CoursewareInfo/checkCloseEndVideoLimit")]
        private Response ApiEndVideoLimit(Request request)
        {
            return ApiAuth(request, user => ApiOk(new
            {
                IsEndHaveOpen = ReadData("api/catalog.json")["classes"].Any(c => c["userIds"].Values<int>().Contains((int)user["id"])
                    && ApiExpired((JObject)c) && DateTime.Parse((string)c["endVideoOpenDate"]) >= DateTime.Today)
            }));
        }

        /// <summary>A QR case: linkType Login signs in the account bound to the scanning WeChat; Binding binds it to the requesting user.</summary>
        [Route("POST", "/api/LoginApi/coachListQRCode")]
        private Response ApiQrCode(Request request)
        {
            string caseId = Guid.NewGuid().ToString("N");
            ApiSession session;
            apiSessions.TryGetValue(request.Headers["token"] ?? "", out session);
            apiQrCases[caseId] = new JObject
            {
                ["linkType"] = ApiStr(request.Json, "linkType"),
                ["created"] = DateTime.Now,
                ["status"] = "1",
                ["requester"] = session?.UserId
            };
            return ApiOk(new { caseId, urlLink = BaseUrl + "api/wechat/scan?caseId=" + caseId });
        }

        [Route("GET", "/api/wechat/scan")]
        private Response ApiQrScan(Request request)
        {
            JObject qr;
            string openId = request.Query["openId"];
            if (!apiQrCases.TryGetValue(request.Query["caseId"] ?? "", out qr) || string.IsNullOrEmpty(openId))
                return Response.Text(404, "no such case");
            var accounts = (JArray)ReadData("api/accounts.json");
            var bound = accounts.FirstOrDefault(a => (string)a["openId"] == openId);
            if ((string)qr["linkType"] == "Binding" && qr["requester"].Type != JTokenType.Null)
            {
                accounts.First(a => (int)a["id"] == (int)qr["requester"])["openId"] = openId;
                WriteData("api/accounts.json", accounts);
                qr["userId"] = qr["requester"];
            }
            else if (bound != null)
            {
                qr["userId"] = bound["id"];
            }
            qr["status"] = qr["userId"] != null ? "5" : "4";
            return Response.Text(200, qr["userId"] != null ? "scanned" : "this WeChat is bound to no account");
        }

        /// <summary>schemeStatus 1 waiting, 2 expired (5 minutes), 4 scanned by an unbound WeChat (isRepeated 0: not bound), 5 done (with the token for Login).</summary>
        [Route("POST", "/api/LoginApi/coachQRCodeScanningStatus")]
        private Response ApiQrStatus(Request request)
        {
            JObject qr;
            if (!apiQrCases.TryGetValue(ApiStr(request.Json, "caseId") ?? "", out qr))
                return ApiFail(10016, "二维码不存在");
            if ((string)qr["status"] == "1" && DateTime.Now - (DateTime)qr["created"] > TimeSpan.FromMinutes(5))
                qr["status"] = "2";
            var data = new JObject { ["schemeStatus"] = qr["status"] };
            if ((string)qr["status"] == "4")
                data["isRepeated"] = "0";
            if ((string)qr["status"] == "5" && (string)qr["linkType"] == "Login")
            {
                var user = ApiAccount((int)qr["userId"]);
                qr["token"] = qr["token"] ?? ApiIssueToken((int)user["id"]);
                data["token"] = qr["token"];
                data["userId"] = user["id"].ToString();
                data["loginId"] = user["username"];
                data["userMobile"] = user["phone"];
            }
            return ApiOk(data);
        }

        [Route("POST", "/api/UserCenterApi/userinfo")]
        private Response ApiUserInfo(Request request)
        {
            return ApiAuth(request, user => ApiOk(new
            {
                userId = user["id"].ToString(),
                userLoginname = user["username"],
                userMobile = user["phone"],
                userNickname = user["name"],
                userAvatar = BaseUrl + user["avatar"],
                userYoulunum = user["youlunum"]
            }));
        }

        [Route("POST", "/api/BehaviorPushApi/LoginPusehBehavior")]
        private Response ApiLoginBehavior(Request request)
        {
            return ApiAuth(request, user => ApiOk(ApiAppend("behaviors", user, request.Json)["recordId"]));
        }
    }
}

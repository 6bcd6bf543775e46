using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// The login window's protocol (common/*.php): image captcha per client token, password login,
    /// SMS code and phone login. Status numbers as the client reads them.
    /// </summary>
    public partial class StubServer
    {
        private const int MaxFailures = 8;
        private readonly Random random = new Random();
        private readonly Dictionary<string, string> captchas = new Dictionary<string, string>();
        private readonly Dictionary<string, string> captchaStamps = new Dictionary<string, string>();
        private readonly Dictionary<string, int> failures = new Dictionary<string, int>();
        private readonly Dictionary<string, DateTime> lockedUntil = new Dictionary<string, DateTime>();
        private readonly Dictionary<string, Tuple<string, DateTime>> smsCodes = new Dictionary<string, Tuple<string, DateTime>>();

        [Route("GET", "/common/check_code.php")]
        private Response CheckCode(Request request)
        {
            string token = request.Query["token"] ?? "";
            string stamp = request.Query["_"] ?? "";
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            // One code for a token and time stamp: the window asks twice with the same address (one
            // image a tab); a new stamp (a refresh) gets a new code.
            string code;
            if (!captchas.TryGetValue(token, out code) || captchaStamps.ContainsKey(token) && captchaStamps[token] != stamp)
            {
                code = new string(Enumerable.Range(0, 4).Select(i => chars[random.Next(chars.Length)]).ToArray());
                captchas[token] = code;
                WriteLog("captcha " + token + " " + code);
            }
            captchaStamps[token] = stamp;
            using (var bitmap = new Bitmap(224, 43))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 22, FontStyle.Bold))
            using (var png = new MemoryStream())
            {
                graphics.Clear(Color.White);
                for (int i = 0; i < 12; i++)
                    graphics.DrawLine(Pens.LightGray, random.Next(224), random.Next(43), random.Next(224), random.Next(43));
                for (int i = 0; i < code.Length; i++)
                    graphics.DrawString(code[i].ToString(), font, Brushes.DarkSlateBlue, 30 + i * 44, 4 + random.Next(6));
                bitmap.Save(png, ImageFormat.Png);
                return Response.Bytes("image/png", png.ToArray());
            }
        }

        [Route("POST", "/common/check_ticket2.php")]
        private Response CheckTicket2(Request request)
        {
            if (!CaptchaMatches(request["token"], request["check_code"]))
                return Status(7);
            string password = Rc4(request["password"]);
            if (password == null)
                return Status(8);
            if (string.IsNullOrEmpty(request["machine_code"]))
                return Status(10);
            var user = FindUser(u => (string)u["username"] == request["username"] || (string)u["phone"] == request["username"]);
            string account = request["username"] ?? "";
            if (IsLocked(account))
                return Status(3);
            if (user == null || (string)user["password"] != password)
                return Failed(account, 1);
            return LoggedIn(account, user, request["token"]);
        }

        [Route("POST", "/common/send_phone_message.php")]
        private Response SendPhoneMessage(Request request)
        {
            if (!CaptchaMatches(request["token"], request["check_code"]))
                return Status(4);
            string phone = request["phone"] ?? "";
            var user = FindUser(u => (string)u["phone"] == phone);
            if (user == null)
                return Status(1);
            if (user["forbiddenDate"] != null)
                return Status(3);
            Tuple<string, DateTime> sent;
            if (smsCodes.TryGetValue(phone, out sent) && DateTime.Now - sent.Item2 < TimeSpan.FromSeconds(60))
                return Status(2);
            string code = random.Next(100000, 1000000).ToString();
            smsCodes[phone] = Tuple.Create(code, DateTime.Now);
            Directory.CreateDirectory(Path.Combine(DataDir, "outbox"));
            File.AppendAllText(Path.Combine(DataDir, "outbox", "sms.txt"), DateTime.Now.ToString("s") + " " + phone + " " + code + Environment.NewLine);
            WriteLog("sms " + phone + " " + code);
            return Status(0);
        }

        [Route("POST", "/common/phone_code_login_v2.php")]
        private Response PhoneCodeLoginV2(Request request)
        {
            string captcha = request["check_code"];
            if (!CaptchaMatches(request["token"], captcha))
                return Status(7);
            if (Rc4(request["password"]) != captcha)
                return Status(8);
            if (string.IsNullOrEmpty(request["machine_code"]))
                return Status(10);
            string phone = request["username"] ?? "";
            if (IsLocked(phone))
                return Status(3);
            var user = FindUser(u => (string)u["phone"] == phone);
            Tuple<string, DateTime> sent;
            if (user == null || !smsCodes.TryGetValue(phone, out sent) || sent.Item1 != request["code"] || DateTime.Now - sent.Item2 > TimeSpan.FromMinutes(5))
                return Failed(phone, 1);
            smsCodes.Remove(phone);
            return LoggedIn(phone, user, request["token"]);
        }

        private bool CaptchaMatches(string token, string code)
        {
            string issued;
            return token != null && captchas.TryGetValue(token, out issued) && string.Equals(issued, code, StringComparison.OrdinalIgnoreCase);
        }

        private JObject FindUser(Func<JObject, bool> match)
        {
            return ((JArray)ReadData("users.json")).OfType<JObject>().FirstOrDefault(match);
        }

        private bool IsLocked(string account)
        {
            DateTime until;
            return lockedUntil.TryGetValue(account, out until) && until > DateTime.Now;
        }

        /// <summary>Counts a failure; the eighth in a row locks the account for 24 hours.</summary>
        private Response Failed(string account, int status)
        {
            int count;
            failures.TryGetValue(account, out count);
            failures[account] = ++count;
            if (count >= MaxFailures)
            {
                lockedUntil[account] = DateTime.Now.AddHours(24);
                failures.Remove(account);
                return Status(3);
            }
            return Status(status);
        }

        private Response LoggedIn(string account, JObject user, string token)
        {
            failures.Remove(account);
            if (user["forbiddenDate"] != null)
                return Response.Json(new JObject { ["status"] = 4, ["forbidden_date"] = user["forbiddenDate"] });
            if ((bool?)user["passwordExpired"] == true)
                return Status(6);
            if ((bool?)user["secondVerify"] == true)
                return Status(9);
            ApiIssueToken((int)user["id"], token);
            var issued = new JObject
            {
                ["id"] = user["id"],
                ["userName"] = user["username"],
                ["name"] = user["name"],
                ["phone"] = user["phone"],
                ["tenantId"] = user["tenantId"]
            };
            return Response.Json(new JObject { ["status"] = 0, ["users"] = new JArray(issued) });
        }

        private static Response Status(int status)
        {
            return Response.Json(new JObject { ["status"] = status });
        }

        /// <summary>Reverses the RC4 the client applies (hex text); null when it is not valid.</summary>
        private string Rc4(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex.Length % 2 != 0)
                return null;
            byte[] data;
            try
            {
                data = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            }
            catch (FormatException)
            {
                return null;
            }
            var key = Encoding.UTF8.GetBytes((string)ReadData("config.json")["rc4Key"]);
            var s = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 255;
                var t = s[i]; s[i] = s[j]; s[j] = t;
            }
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;
                var t = s[i]; s[i] = s[j]; s[j] = t;
                data[n] ^= s[(s[i] + s[j]) & 255];
            }
            return Encoding.UTF8.GetString(data);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using ClientCommon.Data;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common.Data;
using Common.Model;
using ClientCommon.ApiDto;
using Xunit;

namespace LanleVia.Tests
{
    /// <summary>
    /// The WPF login screens' logic that runs without WPF types (their view models are internal, so they
    /// are reached by reflection): saved users, offline login logs, the WeChat QR requests, the popup's
    /// countdown.
    /// </summary>
    [Collection("app")]
    public class WpfLoginTests
    {
        private static object Create(string viewModel, params object[] args)
        {
            // A wrong name makes GetType return null, and CreateInstance then throws.
            var type = typeof(Main).Assembly.GetType("LanleVia.ViewModel." + viewModel);
            // Looking through all constructors would load the WPF types of some of their parameters.
            return args.Length == 0 ? Activator.CreateInstance(type, true) : Activator.CreateInstance(type, args);
        }

        private static object Get(object owner, string property)
        {
            return owner.GetType().GetProperty(property).GetValue(owner);
        }

        private static void Set(object owner, string property, object value)
        {
            owner.GetType().GetProperty(property).SetValue(owner, value);
        }

        [Fact]
        public void SavedUsersFillThePasswordLoginWithTheLastPhoneAccount()
        {
            var users = new UserDataSQL();
            // last_login_type 1 and 2 are phone logins; type 3 is not.
            users.Add(new UserDataModel { UserId = "s-1", login_username = "13800000001", UserPwd = "pass1234", last_login = DateTime.Now.AddHours(-2), last_login_type = 1 });
            users.Add(new UserDataModel { UserId = "s-2", login_username = "13800000002", UserPwd = "pass5678", last_login = DateTime.Now.AddHours(-3), last_login_type = 1 });
            users.Add(new UserDataModel { UserId = "s-3", login_username = "13800000003", last_login = DateTime.Now.AddHours(-1), last_login_type = 3 });
            // An SMS login of the same user keeps the remembered password.
            Assert.True(users.Update(new UserDataModel { UserId = "s-1", login_username = "13800000001", last_login = DateTime.Now.AddHours(-2), last_login_type = 2 }));

            // s-3 is the newest but of type 3, so it is passed over. s-1, at −2 h, is newer than
            // s-2 at −3 h.
            var login = Create("MobilePassWordLoginViewModel", "machine", users.GetModelList());
            Assert.Equal("13800000001", Get(login, "Mobile"));
            Assert.Equal("pass1234", Get(login, "PassWord"));

            // Logging out clears that user's saved password only.
            users.ClearUserLoginMessage("s-1");
            // The account itself stays; only its password becomes null.
            Assert.Null(users.GetModelList().Single(u => u.UserId == "s-1").UserPwd);
            Assert.Equal("pass5678", users.GetModelList().Single(u => u.UserId == "s-2").UserPwd);
        }

        /// <summary>The requests of WeChatViewModel: a case per QR code, its status polled until the phone's scan.</summary>
        [Fact]
        public void WeChatQrCodeSignsInABoundWeChatAndBindsANewOne()
        {
            // This is cleared first, so the token found after the Login scan comes from it.
            GlobalVariable.CurrentUser = null;
            using (var phone = new WebClient())
            {
                Func<string, string, WeChatLoginStatusResponseDto> scan = (linkType, openId) =>
                {
                    var qr = ApiHelper.GetWeChatQrCode(linkType, "ENTERLINK|MOBILE,machine").Data;
                    // Fetching the QR link with an openId stands for the phone's scan. The link
                    // already has a query, hence "&".
                    phone.DownloadString(qr.urlLink + "&openId=" + openId);
                    // The status is read once, right after the scan has completed.
                    return ApiHelper.GetWechatQrCodeStatus(qr.caseId, linkType).Data;
                };
                var done = scan("Login", "wx-openid-1");
                // A Login scan of a bound WeChat also sets the current user.
                Assert.Equal(done.token, GlobalVariable.CurrentUser.token);
                Assert.Equal("13800000001", ApiHelper.UserInfo(done.token).Data.userMobile);

                // Binding ties wx-new to the current user's account, so a Login scan with it gets
                // that same mobile.
                scan("Binding", "wx-new");
                Assert.Equal("13800000001", ApiHelper.UserInfo(scan("Login", "wx-new").token).Data.userMobile);
            }
        }

        [Fact]
        public void PopupContentKeepsAnAddressWhole()
        {
            var popup = Create("PopupWindowViewModel");
            // The address holds colons, slashes and a port, and must come back unchanged.
            string message = "是否下载上课助手云客户端：http://127.0.0.1:8814/client/LaunchPlayer.exe";
            Set(popup, "Content", message);
            Assert.Equal(message, Get(popup, "Content"));
        }

        [Fact]
        public void PopupCountdownCountsDownOnTheOkButton()
        {
            var popup = Create("PopupWindowViewModel");
            Set(popup, "OkButtonCustomText", "知道了");
            // Setting the custom text alone leaves the label at "确定".
            Assert.Equal("确定", Get(popup, "OkButtonText"));
            // The handler is called directly, so it needs a timer in the field but no real one
            // running.
            popup.GetType().GetField("CountDownTimer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(popup, new System.Timers.Timer());
            var tick = popup.GetType().GetMethod("CountDownTimer_Elapsed", BindingFlags.Instance | BindingFlags.NonPublic);
            Set(popup, "CountDown", (byte)11);

            var labels = new List<object>();
            for (int i = 0; i < 11; i++)
            {
                tick.Invoke(popup, new object[] { null, null });
                labels.Add(Get(popup, "OkButtonText"));
            }
            // With CountDown 11 there are 11 ticks. The first shows the custom text with (10), the
            // next nine show 09 to 01 only, and the last restores "知道了".
            Assert.Equal(new object[] { "知道了(10)", "09", "08", "07", "06", "05", "04", "03", "02", "01", "知道了" }, labels);
        }
    }
}

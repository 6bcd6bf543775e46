using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CefSharp.WinForms;
using LanleVia.Common;
using Xunit;

namespace LanleVia.Tests
{
    /// <summary>
    /// Tests in the "app" collection share one ServerFixture, and xUnit runs them one at a time, so
    /// the server's log and data files are never touched by two tests at once.
    /// </summary>
    [Collection("app")]
    public class LoginTests : IDisposable
    {
        private readonly ServerFixture fixture;
        private readonly Main main;
        private readonly LoginNormal login;

        /// <summary>
        /// Each test gets a fresh Main. The login window is looked up only after WaitFor sees it,
        /// so Single() never runs before the window exists.
        /// </summary>
        public LoginTests(ServerFixture fixture)
        {
            this.fixture = fixture;
            main = Ui.Run(() => { var m = new Main(); m.Show(); return m; });
            Ui.WaitFor(() => main.OwnedForms.OfType<LoginNormal>().Any());
            login = Ui.Run(() => main.OwnedForms.OfType<LoginNormal>().Single());
        }

        public void Dispose()
        {
            Ui.Run(() => main.Close());
        }

        /// <summary>
        /// Reads the code the server logged for the window's current captoken. Fetching a new image
        /// changes the token, so call this again after every refresh.
        /// </summary>
        private string Captcha()
        {
            return fixture.Server.Logged("captcha " + login.captoken + " ");
        }

        /// <summary>
        /// Controls are reached by private field name and set on the window thread.
        /// </summary>
        private void Type(string box, string text)
        {
            var control = Ui.Field<TextBox>(login, box);
            Ui.Run(() => control.Text = text);
        }

        private void Click(string button)
        {
            var control = Ui.Field<Button>(login, button);
            Ui.Run(() => control.PerformClick());
        }

        /// <summary>
        /// Returns null while the label is hidden, so null means no message is shown, which is not
        /// the same as "".
        /// </summary>
        private string ErrorTip()
        {
            var tip = Ui.Field<Label>(login, "errprTip");
            return tip.Visible ? tip.Text : null;
        }

        private void PasswordLogin(string account, string password, string captcha)
        {
            Type("passwordphonetextbox", account);
            Type("password", password);
            Type("imageverificationcode", captcha);
            Click("button1");
        }

        [Fact]
        public void CaptchaShowsInBothBoxesAndClickingTheImageFetchesANewOne()
        {
            string first = Captcha();
            Assert.NotNull(Ui.Field<PictureBox>(login, "verificationcodeiamge").Image);
            Assert.NotNull(Ui.Field<PictureBox>(login, "phonecodeimage").Image);

            var image = Ui.Field<PictureBox>(login, "verificationcodeiamge");
            // OnClick is protected on Control, so it is called by name to stand for a click on the
            // image.
            Ui.Call(image, "OnClick", EventArgs.Empty);
            Ui.WaitFor(() => Captcha() != first);
        }

        [Fact]
        public void PasswordLoginHandsTheUserToMain()
        {
            PasswordLogin("student1", "pass1234", Captcha());

            Ui.WaitFor(() => main.LoginUser != null);
            Assert.Equal("张三", main.LoginUser.Name);
            // The window's captcha token becomes the user's token.
            Assert.Equal(login.captoken, main.LoginUser.Token);
            Assert.False(Ui.Run(() => login.Visible));
            Assert.True(Ui.Run(() => main.Visible));
            // The API layer now goes as this user.
            Assert.Equal("13800000001", ClientCommon.Helper.ApiHelper.UserInfo(main.LoginUser.Token).Data.userMobile);
        }

        [Fact]
        public void PasswordLoginRefusesEmptyOrShortFieldsOnTheWindow()
        {
            // The window's own checks run in this order: captcha empty, captcha too short, then
            // password empty. None of them lets a user through.
            PasswordLogin("student1", "pass1234", "");
            Assert.Equal("请输入图形验证码", ErrorTip());
            PasswordLogin("student1", "pass1234", "AB");
            Assert.Equal("验证码错误！请查看后重新输入", ErrorTip());
            PasswordLogin("student1", "", "ABCD");
            Assert.Equal("请输入密码", ErrorTip());
            Assert.Null(main.LoginUser);
        }

        [Fact]
        public void ServerRefusalsShowTheirMessages()
        {
            var cases = new[]
            {
                Tuple.Create("student2", "wrong", "账户或密码错误"),
                Tuple.Create("expired1", "pass1234", "用户密码过期，请用户修改密码"),
                Tuple.Create("banned1", "pass1234", "您的账户被2027-12-01锁定"),
            };
            foreach (var c in cases)
            {
                // Clearing the text first makes WaitFor wait for this attempt's message. Otherwise
                // an identical message left from the last attempt would end the wait at once.
                HideErrorTip();
                PasswordLogin(c.Item1, c.Item2, Captcha());
                Ui.WaitFor(() => ErrorTip() == c.Item3);
            }
            // Seven more wrong logins. With the wrong student2 login in the cases above, that
            // makes 8 in a row, and the eighth gets the lock message.
            for (int i = 1; i < 8; i++)
            {
                HideErrorTip();
                PasswordLogin("student2", "wrong", Captcha());
                Ui.WaitFor(() => ErrorTip() != "");
            }
            Assert.Equal("由于连续8次尝试错误，您的账户已被锁定24小时.请您稍后登录", ErrorTip());

            string captcha = Captcha();
            HideErrorTip();
            // The guess always differs from the real code, so the server must refuse it and then
            // issue a new captcha.
            PasswordLogin("student1", "pass1234", captcha == "ABCD" ? "ABCE" : "ABCD");
            Ui.WaitFor(() => ErrorTip() == "验证码错误！请查看后重新输入");
            Assert.NotEqual(captcha, Captcha());
            Assert.Null(main.LoginUser);
        }

        [Fact]
        public void SecondVerificationShowsItsWindowAndItsPageResultReachesIt()
        {
            PasswordLogin("twostep1", "pass1234", Captcha());
            Ui.WaitFor(() => Ui.Run(() => login.OwnedForms.OfType<LoginNormalTwo>().Any(f => f.Visible)));
            var two = Ui.Run(() => login.OwnedForms.OfType<LoginNormalTwo>().Single());
            var page = (JsEvent.ylapp)Ui.Run(() => two.Controls.OfType<ChromiumWebBrowser>().Single().JsObjects["ylapp"]);
            var pageLogin = Ui.Field<LoginNormal>(page, "loginFrm");

            // The page calls from the browser's thread, here the test's.
            bool check = Control.CheckForIllegalCrossThreadCalls;
            // The flag is static and process-wide. While it is on, any direct control access from
            // this thread throws, so postMessage must marshal to the window thread. The finally
            // puts the old value back for other tests.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                page.postMessage("验证码错误");
                Assert.Equal("验证码错误", Ui.Run(() => two.textBox1.Text));
                // "success" disposes both the second window and the login window.
                page.postMessage("success");
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = check;
            }
            Assert.True(Ui.Run(() => two.IsDisposed));
            Assert.Same(login, pageLogin);
            Assert.True(Ui.Run(() => login.IsDisposed));
        }

        private void HideErrorTip()
        {
            var tip = Ui.Field<Label>(login, "errprTip");
            Ui.Run(() => tip.Text = "");
        }

        private void PhoneTab()
        {
            var tab = Ui.Field<Controls.LoginTab>(login, "PhonecodeLoginTab");
            // OnMouseClick is protected. A left click at (5, 5) inside the tab switches to phone
            // login.
            Ui.Call(tab, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        [Fact]
        public void SmsCodeIsSentForThePhoneAndTheCountdownRuns()
        {
            PhoneTab();
            Type("phonecodephone", "13800000001");
            Type("phonecodeimagecode", Captcha());
            Ui.Call(login, "SendPhoneCode");

            fixture.Server.Logged("sms 13800000001 ");
            Assert.Contains("13800000001", File.ReadAllText(Path.Combine(fixture.Server.DataDir, "outbox", "sms.txt")));
            var label = Ui.Field<Label>(login, "phonecodesendbuttonLabel");
            Assert.False(Ui.Run(() => label.Enabled));
            // The countdown starts at 60. Either of its first two ticks within 3000 counts.
            Ui.WaitFor(() => label.Text == "59秒后可重试" || label.Text == "58秒后可重试", 3000);
        }

        [Fact]
        public void PhoneLoginWithTheSmsCodeHandsTheUserToMainAndSavesIt()
        {
            PhoneTab();
            string captcha = Captcha();
            Type("phonecodephone", "13800000002");
            Type("phonecodeimagecode", captcha);
            Ui.Call(login, "SendPhoneCode");
            // The server logs the SMS code for this phone, and that code is typed in as the user
            // would type it.
            Type("phonecodeText", fixture.Server.Logged("sms 13800000002 "));
            // Nothing covers the 登 录 button: a mouse click at its place reaches it.
            var button = Ui.Field<Button>(login, "skinButton2");
            Assert.Same(button, Ui.Run(() => button.Parent.GetChildAtPoint(new System.Drawing.Point(button.Left + 5, button.Top + 5), GetChildAtPointSkip.Invisible)));
            Click("skinButton2");

            Ui.WaitFor(() => main.LoginUser != null);
            Assert.Equal("李四", main.LoginUser.Name);
            var saved = ClientBaseHandler.GetListObject<global::Common.Model.UserDataModel>(File.ReadAllText(Constant.userpath));
            Assert.Equal(2, saved.Single(u => u.username == "13800000002").LoginUser.Id);
            // No password is saved for it (the code login has none), and the offline password login refuses it.
            Assert.Null(saved.Single(u => u.username == "13800000002").UserPwd);
            Type("passwordphonetextbox", "13800000002");
            // Any text will do as the password, because the saved entry holds none.
            Type("password", captcha);
            Ui.Call(login, "UserLogin", (object)null);
            Assert.Equal("账号或者密码错误", Ui.Run(() => Ui.Field<Label>(login, "errprTip").Text));
            // The play page gets the signed-in user's saved login only, as {code, data, message}.
            var page = Newtonsoft.Json.Linq.JObject.Parse(new JsEvent.JsPlayEvent(null).bindata());
            Assert.Equal(2, (int)page["data"]["LoginUser"]["Id"]);
        }

        [Fact]
        public void LinksOpenTheirPagesInTheProgramsBrowser()
        {
            foreach (var link in new[] { "linkLabel1", "linkAgree", "linkLabel5" })
            {
                var label = Ui.Field<LinkLabel>(login, link);
                Ui.Call(login, link + "_LinkClicked", label, new LinkLabelLinkClickedEventArgs(null));
            }
            // Each browser's parent form title holds the address it opened, so the addresses are
            // compared against those titles.
            var opened = Ui.Run(() => Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<ChromiumWebBrowser>()).Select(b => b.Parent.Text).ToList());
            Assert.Contains(SkinConfig.ForgetPasswordUrl, opened);
            Assert.Contains(SkinConfig.SendPhoneCodePicUrl, opened);
            Assert.Contains("https://static.example/other/web-res/download/licence/user-licence.html", opened);
        }
    }
}

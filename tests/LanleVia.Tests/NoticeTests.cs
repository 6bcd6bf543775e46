using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanleVia.Common;
using LanleVia.JsEvent;
using ToastNotifications.WinForm;
using Xunit;

namespace LanleVia.Tests
{
    [Collection("app")]
    public class NoticeTests
    {
        private readonly ServerFixture fixture;

        public NoticeTests(ServerFixture f)
        {
            fixture = f;
        }

        /// <summary>
        /// Sets the login state directly without showing the login window. The form is not shown.
        /// </summary>
        private static Main LoggedIn()
        {
            return Ui.Run(() =>
            {
                var main = new Main();
                main.UpdateLoginStateAndDisplayUser(new LoginUser { Id = 1, UserName = "student1", Name = "张三", Token = "t" });
                return main;
            });
        }

        /// <summary>Clicks, from a timer on the window thread, what find returns once it is there.</summary>
        private static void ClickWhenShown(Func<Control> find)
        {
            // ShowAlert and PlayLockAlert block the window thread in a modal loop. The click has
            // to come from a WinForms timer, whose ticks still run inside that loop, and it must
            // be set up before the blocking call.
            Ui.Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var button = find() as Button;
                    if (button == null) return;
                    // Disposed before the click, so a tick during a nested loop cannot click a
                    // second time.
                    timer.Dispose();
                    button.PerformClick();
                };
                timer.Start();
            });
        }

        [Fact]
        public void NoticeSlidesUpAfterLoginAndHidesAfterAboutFiveSeconds()
        {
            var main = LoggedIn();
            var tip = Ui.Run(() => main.Controls.OfType<Tip>().Single());
            // Size and position are only checked once the notice page has loaded.
            Ui.WaitFor(() => tip.isSuccessLoad);
            var shown = DateTime.UtcNow;
            Assert.True(Ui.Run(() => tip.Visible && tip.Height >= 110 && tip.Right == main.ClientSize.Width));
            Assert.Contains("loadCrateMultTersHotList(12,3,45);", Ui.Run(() => tip.webBrowser.Scripts.ToList()));

            // Mono keeps a form at least 2 pixels tall.
            Ui.WaitFor(() => tip.Height <= 2);
            // "About five seconds", measured from load with slack for a slow machine: between 4
            // and 8.
            Assert.InRange((DateTime.UtcNow - shown).TotalSeconds, 4, 8);
            // A later notice replaces the earlier one.
            Ui.Run(() => main.PushTip());
            // Single() also proves the old tip was removed, not just covered.
            Assert.NotSame(tip, Ui.Run(() => main.Controls.OfType<Tip>().Single()));
            Ui.Run(() => main.close(false));
        }

        [Fact]
        public void WithoutNoticeAdvertOrPassListTheTipHides()
        {
            string file = Path.Combine(fixture.Folder, "data", "notice.json");
            string saved = File.ReadAllText(file);
            // A notice file with no notices, no advert text and wallEdit off. The finally restores
            // the original for the other tests.
            File.WriteAllText(file, "{ \"notices\": [], \"areaconfig\": { \"contents\": \"\", \"inspectsHot\": { \"wallEdit\": false } } }");
            try
            {
                var main = LoggedIn();
                var tip = Ui.Run(() => main.Controls.OfType<Tip>().Single());
                Ui.WaitFor(() => tip.isSuccessLoad);
                Assert.False(Ui.Run(() => tip.Visible));
                Ui.Run(() => main.close(false));
            }
            finally
            {
                File.WriteAllText(file, saved);
            }
        }

        [Theory]
        [InlineData("skinButton1", DialogResult.OK)]
        [InlineData("skinButton2", DialogResult.Cancel)]
        public void ConfirmBoxAnswersItsCaller(string button, DialogResult expected)
        {
            var main = LoggedIn();
            string asked = null;
            ClickWhenShown(() =>
            {
                var box = Application.OpenForms.OfType<MessageBoxEx3>().FirstOrDefault(f => f.Visible);
                asked = box?.ContentText;
                return box == null ? null : Ui.Field<Control>(box, button);
            });
            // skinButton1 answers OK and skinButton2 answers Cancel. The box's text must be the
            // question the caller asked.
            Assert.Equal(expected, Ui.Run(() => main.ShowAlert("确定要退出登录吗？", MessageBoxButtons.OKCancel)));
            Assert.Equal("确定要退出登录吗？", asked);
            Ui.Run(() => main.close(false));
        }

        [Fact]
        public void AlertToastShowsAndCloses()
        {
            var main = LoggedIn();
            Ui.Run(() => main.PlayShowAlert("网络已断开，正在重新连接"));
            var toast = Ui.Run(() => Application.OpenForms.OfType<NotificationWindow>().Single(w => w.Visible));
            Assert.Equal("网络已断开，正在重新连接", Ui.Field<Label>(toast, "messageLabel").Text);
            // The toast closes by itself with no click.
            Ui.WaitFor(() => toast.IsClosed);
            Ui.Run(() => main.close(false));
        }

        [Fact]
        public void LockAlertButtonRunsItsActionAndClosesTheWindow()
        {
            var main = LoggedIn();
            var play = Ui.Run(() => { var f = new Form(); f.Show(); return f; });
            bool ran = false;
            ClickWhenShown(() => Application.OpenForms.OfType<NotificationWindow>().SelectMany(w => w.Controls.OfType<Button>()).FirstOrDefault(b => b.Visible && b.Text == "我知道了"));
            Ui.Run(() => main.PlayLockAlert("账号已在其他设备登录", () => ran = true, play));
            // The button runs the action and then disposes the window passed in.
            Ui.WaitFor(() => play.IsDisposed);
            Assert.True(ran);
            Ui.Run(() => main.close(false));
        }

        [Fact]
        public void MainBrowserCancelsPopupsAndIgnoresNonWebAddresses()
        {
            var main = Ui.Run(() => new Main());
            bool noScript = false;
            CefSharp.IWebBrowser popup;
            // Returning true cancels the popup, so no new browser is created even for a
            // javascript: address.
            Assert.True(main.webBrowser.LifeSpanHandler.OnBeforePopup(main.webBrowser, null, null, "javascript:void(0)", "_blank", default(CefSharp.WindowOpenDisposition), true, null, null, null, ref noScript, out popup));
            Assert.Null(popup);
            Ui.Run(() => main.close(false));
        }

        /// <summary>Keeps the answer a dialog handler gives the page.</summary>
        private class DialogAnswer : CefSharp.IJsDialogCallback
        {
            public bool? Success;
            public string Input;

            public void Continue(bool success, string userInput = "")
            {
                Success = success;
                Input = userInput;
            }
        }

        [Fact]
        public void MainBrowserAnswersThePagesDialogs()
        {
            var main = Ui.Run(() => new Main());
            var answer = new DialogAnswer();
            bool suppress = false;
            // True means the handler answered. The prompt is confirmed with its default text.
            Assert.True(main.webBrowser.JsDialogHandler.OnJSDialog(main.webBrowser, null, "http://127.0.0.1/", default(CefSharp.CefJsDialogType), "请输入姓名", "张三", answer, ref suppress));
            Assert.True(answer.Success);
            Assert.Equal("张三", answer.Input);
            Ui.Run(() => main.close(false));
        }

        [Fact]
        public void MainBrowserLetsAPageWithBeforeUnloadGo()
        {
            var main = Ui.Run(() => new Main());
            var handler = (JsDialogHandler)main.webBrowser.JsDialogHandler;
            var leave = new DialogAnswer();
            var reload = new DialogAnswer();
            // Both the unload check and the reload dialog are answered with success, so the page
            // is allowed to leave.
            Assert.True(handler.OnJSBeforeUnload(main.webBrowser, null, "", false, leave));
            Assert.True(handler.OnBeforeUnloadDialog(main.webBrowser, null, "", true, reload));
            Assert.True(leave.Success);
            Assert.True(reload.Success);
            Ui.Run(() => main.close(false));
        }

        [Fact]
        public void BrowserKeysReachThePage()
        {
            bool shortcut = false;
            // False leaves the key unhandled, so it goes on to the page.
            Assert.False(new KeyboardHandler().OnPreKeyEvent(null, null, CefSharp.KeyType.KeyUp, 65, 0, default(CefSharp.CefEventFlags), false, ref shortcut));
        }

        [Fact]
        public void SideBrowserAddsItsLoopOnceForAllItsLoads()
        {
            var form = Ui.Run(() => new BaseForm());
            int loads = 0;
            var browser = Ui.Run(() =>
            {
                var b = new LanleVia.Browser.CrBrowser2(form, "http://127.0.0.1/a.html").GetBrowser();
                // FrameLoadEnd fires off the window thread, hence Interlocked.
                b.FrameLoadEnd += (s, e) => Interlocked.Increment(ref loads);
                form.Show();
                return b;
            });
            Ui.WaitFor(() => loads == 1);
            browser.Load("http://127.0.0.1/b.html");
            Ui.WaitFor(() => loads == 2);
            // After two loads there is still one handler, so the loop is added once per browser,
            // not once per load.
            Assert.Single(Ui.Field<Action<Action<Message>>>(form, "OnSideWindowLoop").GetInvocationList());
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void ExpiredTokenClosesTheWindowAndTellsTheUser()
        {
            fixture.Server.LogIn("student1", "pass1234");
            var main = Ui.Run(() => { var m = new Main(); m.Show(); return m; });
            Ui.WaitFor(() => main.OwnedForms.OfType<LoginNormal>().Any(f => f.Visible));
            // The video window, shown modal as the page opens it, is open too.
            new JsPlayEvent(null).OpenDotVidemo("104", "8495819ccd4057a6212a9d1424ee5c48_a");
            Ui.WaitFor(() => Ui.Run(() => Application.OpenForms.OfType<Play>().Any()));
            string told = null;
            ClickWhenShown(() =>
            {
                // Mono's message box keeps its text in msgbox_text.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                told = box == null ? null : Ui.Field<string>(box, "msgbox_text");
                return box?.Controls.OfType<Button>().First();
            });

            // The API layer calls the action from its own thread when the server says the token expired.
            new Thread(() => TokenLoseEfficacyV1.LoseEfficacyAction?.Invoke()).Start();
            // The expired-token action closes Main, which also closes the open Play window.
            Ui.WaitFor(() => main.IsDisposed);
            Assert.Equal(VersionOperation.E.TokenExpiredValue, told);
            Assert.False(Ui.Run(() => Application.OpenForms.OfType<Play>().Any()));
        }
    }
}

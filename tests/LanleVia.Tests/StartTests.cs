using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanleVia.Common;
using Xunit;

namespace LanleVia.Tests
{
    [Collection("app")]
    public class StartTests
    {
        [Fact]
        public void MainShowsTheLoginOwnedByItAndTrayExitClosesIt()
        {
            // Main is built and shown through Ui.Run, so the form is created on the UI thread. Its
            // login form is found among its owned forms, not in Application.OpenForms.
            var main = Ui.Run(() => { var m = new Main(); m.Show(); return m; });
            Ui.WaitFor(() => main.OwnedForms.OfType<LoginNormal>().Any(f => f.Visible));
            Assert.True(Ui.Run(() => main.Visible));

            // Single fails unless the tray menu holds exactly one item with the text "退出".
            Ui.Run(() => main.notifyIcon1.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "退出").PerformClick());
            Ui.WaitFor(() => main.IsDisposed);
            // After exit, the tray icon must also be hidden, not only the form disposed.
            Assert.False(Ui.Run(() => main.notifyIcon1.Visible));
        }

        [Fact]
        public void ExpiredTokenDisposesMainsControlsOnItsThread()
        {
            var main = Ui.Run(() => { var m = new Main(); m.Show(); return m; });
            Ui.WaitFor(() => main.OwnedForms.OfType<LoginNormal>().Any(f => f.Visible));
            // Each Disposed handler below records its thread id, and every one is compared with
            // this id.
            int uiThread = Ui.Run(() => Thread.CurrentThread.ManagedThreadId);
            var threads = new List<int>();
            Ui.Run(() =>
            {
                // Some more top-level controls, as a window has them.
                for (int i = 0; i < 10; i++)
                    main.Controls.Add(new Panel());
                // Handlers are attached after the ten panels are added, so each of them reports
                // too.
                foreach (Control control in main.Controls)
                    control.Disposed += (s, e) => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); };
                // The expiry message's OK is clicked once it shows.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                // The timer polls every 100 ms and is disposed before the click, so OK is pressed
                // only once.
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    timer.Dispose();
                    box.Controls.OfType<Button>().First().PerformClick();
                };
                timer.Start();
            });
            // The count is taken before expiry, so the expected list has one entry per control.
            int count = Ui.Run(() => main.Controls.Count);

            // The expiry is raised from a new thread. The test passes only if all the disposals
            // still run on uiThread.
            new Thread(() => TokenLoseEfficacyV1.LoseEfficacyAction?.Invoke()).Start();
            Ui.WaitFor(() => main.IsDisposed);
            lock (threads)
                Assert.Equal(Enumerable.Repeat(uiThread, count), threads);
        }

        [Fact]
        public void ScreenDpiReadingGivesTheFactor()
        {
            Assert.Equal(LanleVia.Common.Helpers.NativeMethods.GetDpi(), BaseDpiHandler.GetDpi());
        }

        [Fact]
        public void DpiScalingScalesAnchoredChildrenOnce()
        {
            var dpi = typeof(Drag.FormBase).GetField("Dpivalue", BindingFlags.NonPublic | BindingFlags.Static);
            Form form = null;
            Button button = null;
            Ui.Run(() =>
            {
                form = new Drag.FormBase();
                var panel = new Panel { Size = new Size(200, 100) };
                button = new Button { Location = new Point(10, 10), Size = new Size(180, 20), Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
                panel.Controls.Add(button);
                form.Controls.Add(panel);
            });
            // A screen at 150%.
            object was = dpi.GetValue(null);
            // Dpivalue is static, so it is set back right after SetDpi.
            dpi.SetValue(null, 1.5m);
            Ui.Call(form, "SetDpi");
            dpi.SetValue(null, was);
            // Scaled once at 1.5: (10,10) becomes (15,15) and 180×20 becomes 270×30. A second
            // scaling would give 405 wide.
            Assert.Equal(new Rectangle(15, 15, 270, 30), Ui.Run(() => button.Bounds));
            Ui.Run(() => form.Dispose());
        }
    }
}

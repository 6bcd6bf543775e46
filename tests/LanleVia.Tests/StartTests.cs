using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanleVia.Tests
{
    [Collection("app")]
    public class StartTests
    {
        [Fact]
        public void MainShowsTheLoginOwnedByItAndTrayExitClosesIt()
        {
            var main = Ui.Run(() => { var m = new Main(); m.Show(); return m; });
            Ui.WaitFor(() => main.OwnedForms.OfType<LoginNormal>().Any(f => f.Visible));
            Assert.True(Ui.Run(() => main.Visible));

            Ui.Run(() => main.notifyIcon1.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "退出").PerformClick());
            Ui.WaitFor(() => main.IsDisposed);
            Assert.False(Ui.Run(() => main.notifyIcon1.Visible));
        }
    }
}

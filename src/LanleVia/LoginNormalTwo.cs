using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CefSharp.WinForms;

namespace LanleVia
{
    /// <summary>
    /// 二次验证窗体：验证页通过 ylapp 报告结果，失败信息显示在 textBox1
    /// </summary>
    public class LoginNormalTwo : Form
    {
        public TextBox textBox1;

        public LoginNormalTwo()
        {
            Text = "需二次验证";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 360);
            textBox1 = new TextBox { Dock = DockStyle.Bottom, ReadOnly = true };
            var browser = new ChromiumWebBrowser("") { Dock = DockStyle.Fill };
            // LastOrDefault picks the most recently opened LoginNormal; if none is open, ylapp
            // receives null for it.
            browser.RegisterJsObject("ylapp", new JsEvent.ylapp(this, Application.OpenForms.OfType<LoginNormal>().LastOrDefault()));
            // The browser is added before textBox1, so the text box is docked first at the bottom
            // and the Fill browser takes only the space left above it.
            Controls.Add(browser);
            Controls.Add(textBox1);
        }
    }

    /// <summary>
    /// 受限用户提示：全屏遮罩
    /// </summary>
    public class LimitUserTipForm : Form
    {
        public Panel partLimit;

        public LimitUserTipForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            partLimit = new Panel { Dock = DockStyle.Fill };
            Controls.Add(partLimit);
        }

        /// <summary>
        /// 以整幅图片作背景
        /// </summary>
        public void paintPanelAll(Image image)
        {
            BackgroundImage = image;
            // Always covers the primary screen, whichever screen the owner is on.
            Bounds = Screen.PrimaryScreen.Bounds;
        }

        /// <summary>
        /// 盖在另一窗体之上显示
        /// </summary>
        public void ShowOnAnother(Form owner)
        {
            // TopMost is set before Show so the mask appears above other windows from the start.
            TopMost = true;
            Show(owner);
        }
    }
}

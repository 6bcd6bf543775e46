using System.Drawing;
using System.Windows.Forms;

namespace LanleVia
{
    /// <summary>
    /// 二次验证提示窗体
    /// </summary>
    public class LoginNormalTwo : Form
    {
        public LoginNormalTwo()
        {
            Text = "需二次验证";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 160);
            Controls.Add(new Label { Text = "该账户需要二次验证，请在网页端完成验证后重新登录", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }

    /// <summary>
    /// 程序主界面类型
    /// </summary>
    public class FormTable : Form
    {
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
            Bounds = Screen.PrimaryScreen.Bounds;
        }

        /// <summary>
        /// 盖在另一窗体之上显示
        /// </summary>
        public void ShowOnAnother(Form owner)
        {
            TopMost = true;
            Show(owner);
        }
    }
}

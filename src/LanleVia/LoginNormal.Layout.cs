using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanleVia
{
    public partial class LoginNormal
    {
        private System.Windows.Forms.Panel PhonecodeLoginBottomPanel;
        private System.Windows.Forms.PictureBox pictureBox7 = new System.Windows.Forms.PictureBox();

        /// <summary>
        /// 人脸登录是否通过
        /// </summary>
        private bool success;

        /// <summary>
        /// 默认皮肤：面板高度以窗体为准（登录按钮在窗体内），记下设计位置，先显示账号密码登录
        /// （空的发送按钮边框隐藏，不盖住手机登录按钮；协议一行在登录按钮下，窗体内）
        /// </summary>
        private void ReadSkinIni()
        {
            // Both panels are set to 700 instead of the designer's 1205 and 1209. Their bottom
            // panels, 350 high and docked to the bottom, therefore start at 350 and stay inside
            // the 1009-high form.
            this.PasswordLoginPanel.Height = 700;
            this.PhonecodeLoginPanel.Height = 700;
            this.label3.Top = this.linkAgree.Top = 70;
            // The forgot-password link moves into the bottom panel, on the same row as the
            // agreement line.
            this.PasswordLoginBottomPanel.Controls.Add(this.linkLabel1);
            this.linkLabel1.Location = new Point(0, 70);
            // Design positions are saved here. The tab handlers put both panels back at the
            // password panel's spot.
            this.passwordPanelLoaction = this.PasswordLoginPanel.Location;
            this.phonecodeImageCodeLocation = this.phonecodeimagecodePanel.Location;
            this.PhonecodeLoginPanel.Visible = false;
            this.phonecodesendbuttonBorder.Visible = false;
        }

        /// <summary>
        /// 关闭登录窗口（在窗口线程执行，登录线程也可调用）
        /// </summary>
        private void CloseModel()
        {
            this.UIHandle(() =>
            {
                // Stops the countdown and removes the keyboard hook before hiding, so the hidden
                // form reacts to no keys.
                this.sendPhoneCodeTimer.Enabled = false;
                this.UninstallHook();
                this.Hide();
            });
        }

        private Main GetMainForm()
        {
            return Program.mainForm;
        }

        // 设计器给每个输入框边框挂了各自的 Paint 处理，画的是同样的边框
        private void passwordphoneBorder_Paint(object sender, PaintEventArgs e) => DrawBorder(sender, e);
        private void passwordloginpasswordBorder_Paint(object sender, PaintEventArgs e) => DrawBorder(sender, e);
        private void imageverificationcodeBorder_Paint(object sender, PaintEventArgs e) => DrawBorder(sender, e);
        private void phonecodephoneBorder_Paint(object sender, PaintEventArgs e) => DrawBorder(sender, e);
        private void phonecodeimagecodeBorderPanel_Paint(object sender, PaintEventArgs e) => DrawBorder(sender, e);
        private void phonecodecodeBorder_Paint(object sender, PaintEventArgs e) => DrawBorder(sender, e);
        private void phonecodesendbuttonBorder_Paint(object sender, PaintEventArgs e) => DrawBorder(sender, e);

        /// <summary>
        /// 输入框边框：框内有焦点时为绿色
        /// </summary>
        private static void DrawBorder(object sender, PaintEventArgs e)
        {
            var panel = (Control)sender;
            // ContainsFocus is also true when a child has focus, so the frame turns green while
            // its text box is focused.
            var color = panel.ContainsFocus ? Color.FromArgb(139, 195, 28) : Color.FromArgb(220, 220, 220);
            using (var pen = new Pen(color, 2))
            {
                // Inset by one pixel so the 2-pixel line is not clipped at the panel edge.
                e.Graphics.DrawRectangle(pen, 1, 1, panel.Width - 2, panel.Height - 2);
            }
        }
    }
}

using CSkin;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVik.Common
{
    /// <summary>
    /// 提示窗口
    /// </summary>
    public class CSkinWindow2 : Form
    {
        private CSkinWindow2(object content, object buttoncontent, bool isYesNo)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft };
            if (isYesNo)
            {
                buttons.Controls.Add(new Button { Text = "否", DialogResult = DialogResult.No });
                buttons.Controls.Add(new Button { Text = "是", DialogResult = DialogResult.Yes });
            }
            else
            {
                buttons.Controls.Add(new Button { Text = buttoncontent?.ToString() ?? "确定", DialogResult = DialogResult.OK });
            }
            Controls.Add(new Label { Text = content?.ToString(), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(buttons);
            ClientSize = new Size(360, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
        }

        /// <summary>
        /// 询问（是/否），选“是”时为 true
        /// </summary>
        public static bool Alert(object content, object buttoncontent, EventHandler closeAction, SkinCoreMain.BUTTONSTYLE style)
        {
            using (CSkinWindow2 window = new CSkinWindow2(content, buttoncontent, style == SkinCoreMain.BUTTONSTYLE.ONLYYESNO))
            {
                bool yes = window.ShowDialog() == DialogResult.Yes;
                closeAction?.Invoke(window, EventArgs.Empty);
                return yes;
            }
        }

        /// <summary>
        /// 提示，sconds 秒后自动关闭（0 为不自动关闭），关闭时执行 closeAction；在所属窗体（未给出时为第一个打开的窗体）的线程上显示
        /// </summary>
        public static bool Alert(object content, object buttoncontent = null, EventHandler closeAction = null, object form = null, int sconds = 0)
        {
            Form owner = form as Form ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(new Action(() => Alert(content, buttoncontent, closeAction, owner, sconds)));
                return true;
            }
            CSkinWindow2 window = new CSkinWindow2(content, buttoncontent, false);
            window.FormClosed += (sender, e) => closeAction?.Invoke(sender, e);
            foreach (Control button in window.Controls[1].Controls)
            {
                button.Click += (sender, e) => window.Close();
            }
            if (sconds > 0)
            {
                Timer timer = new Timer { Interval = sconds * 1000 };
                timer.Tick += (sender, e) => { timer.Dispose(); window.Close(); };
                timer.Start();
            }
            window.Show(owner);
            return true;
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ClientCommon.Component
{
    /// <summary>
    /// 弹出方式
    /// </summary>
    public enum AnimatedType
    {
        /// <summary>屏幕中央弹出</summary>
        CenterToSides = 1
    }

    /// <summary>
    /// 提示弹窗：在程序的界面线程显示，定时关闭的几秒后自己关闭
    /// </summary>
    public class RePopupFrm : Form
    {
        /// <summary>
        /// Decides whether the three-second timer starts once the form is shown. CloseClick leaves
        /// the timer off, so the user has to close the window.
        /// </summary>
        public enum CloseType
        {
            /// <summary>定时关闭</summary>
            CloseTimer,
            /// <summary>点击关闭</summary>
            CloseClick
        }

        /// <summary>
        /// Only Error changes anything here: it turns the message text Firebrick instead of black.
        /// </summary>
        public enum MsgType
        {
            Info,
            Error
        }

        private readonly Label messageLabel;
        /// <summary>
        /// This is the Windows Forms timer, so Tick and the Close it calls run on the thread that
        /// owns this form. 3000 ms gives the three-second auto close.
        /// </summary>
        private readonly Timer closeTimer = new Timer { Interval = 3000 };

        public RePopupFrm(CloseType closeType, string title, string msg, int animatedType, MsgType msgType)
        {
            // A null or empty title falls back to the default caption.
            Text = string.IsNullOrEmpty(title) ? "提示" : title;
            Message = msg;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(360, 100);
            messageLabel = new Label { Dock = DockStyle.Fill, Text = msg, TextAlign = ContentAlignment.MiddleCenter, ForeColor = msgType == MsgType.Error ? Color.Firebrick : Color.Black };
            Controls.Add(messageLabel);
            closeTimer.Tick += (s, e) => Close();
            // The countdown starts only once the window is visible, so time spent before Show does
            // not count. The timer is enabled only for CloseTimer.
            Shown += (s, e) => closeTimer.Enabled = closeType == CloseType.CloseTimer;
            // The timer is disposed when the form closes, whether Tick or the user closed it.
            FormClosed += (s, e) => closeTimer.Dispose();
        }

        /// <summary>
        /// Shorthand for a click-to-close error popup.
        /// </summary>
        public RePopupFrm(string title, string msg, int animatedType)
            : this(CloseType.CloseClick, title, msg, animatedType, MsgType.Error)
        {
        }

        /// <summary>
        /// 提示内容
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// 在程序的界面线程显示（调用方多在页面脚本的线程）
        /// </summary>
        public new void Show()
        {
            // Any other form whose handle already exists serves as the marshalling target. This
            // form is excluded because Show is about to create its handle.
            var ui = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != this && f.IsHandleCreated);
            // If there is no such form, or the caller is already on its thread, the window is
            // shown on the calling thread.
            if (ui != null && ui.InvokeRequired)
            {
                // BeginInvoke returns at once, so the window can appear after Show has returned.
                ui.BeginInvoke((Action)(() => base.Show()));
            }
            else
            {
                base.Show();
            }
        }
    }
}

using System;
using System.Linq;
using System.Windows.Forms;

namespace LanleVia
{
    /// <summary>
    /// 托盘图标（Main 的 notifyIcon1）气泡提示
    /// </summary>
    public static class NotifyIconBalloonTipHelper
    {
        /// <summary>
        /// 显示气泡提示；可在任意线程调用，经主窗体转到界面线程
        /// </summary>
        public static void ShowBalloonTip(int timeout, string tipTitle, string tipText, ToolTipIcon tipIcon)
        {
            var main = Application.OpenForms.OfType<Main>().FirstOrDefault();
            // With no Main open, or before its handle exists, the tip is dropped silently;
            // BeginInvoke needs a created handle.
            if (main != null && main.IsHandleCreated)
            {
                main.BeginInvoke((Action)(() => main.notifyIcon1.ShowBalloonTip(timeout, tipTitle, tipText, tipIcon)));
            }
        }
    }
}

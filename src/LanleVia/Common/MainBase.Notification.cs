using System;
using System.Windows.Forms;
using ToastNotifications.Enum;
using ToastNotifications.Sender;
using ToastNotifications.Styles;
using ToastNotifications.WinForm;

namespace LanleVia.Common
{
    public partial class MainBase
    {
        /// <summary>
        /// 提示窗口（复用）
        /// </summary>
        private NotificationWindow MiniToolWindowRightAlert;

        private NotificationWindow systemMessageWindow;

        private NotificationOptions CreateOptions(NotificationPosition position)
        {
            return new NotificationOptions { Position = position, DisplayTime = 3 };
        }

        private Notification CreateAlertNotification(string msg)
        {
            return new Notification { Message = msg };
        }

        private Notification CreateAlertNotificationCustomButton(string msg, string buttonContent, Action buttonEvent)
        {
            return new Notification { Message = msg, ButtonContent = buttonContent, ButtonEvent = buttonEvent };
        }

        /// <summary>
        /// 右下角系统消息；autoClose 为 false 时留到点击关闭
        /// </summary>
        private void ShowSystemMessage(string title, string msg, bool autoClose = true)
        {
            this.Invoke((MethodInvoker)delegate
            {
                if (systemMessageWindow == null || systemMessageWindow.IsClosed)
                {
                    systemMessageWindow = new NotificationManager().ShowOnTopMost(this, CreateOptions(NotificationPosition.BottomRight));
                }
                systemMessageWindow.DisplayTime = autoClose ? 5 : 0;
                systemMessageWindow.Text = title;
                systemMessageWindow.Send(autoClose ? CreateAlertNotification(title + "\n" + msg) : CreateAlertNotificationCustomButton(title + "\n" + msg, "关闭", null));
            });
        }
    }
}

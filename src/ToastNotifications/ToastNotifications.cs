using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ToastNotifications.Enum;
using ToastNotifications.Sender;
using ToastNotifications.Styles;

namespace ToastNotifications.Enum
{
    /// <summary>
    /// 提示窗口在所属窗体上的位置
    /// </summary>
    public enum NotificationPosition
    {
        TopCenter,
        MiddleCenter,
        BottomRight
    }
}

namespace ToastNotifications.Styles
{
    public class NotificationOptions
    {
        public NotificationPosition Position { get; set; }

        /// <summary>
        /// 显示秒数，0 表示直到点击按钮
        /// </summary>
        public int DisplayTime { get; set; }
    }
}

namespace ToastNotifications.Sender
{
    public class Notification
    {
        public string Message { get; set; }

        /// <summary>
        /// 按钮文字，为空时没有按钮
        /// </summary>
        public string ButtonContent { get; set; }

        public Action ButtonEvent { get; set; }
    }
}

// MainBase names this namespace; nothing of it is used
namespace ToastNotifications.Animations
{
}

namespace ToastNotifications.WinForm
{
    /// <summary>
    /// 提示窗口中的提示
    /// </summary>
    public static class NotificationBindingAlert
    {
        /// <summary>
        /// Shared by every window and not locked. Closing any window clears the whole list,
        /// including entries added through other windows.
        /// </summary>
        public static readonly List<Notification> NotificationList = new List<Notification>();
    }

    /// <summary>
    /// 在提示窗口所在线程执行
    /// </summary>
    public class NotificationDispatcher
    {
        private readonly Control control;

        public NotificationDispatcher(Control control)
        {
            this.control = control;
        }

        public void Invoke(Action action)
        {
            // InvokeRequired is also false before the handle exists, so the action then runs on
            // the calling thread. Control.Invoke blocks until the UI thread has run it.
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }

    public class NotificationManager
    {
        /// <summary>
        /// 在所属窗体之上打开提示窗口
        /// </summary>
        public NotificationWindow ShowOnTopMost(Form owner, NotificationOptions options)
        {
            // A new window on each call. It stays hidden until Send.
            return new NotificationWindow(owner, options);
        }
    }

    /// <summary>
    /// 置顶的提示窗口
    /// </summary>
    public class NotificationWindow : Form
    {
        private readonly Form owner;
        private readonly NotificationOptions options;
        private readonly Label messageLabel;
        private readonly Button button;
        private readonly Timer closeTimer;

        public NotificationWindow(Form owner, NotificationOptions options)
        {
            this.owner = owner;
            this.options = options;
            // DisplayTime is copied once. Position, though, is read from options at every
            // PositionWindow.
            DisplayTime = options.DisplayTime;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            // Manual keeps the Location that PositionWindow sets.
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(51, 51, 51);
            ClientSize = new Size(360, 90);
            messageLabel = new Label { Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 10.5F) };
            button = new Button { Dock = DockStyle.Bottom, Height = 30, Visible = false, ForeColor = Color.White, FlatStyle = FlatStyle.Flat };
            button.Click += (s, e) =>
            {
                // Read before Close, because Close disposes the form. The handler runs after the
                // window is gone, so it can open a new notification.
                var notification = button.Tag as Notification;
                Close();
                notification?.ButtonEvent?.Invoke();
            };
            Controls.Add(messageLabel);
            Controls.Add(button);
            closeTimer = new Timer();
            // The timer closes the whole window, however many notifications were sent.
            closeTimer.Tick += (s, e) => Close();
            Dispatcher = new NotificationDispatcher(this);
            FormClosed += (s, e) =>
            {
                IsClosed = true;
                closeTimer.Dispose();
                NotificationBindingAlert.NotificationList.Clear();
            };
        }

        public bool IsClosed { get; private set; }

        public NotificationDispatcher Dispatcher { get; }

        /// <summary>
        /// 显示秒数，0 表示直到点击按钮
        /// </summary>
        public int DisplayTime { get; set; }

        /// <summary>
        /// 按选项放到所属窗体上
        /// </summary>
        public void PositionWindow()
        {
            // A null or hidden owner falls back to the primary screen's working area. For example,
            // with an owner at Left 100 and Width 1000, center = 100 + (1000 - 360) / 2 = 420.
            var area = owner != null && owner.Visible ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            int center = area.Left + (area.Width - Width) / 2;
            switch (options.Position)
            {
                case NotificationPosition.TopCenter: Location = new Point(center, area.Top + 40); break;
                case NotificationPosition.MiddleCenter: Location = new Point(center, area.Top + (area.Height - Height) / 2); break;
                // BottomRight and any other value place the window 10 px in from the bottom-right
                // corner.
                default: Location = new Point(area.Right - Width - 10, area.Bottom - Height - 10); break;
            }
        }

        /// <summary>
        /// 显示提示
        /// </summary>
        public void Send(Notification notification)
        {
            NotificationBindingAlert.NotificationList.Add(notification);
            messageLabel.Text = notification.Message;
            button.Text = notification.ButtonContent;
            button.Tag = notification;
            // Null or empty ButtonContent hides the button, so the label fills the window.
            button.Visible = !string.IsNullOrEmpty(notification.ButtonContent);
            PositionWindow();
            // A second Send reuses the open window and replaces its text instead of stacking.
            if (!Visible)
            {
                // Owned by owner, so it stays above it and closes with it.
                Show(owner);
            }
            // Stopping first restarts the countdown on every Send. A DisplayTime of 0 or less
            // starts no timer, so the window stays until the button is clicked. For example, 5
            // gives 5000 ms.
            closeTimer.Stop();
            if (DisplayTime > 0)
            {
                closeTimer.Interval = DisplayTime * 1000;
                closeTimer.Start();
            }
        }
    }
}

/*
 * Base form that adds an Aero window shadow, resizing by dragging the form's edges, message and
 * notification helpers, and DPI-scaled resource images. The constructor turns the shadow on.
 * WindowSize clamps the size and attaches MouseMoveHandler. That handler either picks a resize
 * cursor and direction through GetCursorForm or, while isMouseDown is set, resizes through
 * ResizeWindow using the shared direction and lastPoint fields. Notification helpers run on a
 * form's UI thread through Invoke and reuse one notification window, clearing its list so a new
 * alert replaces the one shown. Modal helpers return a DialogResult and fall back to Cancel when
 * showing fails.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanleVia.Common;
using LanleVia.Drag;
using LanleVia.Properties;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Common.Model.MySpace;
using ClientCommon;
using Common.Model;
using Utils;
using System.Runtime.CompilerServices;
using ToastNotifications.Animations;
using ToastNotifications.Sender;
using ToastNotifications.WinForm;
using ToastNotifications.Styles;
using ToastNotifications.Enum;

namespace LanleVia.Common
{
    public partial class MainBase : FormBase
    {
        /// <summary>
        /// 是否开始拖动窗体大小
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// 移动窗体大小的方向
        /// </summary>
        private MouseDirection direction = MouseDirection.None;

        /// <summary>
        /// 最后一个坐标点
        /// </summary>
        private Point lastPoint;

        #region 暴露属性

        /// <summary>
        /// 是否显示阴影
        /// </summary>       
        [Description("是否显示阴影")]
        [DefaultValue(false)]
        public bool ShowShadow
        {
            get { return _showShadow; }
            set
            {
                // The field is stored before the native call, so SetShadow sees the new value
                // even if the call fails.
                _showShadow = value;
                // True applies the shadow through the native helper and false removes it. Both
                // calls read Handle, which makes WinForms create the window handle if it does not
                // exist yet.
                if (value)
                {
                    WindowsHookControl.SetAeroShadow(this.Handle);
                    return;
                }
                WindowsHookControl.CloseAeroShadow(this.Handle);
            }
        }
        #endregion
        /// <summary>
        /// 显示窗体阴影
        /// </summary>
        private bool _showShadow = false;
        Resources resources = new Resources();
        public MainBase()
        {
            #region 窗体阴影
            // Goes through the ShowShadow setter, so the shadow is applied while the form is being
            // constructed. Reading Handle there creates the native window before the form is
            // shown.
            this.ShowShadow = true;
            #endregion
        }
        private bool m_aeroEnabled;

        /// <summary>
        /// Win32 imports from user32. ReleaseCapture drops the mouse capture, and SendMessage sends
        /// a message to a window and waits until it is processed.
        /// </summary>
        [DllImport("user32", EntryPoint = "ReleaseCapture")]
        public static extern int ReleaseCapture();
        [DllImport("user32", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hwnd, int msg, int wp, int lp);

        /// <summary>
        /// Reports true unconditionally; no system setting is queried here.
        /// </summary>
        private bool CheckAeroEnabled()
        {
            return true;
        }
        global::Common.Model.UserDataModel userModel;

        public global::Common.Model.UserDataModel UserModel
        {
            get { return userModel; }
            set { userModel = value; }
        }

        /// <summary>
        /// 窗体尺寸初始化
        /// </summary>
        public void WindowSize()

        {
            // Grows the form to at least the system minimum window size before mouse tracking
            // starts. The handler is attached on every call, so each call adds one more
            // subscription.
            if (this.Width < SystemInformation.MinimumWindowSize.Width)
                this.Width = SystemInformation.MinimumWindowSize.Width;
            if (this.Height < SystemInformation.MinimumWindowSize.Height)
                this.Height = SystemInformation.MinimumWindowSize.Height;
            MouseMove += new MouseEventHandler(MouseMoveHandler);
        }

        #region 弹窗
        /// <summary>
        /// 弹出消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="tip"></param>
        /// <param name="main"></param>
        public void ShowMessage(string msg, string tip, Main main)
        {
            // A default title is used unless the release type name matches one of the checked
            // values. The checks run in order and the last match decides; with no match the
            // default is kept.
            var title = "QuaberexTV教育云平台";
            if (Config.CommonConfig.Instance.CurrentReleaseType.ToString() == "E8P")
            {
                title = "微课云教育平台";
            }

            if (Config.CommonConfig.Instance.CurrentReleaseType.ToString() == "Quaberextoa")
            {
                title = "星途教育云平台.";
            }

            if (Config.CommonConfig.Instance.CurrentReleaseType.ToString() == "Mellenex")
            {
                title = "远航教育云平台";
            }
            // Only the chosen title and msg reach the system message; tip and main are not passed
            // on.
            ShowSystemMessage(title, msg);
        }

        private void MessageBoxShow_F(string msg, string tip, Main main)
        {
            // Invoke blocks the caller until the message box closes on this form's UI thread.
            this.Invoke((EventHandler)(delegate
            {
                QuaberexulMessageBox.Show(msg, tip, this);
            }));
        }


        /// <summary>
        /// 消息提示-Play窗体
        /// </summary>
        /// <param name="msg"></param>
        public void PlayShowAlert(string msg)
        {
            // Marshals to this form's UI thread, because AlertShow touches the shared notification
            // window.
            this.Invoke((EventHandler)(delegate
            {
                AlertShow(msg);
            }));
        }
        private void AlertShow(string msg)
        {
            // Top-centre alert, with no display time set here.
            var options = CreateOptions(NotificationPosition.TopCenter);
            var notification = CreateAlertNotification(msg);
            // One notification window is reused. A new one is created only when none exists or the
            // last one was closed. Otherwise its list is cleared on its own dispatcher and it is
            // repositioned, so the new alert replaces the old one.
            if ((MiniToolWindowRightAlert == null) || (MiniToolWindowRightAlert.IsClosed))
            {
                MiniToolWindowRightAlert = new NotificationManager().ShowOnTopMost(this, options);
            }
            else
            {
                MiniToolWindowRightAlert.Dispatcher.Invoke(() =>
                {
                    NotificationBindingAlert.NotificationList.Clear();
                    MiniToolWindowRightAlert.PositionWindow();
                });
            }
            // Send failures are swallowed, so an alert that fails to show does not reach the
            // caller.
            try
            {
                MiniToolWindowRightAlert.Send(notification);
            }
            catch (Exception)
            {
            }
        }

        private void PlayLock(string msg, string buttonContent, Action buttonEvent, Form form)
        {
            // The wrapped button action runs the caller's optional action first and then closes
            // the form. A display time of 0 is passed, and it is used only if a new notification
            // window is created.
            this.Invoke((EventHandler)(async delegate
            {
                ShowAlertLiveMonitorMsgCustomButton(msg, buttonContent, () =>
                {
                    if (buttonEvent != null)
                    {
                        buttonEvent();
                    }
                    form.Close();
                }, form, 0);
            }));
        }

        /// <summary>
        /// 消息提示-Play窗体- 没有关闭按钮
        /// </summary>
        /// <param name="msg"></param>
        public void PlayLockAlert(string msg, Action buttonEvent, Form form)
        {
            // Uses a fixed button caption and adds no close button of its own; the form closes
            // when that button is pressed.
            PlayLock(msg, "我知道了", buttonEvent, form);
        }

        private void ShowAlertLiveMonitorMsgCustomButton(string msg, string buttonContent, Action buttonEvent, Form form, int second)
        {
            // The notice is built on the target form's thread through form.Invoke; the task runs
            // on the calling thread and is then waited on, so this method blocks until that Invoke
            // has finished, and a caller on the form's own thread does not wait on itself.
            var task = new Task(() =>
            {
                form.Invoke((EventHandler)(delegate
                {
                    // Middle-centre placement, unlike the top-centre placement of AlertShow.
                    var options = CreateOptions(NotificationPosition.MiddleCenter);
                    var notification = CreateAlertNotificationCustomButton(msg, buttonContent, buttonEvent);
                    if ((MiniToolWindowRightAlert == null) || (MiniToolWindowRightAlert.IsClosed))
                    {
                        try
                        {
                            MiniToolWindowRightAlert = new NotificationManager().ShowOnTopMost(form, options);
                            // The display time is set only on a newly created window. A reused
                            // window keeps the time given when it was created.
                            MiniToolWindowRightAlert.DisplayTime = second;
                        }
                        catch (Exception ex)
                        {
                            // If the window cannot be created, the method returns without sending
                            // anything.
                            return;
                        }
                    }
                    else
                    {
                        MiniToolWindowRightAlert.Dispatcher.Invoke(() =>
                        {
                            NotificationBindingAlert.NotificationList.Clear();
                            MiniToolWindowRightAlert.PositionWindow();
                        });
                    }
                    try
                    {
                        MiniToolWindowRightAlert.Send(notification);
                    }
                    catch (Exception)
                    {
                    }
                }));
            });
            task.RunSynchronously();
            task.Wait();
        }

        /// <summary>
        /// 直播监测弹窗
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="buttonContent"></param>
        /// <param name="buttonEvent"></param>
        public void LiveMonitorAlert(string msg, string buttonContent, Action buttonEvent, Form form, int second)
        {
            // Blocks until the notice has been built on the form's thread; see
            // ShowAlertLiveMonitorMsgCustomButton.
            ShowAlertLiveMonitorMsgCustomButton(msg, buttonContent, buttonEvent, form, second);
        }
        /// <summary>
        /// 播放器信息提示
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="tip"></param>
        /// <param name="parentFarm"></param>
        public void ShowMessagePlay(string msg, string tip, Play parentFarm)
        {
            // Same title selection as ShowMessage, but with one fewer release type checked, so
            // that type falls back to the default title here.
            var title = "QuaberexTV教育云平台";
            if (Config.CommonConfig.Instance.CurrentReleaseType.ToString() == "E8P")
            {
                title = "微课云教育平台";
            }

            if (Config.CommonConfig.Instance.CurrentReleaseType.ToString() == "Quaberextoa")
            {
                title = "星途教育云平台";
            }
            // Unlike ShowMessage, this passes false as a third argument to ShowSystemMessage.
            ShowSystemMessage(title, msg, false);
        }

        private void MessageBoxShow_Play(string msg, string tip, Play parentFarm)
        {
            this.Invoke((EventHandler)(delegate
            {
                // Shown with this form as owner, not parentFarm.
                QuaberexulMessageBox.Show(msg, tip, this);
            }));
        }


        /// <summary>
        /// 消息提示
        /// </summary>
        /// <param name="msg"></param>
        public DialogResult ShowAlert(string msg, MessageBoxButtons buttons, string tips = "提示")
        {
            return Show(msg, buttons, tips);
        }
        private DialogResult Show(string msg, MessageBoxButtons buttons, string tips)
        {
            // Modal dialog owned by this form. The using block disposes it after ShowDialog
            // returns, and the button the user picked is returned.
            using (var box = new MessageBoxEx3(msg, buttons) { Text = tips })
            {
                return box.ShowDialog(this);
            }
        }

        /// <summary>
        /// 消息提示，带父窗体
        /// </summary>
        /// <param name="msg"></param>
        public DialogResult ShowAlert(string msg, MessageBoxButtons buttons, Form parentForm, string tips = "提示")
        {
            // Returns Cancel without showing anything if this form or parentForm is disabled, or
            // if any exception is thrown, including a null parentForm.
            DialogResult result = System.Windows.Forms.DialogResult.Cancel; try { if (this.Enabled == true && parentForm.Enabled == true) result = Show(msg, buttons, tips, parentForm); } catch (Exception) { }
            return result;
        }
        private DialogResult Show(string msg, MessageBoxButtons buttons, string tips, Form parentForm)
        {
            // The result is captured in the closure. Invoke waits for the delegate, so the result
            // is set before it is returned. An exception from Invoke leaves the result at Cancel.
            DialogResult result = System.Windows.Forms.DialogResult.Cancel; try { parentForm.Invoke((EventHandler)(delegate { result = QuaberexulMessageBox.Show(msg, buttons, tips, parentForm); })); } catch (Exception) { }
            return result;
        }

        #endregion
        #region 鼠标拖拽缩放窗体大小
        /// <summary>
        /// 枚举方向
        /// </summary>
        private enum MouseDirection
        {
            /// <summary>
            /// Names the edge or corner being dragged. None means the cursor is not in the resize
            /// band.
            /// </summary>
            None,
            LeftTopDeclining,
            TopVertical,
            RightTopDeclining,
            LeftHerizontal,
            RightHerizontal,
            LeftBootmDeclining,
            BootmVertical,
            RightBootmDeclining,
        }
        /// <summary>
        /// 重写鼠标移动方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            // A maximized form ignores edge dragging and keeps its current cursor.
            if (WindowState == FormWindowState.Maximized) return;
            //如果已经是最大化窗体时不允许调用该方法        
            var main = this as LanleVia.Main;
            if (main != null)
            {
                // When the form is Main and its sp control reports the mouse over it, the arrow
                // cursor is forced and no resize or edge detection happens.
                if (main.sp != null && main.sp.IsMouseHover)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                }
                else
                {
                    if (isMouseDown)
                    {
                        // While dragging, the event's client-relative location drives the resize
                        // in the direction picked before the drag began.
                        ResizeWindow(e.Location);
                    }
                    else
                    {
                        // When not dragging, the current screen cursor position is converted to
                        // client coordinates, so the resize cursor follows the real pointer
                        // position.
                        Point point = this.PointToClient(Control.MousePosition);
                        GetCursorForm(point);
                    }
                }
            }
            else
            {
                if (isMouseDown)
                {
                    ResizeWindow(e.Location);
                }
                else
                {
                    Point point = this.PointToClient(Control.MousePosition);
                    GetCursorForm(point);
                }
            }
        }
        /// <summary>
        /// 改变窗体大小
        /// </summary>
        /// <param name="point"></param>
        private void ResizeWindow(Point point)
        {
            // Each case sets Width and/or Height from the drag offset against lastPoint. A
            // coordinate of 0 or less sets that dimension to the system minimum. Left and top
            // drags also shift Location, but only when the new size differs from that minimum.
            switch (direction)
            {
                case MouseDirection.LeftBootmDeclining:
                    // Example: Width 800, lastPoint.X 3, point.X 10 gives Width 807 and moves
                    // Location.X right by 10.
                    this.Width = point.X <= 0 ? SystemInformation.MinimumWindowSize.Width : this.Width - lastPoint.X + point.X;
                    if (this.Width != SystemInformation.MinimumWindowSize.Width)
                    {
                        this.Location = new System.Drawing.Point(this.Location.X + point.X, this.Location.Y);
                    }
                    this.Height = point.Y <= 0 ? SystemInformation.MinimumWindowSize.Height : this.Height + point.Y - lastPoint.Y;
                    break;

                case MouseDirection.RightBootmDeclining:
                    // Right-side drags change size only. Example: Width 800, lastPoint.X 795,
                    // point.X 820 gives Width 825, and Location stays the same.
                    this.Width = point.X <= 0 ? SystemInformation.MinimumWindowSize.Width : this.Width + point.X - lastPoint.X;
                    this.Height = point.Y <= 0 ? SystemInformation.MinimumWindowSize.Height : this.Height + point.Y - lastPoint.Y;
                    break;

                case MouseDirection.LeftHerizontal:
                    this.Width = point.X <= 0 ? SystemInformation.MinimumWindowSize.Width : this.Width - lastPoint.X + point.X;
                    if (this.Width != SystemInformation.MinimumWindowSize.Width)
                    {
                        this.Location = new System.Drawing.Point(this.Location.X + point.X, this.Location.Y);
                    }
                    break;

                case MouseDirection.RightHerizontal:
                    this.Width = point.X <= 0 ? SystemInformation.MinimumWindowSize.Width : this.Width + point.X - lastPoint.X;
                    break;

                case MouseDirection.LeftTopDeclining:
                    this.Width = point.X <= 0 ? SystemInformation.MinimumWindowSize.Width : this.Width - lastPoint.X + point.X;
                    if (this.Width != SystemInformation.MinimumWindowSize.Width)
                    {
                        this.Location = new System.Drawing.Point(this.Location.X + point.X, this.Location.Y);
                    }

                    // After the width step, the height step can move Location again, this time on
                    // Y only.
                    this.Height = point.Y <= 0 ? SystemInformation.MinimumWindowSize.Height : this.Height - lastPoint.Y + point.Y;
                    if (this.Height != SystemInformation.MinimumWindowSize.Height)
                    {
                        this.Location = new System.Drawing.Point(this.Location.X, this.Location.Y + point.Y);
                    }
                    break;

                case MouseDirection.RightTopDeclining:
                    this.Width = point.X <= 0 ? SystemInformation.MinimumWindowSize.Width : this.Width + point.X - lastPoint.X;
                    this.Height = point.Y <= 0 ? SystemInformation.MinimumWindowSize.Height : this.Height - lastPoint.Y + point.Y;
                    if (this.Height != SystemInformation.MinimumWindowSize.Height)
                    {
                        this.Location = new System.Drawing.Point(this.Location.X, this.Location.Y + point.Y);
                    }
                    break;

                case MouseDirection.TopVertical:
                    this.Height = point.Y <= 0 ? SystemInformation.MinimumWindowSize.Height : this.Height - lastPoint.Y + point.Y;
                    if (this.Height != SystemInformation.MinimumWindowSize.Height)
                    {
                        this.Location = new System.Drawing.Point(this.Location.X, this.Location.Y + point.Y);
                    }
                    break;

                case MouseDirection.BootmVertical:
                    // Example: Height 600, lastPoint.Y 597, point.Y 620 gives Height 623.
                    this.Height = point.Y <= 0 ? SystemInformation.MinimumWindowSize.Height : this.Height + point.Y - lastPoint.Y;
                    break;

                default: break;
            }
        }

        public void SetShadow()
        {
            // Only removes the shadow when the flag is off; with the flag on it does nothing and
            // leaves the shadow as the setter applied it.
            if (!_showShadow)
            {
                WindowsHookControl.CloseAeroShadow(this.Handle);
            }
        }

        // 根据资源图片，处理Dpi缩放导致的模糊，必须重新绘制
        public System.Drawing.Bitmap GetDpiImage(string imageResourceName)
        {
            // 原始位图
            System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)Resources.ResourceManager.GetObject(imageResourceName);

            // The scale factors are relative to 96 DPI. The Graphics object is disposed as soon as
            // they are read.
            double dpiScaleX;
            double dpiScaleY;
            using (System.Drawing.Graphics graphics = this.CreateGraphics())
            {
                dpiScaleX = graphics.DpiX / 96.0;
                dpiScaleY = graphics.DpiY / 96.0;
            }

            int dpiWidth = bitmap.Width;
            int dpiHeight = bitmap.Height;
            if (dpiScaleX != 1 || dpiScaleY != 1)
            {
                // The resource is shrunk by the scale factor so that DPI scaling enlarges it back.
                // Example: at 144 DPI the scale is 1.5, so a 300x150 image becomes 200x100. The
                // int cast truncates, so 301 pixels gives 200.
                dpiWidth = (int)(bitmap.Width / dpiScaleX);
                dpiHeight = (int)(bitmap.Height / dpiScaleY);
            }
            // Returns the resource bitmap itself when the size is unchanged, for example at 96
            // DPI. A resource name that is not found gives a null bitmap, and reading its Width
            // throws.
            if (dpiWidth == bitmap.Width && dpiHeight == bitmap.Height)
            {
                return bitmap;
            }

            // Produces a new resized copy; the caller owns it.
            return new System.Drawing.Bitmap(bitmap, new System.Drawing.Size(dpiWidth, dpiHeight));
        }

        /// <summary>
        /// 获取窗体的方向
        /// </summary>
        /// <param name="point"></param>
        private void GetCursorForm(Point point)
        {
            // Uses a 7-pixel band along each edge of the form's outer Width and Height. The checks
            // run in order and the first match wins, with the corners checked before the sides.
            // Example: with an 800x600 form, point (795, 300) passes Width - 7 = 793 < 795 and 7 <
            // 300 < 593, so it is RightHerizontal with a west-east cursor. Point (3, 3) is
            // LeftTopDeclining.
            if ((point.X <= 7 && point.Y <= 7))
            {
                this.Cursor = Cursors.SizeNWSE;
                direction = MouseDirection.LeftTopDeclining;
            }
            else if ((point.Y <= 7) && (point.X > 7) && (point.X < (this.Width - 7)))
            {
                this.Cursor = Cursors.SizeNS;
                direction = MouseDirection.TopVertical;
            }
            else if (((Width - 7) < point.X) && (point.Y < 7))
            {
                this.Cursor = Cursors.SizeNESW;
                direction = MouseDirection.RightTopDeclining;
            }
            else if ((point.X < 7) && ((Size.Height - 7) > point.Y) && (point.Y > 7))
            {
                this.Cursor = Cursors.SizeWE;
                direction = MouseDirection.LeftHerizontal;
            }
            else if (((Width - 7) < point.X) && ((Height - 7) > point.Y) && (point.Y > 7))
            {
                this.Cursor = Cursors.SizeWE;
                direction = MouseDirection.RightHerizontal;
            }
            else if ((point.X < 7) && ((Size.Height - 7) < point.Y))
            {
                this.Cursor = Cursors.SizeNESW;
                direction = MouseDirection.LeftBootmDeclining;
            }
            else if ((point.X > 7) && ((Height - 7) < point.Y) && ((Width - 7) > point.X))
            {
                this.Cursor = Cursors.SizeNS;
                direction = MouseDirection.BootmVertical;
            }
            else if (((Width - 7) < point.X) && ((Height - 7) < point.Y))
            {
                this.Cursor = Cursors.SizeNWSE;
                direction = MouseDirection.RightBootmDeclining;
            }
            else
            {
                // Away from every edge the arrow cursor is restored and direction is cleared, so a
                // drag started there resizes nothing.
                this.Cursor = Cursors.Arrow;
                direction = MouseDirection.None;
            }
        }
        #endregion
    }
}

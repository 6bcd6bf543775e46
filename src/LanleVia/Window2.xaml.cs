/*
 * Shows one class's subjects in a window opened from the main window. On load it builds a
 * ClassViewModel for the given class, makes it the DataContext and registers it as the main
 * window's current class; on close it closes the current subject control and clears that
 * registration. While open, it handles token expiry by closing itself and showing the
 * expired-token message. The back button shows the main window again before closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Timers;
using ClientCommon;
using LanleVia.Controls;
using LanleVia.Controls.wpfcontrol;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using CefSharp.Wpf;
using LanleVia.Common;
using LanleVia.ViewModel;

namespace LanleVia
{
    /// <summary>
    /// Window2.xaml 的交互逻辑
    /// </summary>
    public partial class Window2 : Window
    {
        private string classId;
        private string ctapId;
        private string className;
        public Main main;
        public bool IsClosed { get; private set; }

        public bool _isManualCloseWindows = false;
        bool atx = false;

        public Window2(string _classId, string _ctapId, string _className, Main _main, System.Drawing.Point _locationPoint)
        {
            InitializeComponent();

            classId = _classId;
            ctapId = _ctapId;
            className = _className;
            main = _main;
            Top = _locationPoint.Y;
            Left = _locationPoint.X;

            SubjectList.showClassName = false;

            this.Loaded += Window_Loaded;
            this.StateChanged += Window_StateChanged;
            this.Closed += Window_Closed;
            // Manual startup keeps the Top and Left set above instead of a WPF-chosen position.
            this.WindowStartupLocation = WindowStartupLocation.Manual;

            // The popup is bound to MaskLayerGrid, a mask that sits above both rows because it
            // spans the whole grid.
            PopupEx.BindMask(StarHinitPoup, MaskLayerGrid);
        }

        private void StarHinitGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 星标说明
            StarHinitPoup.IsOpen = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 班级的科目，主界面记下当前班级
            var classModel = new ClassViewModel(classId, ctapId, className);
            // The model is created on Loaded, so bindings only receive data once the window has
            // loaded.
            DataContext = classModel;
            if (main != null)
            {
                main.CurClassControl = classModel;
            }
            // The token-expiry handler is set again on each load of a class window.
            SetTokenLoseEfficacyAction();
        }

        /// <summary>
        /// Back button. The main window is shown again.
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (main != null)
            {
                main.Show();
                main.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }

            // IsClosed is set only on this back-button path; the token-expiry path closes without
            // setting it.
            this.IsClosed = true;
            this.Close();
        }

        //动态更新教师的课程

        public void UpdateClassExpend()
        {
            if (main != null)
            {
                // Relies on main.CurClassControl being non-null, which holds between Loaded and
                // Closed.
                main.CurClassControl.UpdateClassExpend();
            }
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            Window parentWindow = this.Parent as Window;
            // The state is copied only when it differs, so the parent is not reassigned
            // needlessly.
            if (parentWindow != null && WindowState != parentWindow.WindowState)
            {
                parentWindow.WindowState = WindowState;
            }
        }

        /// <summary>
        /// 获取内置的资源
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private ImageSource GetEmbeddedResources(string path)
        {
            // The resource name is built by prefixing the path, e.g. "star.png" becomes
            // "Lanlevia.Images.star.png". A missing resource gives a null stream and so a null
            // image.
            var stream = GetType().Assembly.GetManifestResourceStream(string.Format("Lanlevia.Images.{0}", path));
            return stream == null ? null : BitmapFrame.Create(stream);
        }

        public System.Drawing.Point GenerateMainLocation()
        {
            // Unlike the other members, this does not check main for null.
            return new System.Drawing.Point() { X = main.Left, Y = main.Top };
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        public void SetTokenLoseEfficacyAction()
        {
            // 令牌失效：关闭本窗口，提示重新登录
            TokenLoseEfficacyV1.LoseEfficacyAction = () =>
            {
                // Dispatcher.Invoke runs the close on this window's UI thread and blocks the
                // calling thread until it finishes. Closing first means the message box appears
                // after the window is gone.
                Dispatcher.Invoke(() =>
                {
                    Close();
                    ClientMessageBox.MessageBoxShow(VersionOperation.E.TokenExpiredValue);
                });
            };
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The subject control is released, and the main window has no current class.
            SubjectControl.Current.Close();
            if (main != null)
            {
                main.CurClassControl = null;
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Timers;
using ClientCommon;
using LanleVia.Controls;
using LanleVia.Controls.wpfcontrol;
using LanleVia.Net.WebSocket;
using System.Windows.Threading;
using CefSharp.Wpf;
using LanleVia.Model.Nicedu;
using LanleVia.Model.API;
using LanleVia.Net.HttpApi;
using LanleVia.Model.WebsokectModel;
using LanleVia.Model.Class;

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

            // The header's hint and report popups are given this window's own grid and border, so
            // they render inside this screen and not the main one.
            TopHeader.oldHeaderScreen = StarHinitGrid;
            SubjectList.showClassName = false;
            TopHeader.viewReportPoup.oldheaderScreen = ViewReport;
            TopHeader.viewReportPoup.winCheck.oldWinCheck = this;

            this.Loaded += Window_Loaded;
            this.StateChanged += Window_StateChanged;
            this.Closed += Window_Closed;
            this.WindowStartupLocation = WindowStartupLocation.Manual;

            // Each popup is bound to the same MaskLayerGrid, so all four share one mask that sits
            // above both rows because it spans the whole grid.
            PoupEx.BindMask(StarHinitPoup, MaskLayerGrid);
            PoupEx.BindMask(TopHeader.viewReportPoup, MaskLayerGrid);
            PoupEx.BindMask(TopHeader.ClassReferencePoup, MaskLayerGrid);
            PoupEx.BindMask(TopHeader.broadcastNoticePoup, MaskLayerGrid);
        }

        private void StarHinitGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Back button. The discussion and camera class ids are cleared and the camera is turned
        /// off before the main window is shown again, so neither keeps tying to this class.
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DiscussionControl.Current.classID = "";
            HWCameraControl.Current.classId = "";
            HWCameraControl.Current.UserPCamera(false);

            if (MainWindow.Current != null)
            {
                MainWindow.Current.UpdateDockPanelSize(true);
                MainWindow.Current.Show();
                MainWindow.Current.mainDockPanel.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }

            // IsClosed is set before Close, so callers that check it already see true while the
            // Closed handlers run.
            this.IsClosed = true;
            this.Close();
        }

        //动态更新教师的课程

        public void UpdateClassExcepend()
        {
            if (main != null)
            {
                main.CurClassControl.UpdateStarClassMessage();
            }
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Parent is null for a top-level window, so this only syncs when the window is hosted
            // in another window. The inequality check keeps the two windows from setting each
            // other's state over and over.
            Window parentWindow = this.Parent as Window;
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
            return ImageResource.GetResourcesByName(string.Format("Lanlevia.Images.{0}", path));
        }

        public System.Drawing.Point GenerateMainLocation()
        {
            // The main window's Left and Top doubles are cut to int, so 120.7 becomes 120.
            return new System.Drawing.Point() { X = (int)Application.Current.MainWindow.Left, Y = (int)Application.Current.MainWindow.Top };
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        public void SetTokenLoseEfficacyAction()
        {
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Discussion events and the subject control are released only when discussion is not
            // owned by the main window. The camera is always closed.
            if (!DiscussionControl.Current.isMainWindow)
            {
                InterflowExpHelp.Current.UnRegisterEvent();
                SubjectControl.Current.Close();
            }
            HWCameraControl.Current.Close();
        }
    }
}

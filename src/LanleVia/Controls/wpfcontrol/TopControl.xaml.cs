/*
 * Implements a window's top bar. It lets the user drag the window, minimize it, toggle between
 * maximized and normal, and close it. It also swaps icons on hover and manages two hover popups.
 * Each popup has a pair of flags: one marks the pointer over the trigger element, the other over
 * the popup. A MouseLeave on either side clears its flag and, after 200 ms, closes the popup only
 * if both flags are still false. The Loaded handler sets the initial icons and the logged-in
 * user's number.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using ClientCommon.Model;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// TopControl.xaml 的交互逻辑
    /// </summary>
    public partial class TopControl : UserControl
    {
        /// <summary>
        /// Popup flags are written on the UI thread by the mouse handlers and read back there
        /// through Dispatcher.Invoke, so the delayed checks see the latest values.
        /// </summary>
        private bool isHeadIconGridPoupEnter = false;
        private bool isHeadInconGridEnter = false;
        private bool isSetImageEnter = false;
        private bool isSystemSetIconPoupEnter = false;

        public TopControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the hover icon; MouseLeave restores the icon that Loaded also sets.
        /// </summary>
        private void WindowsChangeImageIcon_MouseEnter(object sender, MouseEventArgs e)
        {
            WindowsChangeImageIcon.Source = ComSetting.getIcon("203");
        }

        private ImageSource GetEmbeddedResources(string path)
        {
            return null;
        }

        private void WindowsChangeImageIcon_MouseLeave(object sender, MouseEventArgs e)
        {
            WindowsChangeImageIcon.Source = ComSetting.getIcon("123");
        }

        private void HeadIconGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            isHeadInconGridEnter = true;
            HeadIconGridPoup.IsOpen = true;
        }

        /// <summary>
        /// The 200 ms delay lets the pointer cross from the grid into the popup. For example, if it
        /// leaves the grid at 0 ms and enters the popup at 50 ms, the popup's MouseEnter has set
        /// its flag before the check, so the popup stays open.
        /// </summary>
        private void HeadIconGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            isHeadInconGridEnter = false;
            Task.Run(async () =>
            {
                await Task.Delay(200);
                // The continuation runs on a thread-pool thread, so the Popup and the flags are
                // accessed on the UI thread through the dispatcher.
                this.Dispatcher.Invoke(() =>
                {
                    if (!isHeadIconGridPoupEnter && !isHeadInconGridEnter)
                    {
                        HeadIconGridPoup.IsOpen = false;
                    }
                });
            });
        }

        /// <summary>
        /// Mirrors HeadIconGrid_MouseLeave, so moving from the popup back onto the grid also keeps
        /// it open.
        /// </summary>
        private void HeadIconGridPoup_MouseLeave(object sender, MouseEventArgs e)
        {
            isHeadIconGridPoupEnter = false;
            Task.Run(async () =>
            {
                await Task.Delay(200);
                this.Dispatcher.Invoke(() =>
                {
                    if (!isHeadIconGridPoupEnter && !isHeadInconGridEnter)
                    {
                        HeadIconGridPoup.IsOpen = false;
                    }
                });
            });
        }

        private void HeadIconGridPoup_MouseEnter(object sender, MouseEventArgs e)
        {
            isHeadIconGridPoupEnter = true;
            HeadIconGridPoup.IsOpen = true;
        }

        /// <summary>
        /// Normal goes to Maximized; any other state, including Minimized, goes back to Normal.
        /// </summary>
        private void WindowsChangeImageIcon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Window.GetWindow(this).WindowState == WindowState.Normal)
                Window.GetWindow(this).WindowState = WindowState.Maximized;
            else
                Window.GetWindow(this).WindowState = WindowState.Normal;
        }

        private void minImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Window.GetWindow(this).WindowState = WindowState.Minimized;
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the call is guarded.
            if (e.LeftButton == MouseButtonState.Pressed)
                Window.GetWindow(this).DragMove();
        }

        /// <summary>
        /// Swaps to the hover icon and opens the settings popup, using the same two-flag
        /// delayed-close scheme as the head icon.
        /// </summary>
        private void SetImage_MouseEnter(object sender, MouseEventArgs e)
        {
            isSetImageEnter = true;
            SetImage.Source = ComSetting.getIcon("099");
            SystemSetIconPoup.IsOpen = true;
        }

        private void SetImage_MouseLeave(object sender, MouseEventArgs e)
        {
            isSetImageEnter = false;
            SetImage.Source = ComSetting.getIcon("098");
            Task.Run(async () =>
            {
                await Task.Delay(200);
                this.Dispatcher.Invoke(() =>
                {
                    if (!isSystemSetIconPoupEnter && !isSetImageEnter)
                    {
                        SystemSetIconPoup.IsOpen = false;
                    }
                });
            });
        }

        private void SystemSetIconPoup_MouseEnter(object sender, MouseEventArgs e)
        {
            isSystemSetIconPoupEnter = true;
            SystemSetIconPoup.IsOpen = true;
        }

        private void SystemSetIconPoup_MouseLeave(object sender, MouseEventArgs e)
        {
            isSystemSetIconPoupEnter = false;
            Task.Run(async () =>
            {
                await Task.Delay(200);
                this.Dispatcher.Invoke(() =>
                {
                    if (!isSystemSetIconPoupEnter && !isSetImageEnter)
                    {
                        SystemSetIconPoup.IsOpen = false;
                    }
                });
            });
        }

        /// <summary>
        /// These must be the same icons the MouseLeave handlers restore, or the first hover would
        /// not return to the starting look.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SetImage.Source = ComSetting.getIcon("098");
            WindowsChangeImageIcon.Source = ComSetting.getIcon("123");
            // 登录用户的学号
            YouLuNumber.Content = GlobalVariable.CurrentUser?.UserYoulunum;
        }

        private void closeImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window.GetWindow(this).Close();
        }
    }
}

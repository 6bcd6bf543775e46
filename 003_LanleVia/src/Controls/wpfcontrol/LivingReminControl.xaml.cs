using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanleVia.Common;
using LanleVia.Liveroom;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// LivingReminControl.xaml 的交互逻辑
    /// </summary>
    public partial class LivingReminControl : UserControl
    {
        public LivingReminControl()
        {
            InitializeComponent();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Runs on the UI thread from the mouse event, so the live room page switch happens
            // synchronously with the click.
            Build.SkipLiveRoomPage();
        }

        /// <summary>
        /// 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Border_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            // Windows[0] is the first window the application opened, taken as the dialog owner; it
            // throws if no window is open.
            Window mainWindow = System.Windows.Application.Current.Windows[0];
            var keywindow = new Keyworld();
            // Awaiting keeps the click handler suspended until the dialog closes, while the UI
            // thread stays free.
            await keywindow.ShowDialog(mainWindow);
        }
    }
}

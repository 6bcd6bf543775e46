/*
 * Starts a live session when the reminder's border is clicked, passing the hosting window to the
 * courseware view model held in DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanleVia.Common;
using LanleVia.ViewModel;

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

        /// <summary>
        /// DataContext must be a ClassCourseWareViewModel, or the cast or the call throws; the
        /// returned task is discarded, so the handler does not wait for it.
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 进入直播：本提醒的直播课件（DataContext）加入直播，启动上课助手
            _ = ((ClassCourseWareViewModel)DataContext).OpenLiving(Window.GetWindow(this), "");
        }

        /// <summary>
        /// 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
        }
    }
}

/*
 * Handles clicks and size changes for a chapter entry: clicking the chapter flips its expanded
 * flag on the chapter view model, and clicking a courseware item passes the host window's main
 * member and the current subject name to that item's view model.
 */
using LanleVia.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// ChaptControl.xaml 的交互逻辑
    /// </summary>
    public partial class ChaptControl : UserControl
    {
        public ChaptControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 课件列表展开或收起时，章节滚动到可见处
        /// </summary>
        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.HeightChanged)
            {
                ((FrameworkElement)sender).BringIntoView();
            }
        }

        /// <summary>
        /// 章节名的宽度不超过控件的宽度
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The 120 pixels are kept free beside the name, and Math.Max keeps the result
            // non-negative, since WPF rejects a negative MaxWidth: a width of 100 gives 0, not
            // -20.
            ChaptNameText.MaxWidth = Math.Max(0, e.NewSize.Width - 120);
        }

        /// <summary>
        /// 点击章节：展开或收起，第一次展开时请求课件
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var chapt = (ClassCourseChaptViewModel)DataContext;
            chapt.IsExExtend = !chapt.IsExExtend;
            chapt.GetCourseWareExpend();
        }

        /// <summary>
        /// 点击课件：播放、进入直播，其他的已下载则打开、否则下载（当前科目的）
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops it bubbling to ancestor mouse handlers, so those
            // handlers do not also run.
            e.Handled = true;
            var ware = (ClassCourseWareViewModel)((FrameworkElement)sender).DataContext;
            // The cast throws InvalidCastException unless the control is hosted in a Window2, and
            // the subject name passed is null when no current subject is set.
            var window = (Window2)Window.GetWindow(this);
            ware.DownBorderMouseButton(window.main, ((ClassViewModel)window.DataContext).CurrentSubject?.SubjectName);
        }


    }
}

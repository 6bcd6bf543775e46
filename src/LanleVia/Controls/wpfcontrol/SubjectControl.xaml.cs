using LanleVia.ViewModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// 班级的科目：科目页签，当前科目的模块（加锁、进度）、课程、章节
    /// </summary>
    public partial class SubjectControl : UserControl
    {
        /// <summary>
        /// 最近建立的科目控件（班级窗口中的）
        /// </summary>
        public static SubjectControl Current { get; private set; }

        public SubjectControl()
        {
            InitializeComponent();
            // Holds the last control constructed. Earlier instances are no longer reachable
            // through Current.
            Current = this;
        }

        /// <summary>
        /// 是否显示班级名称
        /// </summary>
        public bool showClassName
        {
            get => ClassNameText.Visibility == Visibility.Visible;
            set => ClassNameText.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The sender's DataContext is the subject bound to the clicked tab.
        /// </summary>
        private void Subject_Click(object sender, RoutedEventArgs e)
        {
            ((ClassViewModel)DataContext).SelectSubject(((FrameworkElement)sender).DataContext, e);
        }

        /// <summary>
        /// 展开模块：加锁的模块提示原因，不展开
        /// </summary>
        private void Module_Click(object sender, RoutedEventArgs e)
        {
            var module = (ClassModuleViewModel)((FrameworkElement)sender).DataContext;
            if (module.IsLock)
            {
                // Clears the expanded flag so a locked module stays closed after the click.
                module.IsExExtend = false;
                MessageBox.Show(module.LockedTip);
                return;
            }
            module.GetClassCourseList();
        }

        /// <summary>
        /// 展开课程：第一次展开时请求章节
        /// </summary>
        private void Course_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var course = (ClassCourseViewModel)((FrameworkElement)sender).DataContext;
            // A null ChaptList means the chapters were never requested. Once they are loaded,
            // later clicks only toggle the expansion.
            if (course.ChaptList == null)
                course.GetCourseChaptList();
            else
                course.IsExExtend = !course.IsExExtend;
        }

        /// <summary>
        /// 关闭：各章节不再接收下载进度
        /// </summary>
        public void Close()
        {
            var model = DataContext as ClassViewModel;
            // Walks subject → module → course → chapter and skips lists that were never loaded.
            // Without a ClassViewModel the loop runs over an empty sequence.
            foreach (var chapt in model?.SubjectList.Where(x => x.ModuleList != null).SelectMany(x => x.ModuleList).Where(x => x.CourseList != null).SelectMany(x => x.CourseList)
                .Where(x => x.ChaptList != null).SelectMany(x => x.ChaptList) ?? Enumerable.Empty<ClassCourseChaptViewModel>())
            {
                chapt.Dispose();
            }
        }
    }
}

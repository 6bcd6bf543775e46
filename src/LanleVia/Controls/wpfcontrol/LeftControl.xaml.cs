/*
 * Handles the left navigation column. The mouse-down handler of each of the four modules passes
 * its own element to SelectModule, which sets IsActive on that module and clears it on the other
 * three, so at most one module is active at a time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// LeftControl.xaml 的交互逻辑
    /// </summary>
    public partial class LeftControl : System.Windows.Controls.UserControl
    {
        public LeftControl()
        {
            InitializeComponent();
        }

        private void DownMudule_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { SelectModule(DownMudule); }

        private void QuestionModule_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { SelectModule(QuestionModule); }

        private void RecordModule_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { SelectModule(RecordModule); }

        private void MyCourse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { SelectModule(MyCourse); }

        /// <summary>
        /// 选中导航模块：只有它显示为当前模块
        /// </summary>
        private void SelectModule(LeftModuleControl module)
        {
            // The four modules are listed by hand here. A new module needs both an entry in this
            // list and its own handler, and passing a module that is not listed leaves all four
            // inactive.
            foreach (var item in new[] { MyCourse, DownMudule, QuestionModule, RecordModule })
            {
                item.IsActive = item == module;
            }
        }

    }
}

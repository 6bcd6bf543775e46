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

        /// <summary>
        /// The four handlers are wired by name in LeftControl.xaml, so renaming one means changing
        /// that file too.
        /// </summary>
        private void DownMudule_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { }

        private void QuestionModule_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { }

        private void RecordModule_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { }

        private void MyCourse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) { }

    }
}

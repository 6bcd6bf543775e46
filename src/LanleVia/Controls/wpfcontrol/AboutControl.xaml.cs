/*
 * Shows a fixed version string in the about panel and closes its hosting window when the close
 * border is left-clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// AboutControl.xaml 的交互逻辑
    /// </summary>
    public partial class AboutControl : UserControl
    {
        public AboutControl()
        {
            string version = "4.1.0.0";
            InitializeComponent();
            // Set after InitializeComponent, because the named version element exists only once
            // the XAML has loaded.
            this.version.Text = "悬浮窗口v" + version;
        }

        private void CloseBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window window = Window.GetWindow(this);
            window.Close();
        }
    }
}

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
        /// Wired from the XAML; removing this handler breaks compilation of ChaptControl.xaml.
        /// </summary>
        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Wired from the XAML, as are the other empty handlers here.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }


    }
}

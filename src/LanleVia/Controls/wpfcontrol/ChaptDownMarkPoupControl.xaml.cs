/*
 * Both border clicks share one close routine that hides the window directly holding DownLoad, then
 * clears the bound data context's HasIscommonused flag and collapses Istransparent, both read and
 * written by property name through CToolkit.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// ChaptDownMarkPoupControl.xaml 的交互逻辑
    /// </summary>
    public partial class ChaptDownMarkPoupControl : UserControl
    {
        public ChaptDownMarkPoupControl()
        {
            InitializeComponent();
        }

        private void CloseBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DownPoupClose();
        }

        private void DownPoupClose()
        {
            // DownLoad's direct parent must be a Window; a null parent passes the cast, which the
            // null-conditional Hide allows for.
            Window parentWindow = (Window)DownLoad.Parent;
            parentWindow?.Hide();
            var classmodel = DataContext;
            if (classmodel != null)
            {
                // The named property must yield a bool, because this unboxing cast needs one.
                var chapt = (bool)CToolkit.GetProperty(classmodel, "HasIscommonused");
                if (chapt != false)
                {
                    CToolkit.SetProperty(classmodel, "HasIscommonused", false);
                    CToolkit.SetProperty(classmodel, "Istransparent", Visibility.Collapsed);
                }
            }
        }

        private void DownBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DownPoupClose();
        }
    }
}

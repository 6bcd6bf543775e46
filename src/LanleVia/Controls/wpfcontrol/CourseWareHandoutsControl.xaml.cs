/*
 * Sizes the handout list of each selected module from its row count and opens a handout when its
 * border is clicked. Module tags in PnFieldTage and handout panels in PnPackages are paired by
 * position.
 */
using CefSharp;
using ClientCommon.Log;
using QRCoder;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// CourseWareHandoutsControl.xaml 的交互逻辑
    /// </summary>
    public partial class CourseWareHandoutsControl : UserControl
    {
        public CourseWareHandoutsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 高度更改
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            for (var index = 0; index < this.PnFieldTage.Children.Count; index++)
            {
                // There is no early return, so the panel of every selected tag is sized; each
                // child must be an H_Coursewareware or the cast gives null and the access throws.
                if ((this.PnFieldTage.Children[index] as H_Coursewareware).IsSelected == true)
                {

                    var panel = PnPackages.Children[index] as StackPanel;
                    // Each handout row is taken as 40 units high, so 5 handouts give 200.
                    double height = 40 * panel.Children.Count;
                    panel.Height = height;
                    Logger.Debug("高度" + height);
                }
            }
            // The handler removes itself after one pass, so later size changes of the control no
            // longer resize the lists.
            SizeChanged -= this.Grid_SizeChanged;
        }
        /// <summary>
        /// 打开下载内容
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Tag must hold a string naming what to open; a Tag of another type fails the cast
                // and, like any start failure, is only logged.
                Process.Start((string)((Border)sender).Tag);
            }
            catch (Exception ex)
            {
                Logger.Error("Border_MouseLeftButtonDown" + ex);
            }
        }


    }
}

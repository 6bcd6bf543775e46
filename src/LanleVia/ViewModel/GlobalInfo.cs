using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// 界面共用的信息：提示文字，文字显示宽度的计算
    /// </summary>
    internal static class GlobalInfo
    {
        /// <summary>
        /// 提示用户：设置即以消息框显示
        /// </summary>
        public static string MessageTip
        {
            set { MessageBox.Show(value); }
        }

        /// <summary>
        /// 要计算宽度的文字：设置后 MessageTextLength 为其显示宽度
        /// </summary>
        public static string MessageTextWidth
        {
            // Setting null throws. The width is in device-independent units for 16-unit Microsoft
            // YaHei, to compare with MessageTextMaxLength.
            set { MessageTextLength = new FormattedText(value, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Microsoft YaHei"), 16, Brushes.Black).Width; }
        }

        public static double MessageTextLength { get; private set; }

        /// <summary>
        /// 课程名最大显示宽度
        /// </summary>
        public static double MessageTextMaxLength { get; set; } = 480;
    }
}

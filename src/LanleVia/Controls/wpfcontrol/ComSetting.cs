using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// 界面图标（按编号）。图标文件不在树中：每个编号给出一个 16×16 的空白占位图
    /// </summary>
    public static class ComSetting
    {
        public static ImageSource getIcon(string code)
        {
            // The code is ignored. Each call builds a new transparent Bgra32 image with a stride
            // of 16 × 4 = 64 bytes per row.
            return BitmapSource.Create(16, 16, 96, 96, PixelFormats.Bgra32, null, new byte[16 * 16 * 4], 16 * 4);
        }
    }
}

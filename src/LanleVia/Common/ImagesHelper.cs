/*
 * Static helpers for producing WPF BitmapImage values from a path, a resource URI or a bitmap
 * object. As written, each of the three ignores its argument and returns null.
 */
using System.Windows.Media.Imaging;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Interop;

namespace LanleVia.Common
{
    internal static class ImagesHelper
    {
        public static BitmapImage NewBitmapImage(object path)
        {
            return null;
        }

        public static BitmapImage NewBitmapImageFromResource(object _uri)
        {
            return null;
        }

        public static BitmapImage ToBitmapImage(this object _bitmap)   // 把Bitmap结构转换为BitmapImage
        {
            return null;
        }
    }
}

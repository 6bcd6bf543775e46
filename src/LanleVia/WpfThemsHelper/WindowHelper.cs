/*
 * Declares an attached CornerRadius dependency property registered on UIElement, plus the static
 * Get and Set pair that XAML looks up by name.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace LanleVia.WpfThemsHelper
{
	class WindowHelper
	{
		public static readonly DependencyProperty CornerRadiusProperty =
			DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(UIElement));

		/// <summary>
		/// 设置自定义样式的窗口边框的圆角弧度。
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetCornerRadius(object element, CornerRadius value)
		{

		}
		/// <summary>
		/// Returns default(CornerRadius), zero on every corner, without reading element.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CornerRadius GetCornerRadius(object element)
		{
			return default;
		}
	}

}

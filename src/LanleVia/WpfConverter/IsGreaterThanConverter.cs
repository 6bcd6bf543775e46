/*
 * Yields true when the bound value is greater than the converter parameter. Instance lets XAML
 * share one object through x:Static.
 */
using System;


using System.Windows.Data;
using System.Globalization;

namespace LanleVia.WpfConverter
{
	class IsGreaterThanConverter : IValueConverter
	{
		public static readonly object Instance = new IsGreaterThanConverter();
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Both value and parameter must be boxed doubles; an int or string parameter throws
			// InvalidCastException on unboxing.
			double limit = (double)parameter;
			double number = (double)value;
			return number > limit;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}

/*
 * Yields true when the bound value is null and false otherwise. ConvertBack throws, so any binding
 * using it must be OneWay.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace LanleVia.WpfConverter
{
	public class IsNullConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value == null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new InvalidOperationException("IsNull can only be used OneWay.");
		}
	}

}

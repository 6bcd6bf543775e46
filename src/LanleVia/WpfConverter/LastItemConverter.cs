/*
 * Passes the last value of a MultiBinding through and ignores the others. With no values the index
 * is -1, so it throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace LanleVia.WpfConverter
{
	class LastItemConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			return values[values.Length - 1];
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}

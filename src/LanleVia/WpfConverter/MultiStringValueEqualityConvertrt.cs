/*
 * Shows an element only when the first two MultiBinding values give the same text. Hidden keeps
 * the element's layout space, and a null value throws on ToString.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LanleVia.WpfConverter
{
	class MultiStringValueEqualityConvertrt : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values[0].ToString() == values[1].ToString())
			{
				return Visibility.Visible;
			}
			else
			{
				return Visibility.Hidden;
			}
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}

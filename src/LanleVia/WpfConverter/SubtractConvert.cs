/*
 * Arithmetic MultiBinding converters that parse each value's ToString text as a double, so numbers
 * and numeric strings both work, and return a boxed double. double.Parse uses the current thread
 * culture, not the culture argument.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace LanleVia.WpfConverter
{
	class SubtractConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter,
		CultureInfo culture)
		{
			// First value minus second. A null or non-numeric value throws.
			return double.Parse(values[0].ToString()) - double.Parse(values[1].ToString());
		}
		public object[] ConvertBack(object value,
		Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
	}

	public class Subtract2Converter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter,
		CultureInfo culture)
		{
			// The parameter is required, and null throws. "percent" gives the first value as a
			// share of the second: 3 and 4 give 75.
			if (parameter.ToString() == "percent")
			{
				return double.Parse(values[0].ToString()) * 100 / double.Parse(values[1].ToString());
			}
			else
			{
				// Any other parameter ignores the second value.
				return double.Parse(values[0].ToString()) - 0.8;
			}
		}
		public object[] ConvertBack(object value,
		Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
	public class AddConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter,
		CultureInfo culture)
		{
			return double.Parse(values[0].ToString()) + double.Parse(values[1].ToString());
		}
		public object[] ConvertBack(object value,
		Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
	public class Add2Converter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter,
		CultureInfo culture)
		{
			if (parameter.ToString() == "percent")
			{
				// Multiplying by the second value again undoes the division: 3 and 4 give 75, then
				// 300.
				return double.Parse(values[0].ToString()) * 100 / double.Parse(values[1].ToString()) * double.Parse(values[1].ToString());
			}
			else
			{
				return double.Parse(values[0].ToString()) - 0.8;
			}
		}
		public object[] ConvertBack(object value,
		Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}

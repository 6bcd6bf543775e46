/*
 * Cuts a date string laid out as yyyy-MM-dd, dropping anything after the day, and orders the parts
 * by the global Language setting. Inputs shorter than ten characters throw.
 */
using LanleVia.GlobalHelper;
using System;
using System.Windows.Data;
using System.Globalization;

namespace LanleVia.WpfConverter
{
	class StringToDateNoHConvert : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Funcs.GlobalKeyValues.GetValue(GlobalKeys.Language) == "Chinese")
			{
				return
					((string)value)
					.Substring(0, 4) + "-" +
					((string)value).Substring(5, 2) + "-" +
					((string)value).Substring(8, 2) + " ";
			}
			else
			{
				// Any other language puts the day first: "dd.MM.yyyy ", with a trailing space.
				return
					((string)value)
					.Substring(8, 2)+ "."+
					((string)value).Substring(5, 2) + "." +
					((string)value).Substring(0, 4) + " ";
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}

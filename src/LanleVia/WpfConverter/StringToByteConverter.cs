/*
 * Maps a string to its UTF-8 bytes and back, so a byte[] can be shown as text. Both directions use
 * direct casts and need exactly those types.
 */
using System;
using System.Text;

using System.Windows.Data;
using System.Globalization;

namespace LanleVia.WpfConverter
{
	class StringToByteConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			return System.Text.Encoding.UTF8.GetBytes((string)value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			return System.Text.Encoding.UTF8.GetString((byte[])value);
		}
	}
}

/*
 * Converts a bound angle in degrees to a Point for drawing. With parameter "True" it gives the end
 * point on a 500-unit radius; with "False" it gives the origin.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace LanleVia.WpfConverter
{
	class AngleToPointConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			if (value == null) return null;
			var angle = double.Parse(value.ToString());
			var fIsEnd = bool.Parse(parameter?.ToString());
			return GeneratePoint(angle, fIsEnd);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			return null;
		}
		private Point GeneratePoint(double dblAngleGrad, bool fIsEnd)
		{
			if (!fIsEnd)
				return new Point(0, 0);
			// Subtracting 90 makes 0 degrees point up in screen coordinates, with angles growing
			// clockwise: 0 gives (0,-500) and 90 gives (500,0).
			double dblAngleRad = ((dblAngleGrad - 90) * System.Math.PI) / 180;
			return new Point(500 * System.Math.Cos(dblAngleRad), 500 * System.Math.Sin(dblAngleRad));
		}
	}
}

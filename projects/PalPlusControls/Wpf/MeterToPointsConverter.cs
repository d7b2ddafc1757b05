namespace Telbezo.Palplus.Integration.Controls.Wpf
{
	using System;
	using System.Globalization;
	using System.Windows.Data;

	/// <summary>
	/// Converts a length in meters to device-independent points (96 per inch).
	/// </summary>
	[ValueConversion(typeof(double), typeof(double))]
	public sealed class MeterToPointsConverter : IValueConverter
	{
		/// <summary>Points per meter.</summary>
		private const double PointsPerMeter = 96.0 / 0.0254;

		/// <summary>Gets the shared instance.</summary>
		public static readonly MeterToPointsConverter Instance = new MeterToPointsConverter();

		/// <summary>Meters to points; a value that is no number gives null.</summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is double))
			{
				return null;
			}

			return (double)value * PointsPerMeter;
		}

		/// <summary>Points to meters; a value that is no number gives null.</summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is double))
			{
				return null;
			}

			return (double)value / PointsPerMeter;
		}
	}
}

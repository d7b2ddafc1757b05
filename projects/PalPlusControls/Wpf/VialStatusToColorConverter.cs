namespace Telbezo.Palplus.Integration.Controls.Wpf
{
	using System;
	using System.Globalization;
	using System.Windows.Data;
	using System.Windows.Media;

	/// <summary>
	/// Converter to convert VialStates to Brush.
	/// </summary>
	[ValueConversion(typeof(bool), typeof(Brush))]
	public sealed class VialStatusToColorConverter : IValueConverter
	{
		/// <summary>The converter method.</summary>
		/// <param name="value">vial state.</param>
		/// <param name="targetType">target type.</param>
		/// <param name="parameter">converter parameter.</param>
		/// <param name="culture">culture info.</param>
		/// <returns>returns brush for a vial state.</returns>
		public object Convert(
			object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Non-VialStates input, null included, yields null, leaving the target without a
			// brush.
			if (!(value is Integration.Controls.TrayControls.ViewModel.VialStates))
			{
				return null;
			}

			var vialState = (Integration.Controls.TrayControls.ViewModel.VialStates)value;
			// Brushes members are shared frozen instances, so no caching is needed here.
			switch (vialState)
			{
				case Integration.Controls.TrayControls.ViewModel.VialStates.Nothing:
					return Brushes.White;

				case Integration.Controls.TrayControls.ViewModel.VialStates.InProcess:
					return Brushes.LightSteelBlue;

				case Integration.Controls.TrayControls.ViewModel.VialStates.Analyzed:
					return Brushes.Chocolate;

				case Integration.Controls.TrayControls.ViewModel.VialStates.OutOfSpec:
					return Brushes.Green;

				case Integration.Controls.TrayControls.ViewModel.VialStates.Failed:
					return Brushes.Red;

				default:
					// Undefined enum values get grey instead of throwing as the gradient
					// converters do.
					return Brushes.Gray;
			}
		}

		/// <summary>Converts back.</summary>
		/// <param name="value">The value.</param>
		/// <param name="targetType">The target type.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>The <see cref="object"/>.</returns>
		public object ConvertBack(
			object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}

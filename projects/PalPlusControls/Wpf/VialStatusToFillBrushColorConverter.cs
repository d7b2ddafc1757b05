namespace Telbezo.Palplus.Integration.Controls.Wpf
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Media;

	/// <summary>
	/// Converter to convert VialStates to Brush with radial gradient.
	/// </summary>
	[ValueConversion(typeof(bool), typeof(Brush))]
	public sealed class VialStatusToFillBrushColorConverter : IValueConverter
	{
		#region Gradient Properties
		/// <summary>Gets or sets a value indicating whether a gradient based on Vial Status should be used.</summary>
		public StatusColorGradient StatusColoringGradient { get; set; }

		/// <summary>Gets or sets Start Color.</summary>
		public Color StartColor { get; set; }

		/// <summary>Gets or sets Start Offset.</summary>
		public double? StartOffset { get; set; }

		/// <summary>Gets or sets Stop Color.</summary>
		public Color StopColor { get; set; }

		/// <summary>Gets or sets Stop Offset.</summary>
		public double? StopOffset { get; set; }

		/// <summary>Gets or sets Origin.</summary>
		public Point? GradientOrigin { get; set; }

		/// <summary>Gets or sets Center.</summary>
		public Point? GradientCenter { get; set; }

		/// <summary>Gets or sets Radius X.</summary>
		public double? GradientRadiusX { get; set; }

		/// <summary>Gets or sets Radius Y.</summary>
		public double? GradientRadiusY { get; set; }
		#endregion

		#region Gradient Setup
		/// <summary>Initializes a new instance of the <see cref="VialStatusToFillBrushColorConverter"/> class.</summary>
		public VialStatusToFillBrushColorConverter(
			)
		{
			// Only the start stop is recoloured by state unless this is set to Stop; any other
			// value also falls back to the start stop.
			StatusColoringGradient = StatusColorGradient.Start;

			// Light grey at the start stop and dark grey at the stop stop are the colours a
			// Nothing vial keeps, and the base the other states recolour one stop of.
			StartColor = Color.FromRgb(211, 211, 211);
			StopColor = Color.FromRgb(78, 78, 78);
		}
		#endregion

		/// <summary>The brush cache.</summary>
		private readonly System.Collections.Generic.Dictionary<Integration.Controls.TrayControls.ViewModel.VialStates, Brush> brushes =
			new System.Collections.Generic.Dictionary<Integration.Controls.TrayControls.ViewModel.VialStates, Brush>();

		/// <summary>The color value converter.</summary>
		private readonly VialStatusToColorConverter colorConverter = new VialStatusToColorConverter();

		/// <summary>The converter method.</summary>
		/// <param name="value">vial state value.</param>
		/// <param name="targetType">target type.</param>
		/// <param name="parameter">converter parameter.</param>
		/// <param name="culture">culture info.</param>
		/// <returns>returns a brush for the vial state with a radial gradient.</returns>
		public object Convert(
			object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Any non-VialStates value, null included, gets the Nothing brush rather than null, so
			// a bound fill is never left empty.
			if (!(value is Integration.Controls.TrayControls.ViewModel.VialStates))
			{
				return this.GetBrush(Integration.Controls.TrayControls.ViewModel.VialStates.Nothing);
			}

			var vialState = (Integration.Controls.TrayControls.ViewModel.VialStates)value;
			return this.GetBrush(vialState);
		}

		/// <summary>The get brushe.</summary>
		/// <param name="vialState">The vial state.</param>
		/// <returns>The <see cref="Brush"/>.</returns>
		private Brush GetBrush(
			Integration.Controls.TrayControls.ViewModel.VialStates vialState)
		{
			Brush brush = null;
			// One brush per state is built on first use and then reused, so property changes made
			// after a state's first conversion do not reach that state's brush.
			if (!this.brushes.TryGetValue(vialState, out brush))
			{
				brush = this.CreateBrush(vialState);
				this.brushes[vialState] = brush;
			}

			return brush;
		}

		/// <summary>The create brushe.</summary>
		/// <param name="vialState">The vial state.</param>
		/// <returns>The <see cref="Brush"/>.</returns>
		private Brush CreateBrush(
			Integration.Controls.TrayControls.ViewModel.VialStates vialState)
		{
			// An offset left null keeps the GradientStop default of 0, so with both offsets unset
			// both stops sit at 0.
			var startGradientStop = new System.Windows.Media.GradientStop();
			if (this.StartOffset.HasValue)
			{
				startGradientStop.Offset = this.StartOffset.Value;
			}

			startGradientStop.Color = this.StartColor;

			var stopGradientStop = new System.Windows.Media.GradientStop();
			if (this.StopOffset.HasValue)
			{
				stopGradientStop.Offset = this.StopOffset.Value;
			}

			stopGradientStop.Color = this.StopColor;

			var gradientBrush = new System.Windows.Media.RadialGradientBrush();

			// Each unset geometry property keeps the RadialGradientBrush default (centre and
			// origin 0.5,0.5, radii 0.5).
			if (this.GradientOrigin.HasValue)
			{
				gradientBrush.GradientOrigin = this.GradientOrigin.Value;
			}

			if (this.GradientCenter.HasValue)
			{
				gradientBrush.Center = this.GradientCenter.Value;
			}

			if (this.GradientRadiusX.HasValue)
			{
				gradientBrush.RadiusX = this.GradientRadiusX.Value;
			}

			if (this.GradientRadiusY.HasValue)
			{
				gradientBrush.RadiusY = this.GradientRadiusY.Value;
			}

			// gradientStop aliases one of the two stops, so the state switch below recolours that
			// stop inside the brush.
			var gradientStop = startGradientStop;
			switch (this.StatusColoringGradient)
			{
				case StatusColorGradient.Stop:
					gradientStop = stopGradientStop;
					break;

				default:
					gradientStop = startGradientStop;
					break;
			}

			switch (vialState)
			{
				case Integration.Controls.TrayControls.ViewModel.VialStates.Nothing:
					startGradientStop.Color = this.StartColor;
					stopGradientStop.Color = this.StopColor;
					break;
				case Integration.Controls.TrayControls.ViewModel.VialStates.InProcess:
					// These state colours match the flat brushes of VialStatusToColorConverter, so
					// both converters show a state the same way.
					gradientStop.Color = Colors.LightSteelBlue;
					break;
				case Integration.Controls.TrayControls.ViewModel.VialStates.Analyzed:
					gradientStop.Color = Colors.Chocolate;
					break;
				case Integration.Controls.TrayControls.ViewModel.VialStates.OutOfSpec:
					gradientStop.Color = Colors.Green;
					break;
				case Integration.Controls.TrayControls.ViewModel.VialStates.Failed:
					gradientStop.Color = Colors.Red;
					break;
				default:
					// Only reached for an undefined enum value; the exception escapes Convert and
					// GetBrush caches nothing for it.
					throw new ArgumentOutOfRangeException("Invalid VialState");
			}

			// Start is added before stop; with equal offsets the later stop wins past that point.
			gradientBrush.GradientStops = new System.Windows.Media.GradientStopCollection();
			gradientBrush.GradientStops.Add(startGradientStop);
			gradientBrush.GradientStops.Add(stopGradientStop);

			return gradientBrush;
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

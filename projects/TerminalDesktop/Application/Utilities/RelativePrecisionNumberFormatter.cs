using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{

	/// <summary>
	/// Converts a double value to number and unit labels to be displayed in the
	/// UI. This formatter dynamically precisions the displayed value. Its precision depends
	/// whether the increment is also displayed or not. If the unit of the increment
	/// is different then the unit of the value the precision depends on the value itself.
	/// </summary>
	public class RelativePrecisionNumberFormatter : IValueFormatter
	{
		/// <summary>
		/// Converts a double value to number string label and unit string labels to
		/// be displayed in the UI.
		/// </summary>
		/// <param name="value"> The value to convert. </param>
		/// <param name="minValue">The minimum value allowed for the property represented by the value.</param>
		/// <param name="maxValue">The maximimum value allowed for the property represented by the value.</param>
		/// <param name="incrementValue">The increment used for adjust value.</param>
		/// <param name="unit"> The unit in which the value is provided. </param>
		/// <param name="numberString"> The value converted as number string. </param>
		/// <param name="unitString"> The unit converted as unit label. </param>
		public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
		{
			if (unit == null)
			{
				throw new ArgumentNullException("unit");
			}

			Unit convertedUnit;
			Unit incrementUnit;
			double convertedValue;
			double convertedIncrement;
			// A unit precision above 15 is replaced by 10, since Math.Round accepts at most 15
			// digits.
			int precision = unit.Precision;
			if (unit.Precision > 15)
			{
				precision = 10;
			}

			// Conversion for zero value
			if (value == 0)
			{
				// Zero is shown as a plain "0" and takes its unit from the increment's converted
				// unit.
				unit.ConvertToENG(incrementValue, out convertedUnit);
				numberString = "0";
				unitString = convertedUnit.ToUnitLabel();
				return;
			}
			convertedValue = Math.Round(unit.ConvertToENG(value, out convertedUnit),precision);
			convertedIncrement = Math.Round(unit.ConvertToENG(incrementValue, out incrementUnit), precision);
			
			// Optimal decimal adaption
			int decimals;

			// Same unit for value and increment with 0 < |value| < 1000 shows no decimals.
			// Example: 12.5 mm with a mm increment shows "13".
			if (convertedUnit.UnitSymbol.Equals(incrementUnit.UnitSymbol)
			    && Math.Abs(convertedValue) > 0 && Math.Abs(convertedValue) < 1000)
			{
				decimals = 0;
			}
			else if (Math.Abs(convertedValue) < 1)
			{
				decimals = 3;
			}
			else if (Math.Abs(convertedValue) < 10)
			{
				decimals = 2;
			}
			else if (Math.Abs(convertedValue) < 100)
			{
				decimals = 1;
			}
			else
			{
				decimals = 0;
			}

			unitString = convertedUnit.ToUnitLabel();
			numberString = string.Format(AppEnvironment.CurrentCulture, "{0:f" + decimals.ToString() + "}", convertedValue);
		}
	}
}

/*
 * Formats an SI value in the engineering-prefixed unit that ConvertToENG chooses, widening the
 * decimals by that unit's factor. A value that rounds to zero at the unit precision prints as "0",
 * and its label comes from the unit picked for incrementValue instead.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
	#region AbsolutePrecisionFarReadingNumberFormatter

	public class AbsolutePrecisionNumberFormatter : IValueFormatter
	{
		public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
		{
			if (unit == null) throw new ArgumentNullException("unit");

			var absolutePrecision = 0;
			Unit tmpUnit;
			short tmpPrecision = unit.Precision;
			if (tmpPrecision > 15)
			{
				tmpPrecision = 10;
			}

			// The zero test uses the base unit at its own precision, so tiny nonzero values also
			// print as "0".
			if (Math.Round(unit.ConvertFromSI(value), tmpPrecision) == 0)
			{
				unit.ConvertToENG(incrementValue, out tmpUnit);
				numberString = "0";
			}
			else
			{
				double formattedValue = unit.ConvertToENG(value, out tmpUnit);
				absolutePrecision = Math.Max(tmpPrecision + (int)Math.Log10(tmpUnit.Factor),0);
				// The Min keeps Math.Round within its 15-digit limit, while the format string may
				// still ask for more decimals.
				formattedValue = Math.Round(formattedValue, Math.Min(absolutePrecision, 15));
				numberString = string.Format(AppEnvironment.CurrentCulture, "{0:f" + absolutePrecision + "}", formattedValue);
			}
			unitString = FormattingExtensions.ToUnitLabel(tmpUnit);
		}
	}

	#endregion
}

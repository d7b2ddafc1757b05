/*
 * Formats a double in a unit's own fixed scale as a culture-aware number string, and returns the
 * unit's label alongside it. Both formatters cap a unit precision above 15 at 10, because
 * Math.Round rejects more than 15 digits. The first formatter rounds the raw value, divides it by
 * the factor and adds decimals for the factor's magnitude. The second divides, subtracts the unit
 * offset, then rounds and prints exactly the unit precision.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
	#region AbsolutePrecisionFixUnitFarReadingNumberFormatter

    public class AbsolutePrecisionFixUnitNumberFormatter : IValueFormatter
    {
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
        {
            if (unit == null) throw new ArgumentNullException("unit");
			
			short tmpPrecision = unit.Precision;
			if (tmpPrecision > 15)
			{
				tmpPrecision = 10;
			}
            // Rounding happens before dividing, so the precision applies to the raw value: with
            // precision 2 and Factor 1000, 1234.567 becomes 1234.57 and then 1.23457.
            double formattedValue = Math.Round(value, tmpPrecision) / unit.Factor;

			// Extra decimals keep the rounded digits visible after dividing: precision 2 with
			// Factor 1000 gives 2 + 3 = 5 decimals, while Factor 0.001 gives 2 - 3 = -1, which is
			// clamped to 0.
			int adjustedPrecision = Math.Max(tmpPrecision + (int)Math.Log10(unit.Factor),0);
            numberString = String.Format(AppEnvironment.CurrentCulture, "{0:f" + adjustedPrecision + "}", formattedValue);
            
			unitString = FormattingExtensions.ToUnitLabel(unit);
        }
    } 
	

	#endregion
	
	#region AbsolutePrecisionFixUnitFixPrecisionFarReadingNumberFormatter

    public class AbsolutePrecisionFixUnitFixPrecisionNumberFormatter : IValueFormatter
    {
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
        {
            if (unit == null) throw new ArgumentNullException("unit");

            short tmpPrecision = unit.Precision;
            if (tmpPrecision > 15)
            {
                tmpPrecision = 10;
            }
            
            // The offset is subtracted after scaling, so with Factor 1, Offset 273.15 and
            // precision 2, a value of 300 prints as 26.85.
            double formattedValue = Math.Round((value / unit.Factor ) - unit.Offset, tmpPrecision);

            int fixedPrecision = tmpPrecision;
            numberString = String.Format(AppEnvironment.CurrentCulture, "{0:f" + fixedPrecision + "}", formattedValue);

            unitString = FormattingExtensions.ToUnitLabel(unit);
        }
    } 
	

	#endregion

}

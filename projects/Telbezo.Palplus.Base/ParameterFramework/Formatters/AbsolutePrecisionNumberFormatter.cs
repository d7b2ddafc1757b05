using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// Formats a the given value with the given unit in such a way that always the same number of digits are displayed.
    /// </summary>
    public class AbsolutePrecisionNumberFormatter : IValueFormatter
    {
        /// <summary>
        /// Formats the specified value in range of min and max with the specified.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="incrementValue">The increment value.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="numberString">Returns the number as a string.</param>
        /// <param name="unitString">Returns the unit as a string.</param>
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit,
                           out string numberString, out string unitString)
        {
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }
            Unit tmpUnit;
            // display 0 if value is below display precission
            short displayPrecision = unit.Precision;
            // A precision above 15 is beyond what a double can round meaningfully, so 10 decimals
            // are used instead.
            if (unit.Precision > 15)
            {
                displayPrecision = 10;
            }
            // It has to be the display value for comparison. Otherwise the display in the unit changer differs from the value
            if (Math.Round(unit.ConvertFromSI(value), displayPrecision) == 0)
            {
                // The engineering unit of the increment picks the unit symbol shown next to the
                // zero.
                unit.ConvertToENG(incrementValue, out tmpUnit);
                numberString = "0";
                unitString = tmpUnit.UnitSymbol;
            }
            else
            {
                double displayValue = unit.ConvertToENG(value, out tmpUnit);
                // The decimals count grows as the engineering unit gets smaller; for example
                // precision 6 with a factor 1000 unit gives 6 + 3 = 9 decimals, and the result is
                // never below 0.
                int displayDecimals = Math.Max(displayPrecision + (int) Math.Log10(tmpUnit.Factor), 0);
                displayValue = Math.Round(displayValue, Math.Min(displayDecimals, 15));
                numberString = string.Format("{0:f" + displayDecimals + "}", displayValue);
                unitString = tmpUnit.UnitSymbol;
            }
        }
    }
}

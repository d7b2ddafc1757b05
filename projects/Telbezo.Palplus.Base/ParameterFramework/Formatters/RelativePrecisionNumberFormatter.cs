using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// Formats the specified value with the specified unit in a way, that the number of digits used is linear with respect to the 
    /// increment value and independent of the value itself.
    /// </summary>
    public class RelativePrecisionNumberFormatter : IValueFormatter
    {
        /// <summary>
        /// Formats the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="incrementValue">The increment value.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="numberString">Out: The number as a string.</param>
        /// <param name="unitString">Out: The unit as a string.</param>
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit,
                           out string numberString, out string unitString)
        {
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }
            Unit tmpUnit;
            // Only an exact zero takes the short path; very small nonzero values are still
            // formatted normally.
            int displayDecimals = 0;
            // display 0 if value is below display precission
            short displayPrecision = unit.Precision;
            if (unit.Precision > 15)
            {
                displayPrecision = 10;
            }
            if (value == 0)
            {
                unit.ConvertToENG(incrementValue, out tmpUnit);
                numberString = "0";
                unitString = tmpUnit.UnitSymbol;
                return;
            }
            double displayValue = Math.Round(unit.ConvertToENG(value, out tmpUnit), displayPrecision);
            Unit tmpUnit2;
            // The rounded increment is discarded; only tmpUnit2, its engineering unit, is used
            // below.
            Math.Round(unit.ConvertToENG(incrementValue, out tmpUnit2), displayPrecision);
            // If the value and the increment share a unit prefix and the value lies in (0, 1000),
            // integer display is used. Otherwise the decimals shrink as the magnitude grows, for
            // example 0.5 gives 3 decimals and 42 gives 1.
            if (tmpUnit.UnitSymbol.Equals(tmpUnit2.UnitSymbol) && Math.Abs(displayValue) > 0 && Math.Abs(displayValue) < 1000)
            {
                displayDecimals = 0;
            }
            else if (Math.Abs(displayValue) < 1)
            {
                displayDecimals = 3;
            }
            else if (Math.Abs(displayValue) < 10)
            {
                displayDecimals = 2;
            }
            else if (Math.Abs(displayValue) < 100)
            {
                displayDecimals = 1;
            }
            else
            {
                displayDecimals = 0;
            }
            unitString = tmpUnit.UnitSymbol;
            numberString = string.Format("{0:f" + displayDecimals + "}", displayValue);
        }
    }
}

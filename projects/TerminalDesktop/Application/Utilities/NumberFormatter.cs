using System.Globalization;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    /// <summary>
    /// Represents a NumberFormatter implementation and allow to converts the speciefied double number in a string, by using the <see cref="CultureInfo.InvariantCulture"/>.
    /// </summary>
    public class NumberFormatter : IValueFormatter
    {
        /// <summary>
        /// Formats the specified value to a string, by using the <see cref="CultureInfo.InvariantCulture"/>.
        /// </summary>
        /// <param name="value">
        /// The value to format.
        /// </param>
        /// <param name="minValue">
        /// The minimum possible value.
        /// </param>
        /// <param name="maxValue">
        /// The maximum possible value.
        /// </param>
        /// <param name="incrementValue">
        /// The increment value.
        /// </param>
        /// <param name="unit">
        /// The unit of the value.
        /// </param>
        /// <param name="numberString">
        /// The formatted numeric part of the value.
        /// </param>
        /// <param name="unitString">
        /// The formatted unit part of the value.
        /// </param>
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
        {
            // Up to three decimals with trailing zeros dropped, so 1.23456 gives "1.235" and 2.0
            // gives "2"; min, max, increment and unit are ignored and the unit text is always
            // empty.
            numberString = string.Format(CultureInfo.InvariantCulture, "{0:0.###}", value);
            unitString = string.Empty;
        }
    }
}

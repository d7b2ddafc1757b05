using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// Formats the specified value with in its unit.
    /// </summary>
    public class NumberFormatter : IValueFormatter
    {
        /// <summary>
        /// Formats the specified value.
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
            // Up to three decimals with trailing zeros dropped; for example 2.5 gives "2.5" and
            // 1.23456 gives "1.235". The unit is ignored and no unit text is returned.
            numberString = string.Format("{0:0.###}", value);
            unitString = string.Empty;
        }
    }
}

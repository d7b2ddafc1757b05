/*
 * Declares a formatter contract that turns a numeric value, with its range, increment and unit,
 * into separate number and unit strings.
 */
using Telbezo.Palplus.Base.Units;

#pragma warning disable 1591

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// Value formatters
    /// </summary>
    public interface IValueFormatter
    {
        void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString);
    }
}

/*
 * Turns a value, given its range, increment and unit, into separate number and unit strings.
 */
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    public interface IValueFormatter
    {
        void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit,
            out string numberString, out string unitString);
    }
}

/*
 * Turns a timeout value into display text and a unit label. A value at the minimum shows the
 * infinity text. A value that rounds to zero shows "0". Any other value is scaled to an
 * engineering multiple of the unit.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    internal class TimeoutNumberFormatter : IValueFormatter
    {
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit,
            out string numberString, out string unitString)
        {
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }

            Unit unitMultiple;

            var precision = unit.Precision;

            // `Math.Round` accepts only 0 to 15 digits, so larger precisions are reduced to 10 to
            // keep the rounding below from throwing.
            if (precision > 15)
            {
                precision = 10;
            }
            if (Math.Abs(value - minValue) < 1e-05)
            {
                // Only the unit multiple is used here, derived from the increment, so the label
                // for infinity matches the step size.
                unit.ConvertToENG(incrementValue, out unitMultiple);
                numberString = TerminalResources.FieldContent_Infinity;
            }
            else if (Math.Abs(Math.Round(unit.ConvertFromSI(value), precision)) < 1e-05)
            {
                unit.ConvertToENG(incrementValue, out unitMultiple);
                numberString = "0";
            }
            else
            {
                var scaledValue = Math.Round(unit.ConvertToENG(value, out unitMultiple), precision);
                // Decimals grow with the multiple's factor and are floored at 0. For example,
                // precision 2 with a factor of 10 gives 2 + 1 = 3, so the format becomes "f3".
                var decimalPlaces = Math.Max(precision + (int) Math.Log10(unitMultiple.Factor), 0);
                numberString = string.Format(AppEnvironment.CurrentCulture, "{0:f" + decimalPlaces + "}", scaledValue);
            }

            // The label always comes from the multiple chosen in whichever branch ran.
            unitString = unitMultiple.ToUnitLabel();
        }
    }
}

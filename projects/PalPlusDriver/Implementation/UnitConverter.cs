/*
 * Converts parameter values between Quantity objects, plain numbers and unit symbols for the
 * driver's option objects.
 */
using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal class UnitConverter
    {
        public static double ConvertTo(object value, string unit)
        {
            if (value is Quantity)
            {
                Quantity quantitiy = (Quantity)value;
                Unit sourceUnit = quantitiy.Unit;
                Unit targetUnit = UnitPool.GetUnit(unit);

                if (targetUnit == null)
                {
                    throw new ArgumentException("The specified unit is not supported.");
                }

                // The target unit must exist in UnitPool and be compatible with the quantity's own
                // unit; otherwise ArgumentException is thrown.
                if (!targetUnit.IsUnitCompatible(sourceUnit))
                {
                    throw new ArgumentException("The specified unit is not compatible to the unit of this parameter.");
                }

                // Conversion passes through SI: the quantity's SI value is converted into the
                // target unit and read back as the value in that unit.
                double si = UnitPool.GetUnit(unit).ConvertFromSI(quantitiy.ValueSI);
                Quantity q = new Quantity(si, unit);
                return q.ValueUnit;
            }

            if (value is IConvertible)
            {
                // A non-Quantity number, or a string readable with invariant culture such as
                // "1.5", is taken as an SI value and converted into the target unit.
                double d = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                return UnitPool.GetUnit(unit).ConvertFromSI(d);
            }

            throw new InvalidOperationException(string.Format("The value {0} connot be converted to the specified unit.", value));
        }

        public static string GetUnit(object valueObject)
        {
            if (!(valueObject is Quantity))
            {
                return null;
            }

            Quantity q = (Quantity)valueObject;
            if (q.Unit == null)
            {
                return null;
            }

            return q.Unit.UnitSymbol;
        }

        public static object ToValue(object valueObject)
        {
            if (!(valueObject is Quantity))
            {
                return valueObject;
            }

            // A Quantity is reduced to its value in its own unit; anything else, null included, is
            // returned unchanged.
            return ((Quantity)valueObject).ValueUnit;
        }
    }
}

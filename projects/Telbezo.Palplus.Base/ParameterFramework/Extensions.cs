using System;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Class proving some helper methods.
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// Creates a new vector with the call sanity check. If on of the coordinates of the vector is not in a compliant unit and not zero an exception will be thrown.
        /// </summary>
        /// <param name="vector">A three-dimensional vector.</param>
        /// <param name="unit">The unit the converted it to.</param>
        /// <returns>A vector with all its coordinates in the passed unit.</returns>
        internal static object ApplyUnit(this Vector vector, Unit unit)
        {
            // A coordinate may use a unit with a different SI symbol only when its value is zero;
            // any other mismatch throws, so the SI conversion below never mixes incompatible
            // quantities.
            if (!vector.QuantityX.Unit.SIUnitSymbol.Equals(unit.SIUnitSymbol))
            {
                if (!vector.QuantityX.IsZero())
                {
                    throw new UnitException(
                        string.Format("Units {0} and {1} are not compliant!", vector.QuantityX.Unit.SIUnitSymbol,
                                      unit.SIUnitSymbol));
                }
            }
            if (!vector.QuantityY.Unit.SIUnitSymbol.Equals(unit.SIUnitSymbol))
            {
                if (!vector.QuantityY.IsZero())
                {
                    throw new UnitException(
                        string.Format("Units {0} and {1} are not compliant!", vector.QuantityY.Unit.SIUnitSymbol,
                                      unit.SIUnitSymbol));
                }
            }
            if (!vector.QuantityZ.Unit.SIUnitSymbol.Equals(unit.SIUnitSymbol))
            {
                if (!vector.QuantityZ.IsZero())
                {
                    throw new UnitException(
                        string.Format("Units {0} and {1} are not compliant!", vector.QuantityZ.Unit.SIUnitSymbol,
                                      unit.SIUnitSymbol));
                }
            }
            // Each coordinate is taken in SI and converted into the target unit, so a zero
            // coordinate in a foreign unit becomes zero in the target unit.
            return new Vector(unit.ConvertFromSI(vector.QuantityX.ValueSI),
                              unit.ConvertFromSI(vector.QuantityY.ValueSI),
                              unit.ConvertFromSI(vector.QuantityZ.ValueSI),
                              unit);
        }

        /// <summary>
        /// Creates a new cuboid with the same dimensions of the given cuboid (given origin and extents are asserted to have the same units for each coordinate or have a zero value for the corresponding coordinate).
        /// </summary>
        /// <param name="cuboid">A cuboid to get converted.</param>
        /// <param name="unit">The unit of the cuboid's dimensions.</param>
        /// <returns>A cuboid with all its dimensions in the passed unit.</returns>
        internal static object ApplyUnit(this Cuboid cuboid, Unit unit)
        {
            // Origin and extents are checked and converted separately; a unit mismatch in either
            // one throws before a cuboid is built.
            return new Cuboid((Vector) ApplyUnit(cuboid.Origin, unit), (Vector) ApplyUnit(cuboid.Extents, unit));
        }
    }
}

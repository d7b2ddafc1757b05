/*
 * Sets up angular acceleration as one angle over two times, with rad/s2 as the base the value is
 * kept in. The constructors point the base-class fields at the static symbol, factor and offset
 * tables. The string constructor then replaces the base factor with the one at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Angular acceleration relative to rad/s2; "°/s2" is an alias of "deg/s2".
    /// </summary>
    internal class UnitCompositionAngularAcceleration : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "rad/s2", "deg/s2", "°/s2"
                                                                };

        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "rad/s2"
                                                                };

        /// <summary>
        /// 0.017453292519943295 is π/180, the radians in one degree, so 90 "deg/s2" becomes about
        /// 1.5708 rad/s2; both degree spellings carry it.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.017453292519943295, 0.017453292519943295
                                                                };
        /// <summary>
        /// All three offsets are zero, so no unit here is shifted against the base.
        /// </summary>
        private static readonly double[] CompositionOffsets = new double[3];

        #endregion
        #region constructors

        public UnitCompositionAngularAcceleration()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "rad/s2";
            MultiplierUnits.Add(new UnitAngle());
            DivisorUnits.Add(new UnitTime());
            DivisorUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionAngularAcceleration(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionAngularAcceleration(string unit) : this()
        {
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            // The symbol is stored as given, so a value made with "°/s2" keeps that spelling
            // rather than "deg/s2".
            unitSymbol = unit;
        }

        #endregion
        #region overrides

        internal override string UnitString(int unitIndex)
        {
            return symbols[unitIndex];
        }

        #endregion
    }
}

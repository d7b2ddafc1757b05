/*
 * Sets up force as mass times acceleration, with values kept in newtons. Each instance builds a
 * UnitMass and a UnitCompositionAcceleration, which in turn holds a length and two times. Symbol,
 * factor and offset arrays are parallel static tables, and the string constructor reads the
 * entries at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Force relative to N (kg·m/s2).
    /// </summary>
    internal class UnitCompositionForce : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "N", "mN", "µN", "uN", "kN"
                                                                };

        /// <summary>
        /// A subset from largest to smallest, without the "uN" spelling.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "kN", "N", "mN", "µN"
                                                                };

        /// <summary>
        /// Factors in newtons by symbol position: "kN", last, is 1000, so 3 kN is 3000 N; "µN" and
        /// "uN" share 0.000001.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.001, 0.000001, 0.000001, 1000
                                                                };
        private static readonly double[] CompositionOffsets = new double[5];

        #endregion
        #region constructors

        public UnitCompositionForce()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "N";
            MultiplierUnits.Add(new UnitMass());
            MultiplierUnits.Add(new UnitCompositionAcceleration());
            allowSimplify = false;
        }

        public UnitCompositionForce(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionForce(string unit) : this()
        {
            // GetIndex runs once per array, and both results must land on the same position for
            // factor and offset to match.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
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

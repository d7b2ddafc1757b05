/*
 * Sets up kinematic viscosity as an area over a time, with values kept in m2/s. Each instance
 * builds a UnitCompositionArea, itself two lengths, as its multiplier and one UnitTime as its
 * divisor. Parallel static tables give each symbol a factor in m2/s and a zero offset, and the
 * string constructor takes the entries at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Kinematic viscosity relative to m2/s. "St" (stokes) is 1 cm2/s, "cSt" 1 mm2/s.
    /// </summary>
    internal class UnitCompositionKinematicViscosity : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "m2/s", "cm2/s", "mm2/s", "St", "cSt"
                                                                };

        /// <summary>
        /// Leaves out the stokes spellings.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "m2/s", "cm2/s", "mm2/s"
                                                                };

        /// <summary>
        /// Index-aligned with the symbols: "St" shares 0.0001 with "cm2/s" and "cSt" shares
        /// 0.000001 with "mm2/s", so 10 cSt is 0.00001 m2/s.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.0001, 0.000001, 0.0001, 0.000001
                                                                };
        private static readonly double[] CompositionOffsets = new double[5];

        #endregion
        #region constructors

        public UnitCompositionKinematicViscosity()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "m2/s";
            MultiplierUnits.Add(new UnitCompositionArea());
            DivisorUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionKinematicViscosity(double value) : this()
        {
            // Taken as m2/s, since factor is still 1.0.
            baseValue = value;
        }

        public UnitCompositionKinematicViscosity(string unit) : this()
        {
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            // Keeps "cSt" as written, even though it converts the same as "mm2/s".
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

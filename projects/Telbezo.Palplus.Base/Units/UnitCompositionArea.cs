/*
 * Sets up area as a length times a length, with values kept in m2. Parallel static arrays give
 * each symbol its factor in m2 and a zero offset. The constructors assign them to the base-class
 * fields, and the string constructor picks the entries at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Area relative to m2. "mm²" is an alias of "mm2", "µm2" of "um2".
    /// </summary>
    internal class UnitCompositionArea : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "m2", "dm2", "cm2", "mm2", "mm²", "µm2", "um2", "km2"
                                                                };

        /// <summary>
        /// A subset ordered from largest to smallest that leaves out "dm2" and the "mm²" and "um2"
        /// spellings.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "km2", "m2", "cm2", "mm2", "µm2"
                                                                };

        /// <summary>
        /// Each factor is the square of the length prefix: "cm2" is 0.01² = 0.0001 m2, "µm2" is
        /// (10⁻⁶)² = 10⁻¹², and "km2", last in the list, is 1000² = 1000000.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.01, 0.0001, 0.000001, 0.000001, 0.000000000001, 0.000000000001, 1000000
                                                                };
        private static readonly double[] CompositionOffsets = new double[8];

        #endregion
        #region constructors

        public UnitCompositionArea()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "m2";
            MultiplierUnits.Add(new UnitLength());
            MultiplierUnits.Add(new UnitLength());
            allowSimplify = false;
        }

        public UnitCompositionArea(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionArea(string unit) : this()
        {
            // Because the index comes from the symbol order, adding a symbol means adding its
            // factor and growing the offset array at the same position.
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

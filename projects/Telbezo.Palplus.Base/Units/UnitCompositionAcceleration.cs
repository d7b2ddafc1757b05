/*
 * Sets up acceleration as a composed unit, stored in m/s2. Parallel static tables give each
 * accepted symbol a factor relative to m/s2. The constructors point the base-class fields at those
 * tables and record the dimension as one length over two times. A number passed in is taken as
 * m/s2, and a symbol passed in picks its factor by index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Acceleration relative to m/s2. "µm/s2" and "um/s2" are aliases. The two UnitTime
    /// divisors represent s².
    /// </summary>
    internal class UnitCompositionAcceleration : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "m/s2", "dm/s2", "cm/s2", "mm/s2", "µm/s2", "um/s2"
                                                                };

        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "m/s2", "mm/s2", "µm/s2"
                                                                };

        /// <summary>
        /// Entry i belongs to CompositionSymbols[i] and says how many m/s2 one such unit is, so 5
        /// "cm/s2" becomes 5 × 0.01 = 0.05 m/s2.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.1, 0.01, 0.001, 0.000001, 0.000001
                                                                };
        /// <summary>
        /// Zero-filled and sized to the six symbols, so every conversion here is a plain
        /// multiplication.
        /// </summary>
        private static readonly double[] CompositionOffsets = new double[6];

        #endregion
        #region constructors

        public UnitCompositionAcceleration()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "m/s2";
            MultiplierUnits.Add(new UnitLength());
            DivisorUnits.Add(new UnitTime());
            DivisorUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionAcceleration(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionAcceleration(string unit) : this()
        {
            // One GetIndex result serves both arrays, so symbols, factors and offsets must keep
            // the same order.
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

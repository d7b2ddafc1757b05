/*
 * Sets up jerk as one length over three times, with values kept in m/s3. The static symbol, factor
 * and offset arrays must stay in the same order. The string constructor reads factor and offset at
 * the index GetIndex gives for the symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Jerk relative to m/s3. "µm/s3" and "um/s3" are aliases.
    /// </summary>
    internal class UnitCompositionJerk : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "m/s3", "dm/s3", "cm/s3", "mm/s3", "µm/s3", "um/s3"
                                                                };

        /// <summary>
        /// Steps by 1000 from m/s3 to µm/s3, leaving out "dm/s3", "cm/s3" and the "um/s3" spelling.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "m/s3", "mm/s3", "µm/s3"
                                                                };

        /// <summary>
        /// Each factor is the length prefix alone, since the time part stays in seconds: "mm/s3" is
        /// 0.001, so 40 mm/s3 is 0.04 m/s3.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.1, 0.01, 0.001, 0.000001, 0.000001
                                                                };
        private static readonly double[] CompositionOffsets = new double[6];

        #endregion
        #region constructors

        public UnitCompositionJerk()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "m/s3";
            MultiplierUnits.Add(new UnitLength());
            // Three UnitTime divisors stand for s³; with one removed, the composition would
            // describe acceleration instead.
            DivisorUnits.Add(new UnitTime());
            DivisorUnits.Add(new UnitTime());
            DivisorUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionJerk(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionJerk(string unit) : this()
        {
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }

        #endregion
        #region overrides

        internal override string UnitString(int unitIndex)
        {
            // Returns the symbol at that index, aliases included.
            return symbols[unitIndex];
        }

        #endregion
    }
}

/*
 * Sets up frequency as one over time, with values kept in Hz. There are no multiplier units, only
 * a single UnitTime divisor. Parallel static tables map each symbol to its factor in Hz with a
 * zero offset, and the string constructor takes the entries at that symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Frequency relative to Hz (1/s). Revolutions count as cycles, so "rps" equals Hz and "rpm"
    /// is 1/60 Hz, as is "1/min".
    /// </summary>
    internal class UnitCompositionFrequency : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "Hz", "kHz", "MHz", "mHz", "1/s", "1/min", "rps", "rpm"
                                                                };

        /// <summary>
        /// Hz prefixes only, largest first; the per-second and per-minute spellings are not in it.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "MHz", "kHz", "Hz", "mHz"
                                                                };

        /// <summary>
        /// 1/60.0 uses a double literal; written as 1/60 it would be integer division and give 0.
        /// So 120 "rpm" or "1/min" is 120 × 1/60 = 2 Hz.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 1000, 1000000, 0.001, 1.0, 1/60.0, 1.0, 1/60.0
                                                                };
        private static readonly double[] CompositionOffsets = new double[8];

        #endregion
        #region constructors

        public UnitCompositionFrequency()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "Hz";
            DivisorUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionFrequency(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionFrequency(string unit) : this()
        {
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            // Keeps "rpm" as written, even though it converts the same as "1/min".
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

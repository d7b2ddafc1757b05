/*
 * Sets up inductance as voltage times time over current, with values kept in henries. The
 * constructors point the base-class fields at static tables, add UnitVoltage and UnitTime as
 * multipliers, and add UnitCurrent as the divisor. The string constructor takes the factor and
 * offset at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Henry family, defined as voltage times time over current (V·s/A). "µH" and "uH" are
    /// aliases. Note "H" (henry) differs from "h" (hour).
    /// </summary>
    internal class UnitCompositionInductance : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "H", "mH", "µH", "uH", "nH"
                                                                };

        /// <summary>
        /// Same as the symbols minus the "uH" spelling.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "H", "mH", "µH", "nH"
                                                                };

        /// <summary>
        /// Factors in henries by symbol position: "mH" is 0.001, both micro spellings 0.000001, and
        /// "nH" 0.000000001, so 470 nH is 0.00000047 H.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.001, 0.000001, 0.000001, 0.000000001
                                                                };
        /// <summary>
        /// Sized to match the five symbols; every entry is zero.
        /// </summary>
        private static readonly double[] CompositionOffsets = new double[5];

        #endregion
        #region constructors

        public UnitCompositionInductance()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "H";
            MultiplierUnits.Add(new UnitVoltage());
            MultiplierUnits.Add(new UnitTime());
            DivisorUnits.Add(new UnitCurrent());
            allowSimplify = false;
        }

        public UnitCompositionInductance(double value) : this()
        {
            // The number is taken in henries, since this() left factor at 1.0 and offset at 0.0.
            baseValue = value;
        }

        public UnitCompositionInductance(string unit) : this()
        {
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

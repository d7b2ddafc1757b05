/*
 * Describes pressure as a unit composition based on Pa, made of force divided by area, loading the
 * inherited symbol, factor and offset fields from the parallel tables below. The string
 * constructor picks a symbol's factor and offset through the index GetIndex gives it, so the three
 * tables must list their entries in the same order.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Pressure relative to Pa (N/m2). "hPa" and "mbar" are the same size; "psi" uses 6894.757 Pa.
    /// </summary>
    internal class UnitCompositionPressure : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "Pa", "hPa", "kPa", "MPa", "mbar", "bar", "psi"
                                                                };

        /// <summary>
        /// Only Pa, kPa and MPa are listed here; hPa, mbar, bar and psi appear only in
        /// CompositionSymbols.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "Pa", "kPa", "MPa"
                                                                };

        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 100, 1000, 1000000, 100, 100000, 6894.757293168
                                                                };
        /// <summary>
        /// Seven zero offsets, one per symbol, so the offset table has an entry for every index the
        /// string constructor can read.
        /// </summary>
        private static readonly double[] CompositionOffsets = new double[7];

        #endregion
        #region constructors

        public UnitCompositionPressure()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "Pa";
            MultiplierUnits.Add(new UnitCompositionForce());
            DivisorUnits.Add(new UnitCompositionArea());
            allowSimplify = false;
        }

        public UnitCompositionPressure(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionPressure(string unit) : this()
        {
            // For example, bar sits at position 5 of the tables, giving factor 100000 and offset
            // 0; unitSymbol keeps the string exactly as passed.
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

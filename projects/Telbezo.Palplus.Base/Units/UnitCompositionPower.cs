/*
 * Describes power as a unit composition based on W, made of energy divided by time, filling the
 * inherited symbol, factor and offset fields from the parallel tables below. The string
 * constructor picks a symbol's factor and offset through the index GetIndex gives it, so every
 * table must keep its entries in the same order as CompositionSymbols.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Power relative to W (J/s).
    /// </summary>
    internal class UnitCompositionPower : UnitComposition
    {
        #region Constants

        /// <summary>
        /// Position i here pairs with position i of CompositionFactors and CompositionOffsets; µW
        /// and uW are two spellings that share the same factor.
        /// </summary>
        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "W", "mW", "µW", "uW", "kW"
                                                                };

        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "kW", "W", "mW", "µW"
                                                                };

        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.001, 0.000001, 0.000001, 1000
                                                                };
        /// <summary>
        /// Five zero offsets, one per symbol, so the offset table has an entry for every index the
        /// string constructor can read.
        /// </summary>
        private static readonly double[] CompositionOffsets = new double[5];

        #endregion
        #region constructors

        public UnitCompositionPower()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "W";
            MultiplierUnits.Add(new UnitCompositionEnergy());
            DivisorUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionPower(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionPower(string unit) : this()
        {
            // The factor and offset come from the same table index, while unitSymbol keeps the
            // string exactly as passed.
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

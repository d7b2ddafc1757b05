/*
 * Sets up energy as a force times a length, with values kept in joules. Building an instance also
 * builds a UnitCompositionForce, which itself builds mass and acceleration parts, so each energy
 * value carries that whole nested tree. The string constructor picks the factor and offset at the
 * given symbol's index and keeps the symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Energy (and torque) relative to J (N·m). "Nm" equals J and "Nmm" is 0.001 J; "Wh" is 3600 J.
    /// </summary>
    internal class UnitCompositionEnergy : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "J", "mJ", "kJ", "Nm", "Nmm", "Wh", "kWh"
                                                                };

        /// <summary>
        /// Ordered from largest to smallest and limited to the joule prefixes; the newton-metre and
        /// watt-hour spellings are left out.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "kJ", "J", "mJ"
                                                                };

        /// <summary>
        /// Index-aligned with the symbols: "kWh" is 1000 × 3600 = 3600000 J, so 2 kWh is 7200000 J;
        /// "Nm" shares 1.0 with "J".
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.001, 1000, 1.0, 0.001, 3600, 3600000
                                                                };
        /// <summary>
        /// Seven zeros, one per symbol, so conversions only scale.
        /// </summary>
        private static readonly double[] CompositionOffsets = new double[7];

        #endregion
        #region constructors

        public UnitCompositionEnergy()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "J";
            MultiplierUnits.Add(new UnitCompositionForce());
            MultiplierUnits.Add(new UnitLength());
            allowSimplify = false;
        }

        public UnitCompositionEnergy(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionEnergy(string unit) : this()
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

/*
 * Sets up dynamic viscosity as pressure times time, with values kept in Pas. The constructor
 * builds a UnitCompositionPressure and a UnitTime as multipliers, so each instance carries a
 * nested composed unit. Symbols map by index to factors in Pas, and the string constructor takes
 * the factor and offset at the given symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Dynamic viscosity relative to Pas (Pa·s). "cP" (centipoise) equals "mPas", "P" (poise) is 0.1 Pas.
    /// </summary>
    internal class UnitCompositionDynamicViscosity : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "Pas", "mPas", "P", "cP"
                                                                };

        /// <summary>
        /// Lists only "Pas" and "mPas", not the poise spellings.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "Pas", "mPas"
                                                                };

        /// <summary>
        /// Index-aligned with the symbols: "mPas" and "cP" share 0.001, so 250 cP is 0.25 Pas, and
        /// "P" is 0.1.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.001, 0.1, 0.001
                                                                };
        private static readonly double[] CompositionOffsets = new double[4];

        #endregion
        #region constructors

        public UnitCompositionDynamicViscosity()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "Pas";
            MultiplierUnits.Add(new UnitCompositionPressure());
            MultiplierUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionDynamicViscosity(double value) : this()
        {
            // Runs after this(), so the number is taken as Pas with factor 1.0.
            baseValue = value;
        }

        public UnitCompositionDynamicViscosity(string unit) : this()
        {
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            // Keeps "cP" as written, even though it converts the same as "mPas".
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

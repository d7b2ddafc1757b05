/*
 * Sets up angular velocity as one angle over one time, with values kept in rad/s. The constructors
 * point the base-class symbol, factor and offset fields at the static arrays. The string
 * constructor looks up its symbol and takes the factor and offset found at that index.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Angular velocity relative to rad/s; "°/s" is an alias of "deg/s".
    /// </summary>
    internal class UnitCompositionAngularVelocity : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "rad/s", "deg/s", "°/s"
                                                                };

        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "rad/s"
                                                                };

        /// <summary>
        /// Each factor is how many rad/s one unit is: 360 "deg/s" gives 360 × π/180 ≈ 6.2832 rad/s,
        /// one turn per second.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.017453292519943295, 0.017453292519943295
                                                                };
        /// <summary>
        /// Length three matches the symbols, so any symbol index is also valid here.
        /// </summary>
        private static readonly double[] CompositionOffsets = new double[3];

        #endregion
        #region constructors

        public UnitCompositionAngularVelocity()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "rad/s";
            MultiplierUnits.Add(new UnitAngle());
            DivisorUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionAngularVelocity(double value) : this()
        {
            baseValue = value;
        }

        public UnitCompositionAngularVelocity(string unit) : this()
        {
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            // The caller's spelling is kept, even for the "°/s" alias.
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

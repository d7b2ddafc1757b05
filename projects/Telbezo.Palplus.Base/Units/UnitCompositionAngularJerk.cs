/*
 * Sets up angular jerk as one angle over three times, keeping values in rad/s3. The constructors
 * use the static tables and add one UnitAngle multiplier and three UnitTime divisors for s³. The
 * string constructor swaps in the factor and offset at that symbol's index while keeping the
 * symbol text.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Angular jerk relative to rad/s3; "°/s3" is an alias of "deg/s3".
    /// </summary>
    internal class UnitCompositionAngularJerk : UnitComposition
    {
        #region Constants

        private static readonly string[] CompositionSymbols = new[]
                                                                {
                                                                    "rad/s3", "deg/s3", "°/s3"
                                                                };

        /// <summary>
        /// Holds only the base symbol, while CompositionSymbols also lists the degree spellings.
        /// </summary>
        private static readonly string[] EngCompositionSymbols = new[]
                                                                {
                                                                    "rad/s3"
                                                                };

        /// <summary>
        /// Degree entries use π/180, so 180 "deg/s3" is about 3.1416 rad/s3.
        /// </summary>
        private static readonly double[] CompositionFactors = new[]
                                                                {
                                                                    1.0, 0.017453292519943295, 0.017453292519943295
                                                                };
        private static readonly double[] CompositionOffsets = new double[3];

        #endregion
        #region constructors

        public UnitCompositionAngularJerk()
        {
            symbols = CompositionSymbols;
            engSymbols = EngCompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "rad/s3";
            MultiplierUnits.Add(new UnitAngle());
            DivisorUnits.Add(new UnitTime());
            DivisorUnits.Add(new UnitTime());
            DivisorUnits.Add(new UnitTime());
            allowSimplify = false;
        }

        public UnitCompositionAngularJerk(double value) : this()
        {
            // Set after this(), so the number is read as rad/s3 with factor 1.0 and no offset.
            baseValue = value;
        }

        public UnitCompositionAngularJerk(string unit) : this()
        {
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }

        #endregion
        #region overrides

        /// <summary>
        /// The index counts aliases too, so index 2 returns "°/s3" and index 1 returns "deg/s3".
        /// </summary>
        internal override string UnitString(int unitIndex)
        {
            return symbols[unitIndex];
        }

        #endregion
    }
}

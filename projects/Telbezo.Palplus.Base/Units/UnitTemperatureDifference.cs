namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Internal temperature unit for temperature differences(e.g 32 -&gt; 90).
    /// </summary>
    internal class UnitTemperatureDifference : Unit
    {
        #region fields
        // temperature units symbols
        private static readonly string[] TemperatureSymbols = { "dK", "d°K", "dC", "d°C", "dF", "d°F" };
        // factors
        private static readonly double[] TemperatureFactors = { 1.0, 1.0, 1.0, 1.0, 0.55555555555555555555556, 0.55555555555555555555556 };
        // offsets
        private static readonly double[] TemperatureOffsets = { 0, 0, 0, 0, 0, 0 };
        #endregion fields

        #region ctor

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public UnitTemperatureDifference()
            : base()
        {
            // Difference units reuse the scale factors of absolute temperatures but never an
            // offset.
            symbols = TemperatureSymbols;
            factors = TemperatureFactors;
            offsets = TemperatureOffsets;
            factor = 1;
            offset = 0;
            unitSymbol = "dK";
        }

        /// <summary>
        /// Initializes a new instance of the class with the temperature that is based on <i>dK</i>(Kelvin), un temperature <i>sui generis</i>.
        /// </summary>
        /// <param name="value">The value.</param>
        public UnitTemperatureDifference(double value)
            : this()
        {
            // The value is a difference in Kelvin.
            baseValue = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitTemperatureDifference(double value, int unit)
            : this()
        {
            // The indexer converts from the given unit into the Kelvin base.
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitTemperatureDifference(double value, string unit)
            : this()
        {
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public UnitTemperatureDifference(string unit)
            : this()
        {
            // Offsets are all zero, so a 9 dF difference is a 5 dK difference, not a point on a
            // scale.
            factor = TemperatureFactors[GetIndex(unit)];
            offset = TemperatureOffsets[GetIndex(unit)];
            unitSymbol = unit;
        }
        #endregion ctor

        #region methods

        /// <summary>
        /// Determines if this unit is compatible to the specified unit.
        /// </summary>
        /// <returns><code>true</code>, if distance units are compatible <code>false</code> otherwise.</returns>
        public override bool IsUnitCompatible(Unit unit)
        {
            // The compatibility with absolute temperature mirrors UnitTemperature in the other
            // direction.
            if (unit is UnitTemperature)
                return true;
            return base.IsUnitCompatible(unit);
        }
        #endregion methods
    }
}

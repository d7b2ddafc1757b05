namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Temperature unit.
    /// </summary>
    internal class UnitTemperature : Unit
    {
        #region fields
        // temperature units symbols
        private static readonly string[] TemperatureSymbols = { "K", "°K", "C", "°C", "F", "°F" };
        // factors
        private static readonly double[] TemperatureFactors = { 1.0, 1.0, 1.0, 1.0, 0.55555555555555555555556, 0.55555555555555555555556 };
        // offsets
        private static readonly double[] TemperatureOffsets = { 0, 0, 273.14999999999997726263, 273.14999999999997726263, 255.37222222222221408408, 255.37222222222221408408 };
        #endregion fields

        #region ctor

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public UnitTemperature()
            : base()
        {
            // Arrays are shared static tables; the index of a symbol selects its factor and
            // offset.
            symbols = TemperatureSymbols;
            factors = TemperatureFactors;
            offsets = TemperatureOffsets;
            // The default instance is Kelvin, which needs no scaling or offset.
            factor = 1;
            offset = 0;
            unitSymbol = "K";
        }

        /// <summary>
        /// Initializes a new instance of the class with the temperature that is based on <i>K</i>(Kelvin), un temperature <i>sui generis</i>.
        /// </summary>
        /// <param name="value">The value.</param>
        public UnitTemperature(double value)
            : this()
        {
            // The value is taken as Kelvin, the base, without conversion.
            baseValue = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitTemperature(double value, int unit)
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
        protected UnitTemperature(double value, string unit)
            : this()
        {
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public UnitTemperature(string unit)
            : this()
        {
            // Index lookup is repeated for factor and offset; an unknown symbol fails at the first
            // lookup. Example for "F": K = F·5/9 + 255.372…, so 32 F gives 273.15 K.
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
            // Absolute temperatures may be combined with differences, e.g. a start temperature
            // plus a ramp delta.
            if (unit is UnitTemperatureDifference)
                return true;
            return base.IsUnitCompatible(unit);
        }
        #endregion methods
    }
}

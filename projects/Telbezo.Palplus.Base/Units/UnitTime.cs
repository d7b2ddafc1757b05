namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Time unit.
    /// </summary>
    internal class UnitTime : Unit
    {
        #region fields

        // time units symbols
        private static readonly string[] TimeSymbols = { "s", "ms", "min", "h", "d", "a" };

        // eng time units symbols
        private static readonly string[] EngTimeSymbols = { "s", "ms" };

        // factors
        private static readonly double[] TimeFactors = { 1, 1.0E-3, 60, 3600, 24 * 3600, 365 * 24 * 3600 };

        // offsets
        private static readonly double[] TimeOffsets = { 0, 0, 0, 0, 0, 0 };

        #endregion fields

        #region ctor

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public UnitTime()
            : base()
        {
            // Seconds are the base unit. Only "s" and "ms" are candidates for engineering
            // notation.
            symbols = TimeSymbols;
            engSymbols = EngTimeSymbols;
            factors = TimeFactors;
            offsets = TimeOffsets;
            factor = 1;
            offset = 0;
            // The default instance is seconds with no scaling.
            unitSymbol = "s";
        }

        /// <summary>
        /// Initializes a new instance of the class with the time that is based on <i>s</i>(Second), the time <i>sui generis</i>.
        /// </summary>
        /// <param name="value">The value.</param>
        public UnitTime(double value)
            : this()
        {
            // The value is taken in seconds.
            baseValue = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitTime(double value, int unit)
            : this()
        {
            // The indexer converts from the given unit into seconds.
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitTime(double value, string unit)
            : this()
        {
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="unit">the unit.</param>
        public UnitTime(string unit)
            : this()
        {
            // "a" uses a fixed 365-day year, 31,536,000 s; "d" is 86,400 s.
            factor = TimeFactors[GetIndex(unit)];
            offset = TimeOffsets[GetIndex(unit)];
            unitSymbol = unit;
        }
        #endregion ctor

        #region methods
        #region Conversions

        /// <summary>
        /// Convert this unit to the appropriate ENG unit representation.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="engUnit">Eng unit of value.</param>
        /// <returns>The value within respective eng unit.</returns>
        public override double ConvertToENG(double value, out Unit engUnit)
        {
            // The value is first converted out of seconds into this instance's unit, e.g. 120 s in
            // "min" gives 2.
            var newValue = ConvertFromSI(value);
            // A whole number within 10^-(Precision+3) stays in the current unit instead of
            // switching to an engineering unit, so 2 min is not shown as 120 s.
            if (System.Math.Abs((int)newValue - newValue) < System.Math.Pow(10, -(Precision + 3)))
            {             
                engUnit = this;
                return newValue;
            }

            // Fractional values fall back to the generic choice among the engineering symbols.
            return base.ConvertToENG(value, out engUnit);
        }
        #endregion

        #endregion methods
    }
}

namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Voltage unit.
    /// </summary>
    internal class UnitVoltage : Unit
    {
        #region fields

        // volatage units symbols
        private static readonly string[] CurrentSymbols = { "V", "mV", "kV" };

        // eng volatage units symbols
        private static readonly string[] EngCurrentSymbols = { "V", "mV", "kV" };

        // factors
        private static readonly double[] CurrentFactors = { 1, 1.0E-3, 1.0E3 };

        // offsets
        private static readonly double[] CurrentOffsets = { 0, 0, 0 };
        #endregion fields

        #region ctor

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public UnitVoltage()
            : base()
        {
            // Volts are the base unit; every listed symbol may be picked in engineering notation.
            symbols = CurrentSymbols;
            engSymbols = EngCurrentSymbols;
            factors = CurrentFactors;
            offsets = CurrentOffsets;
            factor = 1;
            offset = 0;
            // The default instance is volts with no scaling.
            unitSymbol = "V";
        }

        /// <summary>
        /// Initializes a new instance of the class with the currrent that is based on <i>V</i>(Volt), the current <i>sui generis</i>.
        /// </summary>
        /// <param name="value">The value.</param>
        public UnitVoltage(double value)
            : this()
        {
            // The value is taken in volts.
            baseValue = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitVoltage(double value, int unit)
            : this()
        {
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitVoltage(double value, string unit)
            : this()
        {
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public UnitVoltage(string unit)
            : this()
        {
            // For example "kV" has factor 1000, so 2 kV is 2000 V.
            factor = CurrentFactors[GetIndex(unit)];
            offset = CurrentOffsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    #endregion
    }
}

namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Volume unit.
    /// </summary>
    internal class UnitVolume : Unit
    {
        #region fields

        // volume units symbols
        private static readonly string[] VolumeSymbols = { "mL", "nL", "\u00B5L", "uL", "L" };

        // volume eng units symbols
        private static readonly string[] EngVolumeSymbols = { "mL", "nL", "\u00B5L", "uL", "L" };

        // factors
        private static readonly double[] VolumeFactors = { 1.0, 1.0E-6, 1.0E-3, 1.0E-3, 1.0E3 };
       
        // offsets
        private static readonly double[] VolumeOffsets = new double[13];

        #endregion fields  

        #region ctor

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public UnitVolume()
            : base()
        {
            // The base unit is mL, not L; the factors are relative to millilitres.
            symbols = VolumeSymbols;
            engSymbols = EngVolumeSymbols;
            factors = VolumeFactors;
            offsets = VolumeOffsets;
            factor = 1;
            offset = 0;
            // The default instance is millilitres with no scaling.
            unitSymbol = "mL";
        }

        /// <summary>
        /// Initializes a new instance of the class with the volume that is based on <i>mL</i>(mulilitre), the volume <i>sui generis</i>.
        /// </summary>
        /// <param name="value">The value.</param>
        public UnitVolume(double value)
            : this()
        {
            // The value is taken in millilitres.
            baseValue = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitVolume(double value, int unit)
            : this()
        {
            // The indexer converts from the given unit into millilitres.
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        protected UnitVolume(double value, string unit)
            : this()
        {
            this[unit] = value;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public UnitVolume(string unit)
            : this()
        {
            factor = VolumeFactors[GetIndex(unit)];
            offset = VolumeOffsets[GetIndex(unit)];
            unitSymbol = unit;
        }

    #endregion ctor  
    }
}

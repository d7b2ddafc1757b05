/*
 * Defines the angle unit family, whose symbol, factor and offset arrays line up by index, with
 * index 0 as the SI symbol. A unit built from a symbol copies that index's factor and offset,
 * which Unit's conversions then use.
 */
namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// The angle unit handles all angle related units.
    /// </summary>
    internal class UnitAngle : Unit
    {
        private static readonly string[] AngleSymbols = new string[]
        {
            "rad",
            "deg",
            "°",
        };

        /// <summary>
        /// Multiplying a value in the matching symbol by its factor gives radians; the two symbols
        /// after the first share one factor.
        /// </summary>
        private static readonly double[] AngleFactors = new double[]
        {
            1,
            0.017453292519943295,
            0.017453292519943295
        };

        private static readonly double[] AngleOffsets = new double[]
        {
            0,
            0,
            0
        };

        public UnitAngle()
            : base()
        {
            symbols = AngleSymbols;
            factors = AngleFactors;
            offsets = AngleOffsets;
            factor = 1;
            offset = 0;
            unitSymbol = "rad";
        }

        public UnitAngle(double value)
            : this()
        {
            baseValue = value;
        }

        protected UnitAngle(double value, int unit)
            : this()
        {
            this[unit] = value;
        }

        protected UnitAngle(double value, string unit)
            : this()
        {
            this[unit] = value;
        }

        public UnitAngle(string unit)
            : this()
        {
            // An unknown symbol gets index 0, so it converts like rad but keeps the given symbol.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}

/*
 * Defines the luminous intensity unit family with the single symbol cd, factor 1 and offset 0, so
 * converting to and from SI leaves values unchanged.
 */
namespace Telbezo.Palplus.Base.Units
{
    internal class UnitCandela : Unit
    {
        private static readonly string[] CandelaSymbols = new string[]
        {
            "cd"
        };

        private static readonly double[] CandelaFactors = new double[]
        {
            1
        };

        private static readonly double[] CandelaOffsets = new double[]
        {
            0
        };

        public UnitCandela()
            : base()
        {
            symbols = CandelaSymbols;
            factors = CandelaFactors;
            offsets = CandelaOffsets;
            factor = 1;
            offset = 0;
            unitSymbol = "cd";
        }

        public UnitCandela(double value)
            : this()
        {
            baseValue = value;
        }

        protected UnitCandela(double value, int unit)
            : this()
        {
            this[unit] = value;
        }

        protected UnitCandela(double value, string unit)
            : this()
        {
            this[unit] = value;
        }

        public UnitCandela(string unit)
            : this()
        {
            // Any string resolves to index 0 here, so factor stays 1 and offset 0 whatever is
            // passed; only unitSymbol takes the given string.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}

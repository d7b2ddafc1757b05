// Stand-in for the data system's driver kit: a floating point data type.
using System.Globalization;

namespace Dionex.Chromeleon.DDK.Implementation
{
    /// <summary>Numbers from <see cref="Minimum"/> to <see cref="Maximum"/>, shown with <see cref="Digits"/> decimals and the unit.</summary>
    public class TypeDouble : ITypeDouble
    {
        internal TypeDouble(double minimum, double maximum, int digits)
        {
            Minimum = minimum;
            Maximum = maximum;
            Digits = digits;
        }

        public double Minimum { get; }

        public double Maximum { get; }

        public int Digits { get; }

        public string Unit { get; set; }

        public bool Contains(double value)
        {
            return value >= Minimum && value <= Maximum;
        }

        public string Format(double value)
        {
            string text = value.ToString("F" + Digits, CultureInfo.InvariantCulture);
            return string.IsNullOrEmpty(Unit) ? text : text + " " + Unit;
        }

        public override string ToString()
        {
            return string.Format("Double({0}..{1}, {2} digits)", Format(Minimum), Format(Maximum), Digits);
        }
    }
}

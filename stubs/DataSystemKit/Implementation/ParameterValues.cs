// Stand-in for the data system's driver kit: the values a command step gives parameters.
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class IntParameterValue : IIntParameterValue
    {
        public IntParameterValue(int? value)
        {
            Value = value;
        }

        public int? Value { get; }
    }

    public class DoubleParameterValue : IDoubleParameterValue
    {
        public DoubleParameterValue(double? value)
        {
            Value = value;
        }

        public double? Value { get; }
    }
}

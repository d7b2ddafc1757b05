// Stand-in for the data system's driver kit: the values a program step assigns to properties.
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class IntPropertyValue : IIntPropertyValue
    {
        public IntPropertyValue(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }

    public class DoublePropertyValue : IDoublePropertyValue
    {
        public DoublePropertyValue(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}

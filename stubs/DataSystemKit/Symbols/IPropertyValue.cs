// Stand-in for the data system's driver kit: the value a program step assigns to a property.
namespace Dionex.Chromeleon.Symbols
{
    public interface IPropertyValue
    {
    }

    public interface IIntPropertyValue : IPropertyValue
    {
        int Value { get; }
    }

    public interface IDoublePropertyValue : IPropertyValue
    {
        double Value { get; }
    }
}

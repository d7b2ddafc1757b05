// Stand-in for the data system's driver kit: the value a command step gives a parameter.
namespace Dionex.Chromeleon.Symbols
{
    public interface IParameterValue
    {
    }

    public interface IIntParameterValue : IParameterValue
    {
        /// <summary>The value; null when the step leaves it open.</summary>
        int? Value { get; }
    }

    public interface IDoubleParameterValue : IParameterValue
    {
        /// <summary>The value; null when the step leaves it open.</summary>
        double? Value { get; }
    }
}

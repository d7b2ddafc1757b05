// Stand-in for the data system's driver kit: a program step that assigns a property.
using Dionex.Chromeleon.DDK;

namespace Dionex.Chromeleon.Symbols
{
    public interface IPropertyAssignmentStep : IProgramStep
    {
        IProperty Property { get; }

        IPropertyValue Value { get; }
    }
}

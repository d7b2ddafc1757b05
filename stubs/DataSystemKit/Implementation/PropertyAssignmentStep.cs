// Stand-in for the data system's driver kit: a program step that assigns a property.
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class PropertyAssignmentStep : IPropertyAssignmentStep
    {
        public PropertyAssignmentStep(IProperty property, IPropertyValue value)
        {
            Property = property;
            Value = value;
        }

        public IProperty Property { get; }

        public IPropertyValue Value { get; }
    }
}

/*
 * Node that groups a type denoter with a subset and an initializer. The constructor stores all
 * three as given, without checks, and Visit dispatches to VisitVariableStructure.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class VariableStructure : Node
    {
        public TypeDenoter TypeDenoter { get; private set; }

        public Subset OptionalSubset { get; private set; }

        public Expression OptionalInitializer { get; private set; }

        public VariableStructure(TypeDenoter typeDenoter, Subset optionalSubset, Expression optionalInitializer, SourceBounds sourceBounds)
            : base(sourceBounds)
        {
            TypeDenoter = typeDenoter;
            OptionalSubset = optionalSubset;
            OptionalInitializer = optionalInitializer;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariableStructure(this, argument);
        }
    }
}

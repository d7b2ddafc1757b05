/*
 * Abstract base node that carries a type denoter, set once in the constructor along with the
 * source bounds.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal abstract class VariableType : Node
    {
        public TypeDenoter TypeDenoter { get; private set; }

        protected VariableType(TypeDenoter typeDenoter, SourceBounds sourceBounds)
            : base(sourceBounds)
        {
            TypeDenoter = typeDenoter;
        }
    }
}

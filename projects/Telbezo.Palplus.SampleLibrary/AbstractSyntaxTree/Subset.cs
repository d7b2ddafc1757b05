namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Subset" /> node of the abstract syntax
    /// tree.
    /// <para>States that this node will contain values about a subset of a
    /// data-flow either using a <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Range" /> or a
    /// <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Set" />.</para>
    /// </summary>
    internal abstract class Subset : Node
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Subset" />
        /// class.
        /// </summary>
        /// <param name="sourceBounds">The bounds of this node defining the
        ///     offsets of the start and end within the source code.</param>
        protected Subset(SourceBounds sourceBounds) : base(sourceBounds)
        {
        }
    }
}

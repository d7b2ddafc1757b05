namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.EmptyStatement" /> node of the
    /// abstract syntax tree.
    /// </summary>
    internal sealed class EmptyStatement : Statement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyStatement" />
        /// class.
        /// </summary>
        /// <param name="bounds">The lexemes needed to locate this node.</param>
        public EmptyStatement(SourceBounds bounds) : base(bounds)
        {
        }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            // An empty statement holds nothing beyond its bounds; the visitor decides what it
            // means.
            return visitor.VisitEmptyStatement(this, argument);
        }
    }
}

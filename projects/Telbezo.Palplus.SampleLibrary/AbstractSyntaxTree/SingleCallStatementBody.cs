namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.SingleCallStatementBody" /> node of
    /// the abstract
    /// syntax tree.
    /// <para>States that this node will contain values about a statement
    /// body which is only performing a call as statement.</para>
    /// </summary>
    internal sealed class SingleCallStatementBody : Node
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleCallStatementBody" />
        /// class.
        /// </summary>
        /// <param name="call">The call being the only statement of the body.</param>
        /// <param name="bounds">The lexemes to locate the node.</param>
        public SingleCallStatementBody(Call call, SourceBounds bounds) : base(bounds)
        {
            // A body of this kind holds exactly this one call and no other statements.
            this.Call = call;
        }

        /// <summary>
        /// Gets the call of the single statement body.
        /// </summary>
        /// <value> The call being performed within the single statement
        ///     body.</value>
        public Call Call { get; private set; }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            // Visitors get this node rather than a general statement body, so single-call bodies
            // can be handled on their own.
            return visitor.VisitSingleCallStatementBody(this, argument);
        }
    }
}

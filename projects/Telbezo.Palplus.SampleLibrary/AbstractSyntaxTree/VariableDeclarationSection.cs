namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.VariableDeclarationSection" /> node
    /// of the
    /// abstract syntax tree.
    /// <para>States that this node will contain values about the variable
    /// declaration section.</para>
    /// </summary>
    internal sealed class VariableDeclarationSection : Node
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VariableDeclarationSection" />
        /// class.
        /// </summary>
        /// <param name="optionalElementOrList">An optional element or list of
        ///     variable declaration groups.</param>
        /// <param name="bounds">The lexemes needed to locate the node.</param>
        public VariableDeclarationSection(Node optionalElementOrList, SourceBounds bounds)
            : base(bounds)
        {
            // Accepts null, a single group or a list, so VariableDeclarations is never null after
            // construction.
            this.VariableDeclarations = ListNode<VariableDeclarationGroup>.CreateList(optionalElementOrList);
        }

        /// <summary>
        /// Gets the actual list of variable declaration groups.
        /// </summary>
        /// <value>The list of variable declarations.</value>
        public ListNode<VariableDeclarationGroup> VariableDeclarations { get; private set; }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariableDeclarationSection(this, argument);
        }

        /// <summary>
        /// Dispose the specified object.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c>, child elements should
        ///     be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            // Unlike the formal parameter section, each group here is disposed before the list is
            // emptied.
            if (disposing && this.VariableDeclarations != null && this.VariableDeclarations.List != null)
            {
                // Enumerates the live list, so disposing a group must not add to or remove from
                // this list.
                foreach (VariableDeclarationGroup variableDeclaration in this.VariableDeclarations.List)
                {
                    variableDeclaration.Dispose();
                }

                this.VariableDeclarations.List.Clear();
            }

            // Marked disposed even when disposing is false, so later calls return at once.
            this.isDisposed = true;
        }
    }
}

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.FormalParameterSection" /> node of the abstract syntax
    /// tree.
    /// <para>States that this node will contain values about the formal
    /// parameter section of a procedure.</para>
    /// </summary>
    internal class FormalParameterSection : Node
    {
        /// <summary>
        /// The optional formal parameter declarations as list.
        /// </summary>
        public ListNode<FormalParameterDeclaration> FormalParameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormalParameterSection" />
        /// class.
        /// </summary>
        /// <param name="optionalElementOrList">An element to be added to the
        ///     optional list of formal parameters declarations, which can be null
        ///     as well.</param>
        /// <param name="optionalReturnType">The type denoter for a
        ///     function procedure, which is optional for procedure
        ///     declarations.</param>
        /// <param name="bounds">The lexemes locating the node in the source
        ///     code.</param>
        public FormalParameterSection(Node optionalElementOrList, TypeDenoter optionalReturnType, SourceBounds bounds)
            : base(bounds)
        {
            // The parser may hand over nothing, a single declaration or an already built list;
            // CreateList normalises all three so FormalParameters is never null afterwards.
            this.FormalParameters = ListNode<FormalParameterDeclaration>.CreateList(optionalElementOrList);
            // A null return type is what marks a plain procedure rather than a function procedure,
            // so IsFunctionProcedure depends entirely on this assignment.
            this.OptionalReturnType = optionalReturnType;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is function procedure.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is function procedure; otherwise, <c>false</c>.
        /// </value>
        public bool IsFunctionProcedure
        {
            get
            {
                // Derived on every read rather than stored, so it always agrees with
                // OptionalReturnType.
                return this.OptionalReturnType != null;
            }
        }

        /// <summary>
        /// Gets the type denoter, which is not null for a function procedure.
        /// </summary>
        /// <value>The type denoter for a function procedure.</value>
        public TypeDenoter OptionalReturnType { get; private set; }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitFormalParameterSection(this, argument);
        }

        /// <summary>
        /// Dispose the specified object.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c>, child elements should
        ///     be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Dispose may be called more than once; the flag makes later calls do nothing.
            if (this.isDisposed)
            {
                return;
            }

            // Only the list is emptied here; the parameter declarations themselves are not
            // disposed by this section.
            if (disposing && this.FormalParameters != null && this.FormalParameters.List != null)
            {
                this.FormalParameters.List.Clear();
            }

            // Set whether or not disposing is true, so a finalizer pass followed by an explicit
            // Dispose does no further work.
            this.isDisposed = true;
        }
    }
}

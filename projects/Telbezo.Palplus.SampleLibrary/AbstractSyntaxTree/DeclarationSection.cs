namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.DeclarationSection" /> node of the
    /// abstract syntax
    /// tree.
    /// <para>States that this node will contain values about the scheduler
    /// part of the declaration section.</para>
    /// </summary>
    internal sealed class DeclarationSection : Node
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DeclarationSection" />
        ///     class.
        /// </summary>
        /// <param name="bounds">The lexemes which the node spans.</param>
        /// <param name="optionalConstantSection">A constant declaration
        ///     section.</param>
        /// <param name="optionalVariableSection">A variable declaration
        ///     section.</param>
        /// <param name="optionalProcedureSection">A procedure declaration
        ///     section.</param>
        /// <param name="optionalSchedulerSection">A scheduler declaration
        /// section.</param>
        public DeclarationSection(ConstantDeclarationSection optionalConstantSection,
            VariableDeclarationSection optionalVariableSection,
            SchedulerDeclarationSection optionalSchedulerSection,
            ProcedureDeclarationSection optionalProcedureSection, SourceBounds bounds) : base(bounds)
        {
            // Every section is optional and may be null; the other members check for null before
            // use.
            this.OptionalConstantSection = optionalConstantSection;
            this.OptionalVariableSection = optionalVariableSection;
            this.OptionalSchedulerSection = optionalSchedulerSection;
            this.OptionalProcedureSection = optionalProcedureSection;
        }

        /// <summary>
        /// Gets the constant section.
        /// </summary>
        /// <value>The constant section.</value>
        public Node OptionalConstantSection { get; private set; }

        /// <summary>
        /// Gets the variable section.
        /// </summary>
        /// <value>The variable section.</value>
        public Node OptionalVariableSection { get; private set; }

        /// <summary>
        /// Gets the procedure section.
        /// </summary>
        /// <value>The procedure section.</value>
        public Node OptionalProcedureSection { get; private set; }

        /// <summary>
        /// Gets the scheduler section.
        /// </summary>
        /// <value>The scheduler section.</value>
        public Node OptionalSchedulerSection { get; private set; }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitDeclarationSection(this, argument);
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

            // The order here differs from the constructor order; sections are disposed
            // independently of one another.
            if (disposing)
            {
                // Each optional section is disposed only if present, so a missing section is
                // skipped rather than throwing.
                if (this.OptionalConstantSection != null)
                {
                    this.OptionalConstantSection.Dispose();
                }
                if (this.OptionalProcedureSection != null)
                {
                    this.OptionalProcedureSection.Dispose();
                }
                if (this.OptionalVariableSection != null)
                {
                    this.OptionalVariableSection.Dispose();
                }
                if (this.OptionalSchedulerSection != null)
                {
                    this.OptionalSchedulerSection.Dispose();
                }
            }

            this.isDisposed = true;
        }
    }
}

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.VariableExpression" /> node of the
    /// abstract syntax tree.
    /// </summary>
    internal class VariableExpression : Expression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VariableExpression" /> class.
        /// </summary>
        /// <param name="variable">A variable expression directly refering to a
        ///     named variable.</param>
        public VariableExpression(Variable variable) : base("Dummy", false, variable.Bounds)
        {
            // The wrapped variable supplies the bounds as well, so both refer to the same source
            // span.
            this.Variable = variable;
        }

        public Variable Variable { get; private set; }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariableExpression(this, argument);
        }
    }
}

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System;
    using System.Globalization;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.QuantityLiteralExpression" /> node of
    /// the
    /// abstract syntax
    /// tree.
    /// <para>States that this node will contain values about user-defined
    /// constant expression within the source code.</para>
    /// </summary>
    internal sealed class QuantityLiteralExpression : LiteralExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuantityLiteralExpression" />
        ///     class.
        /// </summary>
        /// <param name="numericLiteralExpression">The information about the numeric
        ///     value.</param>
        /// <param name="physicalUnit">The associated physical unit.</param>
        public QuantityLiteralExpression(NumericLiteralExpression numericLiteralExpression, PhysicalUnit physicalUnit)
            : base(physicalUnit.Type, true, new SourceBounds(numericLiteralExpression, physicalUnit))
        {
            // Only the literal token is taken from the numeric expression; the unit contributes
            // its name token.
            this.Literal = numericLiteralExpression.Literal;
            this.PhysicalUnit = physicalUnit.Name;
        }

        /// <summary>
        /// Gets the physical unit of the quantitiy.
        /// </summary>
        /// <value>The physical unit of the quantity.</value>
        public Token PhysicalUnit { get; private set; }

        public override string String
        {
            get
            {
                // The number and unit are joined by one space, for example "5 ml", with invariant
                // culture so the text does not vary with locale.
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Literal.String, PhysicalUnit.String);
            }
        }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitQuantityLiteralExpression(this, argument);
        }
    }
}

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Execution;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Range" /> node of the abstract syntax
    /// tree.
    /// <para>States that this node will contain values about a
    /// range of an data-flow defined by a parameter procedure.</para>
    /// </summary>
    internal sealed class Range : Subset
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Range" /> class.
        /// </summary>
        /// <param name="leftBound">The left end of the range.</param>
        /// <param name="rightBound">The right end of the range.</param>
        /// <param name="bounds">The lexemes needed to locate the node.</param>
        public Range(Expression leftBound, Expression rightBound, SourceBounds bounds) : base(bounds)
        {
            this.LeftBound = leftBound;
            this.RightBound = rightBound;
        }

        /// <summary>
        /// Gets the left bound of the range.
        /// </summary>
        /// <value>The left bound of the range.</value>
        public Expression LeftBound { get; private set; }

        /// <summary>
        /// Gets the right bound of the range.
        /// </summary>
        /// <value>The right bound of the range.</value>
        public Expression RightBound { get; private set; }

        /// <summary>
        /// Left unset by the constructor; LowValue and HighValue must be filled in before IsInRange
        /// is called.
        /// </summary>
        public string DataType { get; set; }

        public object LowValue { get; set; }

        public object HighValue { get; set; }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitRange(this, argument);
        }

        /// <summary>
        /// Both ends are inclusive: with LowValue 1 and HighValue 5, the values 1 and 5 pass and 6
        /// fails.
        /// </summary>
        public bool IsInRange(object value)
        {
            // The casts assume OperationExecutor returns a boolean for comparisons; the high bound
            // is only checked when the low bound test passes.
            return ((bool)OperationExecutor.Do(Operation.GreaterThanOrEqual, value, this.LowValue))
                && ((bool)OperationExecutor.Do(Operation.LessThanOrEqual, value, this.HighValue));
        }
    }
}

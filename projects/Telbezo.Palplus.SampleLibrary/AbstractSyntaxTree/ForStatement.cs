/*
 * Syntax tree node for a for loop: an initial assignment, an upper-bound expression, an optional
 * step and the loop body.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class ForStatement : Statement {
        public Assignment Assignement { get; private set; }

        public Expression HighExpression { get; private set; }

        public Expression OptionalStepExpression { get; private set; }

        public ListNode<Statement> Statements { get; private set; }

        /// <summary>
        /// These integers start at zero and are set from outside. The constructor does not derive
        /// them from the expressions.
        /// </summary>
        public int LowValue { get; set; }
        public int HighValue { get; set; }
        public int LowLiteral { get; set; }
        public int HighLiteral { get; set; }
        public int StepLiteral { get; set; }

        public ForStatement(Assignment assignment, Expression high, Expression step, Node optionalElementOrList, SourceBounds bounds)
            : base(bounds) {
            Assignement = assignment;
            HighExpression = high;
            OptionalStepExpression = step;
            // The body node may be a single statement or a list; CreateList turns either into one
            // list.
            Statements = ListNode<Statement>.CreateList(optionalElementOrList);
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitForStatement(this, argument);
        }
    }
}

/*
 * Syntax tree node for a conditional with a guard, a then-branch and an optional else-branch; both
 * branch nodes are normalized into statement lists.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class IfStatement : Statement {
        public Expression GuardExpression { get; private set; }

        public ListNode<Statement> ThenStatements { get; private set; }

        public ListNode<Statement> OptionalElseStatements { get; private set; }

        /// <summary>
        /// Used when there is no else part. OptionalElseStatements is null here, so code reading
        /// this node must check for null before walking the else branch.
        /// </summary>
        public IfStatement(Expression guard, Node optionalElementOrList, SourceBounds bounds)
            : base(bounds) {
            GuardExpression = guard;
            ThenStatements = ListNode<Statement>.CreateList(optionalElementOrList);
            OptionalElseStatements = null;
        }

        /// <summary>
        /// Used with an else part; both branches go through CreateList.
        /// </summary>
        public IfStatement(Expression guard, Node optionalThenElementOrList, Node optionalElseElementOrList, SourceBounds bounds)
            : base(bounds) {
            GuardExpression = guard;
            ThenStatements = ListNode<Statement>.CreateList(optionalThenElementOrList);
            OptionalElseStatements = ListNode<Statement>.CreateList(optionalElseElementOrList);
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitIfStatement(this, argument);
        }
    }
}

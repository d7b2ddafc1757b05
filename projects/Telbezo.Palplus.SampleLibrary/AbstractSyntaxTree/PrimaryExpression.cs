/*
 * Syntax tree node that wraps one inner expression with its own source bounds. It starts with a
 * Dummy type and is marked non-constant, whatever the wrapped expression is.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class PrimaryExpression : Expression {
        public Expression Expression { get; private set; }

        public PrimaryExpression(Expression expression, SourceBounds sourceBounds)
            : base(Type.Dummy, false, sourceBounds) {
            Expression = expression;
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitPrimaryExpression(this, argument);
        }
    }
}

/*
 * Syntax tree node for a floating-point literal; its type is fixed as Float, it is marked constant
 * at construction, and its bounds come from the literal token.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class FloatLiteralExpression : NumericLiteralExpression {
        public FloatLiteralExpression(Token literal)
            : base(Type.Float, true, new SourceBounds(literal)) {
            Literal = literal;
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitFloatLiteralExpression(this, argument);
        }
    }
}

/*
 * Literal expression for a string token. It has data type "String", takes its bounds from the
 * token, keeps the token in Literal and dispatches to VisitStringLiteralExpression.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class StringLiteralExpression : LiteralExpression
    {
        public StringLiteralExpression(Token literal) : base("String", true, new SourceBounds(literal))
        {
            Literal = literal;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitStringLiteralExpression(this, argument);
        }
    }
}

/*
 * A boolean literal typed DataTypes.Boolean and marked constant, with its bounds taken from the
 * literal token.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class BooleanLiteralExpression : LiteralExpression
    {
        public BooleanLiteralExpression(Token literal)
            : base(DataTypes.Boolean, true, new SourceBounds(literal))
        {
            // Stores the token so that the inherited String property returns its text.
            Literal = literal;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitBooleanLiteralExpression(this, argument);
        }
    }
}

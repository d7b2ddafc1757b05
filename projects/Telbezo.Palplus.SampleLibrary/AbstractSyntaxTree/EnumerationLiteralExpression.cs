/*
 * An enumeration literal used as an expression: typed DataTypes.Enumeration, constant, with its
 * bounds and String taken from the token.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class EnumerationLiteralExpression : LiteralExpression
    {
        public EnumerationLiteralExpression(Token literal)
            : base(DataTypes.Enumeration, true, new SourceBounds(literal))
        {
            Literal = literal;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitEnumerationLiteralExpression(this, argument);
        }
    }
}

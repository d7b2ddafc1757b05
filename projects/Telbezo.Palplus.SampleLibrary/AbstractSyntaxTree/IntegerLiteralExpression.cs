/*
 * Leaf expression for an integer literal token, typed as Integer and marked constant, whose source
 * bounds come from the token itself.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
  using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
  using Telbezo.Palplus.SampleLibrary.Visitors;

  internal sealed class IntegerLiteralExpression : NumericLiteralExpression
    {
        public IntegerLiteralExpression(Token literal):
            base("Integer", true, new SourceBounds(literal))
        {
            // The token is kept so later stages can read the literal text.
            Literal = literal;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitIntegerLiteralExpression(this, argument);
        }
    }
}

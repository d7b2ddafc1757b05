/*
 * Abstract base for literal expressions. Each one keeps its source token in Literal and String
 * returns that token's text, so Literal must be set before String is read.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    abstract class LiteralExpression : Expression
    {
        public Token Literal { get; set; }

        public override string String
        {
            get { return Literal.String; }
        }

        protected LiteralExpression(string dataType, bool isConstantValue, SourceBounds bounds)
            : base(dataType, isConstantValue, bounds)
        {
        }
    }
}

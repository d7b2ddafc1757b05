/*
 * A statement that raises the exception named by an identifier, with a string literal as its
 * message; it passes itself to the visitor's raise handler.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class RaiseStatement : Statement
    {
        public Identifier Identifier { get; private set; }
        public StringLiteralExpression Message { get; private set; }

        public RaiseStatement(Identifier identifier, StringLiteralExpression message, SourceBounds bounds)
            : base(bounds)
        {
            Identifier = identifier;
            Message = message;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitRaiseStatement(this, argument);
        }
    }
}

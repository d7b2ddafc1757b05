/*
 * A return statement holding the returned expression and passing itself to the visitor's return
 * handler.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class ReturnStatement : Statement
    {
        public Expression Expression { get; private set; }

        public ReturnStatement(Expression expression, SourceBounds bounds)
            : base(bounds)
        {
            Expression = expression;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitReturnStatement(this, argument);
        }

        public override string ToString()
        {
            // Always produces 'return ...': the expression is not rendered, so every return
            // statement shows the same text.
            return string.Format(CultureInfo.InvariantCulture, "return ...");
        }
    }
}

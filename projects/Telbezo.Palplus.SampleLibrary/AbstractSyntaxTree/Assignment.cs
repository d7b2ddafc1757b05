/*
 * Represents the assignment of an expression to a variable and passes itself to the visitor's
 * assignment handler.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class Assignment : Statement
    {
        public Variable Variable { get; private set; }
        public Expression Expression { get; private set; }

        public Assignment(Variable variable, Expression expression, SourceBounds bounds)
            : base(bounds)
        {
            Variable = variable;
            Expression = expression;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitAssignement(this, argument);
        }

        public override string ToString()
        {
            // Requires Variable to be set. Only the variable name is shown; the assigned
            // expression is always rendered as '...'.
            return string.Format(CultureInfo.InvariantCulture, "{0} = ...", Variable.Name);
        }
    }
}

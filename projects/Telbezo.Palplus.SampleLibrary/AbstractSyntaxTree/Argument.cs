/*
 * Represents one argument in a call: an expression plus an optional parameter name, so one node
 * type covers both named and positional forms. The constructors never set the bound parameter
 * declaration; it is filled in later through its public setter. Visiting passes the node to the
 * visitor's argument handler.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class Argument : Node
    {
        /// <summary>
        /// Null for a positional argument; IsNamedArgument tests exactly this.
        /// </summary>
        public Identifier ParameterName { get; private set; }
        public FormalParameterDeclaration Parameter { get; set; }

        public Expression ArgumentExpression { get; private set; }

        public bool IsNamedArgument()
        {
            return ParameterName != null;
        }

        public Argument(Identifier parameterName, Expression argumentExpression, SourceBounds bounds)
            : base(bounds)
        {
            ParameterName = parameterName;
            ArgumentExpression = argumentExpression;
        }

        public Argument(Expression argumentExpression, SourceBounds bounds)
            : base(bounds)
        {
            // Positional form: leaving the name null makes IsNamedArgument return false.
            ParameterName = null;
            ArgumentExpression = argumentExpression;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitArgument(this, argument);
        }

        public override string ToString()
        {
            // Formats as 'name = expression'; string.Format renders a null name as empty text, so
            // a positional argument prints as ' = expression'.
            return string.Format(CultureInfo.InvariantCulture, @"{0} = {1}", ParameterName, ArgumentExpression);
        }
    }
}

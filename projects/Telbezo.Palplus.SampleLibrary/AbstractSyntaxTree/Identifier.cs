/*
 * A name token as a tree node. It copies the token text into String and can turn itself into an
 * IdentifierExpression wherever an expression is needed.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class Identifier : Node, IExpressionConvertible
    {
        public Token Token { get; private set; }

        public Identifier(Token token)
            : base(new SourceBounds(token))
        {
            Token = token;
            // Sets the inherited String to the token text once, at construction.
            String = token.String;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitIdentifier(this, argument);
        }

        public Expression ToExpression()
        {
            return new IdentifierExpression(this);
        }

        public override string ToString()
        {
            // Debug form: the token text, '; ', then the runtime type name, e.g. 'rate; ' followed
            // by the type name.
            return string.Format(CultureInfo.InvariantCulture, @"{0}; {1}", Token.String, GetType());
        }
    }
}

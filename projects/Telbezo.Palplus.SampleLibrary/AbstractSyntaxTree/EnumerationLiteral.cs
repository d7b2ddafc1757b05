/*
 * Wraps one enumeration literal token as a node whose bounds come from that token.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class EnumerationLiteral : Node
    {
        public Token Token { get; private set; }

        public EnumerationLiteral(Token token)
            : base(new SourceBounds(token))
        {
            Token = token;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            // Returns the token text and the runtime type name, e.g. 'red; ' followed by the type
            // name; the visitor and argument are not used.
            return string.Format(CultureInfo.InvariantCulture, @"{0}; {1}", Token.String, GetType());
        }
    }
}

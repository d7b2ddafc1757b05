/*
 * Syntax tree node for a unit written in the source, pairing a type string with the token that
 * names the unit; its bounds cover just that token.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;


using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class PhysicalUnit : Node {
        public string Type { get; private set; }
        public Token Name { get; private set; }

        public PhysicalUnit(string type, Token token)
            : base(new SourceBounds(token)) {
            Type = type;
            Name = token;
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitPhysicalUnit(this, argument);
        }
    }
}

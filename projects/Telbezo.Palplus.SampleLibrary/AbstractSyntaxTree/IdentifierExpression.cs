/*
 * Syntax tree node for a name used as a value. It starts with a Dummy type and is marked
 * non-constant, and Declaration stays null until something assigns it.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;


using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class IdentifierExpression : Expression {
        public Identifier Literal { get; private set; }
        public Declaration Declaration { get; set; }

        public IdentifierExpression(Identifier literal)
            : base(Type.Dummy, false, literal.Bounds) {
            Literal = literal;
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitIdentifierExpression(this, argument);
        }
    }
}

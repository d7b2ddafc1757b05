/*
 * Syntax tree node for a method: a heading plus a SingleCallStatementBody. It has the same shape
 * as ScriptSample but its own visitor entry, VisitScriptMethod, so visitors can treat the two
 * differently.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class ScriptMethod : Node {
        public Heading Heading { get; private set; }

        public SingleCallStatementBody StatementBody { get; private set; }

        public ScriptMethod(Heading heading, SingleCallStatementBody statementBody, SourceBounds bounds)
            : base(bounds) {
            Heading = heading;
            StatementBody = statementBody;
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitScriptMethod(this, argument);
        }

    }
}

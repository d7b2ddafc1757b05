/*
 * Syntax tree node for a sample: a heading plus a SingleCallStatementBody. It has the same shape
 * as ScriptMethod but its own visitor entry, VisitScriptSample, so visitors can treat the two
 * differently.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class ScriptSample : Node {
        public Heading Heading { get; private set; }

        public SingleCallStatementBody StatementBody { get; private set; }

        public ScriptSample(Heading heading, SingleCallStatementBody statementBody, SourceBounds bounds)
            : base(bounds) {
            Heading = heading;
            StatementBody = statementBody;
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitScriptSample(this, argument);
        }

    }
}

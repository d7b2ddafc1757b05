/*
 * Syntax tree node for a cycle: a heading plus a cycle body, both kept as given. Visiting it
 * dispatches to VisitScriptCycle, so each visitor decides how cycles are handled.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class ScriptCycle : Node {
        public Heading Heading { get; private set; }

        public CycleBody CycleBody { get; private set; }

        public ScriptCycle(Heading heading, CycleBody cycleBody, SourceBounds bounds)
            : base(bounds) {
            Heading = heading;
            CycleBody = cycleBody;
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitScriptCycle(this, argument);
        }

    }
}

/*
 * An AST node that pairs a statement body with an optional declaration section. Its Visit override
 * hands itself to the visitor's VisitCycleBody, passes the caller's argument through and returns
 * the visitor's result.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
  using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
  using Telbezo.Palplus.SampleLibrary.Visitors;

  internal sealed class CycleBody : Node
    {
        public Node DeclarationSection { get; private set; }
        public StatementBody StatementBody { get; private set; }
        /// <summary>
        /// This constructor leaves DeclarationSection null, so visitors must handle a body with no
        /// declarations.
        /// </summary>
        public CycleBody(StatementBody statementBody, SourceBounds bounds): base(bounds)        {
            this.StatementBody = statementBody;
        }

        public CycleBody(Node declarations, StatementBody statementBody, SourceBounds bounds): base(bounds)        {
            this.DeclarationSection = declarations;
            this.StatementBody = statementBody;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitCycleBody(this, argument);
        }
    }
}

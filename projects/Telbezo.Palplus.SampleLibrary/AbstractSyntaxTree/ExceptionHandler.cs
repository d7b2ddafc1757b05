/*
 * Represents one exception handler: the exception identifiers it catches and the statements it
 * runs. A handler with an empty identifier list is reported as the common handler.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class ExceptionHandler : Node
    {
        public ListNode<Identifier> Identifiers { get; private set; }
        public ListNode<Statement> Statements { get; private set; }

        public bool IsCommonExceptionHandler
        {
            get
            {
                // Reads List.Count, so Identifiers and its List must be non-null when this is
                // queried.
                return this.Identifiers.List.Count == 0;
            }
        }

        public ExceptionHandler(Node optionalIdentifierOrList, Node optionalStatementOrList, SourceBounds bounds)
            : base(bounds)
        {
            Identifiers = ListNode<Identifier>.CreateList(optionalIdentifierOrList);
            Statements = ListNode<Statement>.CreateList(optionalStatementOrList);
        }

        public ExceptionHandler(Node optionalStatementOrList, SourceBounds bounds)
            : base(bounds)
        {
            // Builds a handler with no caught identifiers, which is the case
            // IsCommonExceptionHandler reports as common.
            Identifiers = ListNode<Identifier>.CreateList();
            Statements = ListNode<Statement>.CreateList(optionalStatementOrList);
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitExceptionHandler(this, argument);
        }
    }
}

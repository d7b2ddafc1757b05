/*
 * Represents a block: its statements, the exception handlers attached to it, an optional common
 * handler and a Critical flag. ListNode.CreateList turns a single node or a list into a ListNode,
 * so code that walks the block always handles one shape.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class BlockStatement : Statement
    {
        public ListNode<Statement> Statements { get; private set; }
        public ListNode<ExceptionHandler> ExceptionHandlers { get; private set; }
        public ExceptionHandler CommonExceptionHandler { get; private set; }
        /// <summary>
        /// Defaults to false; the internal setter lets only code in this assembly mark a block
        /// critical.
        /// </summary>
        public bool Critical { get; internal set; }

        public BlockStatement(Node optionalStatementOrList, Node exceptionHandlerOrList, ExceptionHandler commonExceptionHandler, SourceBounds bounds)
            : base(bounds)
        {
            Statements = ListNode<Statement>.CreateList(optionalStatementOrList);
            ExceptionHandlers = ListNode<ExceptionHandler>.CreateList(exceptionHandlerOrList);
            // Held apart from ExceptionHandlers and may be null.
            CommonExceptionHandler = commonExceptionHandler;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitBlockStatement(this, argument);
        }
    }
}

/*
 * Holds the statements of a body in a ListNode built by ListNode.CreateList from the single node
 * it is given. Visit dispatches to VisitStatementBody. Dispose works depth first: it disposes
 * every child statement and then empties the list.
 */
using System.Linq;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class StatementBody : Node
    {
        public ListNode<Statement> Statements { get; private set; }

        public StatementBody(Node optionalElementOrList, SourceBounds bounds) :
            base(bounds)
        {
            Statements = ListNode<Statement>.CreateList(optionalElementOrList);
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitStatementBody(this, argument);
        }

        // Depth first detach transition
        protected override void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (Statements != null)
                {
                    if (Statements.List != null)
                    {
                        // Loops over a copy, so the loop still works if a child's Dispose changes
                        // Statements.List; enumerating a List while it changes would throw.
                        Statement[] list = Statements.List.ToArray();
                        foreach (Statement item in list)
                        {
                            item.Dispose();
                        }

                        // Emptied only after all children are disposed.
                        Statements.List.Clear();
                    }
                }
            }
            this.isDisposed = true;
        }
    }
}

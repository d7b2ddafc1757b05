/*
 * Collects the scheduler directive declarations of one section into a ListNode built from a single
 * node or a list.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class SchedulerDeclarationSection : Node
    {
        public ListNode<SchedulerDirectiveDeclaration> SchedulerDeclarations { get; private set; }

        public SchedulerDeclarationSection(Node optionalElementOrList, SourceBounds bounds)
            : base(bounds)
        {
            SchedulerDeclarations = ListNode<SchedulerDirectiveDeclaration>.CreateList(optionalElementOrList);
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitSchedulerDeclarationSection(this, argument);
        }

        /// <summary>
        /// Runs only once, because isDisposed stops repeated calls. The list is cleared only when
        /// disposing is true, and the declarations themselves are not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (SchedulerDeclarations?.List != null)
                {
                    SchedulerDeclarations.List.Clear();
                }
            }

            isDisposed = true;
        }
    }
}

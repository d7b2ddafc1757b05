/*
 * Holds a section's procedure declarations in a ListNode and dispatches visitors to
 * VisitProcedureDeclarationSection. On disposal it disposes every procedure and then empties the
 * list, so the list no longer holds them.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    internal sealed class ProcedureDeclarationSection : Node
    {
        public ProcedureDeclarationSection(ListNode<ProcedureDeclaration> list, SourceBounds bounds) : base(bounds)
        {
            ProcedureDeclarationList = list;
        }

        public ListNode<ProcedureDeclaration> ProcedureDeclarationList { get; private set; }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitProcedureDeclarationSection(this, argument);
        }

        protected override void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            if (disposing && ProcedureDeclarationList != null && ProcedureDeclarationList.List != null)
            {
                // Iterates a snapshot from ToArray, so a change to the list during a procedure's
                // Dispose cannot break the enumeration before the Clear below.
                foreach (ProcedureDeclaration procedureDeclaration in ProcedureDeclarationList.List.ToArray())
                {
                    procedureDeclaration.Dispose();
                }
                ProcedureDeclarationList.List.Clear();
            }

            this.isDisposed = true;
        }
    }
}

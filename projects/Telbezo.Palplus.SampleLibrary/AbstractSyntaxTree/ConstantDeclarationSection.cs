/*
 * Groups the constant declarations of one section in a ListNode built from a single node or a
 * list.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class ConstantDeclarationSection : Node
    {
        public ListNode<ConstantDeclaration> ConstantDeclarations { get; private set; }

        public ConstantDeclarationSection(Node optionalElementOrList, SourceBounds bounds)
            : base(bounds)
        {
            ConstantDeclarations = ListNode<ConstantDeclaration>.CreateList(optionalElementOrList);
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitConstantDeclarationSection(this, argument);
        }

        /// <summary>
        /// Runs only once, because isDisposed stops any repeated call. The list is cleared only
        /// when disposing is true, and the declarations themselves are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Checks both levels so that disposing a section whose list is missing does not
                // throw.
                if (ConstantDeclarations != null && ConstantDeclarations.List != null)
                {
                    ConstantDeclarations.List.Clear();
                }
            }

            isDisposed = true;
        }
    }
}

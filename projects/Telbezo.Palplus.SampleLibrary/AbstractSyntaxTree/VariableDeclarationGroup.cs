/*
 * Declares one or more variables that share a single type denoter, with the names normalized into
 * a ListNode.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    class VariableDeclarationGroup : Node
    {
        /// <summary>
        /// A public, writable field; Dispose clears its List.
        /// </summary>
        public ListNode<Identifier> Variables;

        public TypeDenoter TypeDenoter { get; private set; }

        public VariableDeclarationGroup(Node variables, TypeDenoter typeDenoter, SourceBounds bounds)
            : base(bounds)
        {
            Variables = ListNode<Identifier>.CreateList(variables);
            TypeDenoter = typeDenoter;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariableDeclarationGroup(this, argument);
        }

        public override string ToString()
        {
            // Formats as the names joined by ', ', a colon, then the quoted type denoter.
            return string.Format(CultureInfo.InvariantCulture, "{0}: '{1}'", Variables.ToString(", "), TypeDenoter);
        }

        /// <summary>
        /// Runs only once. When disposing is true it clears only the identifier list and leaves
        /// TypeDenoter untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (Variables != null && Variables.List != null)
                {
                    Variables.List.Clear();
                }
            }

            isDisposed = true;
        }
    }
}

/*
 * Module-level node holding the module name and the procedure declarations taken from an optional
 * declaration section.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    class Module : Node
    {
        public Identifier Identifier { get; private set; }

        public ListNode<ProcedureDeclaration> ProcedureDeclarationList { get; private set; }

        public Module(Identifier identifier, ProcedureDeclarationSection optionalDeclarationSection, SourceBounds bounds)
            : base(bounds)
        {
            Identifier = identifier;
            // Without a section the list is created empty, so visitors can iterate
            // ProcedureDeclarationList without a null check.
            if (optionalDeclarationSection == null)
            {
                ProcedureDeclarationList = new ListNode<ProcedureDeclaration>();
            }
            else
            {
                // Takes the section's list reference directly, so the module and the section refer
                // to the same list object.
                ProcedureDeclarationList = optionalDeclarationSection.ProcedureDeclarationList;
            }
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitModule(this, argument);
        }

        public override string ToString()
        {
            // Formats as module 'name' using Identifier.ToString, which appends the runtime type
            // name after the token text.
            return string.Format(CultureInfo.InvariantCulture, @"module '{0}'", Identifier);
        }
    }
}

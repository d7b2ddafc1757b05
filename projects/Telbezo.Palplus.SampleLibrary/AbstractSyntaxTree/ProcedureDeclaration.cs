/*
 * A procedure node of the syntax tree, made of a heading, an optional nested declaration section
 * and a statement body. It also carries a list of global variable names, which starts empty and
 * can be replaced or filled by later code. The declaration's type comes from the heading's return
 * type. Visitors reach it through Visit. Dispose releases the children once.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System.Collections.Generic;
    using System.Globalization;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    internal class ProcedureDeclaration : Declaration
    {
        /// <summary>
        /// The heading and its FormalParameterSection must be non-null, because the base call reads
        /// them before the constructor body runs. A missing return type makes the base declaration
        /// constant.
        /// </summary>
        public ProcedureDeclaration(
            Heading heading,
            DeclarationSection optionalDeclarationSection,
            StatementBody statementBody,
            SourceBounds bounds)
            : base(heading.FormalParameterSection.OptionalReturnType, heading.FormalParameterSection.OptionalReturnType == null, true, "procedure", bounds)
        {
            // Created here so Dispose and callers can rely on a list being present.
            GlobalVariables = new List<string>();
            Heading = heading;
            OptionalDeclarationSection = optionalDeclarationSection;
            StatementBody = statementBody;
        }

        public List<string> GlobalVariables { get; set; }

        public Heading Heading { get; private set; }

        public DeclarationSection OptionalDeclarationSection { get; private set; }

        public StatementBody StatementBody { get; private set; }

        /// <summary>
        /// True exactly when the heading has a return type, the same case in which the base call
        /// passed false as the constant flag.
        /// </summary>
        public bool IsFunctionProcedure => Heading.FormalParameterSection.IsFunctionProcedure;

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitProcedureDeclaration(this, argument);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "procedure '{0}'", Heading.Identifier);
        }

        /// <summary>
        /// The isDisposed guard makes repeated calls harmless. The null checks cover the optional
        /// declaration section and children that were never set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (GlobalVariables != null)
                {
                    GlobalVariables.Clear();
                }
                if (Heading != null)
                {
                    Heading.Dispose();
                }
                if (StatementBody != null)
                {
                    StatementBody.Dispose();
                }
                if (OptionalDeclarationSection != null)
                {
                    OptionalDeclarationSection.Dispose();
                }
            }

            this.isDisposed = true;
        }
    }
}

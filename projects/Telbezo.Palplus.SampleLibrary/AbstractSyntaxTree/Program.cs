/*
 * The root program node, built exactly like a ProcedureDeclaration. It differs only in the visitor
 * method it dispatches to and in its "program" label. The return type handling, global variables
 * and disposal are inherited.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System.Globalization;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    internal sealed class Program : ProcedureDeclaration
    {
        public Program(
            Heading heading,
            DeclarationSection optionalDeclarationSection,
            StatementBody statementBody,
            SourceBounds bounds)
            : base(heading, optionalDeclarationSection, statementBody, bounds)
        {}
        /// <summary>
        /// Overridden so visitors reach VisitProgram instead of VisitProcedureDeclaration.
        /// </summary>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitProgram(this, argument);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "program '{0}'", Heading.Identifier);
        }
    }
}

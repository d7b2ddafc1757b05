/*
 * Declaration of a variable, built on the shared storage location base with both flags false and
 * the type name Variable.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.Visitors;


using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal class VariableDeclaration : StorageLocationDeclaration {
        public bool IsAssigned { get; set; }

        public VariableDeclaration(Identifier name, TypeDenoter typeDenoter, SourceBounds bounds) : base(name, typeDenoter, false, false, "Variable", bounds) {
            // The declaration starts unassigned with a Dummy type. ToDataType(Declaration) returns
            // DataType, so it yields Dummy until something replaces it.
            this.IsAssigned = false;
            this.DataType = Type.Dummy;
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitVariableDeclaration(this, argument);
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "{0} '{1}'", DeclarationTypeName, Name);
        }
    }
}

/*
 * Declares a built-in type by name with zero source bounds, marked constant and read-only, with an
 * optional default value.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class TypeDeclaration : Declaration
    {
        public TypeDeclaration(String identifier) : this(identifier, null)
        {
            // The one-argument form stores the declaration itself as its Value; the two-argument
            // form leaves Value unset.
            Value = this;
        }

        public TypeDeclaration(String identifier, Object defaultValue)
            : base(new TypeDenoter(identifier), true, true, DeclarationKeys.Type, Helper.SourceBounds.ZeroBounds)
        {
            DefaultValue = defaultValue;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitTypeDeclaration(this, argument);
        }

        public override string ToString()
        {
            // Prints the declaration key followed by the quoted denoter text.
            return string.Format(CultureInfo.InvariantCulture, @"{0} '{1}'", DeclarationTypeName, TypeDenoter);
        }

        public Object DefaultValue { get; private set; }
    }
}

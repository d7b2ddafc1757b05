/*
 * Declares a named constant with a type denoter and an initializer expression. The base receives
 * true for both the constant-value and read-only flags, together with the Constant declaration
 * key.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class ConstantDeclaration : StorageLocationDeclaration
    {
        public Expression Initializer { get; private set; }

        public ConstantDeclaration(Identifier name, TypeDenoter typeDenoter, Expression initializer, SourceBounds bounds)
            : base(name, typeDenoter, true, true, DeclarationKeys.Constant, bounds)
        {
            Initializer = initializer;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitConstantDeclaration(this, argument);
        }

        public override string ToString()
        {
            // DeclarationTypeName holds the key passed to the base, so this prints that key
            // followed by the quoted name.
            return string.Format(CultureInfo.InvariantCulture, @"{0} '{1}'", DeclarationTypeName, Name);
        }
    }
}

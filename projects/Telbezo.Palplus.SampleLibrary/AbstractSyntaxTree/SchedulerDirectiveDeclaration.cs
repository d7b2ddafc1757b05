/*
 * Declares a named scheduler directive whose type comes from its initializer's data type. It is
 * constant and read-only, uses the scheduler key as its declaration name, and has an
 * AssignedParameter declaration that is set after construction.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class SchedulerDirectiveDeclaration : StorageLocationDeclaration
    {
        public Expression Initializer { get; private set; }

        public Declaration AssignedParameter { get; set; }

        public SchedulerDirectiveDeclaration(Identifier name, Expression initializer, SourceBounds bounds)
            : base(name, new TypeDenoter(initializer.DataType), true, true, SchedulerKeys.Scheduler, bounds)
        {
            Initializer = initializer;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitSchedulerDeclaration(this, argument);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, @"{0} '{1}'", DeclarationTypeName, Name);
        }
    }
}

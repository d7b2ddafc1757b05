/*
 * One entry of a Set, either a value expression with an optional name or a type identifier. The
 * two constructors keep these forms apart, and IsExpression and IsType report which one was used.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    internal sealed class SetElement : Node
    {
        /// <summary>
        /// Value form: Type stays null, so IsType is false and Set.FindAll can match it.
        /// </summary>
        public SetElement(Expression value, Expression optionalName, SourceBounds bounds) : base(bounds)
        {
            Type = null;
            Expression = value;
            OptionalName = optionalName;
        }
        /// <summary>
        /// Type form: no expression or name, so Set.FindAll never selects it.
        /// </summary>
        public SetElement(Identifier type, SourceBounds bounds) : base(bounds)
        {
            Type = type;
            Expression = null;
            OptionalName = null;
        }

        public Expression Expression { get; private set; }

        public Expression OptionalName { get; private set; }

        public Identifier Type { get; private set; }

        public bool IsExpression
        {
            get
            {
                return Expression != null;
            }
        }

        public bool IsType
        {
            get
            {
                return Type != null;
            }
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitSetElement(this, argument);
        }
    }
}

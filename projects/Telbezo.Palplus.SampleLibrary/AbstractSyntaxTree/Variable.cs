/*
 * A reference to a named variable. Declaration and Value are left for later stages to set.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    internal class Variable : Node, IExpressionConvertible
    {
        public Variable(Identifier name, SourceBounds bounds) : base(bounds)
        {
            Name = name;
        }

        public Identifier Name { get; private set; }

        public VariableDeclaration Declaration { get; set; }

        public object Value { get; set; }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariable(this, argument);
        }

        /// <summary>
        /// Each call returns a new VariableExpression sharing this Variable and its bounds.
        /// </summary>
        public Expression ToExpression()
        {
            return new VariableExpression(this);
        }
    }
}

/*
 * Models access to one element of an indexed object, holding the indexed node and the index
 * expression. The data type starts as DataTypes.Dummy and the node is created as constant. The
 * declaration, parent object data and literal index are public settable properties that the
 * constructor leaves unset, so they keep their defaults until assigned.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class ArrayElementExpression : Expression
    {
        public Node Array { get; private set; }
        public Declaration ArrayDeclaration { get; set; }

        public Expression IndexExpression { get; private set; }

        public const string VolatileVialFactoryCapability = "IVolatileVialFactory";
        public const string IndexableCompositeCapability = "IIndexableComposite";
        /// <summary>
        /// Not set by the constructor; stays null until assigned.
        /// </summary>
        public IMachineObjectData ValidVolatileVialParent { get; set; }
        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        public int ValidIndexLiteral { get; set; }

        public ArrayElementExpression(Node array, Expression indexExpression, SourceBounds bounds)
            : base(DataTypes.Dummy, true, bounds)
        {
            IndexExpression = indexExpression;
            Array = array;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitArrayElementExpression(this, argument);
        }
    }
}

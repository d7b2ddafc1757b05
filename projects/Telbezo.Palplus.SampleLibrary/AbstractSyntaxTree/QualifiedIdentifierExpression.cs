/*
 * An expression made of a dotted identifier list. It takes its bounds from the list, starts as
 * DataTypes.Dummy and non-constant, and has a Declaration property that stays null until it is
 * assigned.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class QualifiedIdentifierExpression : Expression
    {
        public ListNode<Identifier> IdentifierList { get; private set; }
        public Declaration Declaration { get; set; }

        public QualifiedIdentifierExpression(ListNode<Identifier> list)
            : base(DataTypes.Dummy, false, list.Bounds)
        {
            IdentifierList = list;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitQualifiedIdentifierExpression(this, argument);
        }
    }
}

/*
 * Names a type as a dotted identifier list and carries a DataType string. A denoter built from
 * parsed identifiers starts as DataTypes.Dummy until DataType is assigned. The string constructor
 * builds a one-identifier list from a token it creates itself and sets DataType directly.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class TypeDenoter : Node
    {
        public ListNode<Identifier> Denoter { get; private set; }

        public override string String
        {
            get { return Denoter.ToString("."); }
        }

        public string DataType { get; set; }

        public TypeDenoter(ListNode<Identifier> denoter)
            : base(new SourceBounds(denoter))
        {
            Denoter = denoter;
            DataType = DataTypes.Dummy; // init value
        }

        public TypeDenoter(string dataType) : base(new SourceBounds())
        {
            // The token is created at position zero because this type has no source text.
            Denoter = new ListNode<Identifier>(new Identifier(new Token(dataType, 0, 0, 0, null)));
            DataType = dataType;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitTypeDenoter(this, argument);
        }

        public override string ToString()
        {
            return this.String;
        }
    }
}

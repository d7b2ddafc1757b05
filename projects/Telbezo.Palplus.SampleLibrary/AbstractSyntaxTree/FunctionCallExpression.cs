/*
 * Wraps a call so it can appear as an expression. It reuses the call's bounds, starts as
 * DataTypes.Dummy and is not constant.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class FunctionCallExpression : Expression
    {
        public Call Call { get; private set; }

        public FunctionCallExpression(Call call)
            : base(DataTypes.Dummy, false, call.Bounds)
        {
            Call = call;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitFunctionCall(this, argument);
        }
    }
}

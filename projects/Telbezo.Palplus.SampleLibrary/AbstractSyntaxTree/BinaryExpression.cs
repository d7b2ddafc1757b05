/*
 * Represents a two-operand expression in the syntax tree and computes its own type and value once
 * its operands are known. The node starts with a Dummy type and is marked non-constant.
 * EvaluateValue then fills in type, constancy and value, so it must run after both operands have
 * been evaluated.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree {
    internal sealed class BinaryExpression : Expression, IEvaluable {
        public Expression LeftOperand { get; private set; }

        private readonly Token operatorLiteral;
        public string OperatorLiteral { 
            get { 
                return operatorLiteral.String; 
            } 
        }

        public Operation Operation { get; private set; }

        public Expression RightOperand { get; private set; }

        public BinaryExpression(Expression leftOperand, Token operatorLiteral, Expression rightOperand, Operation operation, SourceBounds bounds)
            : base(Type.Dummy, false, bounds) {
            this.LeftOperand = leftOperand;
            this.operatorLiteral = operatorLiteral;
            this.RightOperand = rightOperand;
            this.Operation = operation;
        }

        public void EvaluateValue() {
            // The result is constant only when both sides are, so 2 + 3 folds to a constant but 2
            // + x does not.
            this.IsConstantValue = this.LeftOperand.IsConstantValue && this.RightOperand.IsConstantValue;
            // Type and value come from the shared checker and executor, keyed by the Operation
            // rather than by the operator text.
            this.DataType = OperationTypeChecker.GetExpectedResultType(Operation, LeftOperand.DataType, RightOperand.DataType);
            this.Value = OperationExecutor.Do(this.Operation, LeftOperand.Value, RightOperand.Value);
        }

        public override object Visit(IVisitor visitor, object argument) {
            return visitor.VisitBinaryExpression(this, argument);
        }
    }
}

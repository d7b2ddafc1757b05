/*
 * Node for a unary operation, holding the operator text, the Operation and the operand. It starts
 * with the placeholder type "Dummy". EvaluateValue copies the operand's constant flag, gets the
 * result type from OperationTypeChecker and computes the value with OperationExecutor.
 */
using System;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class UnaryExpression : Expression, IEvaluable
    {
        public string OperatorLiteral { get; private set; }
        public Operation Operation { get; private set; }

        public Expression Operand { get; private set; }

        public UnaryExpression(Token operatorLiteral, Expression operand, Operation operation, SourceBounds bounds)
            : base("Dummy", false, bounds)
        {
            OperatorLiteral = operatorLiteral.String;
            Operation = operation;
            Operand = operand;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitUnaryExpression(this, argument);
        }

        /// <summary>
        /// Reads Operand.DataType and Operand.Value as they stand, so the operand must be evaluated
        /// first or this node takes stale data.
        /// </summary>
        public void EvaluateValue()
        {
            IsConstantValue = Operand.IsConstantValue;
            DataType = OperationTypeChecker.GetExpectedResultType(Operation, Operand.DataType);
            Value = OperationExecutor.Do(Operation, Operand.Value);
        }
    }
}

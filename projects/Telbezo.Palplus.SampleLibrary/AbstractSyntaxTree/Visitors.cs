using System;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// An AST node whose value can be evaluated.
    /// </summary>
    interface IEvaluable
    {
        /// <summary>
        /// Evaluates the node's value.
        /// </summary>
        void EvaluateValue();
    }

    /// <summary>
    /// Gives the evaluated value as ConversionType.
    /// </summary>
    interface IValue<ConversionType>
    {
        /// <summary>
        /// Returns the value.
        /// </summary>
        ConversionType Value();
    }

    /// <summary>
    /// Operators, grouped by kind.
    /// </summary>
    enum Operation
    {
        LogicalOr,
        LogicalXor,
        LogicalAnd,

        Equal,
        NotEqual,
        LessThan,
        LessThanOrEqual,
        GreaterThanOrEqual,
        GreaterThan,

        Is,

        Addition,
        Subtraction,

        Multiplication,
        Division,

        Modulo,

        UnaryPlus,
        UnaryMinus,

        LogicalNot
    }
 
    /// <summary>
    /// Flags, so call kinds can be combined; for example Procedure | Activity is 0x03.
    /// </summary>
    [Flags]
    enum CallType
    {
        /// <summary>
        /// No kind could be resolved for the call.
        /// </summary>
        Error = 0x00,
        Procedure = 0x01,
        Activity = 0x02,
        BuiltIn = 0x04,
        Function = 0x08,
        FunctionProcedure = Procedure | Function,
        FunctionActivity = Activity | Function
    }
 
    /// <summary>
    /// Overlap-related tokens.
    /// </summary>
    enum OverlapToken
    {
        Allocate,
        Release,
        WaitOverlap,
        SetBusy
    }

    /// <summary>
    /// Converts to an Expression.
    /// </summary>
    interface IExpressionConvertible
    {
        /// <summary>
        /// Returns the Expression.
        /// </summary>
        Expression ToExpression();
    }
}

namespace Telbezo.Palplus.SampleLibrary.Visitors
{
    /// <summary>
    /// Reason an abort was requested; None means no abort.
    /// </summary>
    public enum AbortRequest : ushort
	{
		None = 0,
		/// <summary>
		/// Should be an exceptional case, e.g. one of the schedulers decides to abort the script execution.
		/// </summary>
		Intrinsic = 1,
		/// <summary>
		/// Abort requested by the user.
		/// </summary>
		User = 2
	};
}

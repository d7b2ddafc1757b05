/*
 * Turns problems found in a script into positioned, localized message texts, logs each one through
 * NLog, and keeps the errors in a list. Every public Add method picks a resource key and hands its
 * arguments to AddError or AddWarning. AddEntry renders each argument with ToText and formats the
 * key, and AddMessage adds the line and column prefix, stores the text only for errors and logs it
 * at the matching level. Parser errors take their position from the Parser property when it is
 * set. The list is guarded by a lock, and Dispose empties it and drops the parser.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using NLog;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.SampleLibrary.Implementation;

    /// <summary>
    /// Collects the errors found while a script is parsed, validated or prepared.
    /// Errors are counted (callers compare <see cref="ErrorCount"/> before and after a step) and
    /// each Add method returns its message; the text of the last error is <see cref="LastErrorReason"/>; warnings are only logged. A
    /// message about a place in the script starts with its line and column (both counted from 1).
    /// The texts come from the library's resources.
    /// </summary>
    public class ErrorLogger : IDisposable
    {
        /// <summary>
        /// One logger shared by all instances; every message, error or warning, goes to it.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.ErrorLogger");

        /// <summary>
        /// Guards only the errors list; Parser is read and written without it.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Error texts with their position prefix, in the order they were added; warnings never go
        /// here.
        /// </summary>
        private readonly List<string> errors = new List<string>();

        /// <summary>
        /// Number of errors added so far.
        /// </summary>
        public int ErrorCount
        {
            // Read under the same lock as the adds, so a count taken between two steps matches the
            // list at that moment.
            get { lock (syncRoot) { return errors.Count; } }
        }

        /// <summary>
        /// Text of the last error; empty when there is none.
        /// </summary>
        public string LastErrorReason
        {
            // Each stored text is already fully formatted, so this is exactly the string the
            // matching Add method returned.
            get { lock (syncRoot) { return errors.Count == 0 ? string.Empty : errors[errors.Count - 1]; } }
        }

        /// <summary>
        /// The parser of the script being parsed; parser errors take their position from it.
        /// </summary>
        internal GoldParser.Parser Parser { get; set; }

        public string AddParserError(ParserErrorCode errorCode)
        {
            // The key is built from the enum value's name, so a value named X is looked up as
            // ERR_Parser_X.
            var key = "ERR_Parser_" + errorCode;
            var parser = Parser;
            // These two codes, and every code while no parser is attached, go through AddError
            // with no bounds, so they carry no position and no arguments.
            if (parser == null || errorCode == ParserErrorCode.InternalParserError || errorCode == ParserErrorCode.GrammarTableNotLoaded)
            {
                return AddError(null, key);
            }

            // Takes the line and column from the parser's current token and passes the token text
            // as the only argument. The token text does not go through ToText, and a token line of
            // 0 or less drops the position prefix in AddMessage.
            return AddMessage(errors, LogLevel.Error, parser.TokenLineNumber, parser.TokenLinePosition,
                Strings.Format<SampleLibraryResources>(key, parser.TokenText));
        }

        /// <summary>
        /// Adds an error about an exception that occurred during the given step (e.g. "validating
        /// script").
        /// </summary>
        public string AddErrorFromException(Exception exception, string context)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            // The exception object itself goes only to the debug log; the stored error holds just
            // the context and the exception's message.
            logger.Debug(exception, "Error while " + context);
            return AddError(null, "ERR_Exception", context, exception.Message);
        }

        public string AddInternalError(string message)
        {
            // Added without position; the message is the key's only argument.
            return AddError(null, "ERR_Internal", message);
        }

        public string AddDuplicateSampleIdError(string clientId, string sampleId)
        {
            // Added without position; the client id and the sample id are the key's arguments, in
            // that order.
            return AddError(null, "ERR_DuplicateSampleId", clientId, sampleId);
        }

        /// <summary>
        /// Adds an error about a value of the wrong type; several expected types are listed.
        /// </summary>
        public string AddWrongTypeError(ISourceBounds bounds, object actualType, params object[] expectedTypes)
        {
            // Each expected type is quoted and the quoted types are joined with " or ", so Integer
            // and Real give 'Integer' or 'Real'. A null expected type shows as 'none', and no
            // expected types give an empty text.
            return AddError(bounds, "ERR_WrongType", actualType, string.Join(" or ", expectedTypes.Select(type => "'" + ToText(type) + "'")));
        }

        public string AddAbsolutePathForToolsNotAllowedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_AbsolutePathForToolsNotAllowed");
        }

        public string AddActivityAndProcedureExistError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_ActivityAndProcedureExist");
        }

        public string AddActivityContextError(ISourceBounds bounds, object activityName, object reason)
        {
            return AddError(bounds, "ERR_ActivityContext", activityName, reason);
        }

        public string AddActivityExecutionError(ISourceBounds bounds, object activityName, object reason)
        {
            return AddError(bounds, "ERR_ActivityExecution", activityName, reason);
        }

        public string AddActivityUnavailableWarning(ISourceBounds bounds, object activityName)
        {
            // A warning: it is logged at Warn level and returned, but it is not counted in
            // ErrorCount and never appears in LastErrorReason.
            return AddWarning(bounds, "WARN_ActivityUnavailable", activityName);
        }

        public string AddAlreadyDeclaredError(ISourceBounds bounds, object name)
        {
            return AddError(bounds, "ERR_AlreadyDeclared", name);
        }

        public string AddAmbiguousMachineObjectError(ISourceBounds bounds, object objectName)
        {
            return AddError(bounds, "ERR_AmbiguousMachineObject", objectName);
        }

        public string AddArgumentOutOfRangeError(ISourceBounds bounds, bool isActivity, object callName, object parameterName, object value, object minValue, object maxValue)
        {
            // The bool becomes the word activity or procedure, the first of the key's seven
            // arguments.
            return AddError(bounds, "ERR_ArgumentOutOfRange", (isActivity ? "activity" : "procedure"), callName, parameterName, value, minValue, maxValue);
        }

        public string AddArrayIndexOutOfRangeError(ISourceBounds bounds, object index, object minIndex, object maxIndex)
        {
            return AddError(bounds, "ERR_ArrayIndexOutOfRange", index, minIndex, maxIndex);
        }

        public string AddCamelCaseWarning(ISourceBounds bounds, object name)
        {
            return AddWarning(bounds, "WARN_CamelCase", name);
        }

        public string AddCannotBeUsedAsAnAssignmentTargetError(ISourceBounds bounds, object name)
        {
            return AddError(bounds, "ERR_CannotBeUsedAsAnAssignmentTarget", name);
        }

        public string AddCannotResolveSymbolError(ISourceBounds bounds, object name)
        {
            return AddError(bounds, "ERR_CannotResolveSymbol", name);
        }

        public string AddConstantValueExpectedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_ConstantValueExpected");
        }

        public string AddDefaultValueError(ISourceBounds bounds, object typeName)
        {
            return AddError(bounds, "ERR_DefaultValue", typeName);
        }

        public string AddDefaultValueOutOfRangeError(ISourceBounds bounds, object value, object minValue, object maxValue)
        {
            // The value comes first, then the allowed minimum and maximum.
            return AddError(bounds, "ERR_DefaultValueOutOfRange", value, minValue, maxValue);
        }

        public string AddDivisionByConstantZeroError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_DivisionByConstantZero");
        }

        public string AddDoesNotReturnAValue(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_DoesNotReturnAValue");
        }

        public string AddDuplicateNamedArgumentError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_DuplicateNamedArgument");
        }

        public string AddDuplicateSetElementError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_DuplicateSetElement");
        }

        public string AddExcessReturnStatementFoundError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_ExcessReturnStatementFound");
        }

        public string AddExpressionExpectedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_ExpressionExpected");
        }

        public string AddForLoopNonExecutionWarning(ISourceBounds bounds, object low, object high, object step)
        {
            // A warning only, with the loop's low, high and step values as arguments in that
            // order.
            return AddWarning(bounds, "WARN_ForLoopNonExecution", low, high, step);
        }

        public string AddForLoopStepValueZeroError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_ForLoopStepValueZero");
        }

        public string AddIdentifierExpectedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_IdentifierExpected");
        }

        public string AddIncompatibleObjectError(ISourceBounds bounds, object callName, object objectName)
        {
            return AddError(bounds, "ERR_IncompatibleObject", callName, objectName);
        }

        public string AddIncompatibleTypesError(ISourceBounds bounds, object expectedType, object actualType)
        {
            return AddError(bounds, "ERR_IncompatibleTypes", expectedType, actualType);
        }

        public string AddIncompatibleTypesError(ISourceBounds bounds, object expectedType, object actualType, object name)
        {
            // Same name as the overload above, but a different key, ERR_IncompatibleTypesOf, which
            // takes the name as a third argument.
            return AddError(bounds, "ERR_IncompatibleTypesOf", expectedType, actualType, name);
        }

        public string AddInitializerNotConstantError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_InitializerNotConstant");
        }

        public string AddInvalidRangeBaseType(ISourceBounds bounds, object typeName)
        {
            return AddError(bounds, "ERR_InvalidRangeBaseType", typeName);
        }

        public string AddInvalidRangeBoundsError(ISourceBounds bounds, object lowValue, object highValue)
        {
            // The low bound comes before the high bound in the key's arguments.
            return AddError(bounds, "ERR_InvalidRangeBounds", lowValue, highValue);
        }

        public string AddInvalidSetBaseType(ISourceBounds bounds, object typeName)
        {
            return AddError(bounds, "ERR_InvalidSetBaseType", typeName);
        }

        public string AddInvalidSubtypeError(ISourceBounds bounds, object typeName)
        {
            return AddError(bounds, "ERR_InvalidSubtype", typeName);
        }

        public string AddInvokeActivityNotInvokableError(ISourceBounds bounds, object activityName)
        {
            return AddError(bounds, "ERR_InvokeActivityNotInvokable", activityName);
        }

        public string AddInvokeInvalidActivityCallError(ISourceBounds bounds, object callName)
        {
            return AddError(bounds, "ERR_InvokeInvalidActivityCall", callName);
        }

        public string AddInvokeInvalidArgumentError(ISourceBounds bounds, object argumentName)
        {
            return AddError(bounds, "ERR_InvokeInvalidArgument", argumentName);
        }

        public string AddInvokeInvalidSignalArgumentError(ISourceBounds bounds, object value)
        {
            return AddError(bounds, "ERR_InvokeInvalidSignalArgument", value);
        }

        public string AddInvokeInvalidTimeArgumentError(ISourceBounds bounds, object value)
        {
            return AddError(bounds, "ERR_InvokeInvalidTimeArgument", value);
        }

        public string AddLastStatementIsNotAReturnStatementError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_LastStatementIsNotAReturnStatement");
        }

        public string AddMandatoryReturnStatementMissingError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_MandatoryReturnStatementMissing");
        }

        public string AddMultipleUsedParameterError(ISourceBounds bounds, object parameterName)
        {
            return AddError(bounds, "ERR_MultipleUsedParameter", parameterName);
        }

        public string AddNamedArgumentExpectedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_NamedArgumentExpected");
        }

        public string AddNoArgumentForMandatoryParameterError(ISourceBounds bounds, object callName, object parameterName)
        {
            // The call name comes first, then the parameter that lacks an argument.
            return AddError(bounds, "ERR_NoArgumentForMandatoryParameter", callName, parameterName);
        }

        public string AddNoSuchMachineObjectError(ISourceBounds bounds, object objectName)
        {
            return AddError(bounds, "ERR_NoSuchMachineObject", objectName);
        }

        public string AddNoSuchMemberError(ISourceBounds bounds, object memberName)
        {
            return AddError(bounds, "ERR_NoSuchMember", memberName);
        }

        public string AddNoSuchParameterError(ISourceBounds bounds, object callName, object parameterName)
        {
            return AddError(bounds, "ERR_NoSuchParameter", callName, parameterName);
        }

        public string AddNoneOrAllSetMembersWithIdentifierError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_NoneOrAllSetMembersWithIdentifier");
        }

        public string AddNoneWithoutTypeError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_NoneWithoutType");
        }

        public string AddNotAnIndexableType(ISourceBounds bounds, object typeName)
        {
            return AddError(bounds, "ERR_NotAnIndexableType", typeName);
        }

        public string AddNotImplementedError(ISourceBounds bounds, object feature)
        {
            return AddError(bounds, "ERR_NotImplemented", feature);
        }

        public string AddNotInSetError(ISourceBounds bounds, object value)
        {
            return AddError(bounds, "ERR_NotInSet", value);
        }

        public string AddOperationOverflowsAtValidationTimeError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_OperationOverflowsAtValidationTime");
        }

        public string AddOperatorNotApplicableError(ISourceBounds bounds, object operatorName, object typeName)
        {
            return AddError(bounds, "ERR_OperatorNotApplicable", operatorName, typeName);
        }

        public string AddOperatorNotApplicableError(ISourceBounds bounds, object operatorName, object leftType, object rightType)
        {
            // The binary form has its own key, ERR_OperatorNotApplicableBinary, and takes both
            // operand types.
            return AddError(bounds, "ERR_OperatorNotApplicableBinary", operatorName, leftType, rightType);
        }

        public string AddOverflowError(ISourceBounds bounds, object literal, object minValue, object maxValue)
        {
            // The literal, then the allowed minimum and maximum, are the arguments in that order.
            return AddError(bounds, "ERR_Overflow", literal, minValue, maxValue);
        }

        public string AddOverlapMissingAllocationError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_OverlapMissingAllocation");
        }

        public string AddOverlapMissingReleaseCall(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_OverlapMissingReleaseCall");
        }

        public string AddOverlapMissingWaitOverlapError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_OverlapMissingWaitOverlap");
        }

        public string AddOverlapParameterIsExpression(ISourceBounds bounds, object callName)
        {
            return AddError(bounds, "ERR_OverlapParameterIsExpression", callName);
        }

        public string AddOverlapTooManySetBusy(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_OverlapTooManySetBusy");
        }

        public string AddOverlapWrongIncubator(ISourceBounds bounds, object resourceName)
        {
            return AddError(bounds, "ERR_OverlapWrongIncubator", resourceName);
        }

        public string AddPascalCaseWarning(ISourceBounds bounds, object name)
        {
            return AddWarning(bounds, "WARN_PascalCase", name);
        }

        public string AddPositionalArgumentExpectedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_PositionalArgumentExpected");
        }

        public string AddPrecedingKeywordExpectedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_PrecedingKeywordExpected");
        }

        public string AddProgramNotCallableError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_ProgramNotCallable");
        }

        public string AddRangeBoundTypeError(ISourceBounds bounds, object lowType, object highType)
        {
            return AddError(bounds, "ERR_RangeBoundType", lowType, highType);
        }

        public string AddReturnStatementNotAllowedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_ReturnStatementNotAllowed");
        }

        public string AddReturnValueUnusedWarning(ISourceBounds bounds, object callName)
        {
            // A warning like the other WARN_ keys, so it does not change ErrorCount and a step
            // that compares counts still passes.
            return AddWarning(bounds, "WARN_ReturnValueUnused", callName);
        }

        public string AddSchedulerDeclarationAlreadyDefinedWarning(ISourceBounds bounds, object name)
        {
            // A warning only; it leaves the error count unchanged.
            return AddWarning(bounds, "WARN_SchedulerDeclarationAlreadyDefined", name);
        }

        public string AddSchedulerDeclarationNotSupportedWarning(ISourceBounds bounds, object name)
        {
            return AddWarning(bounds, "WARN_SchedulerDeclarationNotSupported", name);
        }

        public string AddSchedulerLiteralExpressionNotSupportedError(ISourceBounds bounds, object name)
        {
            return AddError(bounds, "ERR_SchedulerLiteralExpressionNotSupported", name);
        }

        public string AddStatementRequiredError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_StatementRequired");
        }

        public string AddTypeExpectedError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_TypeExpected");
        }

        public string AddTypeIncompatibleWithTypeError(ISourceBounds bounds, object typeName, object otherTypeName)
        {
            return AddError(bounds, "ERR_TypeIncompatibleWithType", typeName, otherTypeName);
        }

        public string AddTypeNotSupportedInProcedureDeclarationError(ISourceBounds bounds, object typeName)
        {
            return AddError(bounds, "ERR_TypeNotSupportedInProcedureDeclaration", typeName);
        }

        /// <summary>
        /// A warning only; the unit symbol is its single argument.
        /// </summary>
        public string AddUnitUsedImplicitlyWarning(ISourceBounds bounds, object unitSymbol)
        {
            return AddWarning(bounds, "WARN_UnitUsedImplicitly", unitSymbol);
        }

        public string AddUnknownDataTypeError(ISourceBounds bounds, object typeName)
        {
            return AddError(bounds, "ERR_UnknownDataType", typeName);
        }

        public string AddUseOfUnassignedVariableError(ISourceBounds bounds, object name)
        {
            return AddError(bounds, "ERR_UseOfUnassignedVariable", name);
        }

        public string AddUtilityActivityError(ISourceBounds bounds)
        {
            return AddError(bounds, "ERR_UtilityActivity");
        }

        public string AddValidatingNodeWarning(ISourceBounds bounds, object message)
        {
            // The message goes through ToText like any other argument, so a list would be joined
            // and null shown as none.
            return AddWarning(bounds, "WARN_ValidatingNode", message);
        }

        public string AddValueNoneNotAllowed(ISourceBounds bounds, object parameterName)
        {
            return AddError(bounds, "ERR_ValueNoneNotAllowed", parameterName);
        }

        public string AddValueNotInSetError(ISourceBounds bounds, object value, object allowedValues)
        {
            // allowedValues may be a list, which ToText joins with commas, so {1, 2, 3} shows as
            // 1, 2, 3.
            return AddError(bounds, "ERR_ValueNotInSet", value, allowedValues);
        }

        public string AddWrongIndexingType(ISourceBounds bounds, object typeName)
        {
            return AddError(bounds, "ERR_WrongIndexingType", typeName);
        }

        public void Dispose()
        {
            lock (syncRoot)
            {
                // Clearing resets ErrorCount to 0 and LastErrorReason to empty, and later Add
                // calls fill the list again.
                errors.Clear();
            }
            // Set outside the lock; after this, AddParserError reports without a position.
            Parser = null;
        }

        private string AddError(ISourceBounds bounds, string key, params object[] args)
        {
            // Passing the errors list is what makes the entry count as an error.
            return AddEntry(errors, LogLevel.Error, bounds, key, args);
        }

        private string AddWarning(ISourceBounds bounds, string key, params object[] args)
        {
            // A null list means the entry is only logged and returned.
            return AddEntry(null, LogLevel.Warn, bounds, key, args);
        }

        private string AddEntry(List<string> entries, LogLevel level, ISourceBounds bounds, string key, object[] args)
        {
            // Every argument goes through ToText before formatting, so lists, null and numbers
            // render the same way in every culture.
            var text = Strings.Format<SampleLibraryResources>(key, args.Select(ToText).ToArray());
            // No bounds, or a start line of 0 or less, means no position; otherwise only the start
            // line and column are used, not the end.
            return bounds == null || bounds.StartLine <= 0
                ? AddMessage(entries, level, 0, 0, text)
                : AddMessage(entries, level, bounds.StartLine, bounds.StartColumn, text);
        }

        /// <summary>
        /// Logs the message and keeps it in the entries (null for warnings, which are only logged).
        /// </summary>
        private string AddMessage(List<string> entries, LogLevel level, int line, int column, string text)
        {
            var message = line <= 0
                ? text
                : Strings.Format<SampleLibraryResources>("MSG_Position", line, column, text);
            if (entries != null)
            {
                // Only the add is locked; logging runs after the lock is released.
                lock (syncRoot)
                {
                    entries.Add(message);
                }
            }
            // Logged for errors and warnings alike, at the level chosen by AddError or AddWarning.
            logger.Log(level, message);
            return message;
        }

        /// <summary>
        /// Text of a message argument: lists are joined, null is written as "none".
        /// </summary>
        private static object ToText(object argument)
        {
            if (argument == null)
            {
                return "none";
            }
            // Checked before IEnumerable because a string is enumerable too; without this check a
            // name such as abc would be joined as a, b, c.
            if (argument is string)
            {
                return argument;
            }
            var list = argument as IEnumerable;
            if (list != null)
            {
                // Items are converted one by one with the invariant culture; a null item becomes
                // an empty string, not none.
                return string.Join(", ", list.Cast<object>().Select(item => Convert.ToString(item, CultureInfo.InvariantCulture)));
            }
            // Invariant formatting keeps numbers the same on every machine, so 1.5 is never
            // written as 1,5.
            return Convert.ToString(argument, CultureInfo.InvariantCulture);
        }
    }
}

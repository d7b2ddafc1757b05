/*
 * Executes a parsed script by walking its syntax tree as a visitor. Expression visits leave their
 * result in the node's Value and DataType, and statement visits write variables into the shared
 * VisitorEnvironment. VisitProgram runs the statement body between two subclass hooks. Calls
 * funnel through VisitCall, which routes overlap tokens, built-in names, script procedures and
 * machine activities, and converts activity arguments to the activity's parameter types first. The
 * environment carries state shared across methods: abort requests, the CriticalSection and
 * ExceptionHandling flags, the current activity and the loggers. Subclasses supply the real side
 * effects through abstract and virtual Do and On hooks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
    /// <summary>
    /// Abstract visitor base. Nearly every Visit method returns null, so results travel through
    /// node properties (Expression.Value, Call.ReturnValue, Declaration.Value) and the environment,
    /// not through return values. Callers therefore read the node after visiting it. The exceptions
    /// are VisitIdentifier and VisitEnumerationLiteral, which return the literal's text, and the
    /// call dispatch methods, which pass on a hook's return value.
    /// </summary>
    internal abstract class ScriptRunner : IVisitor
    {
        /// <summary>
        /// Replaced by a single space in UnescapeIdentifier; the constant has no other use in this
        /// class.
        /// </summary>
        private const string EscapedSpaceCharacter = @"%20";

        /// <summary>
        /// Backing field for Environment. Some methods read this field directly and others read the
        /// property; both give the same object, because only the property setter assigns the field.
        /// </summary>
        private VisitorEnvironment environment;

        /// <summary>
        /// One list instance, created with the runner and handed as the visit argument to every
        /// top-level statement of every StatementBody this runner walks. Nothing in this class adds
        /// to it or reads it.
        /// </summary>
        private readonly List<Node> statementList = new List<Node>();

        /// <summary>
        /// Depth of the critical BlockStatements currently executing in this runner.
        /// VisitBlockStatement increments it on entry and decrements it in a finally block, so
        /// CriticalSection stays true until the outermost critical block leaves.
        /// </summary>
        private int nestedCriticalBlockStatementsCount;

        protected VisitorEnvironment Environment
        {
            get { return environment; }
            set
            {
                environment = value;
                // The back-link makes the environment refer to this runner whenever it is
                // assigned. Assigning null stores null and then throws NullReferenceException on
                // this line.
                environment.Visitor = this;
            }
        }

        /// <summary>
        /// Leaves the environment unset. A subclass using this constructor must assign Environment
        /// before the first visit, since almost every visit method dereferences it.
        /// </summary>
        protected ScriptRunner()
        {
        }

        protected ScriptRunner(VisitorEnvironment environment)
        {
            Environment = environment;
        }

        public Object VisitHeading(Heading heading, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitProcedureDeclarationSection(ProcedureDeclarationSection declaration, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitProcedureDeclaration(ProcedureDeclaration procedure, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitFormalParameterSection(FormalParameterSection parameterSection, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitFormalParameterDeclaration(FormalParameterDeclaration declaration, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitRange(Range range, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitSet(Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Set set, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitSetElement(SetElement element, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitVariableStructure(VariableStructure variableStructure, Object argument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits the elements in list order with a null argument and discards each result; an
        /// exception from one element stops the rest of the list. Unlike VisitStatementBody, this
        /// loop does not end at a ReturnStatement.
        /// </summary>
        public Object VisitListNode<TElement>(ListNode<TElement> list, Object argument)
            where TElement : Node
        {
            foreach (var node in list.List)
            {
                node.Visit(this, null);
            }
            return null;
        }

        public Object VisitModule(Module module, Object argument)
        {
            // Compute return value of all procedures and functions
            module.ProcedureDeclarationList.Visit(this, null);
            return null;
        }

        /// <summary>
        /// Runs the begin hook, the statement body, the function-result capture and the end hook in
        /// that order. There is no try/finally, so if the body throws, neither the return value nor
        /// DoEndExecuteProgram is reached.
        /// </summary>
        public Object VisitProgram(Program program, Object argument)
        {
            DoBeginExecuteProgram();
            program.StatementBody.Visit(this, null);
            if (program.IsFunctionProcedure)
            {
                // A function's result is taken from its last statement, which is assumed to be a
                // ReturnStatement. Float results are converted so that an integer return yields a
                // float.
                var returnValue = ((ReturnStatement)program.StatementBody.Statements.List.Last()).Expression.Value;
                // The declared type is compared against the exact string "Float". Any other result
                // type, quantities included, is stored exactly as the return expression produced
                // it.
                if (program.TypeDenoter.DataType == "Float")
                {
                    Environment.ScriptReturnValue = OperationTypeChecker.ConvertToFloat(returnValue);
                }
                else
                {
                    Environment.ScriptReturnValue = returnValue;
                }
            }
            DoEndExecuteProgram();
            return null;
        }

        /// <summary>
        /// The default hooks do nothing; subclasses override them to prepare and finish a run
        /// around the body.
        /// </summary>
        protected virtual void DoBeginExecuteProgram()
        {
        }

        protected virtual void DoEndExecuteProgram()
        {
        }

        public Object VisitScriptSample(ScriptSample sample, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitScriptMethod(ScriptMethod method, Object argument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only the cycle body runs; the cycle node itself has no runtime action here.
        /// </summary>
        public Object VisitScriptCycle(ScriptCycle cycle, Object argument)
        {
            cycle.CycleBody.Visit(this, null);
            return null;
        }

        public Object VisitCycleBody(CycleBody body, Object argument)
        {
            body.StatementBody.Visit(this, null);
            return null;
        }

        public Object VisitTypeDeclaration(TypeDeclaration declaration, Object argument)
        {
            // no run time action for type declarations
            return null;
        }

        public Object VisitConstantDeclarationSection(ConstantDeclarationSection declaration, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitConstantDeclaration(ConstantDeclaration declaration, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitVariableDeclarationSection(VariableDeclarationSection declaration, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitVariableDeclarationGroup(VariableDeclarationGroup declaration, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitVariableDeclaration(VariableDeclaration declaration, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitDeclarationSection(DeclarationSection declaration, Object argument)
        {
            return null;
        }

        /// <summary>
        /// Virtual no-op that a subclass overrides to act on scheduler directives.
        /// </summary>
        public virtual Object VisitSchedulerDeclaration(SchedulerDirectiveDeclaration directiveDeclaration,
            Object argument)
        {
            return null;
        }

        public Object VisitSchedulerDeclarationSection(SchedulerDeclarationSection declaration, Object argument)
        {
            // Declarations are visited in list order with a null argument; an exception from one
            // stops the rest.
            foreach (var schedulerDirectiveDeclaration in declaration.SchedulerDeclarations.List)
            {
                schedulerDirectiveDeclaration.Visit(this, null);
            }
            return null;
        }

        public Object VisitDeclaration(VariableDeclaration declaration, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitSingleCallStatementBody(SingleCallStatementBody body, Object argument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Virtual so that subclasses can wrap body execution. Each top-level statement receives
        /// statementList as its visit argument. Statements nested in loops, branches, blocks and
        /// handlers receive null instead.
        /// </summary>
        public virtual Object VisitStatementBody(StatementBody body, Object argument)
        {
            foreach (var statement in body.Statements.List)
            {
                statement.Visit(this, statementList);
                // A return statement stops the rest of this body. The return value is read later
                // from the body's last statement, so a return placed earlier is not the value that
                // gets read.
                if (statement is ReturnStatement)
                {
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true only when both conditions hold: the environment has a stored exception, and
        /// the sample context of the error reaction strategy is marked for fake injection. Either
        /// condition alone lets calls run normally.
        /// </summary>
        private bool CheckFakeInjection(VisitorEnvironment environment)
        {
            if (environment.OccurredException != null && environment.ErrorReactionStrategy.SampleContext.IsMarkedForFakeInjection)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true at once when the context records that injection was already performed.
        /// Otherwise the controller decides whether this moment is the one to inject, and a false
        /// answer makes VisitCall skip the call. The controller is taken from the given context,
        /// but the context handed to it is the one of the job's associated sample.
        /// </summary>
        private bool PerformFakeInjection(ISampleContext sampleContext)
        {
            if (sampleContext.FakeInjectionPerformed)
            {
                return true;
            }

            return sampleContext.GetErrorReactionStrategy().FakeInjectionController.DoFakeInjectionAtAppropriateTime(Environment.Job.AssociatedSample.Context);
        }

        /// <summary>
        /// Routes one call and returns what the chosen handler returns. For activity and Invoke
        /// calls that result is null, and an activity's result is left in call.ReturnValue instead.
        /// </summary>
        public virtual Object VisitCall(Call call, Object statement)
        {
            // Overlap tokens are dispatched before the fake-injection check and the built-in
            // names, so overlap calls are never suppressed by fake injection.
            if (call.OverlapInfo != null)
            {
                return DoDispatchOverlapTokenCall(call);
            }

            // While an exception is pending for a sample marked for fake injection, every ordinary
            // call is skipped and returns null. The stored exception is rethrown only once the
            // injection has been performed, or was performed earlier.
            if (CheckFakeInjection(Environment))
            {
                if (PerformFakeInjection(Environment.ErrorReactionStrategy.SampleContext))
                {
                    // Throwing the stored exception object replaces its stack trace with this
                    // location.
                    throw environment.OccurredException;
                }

                return null;
            }

            // Built-in names are compared case-sensitively and are checked before the procedure
            // and activity dispatch, so a procedure named like a built-in is never reached.
            if (call.Identifier.Token.String == "SetStatus")
            {
                return VisitSetStatus(call, statement);
            }

            // SetStatus and CompareStr are tested against Identifier.Token.String and the other
            // built-ins against Identifier.String. Every test is an exact ordinal string
            // comparison.
            if (call.Identifier.String == "WaitForCdsReady")
            {
                return VisitWaitForCdsReady(call, statement);
            }

            if (call.Identifier.String == "ChangeLiquid")
            {
                return VisitChangeLiquid(call, statement);
            }

            // DoVisitInvoke is void, so an Invoke call always yields null as its result.
            if (call.Identifier.String == "Invoke")
            {
                VisitInvoke(call, statement);
                return null;
            }

            if (call.Identifier.Token.String == "CompareStr")
            {
                return VisitCompareStr(call, statement);
            }

            // Only calls flagged as Procedure run a script body; everything else is looked up as a
            // machine activity.
            if ((call.Type & CallType.Procedure) == CallType.Procedure)
            {
                return DoVisitProcedureCall(call, statement);
            }

            return DoVisitActivityCall(call, statement);
        }

        /// <summary>
        /// Thin wrappers that forward to the virtual DoVisitSetStatus and DoVisitCompareStr; the
        /// base versions of those return null.
        /// </summary>
        protected Object VisitSetStatus(Call call, Object statement)
        {
            return DoVisitSetStatus(call, statement);
        }

        protected Object VisitCompareStr(Call call, Object statement)
        {
            return DoVisitCompareStr(call, statement);
        }

        /// <summary>
        /// The default does nothing and returns null. Whatever an override returns is stored in
        /// call.ReturnValue and becomes the value of a function-call expression for
        /// Activity-flagged calls.
        /// </summary>
        protected virtual Object DoExecuteActivity(IActivityData activityData)
        {
            return null;
        }

        /// <summary>
        /// Binds the arguments and runs a script procedure body. Parameter values are held on the
        /// procedure's FormalParameterDeclaration nodes and written to the environment under each
        /// parameter's qualified name, so they belong to the declaration rather than to a single
        /// call. The steps are: clear all parameter values, evaluate, check, convert and store each
        /// passed argument in order, fill omitted optional parameters from their initializers, log,
        /// then visit the body.
        /// </summary>
        protected virtual Object DoVisitProcedureCall(Call call, Object statement)
        {
            //Reset value before..
            foreach (FormalParameterDeclaration procedureCallArgument in call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List)
            {
                // Clearing first lets the later default pass treat null as "not passed". Without
                // it, a value left from an earlier call would be kept as if it had been supplied.
                procedureCallArgument.Value = null;
            }
            // .. setting values to procedure parameters
            var logParameterBuilder = new StringBuilder();
            // The count is cached so that the separator test below can recognise the last
            // argument.
            int argumentsLength = call.Arguments.List.Count;
            for (int i = 0; i < argumentsLength; i++)
            {
                var argument = call.Arguments.List[i];
                // The argument is evaluated once, here. Every later check and conversion reads the
                // result from ArgumentExpression.Value.
                argument.ArgumentExpression.Visit(this, null);
                // The range check runs on the evaluated value before any conversion, so a quantity
                // is compared in the form the expression produced.
                if (argument.Parameter.OptionalRange != null &&
                    !argument.Parameter.OptionalRange.IsInRange(argument.ArgumentExpression.Value))
                {
                    throw new PalInvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture,
                                      "Argument is not in range. Procedure: {0}; Parameter name: {1}; Value: {2}",
                                      call.Identifier.Token.String, argument.ParameterName.String,
                                      argument.ArgumentExpression.ValueToString()));
                }
                // Object-typed parameters skip the set check because their set holds object
                // references, not literal values.
                if (argument.Parameter.OptionalSet != null && 
                    !Type.IsObjectType(argument.Parameter.DataType) &&
                    argument.Parameter.OptionalSet.FindAll(argument.ArgumentExpression).Count == 0)
                {
                    throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                                      "Argument not in set. Procedure: {0}; Parameter name: {1}; Value: {2}",
                                      call.Identifier.Token.String, argument.ParameterName.String, argument.ArgumentExpression.ValueToString()));
                }

                // An enumeration argument is replaced by the value of the set element whose name
                // matches. This assumes the name exists: Find returns null otherwise and the next
                // access throws NullReferenceException.
                if (argument.ArgumentExpression.DataType == "Enumeration" && argument.Parameter.OptionalSet != null)
                {
                    SetElement element = argument.Parameter.OptionalSet.Elements.List.Find(s=> (string)s.OptionalName.Value == (string)argument.ArgumentExpression.Value);

                    // The conversion follows the parameter's declared type; for a type not listed
                    // here, the argument keeps the element name string. This branch writes nothing
                    // to the environment, so the converted value reaches the body only through
                    // Parameter.Value below.
                    if (argument.Parameter.DataType == "Integer")
                    {
                        // This is a direct unbox, so the element's value must be a boxed Int32 or
                        // InvalidCastException is thrown.
                        argument.ArgumentExpression.Value = (Int32)element.Expression.Value;
                    }
                    else if (argument.Parameter.DataType == "Float")
                    {
                        // ToSuperSetValue lets an integer element feed a Float parameter, unlike
                        // the direct casts used for the other types.
                        argument.ArgumentExpression.Value = OperationTypeChecker.ToSuperSetValue(typeof(double), element.Expression.Value);
                    }
                    else if (argument.Parameter.DataType == "Boolean")
                    {
                        argument.ArgumentExpression.Value = (Boolean)element.Expression.Value;
                    }
                    else if (argument.Parameter.DataType == "String")
                    {
                        argument.ArgumentExpression.Value = element.Expression.Value;
                    }
                    else if (Type.IsQuantityType(argument.Parameter.DataType))
                    {
                        argument.ArgumentExpression.Value = (Quantity)element.Expression.Value;
                    }
                    else if (Type.IsVectorType(argument.Parameter.DataType))
                    {
                        argument.ArgumentExpression.Value = (Vector)element.Expression.Value;
                    }
                }
                else if (Type.IsNumericType(argument.ArgumentExpression.DataType) && 
                            Type.IsQuantityType(argument.Parameter.DataType))
                {
                    // Percentage parameters keep their plain number. Other quantity parameters get
                    // the number re-wrapped in the parameter's SI unit symbol, so 5 for a length
                    // parameter becomes a Quantity of 5 in that unit. A Quantity argument
                    // contributes only its ValueUnit, and its own unit is dropped.
                    if (argument.Parameter.DataType != QuantityType.Percentage.ToString())
                    {
                        double value;
                        if (argument.ArgumentExpression.Value is Quantity)
                        {
                            value = Convert.ToDouble(((Quantity)argument.ArgumentExpression.Value).ValueUnit);
                        }
                        else
                        {
                            value = Convert.ToDouble(argument.ArgumentExpression.Value);
                        }
                        // Like the enumeration branch, this writes nothing to the environment. The
                        // new Quantity is stored only on the expression and, below, on
                        // Parameter.Value.
                        argument.ArgumentExpression.Value = new Quantity(value ,argument.Parameter.Description.Unit.SIUnitSymbol);
                    }
                }
                else if (argument.ArgumentExpression.DataType == "Integer")
                {
                    // An Integer passed to a double-valued parameter is widened, so 3 is stored as
                    // 3.0. Otherwise the boxed value is unboxed directly as Int32.
                    if (argument.Parameter.Description.ValueType == typeof(double))
                    {
                        Environment.SetValue<double>(argument.Parameter.Description.QualifiedName,
                                                           Convert.ToDouble(
                                                               argument.ArgumentExpression.Value,
                                                               CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        Environment.SetValue<Int32>(argument.Parameter.Description.QualifiedName,
                                                       (Int32)argument.ArgumentExpression.Value);
                    }
                }
                else if (argument.ArgumentExpression.DataType == "Float")
                {
                    if (argument.ArgumentExpression.Value is Double)
                    {
                        Environment.SetValue<Double>(argument.Parameter.Description.QualifiedName,
                                                        (Double)argument.ArgumentExpression.Value);
                    }
                    else
                    {
                        Environment.SetValue<Double>(argument.Parameter.Description.QualifiedName,
                                                        Convert.ToDouble(
                                                            argument.ArgumentExpression.Value,
                                                            CultureInfo.InvariantCulture));
                    }
                }
                else if (argument.ArgumentExpression.DataType == "Boolean")
                {
                    // Boolean, String and Vector values are cast directly, so a value of another
                    // runtime type throws InvalidCastException.
                    Environment.SetValue<Boolean>(argument.Parameter.Description.QualifiedName,
                                                  (Boolean)argument.ArgumentExpression.Value);
                }
                else if (argument.ArgumentExpression.DataType == "String")
                {
                    Environment.SetValue<string>(argument.Parameter.Description.QualifiedName,
                                                 (string)argument.ArgumentExpression.Value);
                }
                else if (argument.ArgumentExpression.DataType == "Vector")
                {
                    Environment.SetValue<Vector>(argument.Parameter.Description.QualifiedName,
                                                 (Vector)argument.ArgumentExpression.Value);
                }
                else if (argument.ArgumentExpression.Value is MachineObjectReference)
                {
                    Environment.SetValue<MachineObjectReference>(argument.Parameter.Description.QualifiedName,
                                                                    (MachineObjectReference)
                                                                    argument.ArgumentExpression.Value);
                }
                // The value is also stored on the declaration so that identifier expressions
                // inside the body read it through Declaration.Value.
                argument.Parameter.Value = argument.ArgumentExpression.Value;
                // Each argument adds "name = value" to the log text, using the expression's
                // ValueToString after conversion.
                logParameterBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} = {1}", argument.ParameterName.String,
                                                 argument.ArgumentExpression.ValueToString());
                // The separator is appended after every argument except the last, giving "a = 1, b
                // = 2".
                if (i < (argumentsLength - 1))
                {
                    logParameterBuilder.Append(", ");
                }
            }
            // This pass runs after all passed arguments are bound, so only parameters still null
            // at this point count as omitted.
            foreach (FormalParameterDeclaration parameter in call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List)
            {
                // Optional parameters that were not passed take their declared initializer. A
                // mandatory parameter that was not passed stays null.
                if (parameter.Value == null && !parameter.IsMandatory)
                {
                    // The search runs over the same list being iterated, so it returns the first
                    // parameter with this name, which is the current one unless names repeat.
                    var declarationInDeclaringDeclaration =
                        call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List.First(
                            p => p.Name.String == parameter.Name.String);
                    // The initializer's Value is taken as stored on its node. It is not visited
                    // here and is written only to the declaration, not to the environment.
                    parameter.Value = declarationInDeclaringDeclaration.OptionalInitializer.Value;
                }
            }

            // For procedure P with arguments a = 1 and b = 2 this gives "P(a = 1, b = 2)", and
            // "P()" when there are no arguments.
            string logCall = string.Format(CultureInfo.InvariantCulture, "{0}({1})", call.Identifier.String, logParameterBuilder);

            // Exactly Procedure|Function is logged as a function; any other combination of flags
            // is logged as a procedure.
            string procedureStatusMessage = call.Type == (CallType.Procedure | CallType.Function) ? "Function" : "Procedure";
            
            // The "finished" line is written only if the body completes; an exception from the
            // body skips it and propagates to the caller.
            Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "{0} called: '{1}'", procedureStatusMessage, logCall));
            call.ProcedureDeclaration.StatementBody.Visit(this, null);
            Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "{0} finished: '{1}'", procedureStatusMessage, call.Identifier.String));
            // Returns null even for functions. VisitFunctionCall reads a procedure's result from
            // the last ReturnStatement of its body.
            return null;
        }

        /// <summary>
        /// Looks up the activity by its exact identifier, creates fresh activity data, honours a
        /// pending abort, publishes the activity, converts the arguments into it and hands it to
        /// DoExecuteActivity. The activity's result is stored in call.ReturnValue, and the method
        /// itself returns null.
        /// </summary>
        protected virtual Object DoVisitActivityCall(Call call, Object statement)
        {
            IActivityDescriptionData activityDescription = Environment.MachineAccess.GetActivityDescription(call.Identifier.String);
            
            if (activityDescription == null)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Activity '{0}' is unavailable", call.Identifier.String);
                Environment.ExecutionLogger.Error(message);
                // An unknown activity is logged as an error and stops the call before any activity
                // data is created or any argument is evaluated.
                throw new PalResourceNotAvailableException(message);
            }
            
            // The data is created before the abort check, so an aborted call still builds its
            // activity data and then discards it.
            IActivityData activityData = activityDescription.Create();


            // An abort is honoured only between activities, and never inside an exception handler
            // or a critical section. The request is reset before throwing so the same request does
            // not fire again on the next activity call.
            if (Environment.AbortRequested == true && Environment.ExceptionHandling == false && Environment.CriticalSection == false)
            {
                object wrapException;
                // Any request other than Intrinsic, including one left at None, is reported as a
                // user abort.
                if (environment.AbortRequest != AbortRequest.Intrinsic)
                {
                    wrapException = new PalUserAbortActivityException();

                }
                else
                {
                    wrapException = new PalIntrinsicAbortActivityException();
                }
                // The request is cleared before the throw so a handler that resumes the script
                // does not immediately abort again.
                Environment.AbortRequest = AbortRequest.None;
                throw (Exception)wrapException;
            }

            // The current activity is published before the arguments are evaluated, because
            // DoVisitActivityCallArgumentExpression reads its description through
            // Environment.CurrentActivity.
            Environment.CurrentActivity = activityData;
            Environment.CurrentActivityBounds = call.Bounds;
            // Each argument expression is evaluated once, in the conversion pass.
            foreach (Argument argument in call.Arguments.List)
            {
                DoVisitActivityCallArgumentExpression(call, argument, activityDescription, activityData);
            }
            // DoExecuteActivity runs only after every argument was converted. An exception during
            // conversion leaves CurrentActivity pointing at this activity even though it never
            // executed.
            call.ReturnValue = DoExecuteActivity(activityData);
            return null;
        }

        /// <summary>
        /// Converts one evaluated argument into the activity data. Set-typed parameters are
        /// converted according to the parameter's ValueType and return early. Other parameters are
        /// converted according to the argument's DataType. After that, a None argument clears the
        /// parameter, and object-typed arguments are passed on as machine object references.
        /// </summary>
        protected virtual void DoVisitActivityCallArgumentExpression(Call call, Argument argument, IActivityDescriptionData activityDescription, IActivityData activityData)
        {
            argument.ArgumentExpression.Visit(this, null);
            try
            {
                // The description is looked up by the parameter name exactly as written in the
                // call.
                var parameterDescription = activityDescription.GetParameterDescription(argument.ParameterName.String);

                // Set-typed parameters accept either an option name, which is mapped through
                // EnumValues, or a raw value of the parameter's type. The early return skips the
                // object-reference handling below.
                if (Type.ToDataType(parameterDescription) == "Set")
                {
                    try
                    {
                        // The four ValueType tests are separate ifs rather than else-ifs, but
                        // ValueType is a single type, so at most one of them runs. A ValueType
                        // other than int, double, bool or string sets nothing.
                        if (parameterDescription.ValueType == typeof(int))
                        {
                            int value;
                            if(argument.ArgumentExpression.Value is string)
                            {
                                value = (int)parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            }
                            else
                            {
                                // Non-string values are unboxed directly. A non-int value fails
                                // with InvalidCastException, which the outer handler reports as
                                // "Invalid cast".
                                value = (int)argument.ArgumentExpression.Value;
                            }

                            activityData.SetValue<int>(argument.ParameterName.String, value);
                        }
                        if (parameterDescription.ValueType == typeof(double))
                        {
                            double value;
                            if (argument.ArgumentExpression.Value is string)
                            {
                                value = (double)parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            }
                            else
                            {
                                value = (double)OperationTypeChecker.ToSuperSetValue(typeof(double), argument.ArgumentExpression.Value);
                            }

                            activityData.SetValue<double>(argument.ParameterName.String, value);
                        }
                        if (parameterDescription.ValueType == typeof(bool))
                        {
                            bool value;
                            if (argument.ArgumentExpression.Value is string)
                            {
                                value = (bool)parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            }
                            else
                            {
                                value = (bool)argument.ArgumentExpression.Value;
                            }

                            activityData.SetValue<bool>(argument.ParameterName.String, value);
                        }
                        if (parameterDescription.ValueType == typeof(string))
                        {
                            // String-valued sets accept only option names. A non-string value
                            // fails the cast, and the outer handler turns that failure into a
                            // PalOperationFailedException.
                            var value = (string)parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                                
                            activityData.SetValue<string>(argument.ParameterName.String, value);
                        }
                    }
                    catch (ArgumentException)
                    {
                        // The ArgumentException is logged as a not-in-set error and swallowed: the
                        // parameter stays unset and execution continues with the next argument.
                        Environment.ErrorLogger.AddNotInSetError(argument.Bounds, (string)argument.ArgumentExpression.Value);
                    }
                    return;
                }
                else
                {
                    // Only Integer, Float, Boolean and String arguments are converted in this
                    // block; other data types fall through to the None and object handling below.
                    if (argument.ArgumentExpression.DataType == "Integer")
                    {
                        // The parameter's value type decides the conversion: 3 passed to a double
                        // parameter is stored as 3.0, and to an int parameter as 3. Any other
                        // value type is logged and thrown as a type mismatch.
                        System.Type valueType = Environment.CurrentActivity.ActivityDescription.GetParameterDescription(argument.ParameterName.String).ValueType;
                       
                        try
                        {
                            if (valueType == typeof(double))
                            {
                                activityData.SetValue<double>(argument.ParameterName.String,
                                                          Convert.ToDouble(
                                                              argument.ArgumentExpression.Value,
                                                              CultureInfo.InvariantCulture));
                            }
                            else if (valueType == typeof(int))
                            {
                                activityData.SetValue<int>(argument.ParameterName.String,
                                                           Convert.ToInt32(
                                                               argument.ArgumentExpression.Value,
                                                               CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                Environment.ErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, argument.ArgumentExpression.Value.GetType().ToString(), "Integer");                                

                                throw new PalActivityRuntimeError(string.Format(CultureInfo.InvariantCulture, "Type mismatch in parameter '{0}' of call '{1}'. Expected Integer, got '{2}'.", argument.ParameterName.String, call.Identifier.String, valueType),
                                                                  PalError.Scheduler_TypeNotImplemented,
                                                                  MessagesKeys.Scheduler_TypeNotImplemented,
                                                                  valueType);
                            }
                        }
                        catch (PalInvalidResourceException)
                        {
                            // This inner try sits inside the outer one, so the rethrow also runs
                            // the outer PalInvalidResourceException handler. The failure is logged
                            // twice: first as not-in-set, then as an activity execution error.
                            Environment.ErrorLogger.AddNotInSetError(argument.Bounds, argument.ArgumentExpression.Value.ToString());
                            throw;
                        }
                        catch (ArgumentException)
                        {
                            // An ArgumentException is logged and swallowed, which leaves the
                            // parameter unset and lets the call continue.
                            Environment.ErrorLogger.AddNotInSetError(argument.Bounds,
                                                                      argument.ArgumentExpression.Value.ToString());
                        }
                    }
                    else if (argument.ArgumentExpression.DataType == "Float")
                    {
                        // Float, Boolean and String arguments are converted with invariant-culture
                        // Convert methods. They are not checked against the parameter's value type
                        // here.
                        activityData.SetValue<double>(argument.ParameterName.String,
                                                      Convert.ToDouble(
                                                          argument.ArgumentExpression.Value,
                                                          CultureInfo.InvariantCulture));
                    }
                    else if (argument.ArgumentExpression.DataType == "Boolean")
                    {
                        activityData.SetValue<bool>(argument.ParameterName.String,
                                                    Convert.ToBoolean(
                                                        argument.ArgumentExpression.Value,
                                                        CultureInfo.InvariantCulture));
                    }
                    else if (argument.ArgumentExpression.DataType == "String")
                    {
                        activityData.SetValue<string>(argument.ParameterName.String,
                                                      Convert.ToString(
                                                          argument.ArgumentExpression.Value,
                                                          CultureInfo.InvariantCulture));
                    }
                }
            }
            catch (PalInvalidResourceException exception)
            {
                // Logged against the parameter name's source position, then rethrown unchanged.
                Environment.ErrorLogger.AddActivityExecutionError(argument.ParameterName.Bounds, call.Identifier.String, exception.Message);
                throw;
            }
            catch (InvalidCastException)
            {
                // The cast failure is logged and then replaced by a PalOperationFailedException
                // that does not carry the original exception.
                Environment.ErrorLogger.AddActivityExecutionError(argument.ParameterName.Bounds, call.Identifier.String, "Invalid cast");
                throw new PalOperationFailedException("Invalid cast");
            }

            // An explicit none argument clears the parameter. Object-typed arguments then go
            // through the mandatory check.
            if (argument.ArgumentExpression.DataType == "None" && argument.ArgumentExpression.Value == null)
            {
                // A None argument with a null value writes null through the untyped SetValue
                // overload.
                activityData.SetValue(argument.ParameterName.String, null);
            }
            else if (Type.IsObjectType(argument.ArgumentExpression.DataType))
            {
                MachineObjectReference objectReference;
                try
                {
                    // A value that is not a MachineObjectReference is treated like a missing
                    // reference and goes through the same mandatory check.
                    objectReference = (MachineObjectReference)argument.ArgumentExpression.Value;
                }
                catch (InvalidCastException)
                {
                    objectReference = null;
                }

                IParameterDescription parameterDescriptionOfActivity = activityDescription.GetParameterDescription(argument.ParameterName.String);
                // A missing mandatory object is passed to the subclass hook. Returning early
                // leaves the parameter unset, whether or not the hook throws.
                if ((objectReference == null) && parameterDescriptionOfActivity.IsMandatory)
                {                            
                    DoErrorHandlingWhenMandatoryParameterIsNull(activityData.Name, argument.ParameterName.String);
                    return;
                }

                try
                {
                    // An optional parameter without a reference is still written, with a null
                    // value.
                    activityData.SetValue<MachineObjectReference>(argument.ParameterName.String,
                                                         objectReference);
                }
                catch (PalInvalidResourceException exception)
                {
                    // Logged with the activity data's string form, then rethrown.
                    Environment.ExecutionLogger.Error(string.Format(CultureInfo.InvariantCulture, "{0}: Referenced machine object not compatible", activityData), exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Called when a mandatory object parameter receives no reference. The subclass decides
        /// whether to throw or only report it.
        /// </summary>
        protected abstract void DoErrorHandlingWhenMandatoryParameterIsNull(string activityName, string parameterName);

        /// <summary>
        /// Maps the call's overlap token to one of four abstract DoExecute hooks through private
        /// wrappers that return null. Any other token value throws PalInvalidOperationException
        /// naming the call.
        /// </summary>
        protected Object DoDispatchOverlapTokenCall(Call call)
        {
            switch (call.OverlapInfo.OverlapToken)
            {
                case OverlapToken.Allocate:
                    return VisitAllocate(call);
                case OverlapToken.Release:
                    return VisitRelease(call);
                case OverlapToken.WaitOverlap:
                    return VisitWaitOverlap(call);
                case OverlapToken.SetBusy:
                    return VisitSetBusy(call);
                default:
                    throw new PalInvalidOperationException(String.Format(
                                CultureInfo.InvariantCulture,
                                "Call '{0}' seems to be an overlapping call, but unknown (yet)!", call.Identifier.String));
            }
        }

        private Object VisitSetBusy(Call call)
        {
            DoExecuteSetBusy(call);

            return null;
        }

        private Object VisitWaitOverlap(Call call)
        {
            DoExecuteWaitOverlap(call);

            return null;
        }

        private Object VisitRelease(Call call)
        {
            DoExecuteRelease(call);

            return null;
        }

        private Object VisitAllocate(Call call)
        {
            DoExecuteAllocate(call);

            return null;
        }

        /// <summary>
        /// The base versions return null; subclasses override them to implement SetStatus,
        /// CompareStr and ChangeLiquid. Whatever they return becomes VisitCall's result.
        /// </summary>
        protected virtual Object DoVisitSetStatus(Call call, Object statement)
        {
            return null;
        }

        protected virtual Object DoVisitCompareStr(Call call, Object statement)
        {
            return null;
        }

        /// <summary>
        /// Blocks the executing thread until the data system reports ready. If it is already ready
        /// at entry, the method returns at once without sleeping or checking for an abort.
        /// </summary>
        private Object VisitWaitForCdsReady(Call call, Object statement)
        {
            // The data system object is read once, so the loop keeps polling this same instance
            // even if the environment's reference changes during the wait.
            DataSystem cds = Environment.ClientDataSystem;
            // Polls with no timeout; the loop ends only when the data system becomes ready or an
            // abort is raised outside a critical section.
            while (!cds.IsReady)
            {
                System.Threading.Thread.Sleep(500);
                // This check ignores ExceptionHandling, unlike the activity check, so a wait
                // started inside an exception handler can still be aborted. It is tested only
                // after each 500 ms sleep, so an abort takes up to half a second to take effect.
                if (Environment.AbortRequested == true && Environment.CriticalSection == false)
                {
                    object wrapException;
                    if (environment.AbortRequest != AbortRequest.Intrinsic)
                    {
                        wrapException = new PalUserAbortActivityException();

                    }
                    else
                    {
                        wrapException = new PalIntrinsicAbortActivityException();
                    }
                    Environment.AbortRequest = AbortRequest.None;
                    throw (Exception)wrapException;
                }
            }
            return null;
        }

        private Object VisitChangeLiquid(Call call, Object statement)
        {
            return DoVisitChangeLiquid(call);
        }

        protected virtual Object DoVisitChangeLiquid(Call call)
        {
            return null;
        }

        /// <summary>
        /// Virtual no-op, called at the end of VisitAssignement after the value was written to the
        /// environment.
        /// </summary>
        protected virtual void DoVisitAssignment(Assignment assignment)
        {
            
        }

        /// <summary>
        /// Runs a counted loop over Int32 values. The control variable is written both to its
        /// declaration and to the environment under its qualified name: once before the first pass
        /// and again at the start of every pass.
        /// </summary>
        public Object VisitForStatement(ForStatement forStatement, Object argument)
        {
            // Bounds and step are evaluated once, before the first iteration, so assignments
            // inside the body cannot change them.
            forStatement.Assignement.Expression.Visit(this, null);
            forStatement.HighExpression.Visit(this, null);

            // The bounds and the step are unboxed as Int32, so a Float bound such as 2.5 fails
            // with InvalidCastException instead of being rounded.
            int from = (Int32) forStatement.Assignement.Expression.Value;
            int to = (Int32) forStatement.HighExpression.Value;
            int step = 1;
            if (forStatement.OptionalStepExpression != null)
            {
                forStatement.OptionalStepExpression.Visit(this, null);
                step = (Int32) forStatement.OptionalStepExpression.Value;
            }

            // A zero step would never move the control variable past the bound and would loop
            // forever.
            if (step == 0)
            {
                throw new PalOperationFailedException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Cannot execute for loop at line {0} column {1} due to step value of 0: for {2} to {3} step {4}",
                        forStatement.Bounds.StartLine, forStatement.Bounds.StartColumn, from, to, step));
            }
            
            int controlVariableValue = from;
            forStatement.Assignement.Variable.Declaration.Value = controlVariableValue;
            Environment.SetValue<Int32>(forStatement.Assignement.Variable.Declaration.Description.QualifiedName, controlVariableValue);
            
            Environment.ExecutionLogger.Debug(
                string.Format(
                    CultureInfo.InvariantCulture, "For loop started: for {0} = {1} to {2} step {3}",
                    forStatement.Assignement.Variable.Name.String, @from, to, step));

            // The direction of the step decides the comparison: "1 to 3 step 1" runs 1, 2, 3, and
            // "3 to 1 step -1" runs 3, 2, 1. A start already past the bound runs zero times, and
            // the variable keeps the start value.
            if (step > 0)
            {
                while (controlVariableValue <= to)
                {
                    controlVariableValue = DoLoop(forStatement, step, controlVariableValue);
                }
            }
            else
            {
                while (controlVariableValue >= to)
                {
                    controlVariableValue = DoLoop(forStatement, step, controlVariableValue);
                }
            }

            // A loop that runs leaves the variable at the value of its last pass, not past the
            // bound. For 1 to 3 step 1 the local counter ends at 4, but the environment and the
            // declaration still hold 3, because the final increment is never published.
            Environment.ExecutionLogger.Debug(
                string.Format(
                    CultureInfo.InvariantCulture, "For loop finished: for {0} = {1} to {2} step {3}",
                    forStatement.Assignement.Variable.Name.String, @from, to, step));

            return null;
        }

        /// <summary>
        /// Performs one pass: publishes the counter, runs the body statements and returns the
        /// counter plus the step.
        /// </summary>
        private int DoLoop(ForStatement forStatement, int step, Int32 controlVariableValue)
        {
            // The variable is re-published at each pass, so a body that assigns to the control
            // variable affects only the rest of that pass; counting continues from the local copy.
            forStatement.Assignement.Variable.Declaration.Value = controlVariableValue;
            Environment.SetValue<int>(forStatement.Assignement.Variable.Declaration.Description.QualifiedName, controlVariableValue);
            Environment.ExecutionLogger.Debug(
                string.Format(
                    CultureInfo.InvariantCulture, "For loop variable {0} = {1}",
                    forStatement.Assignement.Variable.Name.String, controlVariableValue));
            
            if (forStatement.Statements != null)
            {
                Environment.ExecutionLogger.IncreaseIndentationLevel();
                // Body statements are visited without the return check of VisitStatementBody, so a
                // ReturnStatement inside the loop is evaluated and logged, but the loop continues.
                foreach (var statement in forStatement.Statements.List)
                {
                    // In for-loops no double-handing of return statements is allowed, so ReturnStatements are not added to the statement list of the environment
                    statement.Visit(this, null);
                }
                Environment.ExecutionLogger.DecreaseIndentationLevel();
            }

            // Int32 addition wraps on overflow, unchecked by default, so a bound near
            // Int32.MaxValue with a positive step would never terminate.
            controlVariableValue += step;
            return controlVariableValue;
        }

        private static bool IsInRange(int a, int b, Int32 value)
        {
            int lower;
            int upper;
            if (a >= b)
            {
                lower = b;
                upper = a;
            }
            else
            {
                lower = a;
                upper = b;
            }
            if (value < lower)
            {
                return false;
            }
            if (value > upper)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The guard is evaluated before the begin hook, so the hooks can read its value, and it
        /// must yield a boxed Boolean or the cast throws. The hooks fire in this order: begin, the
        /// chosen branch's begin and end, then end. With a false guard and no else branch, only the
        /// outer pair fires.
        /// </summary>
        public Object VisitIfStatement(IfStatement ifStatement, Object argument)
        {
            ifStatement.GuardExpression.Visit(this, null);
            OnVisitIfStatementBegin(ifStatement);
            if ((Boolean)ifStatement.GuardExpression.Value)
            {
                OnVisitThenStatementBlockBegin(ifStatement);
                VisitSubStatements(ifStatement.ThenStatements);
                OnVisitThenStatementBlockEnd(ifStatement);
            }
            else if (ifStatement.OptionalElseStatements != null)
            {
                OnVisitElseStatementBlockBegin(ifStatement);
                VisitSubStatements(ifStatement.OptionalElseStatements);
                OnVisitElseStatementBlockEnd(ifStatement);
            }
            OnVisitIfStatementEnd(ifStatement);
            return null;
        }

        /// <summary>
        /// Visits the list between an increase and a decrease of the execution log's indentation,
        /// so branch output appears one level deeper.
        /// </summary>
        private void VisitSubStatements(ListNode<Statement> subStatements)
        {
            Environment.ExecutionLogger.IncreaseIndentationLevel();
            subStatements.Visit(this, null);
            Environment.ExecutionLogger.DecreaseIndentationLevel();
        }

        /// <summary>
        /// These hooks do nothing by default; subclasses override them to observe branch entry and
        /// exit.
        /// </summary>
        protected virtual void OnVisitIfStatementBegin(IfStatement ifStatement)
        {
        }
        protected virtual void OnVisitIfStatementEnd(IfStatement ifStatement)
        {
        }

        protected virtual void OnVisitThenStatementBlockBegin(IfStatement ifStatement)
        {
        }
        protected virtual void OnVisitThenStatementBlockEnd(IfStatement ifStatement)
        {
        }

        protected virtual void OnVisitElseStatementBlockBegin(IfStatement ifStatement)
        {
        }
        protected virtual void OnVisitElseStatementBlockEnd(IfStatement ifStatement)
        {
        }

        /// <summary>
        /// Evaluates the right side, stores it on the declaration, logs it, checks for null and
        /// type compatibility, writes the environment, then calls DoVisitAssignment. The
        /// declaration's Value is updated before the compatibility check. An incompatible
        /// assignment therefore throws but leaves the declaration holding the new value, while the
        /// environment keeps the old one.
        /// </summary>
        public Object VisitAssignement(Assignment assignment, Object argument)
        {
            // The key is the qualified name from the declaration's description, the same kind of
            // key used for parameters and loop variables.
            var assignmentCompleteName = assignment.Variable.Declaration.Description.QualifiedName;

            assignment.Expression.Visit(this, null);
            assignment.Variable.Declaration.Value = assignment.Expression.Value;

            Environment.ExecutionLogger.Debug(
                string.Format(
                    CultureInfo.InvariantCulture, "Assignment: {0} = {1}",
                    assignment.Variable.Name.String,
                    assignment.Expression.Value == null ? "'null'" : Convert.ToString(assignment.Expression.Value, CultureInfo.InvariantCulture)));

            // A null result is reported through the hook but is still stored afterwards; what
            // happens next depends on the subclass.
            if (assignment.Expression.Value == null)
            {
                DoErrorHandlingWhenLeftValueOfAssignmentIsNull("Expression value is invalid (null)");
            }

            if (!HelperMethods.AreAssignmentMembersCompatible(assignment))
            {
                throw new PalInvalidOperationException(environment.ErrorLogger.AddIncompatibleTypesError(assignment.Expression.Bounds, assignment.Variable.Declaration.TypeDenoter.DataType, assignment.Expression.DataType));
            }

            // Integer values assigned to Float or Percentage variables are widened so the
            // environment holds a double, so 2 is stored as 2.0.
            if (assignment.Expression.Value is Int32 &&
                ((assignment.Variable.Declaration.TypeDenoter.DataType == "Float") || (assignment.Variable.Declaration.TypeDenoter.DataType == QuantityType.Percentage.ToString())))
            {
                var value = Convert.ToDouble(assignment.Expression.Value, CultureInfo.InvariantCulture);
                Environment.SetValue<double>(assignmentCompleteName, value);
            }
            else if (assignment.Expression.Value is Quantity)
            {
                // Quantities go through SetQuantity; all remaining values, null included, go
                // through the untyped SetValue.
                Environment.SetQuantity(assignmentCompleteName, (Quantity)assignment.Expression.Value);
            }
            else
            {
                Environment.SetValue(assignmentCompleteName, assignment.Expression.Value);
            }

            DoVisitAssignment(assignment);
            return null;
        }

        protected virtual void DoErrorHandlingWhenLeftValueOfAssignmentIsNull(string errorMessage)
        {
        }

        /// <summary>
        /// Only evaluates and logs the value. Stopping the enclosing body is done by
        /// VisitStatementBody, and the value stays on the expression for VisitProgram and
        /// VisitFunctionCall to read.
        /// </summary>
        public Object VisitReturnStatement(ReturnStatement returnStatement, Object argument)
        {
            returnStatement.Expression.Visit(this, null);
            Environment.ExecutionLogger.Info(
                string.Format(
                    CultureInfo.InvariantCulture, "Return value: {0}", returnStatement.Expression.Value));
            Environment.ExecutionLogger.ReturnValue(returnStatement.Expression.Value);
            return null;
        }

        /// <summary>
        /// Maps a script raise to one of three exception types by exact name, each built with a
        /// final true argument; VisitBlockStatement later reads RaisedFromScript from caught
        /// PalExceptions. A missing message becomes the empty string.
        /// </summary>
        public Object VisitRaiseStatement(RaiseStatement raiseStatement, Object argument)
        {
            var message = raiseStatement.Message == null ? "" : raiseStatement.Message.String;
            if (raiseStatement.Identifier.String == "PalInvalidOperationException")
            {
                throw new PalInvalidOperationException(message, true);
            }

            if (raiseStatement.Identifier.String == "PalOperationFailedException")
            {
                throw new PalOperationFailedException(message, true);
            }

            if (raiseStatement.Identifier.String == "PalActivityRuntimeError")
            {
                throw new PalActivityRuntimeError(message, 0, null, null, true);
            }

            // Any other name throws a PalInvalidOperationException built without that true
            // argument.
            throw new PalInvalidOperationException(String.Format("'{0}' is not supported.", raiseStatement.Identifier.String));
        }

        public Object VisitEmptyStatement(EmptyStatement emptyStatement, Object argument)
        {
            return null;
        }

        /// <summary>
        /// Evaluates the argument's expression; the value stays on ArgumentExpression.Value.
        /// </summary>
        public Object VisitArgument(Argument singleArgument, Object argument)
        {
            singleArgument.ArgumentExpression.Visit(this, null);
            return null;
        }

        public Object VisitVariable(Variable variable, Object argument)
        {
            return null;
        }

        /// <summary>
        /// Runs a block's statements, marks critical sections, and passes PalException,
        /// DivideByZeroException and abort exceptions to the block's script handlers. Exceptions of
        /// other types are not caught here and leave the block unhandled.
        /// </summary>
        public virtual Object VisitBlockStatement(BlockStatement blockStatement, Object argument)
        {
            try
            {
                if (blockStatement.Critical)
                {
                    this.nestedCriticalBlockStatementsCount++;
                    // After the increment the count is always at least 1, so every critical block
                    // entry sets CriticalSection. The flag makes DoVisitActivityCall and
                    // WaitForCdsReady ignore abort requests.
                    if (this.nestedCriticalBlockStatementsCount > 0)
                    {
                        Environment.CriticalSection = true;
                        Environment.ExecutionLogger.Debug("Critical section entered");
                    }
                }
                try
                {
                    foreach (var statement in blockStatement.Statements.List)
                    {
                        statement.Visit(this, null);
                    }
                }
                catch (PalAbortActivityException e)
                {
                    // An abort exception runs its matching handler, but is rethrown whatever the
                    // handler does, so a script cannot swallow an abort. If the handler itself
                    // throws, that exception replaces the abort.
                    TryHandleException(e, blockStatement);
                    throw;
                }
                catch (PalException e)
                {
                    //Needed for error logger
                    Environment.ExceptionRaisedFromScript = e.RaisedFromScript;
                    // The flag is set before the handlers run and is not reset afterwards. A
                    // handled exception ends the block normally, and the statements after the
                    // failing one are skipped.
                    if (!TryHandleException(e, blockStatement))
                    {
                        throw;
                    }
                }
                catch (DivideByZeroException exception)
                {
                    // DivideByZeroException is handled like a PalException, but it does not update
                    // ExceptionRaisedFromScript.
                    if (!TryHandleException(exception, blockStatement))
                    {
                        throw;
                    }
                }
            }
            finally
            {
                // CriticalSection is cleared only when the outermost critical block exits. With
                // two nested critical blocks the count goes 1, 2, 1, 0, and the flag drops only at
                // the final 0.
                if (blockStatement.Critical)
                {
                    this.nestedCriticalBlockStatementsCount--;
                    // Clamping keeps the count from going below zero.
                    if (this.nestedCriticalBlockStatementsCount < 0)
                    {
                        this.nestedCriticalBlockStatementsCount = 0;
                    }

                    if (this.nestedCriticalBlockStatementsCount == 0)
                    {
                        Environment.CriticalSection = false;
                        Environment.ExecutionLogger.Debug("Critical section exited");
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs at most one handler: the first, in list order, whose identifiers include the
        /// exception's short type name, for example "PalOperationFailedException" for that type.
        /// Returns true when a handler ran. An exception thrown inside a handler propagates out of
        /// the caller's catch block.
        /// </summary>
        protected bool TryHandleException(Exception e, BlockStatement blockStatement)
        {
            // ExceptionHandling stays true while a handler body runs, so an abort request does not
            // interrupt the handler's own activity calls. The finally block resets it whether the
            // handler returns normally or throws.
            Environment.ExceptionHandling = true;
            Environment.ExecutionLogger.Debug("Call exception handler for " + e);
            try
            {
                foreach (var exceptionHandler in blockStatement.ExceptionHandlers.List)
                {
                    // Handlers match on the exception's short type name only, with no namespace
                    // and no base types. A handler naming a base class therefore never catches a
                    // derived exception.
                    if (exceptionHandler.Identifiers.List.Count(i => i.String == e.GetType().Name) > 0)
                    {
                        exceptionHandler.Visit(this, null);
                        return true;
                    }
                }
                // The common handler runs only when no named handler matched. If there is neither,
                // the method returns false and the caller rethrows.
                if (blockStatement.CommonExceptionHandler != null)
                {
                    blockStatement.CommonExceptionHandler.Visit(this, null);
                    return true;
                }
            }
            finally
            {
                Environment.ExceptionHandling = false;
            }

            return false;
        }

        /// <summary>
        /// Statements run in order with a null argument; a ReturnStatement here does not end the
        /// handler.
        /// </summary>
        public Object VisitExceptionHandler(ExceptionHandler handler, Object argument)
        {
            Environment.ExecutionLogger.Debug("Exception handler entered");
            foreach (var statement in handler.Statements.List)
            {
                statement.Visit(this, null);
            }
            Environment.ExecutionLogger.Debug("Exception handler exited");
            return null;
        }

        /// <summary>
        /// Copies the declaration's current value, null included. Unlike a qualified identifier, an
        /// unassigned value is not reported here.
        /// </summary>
        public Object VisitIdentifierExpression(IdentifierExpression expression, Object argument)
        {
            expression.Value = expression.Declaration.Value;

            return null;
        }

        /// <summary>
        /// For example, "'Main%20Arm'" becomes "Main Arm". Trim removes every leading and trailing
        /// quote, not just one pair.
        /// </summary>
        private static string UnescapeIdentifier(Identifier identifier)
        {
            // Identifiers may carry %20 for a space and enclosing single quotes; both are removed
            // before member lookup.
            return identifier.String.Replace(EscapedSpaceCharacter, " ").Trim('\'');
        }

        /// <summary>
        /// Resolves a dotted path such as a.b.c. The first name comes from its declaration, and
        /// each later name is looked up in the current value, either a machine object or a vector,
        /// replacing Value and DataType at each step. The final Value and DataType belong to the
        /// last name.
        /// </summary>
        public Object VisitQualifiedIdentifierExpression(QualifiedIdentifierExpression expression, Object argument)
        {
            if(expression.Declaration == null)
            {
                // A path whose first identifier has no declaration fails here, and the message
                // names that identifier.
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Not found: {0}", expression.IdentifierList.List[0]));
            }
            expression.Value = expression.Declaration.Value;
            if (expression.Value == null)
            {
                // An unassigned first identifier is logged and thrown as a failed operation before
                // any member lookup.
                throw new PalOperationFailedException(environment.ErrorLogger.AddUseOfUnassignedVariableError(expression.IdentifierList.List[0].Bounds, expression.IdentifierList.List[0].Token.String));
            }
            
            // The pre-increment starts at index 1, because the first identifier was already
            // resolved through its declaration. Each later identifier is resolved as a member of
            // the current value.
            for (int i = 0; ++i < expression.IdentifierList.List.Count; )
            {
                Identifier itemIdentifier = expression.IdentifierList.List[i];
                string parameterName = UnescapeIdentifier(itemIdentifier);

                // A MachineObjectReference whose IsObjectReference is false skips the object
                // lookup and reaches the vector test below, which reports no such member.
                if((expression.Value is MachineObjectReference))
                {
                    var objectReference = (MachineObjectReference)expression.Value;
                    if(objectReference.IsObjectReference)
                    {
                        // The live machine is queried first, then the session's volatile objects.
                        IMachineObjectData machineObject = Environment.MachineAccess.GetMachineObject(objectReference, true);

                        if (machineObject == null)
                        {
                           machineObject = Environment.ActivitySession.GetVolatileObject(objectReference);
                        }

                        // A reference that is found in neither the machine nor the session's
                        // volatile objects makes the value null. The next member then falls
                        // through to the no-such-member error.
                        if (machineObject == null)
                        {
                            expression.DataType = "Unknown";
                            expression.Value = null;

                            continue;
                        }
                        // Child objects take precedence over parameters of the same name.
                        MachineObjectReference childReference = machineObject.Children.FirstOrDefault(c => c.ObjectName == parameterName);
                        if (childReference != null)
                        {
                            expression.DataType = Type.GetScriptObjectTypeDenoter(childReference.DescriptionName);
                            expression.Value = childReference;

                            continue;
                        }
                        // The parameter is looked up through MachineObjectHelper. When its
                        // description has a unit, the Quantity form is taken; otherwise the raw
                        // value is used.
                        IParameter parameter = MachineObjectHelper.GetParameterAndThrowExceptionIfNotAvailable(parameterName, machineObject);

                        expression.Value = parameter.ParameterDescription.HasUnit ? parameter.QuantityValue : parameter.Value;
                        expression.DataType = Type.ToDataType(parameter.ParameterDescription);
                        continue;
                    }
                }
                // Vectors resolve members such as X, Y and Z through their own accessors, which
                // supply both the value and the member's type.
                if (expression.Value is Vector)
                {
                    var vector = (Vector)expression.Value;

                     expression.Value = vector.GetMemberValue(parameterName);
                     expression.DataType = vector.GetMemberDataType(parameterName);
                }
                else
                {
                    // Any value that is neither a resolvable object reference nor a vector ends
                    // the walk here with a no-such-member error.
                    expression.Value = null;
                    expression.DataType = "Error";

                    string message = Environment.ErrorLogger.AddNoSuchMemberError(expression.IdentifierList.List[i].Bounds, expression.IdentifierList.List[i].String);
                    throw new PalOperationFailedException(message);
                }
            }
            return null;
        }

        /// <summary>
        /// Literal nodes are not evaluated here; their Value is read as already stored on the node,
        /// which is also how GetValueOfTimeParameter reads them.
        /// </summary>
        public Object VisitIntegerLiteralExpression(IntegerLiteralExpression expression, Object argument)
        {
            return null;
        }

        public Object VisitFloatLiteralExpression(FloatLiteralExpression expression, Object argument)
        {
            return null;
        }

        public Object VisitBooleanLiteralExpression(BooleanLiteralExpression expression, Object argument)
        {
            return null;
        }

        public Object VisitEnumerationLiteralExpression(EnumerationLiteralExpression expression, Object argument)
        {
            return null;
        }

        public Object VisitQuantityLiteralExpression(QuantityLiteralExpression expression, Object argument)
        {
            return null;
        }

        public Object VisitVectorLiteralExpression(VectorLiteralExpression expression, Object argument)
        {
            return null;
        }

        /// <summary>
        /// Only object-parameter literals are resolved, by reading the parameter of the same name
        /// from the object data. Other object literals keep the Value already on the node.
        /// </summary>
        public Object VisitObjectLiteralExpression(ObjectLiteralExpression expression, Object argument)
        {
            if (expression.IsObjectParameter)
            {
                expression.Value = expression.ObjectData.Parameters.Where(p => p.Name == expression.ObjectParameterDescription.Name).FirstOrDefault().Value;
            }
            return null;
        }

        public Object VisitStringLiteralExpression(StringLiteralExpression expression, Object argument)
        {
            return null;
        }

        /// <summary>
        /// Evaluates the left side, may short-circuit, evaluates the right side, turns empty
        /// strings into null and resolves an enumeration on the right. It then checks types, per
        /// vector component too, and computes the result. The result type is stored on the node
        /// before any check can throw.
        /// </summary>
        public virtual Object VisitBinaryExpression(BinaryExpression expression, Object argument)
        {
            expression.LeftOperand.Visit(this, null);
            // And short-circuits only when the left value is a real false bool; the right operand
            // is then never evaluated.
            if (expression.Operation == Operation.LogicalAnd && (expression.LeftOperand.Value is bool && !(bool)expression.LeftOperand.Value))
            {
                expression.Value = false;
                return null; //short-circuit evaluation
            }
            // LogicalOr has no such shortcut, so both operands of an or are always evaluated.
            expression.RightOperand.Visit(this, null);

            // Empty strings become null before the operation, so the operation executor treats ""
            // the same as an unset string.
            if (expression.LeftOperand.DataType == "String" &&
                string.IsNullOrEmpty((String) expression.LeftOperand.Value))
            {
                expression.LeftOperand.Value = null; //convert empty string to null
            }
            if (expression.RightOperand.DataType == "String" &&
                String.IsNullOrEmpty((String) expression.RightOperand.Value))
            {
                expression.RightOperand.Value = null;
            }

            var leftOperandDataType = expression.LeftOperand.DataType;
            // The right value is copied to a local so that an enumeration can be replaced by its
            // set value without changing the operand node; the left value is read from the node.
            var rightOperandValue = expression.RightOperand.Value;
            var rightOperandDataType = expression.RightOperand.DataType;
            // An enumeration on the right is replaced by its set value. This assumes the left
            // operand is an identifier bound to a formal parameter with a set; otherwise the casts
            // throw.
            if (expression.RightOperand.DataType == "Enumeration")
            {
                //Access to explicit enumeration value 
                var element = ((FormalParameterDeclaration)((IdentifierExpression)expression.LeftOperand).Declaration).OptionalSet.Elements.List.Find(s => (string)s.OptionalName.Value == (string)expression.RightOperand.Value);

                rightOperandValue = element.Expression.Value;
                rightOperandDataType = element.Expression.DataType;
            }

            // The expected type is computed from the possibly substituted right type and becomes
            // the node's DataType even when the operation fails below.
            expression.DataType = OperationTypeChecker.GetExpectedResultType(expression.Operation, leftOperandDataType, rightOperandDataType);

            if (expression.DataType == "Error")
            {
                // A type error on "is" is only logged and evaluation continues. Every other
                // operator throws.
                if (expression.Operation == Operation.Is)
                {
                    // For Is, a DataType on the left and anything other than a DataType on the
                    // right are each logged, and the operation still runs below.
                    if (leftOperandDataType == "DataType")
                    {
                        environment.ErrorLogger.AddExpressionExpectedError(expression.Bounds);
                    }

                    if (rightOperandDataType != "DataType")
                    {
                        environment.ErrorLogger.AddTypeExpectedError(expression.Bounds);
                    }
                }
                else
                {
                    throw new PalInvalidOperationException(environment.ErrorLogger.AddOperatorNotApplicableError(expression.Bounds, expression.OperatorLiteral, leftOperandDataType, rightOperandDataType));
                }
            }

            // Vector operations are also checked per component. A vector operand contributes its
            // X, Y or Z member type, and a scalar operand contributes its own type to all three.
            if (Type.IsVectorType(leftOperandDataType) || Type.IsVectorType(rightOperandDataType))
            {
                // For Vector + Float this checks the pairs (X type, Float), (Y type, Float) and (Z
                // type, Float), and reports the first failing pair with its member types.
                string leftOperandDataTypeX = ((expression.LeftOperand.Value) is Vector) ? ((Vector)expression.LeftOperand.Value).GetMemberDataType("X") : leftOperandDataType;
                string rightOperandDataTypeX = ((expression.RightOperand.Value) is Vector) ? ((Vector)expression.RightOperand.Value).GetMemberDataType("X") : rightOperandDataType;
                if (OperationTypeChecker.GetExpectedResultType(expression.Operation, leftOperandDataTypeX, rightOperandDataTypeX) == "Error")
                {
                    throw new PalInvalidOperationException(environment.ErrorLogger.AddOperatorNotApplicableError(expression.Bounds, expression.OperatorLiteral, leftOperandDataTypeX, rightOperandDataTypeX));
                }
                string leftOperandDataTypeY = ((expression.LeftOperand.Value) is Vector) ? ((Vector)expression.LeftOperand.Value).GetMemberDataType("Y") : leftOperandDataType;
                string rightOperandDataTypeY = ((expression.RightOperand.Value) is Vector) ? ((Vector)expression.RightOperand.Value).GetMemberDataType("Y") : rightOperandDataType;
                if (OperationTypeChecker.GetExpectedResultType(expression.Operation, leftOperandDataTypeY, rightOperandDataTypeY) == "Error")
                {
                    throw new PalInvalidOperationException(environment.ErrorLogger.AddOperatorNotApplicableError(expression.Bounds, expression.OperatorLiteral, leftOperandDataTypeY, rightOperandDataTypeY));
                }
                string leftOperandDataTypeZ = ((expression.LeftOperand.Value) is Vector) ? ((Vector)expression.LeftOperand.Value).GetMemberDataType("Z") : leftOperandDataType;
                string rightOperandDataTypeZ = ((expression.RightOperand.Value) is Vector) ? ((Vector)expression.RightOperand.Value).GetMemberDataType("Z") : rightOperandDataType;
                if (OperationTypeChecker.GetExpectedResultType(expression.Operation, leftOperandDataTypeZ, rightOperandDataTypeZ) == "Error")
                {
                    throw new PalInvalidOperationException(environment.ErrorLogger.AddOperatorNotApplicableError(expression.Bounds, expression.OperatorLiteral, leftOperandDataTypeZ, rightOperandDataTypeZ));
                }
            }
            try
            {
                // Any infinite double result is reported as division by zero, so an overflowing
                // multiplication such as 1e308 * 10 gives the same message.
                expression.Value = OperationExecutor.Do(expression.Operation, expression.LeftOperand.Value, rightOperandValue);
                // A floating-point division by zero yields Infinity rather than throwing, so it is
                // turned into the same failure as an integer division by zero.
                if(expression.Value is double && double.IsInfinity((double)expression.Value))
                {
                    throw new PalOperationFailedException("Division by zero!");
                }
            }
            catch (DivideByZeroException  division)
            {
                // An integer division by zero is wrapped, with the original exception kept as the
                // inner exception.
                throw new PalOperationFailedException("Division by zero!",division);
            }
            return null;
        }

        /// <summary>
        /// Evaluates the operand, computes and checks the result type, then applies the operator.
        /// The type is stored on the node even when the check throws.
        /// </summary>
        public Object VisitUnaryExpression(UnaryExpression expression, Object argument)
        {
            expression.Operand.Visit(this, null);
            expression.DataType = OperationTypeChecker.GetExpectedResultType(expression.Operation, expression.Operand.DataType);
            if (expression.DataType == "Error")
            {
                throw new PalInvalidOperationException(environment.ErrorLogger.AddOperatorNotApplicableError(expression.Bounds, expression.OperatorLiteral, expression.Operand.DataType));
            }
            expression.Value = OperationExecutor.Do(expression.Operation, expression.Operand.Value);
            return null;
        }

        /// <summary>
        /// Passes the inner expression's value through; DataType is not copied here.
        /// </summary>
        public Object VisitPrimaryExpression(PrimaryExpression expression, Object argument)
        {
            expression.Expression.Visit(this, null);
            expression.Value = expression.Expression.Value;
            return null;
        }

        public Object VisitVariableExpression(VariableExpression expression, Object argument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Evaluates the index, checks it, evaluates the array, resolves its machine object
        /// reference and dispatches on the object's capabilities. The index must be a boxed Int32.
        /// </summary>
        public Object VisitArrayElementExpression(ArrayElementExpression expression, Object argument)
        {
            expression.IndexExpression.Visit(this, null);

            int currentIndex = (int)expression.IndexExpression.Value;

            // Indices are 1-based and capped at 10000, so 0 and 10001 are rejected before the
            // array expression is evaluated.
            if (currentIndex < 1 || currentIndex > 10000)
            {
                throw new PalOperationFailedException(Environment.ErrorLogger.AddArrayIndexOutOfRangeError(expression.Bounds, currentIndex, 1, 10000));
            }

            expression.Array.Visit(this, null);

            MachineObjectReference arrayMachineObjectReference = null;
            // The reference comes from an object literal's value or, for an identifier, from the
            // array's declaration. Any other kind of array expression leaves it null and fails
            // just below.
            if (expression.Array is ObjectLiteralExpression)
            {
                arrayMachineObjectReference = (MachineObjectReference)((ObjectLiteralExpression)expression.Array).Value;
            }
            else if (expression.Array is Identifier)
            {
                arrayMachineObjectReference = (MachineObjectReference)expression.ArrayDeclaration.Value;
            }

            if (arrayMachineObjectReference == null)
            {
                throw new PalOperationFailedException(string.Format("MachineObjectReference not set: '{0}'", expression.Array.String));
            }

            var machineObjectDescriptionData = Environment.MachineAccess.GetMachineObjectDescription(arrayMachineObjectReference.DescriptionName);
            // A type with none of the three capabilities is rejected. When several are present,
            // the volatile factories take precedence over IIndexableComposite.
            if (!machineObjectDescriptionData.Capabilities.Contains("IVolatileVialFactory") &&
                !machineObjectDescriptionData.Capabilities.Contains("IVolatileObjectFactory") &&
                !machineObjectDescriptionData.Capabilities.Contains("IIndexableComposite"))
            {
                throw new PalOperationFailedException(Environment.ErrorLogger.AddNotAnIndexableType(expression.Bounds, expression.DataType));
            }
            if (machineObjectDescriptionData.HasCapability("IVolatileVialFactory") ||
                machineObjectDescriptionData.HasCapability("IVolatileObjectFactory"))
            {
                // The volatile case sets no Value here; the subclass hook is responsible for the
                // element.
                DoRegisterVolatileObject(expression, currentIndex, arrayMachineObjectReference);
            }
            else if (machineObjectDescriptionData.HasCapability("IIndexableComposite"))
            {
                // ElementAt is zero-based while script indices start at 1, so index 1 selects the
                // child at position 0, the first one.
                var machineObjectReference = expression.ValidVolatileVialParent.Children.ElementAt(currentIndex - 1);
                expression.Value = machineObjectReference;
            }
            return null;
        }

        protected virtual void DoRegisterVolatileObject(ArrayElementExpression expression, int currentIndex, MachineObjectReference arrayMachineObjectReference)
        {
        }

        /// <summary>
        /// Runs the call, then takes its value from the first matching flag, checked in this order.
        /// The Activity and BuiltIn flags read call.ReturnValue, and the Procedure flag reads the
        /// last ReturnStatement's value, so a call with several flags uses the first match. Any
        /// other call type fails.
        /// </summary>
        public Object VisitFunctionCall(FunctionCallExpression expression, Object argument)
        {
            expression.Call.Visit(this, null);
            if ((expression.Call.Type & CallType.Activity) == CallType.Activity)
            {
                expression.Value = expression.Call.ReturnValue;
                return null;
            }
            if ((expression.Call.Type & CallType.BuiltIn) == CallType.BuiltIn)
            {
                expression.Value = expression.Call.ReturnValue;
                return null;
            }
            // A procedure result is read from the last statement of its body, which must be a
            // ReturnStatement or the cast throws.
            if ((expression.Call.Type & CallType.Procedure) == CallType.Procedure)
            {
                expression.Value =
                    ((ReturnStatement)expression.Call.ProcedureDeclaration.StatementBody.Statements.List.Last()).
                        Expression.Value;

                return null;
            }
            throw new PalOperationFailedException("Call type unsupported");
        }

        /// <summary>
        /// The SchedulingInstruction returned by the hook is discarded, and no Value is set on the
        /// expression.
        /// </summary>
        public Object VisitSchedulerDirectiveLiteralExpression(SchedulerDirectiveLiteralExpression expression,
                                                                  Object argument)
        {
            DoVisitSchedulerDirectiveExpression(expression);
            return null;
        }
        /// <summary>
        /// Subclasses turn a scheduler directive literal into a SchedulingInstruction.
        /// </summary>
        protected abstract SchedulingInstruction DoVisitSchedulerDirectiveExpression(SchedulerDirectiveLiteralExpression expression);

        public Object VisitEqualityExpression(BinaryExpression expression, Object argument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// One of the few visits with a non-null result: the identifier's own text.
        /// </summary>
        public Object VisitIdentifier(Identifier literal, Object argument)
        {
            return literal.String;
        }

        public Object VisitEnumerationLiteral(EnumerationLiteral literal, Object argument)
        {
            return literal.String;
        }

        public Object VisitPhysicalUnitLiteral(PhysicalUnit literal, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitPhysicalUnit(PhysicalUnit literal, Object argument)
        {
            throw new NotImplementedException();
        }

        public Object VisitTypeDenoter(TypeDenoter type, Object argument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Delegates to the abstract hook, which subclasses implement to carry out Invoke.
        /// </summary>
        private void VisitInvoke(Call call, Object statement)
        {
            DoVisitInvoke(call, statement);
        }
        protected abstract void DoVisitInvoke(Call call, Object statement);

        /// <summary>
        /// Gets the integer from parameter.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        protected int GetIntegerFromParameter(Call call, string parameterName)
        {
            if (call == null)
            {
                throw new ArgumentNullException("call");
            }

            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }

            // The parameter name is matched without regard to case here, unlike the exact match in
            // the other lookups.
            var argument =
                call.Arguments.List.FirstOrDefault(
                    p => StringComparer.InvariantCultureIgnoreCase.Equals(p.ParameterName.String, parameterName));

            // Reads the value already stored on the argument; nothing here evaluates it, so the
            // caller must have visited the arguments first. The value is unboxed as Int32, so a
            // non-integer value throws InvalidCastException.
            if (argument == null || (argument.ArgumentExpression.Value == null))
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Can't evaluate value of parameter '{0}'", parameterName));
            }

            return (Int32) argument.ArgumentExpression.Value;
        }

        protected double GetValueOfTimeParameter(Call call, string parameterName)
        {
            var argument = call.Arguments.List.FirstOrDefault(p => p.ParameterName.String == parameterName);

            if (argument == null)
            {
                throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} does not have a parameter of name {1}", call.Identifier.String, parameterName));
            }

            // Literals are read directly without a visit. Other expressions are evaluated and, if
            // they yield a quantity, converted to the SI value, so 2 min would give 120 if the SI
            // time unit is the second.
            if (argument.ArgumentExpression is IntegerLiteralExpression)
            {
                // An integer literal is widened, so 5 becomes 5.0; a float literal is unboxed as
                // it is.
                return (double) OperationTypeChecker.ToSuperSetValue(typeof (Double), ((IntegerLiteralExpression) argument.ArgumentExpression).Value);
            }

            if (argument.ArgumentExpression is FloatLiteralExpression)
            {
                return (double) argument.ArgumentExpression.Value;
            }

            if (argument.ArgumentExpression is QuantityLiteralExpression)
            {
                return ((Quantity) argument.ArgumentExpression.Value).ValueSI;
            }

            argument.ArgumentExpression.Visit(this, true);
            object result = OperationTypeChecker.ToSuperSetValue(typeof (double), argument.ArgumentExpression.Value);
            // A plain number is returned unchanged, with no unit conversion.
            return result is Quantity ? ((Quantity) result).ValueSI : (double) result;
        }

        /// <summary>
        /// Evaluates all arguments, finds the named one and resolves it to a machine object. It
        /// fails with a PalOperationFailedException at the first problem: unknown name, null value,
        /// a value that is not a reference, an unknown object or a missing capability. A null
        /// capability skips the capability check.
        /// </summary>
        protected IMachineObjectData GetMachineObjectFromArgument(Call call, String argumentName, string capability)
        {
            // All arguments are evaluated first so that the looked-up argument holds a current
            // value.
            foreach (var argument in call.Arguments.List)
            {
                argument.ArgumentExpression.Visit(this, null);
            }

            var setItemArg = call.Arguments.List.FirstOrDefault(p => p.ParameterName.String == argumentName);

            if (setItemArg == null)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Unknown argument '{0}'.", argumentName));
            }

            if (setItemArg.ArgumentExpression.Value == null)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Argument '{0}' of call '{1}' has no value assigned (forbidden none reference).", setItemArg.ParameterName.String, call.Identifier.String));
            }

            var targetReference = setItemArg.ArgumentExpression.Value as MachineObjectReference;
            if (targetReference == null)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Argument '{0}' of call '{1}' is not of type MachineObjectReference.", setItemArg.ParameterName.String, call.Identifier.String));
            }

            var targetMachineObject = Environment.MachineAccess.GetMachineObject(targetReference);
            if (targetMachineObject == null)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Machine Object '{0}' unknown.", targetReference.ObjectName));
            }
            if (capability != null && !targetMachineObject.MachineObjectDescription.HasCapability(capability))
            {
                throw new PalOperationFailedException(
                    string.Format(CultureInfo.InvariantCulture,
                                  "Machine Object '{0}' does not support capability '{1}.", targetMachineObject.Name,
                                  capability));
            }

            return targetMachineObject;
        }

        /// <summary>
        /// Abstract overlap hooks, each reached from DoDispatchOverlapTokenCall for its own token.
        /// </summary>
        protected abstract void DoExecuteSetBusy(Call call);

        protected abstract void DoExecuteWaitOverlap(Call call);

        protected abstract void DoExecuteRelease(Call call);

        protected abstract void DoExecuteAllocate(Call call);
    }
}

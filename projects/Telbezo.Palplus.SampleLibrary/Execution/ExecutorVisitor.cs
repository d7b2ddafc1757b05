/*
 * Runs a parsed sample script against the machine by overriding the hook methods of ScriptRunner.
 * Activity calls are turned into activity data and run through Environment.MachineAccess, with a
 * log entry before and after, and an Out parameter of the result becomes the call's value.
 * Built-in calls are handled here too: Allocate and Release of overlapping resources; WaitOverlap
 * and SetBusy, which hand control to a waiting side through two wait handles; SetStatus;
 * CompareStr; and Invoke, which wraps an activity or a status message in an asynchronous call for
 * the activity scheduler. Nearly all state lives in the shared VisitorEnvironment. The exceptions
 * are the sample metadata and a counter of WaitOverlap calls, which pairs each call, in order,
 * with a WaitOverlap action block of the job.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.SampleLibrary.Visitors;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
    /// <summary>
    /// Visitor that executes sample statements.
    /// </summary>
    internal sealed class ExecutorVisitor : ScriptRunner
    {
        #region Fields
        /// <summary>
        /// Logger instance for this class
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ExecutorVisitor).FullName);

        /// <summary>
        /// metatdata of the sample - in most cases provided by the sample itself
        /// </summary>
        private ISampleMetaData sampleMetadata;

        /// <summary>
        /// This field is used to find out which wait overlap call is executed and
        /// to use the respective timing from the sample meta data.
        /// </summary>
        private int waitOverlapCalls;
        #endregion // Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutorVisitor"/> class.
        /// </summary>
        /// <param name="environment">Visitor environment.</param>
        /// <param name="metadata">Meta data recognized in sample.</param>
        public ExecutorVisitor(VisitorEnvironment environment, ISampleMetaData metadata)
            : base(environment)
        {
            // Kept for the whole run. DoVisitSchedulerDirectiveExpression searches its
            // Instructions to decide whether a directive is dispensable.
            this.sampleMetadata = metadata;
        }

        #region Methods

        /// <summary>
        /// Executes a PalPlus activity.
        /// </summary>
        /// <param name="activityData">Activity data of activity to execute.</param>
        /// <returns>Whatever the activity returns.</returns>
        protected override object DoExecuteActivity(IActivityData activityData)
        {
            // A ChangeTool activity records its Tool value in the environment before it runs, so
            // the tool is listed as used even if the activity then fails.
            if (activityData.ActivityName == "ChangeTool")
            {
                MachineObjectReference tool = activityData.GetValue<MachineObjectReference>("Tool");
                Environment.AddToolUsed(tool);
            }

            // this waits for an exit or cancel notification.
            ReportActivityStart(activityData);
            // A PalException that is not an abort is turned into result data by the error reaction
            // strategy, so execution continues here with that result. Abort exceptions pass
            // straight through and skip the end report.
            IActivityResultData returnData = this.ExecuteActivity(activityData);
            // Only a non-null result produces a finish entry in the log.
            ReportActivityEnd(activityData, returnData);

            // Turns the result data into the script value, which is null when there is no result
            // or no output parameter.
            return EvaluateReturnValue(returnData);
        }

        /// <summary>
        /// Visit the activity call argument, call is not used at the moment.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="argument">Argument instance.</param>
        /// <param name="activityDescription">Activity description to use.</param>
        /// <param name="activityData">Activity data to use.</param>
        protected override void DoVisitActivityCallArgumentExpression(Call call, Argument argument, IActivityDescriptionData activityDescription, IActivityData activityData)
        {
            // The base class handles the argument first. This override then sets object, quantity
            // and vector values on activityData itself; for any other data type nothing more
            // happens here.
            base.DoVisitActivityCallArgumentExpression(call, argument, activityDescription, activityData);

            if (Type.IsObjectType(argument.ArgumentExpression.DataType))
            {
                MachineObjectReference machineObjectReference;

                // A value that is not a MachineObjectReference is treated like null instead of
                // failing with a cast error, so the mandatory check below decides the outcome.
                try
                {
                    machineObjectReference = (MachineObjectReference)argument.ArgumentExpression.Value;
                }
                catch (InvalidCastException)
                {
                    machineObjectReference = null;
                }

                IParameterDescription paramDesc = activityDescription.GetParameterDescription(argument.ParameterName.String);

                // A null reference is an error only for a mandatory parameter; an optional
                // parameter is set to null.
                if (machineObjectReference == null && paramDesc.IsMandatory)
                {
                    // In this class the helper logs and then throws PalOperationFailedException,
                    // so the return below is not reached.
                    DoErrorHandlingWhenMandatoryParameterIsNull(activityData.Name, argument.ParameterName.String);
                    return;
                }

                try
                {
                    // At this time check does not fail, activity thinks that object is of correct type.
                    activityData.SetValue(argument.ParameterName.String, machineObjectReference);
                }
                catch (PalInvalidResourceException ex)
                {
                    // Logs with the activity data in the message text, then rethrows the original
                    // exception unchanged.
                    Environment.ExecutionLogger.Error(string.Format(CultureInfo.InvariantCulture, "{0}: Referenced machine object not compatible", activityData), ex);
                    throw;
                }
            }
            else if (Type.IsQuantityType(argument.ArgumentExpression.DataType))
            {
                // A null quantity is recorded as a wrong-type error at the parameter name's
                // position. The parameter is left unset and nothing is thrown.
                if (argument.ArgumentExpression.Value == null)
                {
                    Environment.ErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, "null", "Quantity");
                    return;
                }

                // A non-null value of another type is both recorded and thrown as a runtime error,
                // unlike the null case above.
                if (!(argument.ArgumentExpression.Value is Quantity))
                {
                    Environment.ErrorLogger.AddWrongTypeError(
                        argument.ParameterName.Bounds,
                        argument.ArgumentExpression.Value.GetType().ToString(),
                        "Quantity");
                    throw new PalActivityRuntimeError(
                        string.Format(CultureInfo.InvariantCulture, "Type mismatch in parameter '{0}' of call '{1}'. Expected Quantity, got '{2}'.", argument.ParameterName.String, call.Identifier.String, argument.ArgumentExpression.DataType),
                        PalError.Scheduler_TypeNotImplemented,
                        MessagesKeys.Scheduler_TypeNotImplemented,
                        new object[] { argument.ArgumentExpression.DataType });
                }

                // Quantities go through SetQuantity, which pairs with EvaluateReturnValue reading
                // double outputs that have a unit back with GetQuantity.
                activityData.SetQuantity(argument.ParameterName.String, (Quantity)argument.ArgumentExpression.Value);
            }
            else if (Type.IsVectorType(argument.ArgumentExpression.DataType))
            {
                // Vectors get the same null check as quantities, but a value of the wrong type is
                // only recorded and the parameter stays unset; nothing is thrown.
                if (argument.ArgumentExpression.Value == null)
                {
                    Environment.ErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, "null", "Vector");
                    return;
                }

                if (!(argument.ArgumentExpression.Value is Vector))
                {
                    Environment.ErrorLogger.AddWrongTypeError(
                        argument.ParameterName.Bounds,
                        argument.ArgumentExpression.Value.GetType().ToString(),
                        "Vector");
                    return;
                }

                activityData.SetValue(argument.ParameterName.String, (Vector)argument.ArgumentExpression.Value);
            }
        }

        /// <summary>
        /// Evaluates the return value.
        /// </summary>
        /// <param name="returnData">Return data to be evaluated.</param>
        /// <returns>Evaluated return value.</returns>
        private static object EvaluateReturnValue(IActivityResultData returnData)
        {
            // No result data, or an activity whose description lists no output parameters, yields
            // null as the call's value.
            if (returnData == null || !returnData.ActivityDescription.OutputParameterDescriptions.Any())
            {
                return null;
            }

            // Takes the first parameter, in result order, whose direction is Out.
            IParameter returnParameter = returnData.Parameters.First(p => p.ParameterDescription.Direction == ParameterDirection.Out);
            // A double output that has a unit comes back as a Quantity. Every other output comes
            // back as its raw value.
            if (returnParameter.ParameterDescription.HasUnit && returnParameter.ParameterDescription.ValueType == typeof(double))
            {
                return returnData.GetQuantity(returnParameter.Name);
            }
            else
            {
                return returnData.GetValue(returnParameter.Name);
            }
        }

        /// <summary>
        /// Reports the activity end to listeners.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        /// <param name="returnData">The return data.</param>
        private void ReportActivityEnd(IActivityData activityData, IActivityResultData returnData)
        {
            if (returnData != null)
            {
                // The result data's own ToString supplies the return value text.
                string returnValue = string.Format(CultureInfo.InvariantCulture, ", return value = {0}", returnData);
                string message = string.Format(CultureInfo.InvariantCulture, "Activity finished: '{0}'{1}", activityData.ActivityName, returnValue);
                Environment.ExecutionLogger.Debug(message);
            }
        }

        /// <summary>
        /// Executes an activity and processes errors.
        /// </summary>
        /// <param name="activityData">Activity data to use.</param>
        /// <returns>Result data of activity.</returns>
        private IActivityResultData ExecuteActivity(IActivityData activityData)
        {
            try
            {
                // Runs the activity on the machine within the environment's current activity
                // session.
                return Environment.MachineAccess.ExecuteActivity(Environment.ActivitySession, activityData);
            }
            catch (PalAbortActivityException)
            {
                // Abort exceptions are rethrown untouched, so they never reach
                // DoPalExceptionErrorHandling and a user or intrinsic abort ends the script.
                throw;
            }
            catch (PalException palException)
            {
                // Any other PalException is logged and handed to the error reaction strategy,
                // whose result replaces the activity's own result.
                return DoPalExceptionErrorHandling(palException, activityData);
            }
        }

        /// <summary>
        /// Do the error handling in the case a PalException was thrown.
        /// </summary>
        /// <param name="e">Thrown exception.</param>
        /// <param name="activityData">Activity data</param>
        /// <returns>Result data of activity.</returns>
        private IActivityResultData DoPalExceptionErrorHandling(PalException e, IActivityData activityData)
        {
            // Reports first, so the error is logged even if the strategy then throws.
            this.ReportError(e);
            // The strategy decides the outcome. The result data it returns flows back to
            // DoExecuteActivity like a normal result.
            IActivityResultData executeActivityResult = Environment.ErrorReactionStrategy.HandlePalExceptionAtEndOfActivity(activityData, e);

            return executeActivityResult;
        }

        /// <summary>
        /// Runtime errors go to the execution logger as a reason code, a localization key and its
        /// arguments. Every other PalException goes only to the class logger, with the exception
        /// attached.
        /// </summary>
        private void ReportError(PalException palException)
        {
            if (palException is PalActivityRuntimeError palActivityRuntimeError)
            {
                this.Environment.ExecutionLogger.Error(
                    (int)palActivityRuntimeError.Reason,
                    palActivityRuntimeError.LocalizationKey,
                    palActivityRuntimeError.LocalizationArguments);
                // An empty key is still passed to the execution logger above, so the class logger
                // also records the raw message text.
                if (palActivityRuntimeError.LocalizationKey == string.Empty)
                {
                    ExecutorVisitor.logger.Error("Localization Key of PalActivityFailedException is empty. Message: {0}", palActivityRuntimeError.Message);
                }
            }
            else
            {
                ExecutorVisitor.logger.ErrorException("Error while executing sample:", palException);
            }
        }

        /// <summary>
        /// Reports the activity start to listeners.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        private void ReportActivityStart(IActivityData activityData)
        {
            // In stepwise mode the call blocks until the environment confirms the activity, then
            // logs; otherwise it only logs.
            if (Environment.StepwiseExecution)
            {
                Environment.WaitActivityConfirmation();
                Environment.ExecutionLogger.Debug(string.Format(CultureInfo.InvariantCulture, "Start stepwise: '{0}'", activityData));
            }
            else
            {
                Environment.ExecutionLogger.Debug(string.Format(CultureInfo.InvariantCulture, "Activity called: '{0}'", activityData));
            }
        }

        /// <summary>
        /// Creates a new object with CreateVial on the array's machine object at the given index,
        /// and stores the new reference as the value of the array element expression.
        /// </summary>
        protected override void DoRegisterVolatileObject(ArrayElementExpression expression, int currentIndex, MachineObjectReference arrayMachineObjectReference)
        {
            MachineObjectReference volatileObjectReference;
            // Both exception kinds are wrapped in PalOperationFailedException. For a PalException
            // the message names the array and the index, e.g. "Expression: A[3]".
            try
            {
                volatileObjectReference = Environment.ActivitySession.CreateVial(arrayMachineObjectReference, currentIndex);
                Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Creating volatile object '{0}' on '{1}', index '{2}'",
                    volatileObjectReference.ObjectName, arrayMachineObjectReference.ObjectName, currentIndex));
            }
            catch (PalException ex)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Expression: {0}[{1}]", expression.Array.String, currentIndex), ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw new PalOperationFailedException(ex.Message, ex);
            }
            // Reached only on success, so a failed creation leaves the expression's previous value
            // in place.
            expression.Value = volatileObjectReference;
        }

        /// <summary>
        /// Evaluates the SchedulerDirective expression
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        protected override SchedulingInstruction DoVisitSchedulerDirectiveExpression(SchedulerDirectiveLiteralExpression expression)
        {
            var schedulerDirective = expression.Literal[0].String;
            SchedulerDirectiveInstruction schedulingInstruction = null;

            // The directive expression is not checked during execution.
            // It is just used to process optional command during timing determination

            // initialise expression with correct value
            foreach (ISchedulingInstruction si in this.sampleMetadata.Instructions)
            {
                // Matches by reference: only the instruction created for this exact expression
                // object counts, not one with equal text.
                if (si is SchedulerDirectiveInstruction && ((SchedulerDirectiveInstruction)si).Expression == expression)
                {
                    schedulingInstruction = si as SchedulerDirectiveInstruction;
                    break;
                }
            }

            // Without a matching instruction the expression's value stays as it was.
            if (schedulingInstruction != null)
            {
                // A dispensable directive evaluates to false and a required one to true.
                expression.Value = !schedulingInstruction.IsDispensable;
            }

            // Always returns null, so no scheduling instruction is produced during execution.
            return null;
        }

        protected override void DoExecuteAllocate(Call call)
        {
            // Allocate needs a job with at least one action block. Without timing information the
            // call fails before any resource is touched.
            if (this.Environment.Job == null || !this.Environment.Job.ActionBlocks.Any())
            {
                throw new PalOperationFailedException("Sample has no Timing Information assigned");
            }

            // Reads the 'resource' argument as a machine object and passes "IOverlappingTarget" to
            // the base helper as the expected kind.
            IMachineObjectData mom = GetMachineObjectFromArgument(call, "resource", "IOverlappingTarget");

            int position;
            // Allocation is keyed by the machine object's id and this sample's id. The position it
            // yields becomes the call's return value, which the script passes back to Release
            // later.
            if (Environment.OverlappingResources.TryAllocate(mom.ObjectId, Environment.SampleId, out position))
            {
                //reference to resource position back to sample
                call.ReturnValue = position;
                Environment.ExecutionLogger.Info($"Allocate(resource='{mom}') returns Position={position}");
            }
            else
            {
                Environment.ExecutionLogger.Info($"Allocate(resource='{mom}') failed.");
                // A failed allocation is logged and then thrown, so the script stops rather than
                // continuing without a position.
                throw new PalOperationFailedException($"Allocate(resource='{mom}') failed.");
            }
        }

        /// <summary>
        /// Handles a wait overlap call
        /// </summary>
        /// <remarks>
        /// Sets the wait overlap event and waits until it is reset, which happens when the timing controller
        /// triggers continuation.
        /// Then, it checks whether the script has been aborted and in this case forces a normal abort exception.
        /// </remarks>
        protected override void DoExecuteWaitOverlap(Call call)
        {
            // Same precondition as Allocate: a job with at least one action block must be
            // assigned.
            if (this.Environment.Job == null || !this.Environment.Job.ActionBlocks.Any())
            {
                throw new PalOperationFailedException("Sample has no timing information assigned");
            }

            // Incremented before the lookup, so call n reads the block at index n - 1; e.g. the
            // third call reads wablocks[2].
            this.waitOverlapCalls++;

            // One timestamp is used for both the emitted activity event and the debug log line.
            DateTime now = DateTime.Now;
            Environment.ActivitySession.EmitActivityEvent(new ActivityEventData("WaitOverlap", now));
            ExecutorVisitor.logger.Debug(now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + ": WaitOverlap");

            int? waitNominal = null;
            // Only WaitOverlap action blocks count, in the order they appear in the job.
            WaitOverlapActionBlock[] wablocks = this.Environment.Job.ActionBlocks.OfType<WaitOverlapActionBlock>().ToArray();
            // With 2 such blocks, calls 1 and 2 get their nominal wait times. A third call finds
            // none, leaves waitNominal null, writes an info log and still goes through the
            // handshake.
            if (wablocks.Count() >= this.waitOverlapCalls)
            {
                waitNominal = wablocks[this.waitOverlapCalls - 1].NominalWaitTime;
            }
            else
            {
                ExecutorVisitor.logger.Info("DoublePro-like script with more than one wait-overlap call.");
            }

            // A missing nominal time is logged as 0.
            this.Environment.ExecutionLogger.Info(string.Format(
                    CultureInfo.InvariantCulture,
                    "Call WaitOverlap(time = {0})",
                    waitNominal ?? 0));

            // Both handles must exist before the handshake; otherwise the call ends with
            // InvalidOperationException.
            if (this.Environment.WaitUntilWaitOverlap == null || this.Environment.WaitInWaitOverlap == null)
            {
                throw new InvalidOperationException("required events for WaitOverlap are null");
            }

            // The optional callback is told with a null argument before the script blocks.
            if (this.Environment.ActionBlockFinishedCallback != null)
            {
                this.Environment.ActionBlockFinishedCallback(null);
            }

            // Signals the waiting side that the script has reached WaitOverlap, then blocks on the
            // second handle until that side releases it. Waiting before signalling would block
            // with no one told to release it.
            this.Environment.WaitUntilWaitOverlap.Set();
            this.Environment.WaitInWaitOverlap.WaitOne();

            // An abort requested while blocked ends the script here, unless a critical section is
            // active, in which case execution simply continues.
            if (this.Environment.AbortRequested && !this.Environment.CriticalSection)
            {
                // Any request other than Intrinsic becomes a user abort.
                PalAbortActivityException e =
                    this.Environment.AbortRequest != AbortRequest.Intrinsic ?
                    new PalUserAbortActivityException()
                    : (PalAbortActivityException)new PalIntrinsicAbortActivityException();

                // The request is cleared before throwing, so the same abort is not raised again at
                // the next wait.
                Environment.AbortRequest = AbortRequest.None;

                throw e;
            }
        }

        protected override void DoExecuteRelease(Call call)
        {
            // All arguments are evaluated first, because this handler reads their values directly
            // rather than through activity data.
            foreach (Argument a in call.Arguments.List)
            {
                a.ArgumentExpression.Visit(this, null);
            }

            // position is the value the matching Allocate returned to the script.
            int position = call.GetArgument("position").GetIntValue();

            IMachineObjectData mom = GetMachineObjectFromArgument(call, "resource", "IOverlappingTarget");

            Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Call Release(resource={0}, position={1})", mom.Name, position));
            // Frees the position held on the resource's object id.
            Environment.OverlappingResources.Release(mom.ObjectId, position);
        }

        protected override object DoVisitSetStatus(Call call, object statement)
        {
            // execute function arguments
            foreach (Argument argument in call.Arguments.List)
            {
                argument.ArgumentExpression.Visit(this, null);
            }

            // create status message
            string keyReason = (string)call.Arguments.List.First(p => p.IsNamedArgument() && p.ParameterName.String == "key").ArgumentExpression.Value;
            // Every positional (unnamed) argument becomes a format argument, in order, and a
            // machine object reference contributes its object name instead of the reference. Named
            // arguments such as key and duration are left out.
            List<object> resourceArgs = new List<object>();
            for (int i = 0; i < call.Arguments.List.Count; i++)
            {
                if (!call.Arguments.List[i].IsNamedArgument())
                {
                    object inputParameter = call.Arguments.List[i].ArgumentExpression.Value;
                    MachineObjectReference machineObjectReference = inputParameter as MachineObjectReference;
                    if (machineObjectReference != null)
                    {
                        resourceArgs.Add(machineObjectReference.ObjectName);
                    }
                    else
                    {
                        resourceArgs.Add(call.Arguments.List[i].ArgumentExpression.Value);
                    }
                }
            }

            string reason;

            // get message from resource
            bool keyExists = this.GetResourceString(keyReason, out reason, resourceArgs.ToArray());

            // The duration stays 0 and is not passed to the message unless a named duration
            // argument is present.
            int messageDuration = 0;
            bool hasDuration = false;
            Argument duration = call.Arguments.List.FirstOrDefault(p => p.IsNamedArgument() && p.ParameterName.String == "duration");
            if (duration != null)
            {
                // Multiplies the SI value by 1000 and truncates to int, e.g. an SI value of 2.5
                // gives 2500 and 0.0009 gives 0.
                messageDuration = (int)(((Quantity)duration.ArgumentExpression.Value).ValueSI * 1000);
                hasDuration = true;
            }

            // create message
            StatusMessage message = hasDuration ?
                new StatusMessage(new Guid(Environment.ClientId), keyReason, reason, resourceArgs.ToArray(), messageDuration) :
                new StatusMessage(new Guid(Environment.ClientId), keyReason, reason, resourceArgs.ToArray());

            // emit message
            this.Environment.MachineAccess.EmitStatusMessage(message);

            // send message to report views
            if (reason.Length > 0)
            {
                // A resolved key logs the text as a status. A missing key or a format error logs
                // the fallback text as a warning.
                if (keyExists)
                {
                    this.Environment.ExecutionLogger.Status(reason);
                }
                else
                {
                    this.Environment.ExecutionLogger.Warn(reason);
                }
            }

            // SetStatus yields no value to the script.
            return null;
        }

        /// <summary>
        /// Checks if a resource string with the given key exists and returns the formatted string
        /// </summary>
        /// <param name="resourceKey">resource key</param>
        /// <param name="resourceString">resulting resource string</param>
        /// <param name="resourceArgs">arguments for resource string</param>
        /// <returns></returns>
        private bool GetResourceString(string resourceKey, out string resourceString, params object[] resourceArgs)
        {
            // Looks the key up in the Messages resources for the current UI culture and formats it
            // with the arguments. The return value says whether a real message was produced, and
            // resourceString is set on every path.
            bool keyExists = true;
            resourceString = string.Empty;
            try
            {
                string unformattedString = Messages.ResourceManager.GetString(resourceKey, AppEnvironment.CurrentUICulture);

                // GetString returns null for an unknown key.
                if (unformattedString != null)
                {
                    try
                    {
                        // Uses composite formatting: text "Moved {0} to {1}" with arguments A and
                        // B gives "Moved A to B".
                        resourceString = string.Format(CultureInfo.InvariantCulture, unformattedString, resourceArgs);
                    }
                    catch (FormatException)
                    {
                        // A placeholder index beyond the argument count, e.g. {2} with two
                        // arguments, throws FormatException, so the key plus a marker text is used
                        // instead.
                        resourceString = string.Format(CultureInfo.InvariantCulture, "{0} (Format error in message)", resourceKey);
                        keyExists = false;
                    }
                }
                else
                {
                    resourceString = string.Format(CultureInfo.InvariantCulture, "{0} (Key not found error)", resourceKey);
                    keyExists = false;
                }
            }
            catch (MissingManifestResourceException)
            {
                // A missing resource set yields the key plus the same marker text, while the
                // return value stays true.
                resourceString = string.Format(CultureInfo.InvariantCulture, "{0} (Format error in message)", resourceKey);
            }

            return keyExists;
        }

        protected override void DoErrorHandlingWhenLeftValueOfAssignmentIsNull(string errorMessage)
        {
            // A null or empty message throws ArgumentNullException. Any other message is thrown as
            // PalOperationFailedException, so this handler never returns normally.
            if (string.IsNullOrEmpty(errorMessage))
            {
                throw new ArgumentNullException(nameof(errorMessage));
            }

            throw new PalOperationFailedException(errorMessage);
        }

        protected override void DoErrorHandlingWhenMandatoryParameterIsNull(string activityName, string parameterName)
        {
            // Produces text such as "Dispense: Parameter 'Source' cannot be null.", which is
            // logged first and then thrown, so callers never continue past this call.
            string message = string.Format(CultureInfo.InvariantCulture, "{0}: Parameter '{1}' cannot be null.", activityName, parameterName);
            Environment.ExecutionLogger.Error(message);
            throw new PalOperationFailedException(message);
        }

        /// <summary>
        /// Uses the same handshake and abort handling as DoExecuteWaitOverlap, but without that
        /// method's job precondition: a missing job only leaves the nominal time unset.
        /// </summary>
        protected override void DoExecuteSetBusy(Call call)
        {
            int? waitNominal = null;

            // Reads the 'resource' argument as a machine object, passing "IInjector" to the base
            // helper as the expected kind.
            IMachineObjectData mom = GetMachineObjectFromArgument(call, "resource", "IInjector");

            if (this.Environment.Job != null)
            {
                // Every call uses the first SetBusy block; unlike WaitOverlap, there is no counter
                // to pick later blocks.
                ActionBlock setBusyBlock = this.Environment.Job.ActionBlocks.FirstOrDefault((ActionBlock ab) => ab.Type == ActionBlockType.SetBusy);
                if (setBusyBlock != null)
                {
                    waitNominal = setBusyBlock.NominalWaitTime;
                }
            }

            this.Environment.ExecutionLogger.Info(string.Format(
                    CultureInfo.InvariantCulture,
                    "Call SetBusy(resource = {0}, time = {1})", mom, waitNominal ?? 0));

            if (Environment.WaitUntilWaitOverlap == null || Environment.WaitInWaitOverlap == null)
            {
                throw new InvalidOperationException("required events for WaitOverlap are null");
            }

            if (Environment.ActionBlockFinishedCallback != null)
            {
                Environment.ActionBlockFinishedCallback(null);
            }

            // Signals the waiting side, then blocks until it releases the script, in the same
            // order as in DoExecuteWaitOverlap.
            Environment.WaitUntilWaitOverlap.Set();
            Environment.WaitInWaitOverlap.WaitOne();

            // An abort requested while blocked is thrown here unless a critical section is active;
            // the request is cleared first.
            if (Environment.AbortRequested && !Environment.CriticalSection)
            {
                PalAbortActivityException e = Environment.AbortRequest != AbortRequest.Intrinsic ?
                    new PalUserAbortActivityException() : (PalAbortActivityException)new PalIntrinsicAbortActivityException();
                Environment.AbortRequest = AbortRequest.None;
                throw e;
            }
        }

        /// <summary>
        /// No setup or teardown is done around a program run in this class.
        /// </summary>
        protected override void DoBeginExecuteProgram()
        {
        }

        protected override void DoEndExecuteProgram()
        {
        }

        // HelperFunction
        protected override void DoVisitInvoke(Call call, object statement)
        {
            // Invoke needs an 'activity' argument holding a function call. The optional 'signal'
            // and 'time' arguments are evaluated and checked before the activity is built.
            Argument actArg = call.Arguments.List.First(arg => arg.ParameterName.String == "activity");
            if (actArg == null)
            {
                throw new PalInvalidOperationException(string.Format("Missing mandatory parameter '{0}' in Invoke", "activity"));
            }

            // When present, signal must have an object data type and evaluate to a
            // MachineObjectReference. Otherwise the error is recorded at the expression's bounds
            // and thrown.
            Argument signalArg = call.Arguments.List.FirstOrDefault(arg => arg.ParameterName.String == "signal");
            MachineObjectReference machineObjectReference = null;
            if (signalArg != null)
            {
                // The argument is evaluated here, because Invoke reads its value directly.
                signalArg.ArgumentExpression.Visit(this, null);

                Expression signalExpr = signalArg.ArgumentExpression;
                machineObjectReference = signalExpr.Value as MachineObjectReference;
                if (!Type.IsObjectType(signalExpr.DataType) || machineObjectReference == null)
                {
                    Environment.ErrorLogger.AddInvokeInvalidSignalArgumentError(signalExpr.Bounds, signalExpr.Value);
                    throw new PalInvalidOperationException(string.Format("'Invoke': Invalid 'signal' argument value: '{0}'", signalExpr.Value));
                }
            }

            Argument timeArg = call.Arguments.List.FirstOrDefault(arg => arg.ParameterName.String == "time");
            // Without a time argument the asynchronous call gets a time of 0 s.
            Quantity timeQty = new Quantity(0, "s");
            if (timeArg != null)
            {
                timeArg.ArgumentExpression.Visit(this, null);

                Expression timeExpr = timeArg.ArgumentExpression;
                // Both the declared data type and the runtime value must be quantities, so a
                // quantity-typed expression that evaluates to null is rejected too.
                if (!Type.IsQuantityType(timeExpr.DataType) || !(timeExpr.Value is Quantity))
                {
                    Environment.ErrorLogger.AddInvokeInvalidTimeArgumentError(timeExpr.Bounds, timeExpr.Value);
                    throw new PalInvalidOperationException(string.Format("'Invoke': Invalid 'time' argument value: '{0}'", timeExpr.Value));
                }

                timeQty = (Quantity)timeExpr.Value;
            }

            // The activity argument itself is not evaluated. It must be a function call
            // expression, whose arguments are evaluated by CreateStatusMessage or CreateActivity.
            FunctionCallExpression fce = actArg.ArgumentExpression as FunctionCallExpression;
            if (fce == null)
            {
                throw new PalResourceNotAvailableException(string.Format("Invalid activity call in Invoke"));
            }

            IAsyncCall asyncCall = null;
            // SetStatus is recognised by its identifier text and becomes an asynchronous status
            // message. Any other name must resolve to an activity description on the machine.
            if (fce.Call.Identifier.Token.String == "SetStatus")
            {
                call.Type = CallType.BuiltIn;
                // The status message text and arguments are fixed now, at the time of the Invoke
                // call, not when the asynchronous call runs.
                CreateStatusMessage(fce, out var statusMessage);
                asyncCall = new AsyncSetStatusCall(statusMessage, machineObjectReference, timeQty, Environment);
            }
            else
            {
                // Looks the activity up by name and stores the description on the inner call,
                // which CreateActivity reads.
                fce.Call.ActivityDescription = Environment.MachineAccess.GetActivityDescription(fce.Call.Identifier.Token.String, true);
                if (fce.Call.ActivityDescription == null)
                {
                    throw new PalInvalidOperationException(string.Format("Unavailable activity '{0}' in Invoke.", fce.Call.Identifier.Token.String));
                }

                // Activity parameters are likewise evaluated and converted now, when Invoke runs.
                CreateActivity(fce, out var activity);
                asyncCall = new AsyncActivityCall(activity, machineObjectReference, timeQty, Environment);
            }

            // Hands the call to the environment's activity scheduler; this method does nothing
            // more after that.
            Environment.ActivityScheduler.Add(asyncCall);
        }

        // HelperFunction
        private void CreateActivity(FunctionCallExpression functionCall, out IActivityData activity)
        {
            // Creates fresh activity data from the description, then evaluates each argument and
            // converts its value to the parameter's value type. The parameters builder collects
            // text of the form "name=value, name=value".
            activity = functionCall.Call.ActivityDescription.Create();
            var parameters = new StringBuilder();
            foreach (Argument argument in functionCall.Call.Arguments.List)
            {
                IParameterDescription activityParameter = functionCall.Call.ActivityDescription.GetParameterDescription(argument.ParameterName.String);
                argument.ArgumentExpression.Visit(this, null);
                // The separator goes in before every argument after the first.
                if (parameters.Length > 0)
                {
                    parameters.Append(", ");
                }

                try
                {
                    // Set parameters accept either an option name, converted through EnumValues,
                    // or a raw value of the value type.
                    if (Type.ToDataType(activityParameter) == "Set")
                    { // check set types
                        if (activityParameter.ValueType == typeof(int))
                        {
                            int value;
                            if (argument.ArgumentExpression.Value is string)
                            {
                                // A string is treated as an option name and mapped to its value by
                                // GetValueByOptionName.
                                value = (int)activityParameter.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            }
                            else
                            {
                                // Direct unboxing: the value must be a boxed int, so a boxed long
                                // or double throws InvalidCastException, which is caught below.
                                value = (int)argument.ArgumentExpression.Value;
                            }

                            activity.SetValue<int>(argument.ParameterName.String, value);
                            parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        }
                        else if (activityParameter.ValueType == typeof(double))
                        {
                            double value;
                            if (argument.ArgumentExpression.Value is string)
                            {
                                value = (double)activityParameter.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            }
                            else
                            {
                                // Non-string values are passed through
                                // OperationTypeChecker.ToSuperSetValue with double as the target
                                // type before the cast.
                                value = (double)OperationTypeChecker.ToSuperSetValue(typeof(double), argument.ArgumentExpression.Value);
                            }

                            activity.SetValue<double>(argument.ParameterName.String, value);
                            parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        }
                        else if (activityParameter.ValueType == typeof(bool))
                        {
                            bool value;
                            if (argument.ArgumentExpression.Value is string)
                            {
                                value = (bool)activityParameter.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            }
                            else
                            {
                                value = (bool)argument.ArgumentExpression.Value;
                            }

                            activity.SetValue<bool>(argument.ParameterName.String, value);
                            parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        }
                        else if (activityParameter.ValueType == typeof(string))
                        {
                            // String sets always go through the option lookup, so the argument
                            // value must be a string here.
                            string value = (string)activityParameter.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                            activity.SetValue<string>(argument.ParameterName.String, value);
                            parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        }

                        // Once a set parameter is handled, the object, quantity and vector checks
                        // below are skipped.
                        continue;
                    }
                    else if (argument.ArgumentExpression.DataType == "Integer")
                    { // check input types
                        // Integer script values fit both double and int parameters. Any other
                        // parameter value type is recorded and thrown as a type mismatch.
                        if (activityParameter.ValueType == typeof(double))
                        {
                            // Converts with the invariant culture, e.g. 5 becomes 5.0.
                            double value = Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture);
                            activity.SetValue<double>(argument.ParameterName.String, value);
                            parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        }
                        else if (activityParameter.ValueType == typeof(int))
                        {
                            int value = Convert.ToInt32(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture);
                            activity.SetValue<int>(argument.ParameterName.String, value);
                            parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        }
                        else
                        {
                            Environment.ErrorLogger.AddWrongTypeError(
                                argument.ParameterName.Bounds,
                                argument.ArgumentExpression.Value.GetType().ToString(),
                                "Integer");
                            throw new PalActivityRuntimeError(
                                string.Format(CultureInfo.InvariantCulture, "Type mismatch in parameter '{0}' of call '{1}'. Expected Integer, got '{2}'.", argument.ParameterName.String, functionCall.Call.Identifier.String, activityParameter.ValueType),
                                PalError.Scheduler_TypeNotImplemented,
                                MessagesKeys.Scheduler_TypeNotImplemented,
                                new object[] { activityParameter.ValueType });
                        }

                        continue;
                    }
                    else if (argument.ArgumentExpression.DataType == "Float")
                    {
                        // Float values are always stored as double, whatever the parameter's
                        // declared value type.
                        double value = Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture);
                        activity.SetValue<double>(argument.ParameterName.String, value);
                        parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        continue;
                    }
                    else if (argument.ArgumentExpression.DataType == "Boolean")
                    {
                        // Boolean values are converted with Convert.ToBoolean and stored as bool.
                        bool value = Convert.ToBoolean(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture);
                        activity.SetValue<bool>(argument.ParameterName.String, value);
                        parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        continue;
                    }
                    else if (argument.ArgumentExpression.DataType == "String")
                    {
                        // String values are converted with the invariant culture and stored as
                        // string.
                        string value = Convert.ToString(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture);
                        activity.SetValue<string>(argument.ParameterName.String, value);
                        parameters.Append(argument.ParameterName.String).Append("=").Append(value);
                        continue;
                    }
                }
                catch (ArgumentException)
                { // not in set exc
                    // An ArgumentException, such as one for an option outside the set, is only
                    // recorded. The argument stays unset and control falls through to the checks
                    // below.
                    Environment.ErrorLogger.AddNotInSetError(argument.Bounds, argument.ArgumentExpression.Value.ToString());
                }
                catch (PalInvalidResourceException ex)
                { // incompatible machine object
                    // Incompatible machine objects are recorded against the call's name and
                    // rethrown unchanged.
                    Environment.ErrorLogger.AddActivityExecutionError(
                        argument.ParameterName.Bounds,
                        functionCall.Call.Identifier.String,
                        ex.Message);
                    throw;
                }
                catch (InvalidCastException)
                {
                    // A cast failure is recorded and replaced by PalOperationFailedException.
                    Environment.ErrorLogger.AddActivityExecutionError(
                                            argument.ParameterName.Bounds,
                                            functionCall.Call.Identifier.String,
                                            "Invalid cast");
                    throw new PalOperationFailedException("Invalid cast");
                }

                // check MachineObjectReferences and Quantities.
                if (argument.ArgumentExpression.DataType == "None" && argument.ArgumentExpression.Value == null)
                {
                    // A None argument with a null value sets the parameter to null explicitly.
                    activity.SetValue(argument.ParameterName.String, null);
                    parameters.Append(argument.ParameterName.String).Append("=").Append("none");
                }
                else if (Type.IsObjectType(argument.ArgumentExpression.DataType))
                {
                    MachineObjectReference machineObjectReference;
                    try
                    {
                        // A value that is not a MachineObjectReference counts as null, so the
                        // mandatory check below decides the outcome.
                        machineObjectReference = (MachineObjectReference)argument.ArgumentExpression.Value;
                    }
                    catch (InvalidCastException)
                    {
                        machineObjectReference = null;
                    }

                    if (machineObjectReference == null && activityParameter.IsMandatory)
                    {
                        // Throws in this class, so a mandatory null never reaches SetValue.
                        DoErrorHandlingWhenMandatoryParameterIsNull(activity.Name, argument.ParameterName.String);
                    }
                    else
                    {
                        try
                        {
                            // At this time check does not fail, activity thinks that object is of correct type.
                            activity.SetValue(argument.ParameterName.String, machineObjectReference);
                            // The log text uses the argument expression's source text, not the
                            // object name.
                            parameters.Append(argument.ParameterName.String).Append("=").Append(argument.ArgumentExpression.String);
                        }
                        catch (PalInvalidResourceException ex)
                        {
                            Environment.ExecutionLogger.Error(string.Format(CultureInfo.InvariantCulture, "{0}: Referenced machine object not compatible", activity), ex);
                            throw;
                        }
                    }
                }
                else if (Type.IsQuantityType(argument.ArgumentExpression.DataType))
                {
                    // A null quantity is only recorded and processing moves on to the next
                    // argument, while a value of the wrong type is recorded and thrown.
                    if (argument.ArgumentExpression.Value == null)
                    {
                        Environment.ErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, "null", "Quantity");
                    }
                    else
                    {
                        if (!(argument.ArgumentExpression.Value is Quantity))
                        {
                            Environment.ErrorLogger.AddWrongTypeError(
                            argument.ParameterName.Bounds,
                            argument.ArgumentExpression.Value.GetType().ToString(),
                            "Quantity");
                            throw new PalActivityRuntimeError(
                                string.Format(CultureInfo.InvariantCulture, "Type mismatch in parameter '{0}' of call '{1}'. Expected Quantity, got '{2}'.", argument.ParameterName.String, functionCall.Call.Identifier.String, argument.ArgumentExpression.DataType),
                                PalError.Scheduler_TypeNotImplemented,
                                MessagesKeys.Scheduler_TypeNotImplemented,
                                new object[] { argument.ArgumentExpression.DataType });
                        }

                        Quantity quan = (Quantity)argument.ArgumentExpression.Value;
                        activity.SetQuantity(argument.ParameterName.String, quan);
                        parameters.Append(argument.ParameterName.String).Append("=").Append(quan);
                    }
                }
                else if (Type.IsVectorType(argument.ArgumentExpression.DataType))
                {
                    // Vector problems are only recorded; in both error cases the parameter stays
                    // unset.
                    if (argument.ArgumentExpression.Value == null)
                    {
                        Environment.ErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, "null", "Vector");
                    }
                    else if (!(argument.ArgumentExpression.Value is Vector))
                    {
                        Environment.ErrorLogger.AddWrongTypeError(
                            argument.ParameterName.Bounds,
                            argument.ArgumentExpression.Value.GetType().ToString(),
                            "Vector");
                    }
                    else
                    {
                        Vector vec = (Vector)argument.ArgumentExpression.Value;
                        activity.SetValue(argument.ParameterName.String, vec);
                        parameters.Append(argument.ParameterName.String).Append("=").Append(vec);
                    }
                }
            }
        }

        // HelperFunction
        private void CreateStatusMessage(
            FunctionCallExpression functionCall,
            out StatusMessage statusMessage)
        {
            // status message
            string statusMessageString = string.Empty;
            // Format arguments for the message text are collected here.
            List<object> resourceParams = new List<object>();

            // execute function arguments
            foreach (Argument argument in functionCall.Call.Arguments.List)
            {
                // All arguments are evaluated before the key and format arguments are read.
                argument.ArgumentExpression.Visit(this, null);
            }

            // resource key
            string resourceKeyParameter = functionCall.Call.Arguments.List.FirstOrDefault(arg => arg.ParameterName.String == "key").ArgumentExpression.Value as string;

            // The format arguments are the values of all arguments after the first, in order and
            // whatever their names; for arguments (key, a, b) they are [a, b].
            for (int i = 1; i < functionCall.Call.Arguments.List.Count; i++)
            {
                resourceParams.Add(functionCall.Call.Arguments.List[i].ArgumentExpression.Value);
            }

            // create status message string from resource key and placeholders
            if (resourceKeyParameter != null)
            {
                // Without a string key the lookup is skipped and the message text stays empty.
                this.GetResourceString(resourceKeyParameter, out statusMessageString, resourceParams.ToArray());
            }

            // create status message
            statusMessage = new StatusMessage(new Guid(Environment.ClientId), resourceKeyParameter, statusMessageString, resourceParams.ToArray());
        }

        /// <summary>
        /// Evaluates the arguments, then compares string1 and string2 and returns the result as an
        /// Integer. Both strings are required; caseSensitive defaults to true and trimBlanks to
        /// false.
        /// </summary>
        protected override object DoVisitCompareStr(Call call, object statement)
        {
            // execute all function arguments 
            foreach (Argument argument in call.Arguments.List)
            {
                argument.ArgumentExpression.Visit(this, null);
            }

            string string1 = this.GetNamedArgumentStringValue(call, "string1");
            string string2 = this.GetNamedArgumentStringValue(call, "string2");
            // The optional flags are read only as named arguments and must hold boxed bools.
            bool caseSensitive = this.HasNamedArgument(call, "caseSensitive") ? (bool)this.GetNamedArgumentValue(call, "caseSensitive") : true;
            bool trimBlanks = this.HasNamedArgument(call, "trimBlanks") ? (bool)this.GetNamedArgumentValue(call, "trimBlanks") : false;

            if (trimBlanks)
            {
                // Trim removes only leading and trailing white space, so inner spaces still count.
                string1 = string1.Trim();
                string2 = string2.Trim();
            }

            // string.Compare with ignoreCase set to !caseSensitive uses the current culture and
            // returns a negative number, zero or a positive number; e.g. "abc" against "ABC" gives
            // 0 when caseSensitive is false.
            call.ReturnValue = string.Compare(string1, string2, !caseSensitive);
            call.ReturnDataType = "Integer";
            // The result reaches the script through call.ReturnValue; the method itself returns
            // null.
            return null;
        }

        /// <summary>
        /// Accepts only a named argument that holds a string. A missing argument, or a value that
        /// is not a string (including null), throws PalInvalidOperationException.
        /// </summary>
        private string GetNamedArgumentStringValue(Call call, string argumentName)
        {
            string value = string.Empty;
            if (this.HasNamedArgument(call, argumentName))
            {
                if (this.GetNamedArgumentValue(call, argumentName) is string)
                {
                    value = (string)this.GetNamedArgumentValue(call, argumentName);
                }
                else
                {
                    throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Argument '{0}' must be of type string", argumentName));
                }
            }
            else
            {
                throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Argument '{0}' not found during execution", argumentName));
            }

            return value;
        }

        private bool HasNamedArgument(Call call, string argumentName)
        {
            // True only for a named argument with exactly that name; the comparison is
            // case-sensitive.
            return this.GetNamedArgument(call, argumentName) != null;
        }

        private object GetNamedArgumentValue(Call call, string argumentName)
        {
            // Dereferences the found argument, so callers check HasNamedArgument first; an absent
            // name would fail here.
            return this.GetNamedArgument(call, argumentName).ArgumentExpression.Value;
        }

        private Argument GetNamedArgument(Call call, string argumentName)
        {
            // Positional arguments are never matched. If a name appears twice, the first one wins.
            return call.Arguments.List.FirstOrDefault((arg) => arg.IsNamedArgument() && arg.ParameterName.String == argumentName);
        }


        #endregion
    }
}

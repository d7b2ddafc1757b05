/*
 * Dry-runs a parsed, validated sample script to estimate its timing rather than run it. Prepare
 * resets the state and installs a fresh Fifo. During the visit that follows, the DoExecute and
 * DoVisit overrides enqueue scheduling instructions that describe each statement. Complete
 * validates that allocates and releases pair up. It then picks a calculator based on whether
 * wait-overlap or set-busy instructions are present, and stores the resulting
 * SampleTimingInfoEntity. PalExceptions raised from the script are logged and swallowed, so one
 * failing statement does not stop the estimate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Resources;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    internal class TimingCalculationVisitor : ScriptRunner
    {
        /// <summary>
        /// Prepare sets prepared; Complete requires it, then sets completed and clears prepared, so
        /// each Prepare permits one Complete.
        /// </summary>
        private bool prepared;
        private bool completed;
        /// <summary>
        /// A type-keyed store holding the sample context, the Fifo and, after Complete, the timing
        /// result; it is cleared on each Prepare.
        /// </summary>
        private readonly Context context;
        /// <summary>
        /// Tracks allocated positions per overlapping-target object id between Allocate and Release
        /// within one visit.
        /// </summary>
        private readonly IDictionary<Guid, OverlappingResource> overlappingResources;

        public TimingCalculationVisitor()
        {
            this.context = new Context();
            this.overlappingResources = new Dictionary<Guid, OverlappingResource>();
        }

        public ISampleTimingInformationEx TimingInformation
        {
            get
            {
                // Null until Complete has finished; a new Prepare clears completed, so an earlier
                // result is no longer exposed.
                return this.completed ? this.context.Get<ISampleTimingInformationEx>() : null;
            }
        }

        public void Prepare(ISampleContext sampleContext)
        {
            if (sampleContext == null)
            {
                throw new ArgumentNullException("sampleContext");
            }

            // Every link from the sample to the parsed script must exist, and the script must be
            // validated.
            if ((sampleContext.Sample == null) || (sampleContext.Sample.Script == null)
                || (sampleContext.Sample.Script.ParsedScript == null) || (sampleContext.Sample.Script.ParsedScript.IsValidated == false))
            {
                throw new PalInvalidOperationException("Timing-calculation needs a parsed/validated script as a prerequisite!");
            }

            // Flags are cleared before the setup work, so if anything below throws, prepared stays
            // false and Complete refuses to run.
            this.prepared = false;
            this.completed = false;
            this.Environment = sampleContext.Environment;

            // Clearing is required because Context.Set uses Dictionary.Add, which throws when a
            // key from a previous run is still present.
            this.context.Clear();
            this.overlappingResources.Clear();
            this.context.Set<ISampleContext>(sampleContext);
            this.PrepareVisit();

            this.prepared = true;
        }

        public void Complete()
        {
            if (!this.prepared)
            {
                throw new PalInvalidOperationException("'Complete' call encountered without a 'Prepare'!");
            }

            this.CompleteVisit();
            this.completed = true;
            this.prepared = false;
        }

        public override object VisitStatementBody(StatementBody body, object argument)
        {
            try
            {
                return base.VisitStatementBody(body, argument);
            }
            catch (PalException e)
            {
                // Exceptions not raised from the script are rethrown. Script-raised ones are
                // logged at debug level, and the body yields null so visiting continues.
                if (!e.RaisedFromScript)
                {
                    throw;
                }

                var exceptionFromScriptInfo = string.Format(CultureInfo.InvariantCulture, "Exception of type '{0}' is ignored here.", e.GetType());
                this.Environment.ExecutionLogger.Debug(exceptionFromScriptInfo);

                return null;
            }
        }

        /// <summary>
        /// Applies the same swallow-and-log policy at block level.
        /// </summary>
        public override object VisitBlockStatement(BlockStatement blockStatement, object argument)
        {
            try
            {
                return base.VisitBlockStatement(blockStatement, argument);
            }
            catch (PalException e)
            {
                if (!e.RaisedFromScript)
                {
                    throw;
                }

                var exceptionFromScriptInfo = string.Format(CultureInfo.InvariantCulture, "Exception of type '{0}' is ignored here.", e.GetType());
                this.Environment.ExecutionLogger.Debug(exceptionFromScriptInfo);

                return null;
            }
        }

        /// <summary>
        /// If the directive name is not yet a known scheduler declaration, and its assigned
        /// parameter is a storage location the description container knows, that location's boolean
        /// value is registered under the directive name. Otherwise nothing is recorded.
        /// </summary>
        public override object VisitSchedulerDeclaration(SchedulerDirectiveDeclaration directiveDeclaration, object argument)
        {
            var name = directiveDeclaration.Name.Token.String;

            ISchedulerDeclaration schedulerDeclaration;
            var schedulerExists = this.Environment.SchedulerDeclarations.TryGet(name, out schedulerDeclaration);
            if (!schedulerExists)
            {
                var storageLocationDeclaration = directiveDeclaration.AssignedParameter as StorageLocationDeclaration;
                if (storageLocationDeclaration != null
                    && this.Environment.DescriptionContainer.HasParameter(storageLocationDeclaration.Name.Token.String))
                {
                    var status = this.Environment.GetValue<bool>(storageLocationDeclaration.Name.Token.String);
                    this.Environment.SchedulerDeclarations.AddOrUpdate(name, status);
                }
            }

            return null;
        }

        protected override void DoBeginExecuteProgram()
        {
            base.DoBeginExecuteProgram();

            // This count becomes ScriptSize, which the calculators multiply by ParsingTimePerChar.
            var scriptSize = this.context.Get<ISampleContext>().Sample.Script.PlainTextScript.Count();
            var parsingTime = new ParsingTimeInfo { ScriptSize = scriptSize };
            // Enqueued at program start, so it precedes the activity instructions and delays their
            // estimated start.
            this.context.Get<Fifo>().Enqueue(parsingTime);
        }

        protected override object DoExecuteActivity(PalPlusApi.IActivityData activityData)
        {
            if (activityData == null)
            {
                throw new ArgumentNullException("activityData");
            }

            var schedulingInstructions = this.context.Get<Fifo>();

            SchedulingInstruction instruction;
            // An activity named exactly "ChangeTool" becomes a ChangeToolInstruction; every other
            // activity becomes an ActivityInstruction.
            if (activityData.ActivityName == "ChangeTool")
            {
                instruction = new ChangeToolInstruction { ActivityData = activityData };
            }
            else
            {
                instruction = new ActivityInstruction { ActivityData = activityData };
            }

            schedulingInstructions.Enqueue(instruction);

            // The script still receives a value. The declared default of an output parameter named
            // "ReturnValue" is returned, wrapped as a Quantity in its SI unit when it is a double
            // with a unit. Without such an output, null is returned.
            var returnValueDescription = activityData.ActivityDescription.OutputParameterDescriptions.FirstOrDefault(param => param.Name == "ReturnValue");
            if (returnValueDescription != null)
            {
                if (returnValueDescription.HasUnit && returnValueDescription.ValueType == typeof(double))
                {
                    return new Quantity((double)returnValueDescription.DefaultValue, returnValueDescription.Unit.SIUnit);
                }

                return returnValueDescription.DefaultValue;
            }

            return null;
        }

        protected override void DoExecuteAllocate(Call call)
        {
            var instruction = new AllocateInstruction();

            // The argument must resolve to an overlapping target, otherwise the call fails.
            var resource = this.GetMachineObjectFromArgument(call, "resource", "IOverlappingTarget");
            if (resource == null)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Can't evaluate value of argument '{0}'", "resource"));
            }

            // The first allocate on a target creates its position tracker.
            if (!this.overlappingResources.Keys.Contains(resource.ObjectId))
            {
                this.overlappingResources.Add(resource.ObjectId, new OverlappingResource(resource));
            }

            int position;
            // TryAllocate fails once the target's positions are used up. The position it returns
            // is given back to the script as the call's return value.
            if (!this.overlappingResources[resource.ObjectId].TryAllocate("1", out position))
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Number of allocates exceeds carrying capacity of {0}", resource.Name));
            }

            instruction.Resource = resource;

            this.context.Get<Fifo>().Enqueue(instruction);

            call.ReturnValue = position;
        }

        protected override void DoExecuteWaitOverlap(Call call)
        {
            // int.MinValue marks a duration that could not be determined, for example when
            // GetParameter finds no sample-list parameter.
            var durationInSeconds = int.MinValue;
            var maxDurationInSeconds = int.MinValue;

            var sampleListDurationParamName = string.Empty;
            var sampleListMaxDurationParamName = string.Empty;

            var script = this.context.Get<ISampleContext>().Sample.Script;

            var sampleListParams = script.SampleListParameters.Select(scriptParameter => scriptParameter.Name).ToList();

            // If the overlap time variable names a sample-list parameter, its value in seconds is
            // used and its name recorded; otherwise the "time" argument is rounded to whole
            // seconds.
            if (sampleListParams.Contains(call.OverlapInfo.TimeVariableName))
            {
                sampleListDurationParamName = call.OverlapInfo.TimeVariableName;

                var param = script.SampleListParameters.GetParameter(call.OverlapInfo.TimeVariableName);
                if (param != null)
                {
                    durationInSeconds = param.ConvertToSeconds();
                }
            }
            else
            {
                durationInSeconds = (int)Math.Round(this.GetValueOfTimeParameter(call, "time"));
            }

            if (sampleListParams.Contains(call.OverlapInfo.MaxTimeVariableName))
            {
                // A sample-list maximum records only its name and uses 0 seconds. With no
                // "maxTime" argument at all, the maximum stays int.MinValue.
                maxDurationInSeconds = 0;

                sampleListMaxDurationParamName = call.OverlapInfo.MaxTimeVariableName;
            }
            else if (call.Arguments.List.FirstOrDefault(p => p.ParameterName.String == "maxTime") != null)
            {
                maxDurationInSeconds = (int)Math.Round(this.GetValueOfTimeParameter(call, "maxTime"));
            }

            var instruction = new WaitOverlapInstruction { Duration = durationInSeconds, MaxDuration = maxDurationInSeconds, SampleListDurationParamName = sampleListDurationParamName, SampleListMaxDurationParamName = sampleListMaxDurationParamName };

            this.context.Get<Fifo>().Enqueue(instruction);
        }

        protected override void DoExecuteSetBusy(Call call)
        {
            // Injection time follows the same sample-list-or-argument rule as the wait-overlap
            // duration, with int.MinValue meaning undetermined.
            var injectionTimeInSeconds = int.MinValue;
            
            var injectionTimeParamName = string.Empty;

            var injector = this.GetMachineObjectFromArgument(call, "resource", "IInjector");
            if (injector == null)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Can't evaluate value of argument '{0}'", "resource"));
            }

            var script = this.context.Get<ISampleContext>().Sample.Script;

            var sampleListParams = script.SampleListParameters.Select(scriptParameter => scriptParameter.Name).ToList();

            if (sampleListParams.Contains(call.OverlapInfo.TimeVariableName))
            {
                injectionTimeParamName = call.OverlapInfo.TimeVariableName;

                var param = script.SampleListParameters.GetParameter(call.OverlapInfo.TimeVariableName);
                if (param != null)
                {
                    injectionTimeInSeconds = param.ConvertToSeconds();
                }
            }
            else
            {
                injectionTimeInSeconds = (int)Math.Round(this.GetValueOfTimeParameter(call, "time"));
            }

            var instruction = new SetBusyInstruction { Injector = injector, Duration = injectionTimeInSeconds, SampleListDurationParamName = injectionTimeParamName };

            this.context.Get<Fifo>().Enqueue(instruction);
        }

        protected override void DoExecuteRelease(Call call)
        {
            var resource = this.GetMachineObjectFromArgument(call, "resource", "IOverlappingTarget");
            if (resource == null)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Can't evaluate value of argument '{0}'", "resource"));
            }

            // The tracker lookup below needs an earlier Allocate on the same object in this visit;
            // otherwise the dictionary indexer throws KeyNotFoundException.
            var position = this.GetIntegerFromParameter(call, "position");

            this.overlappingResources[resource.ObjectId].Release(position);

            var instruction = new ReleaseInstruction { Resource = resource, Position = position };

            this.context.Get<Fifo>().Enqueue(instruction);
        }

        protected override void DoVisitAssignment(Assignment assignment)
        {
            var functionCallExpression = assignment.Expression as FunctionCallExpression;
            // Only an assignment whose value comes from a built-in call carrying the overlap Key
            // token is handled. Such an assignment receives the result of an Allocate.
            if (functionCallExpression != null && (functionCallExpression.Call.Type & CallType.BuiltIn) == CallType.BuiltIn
                && functionCallExpression.Call.OverlapInfo != null && functionCallExpression.Call.OverlapInfo.OverlapToken == OverlapKeywords.Key)
            {
                // The allocate just executed is expected to be the last AllocateInstruction in the
                // queue.
                var allocation = this.context.Get<Fifo>().OfType<AllocateInstruction>().LastOrDefault();
                if (allocation == null)
                {
                    throw new InvalidOperationException("No 'Allocate' found!");
                }

                if (!(assignment.Expression.Value is int))
                {
                    throw new InvalidOperationException("Expected type of the return value of 'Allocate' is integer!");
                }

                allocation.ReturnValue = Convert.ToInt32(assignment.Expression.Value);
            }
        }

        protected override object DoVisitChangeLiquid(Call call)
        {
            var parameter = call.GetArgument("name").GetStringValue();
            var instruction = new ChangeLiquidInstruction(call, parameter);
            this.context.Get<Fifo>().Enqueue(instruction);
            return null;
        }

        protected override SchedulingInstruction DoVisitSchedulerDirectiveExpression(SchedulerDirectiveLiteralExpression expression)
        {
            // The first literal token's text is taken as the directive.
            var directive = expression.Literal[0].String;
            this.context.Get<Fifo>().Enqueue(new SchedulerDirectiveInstruction(expression, directive));

            return null;
        }

        /// <summary>
        /// Invoke calls add nothing to the timing estimate.
        /// </summary>
        protected override void DoVisitInvoke(Call call, object statement)
        {
        }

        protected override void DoVisitActivityCallArgumentExpression(Call call, Argument argument, PalPlusApi.IActivityDescriptionData activityDescription, PalPlusApi.IActivityData activityData)
        {
            base.DoVisitActivityCallArgumentExpression(call, argument, activityDescription, activityData);

            // Quantity and vector argument values are written into the activity data, which
            // EstimateExecutionTime later passes to the duration calculators.
            if (AbstractSyntaxTree.Type.IsQuantityType(argument.ArgumentExpression.DataType))
            {
                var quantity = (Quantity)argument.ArgumentExpression.Value;
                activityData.SetQuantity(argument.ParameterName.String, quantity);
                return;
            }

            if (AbstractSyntaxTree.Type.IsVectorType(argument.ArgumentExpression.DataType))
            {
                var vector = argument.ArgumentExpression.Value;
                activityData.SetValue(argument.ParameterName.String, (Base.Mathematics.Vector)vector);
            }
        }

        protected override void OnVisitThenStatementBlockBegin(IfStatement ifStatement)
        {
            var schedulingInstructions = this.context.Get<Fifo>();

            // When the last queued instruction is named "WashIsRequired", it becomes the Fifo's
            // Root for the duration of the then-branch.
            var last = schedulingInstructions.LastOrDefault();
            if (last != null && last.Name == "WashIsRequired")
            {
                schedulingInstructions.Root = last as SchedulingBlockInstruction;
            }
        }

        protected override void OnVisitThenStatementBlockEnd(IfStatement ifStatement)
        {
            var schedulingInstructions = this.context.Get<Fifo>();

            // Root is reset to the Fifo itself unconditionally, whether or not the begin handler
            // changed it.
            schedulingInstructions.Root = schedulingInstructions;
        }

        protected override void DoErrorHandlingWhenMandatoryParameterIsNull(string activityName, string parameterName)
        {
            // we can ignore this for timing calculation because timing for default value is the same as timing
            // of command call. I.e. Visiting the real activity would fail while executing, but the timing is nevertheless correct
            // since exceptions are caught while visiting the activity.
            var infoMessage = string.Format(CultureInfo.InvariantCulture, "{0}.{1} is null -  this is the expected behavior here.", activityName, parameterName);
            // Only logged; the missing parameter does not stop the estimate.
            this.Environment.ExecutionLogger.Debug(infoMessage);
        }

        private void PrepareVisit()
        {
            // Each visit starts with an empty queue, which every enqueue above writes into.
            this.context.Set<Fifo>(new Fifo());
        }

        private void CompleteVisit()
        {
            // Validation runs first, so unpaired allocates or releases abort before any calculator
            // runs, and completed stays false.
            this.Validate();

            var parsedInstructions = this.context.Get<Fifo>();

            // Choice of calculator: any wait-overlap uses NWaitOverlap; no wait-overlap but some
            // set-busy uses PrepAhead; neither uses StandardMethod.
            TimingCalculator timingCalculator = null;
            
            // No Wait-Overlap
            if (!parsedInstructions.WaitOverlaps().Any())
            {
                // Standard method
                if (parsedInstructions.OfType<SetBusyInstruction>().Any() == false)
                {
                    // The overlapping targets are assigned at construction because the standard
                    // calculator enumerates them when it builds blocks.
                    timingCalculator = new StandardMethodTimingCalculator(parsedInstructions, this.context.Get<ISampleContext>()) { OverlappingTargets = this.GetOverlappingTargets() };
                }
                else
                {
                    timingCalculator = new PrepAheadTimingCalculator(parsedInstructions, this.context.Get<ISampleContext>());
                }
            }
            else
            {
                timingCalculator = new NWaitOverlapTimingCalculator(parsedInstructions, this.context.Get<ISampleContext>());
            }

            var actionblockTimingInfos = timingCalculator.CreateActionBlocks();

            // Start time 0 makes the block times relative to the sample's start.
            var sampleTimingInfo = new SampleTimingInfoEntity
                                   {
                                       StartTime = 0,
                                       Source = TimingInfoSource.Estimate
                                   };

            foreach (var actionblockTimingInfo in actionblockTimingInfos)
            {
                sampleTimingInfo.ActionBlocks.Add(actionblockTimingInfo);
            }

            // Complete runs at most once per Prepare, so this key is added only once after each
            // Clear.
            this.context.Set<ISampleTimingInformationEx>(sampleTimingInfo);
        }

        private IEnumerable<OverlappingTargetInfo> GetOverlappingTargets()
        {
            IList<OverlappingTargetInfo> overlappingTargetInfos = new List<OverlappingTargetInfo>();
            foreach (var resource in context.Get<ISampleContext>().SchedulerController.ResourceAccess.GetOverlappingTargets())
            {
                // Each target's identifier and position count become the name and carrying
                // capacity used for wait-overlap blocks.
                overlappingTargetInfos.Add(new OverlappingTargetInfo() { ResourceName = resource.Identifier, CarryingCapacity = resource.PositionCount });
            }
            return overlappingTargetInfos;
        }

        private void Validate()
        {
            var parsedInstructions = this.context.Get<Fifo>();

            // Allocate without Release?
            if (parsedInstructions.Allocations().Count() != parsedInstructions.Releases().Count())
            {
                // Example: two allocates with one release fail here; two of each where one release
                // has no matching allocate fail in the loop below.
                throw new PalInvalidOperationException("Allocate without a corresponding release found or vice versa!");
            }

            // Allocate without corresponding Release?
            foreach (var allocateInstruction in parsedInstructions.Allocations())
            {
                ReleaseInstruction releaseInstruction;
                if (!parsedInstructions.TryGetCorrespondingRelease(allocateInstruction, out releaseInstruction))
                {
                    throw new PalInvalidOperationException("Allocate without a corresponding release found!");
                }
            }
        }

        internal class Context
        {
            /// <summary>
            /// One instance per type key. Set throws on a duplicate key and Get throws when the key
            /// is absent, so the order Prepare, visit, Complete matters.
            /// </summary>
            private readonly Dictionary<System.Type, object> map = new Dictionary<System.Type, object>();

            internal void Clear()
            {
                this.map.Clear();
            }

            internal void Set<T>(object instance)
            {
                this.map.Add(typeof(T), instance);
            }

            internal T Get<T>()
            {
                return (T)this.map[typeof(T)];
            }
        }
    }
}

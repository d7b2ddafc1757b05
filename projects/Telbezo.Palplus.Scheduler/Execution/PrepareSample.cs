/*
 * Prepares each sample's context before later steps use it: the scheduler services given to the
 * constructor and the batch's script cache are attached, a new execution logger is made per
 * sample, and a VisitorEnvironment is built from the sample's script and context. The sample is
 * then refused if a queued sample already has the same sample id and client id.
 */
namespace Telbezo.Palplus.Scheduler.Execution
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.Resources;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// SampleProcessor to prepare the context of a sample respectivly it's environment (IExecutionEnvionment{VisitorEnvironment})
    /// </summary>
    internal class PrepareSample : SampleProcessor
    {
        /// <summary>
        /// These services are only set in the constructor and copied into every sample's context in
        /// DoProcess, so all samples prepared by one instance share them.
        /// </summary>
        private string clientId;
        private ISchedulerController schedulerController;
        private IMachineLayerAccess machineLayerAccess;
        private ISchedulerSettings schedulerSettings;
        private SchedulerConfiguration schedulerConfiguration;

        private ISampleSequence sampleSequence;

        private IEnumerable<IOverlappingResource> availableOverlappingResources;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrepareSample" /> class.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="schedulerController">The scheduler controller.</param>
        /// <param name="machineLayerAccess">The machine layer access.</param>
        /// <param name="schedulerConfiguration">The scheduler configuration.</param>
        /// <param name="schedulerSettings">The scheduler settings.</param>
        /// <param name="sampleSequence">The sample sequence.</param>
        public PrepareSample(string clientId, ISchedulerController schedulerController, IMachineLayerAccess machineLayerAccess, SchedulerConfiguration schedulerConfiguration, ISchedulerSettings schedulerSettings, ISampleSequence sampleSequence)
        {
            this.clientId = clientId;
            this.schedulerController = schedulerController;
            this.machineLayerAccess = machineLayerAccess;
            this.schedulerSettings = schedulerSettings;
            this.schedulerConfiguration = schedulerConfiguration;
            this.sampleSequence = sampleSequence;
            // Targets are fetched once here and shared by every environment built later; Cast is
            // deferred, so a target that is not an IOverlappingResource fails only when the
            // sequence is enumerated.
            this.availableOverlappingResources = schedulerController.ResourceAccess.GetOverlappingTargets().Cast<IOverlappingResource>();
        }

        /// <summary>
        /// Checks the preconditions.
        /// </summary>
        /// <param name="sample">The sample.</param>
        protected override void CheckPreconditions(ISample sample)
        {
            // A missing script throws InvalidOperationException, while a missing method name or
            // hash throws PalSchedulerException instead.
            if (sample.Script == null)
            {
                throw new InvalidOperationException("Sample.Script not set.");
            }

            // Name and hash are needed later, as keys for the timing-information store and for the
            // batch script cache.
            if (string.IsNullOrEmpty(sample.Script.MethodName) || string.IsNullOrEmpty(sample.Script.MethodHash))
            {
                throw new PalSchedulerException("Sample.Script MethodName/MethodHash not set.");
            }
        }

        /// <summary>
        /// Processes the specified sample.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <returns>
        /// true, if processing was successful, otherwise false
        /// </returns>
        protected override bool DoProcess(ISample sample)
        {
            // Encrypted scripts never get debug output in the execution log, even when the setting
            // enables it.
            var debugMode = !(((IPalScript)sample.Script).Source is EncryptedScriptSource)
                                         && this.schedulerSettings.EnableDebugInExecutionLog;

            sample.Context.SchedulerController = this.schedulerController;
            ((IContext)sample.Context).MachineLayerAccess = this.machineLayerAccess;
            // Samples of one batch share this cache, so a script source resolved for one sample
            // can be reused for another with the same method hash.
            sample.Context.ScriptCache = sample.Batch.ScriptCache;
            // This must come before the environment is built, because the environment copies
            // ExecutionLogger from the context.
            sample.Context.ExecutionLogger = new SampleExecutionMemoryLogger(
                500,
                this.clientId,
                sample.SampleId,
                sample.Script.MethodName,
                this.schedulerConfiguration.ExecutionLogStorageDirectory,
                this.schedulerConfiguration.ExecutionLogStoreCount,
                this.schedulerConfiguration.ExecutionLogExceptionDetails,
                debugMode);

            ((IContext)sample.Context).Environment = new VisitorEnvironment(sample.Context.ErrorLogger)
            {
                SampleId = sample.SampleId,
                ClientId = sample.Context.ClientId,
                ScriptParameters = sample.Script.SampleListParameters,
                ExecutionLogger = sample.Context.ExecutionLogger,
                ErrorReactionStrategy = sample.Context.GetErrorReactionStrategy(),
                AvailableOverlappingResources = this.availableOverlappingResources,
                ClientDataSystem = this.schedulerController.ResourceAccess.GetDataSystem(sample.Context.ClientId),
                MachineAccess = this.machineLayerAccess
            };
            
            // check if the sample is unique (no other queued sample with same id and client)
            if (this.sampleSequence.Any(queuedSample => sample.SampleId == queuedSample.SampleId && sample.Context.ClientId == queuedSample.Context.ClientId))
            {
                // Example: sample "S1" from client "A" is refused if "S1" from "A" is already
                // queued, but not if only "S1" from client "B" is. The context stays populated on
                // refusal, and the logged reason becomes the refusal text.
                var errorLogger = sample.Context.ErrorLogger;
                errorLogger.AddDuplicateSampleIdError(sample.Context.ClientId, sample.SampleId);
                sample.Refuse(errorLogger.LastErrorReason);
                
                return false;
            }

            return true;
        }
    }
}

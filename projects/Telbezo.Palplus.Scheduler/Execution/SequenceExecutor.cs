/*
 * Runs a batch of samples one after another by queueing them in a LocalSampleList, whose execution
 * is driven by a SampleListExecutor; this class only feeds the queue and reacts to the executor's
 * events. Run records the batch, resets the stroke tracker and starts the activity scheduler
 * before queueing anything. When the executor reports the queue finished, the tracker is updated
 * from the batch and then the batch-finished notification is raised. Abort and stop calls act on
 * the queue first and then on the sample currently executing. The executor and the activity
 * scheduler share one SignalEventCollector.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Helper;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    ///     BatchExecutor implementation for sequential execution of samples.
    /// </summary>
    internal class SequenceExecutor : BatchExecutor
    {
        #region Fields

        /// <summary>
        /// Holds the batch most recently given to Run; OnSampleQueueFinished reports it and then
        /// clears it.
        /// </summary>
        private Batch currentBatch;

        private readonly LocalSampleList sampleList;
        private readonly SignalEventCollector signalEventCollector;
        private readonly SampleListExecutor sampleListExecutor;
        private readonly ActivityScheduler activityScheduler;

        /// <summary>
        /// Created once per executor and reset at the start of every Run, so its tool readings
        /// always cover a single batch.
        /// </summary>
        private readonly StrokesPerSampleTracker _strokesPerSampleTracker;

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="SequenceExecutor" /> class.
        /// </summary>
        /// <param name="localSampleList">The list of samples.</param>
        /// <param name="sampleExecutor">The sample list executor.</param>
        /// <param name="machineLayerAccess"></param>
        public SequenceExecutor(LocalSampleList localSampleList, SampleListExecutor sampleExecutor,
            IMachineLayerAccess machineLayerAccess)
        {
            this.sampleList = localSampleList;
            this.sampleListExecutor = sampleExecutor;

            _strokesPerSampleTracker = new StrokesPerSampleTracker(machineLayerAccess,
                AppEnvironment.MinimalStrokesPerSampleToConsider);

            // These handlers are attached once, here, so every later batch run through this
            // executor reports through them.
            this.sampleListExecutor.SampleQueueFinished +=
                delegate { this.OnSampleQueueFinished(EventArgs.Empty); };
            this.sampleListExecutor.SampleFinished += (_, e) => OnSampleFinished(e);
            this.signalEventCollector = new SignalEventCollector(
                MachineAccessHelper.SchedulerClientId,
                machineLayerAccess);
            // The same collector instance is also passed to the activity scheduler below.
            this.sampleListExecutor.SignalEventCollector = this.signalEventCollector;
            this.activityScheduler = new ActivityScheduler(machineLayerAccess, this.signalEventCollector);
        }

        #region BatchExecutor Members

        /// <summary>
        ///     Executes the specified batch.
        /// </summary>
        /// <param name="batch">The batch.</param>
        public override void Run([NotNull] Batch batch)
        {
            // Resetting the tracker reads each tool's stroke count now, before any sample is
            // queued. That reading is the baseline UpdateOnBatchFinished compares against.
            IsRunning = true;
            _strokesPerSampleTracker.ResetData();
            batch.StartTime = DateTime.Now;
            this.currentBatch = batch;
            this.currentBatch.ActivityScheduler = this.activityScheduler;
            this.activityScheduler.Startup();
            // ToArray copies the samples first, so the loop walks a fixed snapshot. Each sample
            // gets its log-closing handler before it is queued, so the handler is in place when
            // the sample starts. Run itself does not wait; completion arrives through
            // OnSampleQueueFinished.
            foreach (ISample sample in batch.Samples.ToArray())
            {
                this.RegisterSampleEvent(sample);
                this.sampleList.Enqueue(sample);
            }
        }

        private void RegisterSampleEvent(ISample sample)
        {
            sample.ExecutionLogClosing += OnExecutionLogClosing;
        }

        private void UnregisterSampleEvent(ISample sample)
        {
            sample.ExecutionLogClosing -= OnExecutionLogClosing;
        }

        /// <summary>
        ///     Aborts all running samples.
        /// </summary>
        public override void AbortAll()
        {
            AbortAll(AbortOrigin.User);
        }

        /// <summary>
        ///     Aborts all running samples with a given origin.
        /// </summary>
        public override void AbortAll(AbortOrigin origin)
        {
            this.sampleList.StopSamples();
            ISample runningSample = this.sampleListExecutor.CurrentSample;
            if (runningSample != null)
            {
                this.sampleListExecutor.AbortCurrentlyRunningSample(runningSample);
            }
            // Only this all-samples abort shuts down the activity scheduler; the client and role
            // aborts leave it running.
            this.activityScheduler.Shutdown();
        }

        /// <summary>
        ///     Aborts all samples of the specified client.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        public override void AbortByClientId(string clientId)
        {
            // Only samples whose context client id equals clientId are affected; a running sample
            // that belongs to another client goes on.
            this.sampleList.StopSpecificSamples(clientId);
            ISample runningSample = this.sampleListExecutor.CurrentSample;
            if (runningSample != null && runningSample.Context.ClientId == clientId)
            {
                this.sampleListExecutor.AbortCurrentlyRunningSample(runningSample);
            }
        }

        public override void AbortByRolename(string roleName)
        {
            // Matches on the client role name instead of the client id, but otherwise follows the
            // same steps as AbortByClientId.
            sampleList.StopSamplesByRole(roleName);
            var currentlyExecutedSample = sampleListExecutor.CurrentSample;
            if (currentlyExecutedSample != null && currentlyExecutedSample.Context.ClientRoleName == roleName)
            {
                sampleListExecutor.AbortCurrentlyRunningSample(currentlyExecutedSample);
            }
        }

        /// <summary>
        ///     Stops the samples of the specified client. So the samples will change to state stopped. If a sample
        ///     of the specified client is running the sample will be aborted.
        /// </summary>
        /// <param name="clientId"></param>
        public override void StopByClientId(string clientId)
        {
            // Only the queue call is made here. Unlike AbortByClientId, this method does not check
            // or abort sampleListExecutor.CurrentSample itself.
            this.sampleList.StopSpecificSamples(clientId);
        }

        /// <summary>
        ///     Gets the execution status.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>The execution status.</returns>
        public override Palplus.Scheduler.DtoImplementation.SampleExecutionStatus GetExecutionStatus(string clientId)
        {
            // Stays Empty when nothing is running, or when the client owns neither a queued nor a
            // running sample.
            Palplus.Scheduler.DtoImplementation.SampleExecutionStatus status =
                Palplus.Scheduler.DtoImplementation.SampleExecutionStatus.Empty;

            if (this.sampleList != null && this.sampleList.RunningSampleCount > 0)
            {
                var stateInfos =
                    new System.Collections.Generic.List
                        <Palplus.Scheduler.DtoImplementation.SampleStateInfo>();
                // These are the client's samples still in the list; the running sample is added
                // next if it belongs to the same client. For example, two queued samples of client
                // "A" plus A's running sample give three state entries.
                var samples = sampleList.FindAll(clientId).ToList();

                if (this.sampleList.RunningSampleCount > 0 &&
                    this.sampleList.RunningSample.Context.ClientId == clientId)
                {
                    samples.Add(this.sampleList.RunningSample);
                }

                if (samples.Any())
                {
                    foreach (var sample in samples)
                    {
                        stateInfos.Add(
                            new Palplus.Scheduler.DtoImplementation.SampleStateInfo(clientId, sample.SampleId,
                                sample.State));
                    }
                    status = new Palplus.Scheduler.DtoImplementation.SampleExecutionStatus
                    {
                        IsRunning = true,
                        SampleStates = stateInfos,
                        ExecutionStartTime = samples.ElementAt(0).Batch.StartTime
                    };
                }
            }
            return status;
        }

        /// <summary>
        ///     Gets the sequence status.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>The sequence status.</returns>
        public override Palplus.Scheduler.DtoImplementation.SequenceStatus GetSequenceStatus(string clientId)
        {
            // No sequence status is kept for sequential execution, so callers get null for every
            // client.
            return null;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The tracker is updated before listeners hear about the finished batch, and the batch is
        /// cleared afterwards. IsRunning goes false even when no batch was current.
        /// </summary>
        private void OnSampleQueueFinished(EventArgs e)
        {
            if (this.currentBatch != null)
            {
                _strokesPerSampleTracker.UpdateOnBatchFinished(currentBatch);
                this.NotifyBatchFinished(this.currentBatch);
                this.currentBatch = null;
            }

            IsRunning = false;
        }

        /// <summary>
        /// Acts only while a batch is current: it removes the handler attached in Run and disposes
        /// the sample. A sample reported after the batch has been cleared keeps its handler and is
        /// not disposed here.
        /// </summary>
        private void OnSampleFinished(SampleEventArgs e)
        {
            if (this.currentBatch != null)
            {
                if (e.Sample != null)
                {
                    this.UnregisterSampleEvent(e.Sample);
                    e.Sample.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs when a sample's execution log is about to close, and writes that sample's
        /// smart-tool parameter values through the helper.
        /// </summary>
        private void OnExecutionLogClosing(ISample sample)
        {
            ExecutionLoggerHelper.LogSmartToolsParameterValues(sample);
        }

        #endregion
    }
}

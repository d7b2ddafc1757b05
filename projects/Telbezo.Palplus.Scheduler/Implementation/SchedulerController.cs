/*
 * Receives the samples of clients, wraps each submission in a batch and passes it to a batch
 * processor. The constructor builds that processor together with the machine layer access, the
 * resources, the lock and role managers, a local sample list and its executor. AcceptSamples
 * registers samples and fills their context before Submit hands them on. PrepareExecution runs
 * before a sample starts, and SampleExecuted runs after it ends, dropping the sample from the
 * tracked lists and keeping its execution log. While the executor is disabled, batches other than
 * schedule calculations are held back, then queued on EnableExecutor or dropped by the abort
 * methods. Sample state changes and batch start and end are turned into the controller's own
 * events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Scheduler.Configuration;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Execution;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// The core of the local scheduler on the robot: it takes the samples of the clients, hands them in
    /// batches to the batch processor (which prepares, schedules and runs them), keeps the locks and roles of
    /// the clients, the resources of the robot (robot arm, analyzers, overlapping targets), the execution
    /// logs, and raises the events of the scheduler.
    /// </summary>
    internal sealed class SchedulerController : ISchedulerController, IFakeInjectionControl, IApplicationService, IDisposable
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(SchedulerController).FullName);

        private readonly object syncRoot = new object();
        private readonly IMachineControlService controlService;
        private readonly MachineLayerAccess machineLayerAccess;
        private readonly BatchProcessor batchProcessor;
        private readonly LocalSampleList localSampleList;
        private readonly SampleListExecutor sampleListExecutor;
        /// <summary>
        /// Samples accepted and not yet reported executed; the counting and running-sample queries
        /// read this list, always under its own lock.
        /// </summary>
        private readonly List<ISample> samples = new List<ISample>();
        /// <summary>
        /// Execution log files keyed by LogKey(client, sample); a later log for the same client and
        /// sample id replaces the entry.
        /// </summary>
        private readonly Dictionary<string, FileInfo> executionLogs = new Dictionary<string, FileInfo>();
        /// <summary>
        /// Samples put into stepwise mode by ExecuteForTesting; they leave the set in
        /// SampleExecuted or DisableStepwiseExecution.
        /// </summary>
        private readonly HashSet<ISample> stepwiseSamples = new HashSet<ISample>();
        /// <summary>
        /// Batches submitted while the executor is disabled. The lock on this list also guards the
        /// writes to executorEnabled, so a Submit either holds its batch before EnableExecutor
        /// drains the list or sees the executor enabled.
        /// </summary>
        private readonly List<Batch> heldBatches = new List<Batch>();
        private readonly MachineResources machineResources;
        /// <summary>
        /// Starts true; only DisableExecutor and EnableExecutor change it.
        /// </summary>
        private bool executorEnabled = true;

        /// <summary>
        /// Only machineControl and settingsProvider are checked for null. The resources and the
        /// batch processor share one machine layer access, and the batch processor needs the lock
        /// manager, the sample list and its executor, so these are created first.
        /// </summary>
        public SchedulerController(IMachineDataService machineData, IMachineExecutionService machineExecution, IMachineStatusService machineStatus,
            IMachineControlService machineControl, IMachineMaintenanceService machineMaintenance, IMachineLocalService machineLocal,
            ISchedulerSettingsProvider settingsProvider)
        {
            if (machineControl == null)
            {
                throw new ArgumentNullException("machineControl");
            }

            if (settingsProvider == null)
            {
                throw new ArgumentNullException("settingsProvider");
            }

            controlService = machineControl;
            SettingsProvider = settingsProvider;
            machineLayerAccess = new MachineLayerAccess(machineData, machineExecution, machineStatus, machineLocal);
            machineResources = new MachineResources(machineLayerAccess);
            Cleanup = new CleanupController(machineLayerAccess);
            Locking = new RobotResoureLockController(machineControl, settingsProvider);
            LockManager = new LockAndRoleManager(settingsProvider, machineControl);
            Configuration = new ConfigurationAccess(machineLayerAccess, LockManager, settingsProvider);

            localSampleList = new LocalSampleList();
            sampleListExecutor = new SampleListExecutor(localSampleList, this);
            batchProcessor = new BatchProcessor(this, LockManager, localSampleList, sampleListExecutor, machineLayerAccess, machineResources, SchedulerConfiguration.Instance, settingsProvider);
            // Batch start and end reported by the processor become SequenceStarted and
            // SequenceFinished or SequenceAborted.
            batchProcessor.BatchExecuting += OnBatchExecuting;
            batchProcessor.BatchFinished += OnBatchFinished;
            ScriptFactory.LoadGrammar();
        }

        #region events

        public event EventHandler<SampleStateChangedEventArgs> SampleStateChanged;

        public event EventHandler ScheduleUpdated;

        public event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;

        public event EventHandler<SequenceEventArgs> SequenceStarted;

        public event EventHandler<SequenceEventArgs> SequenceFinished;

        public event EventHandler SequenceAborted;

        public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

        #endregion

        #region ISchedulerController

        public IResourceAccess ResourceAccess
        {
            get { return machineResources; }
        }

        public IConfigurationAccess Configuration { get; private set; }

        public IMachineLayerAccess MachineAccess
        {
            get { return machineLayerAccess; }
        }

        public ICleanupControl Cleanup { get; private set; }

        public IFakeInjectionControl FakeInjection
        {
            get { return this; }
        }

        #endregion

        /// <summary>
        /// Gets the lock on the robot that the scheduler holds while it runs samples.
        /// </summary>
        public IResourceLocking Locking { get; private set; }

        /// <summary>
        /// Gets the locks and roles of the clients.
        /// </summary>
        public LockAndRoleManager LockManager { get; private set; }

        /// <summary>
        /// Gets the provider of the scheduler settings.
        /// </summary>
        public ISchedulerSettingsProvider SettingsProvider { get; private set; }

        /// <summary>
        /// Gets the client id of the robot's own (local) client.
        /// </summary>
        public string LocalClientId
        {
            get { return controlService.ClientId.ToString(); }
        }

        #region IApplicationService

        public ServiceState State { get; private set; }

        /// <summary>
        /// Does nothing when already running. Otherwise it starts the sample list executor before
        /// the batch processor and only then marks the state Running, so a failing startup leaves
        /// the state unchanged.
        /// </summary>
        public void Start()
        {
            if (State == ServiceState.Running)
            {
                return;
            }

            sampleListExecutor.Startup();
            batchProcessor.Startup();
            State = ServiceState.Running;
            logger.Info("Scheduler started; its files are in {0}.", SchedulerConfiguration.Instance.StorageDirectory);
        }

        /// <summary>
        /// Aborts every batch in the processor before shutting it down, then shuts down the
        /// executor, the reverse of the start order.
        /// </summary>
        public void Stop()
        {
            if (State == ServiceState.Stopped)
            {
                return;
            }

            batchProcessor.AbortAll();
            batchProcessor.Shutdown();
            sampleListExecutor.Shutdown();
            State = ServiceState.Stopped;
        }

        /// <summary>
        /// Stop returns early when already stopped, so Dispose after Stop only disposes the batch
        /// processor.
        /// </summary>
        public void Dispose()
        {
            Stop();
            batchProcessor.Dispose();
        }

        #endregion

        #region IFakeInjectionControl

        /// <summary>
        /// Returns false without acting for a null context, a sample not marked for fake injection,
        /// or one already done. The chromatograph is found by the sample's client role name, so the
        /// role assigned in AcceptSamples must equal a chromatograph's name. The chromatograph's
        /// result is stored on the context, so after one true result later calls stop at the first
        /// check.
        /// </summary>
        public bool DoFakeInjectionAtAppropriateTime(ISampleContext sampleContext)
        {
            if (sampleContext == null || !sampleContext.IsMarkedForFakeInjection || sampleContext.FakeInjectionPerformed)
            {
                return false;
            }

            var chromatograph = machineResources.GetChromatograph(sampleContext.ClientRoleName);
            if (chromatograph == null)
            {
                logger.Warn("Sample.{0}: no chromatograph '{1}' for the fake injection.", sampleContext.Sample.SampleId, sampleContext.ClientRoleName);
                return false;
            }

            sampleContext.FakeInjectionPerformed = chromatograph.DoFakeInjection(sampleContext);
            return sampleContext.FakeInjectionPerformed;
        }

        #endregion

        #region samples

        /// <summary>
        /// Checks that the client may use the scheduler and makes the samples the client's.
        /// </summary>
        public void AcceptSamples(string clientId, IEnumerable<ISample> newSamples, bool suppressAnyCleanupAndReset)
        {
            // Fails for a client without access before any sample is touched.
            LockManager.CheckAccess(clientId);
            string role;
            // A client without an assigned role gets the empty role name; the fake injection then
            // finds a chromatograph only if its name is empty.
            if (!LockManager.TryGetAssignedRole(clientId, out role))
            {
                role = string.Empty;
            }

            // Settings are read once per call, and that one settings object is given to every
            // sample of the call; the suppression sets its three reset flags to false.
            var settings = SettingsProvider.ReadSettings();
            if (suppressAnyCleanupAndReset)
            {
                settings.AutomaticResetOnAbort = false;
                settings.AutomaticResetOnError = false;
                settings.ResetRobotWhenGoingIdle = false;
            }

            foreach (var sample in newSamples)
            {
                sample.Context.ClientId = clientId;
                sample.Context.ClientRoleName = role;
                sample.Context.SchedulerSettings = settings;
                sample.Context.SchedulerController = this;
                // OnSampleStateChanged removes this subscription again once the sample reaches a
                // final state.
                sample.SampleStateChanged += OnSampleStateChanged;
                // Locked for each add so that the counting methods never read the list while it
                // changes.
                lock (samples)
                {
                    samples.Add(sample);
                }

                // The samples come in queued; the clients learn that they were received.
                RaiseSampleStateChanged(sample, sample.State, DateTime.Now);
            }
        }

        /// <summary>
        /// Hands the samples of a client in one batch to the batch processor.
        /// </summary>
        /// <returns>The id of the batch.</returns>
        public uint Submit(string clientId, IEnumerable<ISample> newSamples, ExecutionMode executionMode)
        {
            // Materialized once so the count in the log and the batch see the same samples even if
            // the source is lazy.
            var list = newSamples.ToList();
            // Only logs; the decision is made again under the lock below.
            if (executionMode != ExecutionMode.CalculateSchedule && !executorEnabled)
            {
                logger.Info("The executor is disabled; {0} samples of client {1} wait until it is enabled.", list.Count, clientId);
            }

            var batch = new Batch(clientId, list, executionMode);
            lock (heldBatches)
            {
                // Schedule calculations always go to the processor. Other modes wait in
                // heldBatches and return their id at once; for example, a NonScheduled submit
                // while disabled is queued only when EnableExecutor runs.
                if (!executorEnabled && executionMode != ExecutionMode.CalculateSchedule)
                {
                    heldBatches.Add(batch);
                    return (uint)batch.BatchId;
                }
            }

            batchProcessor.AddBatch(batch);
            logger.Info("Batch.{0} of client {1} queued: {2} samples, {3}.", batch.BatchId, clientId, list.Count, executionMode);
            return (uint)batch.BatchId;
        }

        /// <summary>
        /// Runs a sample for testing (not scheduled), optionally stepwise.
        /// </summary>
        public void ExecuteForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            // Goes through AcceptSamples so access is checked and the context filled, and marks
            // the sample stepwise before Submit so PrepareExecution already finds it in the set.
            AcceptSamples(clientId, new[] { sample }, suppressAnyCleanupAndReset);
            if (executeStepwise)
            {
                lock (stepwiseSamples)
                {
                    stepwiseSamples.Add(sample);
                }
            }

            Submit(clientId, new[] { sample }, ExecutionMode.NonScheduled);
        }

        /// <summary>
        /// Called by the executors before a sample starts to run.
        /// </summary>
        public void PrepareExecution(ISample sample)
        {
            // Only the membership test is locked; stepwise mode is enabled outside the lock.
            bool stepwise;
            lock (stepwiseSamples)
            {
                stepwise = stepwiseSamples.Contains(sample);
            }

            if (stepwise)
            {
                var environment = sample.Context.Environment;
                // The callback raises StoppedAtNextActivity with the environment's current
                // activity and bounds each time it is invoked. Copying the handler to a local
                // keeps an unsubscription between the null check and the call from causing a null
                // call.
                environment.EnableStepwiseExecutionMode(() =>
                {
                    var handler = StoppedAtNextActivity;
                    if (handler != null)
                    {
                        handler(this, new StoppedAtNextActivityEventArgs(sample.Context.ClientId, sample.SampleId, environment.CurrentActivity, environment.CurrentActivityBounds));
                    }
                });
            }
        }

        /// <summary>
        /// Called by the executors when a sample has run: keeps its execution log.
        /// </summary>
        public void SampleExecuted(ISample sample)
        {
            // A sample without a log keeps any earlier entry under the same key.
            if (sample.ExecutionLog != null)
            {
                lock (executionLogs)
                {
                    executionLogs[LogKey(sample.Context.ClientId, sample.SampleId)] = sample.ExecutionLog;
                }
            }

            // Removing the sample here ends its tracking. It no longer counts in
            // GetNumberOfQueuedSamples or GetTotalNumberOfRunningSamples, and
            // CurrentlyRunningSample no longer finds it.
            lock (stepwiseSamples)
            {
                stepwiseSamples.Remove(sample);
            }

            lock (samples)
            {
                samples.Remove(sample);
            }
        }

        /// <summary>
        /// Confirms the next step of the samples that run stepwise.
        /// </summary>
        public void StepToNextActivity()
        {
            // Works on a snapshot, so the environments are called without holding the lock.
            foreach (var sample in GetStepwiseSamples())
            {
                sample.Context.Environment.ConfirmNextStep();
            }
        }

        /// <summary>
        /// Ends the stepwise execution: the samples run on.
        /// </summary>
        public void DisableStepwiseExecution()
        {
            foreach (var sample in GetStepwiseSamples())
            {
                // Stepwise mode is turned off first and the pending step is then confirmed, so a
                // sample waiting at a step goes on.
                sample.Context.Environment.DisableStepwiseExecution();
                sample.Context.Environment.ConfirmNextStep();
            }

            lock (stepwiseSamples)
            {
                stepwiseSamples.Clear();
            }
        }

        private IList<ISample> GetStepwiseSamples()
        {
            lock (stepwiseSamples)
            {
                // Samples without a context or an environment yet are skipped, as there is no step
                // to confirm on them.
                return stepwiseSamples.Where(sample => sample.Context != null && sample.Context.Environment != null).ToList();
            }
        }

        public void DisableExecutor()
        {
            // Written under the heldBatches lock, for the same reason as in EnableExecutor and
            // Submit.
            lock (heldBatches)
            {
                executorEnabled = false;
            }

            logger.Info("Executor disabled.");
        }

        public void EnableExecutor()
        {
            List<Batch> batches;
            lock (heldBatches)
            {
                executorEnabled = true;
                // Copied and cleared under the lock, then handed to the processor outside it in
                // the order they were held.
                batches = heldBatches.ToList();
                heldBatches.Clear();
            }

            foreach (var batch in batches)
            {
                batchProcessor.AddBatch(batch);
            }

            logger.Info("Executor enabled.");
        }

        /// <summary>
        /// Gets the number of samples that wait to run (of one client, or of all for null).
        /// </summary>
        public int GetNumberOfQueuedSamples(string clientId)
        {
            lock (samples)
            {
                // Counts samples that are neither final nor running, and a null clientId counts
                // all clients. For example, client A with one running, one queued and one done
                // sample gives 1.
                return samples.Count(sample => (clientId == null || sample.Context.ClientId == clientId) && !sample.State.IsFinal() && sample.State != SampleState.Running);
            }
        }

        public int GetTotalNumberOfRunningSamples()
        {
            lock (samples)
            {
                return samples.Count(sample => sample.State == SampleState.Running);
            }
        }

        public bool CanExecuteSample(string clientId)
        {
            try
            {
                LockManager.CheckAccess(clientId);
            }
            catch (PalAccessDeniedException)
            {
                return false;
            }

            // True only if access is granted, the service is running and the executor is enabled;
            // an access denial shows as false instead of an exception.
            return State == ServiceState.Running && executorEnabled;
        }

        public void AbortAll()
        {
            logger.Info("Aborting all samples.");
            // Held batches are removed and their samples asked to abort first, so a later
            // EnableExecutor cannot pass them to the processor.
            AbortHeld(batch => true);
            batchProcessor.AbortAll();
        }

        public void AbortByClientId(string clientId)
        {
            logger.Info("Aborting the samples of client {0}.", clientId);
            AbortHeld(batch => batch.ClientId == clientId);
            batchProcessor.AbortByClientId(clientId);
        }

        public void AbortByRolename(string roleName)
        {
            logger.Info("Aborting the samples of role {0}.", roleName);
            batchProcessor.AbortByRolename(roleName);
        }

        public void StopByClientId(string clientId)
        {
            logger.Info("Stopping the waiting samples of client {0}.", clientId);
            AbortHeld(batch => batch.ClientId == clientId);
            batchProcessor.StopByClientId(clientId);
        }

        private void AbortHeld(Func<Batch, bool> match)
        {
            List<Batch> batches;
            lock (heldBatches)
            {
                // Matching batches are taken out under the lock; their samples are asked to abort
                // outside it.
                batches = heldBatches.Where(match).ToList();
                heldBatches.RemoveAll(batch => batches.Contains(batch));
            }

            foreach (var sample in batches.SelectMany(batch => batch.Samples))
            {
                sample.RequestAbort();
            }
        }

        public SampleExecutionStatus GetExecutionStatus(string clientId)
        {
            return batchProcessor.GetExecutionStatus(clientId);
        }

        public SequenceStatus GetSequenceStatus(string clientId)
        {
            // A null status from the processor becomes SequenceStatus.Empty, so callers never get
            // null.
            return batchProcessor.GetSequenceStatus(clientId) ?? SequenceStatus.Empty;
        }

        public void DeleteSchedule()
        {
            batchProcessor.DeleteSchedule();
        }

        /// <summary>
        /// Gets the schedule (of the given samples, or all for none) with the resources if requested.
        /// </summary>
        public ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources)
        {
            // Jobs without a sample are dropped, and a null or empty id list keeps all of them.
            // For example, the ids ["S1"] keep only the jobs whose sample id is S1.
            var jobs = batchProcessor.ReadSchedule().ToList()
                .Where(job => job.AssociatedSample != null && (sampleIds == null || sampleIds.Count == 0 || sampleIds.Contains(job.AssociatedSample.SampleId)))
                .ToList();
            var sampleTimings = jobs.Select(job => TimingInformationFactory.CreateDtoFromJob(job)).ToList();
            // The action blocks of all kept samples are flattened into one list for the result.
            var actionBlocks = sampleTimings.SelectMany(timing => timing.ActionBlocks).ToList();
            // The descriptions come from the cached resource list and are built only when asked
            // for; otherwise null is passed.
            var resourceDescriptions = includeResources
                ? machineResources.GetAvailableResources().Select(resource => (IResourceDescription)new ResourceDescription(resource.Identifier, resource.ResourceType, resource.PositionCount)).ToList()
                : null;
            return new DtoImplementation.TimingInformation(resourceDescriptions, sampleTimings, actionBlocks);
        }

        /// <summary>
        /// Gets the stored execution log document of a sample of the client.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">There is no execution log of the sample.</exception>
        public byte[] GetExecutionLog(string clientId, string sampleId)
        {
            FileInfo file;
            lock (executionLogs)
            {
                executionLogs.TryGetValue(LogKey(clientId, sampleId), out file);
            }

            // When the log isn't known or its file is gone, the storage directory is searched for
            // "client_sample_*.xml" names built by ToFileName, and the newest by last write time
            // is taken.
            if (file == null || !File.Exists(file.FullName))
            {
                var directory = new DirectoryInfo(SchedulerConfiguration.Instance.ExecutionLogStorageDirectory);
                file = directory.Exists
                    ? directory.GetFiles(ToFileName(clientId) + "_" + ToFileName(sampleId) + "_*.xml").OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault()
                    : null;
            }

            if (file == null)
            {
                throw new PalResourceNotAvailableException(string.Format(CultureInfo.InvariantCulture, "There is no execution log of the sample {0} of client {1}.", sampleId, clientId));
            }

            return File.ReadAllBytes(file.FullName);
        }

        /// <summary>
        /// Gets the running sample of the client with the part of its execution log that is new since the
        /// last call.
        /// </summary>
        public SampleExecutionInformation CurrentlyRunningSample(string clientId)
        {
            ISample running;
            lock (samples)
            {
                running = samples.FirstOrDefault(sample => sample.Context.ClientId == clientId && sample.State == SampleState.Running);
            }

            if (running == null)
            {
                // With no running sample for the client, the sample id and log are empty strings.
                return new SampleExecutionInformation(clientId, string.Empty, string.Empty);
            }

            return new SampleExecutionInformation(clientId, running.SampleId, running.Context.ExecutionLogger.GetDeltaLog());
        }

        private static string LogKey(string clientId, string sampleId)
        {
            // The newline keeps ids apart, so client "ab" with sample "c" and client "a" with
            // sample "bc" give different keys; a null client becomes empty.
            return (clientId ?? string.Empty) + "\n" + sampleId;
        }

        /// <summary>
        /// The part of the execution log's file name for a client or sample id (as the logger writes it).
        /// </summary>
        private static string ToFileName(string text)
        {
            // Null or empty text becomes "none".
            if (string.IsNullOrEmpty(text))
            {
                return "none";
            }

            // Every invalid file name character becomes an underscore; for example, "a/b" gives
            // "a_b".
            return Path.GetInvalidFileNameChars().Aggregate(text, (current, c) => current.Replace(c, '_'));
        }

        #endregion

        #region notifications

        public void NotifyScheduleUpdated(EventArgs e)
        {
            var handler = ScheduleUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void NotifyScheduleExecutionEvent(ScheduleEventArgs e)
        {
            var handler = ScheduleExecutionEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnSampleStateChanged(ISample sample, SampleState oldState, SampleState newState, DateTime timestamp)
        {
            RaiseSampleStateChanged(sample, newState, timestamp);
            // After a final state the subscription is removed, so no later change is reported and
            // the sample's event no longer holds this controller.
            if (newState.IsFinal())
            {
                sample.SampleStateChanged -= OnSampleStateChanged;
            }
        }

        private void RaiseSampleStateChanged(ISample sample, SampleState newState, DateTime timestamp)
        {
            var handler = SampleStateChanged;
            if (handler != null)
            {
                try
                {
                    // A null invalid reason of the script is sent as an empty string. A throwing
                    // listener is logged, so the sample's state change still completes.
                    handler(this, new SampleStateChangedEventArgs(sample.Context.ClientId, sample.SampleId, newState, sample.Script.InvalidReason ?? string.Empty, timestamp));
                }
                catch (Exception ex)
                {
                    // A failing listener must not stop the sample.
                    logger.WarnException("A listener of the sample states failed.", ex);
                }
            }
        }

        private void OnBatchExecuting(object sender, BatchEventArgs e)
        {
            var handler = SequenceStarted;
            if (handler != null)
            {
                // The sequence id that listeners receive is the batch id.
                handler(this, new SequenceEventArgs(e.Batch.BatchId));
            }
        }

        private void OnBatchFinished(object sender, BatchEventArgs e)
        {
            // A batch counts as finished only if every sample is Done. Any other state, for
            // example one of three samples aborted, raises SequenceAborted, which carries no batch
            // id. An empty batch counts as finished.
            var aborted = e.Batch.Samples.Any(sample => sample.State != SampleState.Done);
            if (aborted)
            {
                var handler = SequenceAborted;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            else
            {
                var handler = SequenceFinished;
                if (handler != null)
                {
                    handler(this, new SequenceEventArgs(e.Batch.BatchId));
                }
            }
        }

        #endregion
    }
}

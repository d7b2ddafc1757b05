/*
 * Simulates the scheduler for an offline machine. Samples are validated and their timing
 * calculated against the machine data given to the constructor, but execution only walks each
 * sample through state changes, status messages and fixed waits on a thread-pool thread.
 * ExecuteSamplesInternal starts a run and fills _currentRun and _currentSamples, which the status,
 * queue-count and log methods read while the run proceeds. The stop and abort methods only set the
 * shared abort flag that the run checks between steps. CalculateSchedule fills _schedule, which
 * ReadSchedule reads under the same lock.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Simulation;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.DtoImplementation;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Telbezo.Palplus.Scheduler.Remote
{
    using System.IO;

    public class OfflineSchedulerService : ISampleExecutionService, IService, ISampleCreationService, ISchedulerTestingService, ISchedulerAdministrationService, ISchedulerController
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.Remote.OfflineSchedulerService");

        /// <summary>
        /// Reported as MaximumScriptSize by DefaultOfflineSchedulerSettings.
        /// </summary>
        internal const int MaximumScriptSizeOffline = 2048000;

        /// <summary>
        /// A new GUID per service instance; it is returned as ClientId and written into every
        /// sample context that ValidateSample receives, whichever client calls.
        /// </summary>
        private readonly string OfflineClientId = Guid.NewGuid().ToString();
        /// <summary>
        /// Replaced with a new status when a run reaches execution and set back to Empty after its
        /// last sample; read by GetSequenceStatus and GetSampleExecutionStatus.
        /// </summary>
        private Telbezo.Palplus.Scheduler.DtoImplementation.SequenceStatus currentSequenceStatus = SequenceStatus.Empty;

        private readonly IMachineStatusService statusService;
        /// <summary>
        /// May be null; the run then skips the simulated inject signal.
        /// </summary>
        private readonly ISimulationService _simulationService;
        /// <summary>
        /// executingSamples is true while a run's work item is inside its try block. abort is set
        /// by any stop or abort method and cleared at both the start and the end of each run, so a
        /// request made while no run is active is dropped when the next run begins.
        /// </summary>
        private bool executingSamples;
        private bool abort;
        /// <summary>
        /// Next batch number to hand out; it starts at 1 and is only advanced under lock(this) in
        /// ExecuteSamplesInternal.
        /// </summary>
        private uint _batchId = 1;

        /// <summary>
        /// Execution logs of the current run by SampleId; cleared when a new run starts, so logs of
        /// earlier runs are no longer found.
        /// </summary>
        private Dictionary<string, OfflineExecutionLogData> _currentSamples = new Dictionary<string, OfflineExecutionLogData>();

        /// <summary>
        /// The samples of the latest run, for the execution status.
        /// </summary>
        private List<ISample> _currentRun = new List<ISample>();

        /// <summary>
        /// The access to the offline machine's data for the timing calculation of the schedules.
        /// </summary>
        private readonly MachineLayerAccess _machineAccess;

        /// <summary>
        /// The resources of the offline machine the schedules allocate.
        /// </summary>
        private readonly MachineResources _resources;

        /// <summary>
        /// The latest calculated schedule.
        /// </summary>
        private readonly Telbezo.Palplus.SampleLibrary.TimingInformation.JobList _schedule = new Telbezo.Palplus.SampleLibrary.TimingInformation.JobList();

        /// <summary>
        /// The timing information written by the clients, by method name and hash.
        /// </summary>
        private readonly Dictionary<string, ISampleTimingInformation> _timingInformation = new Dictionary<string, ISampleTimingInformation>();

        /// <summary>
        /// Toggled by DisableExecutor and EnableExecutor and reported through
        /// CanExecuteSample(clientId).
        /// </summary>
        private bool _executorEnabled = true;

        /// <summary>
        /// One settings instance for the service's lifetime. WriteSchedulerSettings(clientId, …)
        /// copies into it, and CalculateTiming assigns this same reference to each sample context,
        /// so contexts see later writes.
        /// </summary>
        private DefaultOfflineSchedulerSettings _settings = new DefaultOfflineSchedulerSettings();

        /// <summary>
        /// Same as the three-argument constructor without a simulation service.
        /// </summary>
        public OfflineSchedulerService(IMachineDataService dataService, IMachineStatusService statusService)
            : this(dataService, statusService, null)
        {            
        }

        /// <summary>
        /// Throws ArgumentNullException for a null data or status service. The machine access and
        /// the resources built on it are shared by validation, timing calculation and ReadSchedule.
        /// The script grammar is loaded here, so it is ready before this service parses any script.
        /// </summary>
        public OfflineSchedulerService(IMachineDataService dataService, IMachineStatusService statusService, ISimulationService simulationService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            if (statusService == null)
            {
                throw new ArgumentNullException("statusService");
            }

            this.statusService = statusService;
            this._simulationService = simulationService;
            this._machineAccess = new MachineLayerAccess(dataService, null, statusService, null);
            this._resources = new MachineResources(this._machineAccess);
            ScriptFactory.LoadGrammar();
        }

        /// <summary>
        /// Always true, unlike the overload with a client id, which checks the run and executor
        /// flags.
        /// </summary>
        public bool CanExecuteSample()
        {
            return true;
        }

        public event EventHandler<SampleStateChangedEventArgs> SampleStateChanged;
        public event EventHandler SequenceAborted;
        public event EventHandler<SequenceEventArgs> SequenceStarted;
        public event EventHandler<SequenceEventArgs> SequenceFinished;
        public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;


        public IEnumerable<string> GetConnectedCds()
        {
            // No data system is connected to the offline scheduler.
            return new string[0];
        }

        public string ClientId 
        {
            get
            {
                return OfflineClientId;
            }
        }

        /// <summary>
        /// Locking always succeeds and Unlock does nothing, so any number of clients may hold the
        /// lock at once.
        /// </summary>
        public bool Lock(string cdsDescription)
        {
            return true;
        }

        public bool Lock(string clientId, string cdsDescription)
        {
            return Lock(cdsDescription);
        }

        public void Unlock()
        {
        }

        public void Unlock(string clientId)
        {
            Unlock();
        }

        public bool CanLock()
        {
            return true;
        }

        public bool CanLock(string clientId)
        {
            return CanLock();
        }

        /// <summary>
        /// Returns a new default settings object and leaves the stored settings unchanged; only the
        /// overload with a client id copies values into them.
        /// </summary>
        public ISchedulerSettings WriteSchedulerSettings(ISchedulerSettings newSettings)
        {
            return new DefaultOfflineSchedulerSettings();
        }

        public string GetSystemConfigurationInformation()
        {
            // Builds a new configuration access over the shared machine access on each call.
            return new Configuration.ConfigurationAccess(this._machineAccess, null, null).GetSystemInformation();
        }

        /// <summary>
        /// Only logs the request; GetAccessMode keeps returning Automatic.
        /// </summary>
        public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
        {
            logger.Debug("SetAccessMode client={0} mode={1}", clientId, newMode);
        }

        public void SetAccessMode(SchedulerAccessMode newMode)
        {
            logger.Debug("SetAccessMode client={0} mode={1}", ClientId, newMode);
        }

        /// <summary>
        /// Fixed at Automatic, independent of SetAccessMode and of the AccessMode in the settings,
        /// which defaults to Manual.
        /// </summary>
        public SchedulerAccessMode GetAccessMode()
        {
            return SchedulerAccessMode.Automatic;
        }

        public ISample CreateSample(IJobBuilder builder, string jobId, string displayName)
        {
            return builder.Create(jobId, displayName);
        }

        /// <summary>
        /// The display name comes from the description's script definition.
        /// </summary>
        public ISample CreateSample(string sampleId, SampleDescription sampleDescription)
        {
            return sampleDescription.Create(sampleId, sampleDescription.ScriptDefinition.DisplayName);
        }

        public bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            return ValidateSample(sampleToValidate, out errorLogger);
        }

        /// <summary>
        /// Rebinds the sample context to this service's own client id and hands back the context's
        /// error logger, so errors written during parsing and validation reach the caller. A script
        /// that is already parsed is not parsed again, and a parse failure returns false without
        /// validating.
        /// </summary>
        public bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            sampleToValidate.Context.ClientId = OfflineClientId;
            errorLogger = sampleToValidate.Context.ErrorLogger;

            if (!sampleToValidate.Script.IsParsed &&
                !sampleToValidate.Script.Parse(sampleToValidate.Context))
            {
                return false;
            }

            return sampleToValidate.Script.Validate(sampleToValidate.Context);
        }

        /// <summary>
        /// The clientId is not used. Each call builds a fresh error logger and a context holding
        /// only a visitor environment over it, so the method is validated without machine or sample
        /// data.
        /// </summary>
        public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            errorLogger = new ErrorLogger();
            ProcedureContext context = new ProcedureContext { Environment = new Telbezo.Palplus.SampleLibrary.Visitors.VisitorEnvironment(errorLogger) };
            return methodToValidate.Script.Validate(context);
        }

        public bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            return ValidateMethod(string.Empty, methodToValidate, out errorLogger);
        }

        /// <summary>
        /// Validated like a method, with a fresh error logger and context on each call.
        /// </summary>
        public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            errorLogger = new ErrorLogger();
            ProcedureContext context = new ProcedureContext { Environment = new Telbezo.Palplus.SampleLibrary.Visitors.VisitorEnvironment(errorLogger) };
            return procedureToValidate.Script.Validate(context);
        }

        public bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            return ValidateProcedure(string.Empty, procedureToValidate, out errorLogger);
        }

        public List<Base.ParameterFramework.IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
        {
            return procedure.Context.Environment.ModuleEntryProcedure;
        }

        public SequenceStatus GetSequenceStatus(string clientId)
        {
            return currentSequenceStatus;
        }

        /// <summary>
        /// Runs the sample as a batch of one without the overlapping scheduler; the batch id is not
        /// returned.
        /// </summary>
        public void ExecuteSample(string clientId, ISample sample)
        {
            ExecuteSamplesInternal(clientId, new List<ISample> { sample }, false);
        }

        public void ExecuteSamples(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            ExecuteSamplesInternal(clientId, samples, useOverlappableScheduler);
        }

        public uint ExecuteSampleBatch(string clientId, IEnumerable<ISample> samples, bool executeWithSchedule)
        {
            return ExecuteSamplesInternal(clientId, samples, executeWithSchedule);
        }

        /// <summary>
        /// Checks its arguments and the running flag on the calling thread, hands out the batch id
        /// and queues the simulated run on the thread pool, then returns at once. The outcome is
        /// reported only through events and state queries. The overlapping-scheduler flag has no
        /// effect on the simulation.
        /// </summary>
        private uint ExecuteSamplesInternal(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }

            if (samples == null)
            {
                throw new ArgumentNullException("samples");
            }

            // Throws while an earlier run's work item is still executing; a new run can start once
            // that run's SequenceFinished has been raised.
            if (executingSamples)
            {
                throw new PalInvalidOperationException("Already executing samples!");
            }

            uint batchId = 0;
            // The increment is done under the lock, so concurrent callers get distinct ids; the
            // first batch of a service gets 1 and the next gets 2.
            lock (this)
            {
                batchId = _batchId++;
            }

            logger.Debug("ExecuteSamples {0} for Batch {1}", samples.Count(), batchId);

            // The samples are copied to a list on the calling thread and passed in as state, so
            // later changes to the caller's collection do not reach the run, and a lazy sequence
            // is evaluated before queuing.
            ThreadPool.QueueUserWorkItem(state =>
            {
                // Logs of earlier runs are dropped before this run fills the dictionary.
                this._currentSamples.Clear();

                var currentClientId = clientId;
                if (this.SequenceStarted != null)
                {
                    this.SequenceStarted(this, new SequenceEventArgs((int)batchId));
                }

                OfflineExecutionLogData executionLogData = new OfflineExecutionLogData();

                try
                {
                    // Clearing abort here drops any stop request made before the run began.
                    this.abort = false;
                    this.executingSamples = true;
                    var samplesList = ((IEnumerable<ISample>)state).ToList();
                    // Published so the status and queue-count methods see this run's samples while
                    // it proceeds.
                    this._currentRun = samplesList;

                    // In the first pass, every sample gets a log entry and moves to Queued,
                    // announced through SampleStateChanged, then moves to Ready without an event.
                    // A repeated SampleId replaces the earlier log in the dictionary, so in the
                    // second pass both samples write to the later one.
                    foreach (var sample in samplesList)
                    {
                        logger.Debug("Sample:{0}", sample);

                        executionLogData = new OfflineExecutionLogData { SampleId = sample.SampleId }; 
                        executionLogData.AppendLog("This is a Simulated Execution Log ! This does NOT refelect the real Script!!");
                        executionLogData.AppendLog("Sample:{0}", sample);
                        this._currentSamples[sample.SampleId] = executionLogData;
                        // The return value is only a text naming the script's return type, which
                        // makes HasReturnValue true for such samples.
                        if (sample.Script.ReturnValueType != null)
                        {
                            executionLogData.ReturnValue = "Has Return Value of Type:" + sample.Script.ReturnValueType.TypeName;
                        }

                        sample.SetSampleState(SampleState.Queued);
                        if (this.SampleStateChanged != null)
                        {
                            this.SampleStateChanged(
                                this,
                                new SampleStateChangedEventArgs(
                                    currentClientId,
                                    sample.SampleId,
                                    sample.State,
                                    string.Empty,
                                    DateTime.Now));
                        }

                        sample.SetSampleState(SampleState.Ready);
                    }

                    // A pause before execution, skipped when an abort arrived during the first
                    // pass.
                    if (!this.abort)
                    {
                        Thread.Sleep(500);
                    }

                    // The estimate allows 1500 ms per sample; for example, 4 samples end 6000 ms
                    // after the start.
                    this.currentSequenceStatus = new SequenceStatus { StartTime = DateTime.Now, EndTime = DateTime.Now.AddMilliseconds(samplesList.Count * 1500) };

                    int i = 0;
                    foreach (var sample in samplesList)
                    {
                        this._currentSamples.TryGetValue(sample.SampleId, out executionLogData);

                        // i is counted before the abort check, so it is the 1-based position of
                        // this sample and samplesList[i] is the sample after it.
                        i++;

                        // Once abort is set, this sample and every later one become Aborted with
                        // an event and skip execution, and their logs are marked as aborted.
                        if (this.abort)
                        {
                            if (executionLogData != null)
                            {
                                executionLogData.SequenceAborted = true;
                            }
                            sample.SetSampleState(SampleState.Aborted);
                            if (this.SampleStateChanged != null)
                            {
                                this.SampleStateChanged(
                                    this,
                                    new SampleStateChangedEventArgs(
                                        currentClientId,
                                        sample.SampleId,
                                        sample.State,
                                        string.Empty,
                                        DateTime.Now));
                            }
                            continue;
                        }

                        sample.SetSampleState(SampleState.Executing);

                        // Status messages go out in the order PreWashStart, Injection, Injected,
                        // PostWashStart, MoveToHome, None; each is mirrored in the sample's log
                        // except the last.
                        this.statusService.EmitStatusMessage(0, new StatusMessage("PreWashStart", null));
                        executionLogData.AppendLog("PreWashStart");

                        // The current sample is shown as running for the next 1500 ms.
                        this.currentSequenceStatus.CurrentSample =
                            new SampleStateInfo(
                            this.ClientId,
                            sample.SampleId,
                            sample.State)
                            {
                                StartTime = DateTime.Now,
                                EndTime = DateTime.Now.AddMilliseconds(1500),
                            };

                        // Set only when a later sample exists: with 3 samples, positions 1 and 2
                        // name the next one and position 3 sets nothing.
                        if (i < samplesList.Count)
                        {
                            var nextSample = samplesList[i];
                            // The next sample's window follows the current one, from 1500 to 3000
                            // ms from now.
                            this.currentSequenceStatus.NextSample =
                            new SampleStateInfo(
                                this.ClientId,
                                nextSample.SampleId,
                                nextSample.State)
                                {
                                    StartTime = DateTime.Now.AddMilliseconds(1500),
                                    EndTime = DateTime.Now.AddMilliseconds(3000),
                                };
                        }

                        if (this.SampleStateChanged != null)
                        {
                            this.SampleStateChanged(
                                this,
                                new SampleStateChangedEventArgs(
                                    currentClientId,
                                    sample.SampleId,
                                    sample.State,
                                    string.Empty,
                                    DateTime.Now));
                        }

                        // An abort that arrives after the check above skips the remaining steps,
                        // yet the sample still ends as Done.
                        if (!this.abort)
                        {
                            // The waits for one sample add up to 3200 ms: 1500 before Injection,
                            // 200 before Injected, then three times 500.
                            Thread.Sleep(1500);

                            this.statusService.EmitStatusMessage(0, new StatusMessage("Injection", null));
                            executionLogData.AppendLog("Injection");

                            Thread.Sleep(200);

                            // With a simulation service, the inject signal is emitted between the
                            // Injection and Injected messages.
                            if (_simulationService != null)
                            {
                                _simulationService.TestEmitInjectSignal();
                            }
                            this.statusService.EmitStatusMessage(0, new StatusMessage("Injected", null));
                            executionLogData.AppendLog("Injected");
                            Thread.Sleep(500);

                            this.statusService.EmitStatusMessage(0, new StatusMessage("PostWashStart", null));
                            executionLogData.AppendLog("PostWashStart");
                            Thread.Sleep(500);

                            this.statusService.EmitStatusMessage(0, new StatusMessage("MoveToHome", null));
                            executionLogData.AppendLog("MoveToHome");
                            Thread.Sleep(500);

                            this.statusService.EmitStatusMessage(0, new StatusMessage("None", null));
                        }

                        sample.SetSampleState(SampleState.Done);

                        // The final state is copied into the log so that GetExecutionLogAsDto
                        // reports it.
                        if (executionLogData != null)
                        {
                            executionLogData.FinalState = sample.State;
                        }

                        if (this.SampleStateChanged != null)
                        {
                            this.SampleStateChanged(
                                this,
                                new SampleStateChangedEventArgs(
                                    currentClientId,
                                    sample.SampleId,
                                    sample.State,
                                    string.Empty,
                                    DateTime.Now));
                        }
                    }

                    // Reached only when the loop completes; the finally block below runs in any
                    // case.
                    this.currentSequenceStatus = SequenceStatus.Empty;
                }
                finally
                {
                    // SequenceFinished is raised and both flags are cleared even when a handler or
                    // a sample call throws, so a failed run does not block the next one.
                    if (this.SequenceFinished != null)
                    {
                        this.SequenceFinished(this, new SequenceEventArgs((int)batchId));
                    }

                    this.abort = false;
                    this.executingSamples = false;
                }
            }, samples.ToList());

            // Returned before the run starts; the same id is carried by this run's SequenceStarted
            // and SequenceFinished events.
            return batchId;
        }

        /// <summary>
        /// Runs under the service's own client id.
        /// </summary>
        public void ExecuteSamples(IEnumerable<ISample> samples, bool useOverlappingScheduler)
        {
            ExecuteSamples(ClientId, samples, useOverlappingScheduler);
        }

        /// <summary>
        /// False while a run is active, while the executor is disabled, or while a stop request is
        /// pending.
        /// </summary>
        public bool CanExecuteSample(string clientId)
        {
            if (executingSamples || !_executorEnabled)
            {
                return false;
            }
            return !abort;
        }

        public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            // The simulated run has no steps to stop at and no cleanup, so the sample runs like any other.
            ExecuteSamplesInternal(clientId, new List<ISample> { sample }, false);
        }

        public void ExecuteSampleForTesting(ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            ExecuteSampleForTesting(ClientId, sample, executeStepwise, suppressAnyCleanupAndReset);
        }

        public IExecutionLogData GetExecutionLogAsDto(string sampleId)
        {
            return GetExecutionLogAsDto(ClientId, sampleId);
        }

        /// <summary>
        /// The clientId is not used. A sample of the current run gets its recorded log, and any
        /// other id gets a new log holding only an "Executed" line, so the result is not null.
        /// </summary>
        public IExecutionLogData GetExecutionLogAsDto(string clientId, string sampleId)
        {
            OfflineExecutionLogData exeLog = null;
            if (!_currentSamples.TryGetValue(sampleId, out exeLog))
            {
                exeLog = new OfflineExecutionLogData();
                exeLog.AppendLog("Executed {0}", sampleId);
            }
            return exeLog;
        }

        /// <summary>
        /// Does not consult the run. It builds an XML document of a simulation log in state Done
        /// with the text "Executed &lt;id&gt;", writes it as UTF-8 into a memory stream and rewinds
        /// the stream so the caller reads from the first byte. The writer is flushed but not
        /// closed, because closing an XmlTextWriter closes the stream beneath it; the caller owns
        /// the stream.
        /// </summary>
        public Stream GetExecutionLog(string clientId, string sampleId)
        {
            string exeLog = "Executed " + sampleId;
            var fake = ExecutionLogData.CreateSimulationLog(SampleState.Done, exeLog, null, false);
            var mem = new MemoryStream();
            var xml = new System.Xml.XmlTextWriter(mem, Encoding.UTF8);

            fake.WriteAsXmlDocument(xml);
            xml.Flush();
            mem.Seek(0, SeekOrigin.Begin);

            return mem;
        }

        /// <summary>
        /// Every stop and abort variant, whatever its client or role, only sets the shared abort
        /// flag. The running work item reads the flag between steps and aborts every sample it has
        /// not yet begun.
        /// </summary>
        public void StopMySamples(string clientId)
        {
            this.abort = true;
        }

        public void StopMySamples()
        {
            this.abort = true;
        }

        public void AbortMySamples(string clientId)
        {
            this.abort = true;
        }

        public void AbortMySamples()
        {
            this.abort = true;
        }

        public void AbortTheirSamples(string roleName)
        {
            this.abort = true;
        }

        public void AbortAllSamples()
        {
            this.abort = true;
        }


        /// <summary>
        /// The data system is always reported ready and SetCdsReady only logs, so readiness never
        /// holds back a run.
        /// </summary>
        public bool IsCdsReady(string clientId)
        {
            return true;
        }

        public bool IsCdsReady()
        {
            return true;
        }

        public void SetCdsReady(string clientId, bool state)
        {
            logger.Debug("SetCdsReady client={0} state={1}", clientId, state);
        }

        public void SetCdsReady(bool state)
        {
            logger.Debug("SetCdsReady client={0} state={1}", ClientId, state);
        }


        public void DisableStepwiseExecution()
        {
            // The simulated run does not stop before activities, so nothing waits for a step.
            logger.Debug("DisableStepwiseExecution");
        }

        public void StepToNextActivity()
        {
            // The simulated run does not stop before activities, so nothing waits for a step.
            logger.Debug("StepToNextActivity");
        }

        /// <summary>
        /// Clears the schedule under the same lock that CalculateSchedule and ReadSchedule use,
        /// then raises ScheduleUpdated after releasing it.
        /// </summary>
        public void DeleteSchedule()
        {
            lock (this._schedule)
            {
                this._schedule.Clear();
            }

            if (this.ScheduleUpdated != null)
            {
                this.ScheduleUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each sample's timing is calculated first, outside the lock. Only samples that pass go
        /// into the schedule, which entirely replaces the previous one. An empty sequence clears
        /// the schedule and still raises ScheduleUpdated. A PalException refuses just that sample,
        /// while other exceptions leave the earlier schedule in place.
        /// </summary>
        public void CalculateSchedule(string clientId, IEnumerable<ISample> samples)
        {
            if (samples == null)
            {
                throw new ArgumentNullException("samples");
            }

            var scheduled = new List<ISample>();
            foreach (var sample in samples)
            {
                if (CalculateTiming(clientId, sample))
                {
                    scheduled.Add(sample);
                }
            }

            lock (this._schedule)
            {
                this._schedule.Clear();
                Telbezo.Palplus.SampleLibrary.TimingInformation.JobListExtensionMethods.AddToSchedule(this._schedule, scheduled);
            }

            logger.Debug("Schedule of {0} samples calculated: {1}", scheduled.Count, string.Join(", ", this._schedule.ToList().Select(job => job.ToLogString())));
            if (this.ScheduleUpdated != null)
            {
                this.ScheduleUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Parses and validates the sample and calculates its timing (its job of action blocks) against the
        /// offline machine; a sample that fails is refused.
        /// </summary>
        private bool CalculateTiming(string clientId, ISample sample)
        {
            // Binds the context to this service, the shared settings and the offline machine, and
            // offers the machine's overlapping targets as resources, so validation and timing use
            // the same machine data as ReadSchedule.
            var context = sample.Context;
            context.ClientId = clientId;
            context.SchedulerController = this;
            context.SchedulerSettings = this._settings;
            context.MachineLayerAccess = this._machineAccess;
            context.Environment.MachineAccess = this._machineAccess;
            context.Environment.AvailableOverlappingResources = this._resources.GetOverlappingTargets().Cast<Telbezo.Palplus.SampleLibrary.Resources.IOverlappingResource>();
            // An existing cache is kept.
            if (context.ScriptCache == null)
            {
                context.ScriptCache = new ScriptCache();
            }

            try
            {
                // As on the robot, the sample's script source (the procedure of its method) becomes the runnable
                // script of the sample with its parameter values.
                if (!sample.Script.IsParsed && !new Execution.ResolveSampleScript(this._machineAccess).ProcessSample(sample))
                {
                    // A failed resolve returns false without refusing the sample.
                    return false;
                }

                ISampleTimingInformationEx timingInformation;
                // The steps run in short-circuit order: parse only if needed, then validate, then
                // calculate. The first failure refuses the sample with the logger's last error
                // reason, and the later steps do not run.
                if ((!sample.Script.IsParsed && !sample.Script.Parse(context))
                    || !sample.Script.Validate(context)
                    || !sample.Script.CalculateTimingInformation(context, out timingInformation))
                {
                    sample.Refuse(context.ErrorLogger.LastErrorReason);
                    return false;
                }

                // The job is stored on the context environment; a sample already in a final state
                // still gets a job but is left out of the schedule.
                context.Environment.Job = TimingInformationFactory.CreateJobFromEntity(timingInformation, sample, sample.Script.SampleListParameters, this._resources.GetAvailableResources());
                return !sample.State.IsFinal();
            }
            catch (PalException ex)
            {
                logger.WarnException(string.Format("Timing of Sample.{0} failed.", sample.SampleId), ex);
                sample.Refuse(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies the matching jobs under the lock and builds the DTOs after releasing it. A null
        /// or empty id list selects every job, and with includeResources false the resource list is
        /// null. The action blocks of all selected jobs are also gathered into one flat list.
        /// </summary>
        public ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources)
        {
            List<Telbezo.Palplus.SampleLibrary.TimingInformation.Job> jobs;
            lock (this._schedule)
            {
                jobs = this._schedule.ToList().Where(job => sampleIds == null || sampleIds.Count == 0 || sampleIds.Contains(job.AssociatedSample.SampleId)).ToList();
            }

            var sampleTimings = jobs.Select(job => TimingInformationFactory.CreateDtoFromJob(job)).ToList();
            var resourceDescriptions = includeResources
                ? this._resources.GetAvailableResources().Select(resource => (IResourceDescription)new ResourceDescription(resource.Identifier, resource.ResourceType, resource.PositionCount)).ToList()
                : null;
            return new Telbezo.Palplus.Scheduler.DtoImplementation.TimingInformation(resourceDescriptions, sampleTimings, sampleTimings.SelectMany(timing => timing.ActionBlocks).ToList());
        }

        public ITimingInformation ReadEntireSchedule()
        {
            return ReadSchedule(null, true);
        }


        public SampleExecutionStatus GetSampleExecutionStatus()
        {
            return GetSampleExecutionStatus(ClientId);
        }


        /// <summary>
        /// Reads a copy of the latest run's list. States are read live from the samples, the start
        /// time comes from the current sequence status, and the clientId only labels the entries.
        /// </summary>
        public SampleExecutionStatus GetSampleExecutionStatus(string clientId)
        {
            var samples = this._currentRun.ToList();
            return new SampleExecutionStatus
            {
                IsRunning = this.executingSamples,
                ExecutionStartTime = this.currentSequenceStatus.StartTime,
                SampleStates = samples.Select(sample => new SampleStateInfo(clientId, sample.SampleId, sample.State)).ToList(),
                JitteringActionBlocks = new List<int>()
            };
        }

        public SequenceStatus GetSequenceStatus()
        {
            return this.currentSequenceStatus;
        }

        public event EventHandler ScheduleUpdated;
        public event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;

        public void DisableExecutor()
        {
            this._executorEnabled = false;
        }

        public void EnableExecutor()
        {
            this._executorEnabled = true;
        }

        /// <summary>
        /// Counts samples of the latest run that are neither in a final state nor Running. The list
        /// stays until the next run replaces it, and the per-client overloads return the same
        /// total.
        /// </summary>
        public int GetTotalNumberOfQueuedSamples()
        {
            return this._currentRun.Count(sample => !sample.State.IsFinal() && sample.State != SampleState.Running);
        }

        public int GetNumberOfQueuedSamples(string clientId)
        {
            return GetTotalNumberOfQueuedSamples();
        }

        public int GetNumberOfQueuedSamples()
        {
            return GetTotalNumberOfQueuedSamples();
        }

        public int GetTotalNumberOfRunningSamples()
        {
            return this._currentRun.Count(sample => sample.State == SampleState.Running);
        }

        /// <summary>
        /// The key joins name and hash with a newline character, e.g. "Prep", newline, "a1".
        /// Returns null when nothing is stored under the pair.
        /// </summary>
        public ISampleTimingInformation ReadTimingInformationData(string methodName, string methodHash)
        {
            ISampleTimingInformation timingInformation;
            lock (this._timingInformation)
            {
                this._timingInformation.TryGetValue(methodName + "\n" + methodHash, out timingInformation);
            }

            return timingInformation;
        }

        /// <summary>
        /// Stores under name and version with the same newline separator, so
        /// ReadTimingInformationData finds the entry when that version is passed as the hash. A
        /// second write for the same pair replaces the first.
        /// </summary>
        public void WriteTimingInformationData(string methodName, string methodVersion, ISampleTimingInformation sampleTimingInformationData)
        {
            lock (this._timingInformation)
            {
                this._timingInformation[methodName + "\n" + methodVersion] = sampleTimingInformationData;
            }
        }

        public void DeleteTimingInformationData(string methodName, string methodHash)
        {
            lock (this._timingInformation)
            {
                this._timingInformation.Remove(methodName + "\n" + methodHash);
            }
        }

        public void DeleteAllTimingInformationData()
        {
            lock (this._timingInformation)
            {
                this._timingInformation.Clear();
            }
        }

        public int GetNumberOfStoredTimingInfos()
        {
            lock (this._timingInformation)
            {
                return this._timingInformation.Count;
            }
        }

        /// <summary>
        /// Finds the first sample of the latest run in state Running and returns its recorded log
        /// text; with no such sample, both the id and the log are empty strings.
        /// </summary>
        public SampleExecutionInformation CurrentlyRunningSample(string clientId)
        {
            var running = this._currentRun.FirstOrDefault(sample => sample.State == SampleState.Running);
            OfflineExecutionLogData log = null;
            if (running != null)
            {
                this._currentSamples.TryGetValue(running.SampleId, out log);
            }

            return new SampleExecutionInformation(clientId, running != null ? running.SampleId : string.Empty, log != null ? log.ExecutionLog : string.Empty);
        }

        /// <summary>
        /// The creation methods only delegate to ScriptFactory; the service stores nothing.
        /// </summary>
        public IMethod CreateMethod(string methodEntryPoint, string methodScript)
        {
            return ScriptFactory.CreateMethodFromScript(methodEntryPoint, methodScript);
        }

        public IMethod CreateMethod(string methodEntryPoint, IEnumerable<Telbezo.Palplus.Base.ParameterFramework.IParameterDescription> sampleListParameters, IDictionary<string, object> methodParameterValues, ScriptReturnValueType returnValueType, IProcedure procedure)
        {
            return ScriptFactory.CreateMethodFromProcedure(methodEntryPoint, sampleListParameters, methodParameterValues, returnValueType, procedure);
        }

        public IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript)
        {
            return ScriptFactory.CreateProcedureFromScript(procedureEntryPoint, procedureScript);
        }

        public IProcedure CreateProcedureFromSubprocedures(string enclosingProcedureName, IEnumerable<Telbezo.Palplus.Base.ParameterFramework.IParameterDescription> enclosingProcedureParameters, IEnumerable<IDictionary<string, object>> subProceduresParameterValues, IEnumerable<ScriptReturnValueType> returnValueTypes, IEnumerable<IProcedure> subProcedures)
        {
            return ScriptFactory.CreateProcedureFromSubprocedures(enclosingProcedureName, enclosingProcedureParameters, subProceduresParameterValues, returnValueTypes, subProcedures);
        }
        public ISchedulerSettings ReadSchedulerSettings()
        {
            return _settings;
        }

        /// <summary>
        /// Copies seven values into the one stored settings object and returns it, so
        /// ReadSchedulerSettings and the sample contexts see them. The script syntax version,
        /// maximum script size, TemporarySuppressResetRobot and DisableTerminalStopDuringRun are
        /// not copied.
        /// </summary>
        public ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings)
        {
            this._settings.AutomaticResetOnAbort = newSettings.AutomaticResetOnAbort;
            this._settings.AutomaticResetOnError = newSettings.AutomaticResetOnError;
            this._settings.BufferTime = newSettings.BufferTime;
            this._settings.ErrorReactionMode = newSettings.ErrorReactionMode;
            this._settings.ResetRobotWhenGoingIdle = newSettings.ResetRobotWhenGoingIdle;
            this._settings.AccessMode = newSettings.AccessMode;
            this._settings.EnableDebugInExecutionLog = newSettings.EnableDebugInExecutionLog;
            return _settings;
        }

        #region ISchedulerController (the context of the timing calculation)

        /// <summary>
        /// The timing calculation allocates from the same resources that ReadSchedule lists.
        /// </summary>
        IResourceAccess ISchedulerController.ResourceAccess
        {
            get { return this._resources; }
        }

        /// <summary>
        /// The offline scheduler keeps its settings itself (see <see cref="ReadSchedulerSettings"/>).
        /// </summary>
        IConfigurationAccess ISchedulerController.Configuration
        {
            get { return null; }
        }

        IMachineLayerAccess ISchedulerController.MachineAccess
        {
            get { return this._machineAccess; }
        }

        /// <summary>
        /// The simulated run moves no robot, so there is nothing to clean up.
        /// </summary>
        ICleanupControl ISchedulerController.Cleanup
        {
            get { return null; }
        }

        /// <summary>
        /// The simulated run injects nothing.
        /// </summary>
        IFakeInjectionControl ISchedulerController.FakeInjection
        {
            get { return null; }
        }

        #endregion
    }
}

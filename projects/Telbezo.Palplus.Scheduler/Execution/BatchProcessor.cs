/*
 * Runs queued sample batches on one background worker thread. The thread takes each batch through
 * timing calculation (with an optional timing run), pre-scheduling optimisation, schedule
 * calculation, post-scheduling optimisation and run preparation. It then publishes the schedule,
 * runs the batch or refuses its samples, depending on the execution mode and on whether every
 * stage succeeded. Abort, stop and status calls come from other threads and share currentBatch,
 * the queue and the AbortRequested timestamp with the worker. Two auto-reset events let the worker
 * block until executor callbacks report that a batch or a timing run has finished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using NLog;

namespace Telbezo.Palplus.Scheduler.Execution
{
  /// <summary>
  /// Also serves as the IBatchList that CheckSample queries through CheckSampleId, which is why the
  /// class passes itself to that processor.
  /// </summary>
  internal sealed class BatchProcessor : IBatchList, IBatchProcessor, IDisposable
  {
    private static readonly Logger logger = LogManager.GetLogger(typeof(BatchProcessor).FullName);

    /// <summary>
    /// Pending batches: the worker dequeues from it, the abort methods scan it, and PrepareSample
    /// receives it.
    /// </summary>
    private readonly BatchQueue batchQueue = new BatchQueue();

    private volatile bool disposed;

    private volatile bool shutdownRequested;

    /// <summary>
    /// Set by OnBatchFinished and awaited by WaitUntilBatchFinished for Scheduled runs; auto-reset,
    /// so each Set releases a single wait.
    /// </summary>
    private readonly AutoResetEvent batchFinished = new AutoResetEvent(false);

    /// <summary>
    /// Set by OnTimingRunFinished and awaited by DoTimingRun while a timing run is in progress.
    /// </summary>
    private readonly AutoResetEvent timingRunFinished = new AutoResetEvent(false);

    /// <summary>
    /// True only while ProcessBatch is inside its try block; exposed through IsProcessingSamples.
    /// </summary>
    private volatile bool isProcessingSamples;

    private Thread thread;

    /// <summary>
    /// The batch most recently taken into ProcessBatch. It stays set after that batch finishes,
    /// until the next one replaces it, unless the batch is refused. Abort and status calls read it
    /// from other threads.
    /// </summary>
    private Batch currentBatch;

    private readonly SchedulerController schedulerController;

    private readonly LockAndRoleManager lockAndRoleManager;

    private readonly ISchedulerSettingsProvider _settingsProvider;

    private readonly SchedulerConfiguration schedulerConfiguration;

    private readonly LocalSampleList localSampleList;
    private readonly SampleListExecutor sampleExecutor;
    /// <summary>
    /// Created lazily for the first NonScheduled batch and reused for every later one.
    /// </summary>
    private SequenceExecutor sequenceExecutor;

    private IMachineLayerAccess MachineAccess { get; set; }

    private IResourceAccess ResourceAccess { get; set; }

    public BatchProcessor(SchedulerController schedulerController, LockAndRoleManager lockAndRoleManager,
      LocalSampleList sampleList, SampleListExecutor sampleListExecutor,
      IMachineLayerAccess machineLayerAccess, IResourceAccess machineResourceAccess,
      SchedulerConfiguration schedulerConfiguration, ISchedulerSettingsProvider settingsProvider)
    {
      this.schedulerController = schedulerController;
      this.lockAndRoleManager = lockAndRoleManager;
      MachineAccess = machineLayerAccess;
      ResourceAccess = machineResourceAccess;
      this.localSampleList = sampleList;
      this.sampleExecutor = sampleListExecutor;
      this._settingsProvider = settingsProvider;
      this.schedulerConfiguration = schedulerConfiguration;
      // MinValue means no batch counts as created before an abort until one of the abort methods
      // sets a real time.
      this.AbortRequested = DateTime.MinValue;
    }

    public event EventHandler<BatchEventArgs> BatchExecuting;

    public event EventHandler<BatchEventArgs> BatchFinished;
    /// <summary>
    /// Time of the latest AbortAll, AbortByClientId or AbortByRolename call. Every batch whose
    /// Created is at or before it is aborted when it reaches AbortIfAbortRequested, whichever
    /// method set it.
    /// </summary>
    private DateTime AbortRequested;

    public void Dispose()
    {
      this.Dispose(true);
    }

    /// <summary>
    /// A repeated call returns at once. With disposing true, the worker is shut down before the
    /// wait handles are closed.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (disposed) return;
      
      if (disposing)
      {
        Shutdown();
        batchFinished.Close();
        timingRunFinished.Close();
      }

      disposed = true;
    }

    public void Startup()
    {
      // The thread runs DoWork until the shutdown flag is set or the terminate batch is dequeued.
      thread = new Thread(DoWork)
               {
                 Name = "Batch Processor"
               };
      thread.Start();
      thread.IsBackground = true;
    }

    /// <summary>
    /// Sets the flag first, so a worker waking from a sleep or a dequeue timeout leaves its loop.
    /// It then puts the terminate batch at the front of the queue for a worker blocked in a
    /// dequeue. Without Startup it returns after setting the flag.
    /// </summary>
    public void Shutdown()
    {
      shutdownRequested = true;
      if (thread == null) return;

      this.AddPriorityBatch(Batch.TerminateBatch);

      // Gives the worker five seconds to finish its current work before aborting the thread.
      if (!thread.Join(5000))
      {
        thread.Abort();
      }

      thread = null;
    }

    private void DoWork()
    {
      while (!this.shutdownRequested)
      {
        try
        {
          Batch batch;
          // False after a 500 ms back-off or a 1500 ms dequeue timeout; the loop then rechecks the
          // shutdown flag.
          if (!this.GetNextBatch(out batch)) continue;
          if (batch.IsTerminateRequest)
          {
            logger.Info("Terminating Batch Processor thread gracefully.");
            break;
          }

          // Batches created before the latest abort call are finished with aborted samples and
          // never processed.
          if (this.AbortIfAbortRequested(batch)) continue;
          
          AppEnvironment.RunOptimization(false);
          this.ProcessBatch(batch);
        }
        catch (ThreadAbortException ex)
        {
          logger.InfoException("Shutting down Batch Processor thread due to ThreadAbortException.", ex);
          throw;
        }
        catch (Exception ex)
        {
          logger.ErrorException("Unhandled exception in worker thread.", ex);
          throw;
        }
      }
    }

    /// <summary>
    /// Compares the batch's creation time with AbortRequested. A batch created at 10:00:01 after an
    /// abort at 10:00:05 is aborted, while one created at 10:00:06 is processed. It aborts sample
    /// status directly instead of requesting an abort, then reports the batch finished.
    /// </summary>
    private bool AbortIfAbortRequested(Batch batch)
    {
      var aborted = false;
      if (batch.Created <= AbortRequested)
      {
        AbortSamples(batch.Samples);
        OnBatchFinished(this, new BatchEventArgs(batch));
        aborted = true;
      }

      return aborted;
    }

    /// <summary>
    /// Runs the stages with &amp;= rather than &amp;&amp;, so all five run even after one fails.
    /// The batch goes on to run only if every stage returned true.
    /// </summary>
    public void ProcessBatch(Batch batch)
    {
      this.isProcessingSamples = true;
      try
      {
        logger.Info(string.Format("Batch.{1} started ({0} samples)", batch.Samples.Count(), batch.BatchId));

        this.ClearCache();

        // The previous batch is discarded before the new one becomes current, so status and abort
        // calls see the new batch from here on.
        currentBatch.Discard();
        currentBatch = batch;

        string refusalMessage;
        // May block for a whole timing run, which is why the abort check below is repeated after
        // the stages.
        var timingInfoCalculated = this.CalculateTimingInformation(batch, out refusalMessage);
        timingInfoCalculated &= this.Optimize(batch);
        timingInfoCalculated &= this.CalculateSchedule(batch);
        timingInfoCalculated &= this.OptimizeSchedule(batch);
        timingInfoCalculated &= this.PrepareForRun(batch);

        // Catches abort calls that arrived while the stages ran.
        if (!this.AbortIfAbortRequested(batch))
        {
          // Schedule-only batches publish their schedule and release the resource allocations made
          // while scheduling; nothing is executed.
          if (batch.ExecutionMode == ExecutionMode.CalculateSchedule)
          {
            this.NotifyScheduleUpdated();
            this.ResourceAccess.GetAvailableResources().ClearAllocations();
          }
          else if (timingInfoCalculated)
          {
            // Samples already in a final state have their jobs removed so the executor does not
            // run them.
            this.RemoveJobs(batch.Samples.Where(s => s.State.IsFinal()));
            this.RunBatch(batch);
          }
          else
          {
            // Refusal path: the batch is no longer current, all its jobs are removed, and every
            // sample is refused. A generic message naming the batch is used when the timing stage
            // supplied none.
            this.currentBatch = null;
            if (string.IsNullOrEmpty(refusalMessage))
            {
              refusalMessage = ModelTranslations.FormatMessage(MessagesKeys.BatchProcessor_RefusingSampleProcessingFailed, new List<object>
              {
                batch.BatchId
              });
            }

            this.RemoveJobs(batch.Samples);
            this.RefuseSamples(batch.Samples, refusalMessage);
          }
        }

        logger.Info(string.Format("Batch.{0} finished ({1} samples)", batch.BatchId, batch.Samples.Count()));
      }
      finally
      {
        this.isProcessingSamples = false;
      }
    }

    /// <summary>
    /// Skips samples that have no context, environment or job; the job is removed from the job list
    /// of the sample's own batch.
    /// </summary>
    private void RemoveJobs(IEnumerable<ISample> samples)
    {
      foreach (var sample in samples)
      {
        var isampleBatch = sample.Batch;
        var job = sample.Context != null && sample.Context.Environment != null ? sample.Context.Environment.Job : null;
        if (job != null)
        {
          isampleBatch.Jobs.Remove(job, true);
        }
      }
    }

    public bool IsProcessingSamples
    {
      get { return this.isProcessingSamples; }
    }

    /// <summary>
    /// Reads currentBatch once into a local, so a concurrent replacement cannot change the batch
    /// between the null check and the call.
    /// </summary>
    public void AbortCurrentBatch(AbortOrigin origin)
    {
      var batch = currentBatch;
      if (batch != null && batch.Executor != null)
      {
        batch.Executor.AbortAll(origin);
      }
    }

    /// <summary>
    /// Aborts the running executor, then requests an abort for the current batch's samples and for
    /// those of every queued batch. Queued batches stay in the queue and are finished by
    /// AbortIfAbortRequested when dequeued.
    /// </summary>
    public void AbortAll()
    {
      this.AbortRequested = DateTime.Now;
      this.AbortCurrentBatch(AbortOrigin.User);
      var batchesToAbort = new List<Batch>();
      if (currentBatch != null)
      {
        batchesToAbort.Add(currentBatch);
      }

      batchesToAbort.AddRange(this.batchQueue.GetElements());

      this.AbortBatches(batchesToAbort);
    }

    /// <summary>
    /// The current batch's samples are aborted only if it belongs to the client. Its executor is
    /// still told to abort that client's work in either case.
    /// </summary>
    public void AbortByClientId(string clientId)
    {
      this.AbortRequested = DateTime.Now;
      var batchesToAbort = new List<Batch>();
      if (this.currentBatch != null)
      {
        if (currentBatch.ClientId == clientId)
        {
          batchesToAbort.Add(currentBatch);
        }

        if (currentBatch.Executor != null)
        {
          currentBatch.Executor.AbortByClientId(clientId);
        }
      }

      batchesToAbort.AddRange(this.batchQueue.FindAll(batch => batch.ClientId == clientId));

      this.AbortBatches(batchesToAbort);
    }

    /// <summary>
    /// Resolves each batch's client to a role through the lock and role manager; batches whose
    /// client has no assigned role are never aborted here.
    /// </summary>
    public void AbortByRolename(string roleName)
    {
      this.AbortRequested = DateTime.Now;
      var batchesToAbort = new List<Batch>();
      if (this.currentBatch != null)
      {
        string assignedRole;
        if (this.lockAndRoleManager.TryGetAssignedRole(this.currentBatch.ClientId, out assignedRole))
        {
          if (roleName == assignedRole)
          {
            batchesToAbort.Add(this.currentBatch);
          }
        }
        
        if (this.currentBatch.Executor != null)
        {
          this.currentBatch.Executor.AbortByRolename(roleName);
        }
      }

      foreach (var batch in this.batchQueue.GetElements())
      {
        string assignedRole;
        if (this.lockAndRoleManager.TryGetAssignedRole(batch.ClientId, out assignedRole))
        {
          if (roleName == assignedRole)
          {
            batchesToAbort.Add(batch);
          }
        }
      }

      this.AbortBatches(batchesToAbort);
    }

    /// <summary>
    /// Unlike the abort methods, this leaves AbortRequested unchanged, so other clients' queued
    /// batches are not affected. The running executor stops the client's work instead of aborting
    /// it.
    /// </summary>
    public void StopByClientId(string clientId)
    {
      if (this.currentBatch != null && this.currentBatch.Executor != null)
      {
        this.currentBatch.Executor.StopByClientId(clientId);
      }

      var batchesToAbort = new List<Batch>();
      batchesToAbort.AddRange(this.batchQueue.FindAll(batch => batch.ClientId == clientId));

      this.AbortBatches(batchesToAbort);
    }

    /// <summary>
    /// NonScheduled batches start on the shared sequence executor and return without waiting.
    /// Scheduled batches either start a new schedule executor or continue the one left by a timing
    /// run, then block until the batch finishes unless a timing run is under way.
    /// </summary>
    private void RunBatch(Batch batch)
    {
      switch (batch.ExecutionMode)
      {
        case ExecutionMode.NonScheduled:
          if (this.sequenceExecutor == null)
          {
            this.sequenceExecutor = new SequenceExecutor(this.localSampleList, this.sampleExecutor, this.MachineAccess);
          }

          // Attached on every run; OnBatchFinished detaches it, so the shared executor does not
          // keep calling back for earlier batches.
          this.sequenceExecutor.BatchFinished += this.OnBatchFinished;
          batch.Executor = this.sequenceExecutor;
          this.sequenceExecutor.Run(batch);
          this.NotifyBatchRunning(batch);
          break;
        case ExecutionMode.Scheduled:
          // Nothing to execute: the batch is marked done without raising BatchExecuting or
          // BatchFinished.
          if (batch.Jobs.Count == 0)
          {
            batch.IsDone = true;
            return;
          }
          // The executor is null on first entry. A timing run creates it through DoTimingRun, and
          // the later call from ProcessBatch takes the Continue branch.
          if (batch.Executor == null)
          {
            var executor = new ScheduleExecutor(MachineAccessHelper.SchedulerClientId, this.schedulerController,
                                                this.ResourceAccess.GetAvailableResources(), this.MachineAccess,
                                                this.schedulerController.Cleanup, this.schedulerController.Locking,
                                                this._settingsProvider);
            batch.Executor = executor;
            executor.BatchFinished += this.OnBatchFinished;
            executor.JobFinished += this.OnJobFinished;
            if (batch.TimingRun)
            {
              executor.TimingRunFinished += this.OnTimingRunFinished;
            }
            executor.Run(batch);
            this.NotifyBatchRunning(batch);
          }
          else
          {
            var executor = batch.Executor as ScheduleExecutor;
            if (executor != null)
            {
              if (batch.TimingRun)
              {
                executor.TimingRunFinished += this.OnTimingRunFinished;
              }
              executor.Continue(batch);
            }
          }

          this.NotifyScheduleUpdated();
          // During a timing run DoTimingRun waits on timingRunFinished instead, so waiting here
          // would block on the wrong event.
          if (!batch.TimingRun)
          {
            this.WaitUntilBatchFinished();
          }

          break;
        case ExecutionMode.CalculateSchedule:
          throw new InvalidOperationException("cannot run a batch with ExecutionMode.CalculateSchedule.");
        default:
          return;
      }
    }

    /// <summary>
    /// Runs only the timing sample's job through RunBatch, waits for OnTimingRunFinished, then
    /// drops that sample and its job from the batch. The remaining samples are then scheduled
    /// without it. Nothing happens if the sample's batch is not a Batch.
    /// </summary>
    private void DoTimingRun(ISample sample)
    {
      logger.Info("Start timing run.");
      var batch = sample.Batch as Batch;
      if (batch != null)
      {
        batch.TimingRun = true;
        batch.Jobs.Add(sample.Context.Environment.Job);
        this.RunBatch(batch);
        var scheduleExecutor = batch.Executor as ScheduleExecutor;
        if (scheduleExecutor != null)
        {
          // The handler is detached in finally so it does not stay on an executor that Continue
          // reuses. RunBatch attaches it before the executor starts.
          try
          {
            this.WaitUntilTimingRunFinished();
            batch.Samples.Remove(sample);
            batch.Jobs.Remove(sample.Context.Environment.Job);
          }
          finally
          {
            scheduleExecutor.TimingRunFinished -= this.OnTimingRunFinished;
          }
        }
        else
        {
          throw new PalInvalidOperationException("Prerequisites missing - can't execute a timing-run!");
        }
      }
    }

    /// <summary>
    /// Only requests an abort; the samples' executors or the later abort check carry it out.
    /// </summary>
    private void AbortBatches(IEnumerable<Batch> batches)
    {
      foreach (var batch in batches)
      {
        this.RequestAbortSamples(batch.Samples);
      }
    }

    private void RequestAbortSamples(IEnumerable<ISample> samples)
    {
      // Processes samples from last to first.
      foreach (var sample in samples.Reverse())
      {
        sample.RequestAbort();
      }
    }

    private void AbortSamples(IEnumerable<ISample> samples)
    {
      foreach (var sample in samples.Reverse())
      {
        sample.Status.Abort();
      }
    }

    /// <summary>
    /// The IsDone guard makes this run once per batch, although it is reached from executor events,
    /// AbortIfAbortRequested and ExecuteTimingRun. Samples are cleared only after listeners are
    /// notified, so handlers still see them.
    /// </summary>
    private void OnBatchFinished(object sender, BatchEventArgs args)
    {
      if (args.Batch.IsDone) return;
      args.Batch.IsDone = true;
      if (args.Batch.Executor != null)
      {
        args.Batch.Executor.BatchFinished -= OnBatchFinished;
      }

      this.batchFinished.Set();
      this.NotifyBatchFinished(args.Batch);
      args.Batch.Samples.Clear();
    }

    private void OnTimingRunFinished(object sender, BatchEventArgs args)
    {
      // Ignores events once the flag has been cleared, so a handler left attached cannot process
      // the same run twice.
      if (!args.Batch.TimingRun) return;
      logger.Info(args.Batch.TimingRunFailed ? "Timing-run failed!" : "Timing-run succeeded.");

      // On failure, the stored timing information for the first sample's method is deleted and
      // unfinished samples are cancelled, last first.
      if (args.Batch.TimingRunFailed && args.Batch.Samples.Any())
      {
        var sample = args.Batch.Samples.FirstOrDefault(s => s != null);
        if (sample != null)
        {
          TimingInformationStore.Instance.DeleteTimingInformation(sample.Script.MethodName, sample.Script.MethodHash);
        }

        // Iterates over a copy, so the loop does not walk the live sample collection while samples
        // are aborted.
        foreach (var j in args.Batch.Samples.Reverse().ToArray())
        {
          if (!j.State.IsFinal())
          {
            if (j.State == SampleState.Waiting || j.State == SampleState.Interlocked || j.State == SampleState.Blocked)
            {
              // A sample that is in a "wait-forever" state would keep us from finishing the batch.
              // Abort such samples here, letting us move on after processing timing-run problems.
              j.Status.Abort();
            }
            else
            {
              j.RequestAbort();
            }
          }
        }
      }

      args.Batch.TimingRun = false;
      args.Batch.TimingRunFinished = true;
      logger.Info("Triggering 'timingRunFinished'.");
      this.timingRunFinished.Set();
    }

    /// <summary>
    /// Runs SettleAfterRun and then UpdateTimingInfo for the finished job's sample; the result is
    /// discarded.
    /// </summary>
    private void OnJobFinished(object sender, JobEventArgs args)
    {
      this.ProcessAfterRun(args.Job.AssociatedSample);
    }

    /// <summary>
    /// Waits without a timeout.
    /// </summary>
    private bool WaitUntilBatchFinished()
    {
      return this.batchFinished.WaitOne();
    }

    private bool WaitUntilTimingRunFinished()
    {
      return this.timingRunFinished.WaitOne();
    }

    /// <summary>
    /// Logs the failure and refuses the sample with a message that includes its id.
    /// </summary>
    private void HandlePalException(ISample sample, PalException exception)
    {
      var message = string.Format("Sample.{0} processing failed. {1}", sample.SampleId, exception.Message);
      logger.ErrorException(message, exception);
      sample.Refuse(message);
    }

    /// <summary>
    /// Every mode gets preparation, sample checking and script resolution, in that order. Scheduled
    /// adds signal checks and timing calculation, CalculateSchedule adds only timing calculation,
    /// and NonScheduled adds nothing. Settings are read again for each batch.
    /// </summary>
    private IEnumerable<ISampleProcessor> GetCalculateTimingProcessors(Batch batch)
    {
      var processors = new List<ISampleProcessor>();
      processors.Add(new PrepareSample(batch.ClientId, this.schedulerController, this.MachineAccess,
                                       this.schedulerConfiguration, this._settingsProvider.ReadSettings(),
                                       this.batchQueue));
      processors.Add(new CheckSample(this));
      processors.Add(new ResolveSampleScript(this.MachineAccess));
      switch (batch.ExecutionMode)
      {
        case ExecutionMode.Scheduled:
          processors.Add(new CheckSignalSettings(this.ResourceAccess, this.MachineAccess));
          processors.Add(new CalculateSampleTimingInfo(this.ResourceAccess.GetAvailableResources()));
          break;
        case ExecutionMode.CalculateSchedule:
          processors.Add(new CalculateSampleTimingInfo(this.ResourceAccess.GetAvailableResources()));
          break;
        case ExecutionMode.NonScheduled:
          break;
      }

      return processors;
    }

    /// <summary>
    /// An empty list for NonScheduled makes Optimize succeed without processing anything.
    /// </summary>
    private IEnumerable<ISampleProcessor> GetPreSchedulingOptimizers(Batch batch)
    {
      var processors = new List<ISampleProcessor>();
      switch (batch.ExecutionMode)
      {
        case ExecutionMode.Scheduled:
        case ExecutionMode.CalculateSchedule:
          processors.Add(new CanOptimizeBatch(batch));
          processors.Add(new OptimizeWaitOverlapsMultiCore(batch, this.ResourceAccess.GetAvailableResources()));
          break;
        case ExecutionMode.NonScheduled:
          break;
      }

      return processors;
    }

    /// <summary>
    /// Used by OptimizeSchedule, which hands these processors the whole batch instead of single
    /// samples.
    /// </summary>
    private IEnumerable<ISampleProcessor> GetPostSchedulingOptimizers(Batch batch)
    {
      var processors = new List<ISampleProcessor>();
      switch (batch.ExecutionMode)
      {
        case ExecutionMode.Scheduled:
        case ExecutionMode.CalculateSchedule:
          processors.Add(new CalculatePreciseSampleTimingInformation(batch.Jobs));
          break;
        case ExecutionMode.NonScheduled:
          break;
      }

      return processors;
    }

    /// <summary>
    /// Buffer time is handled before the schedule is calculated.
    /// </summary>
    private IEnumerable<ISampleProcessor> GetSchedulingProcessors(Batch batch)
    {
      var processors = new List<ISampleProcessor>();
      switch (batch.ExecutionMode)
      {
        case ExecutionMode.Scheduled:
        case ExecutionMode.CalculateSchedule:
          processors.Add(new HandleBufferTime(this.ResourceAccess.GetAvailableResources()));
          processors.Add(new CalculateSchedule(batch.Jobs));
          break;
        case ExecutionMode.NonScheduled:
          break;
      }

      return processors;
    }

    private IEnumerable<ISampleProcessor> GetPrepareRunProcessors(Batch batch)
    {
      var processors = new List<ISampleProcessor>();
      switch (batch.ExecutionMode)
      {
        case ExecutionMode.Scheduled:
        case ExecutionMode.CalculateSchedule:
          processors.Add(new PrepareForRun(batch.Jobs));
          break;
        case ExecutionMode.NonScheduled:
          break;
      }

      return processors;
    }

    /// <summary>
    /// A new list, and thus new processor instances, is built on each call.
    /// </summary>
    private IEnumerable<ISampleProcessor> GetPostProcessors()
    {
      return new List<ISampleProcessor>
             {
               new SettleAfterRun(),
               new UpdateTimingInfo(),
             };
    }

    /// <summary>
    /// A first pass computes timing for every sample. If the first sample requests a timing run,
    /// that run executes next, and then timing is recalculated for the other samples that requested
    /// a run with the same method hash.
    /// </summary>
    private bool CalculateTimingInformation(Batch batch, out string errorMessage)
    {
      errorMessage = string.Empty;
      var samples = batch.Samples.ToArray();
      var result = this.CalculateTimingInternal(batch, samples);
      if (!result) return false;
      bool batchRefused;
      IEnumerable<ISample> timingRunSamplesNeedUpdateTiming;
      var hasTimingRunSample = this.AnalyseTimingRunRequest(batch, samples, out batchRefused,
                                                            out timingRunSamplesNeedUpdateTiming);
      if (batchRefused)
      {
        errorMessage = ModelTranslations.FormatMessage(MessagesKeys.BatchProcessor_TimingRunOnlyFirstSample, new List<object>());
        return false;
      }
        
      if (hasTimingRunSample)
      {
        // AnalyseTimingRunRequest only reports a timing run when the first sample requested it, so
        // First is the timing-run sample.
        var timingRunSample = samples.First();
        result = result && this.ExecuteTimingRun(batch, timingRunSample);
        if (!result)return false;
        result = result && this.CalculateTimingInternal(batch, timingRunSamplesNeedUpdateTiming);
      }

      return result;
    }

    /// <summary>
    /// A failed sample sets the result to false but does not stop the loop. A PalException refuses
    /// the sample without changing the result, and an empty processor list counts as failure.
    /// </summary>
    private bool CalculateTimingInternal(Batch batch, IEnumerable<ISample> samples)
    {
      var p = this.GetCalculateTimingProcessors(batch);
      if (p.Any())
      {
        var calculateTimingPipeline = p.BuildProcessingPipeline();
        var success = true;
        foreach (var sample in samples)
        {
          var sw = Stopwatch.StartNew();
          try
          {
            if (!calculateTimingPipeline.ProcessSample(sample))
            {
              success = false;
              sw.Stop();
              logger.Info(
                string.Format("Sample.{0}.{1}.MethodHash='{2}' processing failed: {3}. ",
                              sample.SampleId, sample.State, sample.Script.MethodHash, sample.Context.ErrorLogger.LastErrorReason));
            }
            else
            {
              sw.Stop();
              logger.Info(string.Format("Sample.{0}.{1}.MethodHash='{2}': processed successfully in {3} ms.",
                                        sample.SampleId, sample.State, sample.Script.MethodHash, sw.ElapsedMilliseconds));
            }
          }
          catch (PalException ex)
          {
            this.HandlePalException(sample, ex);
          }
          finally
          {
            sw.Stop();
          }
        }
        
        return success;
      }

      return false;
    }

    /// <summary>
    /// When the run leaves the batch without samples, or the run did not succeed, the batch is
    /// finished here and the result is TimingRunSucceeded. A one-sample batch always ends here,
    /// because DoTimingRun removes that sample.
    /// </summary>
    private bool ExecuteTimingRun(Batch batch, ISample timingRunsample)
    {
      var success = true;
      try
      {
        this.DoTimingRun(timingRunsample);
        if (!batch.Samples.Any() || !batch.TimingRunSucceeded)
        {
          success = batch.TimingRunSucceeded;
          this.OnBatchFinished(this, new BatchEventArgs(batch));
        }
      }
      catch (PalException ex)
      {
        this.HandlePalException(timingRunsample, ex);
        success = false;
      }

      return success;
    }

    /// <summary>
    /// Only the first sample may request a timing run. Example: A(h1, run), B(h1, run) and C(h1, no
    /// run) give hash h1, list [B] and true. If only B requests a run, its hash differs from the
    /// empty hash, so the batch is refused. A later request with another hash also refuses the
    /// batch and clears the list.
    /// </summary>
    private bool AnalyseTimingRunRequest(Batch batch, IEnumerable<ISample> samples, out bool batchRefused, out IEnumerable<ISample> timingRunSamplesNeedUpdateTiming)
    {
      var samplesNeedUpdateTiming = new List<ISample>();
      
      batchRefused = false;
      var first = true;
      var methodHash = string.Empty;
      foreach (var t in samples)
      {
        if (this.IsTimingRunRequested(batch, t))
        {
          if (first)
          {
            methodHash = t.Script.MethodHash;
          }
          else if (methodHash == t.Script.MethodHash)
          {
            samplesNeedUpdateTiming.Add(t);
          }
          else
          {
            samplesNeedUpdateTiming.Clear();
            batchRefused = true;
          }
        }

        // Cleared after the first sample whether or not it requested a run.
        first = false;
      }

      timingRunSamplesNeedUpdateTiming = samplesNeedUpdateTiming.ToArray();
      // True only when the first sample requested a run and nothing was refused.
      return methodHash != string.Empty && !batchRefused;
    }

    /// <summary>
    /// Wraps the message in a scheduler exception, so each refusal is logged as an error with the
    /// sample id.
    /// </summary>
    private void RefuseSamples(IEnumerable<ISample> samples, string message)
    {
      foreach (var s in samples)
      {
        this.HandlePalException(s, new PalSchedulerException(message));
      }
    }

    /// <summary>
    /// Schedule-only batches never trigger a timing run, whatever the job requests.
    /// </summary>
    private bool IsTimingRunRequested(Batch batch, ISample sample)
    {
      return sample.Context.Environment.Job.DoTimingRun && batch.ExecutionMode != ExecutionMode.CalculateSchedule;
    }

    /// <summary>
    /// Same per-sample loop as the timing stage, but an empty processor list counts as success.
    /// </summary>
    private bool Optimize(Batch batch)
    {
      var success = true;
      var samples = batch.Samples.ToArray();
      var preSchedulingOptimizers = this.GetPreSchedulingOptimizers(batch);
      if (preSchedulingOptimizers.Any())
      {
        var pipeline = preSchedulingOptimizers.BuildProcessingPipeline();
        foreach (var sample in samples)
        {
          var sw = Stopwatch.StartNew();
          try
          {
            if (!pipeline.ProcessSample(sample))
            {
              success = false;
              sw.Stop();
              logger.Info(
                string.Format("Sample.{0}.{1}.MethodHash='{2}' processing failed: {3}. ",
                              sample.SampleId, sample.State, sample.Script.MethodHash, sample.Context.ErrorLogger.LastErrorReason));
            }
            else
            {
              sw.Stop();
              logger.Info(string.Format("Sample.{0}.{1}.MethodHash='{2}': processed successfully in {3} ms.",
                                        sample.SampleId, sample.State, sample.Script.MethodHash, sw.ElapsedMilliseconds));
            }
          }
          catch (PalException ex)
          {
            this.HandlePalException(sample, ex);
          }
          finally
          {
            sw.Stop();
          }
        }
      }

      return success;
    }

    /// <summary>
    /// Returns true without logging when the mode has no post-scheduling processors.
    /// </summary>
    private bool OptimizeSchedule(Batch batch)
    {
      var sw = Stopwatch.StartNew();
      try
      {
        var optimizers = this.GetPostSchedulingOptimizers(batch);
        if (optimizers.Any())
        {
          var success = this.ProcessSampleBatch(batch, optimizers);
          sw.Stop();
          logger.Info(string.Format("Whole schedule for batch '{0}' opimized: processed successfully in {1} ms.",
                                    batch.BatchId, sw.ElapsedMilliseconds));
          return success;
        }

        return true;
      }
      finally
      {
        sw.Stop();
      }
    }

    /// <summary>
    /// Each processor handles the whole batch. A failure or PalException marks the result false but
    /// does not skip later processors.
    /// </summary>
    private bool ProcessSampleBatch(Batch batch, IEnumerable<ISampleProcessor> sampleProcessors)
    {
      var success = true;

      foreach (var processor in sampleProcessors)
      {
        var sw = Stopwatch.StartNew();
        try
        {
          var r = processor.ProcessBatch(batch);
          if (!r)
          {
            success = false;
            sw.Stop();
            logger.Info(string.Format(
              "{1}: Batch.{0} processing failed.", batch.BatchId, processor.GetType().Name));
          }

          sw.Stop();
          logger.Info(string.Format(
            "{1}: Batch.{0} processed successfully in {2} ms.", batch.BatchId, processor.GetType().Name,
            sw.ElapsedMilliseconds));
        }
        catch (PalException ex)
        {
          var message = string.Format(
            "{1}: Batch.{0} processing failed. {2}", batch.BatchId, processor.GetType().Name, ex.Message);
          logger.ErrorException(
            message, ex);
          success = false;
        }
      }

      return success;
    }

    /// <summary>
    /// Same per-sample loop, with buffer handling and schedule calculation; an empty list succeeds.
    /// </summary>
    private bool CalculateSchedule(Batch batch)
    {
      var success = true;
      var samples = batch.Samples.ToArray();
      var schedulingProcessors = this.GetSchedulingProcessors(batch).ToArray();
      if (schedulingProcessors.Any())
      {
        var schedulingPipeline = schedulingProcessors.BuildProcessingPipeline();
        foreach (var sample in samples)
        {
          var sw = Stopwatch.StartNew();
          try
          {
            if (!schedulingPipeline.ProcessSample(sample))
            {
              success = false;
              sw.Stop();
              logger.Info(
                string.Format("Sample.{0}.{1}.MethodHash='{2}' processing failed: {3}. ",
                              sample.SampleId, sample.State, sample.Script.MethodHash, sample.Context.ErrorLogger.LastErrorReason));
            }
            else
            {
              sw.Stop();
              logger.Info(string.Format("Sample.{0}.{1}.MethodHash='{2}': processed successfully in {3} ms.",
                                        sample.SampleId, sample.State, sample.Script.MethodHash, sw.ElapsedMilliseconds));
            }
          }
          catch (PalException ex)
          {
            this.HandlePalException(sample, ex);
          }

          sw.Stop();
        }
      }

      return success;
    }

    /// <summary>
    /// An empty list, as for NonScheduled, counts as success.
    /// </summary>
    private bool PrepareForRun(Batch batch)
    {
      var success = true;
      var samples = batch.Samples.ToArray();
      var runPreparationProcessors = this.GetPrepareRunProcessors(batch).ToArray();
      if (runPreparationProcessors.Any())
      {
        var preparationPipeline = runPreparationProcessors.BuildProcessingPipeline();
        foreach (var sample in samples)
        {
          var sw = Stopwatch.StartNew();
          try
          {
            if (!preparationPipeline.ProcessSample(sample))
            {
              success = false;
              sw.Stop();
              logger.Info(
                string.Format("Sample.{0}.{1}.MethodHash='{2}' processing failed: {3}. ",
                              sample.SampleId, sample.State, sample.Script.MethodHash, sample.Context.ErrorLogger.LastErrorReason));
            }
            else
            {
              sw.Stop();
              logger.Info(string.Format("Sample.{0}.{1}.MethodHash='{2}': processed successfully in {3} ms.",
                                        sample.SampleId, sample.State, sample.Script.MethodHash, sw.ElapsedMilliseconds));
            }
          }
          catch (PalException ex)
          {
            this.HandlePalException(sample, ex);
          }

          sw.Stop();
        }
      }

      return success;
    }

    /// <summary>
    /// Called from the executor's job-finished event, so it builds a fresh pipeline for each job.
    /// </summary>
    private bool ProcessAfterRun(ISample sample)
    {
      var processingPipeline = this.GetPostProcessors().BuildProcessingPipeline();
      return processingPipeline.ProcessSample(sample);
    }

    /// <summary>
    /// Returns an empty list when nothing is scheduled, otherwise the current batch's own job list
    /// rather than a new one.
    /// </summary>
    internal JobList ReadSchedule()
    {
      if (currentBatch == null || currentBatch.Jobs == null || !currentBatch.Jobs.ActionBlocks.Any())
        return new JobList();
      return currentBatch.Jobs;
    }

    private void NotifyScheduleUpdated()
    {
      this.schedulerController.NotifyScheduleUpdated(EventArgs.Empty);
    }

    public void AddBatch(Batch batch)
    {
      this.batchQueue.Enqueue(batch);
    }

    /// <summary>
    /// Goes ahead of normal batches; Shutdown uses it for the terminate batch.
    /// </summary>
    public void AddPriorityBatch(Batch batch)
    {
      this.batchQueue.EnqueueTopPriority(batch);
    }

    /// <summary>
    /// While the current batch is unfinished, the worker backs off for 500 ms instead of dequeuing
    /// if the queue is empty or if either batch is Scheduled. Example: a running NonScheduled batch
    /// followed by a queued NonScheduled one is dequeued at once, while a queued Scheduled one
    /// waits.
    /// </summary>
    public bool GetNextBatch(out Batch batch)
    {
      batch = null;
      var sleep = false;

      if (currentBatch != null && !currentBatch.IsDone)
      {
        Batch nextBatch;
        var isPeekSuccessful = this.batchQueue.TryPeek(out nextBatch);
        // A schedule-only current batch never holds back a queued batch.
        if (isPeekSuccessful && currentBatch.ExecutionMode != ExecutionMode.CalculateSchedule)
        {
          // If either is a Scheduled batch, the new one waits for the current to be finished.
          if (currentBatch.ExecutionMode == ExecutionMode.Scheduled
              || nextBatch.ExecutionMode == ExecutionMode.Scheduled)
          {
            sleep = true;
          }
        }

        if (nextBatch == null)
        {
          // A running batch is blocking the queue. Wait for it to finish.
          sleep = true;
        }
      }

      if (sleep)
      {
        Thread.Sleep(500);
        return false;
      }

      // Waits up to 1500 ms; the out value is null when nothing arrived.
      this.batchQueue.WaitAndDequeue(1500, out batch);
      return batch != null;
    }

    /// <summary>
    /// Only schedule executors hold a schedule; sequence executors are left alone.
    /// </summary>
    public void DeleteSchedule()
    {
      if (currentBatch != null && currentBatch.Executor is ScheduleExecutor)
      {
        ((ScheduleExecutor)currentBatch.Executor).DeleteSchedule();
      }
    }

    /// <summary>
    /// Empty unless an executor is present and reports that it is running.
    /// </summary>
    public SampleExecutionStatus GetExecutionStatus(string clientId)
    {
      if (this.currentBatch != null && this.currentBatch.Executor != null && this.currentBatch.Executor.IsRunning)
      {
        return this.currentBatch.Executor.GetExecutionStatus(clientId);
      }

      return SampleExecutionStatus.Empty;
    }

    /// <summary>
    /// Unlike GetExecutionStatus, an executor that has stopped running is still asked.
    /// </summary>
    public SequenceStatus GetSequenceStatus(string clientId)
    {
      if (this.currentBatch == null || this.currentBatch.Executor == null) return null;
      return this.currentBatch.Executor.GetSequenceStatus(clientId);
    }

    /// <summary>
    /// A sample id passes when the local list holds it as unique and no other pending sample of the
    /// same client uses it.
    /// </summary>
    public bool CheckSampleId(ISample sample)
    {
      return (this.localSampleList.IsSampleUnique(sample) && !this.ExistsSampleId(sample.Context.ClientId, sample.SampleId));
    }

    /// <summary>
    /// One match in the current batch is tolerated, but a match in any queued batch is not.
    /// Example: two samples "S1" from client X in the current batch count as a duplicate, while one
    /// does not.
    /// </summary>
    private bool ExistsSampleId(string clientId, string sampleId)
    {
      Func<ISample, bool> sampleForClientWith =
        sample => sample.Context.ClientId == clientId && sample.SampleId == sampleId;

      return currentBatch.Samples.Count(sampleForClientWith) > 1 || this.batchQueue.Any(sampleForClientWith);
    }

    private void ClearCache()
    {
      MachineAccess.ClearCache();
    }

    /// <summary>
    /// Suppressed once shutdown is requested; BatchFinished is not.
    /// </summary>
    private void NotifyBatchRunning(Batch batch)
    {
      if (!this.shutdownRequested)
      {
        if (this.BatchExecuting != null)
        {
          this.BatchExecuting(this, new BatchEventArgs(batch));
        }
      }
    }

    private void NotifyBatchFinished(Batch batch)
    {
      if (this.BatchFinished != null)
      {
        this.BatchFinished(this, new BatchEventArgs(batch));
      }
    }
  }
}

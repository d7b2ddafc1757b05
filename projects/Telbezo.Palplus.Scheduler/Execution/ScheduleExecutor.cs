/*
 * Drives a scheduled batch of jobs from a periodic clock. Run, or Continue after a timing run,
 * sets up the batch state under syncRoot and starts the clock. Each OnTick goes through the
 * unfinished jobs in start-time order: Advance starts the next due block of each, CheckJitter
 * checks the running robot blocks for overrun, and jobs that finished are reported. The robot is
 * shared through runningSegment, which Advance fills and OnActionBlockFinished empties when the
 * first block of the segment ends. The abort and delete methods only request aborts, and the next
 * tick settles the jobs. Once every job has finished, the clock stops and either TimingRunFinished
 * is raised or FinishBatch tears the batch down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Runs a scheduled batch: the action blocks of its jobs start at their scheduled times (relative to the
    /// start of the batch), each after its predecessor in the job, and the robot runs one block at a time.
    /// A robot block runs the job's sample script up to its next WaitOverlap/SetBusy (or its end); the
    /// consecutive robot blocks of a job run as one segment of the script. The other blocks finish by
    /// themselves after their duration. A robot block that runs longer than scheduled postpones the schedule
    /// through the jitter strategy.
    /// </summary>
    internal sealed class ScheduleExecutor : BatchExecutor, IDisposable
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ScheduleExecutor).FullName);

        private const int TickInterval = 500;

        /// <summary>
        /// Guards batch, finishedJobs, jitteringActionBlocks and runningSegment, which the clock's
        /// ticks and callers of the public methods share.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly Guid clientId;
        private readonly SchedulerController schedulerController;
        private readonly IEnumerable<Resource> resources;
        private readonly IMachineLayerAccess machineLayerAccess;
        private readonly ICleanupControl cleanup;
        private readonly IResourceLocking locking;
        private readonly ISchedulerSettingsProvider settingsProvider;
        /// <summary>
        /// Jobs already settled. OnTick skips them, and the batch is complete when all its jobs are
        /// in this set.
        /// </summary>
        private readonly HashSet<Job> finishedJobs = new HashSet<Job>();
        /// <summary>
        /// Ids of action blocks that are now running past their scheduled end; an id is removed
        /// when its block finishes. The set is reported in the execution status.
        /// </summary>
        private readonly HashSet<int> jitteringActionBlocks = new HashSet<int>();

        private Batch batch;
        private Clock clock;
        private IJitterStrategy jitterStrategy;
        private SignalEventCollector signalEventCollector;
        private ActivityScheduler activityScheduler;

        /// <summary>
        /// The robot blocks of the segment that runs now (the first one runs the script); empty when the
        /// robot is free.
        /// </summary>
        private List<ActionBlock> runningSegment = new List<ActionBlock>();

        public ScheduleExecutor(Guid clientId, SchedulerController schedulerController, IEnumerable<Resource> resources,
            IMachineLayerAccess machineLayerAccess, ICleanupControl cleanup, IResourceLocking locking,
            ISchedulerSettingsProvider settingsProvider)
        {
            // Only the controller and the machine layer access are required. Resources, cleanup,
            // locking and the settings provider may be null, and every use of them checks for
            // that.
            if (schedulerController == null)
            {
                throw new ArgumentNullException("schedulerController");
            }

            if (machineLayerAccess == null)
            {
                throw new ArgumentNullException("machineLayerAccess");
            }

            this.clientId = clientId;
            this.schedulerController = schedulerController;
            this.resources = resources;
            this.machineLayerAccess = machineLayerAccess;
            this.cleanup = cleanup;
            this.locking = locking;
            this.settingsProvider = settingsProvider;
        }

        /// <summary>
        /// Raised when a job has finished (all its blocks finished and its sample ended).
        /// </summary>
        public event EventHandler<JobEventArgs> JobFinished;

        /// <summary>
        /// Raised when the job of a timing run has finished; the batch goes on with <see cref="Continue"/>.
        /// </summary>
        public event EventHandler<BatchEventArgs> TimingRunFinished;

        public override void Run(Batch batchToRun)
        {
            if (batchToRun == null)
            {
                throw new ArgumentNullException("batchToRun");
            }

            lock (syncRoot)
            {
                batch = batchToRun;
                IsRunning = true;
                // Per-batch state is reset, so nothing from an earlier batch on this executor
                // carries over.
                finishedJobs.Clear();
                jitteringActionBlocks.Clear();
                runningSegment = new List<ActionBlock>();

                signalEventCollector = new SignalEventCollector(clientId, machineLayerAccess);
                signalEventCollector.Start();
                activityScheduler = new ActivityScheduler(machineLayerAccess, signalEventCollector);
                activityScheduler.Startup();
                batch.ActivityScheduler = activityScheduler;

                // The lock is requested only if it is not already held; without it the schedule
                // still runs and only a warning is logged.
                if (locking != null && !locking.HasRobotLock(SchedulerKind.OverlappingScheduler) && !locking.AcquireLock(SchedulerKind.OverlappingScheduler))
                {
                    logger.Warn("The robot lock is held by another client; the schedule runs without it.");
                }

                // A new jitter strategy is created over this batch's jobs. StartTime becomes the
                // zero point for all job and block times, which are counted in seconds from it.
                jitterStrategy = new JitterTherapyWithBuffer(batch.Jobs);
                batch.StartTime = DateTime.Now;
                logger.Info("Batch.{0}: schedule of {1} jobs started{2}.", batch.BatchId, batch.Jobs.Count, batch.TimingRun ? " (timing run)" : string.Empty);
            }

            // The event is raised and the clock started after the lock is released, so handlers do
            // not run while syncRoot is held.
            schedulerController.NotifyScheduleExecutionEvent(new ScheduleEventArgs(ScheduleRuntimeEvent.ExecutionStarted, 0, DateTime.Now));
            StartClock();
        }

        /// <summary>
        /// Goes on with the remaining jobs of the batch after its timing run; their times count from now.
        /// </summary>
        public void Continue(Batch batchToContinue)
        {
            if (batchToContinue == null)
            {
                throw new ArgumentNullException("batchToContinue");
            }

            lock (syncRoot)
            {
                // Unlike Run, this keeps the signal collector, the activity scheduler and
                // finishedJobs as they were; only the jitter strategy and the zero point are new.
                // A job with StartTime 30 therefore starts 30 s after this call.
                batch = batchToContinue;
                IsRunning = true;
                jitterStrategy = new JitterTherapyWithBuffer(batch.Jobs);
                batch.StartTime = DateTime.Now;
                logger.Info("Batch.{0}: schedule continues with {1} jobs.", batch.BatchId, batch.Jobs.Count);
            }

            StartClock();
        }

        /// <summary>
        /// Deletes the part of the schedule that has not started: the jobs whose sample has not started are
        /// aborted.
        /// </summary>
        public void DeleteSchedule()
        {
            // A job counts as started once any of its blocks has left Pending; started jobs are
            // left to run.
            foreach (var job in GetJobs().Where(job => !HasStarted(job)))
            {
                logger.Info("Deleting Job.{0} from the schedule.", job.Id);
                job.AssociatedSample.RequestAbort();
            }
        }

        public override void AbortAll()
        {
            AbortAll(AbortOrigin.User);
        }

        public override void AbortAll(AbortOrigin origin)
        {
            logger.Info("Aborting all jobs of the schedule ({0}).", origin);
            Abort(job => true, true);
        }

        public override void AbortByClientId(string clientIdToAbort)
        {
            // Matches the client id stored in the sample's context. Running jobs of that client
            // are aborted too, whereas StopByClientId leaves them alone.
            Abort(job => job.AssociatedSample.Context.ClientId == clientIdToAbort, true);
        }

        public override void AbortByRolename(string roleName)
        {
            Abort(job => job.AssociatedSample.Context.ClientRoleName == roleName, true);
        }

        public override void StopByClientId(string clientIdToStop)
        {
            Abort(job => job.AssociatedSample.Context.ClientId == clientIdToStop, false);
        }

        public override SampleExecutionStatus GetExecutionStatus(string clientIdOfStatus)
        {
            // A null or empty id selects the jobs of all clients.
            var jobs = GetJobs().Where(job => string.IsNullOrEmpty(clientIdOfStatus) || job.AssociatedSample.Context.ClientId == clientIdOfStatus).ToList();
            lock (syncRoot)
            {
                return new SampleExecutionStatus
                {
                    IsRunning = IsRunning,
                    ExecutionStartTime = batch != null ? batch.StartTime : DateTime.MinValue,
                    SampleStates = jobs.Select(job => new SampleStateInfo(job.AssociatedSample.Context.ClientId, job.AssociatedSample.SampleId, job.AssociatedSample.State)).ToList(),
                    JitteringActionBlocks = jitteringActionBlocks.ToList()
                };
            }
        }

        public override SequenceStatus GetSequenceStatus(string clientIdOfStatus)
        {
            DateTime start;
            lock (syncRoot)
            {
                if (batch == null)
                {
                    return SequenceStatus.Empty;
                }

                start = batch.StartTime;
            }

            // Jobs are sorted by start time, so current is the earliest started and unfinished
            // job, and next is the earliest job not yet started. Times are seconds from the batch
            // start: if the latest job EndTime is 120, the sequence ends 120 s after StartTime.
            var jobs = GetJobs().Where(job => string.IsNullOrEmpty(clientIdOfStatus) || job.AssociatedSample.Context.ClientId == clientIdOfStatus).OrderBy(job => job.StartTime).ToList();
            var current = jobs.FirstOrDefault(job => HasStarted(job) && !IsFinished(job));
            var next = jobs.FirstOrDefault(job => !HasStarted(job));
            return new SequenceStatus
            {
                StartTime = start,
                EndTime = jobs.Any() ? start.AddSeconds(jobs.Max(job => job.EndTime)) : start,
                CurrentSample = ToStateInfo(current, start),
                NextSample = ToStateInfo(next, start)
            };
        }

        public void Dispose()
        {
            StopClock();
        }

        private static SampleStateInfo ToStateInfo(Job job, DateTime start)
        {
            if (job == null)
            {
                return SampleStateInfo.Empty;
            }

            var sample = job.AssociatedSample;
            return new SampleStateInfo(sample.Context.ClientId, sample.SampleId, sample.State)
            {
                StartTime = start.AddSeconds(job.StartTime),
                EndTime = start.AddSeconds(job.EndTime)
            };
        }

        private IList<Job> GetJobs()
        {
            lock (syncRoot)
            {
                // Returns a copy, so callers can iterate over it while a tick changes the batch.
                return batch == null ? new List<Job>() : batch.Jobs.ToList();
            }
        }

        private bool IsFinished(Job job)
        {
            lock (syncRoot)
            {
                return finishedJobs.Contains(job);
            }
        }

        private static bool HasStarted(Job job)
        {
            return job.ActionBlocks.Any(ab => ab.State != ActionBlockState.Pending);
        }

        /// <summary>
        /// Aborts the samples of the jobs that match; with <paramref name="includeRunning"/> false only those
        /// that have not started.
        /// </summary>
        private void Abort(Func<Job, bool> match, bool includeRunning)
        {
            // Jobs that are already settled are skipped.
            foreach (var job in GetJobs().Where(job => !IsFinished(job) && match(job)))
            {
                if (includeRunning || !HasStarted(job))
                {
                    job.AssociatedSample.RequestAbort();
                }
            }

            // The aborted jobs are settled at the next tick.
        }

        private void StartClock()
        {
            // Any old clock is stopped first, so only one clock drives OnTick.
            StopClock();
            clock = new Clock("ScheduleExecutor", false, TickInterval);
            clock.Tick += OnTick;
            clock.Start();
        }

        private void StopClock()
        {
            var oldClock = clock;
            // The field is cleared before the old clock is unhooked and stopped.
            clock = null;
            if (oldClock != null)
            {
                oldClock.Tick -= OnTick;
                oldClock.Stop();
                oldClock.Dispose();
            }
        }

        private void OnTick(object sender, EventArgs e)
        {
            var finished = new List<Job>();
            Batch currentBatch;
            lock (syncRoot)
            {
                currentBatch = batch;
                if (currentBatch == null || !IsRunning)
                {
                    return;
                }

                // Whole seconds since the batch start, truncated: 12.9 s counts as 12.
                var elapsed = (int)(DateTime.Now - currentBatch.StartTime).TotalSeconds;
                // Jobs are advanced in start-time order, so when two jobs want the robot on the
                // same tick, the one scheduled earlier gets it.
                foreach (var job in currentBatch.Jobs.ToList().OrderBy(job => job.StartTime))
                {
                    if (finishedJobs.Contains(job))
                    {
                        continue;
                    }

                    if (Advance(job, elapsed))
                    {
                        finishedJobs.Add(job);
                        job.IsDone = true;
                        finished.Add(job);
                    }
                }

                CheckJitter(elapsed);
            }

            // Finished jobs are reported outside the lock, because OnJobFinished can wait up to
            // about five seconds for an execution log and raises events.
            foreach (var job in finished)
            {
                OnJobFinished(job, currentBatch);
            }

            lock (syncRoot)
            {
                // Only when every job is settled does the clock stop; otherwise this tick ends
                // here.
                if (currentBatch.Jobs.All(job => finishedJobs.Contains(job)) && IsRunning)
                {
                    IsRunning = !currentBatch.TimingRun;
                    StopClock();
                }
                else
                {
                    return;
                }
            }

            // A timing run stops here and waits for Continue; any other batch is torn down.
            if (currentBatch.TimingRun)
            {
                var handler = TimingRunFinished;
                if (handler != null)
                {
                    handler(this, new BatchEventArgs(currentBatch));
                }

                return;
            }

            FinishBatch(currentBatch);
        }

        /// <summary>
        /// Starts the blocks of the job that are due; returns true when the job has finished.
        /// </summary>
        private bool Advance(Job job, int elapsed)
        {
            var sample = job.AssociatedSample;
            var blocks = job.ActionBlocks.ToList();
            var robotOfJobRuns = runningSegment.Any(ab => ab.AssociatedJob == job);

            // While a robot segment of this job still runs, its blocks are left untouched until
            // the segment finishes.
            if (sample.State.IsFinal() && !robotOfJobRuns)
            {
                // The script has ended. When it failed or was aborted, the blocks that did not run are dropped;
                // when it is done, only its robot blocks are, and the others (e.g. the analysis) run on.
                var failed = sample.State != SampleState.Done;
                foreach (var ab in blocks.Where(ab => !ab.IsFinished && (failed || ab is RobotActionBlock)))
                {
                    if (ab.State == ActionBlockState.Running)
                    {
                        ab.Finish();
                    }
                    else
                    {
                        ab.State = ActionBlockState.Done;
                    }
                }

                if (failed)
                {
                    return true;
                }
            }

            // Only the first unfinished block is considered, so the blocks of a job run strictly
            // in order.
            var index = blocks.FindIndex(ab => !ab.IsFinished);
            if (index < 0)
            {
                // All blocks ran; the job ends with its sample.
                return sample.State.IsFinal();
            }

            var next = blocks[index];
            // The block must still be pending and due. For a job with StartTime 40 and a block
            // with StartTime 15, the block starts on the first tick where elapsed is at least 55.
            if (next.State != ActionBlockState.Pending || elapsed < job.StartTime + next.StartTime)
            {
                return false;
            }

            if (next.Type.IsRobotActionBlock() || next is RobotActionBlock)
            {
                if (runningSegment.Count > 0)
                {
                    // The robot is busy with another job.
                    return false;
                }

                // The consecutive robot blocks run as one segment of the script.
                var segment = blocks.Skip(index).TakeWhile(ab => ab is RobotActionBlock).ToList();
                // Suppose the blocks are R1 and R2 for the robot, then A for the analysis. The
                // segment is R1 and R2: R1 runs the script, while R2 is only marked Running and is
                // finished when R1 ends. The next tick then reaches A.
                runningSegment = segment;
                foreach (var ab in segment)
                {
                    ab.ActionBlockFinished += OnActionBlockFinished;
                }

                StartBlock(segment[0], elapsed, job);
                foreach (var ab in segment.Skip(1))
                {
                    ab.State = ActionBlockState.Running;
                    NotifyActionBlock(ScheduleRuntimeEvent.ActionBlockStarted, ab);
                }
            }
            else
            {
                next.ActionBlockFinished += OnActionBlockFinished;
                StartBlock(next, elapsed, job);
            }

            return false;
        }

        private void StartBlock(ActionBlock actionBlock, int elapsed, Job job)
        {
            logger.Debug("Starting {0} at {1} s.", actionBlock.ToLogString(), elapsed);
            // Only the job's first robot block prepares the sample and stamps its start time. At
            // that call every robot block of the job is still Pending, whereas later segments find
            // an earlier robot block that is not.
            if (actionBlock is RobotActionBlock && !HasStartedScript(job))
            {
                var sample = job.AssociatedSample;
                schedulerController.PrepareExecution(sample);
                sample.Context.ExecutionStartTime = DateTime.Now;
            }

            // The execution of a block that takes the job's time is relative to the batch start.
            actionBlock.Execute(Math.Max(elapsed, 0));
            NotifyActionBlock(ScheduleRuntimeEvent.ActionBlockStarted, actionBlock);
        }

        private static bool HasStartedScript(Job job)
        {
            return job.ActionBlocks.Any(ab => ab is RobotActionBlock && ab.State != ActionBlockState.Pending);
        }

        private void OnActionBlockFinished(object sender, ActionBlockStatusEventArgs args)
        {
            var actionBlock = args.ActionBlock;
            // The handler is removed first, so each block is handled only once.
            actionBlock.ActionBlockFinished -= OnActionBlockFinished;
            List<ActionBlock> segmentRest = null;
            lock (syncRoot)
            {
                jitteringActionBlocks.Remove(actionBlock.Id);
                // Only the end of the segment's first block frees the robot. The remaining blocks
                // are finished after the lock is released.
                if (runningSegment.Count > 0 && ReferenceEquals(runningSegment[0], actionBlock))
                {
                    // The script reached its next wait (or its end): the whole segment is done.
                    segmentRest = runningSegment.Skip(1).ToList();
                    runningSegment = new List<ActionBlock>();
                }
            }

            NotifyActionBlock(ScheduleRuntimeEvent.ActionBlockFinished, actionBlock);
            if (segmentRest != null)
            {
                foreach (var ab in segmentRest.Where(ab => !ab.IsFinished))
                {
                    ab.Finish();
                }
            }
        }

        /// <summary>
        /// Reports the robot blocks that run longer than scheduled and postpones the schedule for them.
        /// </summary>
        private void CheckJitter(int elapsed)
        {
            foreach (var ab in runningSegment.Where(ab => ab.IsRunning))
            {
                // A block overruns once elapsed passes the job start plus the block's EndTime. For
                // a job starting at 40 with a block EndTime of 90, the overrun begins at an
                // elapsed time of 91.
                if (elapsed > ab.AssociatedJob.StartTime + ab.EndTime)
                {
                    // HandleJitter is called on every tick of the overrun, but the jitter event is
                    // sent only on the first, when Add returns true.
                    var isNew = jitteringActionBlocks.Add(ab.Id);
                    try
                    {
                        // A failing strategy is only logged, so the tick goes on.
                        jitterStrategy.HandleJitter(ab, TimeSpan.FromSeconds(elapsed));
                    }
                    catch (Exception ex)
                    {
                        logger.WarnException("The schedule could not be adapted to the jittering " + ab.ToLogString(), ex);
                    }

                    if (isNew)
                    {
                        NotifyActionBlock(ScheduleRuntimeEvent.ActionBlockJitters, ab);
                    }
                }
            }
        }

        private void OnJobFinished(Job job, Batch batchOfJob)
        {
            var sample = job.AssociatedSample;
            logger.Info("Job.{0} finished, Sample.{1} is {2}.", job.Id, sample.SampleId, sample.State);
            sample.Context.ExecutionEndTime = DateTime.Now;
            // Only a job marked for the timing run, in a batch that is a timing run, is measured.
            if (batchOfJob.TimingRun && job.DoTimingRun)
            {
                batchOfJob.TimingRunTime = MeasureTimingRun(job);
                batchOfJob.TimingRunJobTime = sample.Context.ExecutionEndTime - sample.Context.ExecutionStartTime;
            }

            // The execution log is closed when the script ends; wait for it briefly.
            WaitForExecutionLog(sample);
            schedulerController.SampleExecuted(sample);
            var handler = JobFinished;
            if (handler != null)
            {
                handler(this, new JobEventArgs(job));
            }
        }

        /// <summary>
        /// The time the analysis of a timing run took: the time of its SetBusy block, which waits until the
        /// analyzer is ready again; zero when the sample failed.
        /// </summary>
        private static TimeSpan MeasureTimingRun(Job job)
        {
            if (job.AssociatedSample.State != SampleState.Done)
            {
                return TimeSpan.Zero;
            }

            // The first SetBusy block with a positive measured time is used. Without one, the
            // whole sample time from the sample's context is taken.
            var setBusy = job.ActionBlocks.OfType<SetBusyActionBlock>().FirstOrDefault(ab => ab.ExecutionStopTime > ab.ExecutionStartTime);
            if (setBusy != null)
            {
                return setBusy.ExecutionStopTime - setBusy.ExecutionStartTime;
            }

            var context = job.AssociatedSample.Context;
            return context.ExecutionEndTime - context.ExecutionStartTime;
        }

        private static void WaitForExecutionLog(ISample sample)
        {
            // At most 50 waits of 100 ms, about five seconds. The loop stops early once the log
            // exists, when there is no logger, or when the logger is closed.
            for (int i = 0; i < 50 && sample.ExecutionLog == null && sample.Context.ExecutionLogger != null && !sample.Context.ExecutionLogger.IsClosed(); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        private void FinishBatch(Batch finishedBatch)
        {
            logger.Info("Batch.{0}: schedule finished.", finishedBatch.BatchId);
            // Teardown follows a fixed order. Activities and signal collection stop first. The
            // robot is then reset if the settings ask for it, while the lock is still held, and a
            // failure there is only logged. After that the lock is returned, resource allocations
            // are cleared, and the stop is reported before the batch is marked finished.
            if (activityScheduler != null)
            {
                activityScheduler.Shutdown();
            }

            if (signalEventCollector != null)
            {
                signalEventCollector.Stop();
            }

            var settings = settingsProvider != null ? settingsProvider.ReadSettings() : null;
            if (cleanup != null && settings != null && settings.ResetRobotWhenGoingIdle)
            {
                try
                {
                    cleanup.ResetRobot(finishedBatch);
                }
                catch (Exception ex)
                {
                    logger.WarnException("Resetting the robot after the schedule failed.", ex);
                }
            }

            if (locking != null && locking.HasRobotLock(SchedulerKind.OverlappingScheduler))
            {
                locking.ReturnLock(SchedulerKind.OverlappingScheduler);
            }

            if (resources != null)
            {
                resources.ClearAllocations();
            }

            schedulerController.NotifyScheduleExecutionEvent(new ScheduleEventArgs(ScheduleRuntimeEvent.ExecutionStopped, 0, DateTime.Now));
            NotifyBatchFinished(finishedBatch);
        }

        private void NotifyActionBlock(ScheduleRuntimeEvent runtimeEvent, ActionBlock actionBlock)
        {
            // The event carries the block id and the current time; batch-level events use id 0.
            schedulerController.NotifyScheduleExecutionEvent(new ScheduleEventArgs(runtimeEvent, actionBlock.Id, DateTime.Now));
        }
    }
}

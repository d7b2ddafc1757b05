using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using NLog;
using ActionBlock = Telbezo.Palplus.SampleLibrary.TimingInformation.ActionBlock;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Implementation of the IJitterStrategy with a Buffer.
    /// </summary>
    public sealed class JitterTherapyWithBuffer : IJitterStrategy
    {
        /// <summary>
        /// For logging.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(JitterTherapyWithBuffer).FullName);

        /// <summary>
        /// The sample list
        /// </summary>
        private readonly JobList sampleList;

        /// <summary>
        /// The elapsed
        /// </summary>
        private TimeSpan elapsed = TimeSpan.Zero;

        /// <summary>
        /// The previous jittering ActionBlock
        /// </summary>
        private ActionBlock previousJitteringActionBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="JitterTherapyWithBuffer"/> class.
        /// </summary>
        /// <param name="sampleList">The sample list.</param>
        public JitterTherapyWithBuffer(JobList sampleList)
        {
            this.sampleList = sampleList;
        }

        /// <summary>
        /// Handle Jitter. Based on the jittering action block shifts some action blocks.
        /// </summary>
        /// <param name="jitteringActionBlock">The action block entered asynchronously, which might collide with other action blocks.</param>
        /// <param name="elapsedTime">The elapsed time.</param>
        public void HandleJitter(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            Stopwatch watch;

            // Timer for this method is in SchedulerCore.HandleAsyncInput()

            // Due to the PAL+ API method sequence, the current ActionBlock info does not arrive fast enough, so we
            // will never know how long this ActionBlock takes really. As a workaround, we calculate the jitter
            // increment, define it to 1 as the default delta time of PAL+ and use the delta of both elapsed times
            // if they constitute the same ActionBlock.

            var increment = 1;

            if (ReferenceEquals(jitteringActionBlock, previousJitteringActionBlock))
            {
                // The increment is the whole seconds since the previous call, but only when the
                // same block instance reports twice in a row. Example: last call at 40 s, this
                // call at 43.8 s gives 3. A different block, a gap under one second or a negative
                // gap all give 1.
                increment = Math.Max(increment, (int)(elapsedTime - elapsed).TotalSeconds);
            }

            // Stored only after the comparison above, so the next call compares against this
            // call's values.
            elapsed = elapsedTime;
            previousJitteringActionBlock = jitteringActionBlock;

            logger.Debug(string.Format("Jitter increment={0}", increment));

            if (jitteringActionBlock.State == ActionBlockState.InProgress)
            {
                watch = Stopwatch.StartNew();

                PostponeSchedule(jitteringActionBlock, elapsedTime, increment);

                watch.Stop();
                logger.Debug(string.Format("PostponeSchedule took {0} ms.", watch.ElapsedMilliseconds));
                PerformanceLogger.LogTimeSpan("Jitter.PostponeSchedule", "Sample.Id=" + jitteringActionBlock.AssociatedJob.AssociatedSample.SampleId, watch.Elapsed);
            }
            else
            {
                var watch2 = Stopwatch.StartNew();

                // If the finished sample holds exactly one SetReady block, we must not Prepone anything under any circumstances.
                var setReadyActionBlocks = jitteringActionBlock.AssociatedJob.ActionBlocks.Where(ab => ab.Type == ActionBlockType.SetReady).ToArray();
                // Finishing with no SetReady block, or with two or more, still preponed.
                if (setReadyActionBlocks.Length == 1)
                {
                    return;
                }
                
                PreponeSchedule(jitteringActionBlock, elapsedTime);

                watch2.Stop();
                logger.Debug(string.Format("PreponeSchedule took {0} ms.", watch2.ElapsedMilliseconds));
                PerformanceLogger.LogTimeSpan("Jitter.PreponeSchedule", "Sample.Id=" + jitteringActionBlock.AssociatedJob.AssociatedSample.SampleId, watch2.Elapsed);
            }
        }

        /// <summary>
        /// Determines whether the specified jitter is be applicable.
        /// </summary>
        /// <param name="jitteringActionBlock">The jittering action block.</param>
        /// <param name="elapsedTime">The elapsed time.</param>
        /// <param name="increment">The increment.</param>
        public void PostponeSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime, int increment)
        {
            // Stopped action blocks don't lead to PAL+API callbacks.

            if (jitteringActionBlock == null)
            {
                // Public entry point; a null block leaves the schedule unchanged.
                return;
            }

            var jobOfJitteringActionBlock = jitteringActionBlock.AssociatedJob;
            var indexOfJitteringJob = sampleList.IndexOf(jobOfJitteringActionBlock);
            var indexOfSucceedingJob = indexOfJitteringJob + 1;

            // No job follows, so only the jittering job itself and running blocks can change.
            if (indexOfSucceedingJob >= sampleList.Count) // No job after
            {
                HandleJitterInLastJob(jitteringActionBlock, elapsedTime, increment);
            }
            else
            {
                var succeedingJob = sampleList.GetJob(indexOfSucceedingJob);
                if (succeedingJob == null)
                {
                    return;
                }

                // Last with a predicate throws InvalidOperationException when the job has no
                // PalletRobot block, so every job reaching this point must contain one.
                var lastRoboticActionBlock = jobOfJitteringActionBlock.ActionBlocks.Last(actionblock => actionblock.AssignedResource.ResourceType == ResourceType.PalletRobot);
                // Block times are offsets from their job's start. Example: job start 100, last
                // robot block end offset 40 gives 140.
                var actualEndTimeOfJobOfJitteringActionBlock = lastRoboticActionBlock.AssociatedJob.StartTime + lastRoboticActionBlock.EndTime;
                // If the next job is planned to start before that point, the two jobs overlap.
                // Otherwise they run one after the other.
                if (succeedingJob.StartTime < actualEndTimeOfJobOfJitteringActionBlock)
                {
                    var watch = Stopwatch.StartNew();

                    HandleJitterInOverlapSchedule(jitteringActionBlock, elapsedTime, increment);

                    watch.Stop();
                    logger.Debug(string.Format("HandleJitterInOverlapSchedule took {0} ms.", watch.ElapsedMilliseconds));
                }
                else
                {
                    var watch = Stopwatch.StartNew();

                    HandleJitterInSequentialSchedule(jitteringActionBlock, elapsedTime, increment);

                    watch.Stop();
                    logger.Debug(string.Format("HandleJitterInSequentialSchedule took {0} ms.", watch.ElapsedMilliseconds));
                }
            }
        }

        /// <summary>
        /// Determines whether the specified jitter is be applicable.
        /// </summary>
        /// <param name="finishedActionBlock">The action block entered asynchronously, which might collide with other action blocks.</param>
        /// <param name="elapsedTime">The elapsed time.</param>
        public void PreponeSchedule(ActionBlock finishedActionBlock, TimeSpan elapsedTime)
        {
            logger.Debug("PreponeSchedule(finishedActionBlock={0}, elapsedTime={1}s)", finishedActionBlock.ToLogString(), elapsedTime.TotalSeconds);
            // This function deals with 3 scenarios:
            // 1) sample is quasi invalid, has no execution start time, hence is probably skipped - preponing is done irrespective of duration shortening
            // 2) STAT sample: duration is shortened, newly planned jobs are prepond
            // 3) currently startedSetBusy has shortened duration, successive jobs are prepond

            if (finishedActionBlock.ExecutionStartTime == DateTime.MinValue && finishedActionBlock.AssociatedJob.IsDone)
            {
                // 1)
                logger.Debug("Finished job had no execution start time set");

                // A job without an execution start only pulls the plan forward while no sample is
                // Running.
                if (sampleList.FindAll(job => job.AssociatedSample.State == SampleState.Running).Count > 0)
                {
                    return;
                }

                logger.Debug("There are no running jobs, preponing will take place.");
                int shiftSeconds = 0;
                var indexOfFinishedJob = sampleList.IndexOf(finishedActionBlock.AssociatedJob);
                if (indexOfFinishedJob == -1)
                {
                    if (sampleList.Count > 0)
                    {
                        // The finished job is no longer in the list, so the gap to the first
                        // listed job is used. Example: first job planned at 300, elapsedTime 250.7
                        // s gives a shift of 50.
                        shiftSeconds = sampleList.ElementAt(0).StartTime - (int)elapsedTime.TotalSeconds;
                    }
                }
                else if (indexOfFinishedJob + 1 < sampleList.Count)
                {
                    // If the next job's planned start is already behind elapsedTime, the shift is
                    // negative and PreponePendingJobs moves pending jobs later. When the finished
                    // job is last in the list, the shift stays 0 and nothing moves.
                    shiftSeconds = sampleList.ElementAt(indexOfFinishedJob + 1).StartTime - (int)elapsedTime.TotalSeconds;
                }

                PreponePendingJobs(shiftSeconds);
                return;
            }

            // Action blocks which were stopped are typically finished with a negative ActionElapsed event. In that case,
            // SchedulerEngine.HandleAsyncInput() must skip the jitter. So we don't care for here.
            if (finishedActionBlock.ExecutionStartTime == DateTime.MinValue)
            {
                return;
            }
            
            // Floored at 1 s, so a zero or negative measured run still counts as one second.
            // Example: planned Duration 30, ran 12.4 s, so actualDuration is 12.4 and
            // actionBlockShift is Convert.ToInt32(17.6) = 18. Convert.ToInt32 rounds halves to
            // even, so 16.5 becomes 16 and 17.5 becomes 18.
            var actualDuration = Math.Max(1, finishedActionBlock.ExecutionStopTime.Subtract(finishedActionBlock.ExecutionStartTime).TotalSeconds);
            var actionBlockShift = Convert.ToInt32(finishedActionBlock.Duration - actualDuration);

            var indexOfJob = sampleList.IndexOf(finishedActionBlock.AssociatedJob);

            // Only a block that finished earlier than planned, and is not a Buffer, moves
            // anything. A block that ran as long as planned or longer leaves the schedule
            // unchanged here.
            if (actualDuration < finishedActionBlock.Duration && finishedActionBlock.Type != ActionBlockType.Buffer)
            {
                // STAT case
                if (finishedActionBlock is RobotActionBlock)
                {
                    logger.Debug("The last block of the sample that just finished was a robotic action");

                    var doPrepone = true;
                    var indexOfActionBlock = finishedActionBlock.AssociatedJob.ActionBlocks.IndexOf(finishedActionBlock);

                    var overlapActionBlock = finishedActionBlock.AssociatedJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Overlap);
                    var indexOfOverlapActionBlock = finishedActionBlock.AssociatedJob.ActionBlocks.IndexOf(overlapActionBlock);

                    var runningJobs = sampleList.FindAll(job => job.AssociatedSample.State == SampleState.Running);
                    if (runningJobs.Any())
                    {
                        logger.Debug("Following jobs are currently running:");
                    }
                    foreach (var job in runningJobs)
                    {
                        logger.Debug("job: {0}", job);
                        if (job.Id != finishedActionBlock.AssociatedJob.Id)
                        {
                            var currentJobIndex = sampleList.IndexOf(job);
                            // The pair is ordered by list position, so AreNested always receives
                            // the earlier job first.
                            var firstJob = currentJobIndex < indexOfJob ? job : finishedActionBlock.AssociatedJob;
                            var secondJob = currentJobIndex < indexOfJob ? finishedActionBlock.AssociatedJob : job;

                            if (JobList.AreNested(firstJob, secondJob))
                            {
                                logger.Debug("jobs {0} and {1} are nested, no preponing should take place", firstJob, secondJob);

                                doPrepone = false;

                                break;
                            }
                        }
                    }

                    // A nesting with a running job stops preponing only when the finished block
                    // lies at or before the job's Overlap block. Past the Overlap block, the
                    // nesting is logged below and ignored.
                    if (indexOfActionBlock <= indexOfOverlapActionBlock && !doPrepone)
                    {
                        return;
                    }

                    if (!doPrepone)
                    {
                        logger.Debug("doNotPrepone ignored, because the index of finished action block {0} is not greater than the index of associated overlap action block {1}", indexOfActionBlock, indexOfOverlapActionBlock);
                    }

                    if (finishedActionBlock.AssociatedJob.AssociatedSample.State == SampleState.StatFinished || finishedActionBlock.AssociatedJob.AssociatedSample.State == SampleState.Running)
                    {
                        // Must run before Duration is overwritten below.
                        // PreponePendingActionBlocks divides by the planned Duration, so passing
                        // it the already shortened value would give a ratio of about 1 and leave
                        // the overlapping blocks as they were.
                        PreponePendingActionBlocks(finishedActionBlock, actualDuration, actionBlockShift);

                        var jitterTime = finishedActionBlock.Duration;
                        finishedActionBlock.Duration = Convert.ToInt32(actualDuration);
                        // JitterTime is overwritten, not accumulated, and turns negative. Example:
                        // planned 30, actual 12 gives a JitterTime of -18.
                        finishedActionBlock.JitterTime = finishedActionBlock.Duration - jitterTime;

                        logger.Debug("Finished action block updated: new duration {0}, new jitter time {1}", finishedActionBlock.Duration, finishedActionBlock.JitterTime);
                    }

                    var nextJob = GetSubsequentJob(finishedActionBlock);

                    if (nextJob == null)
                    {
                        logger.Debug("There is no subsequent job. Preponing will take place.");
                    }
                    else
                    {
                        // All three conditions must hold to skip preponing: the next job is
                        // Running or Startable, the finished block lies after the Overlap block,
                        // and this job still ends after the next job starts.
                        if (IsJobStarted(nextJob) && indexOfActionBlock > indexOfOverlapActionBlock && finishedActionBlock.AssociatedJob.EndTime > nextJob.StartTime)
                        {
                            logger.Debug("Next job {0} is already running, ,its start time {1} is lower than the end time of recently finished job {2} andthe index of associated overlap action block {3} is lower than the index of finished action block {4}. No preponing will take place.", nextJob.AssociatedSample, nextJob.StartTime, finishedActionBlock.AssociatedJob.EndTime, indexOfOverlapActionBlock, indexOfActionBlock);
                            return;
                        }

                        logger.Debug("Next job {0} is either not running (status {1}) or its start time {2} is higher than the end time of recently finished job {3} or the index of associated overlap action block {3} is not lower than the index of finished action block {4}. Preponing will take place.", nextJob.AssociatedSample, nextJob.AssociatedSample.State, nextJob.StartTime, finishedActionBlock.AssociatedJob.EndTime, indexOfOverlapActionBlock, indexOfActionBlock);
                    }

                    PreponePendingJobs(actionBlockShift);
                }
                else
                {
                    // While an abort is requested, the planned duration is kept. Either way, only
                    // a SetBusy block goes on to move jobs below.
                    if (!finishedActionBlock.AssociatedJob.AssociatedSample.Context.Environment.AbortRequested)
                    {
                        finishedActionBlock.Duration = Convert.ToInt32(actualDuration);
                    }

                    // Shortened SetBusy case
                    if (finishedActionBlock.Type == ActionBlockType.SetBusy)
                    {
                        logger.Debug("The last block of the sample that just finished was Set Busy.");

                        var nextJob = GetSubsequentJob(finishedActionBlock);

                        if (nextJob == null)
                        {
                            logger.Debug("There is no subsequent job. Preponing will take place.");
                        }
                        else
                        {
                            // Unlike the robot branch, any started next job (Running or Startable)
                            // blocks preponing here, whatever the Overlap position or end time.
                            if (IsJobStarted(nextJob))
                            {
                                logger.Debug("Next job {0} is already running and its start time {1} is lower than the end time of recently finished job {2}. No preponing will take place.", nextJob.AssociatedSample, nextJob.StartTime, finishedActionBlock.AssociatedJob.EndTime);
                                return;
                            }

                            logger.Debug("Next job {0} is either not running (status {1}) or its start time {2} is higher than the end time of recently finished job {3}. Preponing will take place.", nextJob.AssociatedSample, nextJob.AssociatedSample.State, nextJob.StartTime, finishedActionBlock.AssociatedJob.EndTime);
                        }

                        var job = GetFirstPendingJob();

                        if (job != null)
                        {
                            // The shift is measured from the first pending job's planned start to
                            // whole elapsed seconds. Example: 500 minus 420.9 s gives 80. Only a
                            // positive shift is applied, so this path never pushes jobs later.
                            var shiftSeconds = job.StartTime - (int)elapsedTime.TotalSeconds;

                            if (shiftSeconds > 0)
                            {
                                PreponePendingJobs(shiftSeconds);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the specified job is started.
        /// </summary>
        /// <param name="job">The job.</param>
        private bool IsJobStarted(Job job)
        {
            // Startable counts as started, so such a job is treated like a running one.
            return job.AssociatedSample.State == SampleState.Running || job.AssociatedSample.State == SampleState.Startable;
        }

        #region HandleJitterInSequentialSchedule

        /// <summary>
        /// Handles the jitter in sequential schedule; i.e. the scenario, in which the current Job doesn't overlap with
        /// any adjacent Job.
        /// </summary>
        /// <param name="jitteringActionBlock">The jittering action block.</param>
        /// <param name="elapsedTime">The elapsed time.</param>
        /// <param name="increment">The increment.</param>
        private void HandleJitterInSequentialSchedule(
            ActionBlock jitteringActionBlock, 
            TimeSpan elapsedTime, 
            int increment)
        {
            logger.Trace("HandleJitterInSequentialSchedule(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            // Stretching first means the overlap checks below see the lengthened block and its
            // postponed successors.
            StretchJitteringActionBlock(jitteringActionBlock, increment);

            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime, increment);
                return;
            }

            var lastRoboticActionBlock = jitteringActionBlock.AssociatedJob.GetLastRoboticActionBlock();
            var lastActionBlock = jitteringActionBlock.AssociatedJob.GetLastActionBlock();
            var succeedingJob = GetSubsequentJob(jitteringActionBlock);

            if (succeedingJob != null)
            {
                // Strictly later counts as overlap. Example: job start 100, robot block end offset
                // 60 against a next job at 160 is no overlap, at 159 it is.
                var overlap = lastRoboticActionBlock.AssociatedJob.StartTime + lastRoboticActionBlock.EndTime > succeedingJob.StartTime;

                var isSetBusyOverlap = false;
                if (!overlap && lastActionBlock.Type == ActionBlockType.SetBusy)
                {
                    // Is the offset of the setbusy above the start of the next job of the same analyzer?
                    var succeedingSetBusy = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
                    if (succeedingSetBusy != null)
                    {
                        // Here touching counts (>=): the SetBusy ends at or after the next job's
                        // SetBusy starts.
                        isSetBusyOverlap = lastActionBlock.AssociatedJob.StartTime + lastActionBlock.EndTime >= succeedingSetBusy.AssociatedJob.StartTime + succeedingSetBusy.StartTime;
                    }
                }

                if (overlap || isSetBusyOverlap)
                {
                    // Only the jobs are moved here. Running blocks of other jobs are not stretched
                    // on this path.
                    PostponePendingJobs(elapsedTime, increment);
                }
            }
        }

        #endregion

        #region HandleJitterInOverlapSchedule

        /// <summary>
        /// Handles the jitter in overlap schedule. This means the start of the current job can overlap with a succeeding job.
        /// </summary>
        /// <param name="jitteringActionBlock">The jittering action block.</param>
        /// <param name="elapsedTime">The elapsed time.</param>
        /// <param name="increment">The increment.</param>
        private void HandleJitterInOverlapSchedule(
            ActionBlock jitteringActionBlock, 
            TimeSpan elapsedTime, 
            int increment)
        {
            logger.Trace("HandleJitterInOverlapSchedule(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            StretchJitteringActionBlock(jitteringActionBlock, increment);

            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime, increment);
                return;
            }

            // In an overlap schedule only robot blocks can push other jobs. Other block types are
            // just stretched above.
            if (jitteringActionBlock.AssignedResource.ResourceType == ResourceType.PalletRobot)
            {
                HandleJitterOfRobotActionBlock(jitteringActionBlock, elapsedTime, increment);
            }
        }

        /// <summary>
        /// Handles the jitter of ab.
        /// </summary>
        /// <param name="jitteringActionBlock">The jittering action block.</param>
        /// <param name="elapsedTime">The elapsed time.</param>
        /// <param name="increment">The increment.</param>
        private void HandleJitterOfRobotActionBlock(
            ActionBlock jitteringActionBlock, 
            TimeSpan elapsedTime, 
            int increment)
        {
            ActionBlock collidingActionBlock;
            // On a collision, waiting jobs are pushed first and then the running blocks are
            // stretched by the same increment.
            if (CheckCollision(jitteringActionBlock, out collidingActionBlock))
            {
                PostponePendingJobs(elapsedTime, increment);
                StretchRunningActionBlocks(jitteringActionBlock, increment);
            }
        }

        /// <summary>
        /// Handles the jitter of set busy.
        /// </summary>
        /// <param name="jitteringActionBlock">The jittering action block.</param>
        /// <param name="elapsedTime">The elapsed time.</param>
        /// <param name="increment">The increment.</param>
        // ReSharper disable once InconsistentNaming
        private void HandleJitterOfSetBusyActionBlock(
            ActionBlock jitteringActionBlock, 
            TimeSpan elapsedTime, 
            int increment)
        {
            if (jitteringActionBlock.Type != ActionBlockType.SetBusy)
            {
                throw new ArgumentException("Jittering ActionBlock must be of Type ActionBlockType.SetBusy.", "jitteringActionBlock");
            }

            var succeedingJob = GetSubsequentJob(jitteringActionBlock);
            if (succeedingJob == null)
            {
                return;
            }

            logger.Debug(string.Format("* Succeeding Job {0}", succeedingJob.ToLogString(true)));

            // An InjectSample in the next job takes precedence. Its SetBusy is only compared when
            // it has no InjectSample.
            var succeedingInjectSample = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.InjectSample);
            var succeedingSetBusy = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);

            if (succeedingInjectSample != null)
            {
                var actualEndTimeOfJitteringActionBlock = jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime;
                var actualStartTimeOfSucceedingInjectSample = succeedingInjectSample.AssociatedJob.StartTime + succeedingInjectSample.StartTime;
                // Uses a 5 s margin. Example: this block ends at 200 and the next injection starts
                // at 204; 205 >= 204 counts as a collision.
                if (actualEndTimeOfJitteringActionBlock + 5 >= actualStartTimeOfSucceedingInjectSample)
                {
                    logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", jitteringActionBlock.ToLogString(), succeedingInjectSample.ToLogString()));
                    StretchRunningActionBlocks(jitteringActionBlock, increment);
                    PostponePendingJobs(elapsedTime, increment);
                    return;
                }
            }
            else if (succeedingSetBusy != null)
            {
                var actualEndTimeOfJitteringActionBlock = jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime;
                var actualStartTimeOfSucceedingSetBusy = succeedingSetBusy.AssociatedJob.StartTime + succeedingSetBusy.StartTime;
                if (actualEndTimeOfJitteringActionBlock + 5 >= actualStartTimeOfSucceedingSetBusy)
                {
                    StretchRunningActionBlocks(jitteringActionBlock, increment);
                    PostponePendingJobs(elapsedTime, increment);
                }
            }
        }

        /// <summary>
        /// Handles the jitter in last job; i.e. the scenario, in which the current Job is the last job of the
        /// scheduled samples.
        /// </summary>
        /// <param name="jitteringActionBlock">The jittering action block.</param>
        /// <param name="elapsedTime">The elapsed time.</param>
        /// <param name="increment">The increment.</param>
        private void HandleJitterInLastJob(
            ActionBlock jitteringActionBlock, 
            TimeSpan elapsedTime, 
            int increment)
        {
            logger.Trace("HandleJitterInLastJob(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);
            StretchJitteringActionBlock(jitteringActionBlock, increment);

            ActionBlock collidingActionBlock;
            if (CheckCollision(jitteringActionBlock, out collidingActionBlock))
            {
                // As the last job, it has no waiting job behind it, so only the running blocks are
                // stretched.
                StretchRunningActionBlocks(jitteringActionBlock, increment);
            }
        }
        #endregion
        /// <summary>
        /// Checks, if the specified ActionBlock collides with any other ActionBlock.
        /// </summary>
        /// <param name="jitteringActionBlock">The action block.</param>
        private bool CheckCollision(ActionBlock jitteringActionBlock)
        {
            var indexOfJitteringActionBlock = sampleList.ActionBlocks.IndexOf(jitteringActionBlock);

            // Look for inject sample action block
            var nextInjectSampleActionBlock = sampleList.ActionBlocks.Find1stAfter(indexOfJitteringActionBlock, ab => ab.Type == ActionBlockType.InjectSample);

            if (nextInjectSampleActionBlock != null)
            {
                logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Next InjectSample-ActionBlock: {0}", nextInjectSampleActionBlock.ToLogString()));
                var indexOfNextInjectSampleActionBlock = sampleList.ActionBlocks.IndexOf(nextInjectSampleActionBlock);

                // Look for previous robotic action block
                var priorActionBlock = sampleList.ActionBlocks.FindLastBefore(indexOfNextInjectSampleActionBlock, ab => ab.AssignedResource.ResourceType == ResourceType.PalletRobot && ab.Type != ActionBlockType.Buffer);

                if (priorActionBlock != null)
                {
                    logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Prior ActionBlock: {0}", priorActionBlock.ToLogString()));
                    var actualStartTimeOfNextInjectSampleActionBlock = nextInjectSampleActionBlock.AssociatedJob.StartTime + nextInjectSampleActionBlock.StartTime;
                    // Touching counts: a robot block ending exactly at the injection start is a
                    // collision.
                    if (priorActionBlock.AssociatedJob.StartTime + priorActionBlock.EndTime >= actualStartTimeOfNextInjectSampleActionBlock)
                    {
                        logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", priorActionBlock.ToLogString(), nextInjectSampleActionBlock.ToLogString()));
                        return true;
                    }
                }
            }

            var lastRoboticActionBlock = jitteringActionBlock.AssociatedJob.GetLastRoboticActionBlock();
            if (lastRoboticActionBlock != null)
            {
                logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Last Robot-ActionBlock: {0}", lastRoboticActionBlock.ToLogString()));
                var indexOfLastRoboticActionBlock = sampleList.ActionBlocks.IndexOf(lastRoboticActionBlock);
                var nextRoboticActionBlock = sampleList.ActionBlocks.Find1stAfter(indexOfLastRoboticActionBlock, ab => ab.AssignedResourceType == ResourceType.PalletRobot && ab.Type != ActionBlockType.Buffer);
                if (nextRoboticActionBlock != null)
                {
                    logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Succeeding ActionBlock: {0}", nextRoboticActionBlock.ToLogString()));
                    var actionOfLastRoBlockEndTime = lastRoboticActionBlock.AssociatedJob.StartTime + lastRoboticActionBlock.EndTime;
                    var actionOfNextRoBlockStartTime = nextRoboticActionBlock.AssociatedJob.StartTime + nextRoboticActionBlock.StartTime;
                    // A robot block ending exactly where the next robot block starts is a
                    // collision.
                    if (actionOfLastRoBlockEndTime >= actionOfNextRoBlockStartTime)
                    {
                        logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", lastRoboticActionBlock.ToLogString(), nextRoboticActionBlock.ToLogString()));
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks, if the specified ActionBlock collides with any other ActionBlock.
        /// </summary>
        /// <param name="jitteringActionBlock">The action block.</param>
        /// <param name="collidingActionBlock">The colliding action block.</param>
        private bool CheckCollision(ActionBlock jitteringActionBlock, out ActionBlock collidingActionBlock)
        {
            var lastActionBlock = jitteringActionBlock.AssociatedJob.GetLastActionBlock();
            // When the job ends in SetBusy, its collision with the next job is checked before any
            // robot block, and its result wins.
            if (lastActionBlock.Type == ActionBlockType.SetBusy && CheckCollisionOfSetBusy(lastActionBlock, out collidingActionBlock))
            {
                return true;
            }

            foreach (var roboticActionBlock in jitteringActionBlock.AssociatedJob.ActionBlocks.Where(
                ab => ab.AssignedResourceType == ResourceType.PalletRobot && ab.Type != ActionBlockType.Buffer))
            {
                // Holds the robot block's scheduled end, compared against the next robot block's
                // scheduled start.
                var actualStartTimeOfCurrentJob = roboticActionBlock.ScheduledEndTime();

                var indexOfJitteringActionBlock = sampleList.ActionBlocks.IndexOf(roboticActionBlock);

                var nextActionBlock = sampleList.ActionBlocks.Find1stAfter(indexOfJitteringActionBlock, ab => ab.AssignedResourceType == ResourceType.PalletRobot && ab.Type != ActionBlockType.Buffer);

                if (nextActionBlock != null)
                {
                    // Robot blocks of the same job never count as colliding with each other.
                    // Touching (>=) counts between jobs.
                    if (nextActionBlock.AssociatedJob != roboticActionBlock.AssociatedJob &&
                        actualStartTimeOfCurrentJob >= nextActionBlock.ScheduledStartTime())
                    {
                        logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", roboticActionBlock.ToLogString(), nextActionBlock.ToLogString()));
                        // Returns the block of the jittering job, not the block it runs into.
                        collidingActionBlock = roboticActionBlock;
                        return true;
                    }
                }
            }

            collidingActionBlock = null;
            return false;
        }

        /// <summary>
        /// Checks the collision of set busy.
        /// </summary>
        /// <param name="setBusyOfJitteringJob">Set busy.</param>
        /// <param name="collidingActionBlock">The colliding action block.</param>
        // ReSharper disable once InconsistentNaming
        private bool CheckCollisionOfSetBusy(
            ActionBlock setBusyOfJitteringJob, 
            out ActionBlock collidingActionBlock)
        {
            var succeedingJob = GetSubsequentJob(setBusyOfJitteringJob);

            if (succeedingJob != null)
            {
                logger.Debug(string.Format("* Succeeding Job {0}", succeedingJob.ToLogString(true)));

                var succeedingInjectSample = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.InjectSample);
                var succeedingSetBusy = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);

                if (succeedingInjectSample != null)
                {
                    // No 5 s margin here, unlike HandleJitterOfSetBusyActionBlock. Only reaching
                    // or passing the start counts.
                    if (setBusyOfJitteringJob.ScheduledEndTime() >= succeedingInjectSample.ScheduledStartTime())
                    {
                        logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", setBusyOfJitteringJob.ToLogString(), succeedingInjectSample.ToLogString()));
                        collidingActionBlock = setBusyOfJitteringJob;
                        return true;
                    }
                }
                else if (succeedingSetBusy != null)
                {
                    if (setBusyOfJitteringJob.ScheduledEndTime() >= succeedingSetBusy.ScheduledStartTime())
                    {
                        logger.Debug(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", setBusyOfJitteringJob.ToLogString(), succeedingSetBusy.ToLogString()));
                        collidingActionBlock = setBusyOfJitteringJob;
                        return true;
                    }
                }
            }

            collidingActionBlock = null;
            return false;
        }

        /// <summary>
        /// Postpone pending jobs.
        /// </summary>
        /// <param name="elapsedTime">The elapsed time.</param>
        /// <param name="increment">The increment.</param>
        private void PostponePendingJobs(TimeSpan elapsedTime, int increment)
        {
            var pendingJobs = GetPendingJobs(elapsedTime);
            foreach (var pendingJob in pendingJobs)
            {
                // The job at list position 0 is never moved, even when it qualifies as pending.
                if (sampleList.IndexOf(pendingJob) != 0)
                {
                    // Shifts the whole job. Its blocks keep their offsets relative to the job
                    // start.
                    pendingJob.StartTime += increment;
                    logger.Trace(string.Format("Postponed Job.{0}", pendingJob.ToLogString(true)));
                }
            }
        }

        /// <summary>
        /// Preponing pending jobs.
        /// </summary>
        /// <param name="shiftSeconds">The shift seconds.</param>
        private void PreponePendingJobs(int shiftSeconds)
        {
            // Selects by sample state Pending, unlike GetPendingJobs, which selects by time and
            // block state. A negative shiftSeconds moves these jobs later.
            var jobsPending = sampleList.FindAll(job => job.AssociatedSample.State == SampleState.Pending);

            foreach (var job in jobsPending)
            {
                job.StartTime -= shiftSeconds;
            }
        }

        /// <summary>
        /// Preponing pending action blocks
        /// </summary>
        /// <param name="finishedActionBlock">The finished action block.</param>
        /// <param name="newDuration">The new duration.</param>
        /// <param name="shift">The shift.</param>
        private void PreponePendingActionBlocks(ActionBlock finishedActionBlock, double newDuration, int shift)
        {
            var nonRoboticActionBlocks = finishedActionBlock.AssociatedJob.ActionBlocks.Where(ab => !ab.Type.IsRobotActionBlock() && ab.Type != ActionBlockType.Buffer);
            var pendingActionBlocks = finishedActionBlock.AssociatedJob.ActionBlocks.Where(ab => ab.State == ActionBlockState.Pending);

            logger.Debug("Preponing pending action blocks");
            foreach (var nonRoboticActionBlock in nonRoboticActionBlocks)
            {
                if (nonRoboticActionBlock.StartTime > finishedActionBlock.StartTime &&
                    nonRoboticActionBlock.StartTime < finishedActionBlock.EndTime &&
                    nonRoboticActionBlock.EndTime >= finishedActionBlock.EndTime)
                {
                    // shift back the start time of the action block
                    var abTimeShift = finishedActionBlock.EndTime - nonRoboticActionBlock.StartTime;
                    // Scales the part of this block that overlapped the finished block by
                    // actual/planned duration. Example: finished block StartTime 10, EndTime 40,
                    // Duration 30, ran 12 s; this block starts at 25 with Duration 50. abTimeShift
                    // = 15, abNewTimeShift = Convert.ToInt32(15 * 12 / 30) = 6, new start = 10 +
                    // 12 - 6 = 16, new Duration = 50 - 15 + 6 = 41. The divisor cannot be zero:
                    // this path is only reached when Duration exceeds actualDuration, which is at
                    // least 1.
                    var abNewTimeShift = Convert.ToInt32(abTimeShift * (newDuration / finishedActionBlock.Duration));
                    nonRoboticActionBlock.StartTime = finishedActionBlock.StartTime + Convert.ToInt32(Math.Round(newDuration)) - abNewTimeShift;

                    // Action block duration must be prolonged by the difference of timeShift and newTimeShift
                    var abDuration = nonRoboticActionBlock.Duration - abTimeShift + abNewTimeShift;
                    nonRoboticActionBlock.Duration = abDuration;
                }
                else if (nonRoboticActionBlock.StartTime <= finishedActionBlock.StartTime &&
                    nonRoboticActionBlock.EndTime > finishedActionBlock.StartTime &&
                    nonRoboticActionBlock.EndTime <= finishedActionBlock.EndTime)
                {
                    var abTimeShift = nonRoboticActionBlock.EndTime - finishedActionBlock.StartTime;
                    var abNewTimeShift = Convert.ToInt32(abTimeShift * (newDuration / finishedActionBlock.Duration));
                    var abDuration = nonRoboticActionBlock.Duration - abTimeShift + abNewTimeShift;
                    nonRoboticActionBlock.Duration = abDuration;
                }
                else if (nonRoboticActionBlock.StartTime <= finishedActionBlock.StartTime &&
                    nonRoboticActionBlock.EndTime >= finishedActionBlock.EndTime)
                {
                    var abDuration = nonRoboticActionBlock.Duration - shift;
                    nonRoboticActionBlock.Duration = abDuration;
                }

                logger.Trace(string.Format("Timing changed: {0}", nonRoboticActionBlock.ToLogString()));
            }

            foreach (var pendingActionBlock in pendingActionBlocks)
            {
                // Clamped at 0 so an offset never goes before the job start.
                var newStart = Math.Max(0, pendingActionBlock.StartTime - shift);
                pendingActionBlock.StartTime = newStart;
            }
        }

        /// <summary>
        /// Stretches the specified action block.
        /// </summary>
        /// <param name="actionBlock">The action block.</param>
        /// <param name="increment">The increment.</param>
        private void StretchActionBlock(ActionBlock actionBlock, int increment)
        {
            actionBlock.Duration += increment;

            logger.Trace(string.Format("Stretched: {0}", actionBlock.ToLogString()));
        }

        /// <summary>
        /// Stretches the specified action block.
        /// </summary>
        /// <param name="jitteringActionBlock">The action block.</param>
        /// <param name="increment">The increment amount</param>
        private void StretchJitteringActionBlock(ActionBlock jitteringActionBlock, int increment)
        {
            // JitterTime accumulates across calls for the same block. PreponeSchedule later
            // overwrites it.
            jitteringActionBlock.JitterTime += increment;

            // to correct the jitter we always are forced to prolong the whole the current ActionBlock; It would be
            // misleading to make an exception for ActionBlocks with the type Overlap or SetBusy in particular.
            StretchActionBlock(jitteringActionBlock, increment);

            // Overlap, Document and SetBusy blocks grow without pushing the later blocks of their
            // job.
            if (jitteringActionBlock.Type != ActionBlockType.Overlap &&
                jitteringActionBlock.Type != ActionBlockType.Document &&
                jitteringActionBlock.Type != ActionBlockType.SetBusy)
            {
                PostponeSubsequentActionBlocks(jitteringActionBlock, increment);
            }

            // An injection running long also lengthens the job's first SetBusy block, without
            // moving anything after it.
            if (jitteringActionBlock.Type == ActionBlockType.InjectSample)
            {
                var setBusyActionBlock = jitteringActionBlock.AssociatedJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
                if (setBusyActionBlock != null)
                {
                    StretchActionBlock(setBusyActionBlock, increment);
                }
            }
        }

        /// <summary>
        /// Stretches the running action blocks.
        /// </summary>
        /// <param name="jitteringActionBlock">The jittering action block.</param>
        /// <param name="increment">The increment.</param>
        private void StretchRunningActionBlocks(ActionBlock jitteringActionBlock, int increment)
        {
            var runningActionBlocks = sampleList.ActionBlocks.FindAll(actionBlock => actionBlock.IsRunning);

            foreach (var runningActionBlock in runningActionBlocks)
            {
                // if the running ab is part of the jittering job overlap and set busy blocks aren't stretched!
                if (runningActionBlock.AssociatedJob.Id == jitteringActionBlock.AssociatedJob.Id &&
                    (runningActionBlock.Type == ActionBlockType.Overlap || runningActionBlock.Type == jitteringActionBlock.Type || runningActionBlock.Type == ActionBlockType.SetBusy))
                {
                    // The same-type test also skips the jittering block itself if it is running,
                    // so it is not lengthened a second time after StretchJitteringActionBlock.
                    continue;
                }

                StretchActionBlock(runningActionBlock, increment);
                // SetBusy and Document blocks grow without pushing the later blocks of their job.
                if (runningActionBlock.Type != ActionBlockType.SetBusy && runningActionBlock.Type != ActionBlockType.Document)
                {
                    PostponeSubsequentActionBlocks(runningActionBlock, increment);
                }
            }
        }

        /// <summary>
        /// Postpones the subsequent action blocks.
        /// </summary>
        /// <param name="actionBlock">The action block.</param>
        /// <param name="increment">The increment.</param>
        private void PostponeSubsequentActionBlocks(ActionBlock actionBlock, int increment)
        {
            var runningActionBlocks = GetSubsequentActionBlocks(actionBlock);

            foreach (var runningActionBlock in runningActionBlocks)
            {
                runningActionBlock.StartTime += increment;
                logger.Trace(string.Format("Postponed {0}", runningActionBlock.ToLogString()));
            }
        }

        /// <summary>
        /// Gets the subsequent action blocks.
        /// </summary>
        /// <param name="actionBlock">The action block.</param>
        private static IEnumerable<ActionBlock> GetSubsequentActionBlocks(ActionBlock actionBlock)
        {
            // Only blocks of the same job that start strictly later. Blocks sharing the same start
            // offset stay in place.
            return actionBlock.AssociatedJob.ActionBlocks.Where(ab => ab.StartTime > actionBlock.StartTime);
        }

        /// <summary>
        /// Gets the subsequent job.
        /// </summary>
        /// <param name="actionBlock">The action block.</param>
        private Job GetSubsequentJob(ActionBlock actionBlock)
        {
            return GetSubsequentJob(actionBlock.AssociatedJob);
        }

        /// <summary>
        /// Gets the subsequent job.
        /// </summary>
        /// <param name="job">The job.</param>
        private Job GetSubsequentJob(Job job)
        {
            Job subsequentJob = null;

            var indexOfJitteringJob = sampleList.IndexOf(job);
            var indexOfSucceedingJob = indexOfJitteringJob + 1;

            if (indexOfSucceedingJob >= 0 && indexOfSucceedingJob < sampleList.Count)
            {
                subsequentJob = sampleList.GetJob(indexOfSucceedingJob);
            }

            return subsequentJob;
        }

        /// <summary>
        /// Gets the first sample in the list that is still pending.
        /// </summary>
        /// <returns>First pending job or null.</returns>
        private Job GetFirstPendingJob()
        {
            // First in list order, not the earliest start time.
            return sampleList.FirstOrDefault(job => job.AssociatedSample.State == SampleState.Pending);
        }

        /// <summary>
        /// Gets the pending jobs.
        /// </summary>
        /// <param name="elapsedTime">The elapsed time.</param>
        private IEnumerable<Job> GetPendingJobs(TimeSpan elapsedTime)
        {
            // A job counts as pending if it is planned at or after the elapsed time, or if none of
            // its blocks has left Pending. Example: at 120.5 s, a job at 121 is included, while a
            // job at 120 is included only if all its blocks are pending.
            return sampleList.FindAll(job => job.StartTime >= elapsedTime.TotalSeconds || job.ActionBlocks.Count(ab => ab.State == ActionBlockState.Pending) == job.ActionBlocks.Count);
        }
    }
}

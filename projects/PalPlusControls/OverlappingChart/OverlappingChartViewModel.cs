using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Windows.Threading;
using Telbezo.Palplus.Integration.Controls.OverlappingChart.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    public class OverlappingChartViewModel : ViewModelBase, IDisposable
    {
        private const double TimeLineTimerInterval = 0.2; // s
        private const double JitterTimerInterval = 1; // s

        private static readonly object syncObject = new object();
        private static readonly Logger logger = LogManager.GetLogger(typeof(OverlappingChartViewModel).FullName);
        private readonly List<Resource> resources = new List<Resource>();
        private readonly ObservableJobCollection scheduledJobs = new ObservableJobCollection();
        private readonly List<ActionBlockViewModel> scheduledActionBlocks = new List<ActionBlockViewModel>();
        private Timer jitterTimer;
        private Timer timelineTimer;
        private double elapsedTime;
        private double timeDiff;
        private DateTime executionStartTime;
        private DateTime executionEndTime;
        private DateTime systemTime;
        private List<Int32> jitteringActionBlockIds;
        private ScheduleEventArgs jitterEventArgs;

        public const Int32 RecalculationThreshold = 5;
        internal const string ScheduleProperty = "Schedule";

        /// <summary>
        /// Prepare pre-emptive Overlapping Chart DataBinding for the WPF StandAlone and Control version
        /// </summary>
        public OverlappingChartViewModel(Dispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        public void Initilaize()
        {
            jitteringActionBlockIds = new List<Int32>();
        }

        public DateTime ExecutionStartTime
        {
            get
            {
                return executionStartTime;
            }
            set
            {
                if (value.CompareTo(executionStartTime) == 0)
                {
                    return;
                }
                executionStartTime = value;
                OnPropertyChanged(() => ExecutionStartTime);
            }
        }

        public DateTime ExecutionEndTime
        {
            get
            {
                return executionEndTime;
            }
            set
            {
                if (value.CompareTo(executionEndTime) == 0)
                {
                    return;
                }
                executionEndTime = value;
                OnPropertyChanged(() => ExecutionEndTime);
            }
        }

        public double ElapsedTime
        {
            get
            {
                return elapsedTime;
            }
            set
            {
                elapsedTime = value;
                OnPropertyChanged(() => ElapsedTime);
            }
        }

        /// <summary>
        /// Gets or sets the time of the system where the apps run.
        /// </summary>
        public DateTime SystemTime
        {
            get
            {
                return systemTime;
            }
            set
            {
                systemTime = value;
                OnPropertyChanged(() => SystemTime);
                timeDiff = DateTime.Now.Subtract(SystemTime).TotalSeconds;
                logger.Info(string.Format("Time Sync: {0} <-> {1} => Time Diff: {2}", DateTime.Now.ToLongTimeString(), SystemTime.ToLongTimeString(), timeDiff));
            }
        }

        public ObservableCollection<JobViewModel> ScheduledJobs
        {
            get
            {
                return scheduledJobs;
            }
        }

        private Dispatcher Dispatcher { get; set; }

        internal void InitAndStartSchedule(SampleExecutionStatus executionStatus)
        {
            // was pass null from previous version. do not remove this null reference check.
            if (executionStatus == null)
            {
                return;
            }
            foreach (JobViewModel scheduledJob in scheduledJobs)
            {
                SampleStateInfo sample = executionStatus.SampleStates.FirstOrDefault(sample1 => sample1.SampleId == scheduledJob.Id);
                if (sample != null)
                {
                    scheduledJob.State = sample.State.ToJobState();
                }
            }

            if (executionStatus.IsRunning)
            {
                StartExecution(executionStatus.ExecutionStartTime);

                if (executionStatus.JitteringActionBlocks == null || !executionStatus.JitteringActionBlocks.Any())
                {
                    return;
                }
                Int32 lastJitterActionBlockId = executionStatus.JitteringActionBlocks.ElementAt(0);
                if (!jitteringActionBlockIds.Contains(lastJitterActionBlockId))
                {
                    jitteringActionBlockIds.Add(lastJitterActionBlockId);
                }
                Int32 jitteringBlockId = executionStatus.JitteringActionBlocks.ElementAt(executionStatus.JitteringActionBlocks.Count() - 1);
                StartJitterTimer(ScheduleRuntimeEvent.ActionBlockJitter, jitteringBlockId, DateTime.Now.AddMilliseconds(JitterTimerInterval * 1000));
            }
        }

        internal void UpdateScheduleModel(ITimingInformation schedule)
        {
            CreateViewModelFromSchedule(schedule);

            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (schedule == null)
                {
                    return;
                }
                lock (syncObject)
                {
                    double newEndJobTime = 0;
                    if (scheduledJobs.Count > 0)
                    {
                        newEndJobTime = scheduledJobs.Last().EndTime;
                    }
                    ExecutionEndTime = ExecutionStartTime.AddSeconds(newEndJobTime);

                    OnPropertyChanged(ScheduleProperty);
                }
            }));
        }

        internal void UpdateSampleState(SampleStateChangedEventArgs e)
        {
            JobViewModel jobViewModel = scheduledJobs.FirstOrDefault(jobVm => jobVm.Id == e.SampleId);
            if (jobViewModel == null)
            {
                return;
            }
            jobViewModel.State = e.NewState.ToJobState();
            OnPropertyChanged(ScheduleProperty);
            logger.Debug(string.Format("{0} {1}.{2} state changed", DateTime.Now, jobViewModel.Id, jobViewModel.State));
        }

        internal void UpdateScheduleExecution(ScheduleEventArgs e)
        {
            logger.Debug(string.Format("{0} ScheduleExecutionEvent(Event={1}, ActionBlockId={2}, TimeStamp={3})", DateTime.Now,
                e.Event, e.ActionBlockId, e.TimeStamp));

            switch (e.Event)
            {
                case ScheduleRuntimeEvent.ExecutionStarted:
                    var handleStartActionBlockExecution = new Action<ScheduleEventArgs>(HandleExecutionStartedEvent);
                    Dispatcher.BeginInvoke(handleStartActionBlockExecution, e);
                    break;
                case ScheduleRuntimeEvent.ExecutionStopped:
                    var handleStopActionBlockExecution = new Action<ScheduleEventArgs>(HandleExecutionStoppedEvent);
                    Dispatcher.BeginInvoke(handleStopActionBlockExecution, e);
                    break;

                case ScheduleRuntimeEvent.ActionBlockStarted:
                    var handleStartActionBlock = new Action<ScheduleEventArgs>(HandleActionBlockStartedEvent);
                    Dispatcher.BeginInvoke(handleStartActionBlock, e);
                    break;

                case ScheduleRuntimeEvent.ActionBlockFinished:
                    var handleFinishedActionBlock = new Action<ScheduleEventArgs>(HandleActionBlockFinishedEvent);
                    Dispatcher.BeginInvoke(handleFinishedActionBlock, e);
                    break;

                case ScheduleRuntimeEvent.ActionBlockJitter:
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (!jitteringActionBlockIds.Contains(e.ActionBlockId))
                        {
                            jitteringActionBlockIds.Add(e.ActionBlockId);
                        }
                        StartJitterTimer(e.Event, e.ActionBlockId, e.TimeStamp.AddMilliseconds(JitterTimerInterval * 1000));
                    }));
                    break;
            }
        }

        private void HandleExecutionStartedEvent(ScheduleEventArgs args)
        {
            StartExecution(args.TimeStamp);
        }

        private void HandleExecutionStoppedEvent(ScheduleEventArgs args)
        {
            StopExecution();
        }

        private void HandleActionBlockStartedEvent(ScheduleEventArgs args)
        {
            var timeStampInThatTime = DateTime.Now;
            var elapsedTimeElement = args.TimeStamp.Subtract(ExecutionStartTime);
            double latency = (timeStampInThatTime.Subtract(args.TimeStamp).TotalSeconds) - timeDiff;
            ElapsedTime = elapsedTimeElement.TotalSeconds + latency;

            // update corresponding actionblock
            ActionBlockViewModel actionBlockViewModel = scheduledActionBlocks.Find(x => x.Id == args.ActionBlockId);
            if (actionBlockViewModel != null)
            {
                //Start Block
                actionBlockViewModel.State = ActionBlockState.Running;
            }
        }

        private void HandleActionBlockFinishedEvent(ScheduleEventArgs args)
        {
            // jitter event has been received already
            if (jitteringActionBlockIds != null && jitteringActionBlockIds.Contains(args.ActionBlockId))
            {
                if (jitterTimer != null)
                {
                    jitteringActionBlockIds.Remove(args.ActionBlockId);
                    if (jitteringActionBlockIds.Count == 0)
                    {
                        StopJitterTimer();
                    }
                }
            }

            var timeStampInThatTime = DateTime.Now;
            var elapsedTimeElement = args.TimeStamp.Subtract(ExecutionStartTime);
            double latency = (timeStampInThatTime.Subtract(args.TimeStamp).TotalSeconds) - timeDiff;
            ElapsedTime = elapsedTimeElement.TotalSeconds + latency;

            // update corresponding actionblock (remove from current actionblocks list)
            ActionBlockViewModel actionBlockViewModel = scheduledActionBlocks.Find(x => x.Id == args.ActionBlockId);
            if (actionBlockViewModel != null)
            {
                //End Block
                actionBlockViewModel.State = ActionBlockState.Finished;
                scheduledActionBlocks.Remove(actionBlockViewModel);
            }
        }

        private void HandleActionBlockJitterEvent(ScheduleEventArgs args)
        {
            var timewatch = System.Diagnostics.Stopwatch.StartNew();

            var elapsedTimeElement = args.TimeStamp.Subtract(ExecutionStartTime);

            // determine corresponding actionblock in current actionblocks list
            ActionBlockViewModel jitteringActionBlock = scheduledActionBlocks.Find(actionBlock => actionBlock.Id == args.ActionBlockId);

            var timeStampInThatTime = DateTime.Now;
            double latency = (timeStampInThatTime.Subtract(args.TimeStamp).TotalSeconds) - timeDiff;

            if (jitteringActionBlock == null)
            {
                Trace.WriteLine(string.Format("{0} ActionBlock.{1} jitter event received too late. ActionBlock removed already. ElapsedTime={2}s. "
                    + "Latency={3}s. DateTime.Now={4} <-> Event.TimeStamp={5}", DateTime.Now, args.ActionBlockId, elapsedTimeElement.TotalSeconds, latency,
                    timeStampInThatTime, args.TimeStamp));
                return;
            }
            HandleJitter(jitteringActionBlock, elapsedTimeElement);
            double newEndJobTime = 0;
            if (scheduledJobs.Count > 0)
            {
                newEndJobTime = scheduledJobs.Last().EndTime;
            }
            ExecutionEndTime = ExecutionStartTime.AddSeconds(newEndJobTime);

            NotifyScheduleChanged();
            timewatch.Stop();
        }
        private void CreateViewModelFromSchedule(ITimingInformation schedule)
        {
            if (schedule == null)
            {
                return;
            }
            if (schedule.AllocatedResources == null)
            {
                return;
            }
            if (schedule.SampleTimings == null)
            {
                return;
            }

            // create resources
            foreach (IResourceDescription resDescr in schedule.AllocatedResources)
            {
                string name = resDescr.ResourceId;
                if (resources.Exists(x => x.Identifier == name))
                {
                    continue;
                }
                if (resDescr.ResourceType == ResourceType.Incubator)
                {
                    resources.Add(new Incubator(resDescr.ResourceId, resDescr.PositionCount));
                }
                else if (resDescr.ResourceType == ResourceType.Robot)
                {
                    resources.Add(new RobotArm(resDescr.ResourceId, Telbezo.Palplus.Base.RobotResources.Arm));
                }
                else
                {
                    resources.Add(new Resource(resDescr.ResourceId));
                }
            }

            // read domain DB schedule data
            var sampleTimings = new List<ISampleTimingInformation>(schedule.SampleTimings);
            if (sampleTimings.Count == 0)
            {
                return;
            }

            var jobsFromScheduleModel = new List<JobViewModel>();
            var workingSchedulableActionBlockList = new List<ActionBlockViewModel>(scheduledActionBlocks);
            List<JobViewModel> currentListScheduledJob = new List<JobViewModel>(scheduledJobs);
            scheduledActionBlocks.Clear();
            scheduledJobs.Clear();

            //Sequence Sample Only
            bool isSequenceOnly = true;
            foreach (ISampleTimingInformation sampleTiming in schedule.SampleTimings)
            {
                var jobState = JobState.Queued;
                JobViewModel tempJob = currentListScheduledJob.FirstOrDefault(j => j.Id == sampleTiming.SampleId);
                if (tempJob != null)
                {
                    jobState = tempJob.State;
                }
                var job = new JobViewModel
                {
                    StartTime = sampleTiming.StartTime,
                    Id = sampleTiming.SampleId,
                    State = jobState
                };
                var actionblocksFromScheduleModel = new List<ActionBlockViewModel>();
                foreach (IActionBlockTimingInformation abTiming in sampleTiming.ActionBlocks)
                {
                    string assignedResource = abTiming.AssignedResourceId;
                    var actionblock = new ActionBlockViewModel
                    {
                        Id = abTiming.Id,
                        Name = abTiming.Type.ToString(),
                        Type = abTiming.Type,
                        AssignedResource = resources.Find(x => x.Identifier == assignedResource),
                        AssignedResourceIndex = abTiming.AssignedResourceIndex,
                        StartTime = abTiming.StartTime,
                        Duration = abTiming.Duration,
                        NominalWaitTime = null,
                        AssociatedJob = job,
                        State = abTiming.State
                    };
                    actionblocksFromScheduleModel.Add(actionblock);
                    scheduledActionBlocks.Add(actionblock);

                    ActionBlockViewModel tmpActionBlock = workingSchedulableActionBlockList.FirstOrDefault(abvm => abvm.Id == actionblock.Id);
                    if (tmpActionBlock != null)
                    {
                        // action block is present in current (old) schedule model, 
                        // state is carried over
                        if (actionblock.Id != -1)
                        {
                            isSequenceOnly = false;
                        }
                        actionblock.State = tmpActionBlock.State;
                        workingSchedulableActionBlockList.RemoveAll(abvm => abvm.Id == actionblock.Id);
                    }
                }

                job.ActionBlocks = actionblocksFromScheduleModel;
                jobsFromScheduleModel.Add(job);
                currentListScheduledJob.RemoveAll(jobVm => jobVm.Id == job.Id);
            }

            List<JobViewModel> jobs = new List<JobViewModel>();
            if (!isSequenceOnly)
            {
                jobs.AddRange(currentListScheduledJob);
                scheduledActionBlocks.InsertRange(0, workingSchedulableActionBlockList);
            }

            jobs.AddRange(jobsFromScheduleModel);
            jobs.Sort(CompareJobsByStartTime);
            scheduledJobs.AddRange(jobs);
            scheduledActionBlocks.Sort(CompareByStartTime);
        }

        private void UpdateSchedule(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock == null)
            {
                return;
            }
            PostponePendingJobs(elapsedTime);
            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            Predicate<ActionBlockViewModel> predicate = actionBlock => actionBlock.IsRunning && actionBlock.Type != ActionBlockType.SetBusy;
            List<ActionBlockViewModel> runningActionBlocks = scheduledActionBlocks.FindAll(predicate);
            foreach (ActionBlockViewModel actionBlock in runningActionBlocks)
            {
                if (actionBlock.Id != jitteringActionBlock.Id)
                {
                    StretchActionBlock(actionBlock);
                    PostponeSubsequentActionBlocks(jitteringActionBlock);
                }
            }
        }

        private void HandleJitter(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock == null)
            {
                return;
            }
            JobViewModel currentJob = jitteringActionBlock.AssociatedJob;
            var currentJobIndex = scheduledJobs.IndexOf(currentJob);
            var nextJobIndex = currentJobIndex + 1;

            if (nextJobIndex >= scheduledJobs.Count)
            {
                HandleJitterInLastJob(jitteringActionBlock, elapsedTime);
                return;
            }
            JobViewModel nextJob = scheduledJobs.ElementAtOrDefault(nextJobIndex);
            if (nextJob == null)
            {
                return;
            }
            ActionBlockViewModel lastRobotActionBlockInCurrentJob = currentJob.ActionBlocks.FindLast((actionblock) => actionblock.AssignedResource.ResourceType
                == ResourceType.Robot);
            int endTime = lastRobotActionBlockInCurrentJob.AssociatedJob.StartTime + lastRobotActionBlockInCurrentJob.StartTime;
            if (nextJob.StartTime < endTime)
            {
                Stopwatch timewatch = Stopwatch.StartNew();
                // overlap schedule, e.g. chained schedule
                HandleJitterInOverlapSchedule(jitteringActionBlock, elapsedTime);
                timewatch.Stop();
                logger.Debug(string.Format("{0} HandleJitterInOverlapSchedule took {1} ms.", DateTime.Now, timewatch.ElapsedMilliseconds));
                return;
            }
            Stopwatch timewatch2 = Stopwatch.StartNew();
            // sequential schedule, no overlap, e.g. 1 sample schedule
            HandleJitterInSequentialSchedule(jitteringActionBlock, elapsedTime);
            timewatch2.Stop();
            logger.Debug(string.Format("{0} HandleJitterInSequentialSchedule took {1} ms.", DateTime.Now, timewatch2.ElapsedMilliseconds));
        }

        private void HandleJitterInSequentialSchedule(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime);
                return;
            }

            ActionBlockViewModel jitteringJobLastRobotActionBlock = jitteringActionBlock.AssociatedJob.GetLastRobotActionBlock();
            ActionBlockViewModel jitteringJobLastActionBlock = jitteringActionBlock.AssociatedJob.GetLastActionBlock();

            JobViewModel successorJob = GetSucceedingJob(jitteringActionBlock);
            if (successorJob != null && jitteringJobLastRobotActionBlock != null)
            {
                bool jitteringJobOverlapsSuccessorJob = (jitteringJobLastRobotActionBlock.AssociatedJob.StartTime +  //jobStart
                    jitteringJobLastRobotActionBlock.EndTime) > successorJob.StartTime;

                bool setBusyOfJitteringJobOverlapsSetBusyOfSuccesorJob = false;
                if (!jitteringJobOverlapsSuccessorJob && jitteringJobLastActionBlock != null
                    && jitteringJobLastActionBlock.Type == ActionBlockType.SetBusy)
                {
                    var lastSetBusyInSuccessorJob = successorJob.ActionBlocks.FirstOrDefault((ab) => ab.Type == ActionBlockType.SetBusy);
                    if (lastSetBusyInSuccessorJob != null)
                    {
                        setBusyOfJitteringJobOverlapsSetBusyOfSuccesorJob =
                            (jitteringJobLastActionBlock.AssociatedJob.StartTime + jitteringJobLastActionBlock.EndTime) >=
                            (lastSetBusyInSuccessorJob.AssociatedJob.StartTime + lastSetBusyInSuccessorJob.StartTime);
                    }
                }

                if (jitteringJobOverlapsSuccessorJob || setBusyOfJitteringJobOverlapsSetBusyOfSuccesorJob)
                {
                    PostponePendingJobs(elapsedTime);
                }
            }
        }

        private void HandleJitterInOverlapSchedule(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime);
                return;
            }
            if (jitteringActionBlock.AssignedResource.ResourceType == ResourceType.Robot)
            {
                HandleJitterOfRobotActionBlock(jitteringActionBlock, elapsedTime);
                return;
            }
        }
        private void HandleJitterInLastJob(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            logger.Trace("HandleJitterInLastJob(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);

            ActionBlockViewModel collidingActionBlock;
            bool collision = CheckCollision(jitteringActionBlock, out collidingActionBlock);
            if (collision && collidingActionBlock != null)
            {
                StretchRunningActionBlocks(jitteringActionBlock);
            }
        }

        private void HandleJitterOfRobotActionBlock(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            ActionBlockViewModel collidingActionBlock;
            bool collision = CheckCollision(jitteringActionBlock, out collidingActionBlock);

            JobViewModel lastRunningJob = GetLastRunningJob(elapsedTime);
            if (lastRunningJob == null)
            {
                return;
            }
            ActionBlockViewModel lastRunningJobLastRobotActionBlock = lastRunningJob.ActionBlocks.LastOrDefault((ab) =>
                ab.AssignedResource.ResourceType == ResourceType.Robot);
            if (lastRunningJobLastRobotActionBlock == null)
            {
                return;
            }
            if (collision)
            {
                PostponePendingJobs(elapsedTime);
                StretchRunningActionBlocks(jitteringActionBlock);
            }
        }

        private void HandleJitterOfSetBusyActionBlock(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock.Type != ActionBlockType.SetBusy)
            {
                throw new ArgumentException("Jittering ActionBlock must be of Type ActionBlockType.SetBusy.", "jitteringActionBlock");
            }
            JobViewModel succeedingJob = GetSucceedingJob(jitteringActionBlock);
            if (succeedingJob == null)
            {
                return;
            }
            ActionBlockViewModel firstActionBlockOfSuccessorJob = succeedingJob.ActionBlocks.FirstOrDefault((ab) => ab.Type == ActionBlockType.B2FTransfer);
            ActionBlockViewModel setBusyOfSuccessorJob = succeedingJob.ActionBlocks.FirstOrDefault((ab) => ab.Type == ActionBlockType.SetBusy);

            if (firstActionBlockOfSuccessorJob != null)
            {
                int myJobEndTime = jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime;
                int successorJobStartTime = firstActionBlockOfSuccessorJob.AssociatedJob.StartTime + firstActionBlockOfSuccessorJob.StartTime;
                if (myJobEndTime + 5 >= successorJobStartTime)
                {
                    StretchRunningActionBlocks(jitteringActionBlock);
                    PostponePendingJobs(elapsedTime);
                }
            }
            else if (setBusyOfSuccessorJob != null)
            {
                int myJobEndTime = jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime;
                int successorJobStartTime = setBusyOfSuccessorJob.AssociatedJob.StartTime + setBusyOfSuccessorJob.StartTime;
                if (myJobEndTime + 5 >= successorJobStartTime)
                {
                    StretchRunningActionBlocks(jitteringActionBlock);
                    PostponePendingJobs(elapsedTime);
                }
            }
        }

        private bool HasBufferBlock(JobViewModel job)
        {
            Predicate<ActionBlockViewModel> isBufferBlock = (ab) => ab.Type == ActionBlockType.WaitForMinimalHandlingTime;
            return job.ActionBlocks.Exists(isBufferBlock);
        }

        private void StretchActionBlock(ActionBlockViewModel actionBlock)
        {
            actionBlock.Duration++;
        }

        private void StretchJitteringActionBlock(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            jitteringActionBlock.JitterTime++;
            StretchActionBlock(jitteringActionBlock);
            var postponeSubsequentActionBlocks = true;
            if (jitteringActionBlock.Type == ActionBlockType.DetectObjectsAttime || jitteringActionBlock.Type == ActionBlockType.RFIDSearch || jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                postponeSubsequentActionBlocks = false;
            }
            if (postponeSubsequentActionBlocks)
            {
                PostponeSubsequentActionBlocks(jitteringActionBlock);
            }
            if (jitteringActionBlock.Type == ActionBlockType.B2FTransfer)
            {
                ActionBlockViewModel setBusyActionBlock = jitteringActionBlock.AssociatedJob.ActionBlocks.FirstOrDefault((ab) => ab.Type == ActionBlockType.SetBusy);
                if (setBusyActionBlock != null)
                {
                    StretchActionBlock(setBusyActionBlock);
                }
            }
        }

        private void StretchRunningActionBlocks(ActionBlockViewModel jitteringActionBlock)
        {
            List<ActionBlockViewModel> runningActionBlocks = scheduledActionBlocks.FindAll(actionBlock => actionBlock.IsRunning);
            foreach (ActionBlockViewModel actionblock in runningActionBlocks)
            {
                if (actionblock.AssociatedJob.Id == jitteringActionBlock.AssociatedJob.Id && (actionblock.Type == ActionBlockType.DetectObjectsAttime ||
                            actionblock.Id == jitteringActionBlock.Id || (jitteringActionBlock.Type == ActionBlockType.B2FTransfer && actionblock.Type == ActionBlockType.SetBusy)))
                {
                    //Do not stretch
                }
                else
                {
                    StretchActionBlock(actionblock);

                    if (actionblock.Type != ActionBlockType.SetBusy && actionblock.Type != ActionBlockType.RFIDSearch)
                    {
                        PostponeSubsequentActionBlocks(actionblock);
                    }
                }
            }
        }

        private void StretchActionBlocks(IEnumerable<ActionBlockViewModel> actionBlocks)
        {
            foreach (ActionBlockViewModel ab in actionBlocks)
            {
                StretchActionBlock(ab);
                if (ab.Type != ActionBlockType.SetBusy && ab.Type != ActionBlockType.RFIDSearch)
                {
                    PostponeSubsequentActionBlocks(ab);
                }
            }
        }

        private void PostponeSubsequentActionBlocks(ActionBlockViewModel actionBlock)
        {
            foreach (ActionBlockViewModel subsequentActionblockInJob in GetSubsequentActionBlocks(actionBlock))
            {
                subsequentActionblockInJob.StartTime++;
            }
        }

        private bool CheckCollision(ActionBlockViewModel jitteringActionBlock, out ActionBlockViewModel collidingActionBlock)
        {
            ActionBlockViewModel jitteringJobLastActionBlock = jitteringActionBlock.AssociatedJob.GetLastActionBlock();
            if (jitteringJobLastActionBlock.Type == ActionBlockType.SetBusy)
            {
                if (CheckCollisionOfSetBusy(jitteringJobLastActionBlock, out collidingActionBlock))
                {
                    return true;
                }
            }
            IEnumerable<ActionBlockViewModel> robotActionBlocks =
                jitteringActionBlock.AssociatedJob.ActionBlocks.Where((ab) => ab.AssignedResource.ResourceType == ResourceType.Robot && ab.Type != ActionBlockType.WaitForMinimalHandlingTime);
            foreach (ActionBlockViewModel jobActionBlock in robotActionBlocks)
            {
                int jobActionBlockIndex = scheduledActionBlocks.IndexOf(jobActionBlock);
                ActionBlockViewModel nextRobotActionBlock = FindFirstActionBlockAfter(jobActionBlockIndex,
                    (actionBlock) => actionBlock.AssignedResource.ResourceType == ResourceType.Robot && actionBlock.Type != ActionBlockType.WaitForMinimalHandlingTime);
                if (nextRobotActionBlock != null && nextRobotActionBlock.AssociatedJob != jobActionBlock.AssociatedJob)
                {
                    int jobActionBlockStartTime = jobActionBlock.AssociatedJob.StartTime + jobActionBlock.EndTime;
                    int nextRobotActionBlockStartTime = nextRobotActionBlock.AssociatedJob.StartTime + nextRobotActionBlock.StartTime;
                    if ( jobActionBlockStartTime >= nextRobotActionBlockStartTime)
                    {
                        logger.Trace(string.Format((IFormatProvider)CultureInfo.InvariantCulture,
                            "* Collision: {0} runs into {1}", jobActionBlock.ToLogString(), nextRobotActionBlock.ToLogString()));
                        collidingActionBlock = jobActionBlock;
                        return true;
                    }
                }
            }
            collidingActionBlock = null;
            return false;
        }

        private bool CheckCollisionOfSetBusy(ActionBlockViewModel setBusyOfJitteringJob, out ActionBlockViewModel collidingActionBlock)
        {
            JobViewModel succeedingJob = GetSucceedingJob(setBusyOfJitteringJob);
            if (succeedingJob != null)
            {
                ActionBlockViewModel firstActionBlockOfSuccessorJob = succeedingJob.ActionBlocks.FirstOrDefault((ab) => ab.Type == ActionBlockType.B2FTransfer);
                ActionBlockViewModel setBusyOfSuccessorJob = succeedingJob.ActionBlocks.FirstOrDefault((ab) => ab.Type == ActionBlockType.SetBusy);

                if (firstActionBlockOfSuccessorJob != null)
                {
                    if ((setBusyOfJitteringJob.AssociatedJob.StartTime + setBusyOfJitteringJob.EndTime) >=
                        (firstActionBlockOfSuccessorJob.AssociatedJob.StartTime + firstActionBlockOfSuccessorJob.StartTime))
                    {
                        logger.Debug(string.Format((IFormatProvider)CultureInfo.InvariantCulture,
                            "* Collision: {0} runs into {1}", setBusyOfJitteringJob.ToLogString(), firstActionBlockOfSuccessorJob.ToLogString()));
                        collidingActionBlock = setBusyOfJitteringJob;
                        return true;
                    }
                }
                else if (setBusyOfSuccessorJob != null)
                {
                    if ((setBusyOfJitteringJob.AssociatedJob.StartTime + setBusyOfJitteringJob.EndTime) >=
                        (setBusyOfSuccessorJob.AssociatedJob.StartTime + setBusyOfSuccessorJob.StartTime))
                    {
                        logger.Debug(string.Format((IFormatProvider)CultureInfo.InvariantCulture,
                            "* Collision: {0} runs into {1}", setBusyOfJitteringJob.ToLogString(), setBusyOfSuccessorJob.ToLogString()));
                        collidingActionBlock = setBusyOfJitteringJob;
                        return true;
                    }
                }
            }
            collidingActionBlock = null;
            return false;
        }

        private ActionBlockViewModel FindFirstActionBlockAfter(Int32 index, Predicate<ActionBlockViewModel> predicate)
        {
            if (index < 0 || index + 1 >= scheduledActionBlocks.Count)
            {
                return null;
            }

            // find first action block after index that matches predicate
            var actionBlockIndex = scheduledActionBlocks.FindIndex(index + 1, predicate);
            if (actionBlockIndex < 0)
            {
                return null;
            }
            return scheduledActionBlocks[actionBlockIndex];
        }

        private ActionBlockViewModel FindLastActionBlockBefore(Int32 index, Predicate<ActionBlockViewModel> predicate)
        {
            if (index - 1 < 0 || index >= scheduledActionBlocks.Count)
            {
                return null;
            }
            // find last action block before index that matches predicate
            var matchPredicate = scheduledActionBlocks.FindLastIndex(index - 1, index, predicate);
            if (matchPredicate < 0)
            {
                return null;
            }
            return scheduledActionBlocks[matchPredicate];
        }

        private bool CheckBufferBlockCollision(ActionBlockViewModel jitteringActionBlock, out ActionBlockViewModel collidingActionBlock)
        {
            collidingActionBlock = null;
            // find index of action block belonging to jittering job within current action blocks list
            int myActionBlockIndex = scheduledActionBlocks.IndexOf(jitteringActionBlock);
            if (myActionBlockIndex < 0)
            {
                return false;
            }

            // find the first buffer block starting at the jittering action block
            int bufferBlockIndex = scheduledActionBlocks.FindIndex(myActionBlockIndex, (actionblock) => actionblock.Type == ActionBlockType.WaitForMinimalHandlingTime);
            if (bufferBlockIndex < 0 || scheduledActionBlocks[bufferBlockIndex] == null)
            {
                return false;
            }

            if (bufferBlockIndex < 1 || bufferBlockIndex - 1 > scheduledActionBlocks.Count)
            {
                return false;
            }

            // find the last robot action block before the buffer block
            int prevRobotActionBlockIndex = scheduledActionBlocks.FindLastIndex(bufferBlockIndex - 1,
                (actionblock) => actionblock.AssignedResource.ResourceType == ResourceType.Robot);
            if (prevRobotActionBlockIndex < 0 || prevRobotActionBlockIndex > scheduledActionBlocks.Count)
            {
                return false;
            }

            ActionBlockViewModel robotActionBlockBeforeBuffer = scheduledActionBlocks[prevRobotActionBlockIndex];
            if (robotActionBlockBeforeBuffer == null)
            {
                return false;
            }

            if (bufferBlockIndex > scheduledActionBlocks.Count - 2)
            {
                return false;
            }
            // limit the search range to the smaller of the job's action blocks and the remaining list
            int iterator = Math.Min(jitteringActionBlock.AssociatedJob.ActionBlocks.Count, scheduledActionBlocks.Count - bufferBlockIndex - 1);
            int nextRobotActionBlockIndex = scheduledActionBlocks.FindIndex(bufferBlockIndex + 1,
                iterator, (actionblock) => actionblock.AssignedResource.ResourceType == ResourceType.Robot);
            if (nextRobotActionBlockIndex < 0 || nextRobotActionBlockIndex > scheduledActionBlocks.Count)
            {
                return false;
            }

            ActionBlockViewModel robotActionBlockAfterBuffer = scheduledActionBlocks[nextRobotActionBlockIndex];
            if (robotActionBlockAfterBuffer == null)
            {
                return false;
            }
            int endRobotActionBlockJobBefore = robotActionBlockBeforeBuffer.AssociatedJob.StartTime + robotActionBlockBeforeBuffer.EndTime + 5;
            int robotActionBlockAfter = robotActionBlockAfterBuffer.AssociatedJob.StartTime + robotActionBlockAfterBuffer.StartTime;
            if (endRobotActionBlockJobBefore >= robotActionBlockAfter)
            {
                collidingActionBlock = robotActionBlockBeforeBuffer;
                return true;
            }
            return false;
        }

        private void PostponePendingJobs(TimeSpan elapsedTime)
        {
            foreach (JobViewModel pendingJobs in GetPendingJobs())
            {
                if (scheduledJobs.IndexOf(pendingJobs) == 0)
                {
                    continue;
                }
                pendingJobs.StartTime++;
            }
        }

        private IEnumerable<JobViewModel> GetPendingJobs()
        {
            return scheduledJobs.ToList().FindAll(job => job.State == JobState.Queued);
        }

        private JobViewModel GetLastRunningJob(TimeSpan elapsedTime)
        {
            return scheduledJobs.LastOrDefault(job => (job.StartTime <= elapsedTime.TotalSeconds && job.EndTime >= elapsedTime.TotalSeconds) || job.State == JobState.Running);
        }

        private JobViewModel GetSucceedingJob(ActionBlockViewModel actionBlock)
        {
            JobViewModel nextJob = null;
            var currentJobIndex = scheduledJobs.IndexOf(actionBlock.AssociatedJob);
            var nextJobIndex = currentJobIndex + 1;
            if (nextJobIndex >= 0 && nextJobIndex < scheduledJobs.Count)
            {
                nextJob = scheduledJobs.ElementAt(nextJobIndex);
            }
            return nextJob;
        }

        private IEnumerable<ActionBlockViewModel> GetSubsequentActionBlocks(ActionBlockViewModel actionBlock)
        {
            Func<ActionBlockViewModel, bool> afterActionBlock = ab => ab.StartTime > actionBlock.StartTime;
            return actionBlock.AssociatedJob.ActionBlocks.Where(afterActionBlock);
        }

        private int CompareByStartTime(ActionBlockViewModel actionblock1, ActionBlockViewModel actionblock2)
        {
            return (actionblock1.AssociatedJob.StartTime + actionblock1.StartTime).CompareTo(
                        actionblock2.AssociatedJob.StartTime + actionblock2.StartTime);
        }

        private int CompareJobsByStartTime(JobViewModel job1, JobViewModel job2)
        {
            return job1.StartTime.CompareTo(job2.StartTime);
        }

        private void DumpScheduledActionBlocks()
        {
#if DEBUG
            var logLines = new List<string>();
            foreach (var actionBlock in scheduledActionBlocks)
            {
                logLines.Add(actionBlock.ToLogString());
            }
            logger.Debug("scheduledActionBlocks:\n{0}", string.Join("\n", logLines.ToArray()));
#endif
        }

        private void StartTimeLineTimer()
        {
            if (timelineTimer == null)
            {
                timelineTimer = new Timer(TimeLineTimerInterval * 1000);
                timelineTimer.Elapsed +=
                    (a, b) =>
                    {
                        if (Dispatcher == null)
                        {
                            return;
                        }
                        Dispatcher.BeginInvoke(new Action(() => { ElapsedTime += TimeLineTimerInterval; }));
                    };
            }
            timelineTimer.Start();
        }

        private void StopTimeLineTimer()
        {
            if (timelineTimer != null)
            {
                timelineTimer.Stop();
            }
        }

        private void StartExecution(DateTime startTime)
        {
            double newEndJobTime = 0;
            if (scheduledJobs.Count > 0)
            {
                newEndJobTime = scheduledJobs.Last().EndTime;
            }
            ExecutionStartTime = startTime;
            ExecutionEndTime = ExecutionStartTime.AddSeconds(newEndJobTime);
            ElapsedTime = DateTime.Now.Subtract(ExecutionStartTime).TotalSeconds - timeDiff;

            StartTimeLineTimer();
            OnPropertyChanged(ScheduleProperty);
        }

        internal void StopExecution()
        {
            StopTimeLineTimer();
            StopJitterTimer();
            if (jitteringActionBlockIds != null)
            {
                jitteringActionBlockIds.Clear();
            }
        }

        internal void Clear()
        {
            scheduledActionBlocks.Clear();
            scheduledJobs.Clear();
            ExecutionStartTime = DateTime.MinValue;
            ExecutionEndTime = DateTime.MinValue;
            OnPropertyChanged(ScheduleProperty);
        }

        private void StartJitterTimer(ScheduleRuntimeEvent runtimeEvent, Int32 actionblockId, DateTime timestamp)
        {
            jitterEventArgs = new ScheduleEventArgs(runtimeEvent, actionblockId, timestamp);
            if (jitterTimer == null)
            {
                jitterTimer = new Timer(JitterTimerInterval * 1000);
                jitterTimer.Elapsed +=
                    (a, b) => 
                    {
                        Dispatcher.BeginInvoke(new Action(() => { HandleActionBlockJitterEvent(jitterEventArgs); }));
                    };
            }
            if (!jitterTimer.Enabled)
            {
                jitterTimer.Start();
            }
        }

        private void StopJitterTimer()
        {
            if (jitterTimer == null)
            {
                return;
            }
            jitterTimer.Stop();
            jitterTimer.Dispose();
            jitterTimer = null;
        }

        private void NotifyScheduleChanged()
        {
            OnPropertyChanged(ScheduleProperty);
        }

        public void Dispose()
        {
            if (jitterTimer != null)
            {
                jitterTimer.Enabled = false;
                jitterTimer = null;
            }
            if (timelineTimer != null)
            {
                timelineTimer.Enabled = false;
                timelineTimer = null;
            }
        }
    }
}

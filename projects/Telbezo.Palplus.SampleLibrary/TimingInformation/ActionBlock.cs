namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using NLog;
    using Telbezo.Palplus.SampleLibrary.Resources;

    /// <summary>
    /// One timed block of a <see cref="Job"/> on one resource: a robot action, a wait in an
    /// overlapping resource, the busy time of an analyzer, a buffer. Start and end are whole
    /// seconds relative to the start of the job (see <see cref="ActionBlockExtensionMethods"/> for
    /// the times on the schedule).
    /// </summary>
    public abstract class ActionBlock
    {
        /// <summary>
        /// One logger for all action blocks.
        /// </summary>
        protected static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation.ActionBlock");

        protected int startTime;
        protected int duration;
        protected DateTime executionStartTime = DateTime.MinValue;
        protected DateTime executionStopTime = DateTime.MinValue;

        /// <summary>
        /// Raised when the block has finished its work.
        /// </summary>
        public event ActionBlockStatusEventHandler ActionBlockFinished;

        /// <summary>
        /// Id of the block, unique within the schedule.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id of the timing information the block was made from.
        /// </summary>
        public int TypeId { get; set; }

        public ActionBlockType Type { get; set; }

        /// <summary>
        /// A name for logs; the type name unless set otherwise.
        /// </summary>
        protected string Name { get; set; }

        public ActionBlockState State { get; set; }

        public Job AssociatedJob { get; set; }

        public Resource AssignedResource { get; set; }

        /// <summary>
        /// Type of the assigned resource; <see cref="ResourceType.Other"/> when none is assigned.
        /// </summary>
        public ResourceType AssignedResourceType
        {
            get { return AssignedResource == null ? ResourceType.Other : AssignedResource.ResourceType; }
        }

        /// <summary>
        /// The position of the assigned resource that the block uses.
        /// </summary>
        public int AssignedResourceIndex { get; set; }

        /// <summary>
        /// The scheduling instructions (activities, ...) executed within the block.
        /// </summary>
        public IEnumerable<ISchedulingInstruction> Instructions { get; set; }

        /// <summary>
        /// Start time [s], relative to the start of the job.
        /// </summary>
        public virtual int StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// Duration [s].
        /// </summary>
        public virtual int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// End time [s], relative to the start of the job: start plus duration.
        /// </summary>
        public int EndTime
        {
            get { return StartTime + Duration; }
        }

        /// <summary>
        /// For waits: the time [s] at which the wait itself starts, relative to the job.
        /// </summary>
        public int? WaitStartTime { get; set; }

        /// <summary>
        /// For waits and busy times: the nominal length [s] of the wait.
        /// </summary>
        public int? NominalWaitTime { get; set; }

        /// <summary>
        /// The seconds by which the block was stretched at run time because it took longer than
        /// planned.
        /// </summary>
        public int JitterTime { get; set; }

        /// <summary>
        /// When the block started executing; <see cref="DateTime.MinValue"/> if it never did.
        /// </summary>
        public DateTime ExecutionStartTime
        {
            get { return executionStartTime; }
        }

        /// <summary>
        /// When the block finished executing; <see cref="DateTime.MinValue"/> if it did not yet.
        /// </summary>
        public DateTime ExecutionStopTime
        {
            get { return executionStopTime; }
        }

        public bool IsRunning
        {
            get { return State == ActionBlockState.Running; }
        }

        public bool IsFinished
        {
            get { return State == ActionBlockState.Finished || State == ActionBlockState.Done; }
        }

        /// <summary>
        /// Starts the block at the given tick [s] of the schedule's clock.
        /// </summary>
        public virtual void Execute(int tick)
        {
            this.executionStartTime = DateTime.Now;
            State = ActionBlockState.Running;
            logger.Debug(string.Format(CultureInfo.InvariantCulture, "Executing at tick {0}: {1}", tick, this.ToLogString()));
        }

        /// <summary>
        /// Terminates the block.
        /// </summary>
        public virtual void Finish()
        {
            OnActionBlockFinished();
        }

        /// <summary>
        /// Releases the resource the block holds.
        /// </summary>
        public void DeallocateResource()
        {
            if (AssignedResource != null)
            {
                AssignedResource.UnLock();
            }
        }

        /// <summary>
        /// Marks the block finished (once) and raises <see cref="ActionBlockFinished"/>.
        /// </summary>
        protected void OnActionBlockFinished()
        {
            if (IsFinished)
            {
                return;
            }

            this.executionStopTime = DateTime.Now;
            State = ActionBlockState.Finished;
            logger.Debug("Finished: " + this.ToLogString());

            var handler = ActionBlockFinished;
            if (handler != null)
            {
                handler(this, new ActionBlockStatusEventArgs(this));
            }
        }

        public abstract ActionBlock Clone();

        /// <summary>
        /// A one-line description for logs.
        /// </summary>
        public string ToLogString()
        {
            var builder = new StringBuilder();
            builder.AppendFormat(CultureInfo.InvariantCulture, "[{0} Id={1} Type={2}", GetType().Name, Id, string.IsNullOrEmpty(Name) ? Type.ToString() : Name);
            if (AssociatedJob != null)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, " Job={0}@{1}", AssociatedJob.Id, AssociatedJob.StartTime);
            }
            if (AssignedResource != null)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, " Resource={0}", AssignedResource.Identifier);
            }
            builder.AppendFormat(CultureInfo.InvariantCulture, " Start={0} Duration={1} End={2}", StartTime, Duration, EndTime);
            if (WaitStartTime.HasValue || NominalWaitTime.HasValue)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, " Wait={0}+{1}", WaitStartTime, NominalWaitTime);
            }
            if (JitterTime != 0)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, " Jitter={0}", JitterTime);
            }
            builder.AppendFormat(CultureInfo.InvariantCulture, " State={0}]", State);
            return builder.ToString();
        }

        public override string ToString()
        {
            return ToLogString();
        }
    }
}

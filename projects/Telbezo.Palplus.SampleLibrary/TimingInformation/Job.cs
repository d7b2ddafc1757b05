namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System.Globalization;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// The timed plan of one sample: its action blocks, with times relative to the job's start
    /// time on the schedule.
    /// </summary>
    public class Job
    {
        public Job()
        {
            this.ActionBlocks = new ActionBlockCollection();
        }

        /// <summary>
        /// Id of the job; the sample id.
        /// </summary>
        public string Id { get; set; }

        public ISample AssociatedSample { get; set; }

        /// <summary>
        /// Start time [s] of the job on the schedule.
        /// </summary>
        public int StartTime { get; set; }

        /// <summary>
        /// End time [s] of the job on the schedule: the end of its last block.
        /// </summary>
        public int EndTime
        {
            get
            {
                var blocks = this.ActionBlocks.ToArray();
                return blocks.Length == 0 ? this.StartTime : this.StartTime + blocks.Max(ab => ab.EndTime);
            }
        }

        public ActionBlockCollection ActionBlocks { get; private set; }

        /// <summary>
        /// A block (of an earlier job) that this job is aligned to when the schedule is rebuilt: the
        /// job then starts no earlier than that block ends.
        /// </summary>
        public ActionBlock PivotActionBlock { get; set; }

        /// <summary>
        /// True when the job is run to measure the timing of its method.
        /// </summary>
        public bool DoTimingRun { get; set; }

        /// <summary>
        /// True once the job has been executed.
        /// </summary>
        public bool IsDone { get; set; }

        /// <summary>
        /// The block that ends last; null for a job without blocks.
        /// </summary>
        public ActionBlock GetLastActionBlock()
        {
            return this.ActionBlocks.ToArray().OrderBy(ab => ab.EndTime).LastOrDefault();
        }

        /// <summary>
        /// The robot block that ends last; null when the job has none.
        /// </summary>
        public ActionBlock GetLastRoboticActionBlock()
        {
            return this.ActionBlocks.ToArray().Where(ab => ab.Type.IsRobotActionBlock()).OrderBy(ab => ab.EndTime).LastOrDefault();
        }

        /// <summary>
        /// Returns a copy of the job with copies of its blocks, which belong to the copy.
        /// </summary>
        public Job Clone()
        {
            var clone = (Job)this.MemberwiseClone();
            clone.ActionBlocks = new ActionBlockCollection();
            foreach (var actionBlock in this.ActionBlocks)
            {
                var blockClone = actionBlock.Clone();
                blockClone.AssociatedJob = clone;
                clone.ActionBlocks.Add(blockClone);
            }
            return clone;
        }

        /// <summary>
        /// A description for logs, with one line per block when <paramref name="withActionBlocks"/>
        /// is set.
        /// </summary>
        public string ToLogString(bool withActionBlocks = false)
        {
            var builder = new StringBuilder();
            builder.AppendFormat(CultureInfo.InvariantCulture, "Job '{0}' Start={1} End={2} Blocks={3}", this.Id, this.StartTime, this.EndTime, this.ActionBlocks.Count);
            if (withActionBlocks)
            {
                foreach (var actionBlock in this.ActionBlocks)
                {
                    builder.AppendLine();
                    builder.Append("  ");
                    builder.Append(actionBlock.ToLogString());
                }
            }
            return builder.ToString();
        }

        public override string ToString()
        {
            return this.ToLogString();
        }
    }
}

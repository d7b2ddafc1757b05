namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telbezo.Palplus.Base;

    /// <summary>
    /// The schedule: the jobs of the samples in the order they are run, each with its start time
    /// on the schedule. A job is added either overlapped (as early as the resources allow, so that
    /// its robot work fills the waits of the jobs before it) or subsequent (after all jobs before
    /// it have ended).
    /// </summary>
    /// <remarks>
    /// Every action block occupies its assigned resource from its start to its end. A resource
    /// serves at most as many blocks at the same time as it has positions (the robot and an
    /// analyzer one, an incubator one per position); blocks without a resource occupy none.
    /// </remarks>
    public class JobList : SafeList<Job>
    {
        /// <summary>
        /// All action blocks of the scheduled jobs, ordered by their start on the schedule (then by
        /// job and block order). The collection is built on each call.
        /// </summary>
        public ActionBlockCollection ActionBlocks
        {
            get
            {
                var jobs = this.ToList();
                var ordered = jobs
                    .SelectMany((job, jobIndex) => job.ActionBlocks.ToArray().Select((ab, blockIndex) => new { ab, jobIndex, blockIndex, start = job.StartTime + ab.StartTime }))
                    .OrderBy(entry => entry.start)
                    .ThenBy(entry => entry.jobIndex)
                    .ThenBy(entry => entry.blockIndex)
                    .Select(entry => entry.ab);
                var result = new ActionBlockCollection();
                result.AddRange(ordered);
                return result;
            }
        }

        /// <summary>
        /// Tells whether two jobs, <paramref name="previous"/> scheduled before <paramref name="current"/>,
        /// interleave: the current job's robot work begins before the previous job's robot work has
        /// ended (without robot blocks: the current job starts before the previous one ends).
        /// </summary>
        public static bool AreNested(Job previous, Job current)
        {
            if (previous == null || current == null)
            {
                return false;
            }

            var lastRobotAction = previous.GetLastRoboticActionBlock();
            var firstRobotAction = current.ActionBlocks.ToArray().Where(ab => ab.Type.IsRobotActionBlock()).OrderBy(ab => ab.StartTime).FirstOrDefault();
            if (lastRobotAction != null && firstRobotAction != null)
            {
                return firstRobotAction.ScheduledStartTime() < lastRobotAction.ScheduledEndTime();
            }

            return current.StartTime < previous.EndTime && previous.StartTime < current.EndTime;
        }

        /// <summary>
        /// Returns the last job of the schedule, or null.
        /// </summary>
        public Job GetLast()
        {
            return this.ToList().LastOrDefault();
        }

        /// <summary>
        /// Returns the job at the given position, or null when there is none.
        /// </summary>
        public Job GetJob(int index)
        {
            var jobs = this.ToList();
            return index >= 0 && index < jobs.Count ? jobs[index] : null;
        }

        /// <summary>
        /// Returns the job of the given sample, or null.
        /// </summary>
        public Job GetJob(ISample sample)
        {
            return this.Find(job => job.AssociatedSample == sample);
        }

        /// <summary>
        /// Returns the job scheduled right before the given one, or null.
        /// </summary>
        public Job FindBefore(Job job)
        {
            var jobs = this.ToList();
            var index = jobs.IndexOf(job);
            return index > 0 ? jobs[index - 1] : null;
        }

        /// <summary>
        /// Adds the job at the earliest start time (not before the start of the last job) at which
        /// none of its blocks exceeds the capacity of its resource.
        /// </summary>
        public void AddOverlapped(Job job)
        {
            this.AddOverlapped(job, null);
        }

        /// <summary>
        /// Adds the job like <see cref="AddOverlapped(Job)"/>, but its first block starts no earlier
        /// than the given pivot block (of an earlier job) ends.
        /// </summary>
        public void AddOverlapped(Job job, ActionBlock pivot)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            this.Remove(job);
            var scheduled = this.ToList();

            var lowerBound = 0;
            var last = scheduled.LastOrDefault();
            if (last != null)
            {
                lowerBound = Math.Max(lowerBound, last.StartTime);
            }

            var blocks = job.ActionBlocks.ToArray();
            if (pivot != null && pivot.AssociatedJob != null && blocks.Length > 0)
            {
                lowerBound = Math.Max(lowerBound, pivot.ScheduledEndTime() - blocks.Min(ab => ab.StartTime));
            }

            job.StartTime = FindEarliestStart(job, blocks, scheduled, lowerBound);
            this.Add(job);
        }

        /// <summary>
        /// Adds the job so that it starts when all jobs before it have ended.
        /// </summary>
        public void AddSubsequent(Job job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            this.Remove(job);
            var scheduled = this.ToList();
            job.StartTime = scheduled.Count == 0 ? 0 : Math.Max(0, scheduled.Max(j => j.EndTime));
            this.Add(job);
        }

        /// <summary>
        /// Removes the job; with <paramref name="alignSchedule"/> the remaining jobs are scheduled
        /// again so that they take up the time it left.
        /// </summary>
        public bool Remove(Job job, bool alignSchedule)
        {
            var removed = this.Remove(job);
            if (removed && alignSchedule)
            {
                this.AlignSchedule();
            }
            return removed;
        }

        private static int FindEarliestStart(Job job, ActionBlock[] blocks, IList<Job> scheduled, int lowerBound)
        {
            var occupied = scheduled
                .Where(other => other != job)
                .SelectMany(other => other.ActionBlocks.ToArray().Select(ab => new Occupation(ab, other.StartTime)))
                .Where(occupation => occupation.Key != null && occupation.End > occupation.Start)
                .ToArray();
            var own = blocks.Select(ab => new Occupation(ab, 0)).Where(occupation => occupation.Key != null && occupation.End > occupation.Start).ToArray();

            // The earliest start is either the lower bound or a start at which one of the job's
            // blocks begins exactly where a block on the same resource ends.
            var candidates = new SortedSet<int> { lowerBound };
            foreach (var block in own)
            {
                foreach (var other in occupied.Where(o => o.Key == block.Key))
                {
                    var candidate = other.End - block.Start;
                    if (candidate > lowerBound)
                    {
                        candidates.Add(candidate);
                    }
                }
            }

            foreach (var start in candidates)
            {
                if (Fits(own, occupied, start))
                {
                    return start;
                }
            }

            return Math.Max(lowerBound, scheduled.Where(other => other != job).Select(other => other.EndTime).DefaultIfEmpty(0).Max());
        }

        private static bool Fits(Occupation[] own, Occupation[] occupied, int start)
        {
            foreach (var block in own)
            {
                var blockStart = block.Start + start;
                var blockEnd = block.End + start;
                var sameResource = occupied.Where(o => o.Key == block.Key)
                    .Select(o => new { o.Start, o.End })
                    .Concat(own.Where(o => o.Key == block.Key).Select(o => new { Start = o.Start + start, End = o.End + start }))
                    .Where(o => o.Start < blockEnd && blockStart < o.End)
                    .ToArray();

                // The most blocks at the same time occur at the start of one of them.
                var points = sameResource.Select(o => Math.Max(o.Start, blockStart)).Distinct();
                foreach (var point in points)
                {
                    if (sameResource.Count(o => o.Start <= point && point < o.End) > block.Capacity)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The span of one block on its resource.
        /// </summary>
        private sealed class Occupation
        {
            public Occupation(ActionBlock actionBlock, int offset)
            {
                var resource = actionBlock.AssignedResource;
                this.Key = resource == null ? null : resource.ResourceType + "/" + resource.Identifier;
                this.Capacity = resource == null ? 1 : Math.Max(1, resource.PositionCount);
                this.Start = offset + actionBlock.StartTime;
                this.End = offset + actionBlock.EndTime;
            }

            public string Key { get; private set; }

            public int Capacity { get; private set; }

            public int Start { get; private set; }

            public int End { get; private set; }
        }
    }
}

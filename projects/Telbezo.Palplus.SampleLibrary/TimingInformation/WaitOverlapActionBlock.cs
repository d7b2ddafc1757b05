namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The time a sample occupies a position of an overlapping resource (e.g. an incubator) around a
    /// WaitOverlap of its script: the wait itself starts at <see cref="ActionBlock.WaitStartTime"/>
    /// and lasts <see cref="ActionBlock.NominalWaitTime"/>; during the wait the robot is free for
    /// other samples.
    /// </summary>
    public class WaitOverlapActionBlock : NonRobotActionBlock
    {
        /// <summary>
        /// The waits merged into this one by <see cref="CoalesceOverlappingWaits"/>, in the order
        /// they had in the job.
        /// </summary>
        private List<WaitOverlapActionBlock> coalescedWaits = new List<WaitOverlapActionBlock>();

        private int originalStartTime;
        private int originalDuration;
        private int? originalNominalWaitTime;
        private int? originalTolerableProlongation;

        public WaitOverlapActionBlock()
        {
            this.Type = ActionBlockType.WaitOverlapped;
        }

        /// <summary>
        /// By how many seconds the wait may be prolonged (the script's maximum wait time minus the
        /// nominal one); null when it must not be prolonged.
        /// </summary>
        public int? TolerableProlongation { get; set; }

        /// <summary>
        /// True while other waits of the job are merged into this one.
        /// </summary>
        public bool IsCoalesced
        {
            get { return this.coalescedWaits.Count > 0; }
        }

        /// <summary>
        /// Merges the later waits of the job that start before this wait is over (also those that
        /// start before a merged wait is over) into this block: the block then starts with the
        /// earliest and ends with the latest of them, and its wait lasts until the last merged wait
        /// is over. The merged blocks are removed from the job and returned;
        /// <see cref="ExpandOverlappingWaits"/> puts them back.
        /// </summary>
        public IEnumerable<ActionBlock> CoalesceOverlappingWaits()
        {
            if (this.AssociatedJob == null || this.IsCoalesced || !this.WaitStartTime.HasValue)
            {
                return new ActionBlock[0];
            }

            var waitEnd = this.WaitStartTime.Value + (this.NominalWaitTime ?? 0);
            var candidates = this.AssociatedJob.ActionBlocks.OfType<WaitOverlapActionBlock>()
                .Where(ab => ab != this && ab.WaitStartTime.HasValue && ab.WaitStartTime.Value >= this.WaitStartTime.Value)
                .OrderBy(ab => ab.WaitStartTime.Value)
                .ToArray();

            var collected = new List<WaitOverlapActionBlock>();
            foreach (var candidate in candidates)
            {
                if (candidate.WaitStartTime.Value >= waitEnd)
                {
                    break;
                }

                collected.Add(candidate);
                waitEnd = Math.Max(waitEnd, candidate.WaitStartTime.Value + (candidate.NominalWaitTime ?? 0));
            }

            if (collected.Count == 0)
            {
                return new ActionBlock[0];
            }

            this.originalStartTime = this.StartTime;
            this.originalDuration = this.Duration;
            this.originalNominalWaitTime = this.NominalWaitTime;
            this.originalTolerableProlongation = this.TolerableProlongation;

            var start = Math.Min(this.StartTime, collected.Min(ab => ab.StartTime));
            var end = Math.Max(this.EndTime, collected.Max(ab => ab.EndTime));
            this.StartTime = start;
            this.Duration = end - start;
            this.NominalWaitTime = waitEnd - this.WaitStartTime.Value;
            // The merged wait can be prolonged only as far as every one of its waits can.
            var prolongations = collected.Select(ab => ab.TolerableProlongation).Concat(new[] { this.TolerableProlongation }).ToArray();
            this.TolerableProlongation = prolongations.All(p => p.HasValue) ? prolongations.Min() : null;

            // Kept in job order, so that expanding restores that order.
            this.coalescedWaits = collected.OrderBy(ab => this.AssociatedJob.ActionBlocks.IndexOf(ab)).ToList();
            foreach (var wait in this.coalescedWaits)
            {
                this.AssociatedJob.ActionBlocks.Remove(wait);
            }

            return this.coalescedWaits.Cast<ActionBlock>().ToArray();
        }

        /// <summary>
        /// Undoes <see cref="CoalesceOverlappingWaits"/>: the merged waits are inserted again after
        /// this block and it gets back its own times. A shift of this block made while merged (to
        /// its start time or its wait) is applied to the restored blocks as well.
        /// </summary>
        public void ExpandOverlappingWaits()
        {
            if (!this.IsCoalesced)
            {
                return;
            }

            var shift = this.StartTime - Math.Min(this.originalStartTime, this.coalescedWaits.Min(ab => ab.StartTime));
            var restored = this.coalescedWaits;
            this.coalescedWaits = new List<WaitOverlapActionBlock>();

            this.StartTime = this.originalStartTime + shift;
            this.Duration = this.originalDuration;
            this.NominalWaitTime = this.originalNominalWaitTime;
            this.TolerableProlongation = this.originalTolerableProlongation;

            var index = this.AssociatedJob.ActionBlocks.IndexOf(this);
            foreach (var wait in restored)
            {
                if (shift != 0)
                {
                    wait.StartTime += shift;
                    if (wait.WaitStartTime.HasValue)
                    {
                        wait.WaitStartTime += shift;
                    }
                }

                if (!this.AssociatedJob.ActionBlocks.Contains(wait))
                {
                    this.AssociatedJob.ActionBlocks.Insert(++index, wait);
                }
            }
        }

        /// <summary>
        /// Returns a copy; a copy of a merged block keeps copies of the merged waits.
        /// </summary>
        public override ActionBlock Clone()
        {
            var clone = (WaitOverlapActionBlock)this.MemberwiseClone();
            clone.coalescedWaits = this.coalescedWaits.Select(ab => (WaitOverlapActionBlock)ab.Clone()).ToList();
            return clone;
        }
    }
}

/*
 * Recomputes the timing of a batch's jobs by working out which scheduling instructions can be
 * skipped. DoProcess(ISampleBatch) first collects the instructions of every action block in list
 * order. It marks a ChangeTool that repeats the previous tool as dispensable, and a WashIsRequired
 * as dispensable when it sits between two ChangeLiquid instructions for the same liquid with no
 * kept tool change between them. It flags the batch as a complex tool-change scenario when more
 * than one tool change is left. It then rebuilds each action block's duration from its
 * non-dispensable instructions, moving or stretching the job's other blocks to match, and realigns
 * the batch's jobs. The dispensable flags are written onto the shared instruction objects, so each
 * pass sees what the passes before it decided.
 */
namespace Telbezo.Palplus.Scheduler.Execution
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SampleLibrary;
    using SampleLibrary.TimingInformation;

    /// <summary>
    /// This class provides a SampleProcessor for job-blocking estimation.
    /// </summary>
    internal class CalculatePreciseSampleTimingInformation : SampleProcessor
    {
        /// <summary>
        /// The jobs to be processed.
        /// </summary>
        private readonly JobList jobs;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculatePreciseSampleTimingInformation" /> class.
        /// </summary>
        /// <param name="jobs">The jobs.</param>
        public CalculatePreciseSampleTimingInformation(JobList jobs)
        {
            this.jobs = jobs;
        }

        /// <summary>
        /// Does the process.
        /// </summary>
        /// <param name="batch">The batch to be processed.</param>
        /// <returns>[true] if processing was successful, otherwise [false]</returns>
        protected override bool DoProcess(ISampleBatch batch)
        {
            // Without a job list there is nothing to adjust, and the batch still counts as
            // processed.
            if (this.jobs == null)
            {
                return true;
            }

            // collect scheduling instructions
            List<ISchedulingInstruction> instructions = new List<ISchedulingInstruction>();
            foreach (ActionBlock ab in this.jobs.ActionBlocks)
            {
                if (ab.Instructions != null)
                {
                    // ConditionalWash defaults to false when the declaration is missing, and its
                    // Value is cast straight to bool, so a value of any other type throws
                    // InvalidCastException.
                    bool conditionalWash = false;
                    ISchedulerDeclaration schedulerDeclaration;
                    if (ab.AssociatedJob.AssociatedSample.Context.Environment.SchedulerDeclarations.TryGet("ConditionalWash", out schedulerDeclaration))
                    {
                        conditionalWash = (bool)schedulerDeclaration.Value;
                    }

                    IEnumerable<ISchedulingInstruction> schedInstructions = ab.Instructions;

                    // Without conditional washing, WashIsRequired instructions are left out of the
                    // collected list, so the wash pass below never marks them. They stay in
                    // ab.Instructions and are still counted in the duration pass unless already
                    // dispensable.
                    if (!conditionalWash)
                    {
                        schedInstructions = ab.Instructions.Where(instruction => instruction.Name != "WashIsRequired").ToArray().ToList();
                    }

                    // The combined list keeps action-block order, and the tool and wash passes
                    // depend on that order to find neighbouring instructions.
                    instructions.AddRange(schedInstructions);
                }
            }

            // remove duplicate tools
            List<ISchedulingInstruction> changeToolInstructions = new List<ISchedulingInstruction>();
            changeToolInstructions.AddRange(instructions.Where(instruction => instruction.Name == "ChangeTool"));

            // Each ChangeTool is cast to IChangeToolInstruction and then to
            // IConditionalInstruction. Consecutive requests for the same tool are marked
            // dispensable, and only real changes are counted. For example, tools A, A, B, A mark
            // the second A and give a count of 3.
            int toolChangeCount = 0;
            string lastTool = string.Empty;
            foreach (IChangeToolInstruction instr in changeToolInstructions)
            {
                if (lastTool == instr.RequestedTool)
                {
                    ((IConditionalInstruction)instr).IsDispensable = true;
                }
                else
                {
                    toolChangeCount++;
                }

                lastTool = instr.RequestedTool;
            }

            // A batch that only ever uses one tool counts 1 and is not complex. UpdateTimingInfo
            // discards stored timing for batches flagged here.
            batch.ComplexToolChangeScenario = toolChangeCount > 1;

            // remove unnecessary wash and re-fill
            List<ISchedulingInstruction> washAndChangeLiquidInstructions = new List<ISchedulingInstruction>();
            var conditionalInstructions = new List<ISchedulingInstruction>();
            // This list interleaves washes, liquid changes and the tool changes still needed, in
            // execution order. It has to be built after the tool pass, because it filters on the
            // IsDispensable flags set there.
            conditionalInstructions.AddRange(instructions.Where(instruction => instruction.Name == "WashIsRequired" || instruction.Name == "ChangeLiquid" || (instruction.Name == "ChangeTool" && !((IConditionalInstruction)instruction).IsDispensable)));
            washAndChangeLiquidInstructions.AddRange(instructions.Where(instruction => instruction.Name == "WashIsRequired"));

            foreach (var washInstr in washAndChangeLiquidInstructions)
            {
                // Each wash looks up ChangeLiquid instructions before and after it in the combined
                // list. The `as` cast yields null when nothing is found, and the wash is then
                // kept.
                var previousChangeLiquidInstruction = conditionalInstructions.FindFirstBefore(instruction => instruction.Name == "ChangeLiquid", washInstr) as IChangeLiquidInstruction;
                var nextChangeLiquidInstruction = conditionalInstructions.FindFirstAfter(instruction => instruction.Name == "ChangeLiquid", washInstr) as IChangeLiquidInstruction;

                // For example, ChangeLiquid X, WashIsRequired, ChangeLiquid X makes the wash
                // dispensable unless a kept ChangeTool lies between the two liquid changes.
                // Different liquids always keep the wash.
                if (previousChangeLiquidInstruction != null && nextChangeLiquidInstruction != null && previousChangeLiquidInstruction.LiquidName == nextChangeLiquidInstruction.LiquidName)
                {
                    var previousIndex = conditionalInstructions.IndexOf(previousChangeLiquidInstruction as ISchedulingInstruction);
                    var nextIndex = conditionalInstructions.IndexOf(nextChangeLiquidInstruction as ISchedulingInstruction);

                    // FindIndex searches nextIndex - previousIndex elements starting at
                    // previousIndex, so indices previousIndex up to nextIndex - 1. For example, 2
                    // and 5 search 2, 3 and 4, and the result is -1 when no ChangeTool is among
                    // them.
                    var tempList = conditionalInstructions.FindIndex(previousIndex, nextIndex - previousIndex, instruction => instruction.Name == "ChangeTool");
                    if (tempList == -1)
                    {
                        ((IConditionalInstruction)washInstr).IsDispensable = true;
                    }
                }
            }

            IList<Job> jobList = this.jobs.ToList();
            List<ActionBlock> abList = this.jobs.ActionBlocks.ToList();
            // The second pass walks the jobs in list order and rewrites block durations and start
            // times in place.
            for (int i = 0; i < jobList.Count; i++)
            {
                var currentJob = jobList[i];
                var previousJob = this.jobs.FindBefore(currentJob);

                // For a job nested with the job before it, the pivot becomes the last Lbb block
                // before this job's first block, skipping WashAndWaitBeforeAndAfterRotation
                // blocks. FindLastIndex searches backwards from firstIndx - 1.
                if (previousJob != null && JobList.AreNested(previousJob, currentJob))
                {
                    var firstAbInJob = currentJob.ActionBlocks.First();
                    var firstIndx = abList.IndexOf(firstAbInJob);
                    var prevAbIndx = abList.FindLastIndex(firstIndx - 1, ab => ab.AssignedResource.ResourceType == ResourceType.Lbb && ab.Type != ActionBlockType.WashAndWaitBeforeAndAfterRotation);
                    if (prevAbIndx >= 0)
                    {
                        var prevAb = abList[prevAbIndx];
                        currentJob.PivotActionBlock = prevAb;
                    }
                }

                foreach (var ab in currentJob.ActionBlocks)
                {
                    if (ab.Instructions != null)
                    {
                        int abId = ab.Id;
                        int abStartTime = ab.StartTime;

                        // Only instructions not marked dispensable add to the estimate. Every
                        // instruction must implement IConditionalInstruction or the cast throws.
                        // For example, 4, 3 (dispensable) and 5 give 9.
                        int estimatedDuration = 0;

                        // determine estimated duration
                        foreach (ISchedulingInstruction instruction in ab.Instructions)
                        {
                            if (!((IConditionalInstruction)instruction).IsDispensable)
                            {
                                estimatedDuration += instruction.TimingInfo.Duration;
                            }
                        }

                        // A negative delta means the block shrinks. For example, a block scheduled
                        // for 12 and estimated at 9 gives -3.
                        int deltaDuration = estimatedDuration - ab.Duration;
                        if (ab.Duration != estimatedDuration)
                        {
                            // update movements
                            var conBlocks = currentJob.ActionBlocks.Where(actionBlock => actionBlock.StartTime >= abStartTime && actionBlock.Id != abId || actionBlock.AssignedResourceType != ResourceType.Lbb).ToArray();
                            foreach (ActionBlock movement in conBlocks)
                            {
                                // Blocks starting at or after the block's current end move by the
                                // delta. For example, a block at 25 after an end of 20 moves to 22
                                // for a delta of -3.
                                if (movement.StartTime >= ab.EndTime)
                                {
                                    movement.StartTime += deltaDuration;
                                }
                                else
                                {
                                    // The factor is the new duration divided by the old one as a
                                    // double. For example, 9 / 12 gives 0.75.
                                    var factor = Math.Ceiling((double)estimatedDuration) / ab.Duration;
                                    if (ab.IsOverlapping(movement))
                                    {
                                        // The overlapped span is scaled by the factor. For
                                        // example, an overlap of 8 becomes 6. Convert.ToInt32
                                        // rounds halves to the nearest even number.
                                        var overlap = ab.GetOverlapping(movement);
                                        var newOverlap = Convert.ToInt32(factor * overlap);

                                        if (movement.StartTime > ab.StartTime)
                                        {
                                            // A block that started inside this one is placed so
                                            // that it still overlaps the resized block by the
                                            // scaled amount. For example, it starts at
                                            // ab.StartTime + 9 - 6.
                                            movement.StartTime = ab.StartTime + estimatedDuration - newOverlap;
                                        }

                                        // The block loses the old overlap and gains the scaled
                                        // one. For example, its duration shrinks by 8 - 6 = 2.
                                        movement.Duration = movement.Duration - overlap + newOverlap;
                                    }
                                }
                            }

                            // The new duration is stored only after the other blocks have been
                            // moved, so the loop above compares against the block's old span and
                            // old duration.
                            ab.Duration = estimatedDuration;
                        }
                    }
                }
            }

            // The jobs are realigned once, after every block in every job has been resized.
            batch.Jobs.AlignSchedule();

            return true;
        }

        /// <summary>
        /// Updates the schedule of the following batch.
        /// </summary>
        /// <param name="batch">The batch.</param>
        private void UpdateSchedule(ISampleBatch batch)
        {
            // For each pair of consecutive samples whose jobs are not nested, this measures the
            // gap between the end of the previous job's last Lbb block and the start of the
            // current job's first Lbb block, using absolute times (job start plus block offset).
            for (int i = 1; i < batch.Samples.Count(); i++)
            {
                var currentJob = batch.Samples[i].Context.Environment.Job;
                var previousJob = batch.Samples[i - 1].Context.Environment.Job;

                if (!JobList.AreNested(previousJob, currentJob))
                {
                    var lastAB = previousJob.ActionBlocks.LastOrDefault(ab => ab.AssignedResource.ResourceType == ResourceType.Lbb);
                    var firstAB = currentJob.ActionBlocks.FirstOrDefault(ab => ab.AssignedResource.ResourceType == ResourceType.Lbb);

                    if (lastAB != null && firstAB != null)
                    {
                        var prevAbEnd = lastAB.AssociatedJob.StartTime + lastAB.EndTime;
                        var curAbStart = firstAB.AssociatedJob.StartTime + firstAB.StartTime;
                        var delta = curAbStart - prevAbEnd;
                        var bufferTime = batch.Samples[i].Context.SchedulerSettings.BufferTime;

                        // Only the part of the gap beyond the buffer is removed. For example, an
                        // end of 100, a start of 130 and a buffer of 10 pull the current job 20
                        // earlier.
                        if (delta > bufferTime)
                        {
                            delta -= bufferTime;

                            currentJob.StartTime -= delta;

                            // The Lc check runs after the current job has already been moved. That
                            // is why a clash has to undo the move by adding delta back.
                            var lastLc = previousJob.ActionBlocks.LastOrDefault(ab => ab.AssignedResource.ResourceType == ResourceType.Lc);
                            var firstLc = currentJob.ActionBlocks.FirstOrDefault(ab => ab.AssignedResource.ResourceType == ResourceType.Lc);

                            if (lastLc != null && firstLc != null)
                            {
                                var prevAbEndLc = lastLc.AssociatedJob.StartTime + lastLc.EndTime;
                                if (firstLc.AssociatedJob.StartTime + firstLc.StartTime <= prevAbEndLc)
                                {
                                    currentJob.StartTime += delta;
                                    logger.Info("Optimization leads to a clash during the usage of the analyzer - optimization is omitted.");
                                    // On a clash the later samples are left where they were, and
                                    // the scan continues with the next pair.
                                    continue;
                                }
                            }

                            // Every following sample's job moves by the same amount to keep their
                            // relative spacing. Later iterations therefore measure gaps against
                            // times that have already been shifted.
                            for (int j = i + 1; j < batch.Samples.Count(); j++)
                            {
                                batch.Samples[j].Context.Environment.Job.StartTime -= delta;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// protect the original method since it is already implemented in this class
        /// </summary>
        /// <param name="sample">The sample to be processed.</param>
        /// <returns>[true] if processing has been successful, otherwise [false]</returns>
        protected override bool DoProcess(ISample sample)
        {
            // All of the work happens at batch level, so processing a single sample changes
            // nothing and reports success.
            return true;
        }
    }
}

/*
 * Refines the stored timing information of a method from the measured run of a completed sample.
 * DoProcess runs UpdateSampleTimingInfo inline for jobs flagged DoTimingRun and on a thread-pool
 * thread otherwise. UpdateSampleTimingInfo deletes stored timing for complex tool-change batches.
 * Otherwise it compares each finished robot block's measured time with its scheduled duration and
 * hands each block that deviates by more than 5 seconds to RearrangeActionBlocks, which adjusts
 * the stored block layout in place. The store is written only when at least one block changed, and
 * any exception is logged rather than rethrown.
 */
namespace Telbezo.Palplus.Scheduler.Execution
{
    using System;
    using System.Linq;
    using System.Threading;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// This class provides a SamplePostProcessor for running some actions that calculate precise timing-infos
    /// based on the actual run of the sample.
    /// </summary>
    internal class UpdateTimingInfo : SamplePostProcessor
    {
        /// <summary>
        /// Does the process.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <returns>[true] if processing was successful, otherwise [false]</returns>
        protected override bool DoProcess(ISample sample)
        {
            // Samples that are not completed are left untouched and still report success.
            if (sample.State == SampleState.Completed)
            {
                Job job = sample.Context.Environment.Job;

                // Timing runs update the store before DoProcess returns. Otherwise the update runs
                // in the background while the scheduler continues.
                if (job != null && job.DoTimingRun)
                {
                    this.UpdateSampleTimingInfo(sample);
                }
                else
                {
                    // update the data base without blocking the scheduler
                    ThreadPool.QueueUserWorkItem(state => this.UpdateSampleTimingInfo(sample));
                }
            }

            // The result does not depend on the update, which may still be running on the thread
            // pool.
            return true;
        }

        /// <summary>
        /// Updates the sample timing info.
        /// </summary>
        /// <param name="sample">The sample.</param>
        private void UpdateSampleTimingInfo(ISample sample)
        {
            try
            {
                // The flag is set during batch processing when more than one real tool change
                // remains. Timing measured under such conditions is removed for the method instead
                // of refined.
                if (sample.Batch.ComplexToolChangeScenario)
                {
                    logger.Info("Complex tool-change scenario encountered - timing-info will be discarded.");
                    TimingInformationStore.Instance.DeleteTimingInformation(sample.Script.MethodName, sample.Script.MethodHash);
                    return;
                }

                Job job = sample.Context.Environment.Job;

                ISampleTimingInformationEx sampleTimingInformation;
                ISampleMetaData metaData;
                TimingInformationStore.Instance.ReadTimingInformation(sample.Script.MethodName, sample.Script.MethodHash, out sampleTimingInformation, out metaData);

                // Stored timing that is not a SampleTimingInfoEntity, including a null result,
                // leads to no update.
                var sampleTimingInfoEntity = sampleTimingInformation as SampleTimingInfoEntity;
                if (sampleTimingInfoEntity != null)
                {
                    bool updatejitteringAB = false;

                    // Block Ids are numbered across the job, while stored block Ids start at 1.
                    // For example, a first Id of 40 maps block 43 to stored Id 4.
                    var firstBlockIndex = job.ActionBlocks.First().Id;
                    var actionBlocks = job.ActionBlocks.Where(ab => ab.Type.IsRobotActionBlock()).ToArray();
                    // Nothing is learned from a partly executed job. Note that All returns true
                    // for an empty set.
                    if (!actionBlocks.All(ab => ab.IsFinished))
                    {
                        return;
                    }

                    logger.Debug($"Estimated timing-info: {sampleTimingInfoEntity.ToLogString()}");
                    logger.Debug($"Real timing-info after run: {job.ToLogString(true)}");

                    foreach (ActionBlock actionBlock in actionBlocks)
                    {
                        double d1 = actionBlock.ExecutionStopTime.Subtract(actionBlock.ExecutionStartTime).TotalSeconds;

                        // absolute difference between the estimated and the real execution duration:
                        if (Math.Abs(Math.Ceiling(d1) - actionBlock.ScheduledDuration()) > 5)
                        {
                            // The measured time rounded up must differ from the scheduled duration
                            // by more than 5. For example, 17.2 s becomes 18 against a scheduled
                            // 12 and updates the block, while 16.9 s becomes 17 and does not.
                            var currentActionBlockId = actionBlock.Id;
                            IActionBlockTimingInformation matchingActionBlock = sampleTimingInfoEntity.ActionBlocks.FirstOrDefault(ab => ab.Id == currentActionBlockId - firstBlockIndex + 1);

                            if (matchingActionBlock == null)
                            {
                                // Returning here also discards changes already made to the entity
                                // for earlier blocks, because nothing has been written to the
                                // store yet.
                                logger.Warn("Inconsistency between timing-information and structure of action-blocks encountered!");
                                logger.Error("Sample post-processing failed!");
                                return;
                            }

                            // update the timing-info
                            RearrangeActionBlocks(sampleTimingInfoEntity, matchingActionBlock, d1);
                            // Adjustments accumulate on the same entity, so each later block is
                            // compared with a layout already shifted by earlier ones.
                            updatejitteringAB = true;

                            logger.Debug($"Updated actionblock timing info of {actionBlock.ToLogString()}");
                        }
                    }

                    if (updatejitteringAB)
                    {
                        // The entity is marked as improved by a run before it is written back
                        // under the method name and hash.
                        sampleTimingInfoEntity.Source = TimingInfoSource.ImproveByRun;
                        logger.Info($"Updating sample timing info of method {sample.Script.MethodName}: {sampleTimingInfoEntity.ToLogString()}");

                        TimingInformationStore.Instance.UpdateTimingInformation(sample.Script.MethodName, sample.Script.MethodHash, sampleTimingInfoEntity);

                        logger.Trace($"Updated timing info of method {sample.Script.MethodName}:\r\n{sampleTimingInfoEntity.ToLogString()}");
                    }
                }
            }
            catch (Exception exception)
            {
                // Catching here also keeps exceptions from escaping a thread-pool worker.
                logger.ErrorException("Update timing-information failed", exception);
            }
        }

        /// <summary>
        /// Resizes one stored block to its measured duration rounded up and adapts every other
        /// block relative to its old span. Blocks after it shift by the change. Blocks starting
        /// strictly inside it get their start offset scaled and grow by the scaled remainder.
        /// Blocks enclosing it grow by the change. Blocks ending inside it grow by the scaled
        /// overlap, except Dummy blocks next to a HeadToSynchronize block.
        /// </summary>
        private static void RearrangeActionBlocks(ISampleTimingInformation sampleTimingInfoEntity, IActionBlockTimingInformation jitteringActionBlock, double newDuration)
        {
            // calculation of the duration-change
            double durationchange = Math.Ceiling(newDuration) - jitteringActionBlock.Duration;

            // calculation of the adaption-factor for the terget-tube-arm movements
            double adaptionFactor = Math.Ceiling(newDuration) / jitteringActionBlock.Duration;

            // Reference inequality leaves out only the resized block itself.
            var allABsOfCurrentSample = sampleTimingInfoEntity.ActionBlocks.Where(ab => ab != jitteringActionBlock).ToArray();
            foreach (var ab in allABsOfCurrentSample)
            {
                // EndTime() still reflects the old duration, which is assigned only at the end.
                // For example, a block spanning 10 to 20 measured at 24.3 gives a change of 5 and
                // a factor of 1.25, and a block at 22 moves to 27.
                if (ab.StartTime >= jitteringActionBlock.EndTime())
                {
                    int newStartTime = ab.StartTime + Convert.ToInt32(durationchange);
                    ab.StartTime = newStartTime;
                }
                else if (ab.StartTime > jitteringActionBlock.StartTime && ab.StartTime < jitteringActionBlock.EndTime())
                {
                    // For the same example, a block starting at 14 has 4 before it, which becomes
                    // 5, so it starts at 15. Its 6 units up to the old end add
                    // Convert.ToInt32(1.5) = 2 to its duration.
                    int timeBeforeStart = ab.StartTime - jitteringActionBlock.StartTime;
                    int leftOverlap = Math.Abs(jitteringActionBlock.EndTime() - ab.StartTime);

                    int newTimeBeforeStart = Convert.ToInt32(adaptionFactor * timeBeforeStart);
                    ab.StartTime = jitteringActionBlock.StartTime + newTimeBeforeStart;
                    ab.Duration = ab.Duration + Convert.ToInt32((adaptionFactor - 1) * leftOverlap);
                }
                else if (jitteringActionBlock.StartTime >= ab.StartTime && jitteringActionBlock.EndTime() < ab.EndTime())
                {
                    // A block spanning 5 to 30 encloses 10 to 20 and grows by the full change of
                    // 5.
                    int newDur = ab.Duration + Convert.ToInt32(durationchange);
                    ab.Duration = newDur;
                }
                else if (jitteringActionBlock.StartTime < ab.EndTime() && jitteringActionBlock.EndTime() >= ab.EndTime())
                {
                    if (jitteringActionBlock.Type != ActionBlockType.HeadToSynchronize ||
                        ab.Type != ActionBlockType.Dummy)
                    {
                        // Here ab.EndTime() is after the block's start, so the overlap is that
                        // difference. For example, a block ending at 15 overlaps by 5 and gains
                        // Convert.ToInt32(1.25) = 1.
                        var overlap = Math.Abs(jitteringActionBlock.StartTime - ab.EndTime());

                        ab.Duration = ab.Duration + Convert.ToInt32((adaptionFactor - 1) * overlap);
                    }
                }
            }

            // The stored duration is the measured seconds rounded up to a whole number.
            jitteringActionBlock.Duration = Convert.ToInt32(Math.Ceiling(newDuration));
        }
    }
}

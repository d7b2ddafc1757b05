/*
 * Turns the queued scheduling instructions of a script that has a set-busy but no wait-overlap
 * into robot and analyzer action blocks. SetupTimingInfoAndConsolidate walks the queue once with a
 * running clock. Parsing time moves the clock forward. Activities get start times and durations
 * and are merged into one pending robot block. Each set-busy closes that block and is stamped at
 * the current time. CreateActionblockTimingInformation then maps the merged list to blocks. It
 * types each robot block by where it sits relative to the first set-busy. CreateActionBlocks runs
 * the two steps in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    internal class PrepAheadTimingCalculator : TimingCalculator
    {
        internal PrepAheadTimingCalculator(Fifo schedulingInstructions, ISampleContext context)
            : base(schedulingInstructions, context)
        {
        }

        protected internal override IList<IActionBlockTimingInformation> CreateActionBlocks()
        {
            // Consolidation must come first, because the block builder reads the TimingInfo values
            // that only consolidation assigns.
            var newInstructions = this.SetupTimingInfoAndConsolidate(this.schedulingInstructions);
            var actionBlocks = this.CreateActionblockTimingInformation(newInstructions);

            return actionBlocks;
        }

        protected override IList<ISchedulingInstruction> SetupTimingInfoAndConsolidate(IList<ISchedulingInstruction> instructions)
        {
            var newInstructions = new List<ISchedulingInstruction>();

            // Null means no robot activity is pending since the last set-busy; the merged block
            // takes the first activity's start time and then sums durations.
            TimingInfo activityBlockTimingInfo = null;
            var currentTime = 0;

            foreach (var instruction in instructions)
            {
                if (instruction is ParsingTimeInfo)
                {
                    // Example: a script size of 10000 gives 10000 * 0.00012 = 1.2, which rounds to
                    // 1 second added before the next activity starts.
                    currentTime += (int)Math.Round(((ParsingTimeInfo)instruction).ScriptSize * ParsingTimePerChar);
                }
                else if (instruction is ActivityInstruction)
                {
                    // EstimateExecutionTime moves currentTime by the activity's duration, so
                    // consecutive activities are laid end to end.
                    instruction.TimingInfo = EstimateExecutionTime((ActivityInstruction)instruction, ref currentTime);

                    if(activityBlockTimingInfo == null)
                    {
                        activityBlockTimingInfo = new TimingInfo { StartTime = instruction.TimingInfo.StartTime };
                    }

                    // Only activity durations are summed, so clock advances from parsing-time
                    // entries between activities do not lengthen the merged block.
                    activityBlockTimingInfo.Duration += instruction.TimingInfo.Duration;
                }
                else if (instruction is SetBusyInstruction)
                {
                    // The clock is not moved here, so activities after a set-busy start at the
                    // same time as the analyzer busy period and overlap it.
                    instruction.TimingInfo = new TimingInfo { StartTime = currentTime, Duration = ((SetBusyInstruction)instruction).Duration };

                    if (activityBlockTimingInfo != null)
                    {
                        // The merged activity is emitted before the set-busy to keep queue order;
                        // the individual activity instructions are not copied to the output.
                        newInstructions.Add(new ActivityInstruction { TimingInfo = activityBlockTimingInfo });
                    }

                    newInstructions.Add(instruction);
                    // Reset so that activities after this set-busy open a new merged block.
                    activityBlockTimingInfo = null;
                }
                else
                {
                    // Any other instruction kind passes through unchanged in its position.
                    newInstructions.Add(instruction);
                }
            }

            if(activityBlockTimingInfo != null)
            {
                // Activities after the last set-busy, or in a script whose set-busy comes first,
                // end up in this final block.
                newInstructions.Add(new ActivityInstruction { TimingInfo = activityBlockTimingInfo });
            }

            return newInstructions;
        }

        /// <summary>
        /// Each merged activity becomes a robot block on "RobotArmLeft", and each set-busy becomes
        /// an analyzer block named after its injector. All other kinds produce no block. Ids come
        /// from NextActionblockId, so they rise in output order.
        /// </summary>
        private List<IActionBlockTimingInformation> CreateActionblockTimingInformation(IEnumerable<ISchedulingInstruction> instructions)
        {
            var blockTimingInformations = new List<IActionBlockTimingInformation>();

            foreach (var instruction in instructions)
            {
                if (instruction is ParsingTimeInfo)
                {
                    continue;
                }

                if (instruction is ActivityInstruction)
                {
                    var activityInstruction = (ActivityInstruction)instruction;
                    // Only the first set-busy in the list serves as the reference point for every
                    // robot block.
                    var setBusyInstruction = instructions.OfType<SetBusyInstruction>().FirstOrDefault();
                    // If this activity is among the activities the helper returns for positions
                    // after the first set-busy, it is PrepareWhileAnalyzerBusy; otherwise it is
                    // PrepareBeforeAnalyzerStart. The list is copied to an array once per
                    // activity.
                    var type = instructions.ToArray().RetrieveSchedulerInstructionsAfter<ActivityInstruction>(setBusyInstruction).Contains(activityInstruction)
                                   ? ActionBlockType.PrepareWhileAnalyzerBusy
                                   : ActionBlockType.PrepareBeforeAnalyzerStart;

                    var blockTimingInfo = new ActionBlockTimingInfoEntity(type, ResourceType.Robot, "RobotArmLeft", ActionBlockState.Pending)
                                          {
                                              Id = this.NextActionblockId,
                                              StartTime = activityInstruction.TimingInfo.StartTime,
                                              Duration = activityInstruction.TimingInfo.Duration
                                          };

                    blockTimingInformations.Add(blockTimingInfo);
                }
                else if (instruction is AllocateInstruction)
                {
                    continue;
                }
                else if (instruction is ReleaseInstruction)
                {
                    continue;
                }
                else if (instruction is WaitOverlapInstruction)
                {
                    continue;
                }
                else if (instruction is SetBusyInstruction)
                {
                    var setBusyInstruction = (SetBusyInstruction)instruction;

                    // The primary duration is the full injection time, and prolongation starts at
                    // zero.
                    var blockTimingInfo = new ActionBlockTimingInfoEntity(ActionBlockType.SetBusy, ResourceType.Analyzer, setBusyInstruction.Injector.Name, ActionBlockState.Pending)
                                          {
                                              Id = this.NextActionblockId,
                                              StartTime = setBusyInstruction.TimingInfo.StartTime,
                                              Duration = setBusyInstruction.TimingInfo.Duration,
                                              PrimaryDuration = setBusyInstruction.TimingInfo.Duration,
                                              PrimaryProlongation = 0
                                          };

                    blockTimingInformations.Add(blockTimingInfo);
                }
                else
                {
                    // not supported, therefore not existent and no corresponding instructions that have to be merged
                }
            }

            return blockTimingInformations;
        }
    }
}

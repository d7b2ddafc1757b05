/*
 * Builds action blocks for a script with neither wait-overlap nor set-busy. The times of all
 * activities are summed into one robot block. That same start and duration is reused for one
 * wait-overlap block per position of every overlapping target and for one analyzer busy block.
 * OverlappingTargets must be assigned before CreateActionBlocks, because the block builder
 * enumerates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    internal class StandardMethodTimingCalculator : TimingCalculator
    {
        /// <summary>
        /// Set only through the write-only OverlappingTargets property; it stays null until
        /// assigned.
        /// </summary>
        private IEnumerable<OverlappingTargetInfo> overlappingTargets;

        internal StandardMethodTimingCalculator(Fifo schedulingInstructions, ISampleContext context)
            : base(schedulingInstructions, context)
        {
        }

        internal IEnumerable<OverlappingTargetInfo> OverlappingTargets
        {
            set
            {
                this.overlappingTargets = value;
            }
        }

        protected internal override IList<IActionBlockTimingInformation> CreateActionBlocks()
        {
            var newInstructions = this.SetupTimingInfoAndConsolidate(this.schedulingInstructions);
            var actionBlocks = this.CreateActionBlockTimingInformation(newInstructions);

            return actionBlocks;
        }

        protected override IList<ISchedulingInstruction> SetupTimingInfoAndConsolidate(IList<ISchedulingInstruction> instructions)
        {
            ISchedulingInstruction newInstruction;
            var newInstructions = new List<ISchedulingInstruction>();

            // A single TimingInfo is created up front, and its StartTime is never assigned here.
            // The result therefore always holds exactly one instruction, with duration zero when
            // the script has no activities.
            var activityBlockTimingInfo = new TimingInfo();
            var currentTime = 0;

            foreach (var instruction in instructions)
            {
                if (instruction is ParsingTimeInfo)
                {
                    // Parsing time shifts the individual activities' start times but does not add
                    // to the merged duration, which sums activity durations only.
                    currentTime += (int)Math.Round(((ParsingTimeInfo)instruction).ScriptSize * ParsingTimePerChar);
                }
                else if (instruction is ActivityInstruction)
                {
                    instruction.TimingInfo = EstimateExecutionTime((ActivityInstruction)instruction, ref currentTime);

                    // Example: activities of 30 and 45 seconds give a merged duration of 75.
                    activityBlockTimingInfo.Duration += instruction.TimingInfo.Duration;
                }
                else
                {
                    // not supported, therefore not existent and no corresponding instructions that have to be merged
                }
            }

            // Exactly one merged instruction is returned, which is what
            // CreateActionBlockTimingInformation requires.
            newInstruction = new ActivityInstruction { TimingInfo = activityBlockTimingInfo };
            newInstructions.Add(newInstruction);

            return newInstructions;
        }

        private List<IActionBlockTimingInformation> CreateActionBlockTimingInformation(IEnumerable<ISchedulingInstruction> instructions)
        {
            // Guards the one-instruction shape produced by SetupTimingInfoAndConsolidate.
            if (instructions.Count() != 1)
            {
                throw new InvalidOperationException("Wrong number of instructions.");
            }

            var instruction = instructions.ElementAt(0);

            var startTime = instruction.TimingInfo.StartTime;
            var duration = instruction.TimingInfo.Duration;

            var blockTimingInformations = new List<IActionBlockTimingInformation>();

            // The single robot block covers all preparation.
            blockTimingInformations.Add(new ActionBlockTimingInfoEntity(ActionBlockType.PrepareSample, ResourceType.Robot, "RobotArmLeft", ActionBlockState.Pending)
                                        {
                                            Id = this.NextActionblockId,
                                            StartTime = startTime,
                                            Duration = duration
                                        });

            // analyzer preparation time is added completely to the analyzer busy time

            foreach (var overlappingTarget in this.overlappingTargets)
            {
                // Example: a target with CarryingCapacity 3 yields three WaitOverlapped blocks
                // with identical timing; a capacity of 0 yields none.
                for (var i = 0; i < overlappingTarget.CarryingCapacity; i++)
                {
                    blockTimingInformations.Add(new ActionBlockTimingInfoEntity(ActionBlockType.WaitOverlapped, ResourceType.OverlappingResource, overlappingTarget.ResourceName, ActionBlockState.Pending)
                                                {
                                                    Id = this.NextActionblockId,
                                                    StartTime = startTime,
                                                    Duration = duration,
                                                    PrimaryDuration = duration,
                                                    PrimaryProlongation = 0
                                                });
                }
            }

            // The analyzer block always uses the name "GC1", because this path has no set-busy
            // instruction that could name an injector.
            blockTimingInformations.Add(new ActionBlockTimingInfoEntity(ActionBlockType.SetBusy, ResourceType.Analyzer, "GC1", ActionBlockState.Pending)
                                        {
                                            Id = this.NextActionblockId,
                                            StartTime = startTime,
                                            Duration = duration,
                                            PrimaryDuration = duration,
                                            PrimaryProlongation = 0
                                        });

            return blockTimingInformations;
        }
    }
}

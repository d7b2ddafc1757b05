using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Used when the script has at least one WaitOverlap: the robot work is split into one robot
    /// block per stretch between waits (and at the first SetBusy), each Allocate/Release pair
    /// becomes a WaitOverlapped block on its overlapping resource, and each SetBusy a block on its
    /// analyzer.
    /// </summary>
    /// <remarks>
    /// During a wait the robot is free, so the next robot block starts when the wait is over;
    /// other samples' robot work can fill the gap. A wait or busy time given by a sample-list
    /// parameter counts as zero here and is named instead (the block's duration parameter, and the
    /// start time offset of every block after it), because the timing information is kept per
    /// method and the parameter's value belongs to the sample. The blocks are listed in the order
    /// of the robot's timeline (a wait's block at the start of its wait), and the instructions of
    /// each robot block are kept in the sample context under the block's index.
    /// </remarks>
    internal class NWaitOverlapTimingCalculator : TimingCalculator
    {
        private const string RobotResourceName = "RobotArmLeft";

        internal NWaitOverlapTimingCalculator(Fifo schedulingInstructions, ISampleContext context)
            : base(schedulingInstructions, context)
        {
        }

        protected internal override IList<IActionBlockTimingInformation> CreateActionBlocks()
        {
            var timeline = new Timeline();
            var instructions = this.SetupTimingInfoAndConsolidate(this.schedulingInstructions);
            foreach (var instruction in instructions)
            {
                timeline.Add(instruction);
            }
            timeline.Close();

            var result = new List<IActionBlockTimingInformation>();
            foreach (var block in timeline.Blocks.OrderBy(b => b.Position))
            {
                block.Entity.Id = this.NextActionblockId;
                if (block.Instructions.Count > 0 && this.context != null)
                {
                    this.context.AddOrUpdate(result.Count, block.Instructions);
                }
                result.Add(block.Entity);
            }

            return result;
        }

        /// <summary>
        /// Estimates the activities (also those within directive blocks) and gives every instruction
        /// its timing information: steps without a duration of their own start where the robot is
        /// at that point and take no time. Instructions are returned in their order.
        /// </summary>
        protected override IList<ISchedulingInstruction> SetupTimingInfoAndConsolidate(IList<ISchedulingInstruction> instructions)
        {
            var currentTime = 0;
            var result = new List<ISchedulingInstruction>();
            foreach (var instruction in instructions)
            {
                this.SetupTimingInfo(instruction, ref currentTime);
                result.Add(instruction);
            }
            return result;
        }

        private void SetupTimingInfo(ISchedulingInstruction instruction, ref int currentTime)
        {
            var parsingTime = instruction as ParsingTimeInfo;
            var activity = instruction as ActivityInstruction;
            var block = instruction as SchedulingBlockInstruction;
            if (parsingTime != null)
            {
                var start = currentTime;
                currentTime += (int)Math.Round(parsingTime.ScriptSize * ParsingTimePerChar);
                instruction.TimingInfo = this.CreateTimingInfo(start, currentTime - start);
            }
            else if (activity != null && activity.ActivityData != null)
            {
                instruction.TimingInfo = EstimateExecutionTime(activity, ref currentTime);
            }
            else if (block != null)
            {
                var start = currentTime;
                foreach (var child in block.Children)
                {
                    this.SetupTimingInfo(child, ref currentTime);
                }
                if (block.Children.Count == 0)
                {
                    block.TimingInfo = this.CreateTimingInfo(start, 0);
                }
            }
            else if (instruction.TimingInfo == null)
            {
                instruction.TimingInfo = this.CreateTimingInfo(currentTime, 0);
            }
        }

        private static int Known(int seconds)
        {
            return seconds == int.MinValue ? 0 : Math.Max(0, seconds);
        }

        /// <summary>
        /// An action block being built, with what orders it in the list.
        /// </summary>
        private sealed class Block
        {
            public Block(ActionBlockTimingInfoEntity entity, int position)
            {
                this.Entity = entity;
                this.Position = position;
                this.Instructions = new List<ISchedulingInstruction>();
            }

            public ActionBlockTimingInfoEntity Entity { get; private set; }

            /// <summary>
            /// Place of the block's event in the robot's timeline.
            /// </summary>
            public int Position { get; private set; }

            public List<ISchedulingInstruction> Instructions { get; private set; }
        }

        /// <summary>
        /// A position of an overlapping resource taken by Allocate and not yet released.
        /// </summary>
        private sealed class Allocation
        {
            public AllocateInstruction Instruction;
            public int Start;
            public int Position;
            public int WaitPosition;
            public List<string> StartOffsets;
            public WaitOverlapInstruction Wait;
            public int WaitStart;
            public List<string> WaitOffsets;
            public int OtherWaitTime;
            public List<string> OtherWaitParameters = new List<string>();
        }

        /// <summary>
        /// Follows the robot's time through the instructions.
        /// </summary>
        private sealed class Timeline
        {
            private readonly List<Allocation> openAllocations = new List<Allocation>();
            private readonly List<string> offsets = new List<string>();
            private int time;
            private int segmentStart;
            private List<ISchedulingInstruction> segmentInstructions = new List<ISchedulingInstruction>();
            private List<string> segmentOffsets = new List<string>();
            private bool analyzerStarted;
            private int segmentPosition;
            private int position = 1;

            public Timeline()
            {
                this.Blocks = new List<Block>();
            }

            public List<Block> Blocks { get; private set; }

            public void Add(ISchedulingInstruction instruction)
            {
                var allocate = instruction as AllocateInstruction;
                var release = instruction as ReleaseInstruction;
                var wait = instruction as WaitOverlapInstruction;
                var setBusy = instruction as SetBusyInstruction;

                if (allocate != null)
                {
                    this.openAllocations.Add(new Allocation { Instruction = allocate, Start = this.time, StartOffsets = this.offsets.ToList(), Position = this.position++ });
                }
                else if (release != null)
                {
                    this.Release(release);
                }
                else if (wait != null)
                {
                    this.Wait(wait);
                }
                else if (setBusy != null)
                {
                    this.SetBusy(setBusy);
                }
                else if (instruction is ParsingTimeInfo)
                {
                    // The robot is busy parsing before the first activity.
                    this.time = instruction.TimingInfo.EndTime;
                    if (this.segmentInstructions.Count == 0)
                    {
                        this.segmentStart = this.time;
                    }
                }
                else if (instruction.TimingInfo != null)
                {
                    // The estimates count robot work only; the robot does this step when it is
                    // back from the waits before it.
                    var duration = instruction.TimingInfo.Duration;
                    ShiftTo(instruction, this.time);
                    this.segmentInstructions.Add(instruction);
                    this.time += duration;
                }
            }

            /// <summary>
            /// Moves the instruction (and the children of a block) to start at the given time.
            /// </summary>
            private static void ShiftTo(ISchedulingInstruction instruction, int start)
            {
                var delta = start - instruction.TimingInfo.StartTime;
                if (delta != 0)
                {
                    Shift(instruction, delta);
                }
            }

            private static void Shift(ISchedulingInstruction instruction, int delta)
            {
                var block = instruction as SchedulingBlockInstruction;
                if (block != null)
                {
                    foreach (var child in block.Children.Where(child => child.TimingInfo != null))
                    {
                        Shift(child, delta);
                    }
                }
                if (instruction.TimingInfo != null && (block == null || block.Children.Count == 0))
                {
                    instruction.TimingInfo.StartTime += delta;
                }
            }

            public void Close()
            {
                this.EndSegment(this.analyzerStarted ? ActionBlockType.PrepareWhileAnalyzerBusy : ActionBlockType.PrepareSample);

                // Allocations left open occupy their resource until the end of the sample.
                foreach (var allocation in this.openAllocations.ToArray())
                {
                    this.AddAllocationBlock(allocation, this.time);
                }
                this.openAllocations.Clear();
            }

            private void Wait(WaitOverlapInstruction wait)
            {
                this.EndSegment(this.analyzerStarted ? ActionBlockType.PrepareWhileAnalyzerBusy : ActionBlockType.PrepareSample);

                var waitStart = this.time;
                var waitPosition = this.position++;
                foreach (var allocation in this.openAllocations)
                {
                    if (allocation.Wait == null)
                    {
                        allocation.Wait = wait;
                        allocation.WaitStart = waitStart;
                        allocation.WaitPosition = waitPosition;
                        allocation.WaitOffsets = this.offsets.ToList();
                    }
                    else if (wait.DurationGivenAsParam)
                    {
                        allocation.OtherWaitParameters.Add(wait.SampleListDurationParamName);
                    }
                    else
                    {
                        allocation.OtherWaitTime += Known(wait.Duration);
                    }
                }

                // The robot is free during the wait and goes on when it is over.
                if (wait.DurationGivenAsParam)
                {
                    this.offsets.Add(wait.SampleListDurationParamName);
                }
                else
                {
                    this.time += Known(wait.Duration);
                }
                wait.TimingInfo = new TimingInfo { StartTime = waitStart, Duration = this.time - waitStart };
                this.StartSegment();
            }

            private void SetBusy(SetBusyInstruction setBusy)
            {
                int busyPosition;
                if (!this.analyzerStarted)
                {
                    // The robot work up to the start of the analyzer ends with the injection; the
                    // robot's next work is listed after the busy time.
                    this.EndSegment(ActionBlockType.InjectSample);
                    busyPosition = this.position++;
                    this.StartSegment();
                    this.analyzerStarted = true;
                }
                else
                {
                    busyPosition = this.position++;
                }

                var durationGivenAsParam = !string.IsNullOrEmpty(setBusy.SampleListDurationParamName);
                var duration = durationGivenAsParam ? 0 : Known(setBusy.Duration);
                setBusy.TimingInfo = new TimingInfo { StartTime = this.time, Duration = duration };
                var resourceName = setBusy.Injector != null ? setBusy.Injector.Name : "Analyzer";
                var entity = new ActionBlockTimingInfoEntity(0, ActionBlockType.SetBusy, ResourceType.Analyzer, resourceName, this.time, this.offsets, duration, durationGivenAsParam ? setBusy.SampleListDurationParamName : null, ActionBlockState.Pending)
                             {
                                 PrimaryDuration = duration,
                                 PrimaryProlongation = 0
                             };
                this.Blocks.Add(new Block(entity, busyPosition));
            }

            private void Release(ReleaseInstruction release)
            {
                var allocation = this.openAllocations.FirstOrDefault(a =>
                    a.Instruction.Resource.ObjectId == release.Resource.ObjectId && a.Instruction.ReturnValue == release.Position);
                if (allocation == null)
                {
                    return;
                }

                this.openAllocations.Remove(allocation);
                this.AddAllocationBlock(allocation, this.time);
            }

            private void AddAllocationBlock(Allocation allocation, int end)
            {
                var wait = allocation.Wait;
                var durationGivenAsParam = wait != null && wait.DurationGivenAsParam;
                var primaryDuration = wait == null || durationGivenAsParam ? 0 : Known(wait.Duration);
                var duration = Math.Max(0, end - allocation.Start);
                var entity = new ActionBlockTimingInfoEntity(0, ActionBlockType.WaitOverlapped, ResourceType.OverlappingResource, allocation.Instruction.Resource.Name, allocation.Start, allocation.StartOffsets, duration, durationGivenAsParam ? wait.SampleListDurationParamName : null, ActionBlockState.Pending)
                             {
                                 AssignedResourceIndex = allocation.Instruction.ReturnValue,
                                 PrimaryDuration = primaryDuration,
                                 PrimaryProlongation = Math.Max(0, duration - primaryDuration)
                             };
                entity.PrimaryProlongationVariableNames.AddRange(allocation.OtherWaitParameters);

                if (wait != null)
                {
                    entity.WaitStartTime = allocation.WaitStart;
                    if (!string.IsNullOrEmpty(wait.SampleListMaxDurationParamName))
                    {
                        entity.SampleListMaxDurationParamName = wait.SampleListMaxDurationParamName;
                    }
                    else if (wait.MaxDuration != int.MinValue)
                    {
                        entity.MaxDuration = wait.MaxDuration;
                    }
                }

                // Listed where its wait starts, between the robot blocks before and after the wait.
                this.Blocks.Add(new Block(entity, wait != null ? allocation.WaitPosition : allocation.Position));
            }

            private void StartSegment()
            {
                this.segmentStart = this.time;
                this.segmentPosition = this.position++;
                this.segmentInstructions = new List<ISchedulingInstruction>();
                this.segmentOffsets = this.offsets.ToList();
            }

            private void EndSegment(ActionBlockType type)
            {
                var duration = this.time - this.segmentStart;
                if (duration > 0 || this.segmentInstructions.Count > 0)
                {
                    var entity = new ActionBlockTimingInfoEntity(0, type, ResourceType.Robot, RobotResourceName, this.segmentStart, this.segmentOffsets, duration, null, ActionBlockState.Pending);
                    var block = new Block(entity, this.segmentPosition);
                    block.Instructions.AddRange(this.segmentInstructions);
                    this.Blocks.Add(block);
                }
                this.StartSegment();
            }
        }
    }
}

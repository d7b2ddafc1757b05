namespace Telbezo.Palplus.SampleLibrary.TimingInformation 
{
    using System; 
    using System.Globalization;
    using System.Collections.Generic; 
    using System.Linq; 
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
    
    
    /// <summary>
    /// Implements extension methods for ScheduleOfActions, ActionBlocks, Jobs and ParameterTuples.
    /// </summary>
    public static class Extensions {
        
        /// <summary>
        /// Coalesce wait overlaps within a job. All overlapping wait overlap tuples will be replaced by
        /// a single wait overlap tuple starting at the start time of the initially first wait and then
        /// collecting all other wait overlap tuples. Overlapping and collected wait overlap tuples are then
        /// removed from the known action block set.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ActionBlock> CoalesceOverlappingWaits(this Job job) {
            // Obtain the collection of all WaitOverlappedParameterTuples sorted
            // by starttime in ascending order
            WaitOverlapActionBlock[] waitOverlapActionBlocks = job.ActionBlocks.OfType<WaitOverlapActionBlock>().OrderBy((ab) => ab.WaitStartTime).ToArray<WaitOverlapActionBlock>();
            // If we got more than one wait (otherwise there is nothing to do) and if none of the action blocks
            // is already coalesced we can proceed.
            if ((waitOverlapActionBlocks.Count() > 1) && (!waitOverlapActionBlocks.Any((ab) => ab.IsCoalesced))) {
                List<ActionBlock> actionBlocksToRemove = (new List<ActionBlock>());
                WaitOverlapActionBlock wab_outer = waitOverlapActionBlocks.First();
                while ((wab_outer != null)) {
                    // Takes the waits after wab_outer in the sorted array that start before
                    // wab_outer's nominal wait ends, e.g. wait at 10 lasting 30 catches one
                    // starting at 25.
                    WaitOverlapActionBlock[] overlappingOrShorterWaits = waitOverlapActionBlocks.SkipWhile((ab) => (ab != wab_outer)).SkipWhile((ab) => (ab == wab_outer)).ToArray<WaitOverlapActionBlock>().Where(
                                (ab) => (ab.WaitStartTime < (wab_outer.WaitStartTime + wab_outer.NominalWaitTime))).ToArray<WaitOverlapActionBlock>();
                    if (overlappingOrShorterWaits.Any<WaitOverlapActionBlock>()) {
                        actionBlocksToRemove.AddRange(wab_outer.CoalesceOverlappingWaits());
                        // The array is rebuilt after coalescing since blocks may have changed;
                        // this sort is by StartTime while the first sort was by WaitStartTime.
                        waitOverlapActionBlocks = job.ActionBlocks.OfType<WaitOverlapActionBlock>().OrderBy((ab) => ab.StartTime).ToArray<WaitOverlapActionBlock>();
                    }
                    // Advances to the next wait after wab_outer; null ends the loop, including
                    // when wab_outer is no longer in the rebuilt array.
                    wab_outer = waitOverlapActionBlocks.SkipWhile((ab) => (ab != wab_outer)).SkipWhile((ab) => (ab == wab_outer)).FirstOrDefault<WaitOverlapActionBlock>();
                }
                return actionBlocksToRemove;
            }
            return new ActionBlock[0];
        }
        
        /// <summary>
        /// Expands the overlapping wait action blocks, so a following equal wait block is inserted after the given
        /// wait block, to preserve them for any later processing, e.g. to check for runtime.
        /// </summary>
        public static void ExpandOverlappingWaits(this Job job) {
            // Copied to a list first because expanding inserts blocks into the collection being
            // enumerated.
            job.ActionBlocks.OfType<WaitOverlapActionBlock>().ToList<WaitOverlapActionBlock>().ForEach(
                    (waitOverlap) => waitOverlap.ExpandOverlappingWaits());
        }
        
        /// <summary>
        /// Relies on Id order matching the block order; returns null when no earlier robot block
        /// exists.
        /// </summary>
        public static ActionBlock GetAntecedentRobotAction(this Job job, ActionBlock current) {
            return job.ActionBlocks.Where((ab) => ab.Type.IsRobotActionBlock()).LastOrDefault<ActionBlock>(
                    (ab) => (ab.Id < current.Id));
        }
        
        public static ActionBlock GetFollowingRobotAction(this Job job, ActionBlock current) {
            return job.ActionBlocks.Where((ab) => ab.Type.IsRobotActionBlock()).FirstOrDefault<ActionBlock>(
                    (ab) => (ab.Id > current.Id));
        }
        
        /// <summary>
        /// Robot resource takes precedence over the block type, so a robot wait becomes a
        /// RobotActionBlock.
        /// </summary>
        public static ActionBlock ConvertTo(this IActionBlockTimingInformation timingInfo) {
            ActionBlock result;
            if ((timingInfo.AssignedResourceType == ResourceType.Robot)) {
                result = new RobotActionBlock();
            }
            else if ((timingInfo.Type == ActionBlockType.WaitOverlapped)) {
                result = new WaitOverlapActionBlock();
            }
            else if ((timingInfo.Type == ActionBlockType.SetBusy)) {
                result = new SetBusyActionBlock();
            }
            else {
                result = new NonRobotActionBlock();
            }
            result.Type = timingInfo.Type;
            // The timing Id becomes TypeId, not the block's own Id.
            result.TypeId = timingInfo.Id;
            result.StartTime = timingInfo.StartTime;
            result.Duration = timingInfo.Duration;
            return result;
        }
        
        /// <summary>
        /// Same mapping as the overload above, but also carries wait times into wait and set-busy
        /// blocks.
        /// </summary>
        public static ActionBlock ConvertTo(this IActionBlockTimingInformationEx timingInfo) {
            ActionBlock result;
            if ((timingInfo.AssignedResourceType == ResourceType.Robot)) {
                result = new RobotActionBlock();
            }
            else if ((timingInfo.Type == ActionBlockType.WaitOverlapped)) {
                result = new WaitOverlapActionBlock() {
                    NominalWaitTime = timingInfo.NominalWaitTime,
                    TolerableProlongation = timingInfo.TolerableProlongation,
                    WaitStartTime = timingInfo.WaitStartTime
                };
            }
            else if ((timingInfo.Type == ActionBlockType.SetBusy)) {
                result = new SetBusyActionBlock() {
                    NominalWaitTime = timingInfo.NominalWaitTime
                };
            }
            else {
                result = new NonRobotActionBlock();
            }
            result.Type = timingInfo.Type;
            result.TypeId = timingInfo.Id;
            result.StartTime = timingInfo.StartTime;
            result.Duration = timingInfo.Duration;
            return result;
        }
        
        /// <summary>
        /// Converts the parameter value to int32 seconds, regarding its quantity type.
        /// </summary>
        public static int ConvertToSeconds(this IScriptParameter parameter) {
            if ((parameter == null)) {
                throw new System.ArgumentNullException("parameter");
            }
            if ((parameter.Value is Quantity)) {
                // Quantities are converted to SI, that is seconds for time, and rounded to the
                // nearest whole second.
                return ((int)(Math.Round(((Quantity)(parameter.Value)).ValueSI)));
            }
            if (((parameter.Value is double) 
                        && parameter.HasUnit)) {
                Quantity c = new Quantity(((double)(parameter.Value)), parameter.Unit);
                return ((int)(Math.Round(c.ValueSI)));
            }
            // Plain values are taken as seconds already; this throws when the value cannot be
            // converted to int.
            return Convert.ToInt32(parameter.Value, CultureInfo.InvariantCulture);
        }
        
        public static bool IsRobotActionBlock(this ActionBlockType actionBlockType) {
            // Treats the type as flags: a type is robotic when all bits of RoboticActionGeneric
            // are set.
            return ((actionBlockType & ActionBlockType.RoboticActionGeneric) 
                        == ActionBlockType.RoboticActionGeneric);
        }
    }
}

using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System.Linq;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Removes tool blocks and merges overlapping waits, in both the job and the shared job list.
    /// </summary>
    internal class PrepareForRun : SampleProcessor
    {
        private readonly JobList jobs;

        public PrepareForRun(JobList jobList)
        {
            jobs = jobList;
        }

        protected override bool DoProcess(ISample sample)
        {
            PrepareJob(sample.Context.Environment.Job);
            return true;
        }

        private void PrepareJob(Job job)
        {
            // Remove gripping commands for tools with no target since they are not relevant for the execution
            if (job.ActionBlocks.Count(ab => ab.Type == ActionBlockType.Grip) == 1)
            {
                // Release tool as different sample might use the same tool
                var gripActionBlockList = job.ActionBlocks.Where(ab => ab.Type == ActionBlockType.Grip && ab.AssignedResource.ResourceType != ResourceType.RobotResource).ToList();
                // Resources are released before the blocks are removed from the job and the shared
                // list, so another sample can use the tool.
                gripActionBlockList.ForEach(ab => ab.DeallocateResource());
                gripActionBlockList.ForEach(ab => job.ActionBlocks.Remove(ab));
                gripActionBlockList.ForEach(ab => jobs.ActionBlocks.Remove(ab));
            }
            // Coalesce adjacent overlapping waits for PosPosPosWait
            if (job.ActionBlocks.OfType<WaitOverlapActionBlock>().Count() > 1)
            {
                // ToList runs the merge exactly once. Merged blocks also leave the shared list,
                // and the flag is set only when something was merged.
                var mergedBlocks = job.CoalesceOverlappingWaits().ToList();
                mergedBlocks.ForEach(ab => jobs.ActionBlocks.Remove(ab));
                job.AssociatedSample.Script.HasOverlappingWaits = mergedBlocks.Any();
            }
        }
    }
}

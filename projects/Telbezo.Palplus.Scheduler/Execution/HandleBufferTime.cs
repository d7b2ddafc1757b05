/*
 * Pipeline stage that reserves buffer time on the robot before the robot action that follows each
 * overlapping wait in a sample's job. CanProcess runs the stage only when a positive buffer time
 * is configured and the job has more than one robot action block and at least one overlapping
 * wait. DoProcess picks the robot resource and hands off to the static overload. That overload
 * coalesces the waits, inserts a BufferActionBlock before each following robot action, and
 * stretches a following SetBusy block back to the buffer start. It expands the waits again
 * afterwards.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Scheduler.Execution 
{
    internal class HandleBufferTime : SampleProcessor
    {
        private readonly IEnumerable<Resource> resources;

        public HandleBufferTime(IEnumerable<Resource> resources)
        {
            this.resources = resources;
        }

        protected override bool CanProcess(ISample sample)
        {
            if (sample.Context.SchedulerSettings.BufferTime > 0)
            {
                if (sample.Context.Environment.Job != null)
                {
                    var job = sample.Context.Environment.Job;
                    // Buffer shall only be used for overlapping wait blocks with robot activity wrapping  
                    return job.ActionBlocks.Count(ab => ab.Type.IsRobotActionBlock()) > 1 && job.ActionBlocks.OfType<WaitOverlapActionBlock>().Any();
                }
                // A configured buffer with no job is a fault, so the sample is refused. Execution
                // then falls through to return false, which skips DoProcess.
                sample.Refuse("Pre-processor 'HandleBufferTime' invoked without an associated job!");
            }
            return false;
        }

        protected override bool DoProcess(ISample sample)
        {
            // First throws InvalidOperationException if no resource of robot type is in the list.
            var robotResource = resources.First(resource => resource.ResourceType == ResourceType.RobotResource);
            var bufferTime = sample.Context.SchedulerSettings.BufferTime;
            return DoProcess(sample.Context.Environment.Job, robotResource, bufferTime);
        }

        internal static bool DoProcess(Job job, Resource robotResource, int bufferTime)
        {
            // Records whether coalescing produced anything, so the finally block expands the waits
            // only in that case.
            var coalesce = job.CoalesceOverlappingWaits().Any();
            try
            {
                // Iterates a snapshot because the loop inserts buffer blocks into
                // job.ActionBlocks.
                foreach (var wait in job.ActionBlocks.OfType<WaitOverlapActionBlock>().ToArray())
                {
                    var antecedentRobotAction = job.GetAntecedentRobotAction(wait);
                    var followingRobotAction = job.GetFollowingRobotAction(wait);
                    // Waits without a robot action on both sides get no buffer.
                    if (antecedentRobotAction != null && followingRobotAction != null)
                    {
                        // This is the free gap between the two robot actions. For example, an
                        // antecedent that ends at 90 and a following action that starts at 125
                        // give 35, so a configured buffer of 50 is cut to 35.
                        var maxBuffer = followingRobotAction.StartTime - antecedentRobotAction.EndTime;
                        // The clamp applies to this wait only; later waits start again from the
                        // configured buffer time.
                        var waitBufferTime = (bufferTime > maxBuffer) ? maxBuffer : bufferTime;
                        // The buffer ends exactly when the following robot action starts. For
                        // example, start 125 and buffer 25 give a buffer start of 100.
                        var startBufferTime = followingRobotAction.StartTime - waitBufferTime;
                        var actionBlocks = job.ActionBlocks;
                        var index = job.ActionBlocks.IndexOf(followingRobotAction);
                        var buffer = new BufferActionBlock
                        {
                            Id = -1,
                            AssignedResource = robotResource,
                            AssociatedJob = job,
                            Duration = waitBufferTime,
                            StartTime = startBufferTime,
                            State = ActionBlockState.Waiting,
                        };
                        // Inserting at the following action's index places the buffer directly
                        // before it in the list.
                        actionBlocks.Insert(index, buffer);
                        // Workaround for BUG-5299: In case the robot action following the wait block is a 
                        // setBusy block, integrate it into the buffer action.
                        if (followingRobotAction.Type == ActionBlockType.SetBusy)
                        {
                            var setBusy = followingRobotAction as SetBusyActionBlock;
                            if (setBusy != null)
                            {
                                // Pulls the following SetBusy block back to the buffer
                                // start while keeping its end. Example: start 125, duration 10,
                                // buffer start 100: start 100, duration 35, end still 135.
                                var delta = setBusy.StartTime - startBufferTime;
                                // Delta is zero when the buffer time is zero. It is negative when
                                // the gap is negative and the buffer start falls after the SetBusy
                                // start. In both cases the block is left unchanged.
                                if (delta > 0)
                                {
                                    setBusy.StartTime -= delta; 
                                    setBusy.Duration += delta;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs even if an insertion throws, so the job never stays in its coalesced form.
                if (coalesce)
                {
                    job.ExpandOverlappingWaits();
                }
            }

            return true;
        }

    }
}

/*
 * Feeds a scheduler status view model with schedule and sample events and checks the overlapping
 * chart's jobs. Schedule builds timing information in the shape the scheduler returns: each sample
 * has an arm block and a GC block. The view model applies updates through the current dispatcher,
 * so each check first waits for the last event's status message. The second update replaces the
 * schedule and must keep the state that a sample already reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Xunit;

namespace PalPlusControls.Tests
{
    public class OverlappingChartTests
    {
        /// <summary>
        /// A schedule of samples that each inject (30 s on the arm) and then run 120 s on the GC.
        /// </summary>
        private static TimingInformation Schedule(params int[] sampleStarts)
        {
            // As the scheduler's ReadEntireSchedule: the action blocks, and samples that refer to them.
            var blocks = new List<IActionBlockTimingInformation>();
            var samples = new List<ISampleTimingInformation>();
            // Block ids 2i+1 and 2i+2 stay unique across the schedule (S1 gets 1 and 2, S2 gets 3
            // and 4). Each sample refers to its own two blocks under the local indices 1 and 2.
            // The inject block starts at 0 and lasts 30 s, and the analysis block starts at 30 and
            // lasts 120 s, so a sample spans 150 s from its start.
            for (int i = 0; i < sampleStarts.Length; i++)
            {
                var inject = new ActionBlockTimingInformation(2 * i + 1, ActionBlockType.InjectSample, ResourceType.Robot, "LeftArm", 0, 0, 30, ActionBlockState.Pending);
                var analysis = new ActionBlockTimingInformation(2 * i + 2, ActionBlockType.SetBusy, ResourceType.Analyzer, "GC1", 0, 30, 120, ActionBlockState.Pending);
                blocks.AddRange(new[] { inject, analysis });
                samples.Add(new SampleTimingInformation("S" + (i + 1), sampleStarts[i], new IActionBlockTimingInformation[]
                {
                    new ActionBlockTimingInformationReference(1, inject), new ActionBlockTimingInformationReference(2, analysis)
                }));
            }
            // The resources name the two identifiers that the blocks are assigned to.
            var resources = new List<IResourceDescription> { new ResourceDescription("LeftArm", ResourceType.Robot, 1), new ResourceDescription("GC1", ResourceType.Analyzer, 1) };
            return new TimingInformation(resources, samples, blocks);
        }

        [Fact]
        public void OverlappingChartShowsTheJobsOfTheScheduleAndKeepsTheirStatesWhenItChanges()
        {
            // The view model uses the test thread's dispatcher.
            var status = new SchedulerStatusViewModel(Dispatcher.CurrentDispatcher);
            var chart = status.OverlappingStatus.ScheduledJobs;

            // The initial schedule has S1 starting at 40 and S2 at 0. Only S2 gets a state event.
            status.Update(Robot.Collected(
                "InitSchedule", new List<object> { DateTime.Now, Schedule(40, 0), null, "Schedule ready" },
                "OnSampleStateChanged", new SampleStateChangedEventArgs("client", "S2", SampleState.Running, null, DateTime.Now),
                "StatusMessageChanged", "Sample S2 runs"));
            // The status message is the last event passed, so the chart is read only after it
            // shows.
            Robot.WaitFor(() => status.StatusMessage == "Sample S2 runs");
            // Jobs are listed by start time. S2 spans 0 to 0+150=150 and is Running from its
            // event. S1 spans 40 to 190 and, with no event, is Queued.
            Assert.Equal(new[] { "S2@0-150 Running", "S1@40-190 Queued" }, chart.Select(j => j.Id + "@" + j.StartTime + "-" + j.EndTime + " " + j.State));
            Assert.Equal(new[] { "InjectSample LeftArm 0-30", "SetBusy GC1 30-150" },
                chart[0].ActionBlocks.Select(b => b.Type + " " + b.AssignedResource.Identifier + " " + b.StartTime + "-" + b.EndTime));

            // The replacement schedule keeps S1 and S2 and adds S3 at 200.
            status.Update(Robot.Collected(
                "OnScheduleUpdated", Schedule(40, 0, 200),
                "StatusMessageChanged", "Sample S3 queued"));
            Robot.WaitFor(() => status.StatusMessage == "Sample S3 queued");
            // S2 keeps the Running state it reported before the schedule changed, and the new S3
            // starts out Queued.
            Assert.Equal(new[] { "S2 Running", "S1 Queued", "S3 Queued" }, chart.Select(j => j.Id + " " + j.State));
            status.Dispose();
        }
    }
}

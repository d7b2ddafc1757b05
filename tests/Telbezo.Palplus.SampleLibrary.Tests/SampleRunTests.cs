/*
 * Runs sample scripts through the sample library with small private implementations of the
 * scheduler, batch, settings and controller interfaces. Prepare loads a script through
 * ScriptTests.Load, wires these into the sample's context and batch, and requires parsing and
 * validation to pass. The tests execute a sample to the end, step by step with confirmation from a
 * pool thread, and with an abort during the first step. The last test computes timing for two
 * samples of a script that holds the Agitator, schedules both in one JobList and checks that they
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Xunit;

namespace Telbezo.Palplus.SampleLibrary.Tests
{
    /// <summary>Runs and times samples as the scheduler does, with the scheduler's parts replaced by plain ones.</summary>
    public class SampleRunTests
    {
        /// <summary>
        /// This script changes to tool HS1 and makes two moves, three steps in all, which the
        /// stepwise tests count.
        /// </summary>
        private const string Run = "program Test()\nbegin\n   ChangeTool(tool = pal.HS1)\n   MoveToObject(target = pal.Wash1, index = 1)\n   MoveToObject(target = pal.Agitator, index = 2)\nend\n";

        /// <summary>
        /// The Agitator is held between Allocate and Release around a WaitOverlap. The last test
        /// expects this to produce an action block on an overlapping resource.
        /// </summary>
        private const string Overlapping = "program Test()\nvar\n   pos : Integer;\nbegin\n   MoveToObject(target = pal.Tray1, index = 1)\n   pos = Allocate(resource = pal.Agitator)\n   MoveToObject(target = pal.Agitator, index = 1)\n   WaitOverlap(time = 60 s, maxTime = 90 s)\n   Release(resource = pal.Agitator, position = pos)\n   MoveToObject(target = pal.GCInjector1, index = 1)\n   SetBusy(resource = pal.GCInjector1, time = 300 s)\nend\n";

        /// <summary>
        /// Every call added is dropped; only IsRunning follows Startup and Shutdown.
        /// </summary>
        private sealed class Scheduler : IActivityScheduler
        {
            public void Startup() { IsRunning = true; }
            public void Shutdown() { IsRunning = false; }
            public bool IsRunning { get; private set; }
            public void Add(IAsyncCall call) { }
            public int RemoveAll(Predicate<IAsyncCall> predicate) { return 0; }
        }

        /// <summary>
        /// The batch has a fixed client id and no script cache. IsEmptyBatch stays true until
        /// Prepare adds the sample.
        /// </summary>
        private sealed class Batch : ISampleBatch
        {
            public Batch() { Samples = new List<ISample>(); Jobs = new JobList(); ActivityScheduler = new Scheduler(); }
            public string ClientId { get { return "test"; } }
            public IList<ISample> Samples { get; private set; }
            public JobList Jobs { get; private set; }
            public IScriptCache ScriptCache { get { return null; } }
            public DateTime StartTime { get; set; }
            public bool TimingRun { get; set; }
            public TimeSpan TimingRunTime { get; set; }
            public IActivityScheduler ActivityScheduler { get; private set; }
            public bool CleaningUp { get; set; }
            public bool ComplexToolChangeScenario { get; set; }
            public bool IsEmptyBatch { get { return Samples.Count == 0; } }
            public void Dispose() { }
        }

        /// <summary>
        /// Prepare sets only ErrorReactionMode; the script syntax version and the maximum script
        /// size are fixed values.
        /// </summary>
        private sealed class Settings : ISchedulerSettings
        {
            public int BufferTime { get; set; }
            public SchedulerAccessMode AccessMode { get; set; }
            public bool ResetRobotWhenGoingIdle { get; set; }
            public bool AutomaticResetOnAbort { get; set; }
            public bool AutomaticResetOnError { get; set; }
            public ErrorReaction ErrorReactionMode { get; set; }
            public string ScriptSyntaxVersion { get { return "1.0"; } }
            public long MaximumScriptSize { get { return 1000000; } }
            public bool EnableDebugInExecutionLog { get; set; }
            public bool DisableTerminalStopDuringRun { get; set; }
        }

        /// <summary>
        /// Only MachineAccess is supplied, and every other accessor returns null.
        /// </summary>
        private sealed class Controller : ISchedulerController
        {
            public IResourceAccess ResourceAccess { get { return null; } }
            public IConfigurationAccess Configuration { get { return null; } }
            public IMachineLayerAccess MachineAccess { get; set; }
            public ICleanupControl Cleanup { get { return null; } }
            public IFakeInjectionControl FakeInjection { get { return null; } }
        }

        private static ISample Prepare(string id, string script)
        {
            ISample sample = ScriptTests.Load(script);
            sample.Context.SchedulerSettings = new Settings { ErrorReactionMode = ErrorReaction.OnErrorAbortAllSamples };
            // The controller reuses the context's own machine layer access, so scheduler actions
            // reach the same robot as the script.
            sample.Context.SchedulerController = new Controller { MachineAccess = sample.Context.MachineLayerAccess };
            sample.Batch = new Batch();
            sample.Batch.Samples.Add(sample);
            // Settings, controller and batch are set before Parse and Validate run. Validate runs
            // only if Parse succeeds, and a failure reports the last error reason.
            Assert.True(sample.Script.Parse(sample.Context) && sample.Script.Validate(sample.Context), sample.Context.ErrorLogger.LastErrorReason);
            return sample;
        }

        private static string MountedTool()
        {
            // The name of the first child of the left arm's ToolControl is taken as the mounted
            // tool; First throws if there is none.
            var data = ScriptTests.Robot.GetService<IMachineDataService>();
            var toolControl = data.GetMachineObjectByName("RobotArmLeft", "ToolControl").First();
            return data.GetMachineObject(toolControl.Children.First()).Name;
        }

        [Fact]
        public void ASampleRunsToTheEndAndChangesTheRobot()
        {
            ISample sample = Prepare("R1", Run);
            sample.Execute();
            Assert.Equal(SampleState.Done, sample.State);
            // HS1 is mounted by the script's ChangeTool, so the robot state changed during
            // Execute.
            Assert.Equal("HS1", MountedTool());
        }

        [Fact]
        public void ASampleRunsStepByStep()
        {
            ISample sample = Prepare("R2", Run);
            int steps = 0;
            // The callback runs once per step, and the next step waits for ConfirmNextStep, which
            // comes from a pool thread rather than from inside the callback. The three steps of
            // Run leave steps at 3.
            sample.Context.Environment.EnableStepwiseExecutionMode(() =>
            {
                steps++;
                ThreadPool.QueueUserWorkItem(_ => sample.Context.Environment.ConfirmNextStep());
            });
            sample.Execute();
            Assert.Equal(SampleState.Done, sample.State);
            Assert.Equal(3, steps);
        }

        [Fact]
        public void AnAbortedSampleStops()
        {
            ISample sample = Prepare("R3", Run);
            int steps = 0;
            sample.Context.Environment.EnableStepwiseExecutionMode(() =>
            {
                steps++;
                // The abort is requested before the first step is confirmed, so only one step
                // callback runs and the sample ends Aborted.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    sample.RequestAbort();
                    sample.Context.Environment.ConfirmNextStep();
                });
            });
            sample.Execute();
            Assert.Equal(SampleState.Aborted, sample.State);
            Assert.Equal(1, steps);
        }

        [Fact]
        public void TwoSamplesOverlapOnTheAgitator()
        {
            // Action blocks are matched to these resources by type and identifier, and First
            // throws if a block names a resource that is not listed.
            var resources = new Resource[]
            {
                new RobotArm("RobotArmLeft", RobotResources.LeftArm),
                new Resource("Agitator", ResourceType.OverlappingResource, 3),
                new Resource("GCInjector1", ResourceType.Analyzer, 1),
            };
            var jobs = new JobList();
            foreach (string id in new[] { "S1", "S2" })
            {
                ISample sample = Prepare(id, Overlapping);
                ISampleTimingInformationEx info;
                Assert.True(sample.Script.CalculateTimingInformation(sample.Context, out info), sample.Context.ErrorLogger.LastErrorReason);
                var job = new Job { Id = id, AssociatedSample = sample };
                int blockId = 0;
                // Each timing entry becomes an ActionBlock numbered from 0 within its job, tied to
                // its matched resource, its resource index and the job.
                foreach (ActionBlockTimingInfoEntity entity in ((SampleTimingInfoEntity)info).ActionBlocks)
                {
                    ActionBlock block = entity.ConvertTo();
                    block.Id = blockId++;
                    block.AssignedResource = resources.First(r => r.ResourceType == entity.AssignedResourceType && r.Identifier == entity.AssignedResourceId);
                    block.AssignedResourceIndex = entity.AssignedResourceIndex;
                    block.AssociatedJob = job;
                    job.ActionBlocks.Add(block);
                }
                // Without a block on the overlapping resource, the two samples would have nothing
                // to overlap on.
                Assert.Contains(job.ActionBlocks, b => b.AssignedResource.ResourceType == ResourceType.OverlappingResource);
                // The job is set on the environment before AddToSchedule places the sample.
                sample.Context.Environment.Job = job;
                jobs.AddToSchedule(sample);
            }

            Job first = jobs.GetJob(0), second = jobs.GetJob(1);
            // Overlap holds when the second job starts after the first one starts but before the
            // first one ends.
            Assert.True(second.StartTime < first.EndTime);
            Assert.True(second.StartTime > first.StartTime);
        }
    }
}

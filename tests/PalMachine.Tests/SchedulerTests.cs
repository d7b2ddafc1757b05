using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Simulation;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Execution;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.Remote;
using Xunit;

// The stand-in hosts are started one at a time: WCF under Mono does not open two hosts at once safely.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PalMachine.Tests
{
    public class SchedulerTests
    {
        private const string Script = "procedure Test()\nbegin\n   MoveToObject(target = pal.Tray1, index = 1)\n   Wait(time = 2 s)\nend\n";

        private static string Config
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(SchedulerTests).Assembly.Location), "PalMachine.small.config"); }
        }

        private static string Cycle(string name, string program)
        {
            return "<Cycle xmlns=\"http://telbezo.ch/pal3/integration/v1/\" name=\"" + name + "\" scriptVersion=\"1.0\" entryPoint=\"Test\">"
                + "<ReturnValue />"
                + "<Metadata><Parameter name=\"Overlappable\" value=\"false\" /><Parameter name=\"WaitForCdsBeforeStart\" value=\"false\" /><Parameter name=\"WaitForChromatographBeforeStart\" value=\"false\" /></Metadata>"
                + "<Description>Moves to a vial and waits.</Description>"
                + "<SampleParameters><IntParameterDescription name=\"Index\" mandatory=\"true\" defaultValue=\"1\" minValue=\"1\" maxValue=\"54\" /></SampleParameters>"
                + "<MethodParameters><DoubleParameterDescription name=\"WaitTime\" defaultValue=\"2\" minValue=\"0\" maxValue=\"60\" displayUnit=\"s\" unitFamily=\"Time\" /></MethodParameters>"
                + "<Script>" + System.Security.SecurityElement.Escape(program) + "</Script>"
                + "</Cycle>";
        }

        /// <summary>Creates one of the scheduler's internal types.</summary>
        private static object Internal(string type, params object[] args)
        {
            return Activator.CreateInstance(typeof(Batch).Assembly.GetType("Telbezo.Palplus.Scheduler.Execution." + type, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            var flags = BindingFlags.Public | BindingFlags.NonPublic | (target is Type ? BindingFlags.Static : BindingFlags.Instance);
            var type = target as Type ?? target.GetType();
            try
            {
                type.GetMethod(method, flags).Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static Job Job(ISample sample, params ActionBlock[] blocks)
        {
            var job = new Job { Id = sample.SampleId, AssociatedSample = sample };
            foreach (var block in blocks)
            {
                block.AssociatedJob = job;
                job.ActionBlocks.Add(block);
            }
            return job;
        }

        private static IServiceFactory Connect(int port, Guid clientId)
        {
            var machine = PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.Http, clientId, new RemoteSettings { UseConfigurationMirroring = ConfigurationMirroringMode.None });
            var factory = new RemoteSchedulerServiceFactory(machine);
            factory.GetService<IMachineRemoteService>().Connect("127.0.0.1", port, null, "scheduler test");
            return factory;
        }

        [Fact]
        public void TheRemoteSchedulerStoresMethodsAndRunsABatchOfTwoSamples()
        {
            int port = RemoteClientTests.FreePort();
            using (var host = new PalMachineHost())
            {
                host.Start(port, Config);
                Guid clientId = Guid.NewGuid();
                IServiceFactory factory = Connect(port, clientId);
                var storage = factory.GetService<IScriptStorageService>();
                var execution = factory.GetService<ISampleExecutionService>();
                var administration = factory.GetService<ISchedulerAdministrationService>();
                string client = administration.ClientId;

                string name = "Move" + Guid.NewGuid().ToString("N");
                storage.ImportScriptXml(name, Cycle(name, Script));
                storage.CreateMethod(name, name + "Method");
                var method = storage.GetMethod(name + "Method");
                method.SetValue("WaitTime", 5.0);
                storage.SaveMethod(method);
                Assert.Equal(5.0, (double)storage.GetMethod(name + "Method").GetValue("WaitTime"), 9);
                Assert.False(storage.CanDeleteScript(client, name));

                var states = new List<string>();
                var finished = new ManualResetEvent(false);
                execution.SampleStateChanged += (s, e) => { lock (states) { states.Add(e.SampleId + ":" + e.NewState); } };
                execution.SequenceFinished += (s, e) => finished.Set();
                Assert.True(administration.Lock("GC1"));
                execution.ExecuteSampleBatch(client, new[] { ScriptFactory.CreateSampleFromScript("A1", Script, "Test"), ScriptFactory.CreateSampleFromScript("A2", Script, "Test") }, false);
                Assert.True(finished.WaitOne(TimeSpan.FromSeconds(90)));
                Thread.Sleep(1000);
                lock (states)
                {
                    Assert.Contains("A1:" + SampleState.Done, states);
                    Assert.Contains("A2:" + SampleState.Done, states);
                }
                using (var log = execution.GetExecutionLog(client, "A2"))
                {
                    Assert.Contains("finalState=\"Done\"", new StreamReader(log).ReadToEnd());
                }

                administration.SetAccessMode(SchedulerAccessMode.Exclusive);
                var other = Connect(port, Guid.NewGuid()).GetService<ISchedulerAdministrationService>();
                Assert.False(other.CanLock());
                administration.Unlock();
                Assert.True(other.Lock("GC2"));
            }
        }

        [Fact]
        public void TheTimingOfASampleIsStoredWhenTheFullTimingStoreHoldsADamagedOldestFile()
        {
            DateTime start = DateTime.Now.AddSeconds(-1);
            string timingDirectory = SchedulerConfiguration.Instance.TimingInformationStorageDirectory;
            Directory.CreateDirectory(timingDirectory);
            // The store keeps 100 files; the least recently used one was cut short (for example by a power loss).
            for (int i = Directory.GetFiles(timingDirectory).Length; i < 99; i++)
            {
                File.WriteAllText(Path.Combine(timingDirectory, "Method" + Guid.NewGuid().ToString("N") + ".timing"), "<SampleTimingInfoEntity />");
            }
            string damaged = Path.Combine(timingDirectory, "Damaged" + Guid.NewGuid().ToString("N") + ".timing");
            File.WriteAllText(damaged, "<SampleTimingInfoEntity methodHash=");
            File.SetLastAccessTime(damaged, new DateTime(2000, 1, 1));
            int count = Directory.GetFiles(timingDirectory).Length;
            try
            {
                int port = RemoteClientTests.FreePort();
                using (var host = new PalMachineHost())
                {
                    host.Start(port, Config);
                    IServiceFactory factory = Connect(port, Guid.NewGuid());
                    var execution = factory.GetService<ISampleExecutionService>();
                    var updated = new ManualResetEvent(false);
                    execution.ScheduleUpdated += (s, e) => updated.Set();
                    execution.CalculateSchedule(factory.GetService<ISchedulerAdministrationService>().ClientId, new[] { ScriptFactory.CreateSampleFromScript("A1", Script.Replace("2 s", "3 s"), "Test") });
                    Assert.True(updated.WaitOne(TimeSpan.FromSeconds(60)));

                    // The damaged file made room for the timing of the sample's method.
                    Assert.False(File.Exists(damaged));
                    Assert.Equal(count, Directory.GetFiles(timingDirectory).Length);
                }
            }
            finally
            {
                // The files written here and the method's timing are removed, so that a later run calculates and stores it again.
                foreach (string file in Directory.GetFiles(timingDirectory).Where(f => File.GetLastWriteTime(f) >= start))
                {
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void TheOfflineSchedulerComputesAScheduleForTwoSamples()
        {
            IServiceFactory robot = PalPlusMachineServiceFactory.CreateSimulatedOffline();
            using (var provider = new FilePalPlusDataProvider(Config))
            {
                robot.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            var offline = new OfflineSchedulerService(robot.GetService<IMachineDataService>(), robot.GetService<IMachineStatusService>(), robot.GetService<ISimulationService>());
            offline.CalculateSchedule(offline.ClientId, new[] { ScriptFactory.CreateSampleFromScript("A1", Script, "Test"), ScriptFactory.CreateSampleFromScript("A2", Script, "Test") });

            var timings = offline.ReadEntireSchedule().SampleTimings.ToList();
            Assert.Equal(2, timings.Count);
            Assert.All(timings, t => Assert.NotEmpty(t.ActionBlocks));
            Assert.True(timings[1].StartTime > timings[0].StartTime);
        }

        [Fact]
        public void AMixedBatchWhoseLastSampleHasNoTolerableWaitIsStillOptimized()
        {
            ISample waiting = ScriptFactory.CreateSampleFromScript("A1", Script, "Test");
            ISample plain = ScriptFactory.CreateSampleFromScript("A2", Script.Replace("2 s", "3 s"), "Test");
            var batch = new Batch("test", new[] { waiting, plain }, ExecutionMode.CalculateSchedule);
            waiting.Context.Environment.Job = Job(waiting, new WaitOverlapActionBlock { Id = 1, Duration = 20, TolerableProlongation = 10 });
            plain.Context.Environment.Job = Job(plain, new RobotActionBlock { Id = 1, Type = ActionBlockType.Transfer, Duration = 10 });

            object canOptimize = Internal("CanOptimizeBatch", batch);
            Invoke(canOptimize, "ProcessSample", waiting);
            Invoke(canOptimize, "ProcessSample", plain);

            Assert.True(batch.HasOptimizationTargets);
        }

        [Fact]
        public void TheMultiCoreOptimizerSimulatesTheBufferOnTheRobotAsTheSchedulerDoes()
        {
            var robot = new Resource("RobotArmLeft", ResourceType.Robot, 1);
            var pump = new Resource("Pump1", ResourceType.Pump, 1);
            var samples = new List<ISample>();
            foreach (string id in new[] { "A1", "A2" })
            {
                ISample sample = ScriptFactory.CreateSampleFromScript(id, Script, "Test");
                sample.Context.SchedulerSettings = new SchedulerSettingsData(10, false, false, false, ErrorReaction.StopExecution, "1.0", 1000000, false, false, SchedulerAccessMode.Manual);
                sample.Context.Environment.Job = Job(sample,
                    new RobotActionBlock { Id = 1, Type = ActionBlockType.Transfer, Duration = 10, AssignedResource = robot },
                    new WaitOverlapActionBlock { Id = 2, StartTime = 10, Duration = 30 },
                    new RobotActionBlock { Id = 3, Type = ActionBlockType.Transfer, StartTime = 40, Duration = 10, AssignedResource = robot });
                samples.Add(sample);
            }

            var optimizer = typeof(Batch).Assembly.GetType("Telbezo.Palplus.Scheduler.Execution.OptimizeWaitOverlapsMultiCore", true);
            object context = Internal("OptimizeWaitOverlapsMultiCore+ThreadContext");
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            context.GetType().GetField("Samples", flags).SetValue(context, samples);
            context.GetType().GetProperty("ClonedResources", flags).SetValue(context, new Dictionary<Resource, Resource> { { robot, robot.Clone() }, { pump, pump.Clone() } });
            context.GetType().GetProperty("Dimensions", flags).SetValue(context, new Dictionary<string, ICollection<int>>());
            context.GetType().GetProperty("Done", flags).SetValue(context, new ManualResetEvent(false));
            Invoke(optimizer, "EvaluatePermutation", context);

            // The 10 s buffer holds the robot from 30 s to 40 s, so the second sample's first move
            // (10 s) fits no earlier than at 20 s, and its last move ends at 70 s.
            Assert.Equal(70, (int)context.GetType().GetProperty("Result", flags).GetValue(context));
        }

        [Fact]
        public void AFailingDeleteOfTheTimingOfAComplexToolChangeScenarioIsCaught()
        {
            // Without a method hash the store refuses to delete the method's timing.
            ISample sample = ScriptFactory.CreateSampleFromScript("A1", "Test", null, new List<IScriptParameter>(), new List<IScriptParameter>(), ScriptReturnValueType.None, false, false, Script, "Test");
            new Batch("test", new[] { sample }, ExecutionMode.Scheduled).ComplexToolChangeScenario = true;

            Invoke(Internal("UpdateTimingInfo"), "UpdateSampleTimingInfo", sample);
        }

        [Fact]
        public void ParameterDescriptionsAfterOneWithAnEmptyOrATextOptionListAreRead()
        {
            string xml = Cycle("Options", Script).Replace("<MethodParameters>", "<MethodParameters>"
                + "<MachineObjectParameterDescription name=\"tool\" baseType=\"ITool\"><Options /></MachineObjectParameterDescription>"
                + "<StringParameterDescription name=\"note\"><Options>none</Options></StringParameterDescription>");

            var description = ScriptDescription.FromXml(xml);

            Assert.Equal(new[] { "tool", "note", "WaitTime" }, description.MethodParameterDescriptions.Select(d => d.Name));
        }

        [Fact]
        public void TimingDataWrittenForAMethodReadsBackWithItsResourceType()
        {
            int port = RemoteClientTests.FreePort();
            using (var host = new PalMachineHost())
            {
                host.Start(port, Config);
                var testing = Connect(port, Guid.NewGuid()).GetService<ISchedulerTestingService>();
                string name = "Timing" + Guid.NewGuid().ToString("N");
                var block = new ActionBlockTimingInformation(1, ActionBlockType.WaitOverlapped, ResourceType.OverlappingResource, "Agitator", 0, 10, 30, ActionBlockState.Pending);
                testing.WriteTimingInformationData(name, "1", new SampleTimingInformation("A1", 0, new IActionBlockTimingInformation[] { block }));
                try
                {
                    Assert.Equal(ResourceType.OverlappingResource, testing.ReadTimingInformationData(name, "1").ActionBlocks.Single().AssignedResourceType);
                }
                finally
                {
                    testing.DeleteTimingInformationData(name, "1");
                }
            }
        }

        [Fact]
        public void ATimingDecoratorWrittenByTheXmlSerializerReadsBack()
        {
            var timing = new SampleTimingInfoEntity { StartTime = 5 };
            timing.ActionBlocks.Add(new ActionBlockTimingInfoEntity(ActionBlockType.WaitOverlapped, ResourceType.OverlappingResource, "Agitator", ActionBlockState.Pending));
            var serializer = new XmlSerializer(typeof(SampleTimingInformationDecorator));
            var text = new StringWriter();
            serializer.Serialize(text, new SampleTimingInformationDecorator(timing, "1"));

            var read = (SampleTimingInformationDecorator)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.Equal("1", read.MethodHash);
            Assert.Equal(5, read.StartTime);
            Assert.Equal("Agitator", read.ActionBlocks.Single().AssignedResourceId);
        }
    }
}
